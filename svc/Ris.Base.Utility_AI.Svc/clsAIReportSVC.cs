/*
 * Keeps one status row per hospital and report and answers questions from it. The readers fetch
 * that row once through m_objStatus and read its integer columns through m_intColumn, so a report
 * never written reads as zero. The writers all go through m_lngSet, which makes the row first if
 * needed and then updates only the named columns. The audit, build and view timestamps stamped by
 * the writers are what the rebuild and reload flags compare, so each of those events must be
 * recorded for the flags to mean anything.
 */
using System;
using System.Data;
using jalmeBex.Base.Global.Data;
using jalmeBex.Ris.Base.Utility_AI.Gui;

namespace jalmeBex.Ris.Base.Utility_AI.Svc
{
    /// <summary>
    /// Audit and print status of AI reports (t_ris_aireportstatus); a report without a row has status 0.
    /// Each member returns 1 (or the rows changed) on success.
    /// </summary>
    public class clsAIReportSVC : Inf_clsAIReportSVC
    {
        /// <summary>
        /// Gives the first matching row, or null when nothing has been recorded for the report yet.
        /// </summary>
        private static DataRow m_objStatus(string p_strHospitalID, string p_strReportID)
        {
            DataTable dt = clsDbHelper.Query("select * from t_ris_aireportstatus where hospitalid_chr = ? and reportid_vchr = ?", p_strHospitalID, p_strReportID);
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>
        /// A null row reads as 0. A row whose column is DBNull throws, since Convert.ToInt32 cannot
        /// convert DBNull.
        /// </summary>
        private static int m_intColumn(DataRow p_dr, string p_strColumn)
        {
            return p_dr == null ? 0 : Convert.ToInt32(p_dr[p_strColumn]);
        }

        /// <summary>
        /// Sets one column of the report's row, making the row first when there is none.
        /// </summary>
        private static long m_lngSet(string p_strHospitalID, string p_strReportID, string p_strPatientID, string p_strAssignments, params object[] p_objValues)
        {
            // The insert does nothing when the pair already exists, so the update below always
            // finds a row. A row first made by a build or view date keeps a null patient ID,
            // because later audit or print calls never write patientid_vchr.
            clsDbHelper.Execute("insert into t_ris_aireportstatus (hospitalid_chr, reportid_vchr, patientid_vchr) values (?, ?, ?) on conflict (hospitalid_chr, reportid_vchr) do nothing",
                p_strHospitalID, p_strReportID, p_strPatientID);
            // The parameters are positional: the caller's values for the ? marks in
            // p_strAssignments come first, then hospital and report for the where clause. For
            // example, print status 2 gives {2, hospital, report}.
            object[] objArgs = new object[p_objValues.Length + 2];
            p_objValues.CopyTo(objArgs, 0);
            objArgs[p_objValues.Length] = p_strHospitalID;
            objArgs[p_objValues.Length + 1] = p_strReportID;
            // Returns the update's row count, which is 1 once the row exists. p_strAssignments is
            // pasted into the SQL text, so only the fixed column lists written in this class go
            // there.
            return clsDbHelper.Execute("update t_ris_aireportstatus set " + p_strAssignments + " where hospitalid_chr = ? and reportid_vchr = ?", objArgs);
        }

        public long m_lngGetReportAuditStatus(string p_strHospitalID, string p_strReportID, out int p_intStatus)
        {
            p_intStatus = m_intColumn(m_objStatus(p_strHospitalID, p_strReportID), "auditstatus_int");
            return 1;
        }

        public long m_lngGetReportPrintStatus(string p_strHospitalID, string p_strReportID, out int p_intStatus)
        {
            p_intStatus = m_intColumn(m_objStatus(p_strHospitalID, p_strReportID), "printstatus_int");
            return 1;
        }

        /// <summary>
        /// A single query fills both statuses, so the two values always come from the same row.
        /// </summary>
        public long m_lngGetReportStatus(string p_strHospitalID, string p_strReportID, out int p_intAuditStatus, out int p_intPrintStatus)
        {
            DataRow dr = m_objStatus(p_strHospitalID, p_strReportID);
            p_intAuditStatus = m_intColumn(dr, "auditstatus_int");
            p_intPrintStatus = m_intColumn(dr, "printstatus_int");
            return 1;
        }

        public long m_lngUpdateReportAuditStatus(string p_strHospitalID, string p_strReportID, string p_strPatientID, int p_intStatus)
        {
            // The audit date is stamped together with the status. m_lngQueryRebuildFlag compares
            // it with builddate_dat.
            return m_lngSet(p_strHospitalID, p_strReportID, p_strPatientID, "auditstatus_int = ?, auditdate_dat = localtimestamp", p_intStatus);
        }

        public long m_lngUpdateReportPrintStatus(string p_strHospitalID, string p_strReportID, string p_strPatientID, int p_intStatus)
        {
            return m_lngSet(p_strHospitalID, p_strReportID, p_strPatientID, "printstatus_int = ?", p_intStatus);
        }

        public long m_lngUpdateReportBuildDate(string p_strHospitalID, string p_strReportID)
        {
            // No values follow the assignment, so the update carries only the two where
            // parameters.
            return m_lngSet(p_strHospitalID, p_strReportID, null, "builddate_dat = localtimestamp");
        }

        /// <summary>
        /// Keeps the first view only.
        /// </summary>
        public long m_lngUpdateReportViewDate(string p_strHospitalID, string p_strReportID)
        {
            return m_lngSet(p_strHospitalID, p_strReportID, null, "viewdate_dat = coalesce(viewdate_dat, localtimestamp)");
        }

        /// <summary>
        /// The report must be built again when it was audited after it was last built.
        /// </summary>
        public long m_lngQueryRebuildFlag(string p_strHospitalID, string p_strReportID, out bool blnRebuild)
        {
            DataRow dr = m_objStatus(p_strHospitalID, p_strReportID);
            // The flag is true only when an audit date exists and either there is no build date or
            // the audit is later. For example, audited at 10:05 and built at 10:00 gives true,
            // built at 10:10 gives false, and no row gives false.
            blnRebuild = dr != null && dr["auditdate_dat"] != DBNull.Value && (dr["builddate_dat"] == DBNull.Value || (DateTime)dr["auditdate_dat"] > (DateTime)dr["builddate_dat"]);
            return 1;
        }

        /// <summary>
        /// A viewer must load the report again when it was built after it was first viewed.
        /// </summary>
        public long m_lngQueryReloadFlag(string p_strHospitalID, string p_strReportID, out bool blnReload)
        {
            DataRow dr = m_objStatus(p_strHospitalID, p_strReportID);
            // Both dates are needed. Because viewdate_dat keeps the first view, any build after
            // that first view keeps this flag true on every later call.
            blnReload = dr != null && dr["builddate_dat"] != DBNull.Value && dr["viewdate_dat"] != DBNull.Value && (DateTime)dr["builddate_dat"] > (DateTime)dr["viewdate_dat"];
            return 1;
        }
    }
}
