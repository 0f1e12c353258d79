/*
 * Stores the ultrasound workstation's reports, image upload state, per-employee defaults, BI-RADS
 * grades and operation records, each member running parameterised SQL through clsDbHelper with
 * positional ? placeholders. A report's status_int is 0 when added, 1 when committed and 2 when
 * audited. Its ID ties the t_ris_usreport row to the form rows in ar_apply_report and ar_content,
 * so adding, modifying and deleting keep those tables in step. Exceptions never escape: each catch
 * passes them to m_lngLogError, which yields -1. Members built on m_lngExecute return 1 or 0,
 * while the others return the raw affected-row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ValueObject;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Opr.US_AI.Gui;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Svc
{
    /// <summary>
    /// Writes of the ultrasound workstation. Each member a caller uses returns 1 (or the rows it found) on success and -1 on error.
    /// </summary>
    public class clsBultrasoundWorkStationSvc : Inf_clsBultrasoundWorkStationSvc
    {
        /// <summary>The report's columns that a save writes from clsUltraSoundReport (see clsRowMapper).</summary>
        private static readonly string[] s_strReportColumns = {
            "otherid_vchr", "status_int", "patientid_chr", "patientcardid_chr", "inpatientid_chr", "patientname_vchr", "sex_vchr", "age_vchr",
            "birth_dat", "idcard_chr", "telephone_vchr", "address_vchr", "bedno_vchr", "inhospitalnumber_vchr", "deptid_chr", "depname_vchr",
            "area_vchr", "sourcetype_vchr", "applyid_vchr", "applypurpose_vchr", "applydoctor_vchr", "applydoctorid_chr", "reportdoctor_vchr",
            "reportdoctorid_chr", "checkpart_vchr", "checkroom_vchr", "chargedetail_vchr", "clinicaldiano_vchr", "previoushistory_vchr",
            "operationfindings_vchr", "ultrasoundfindings_vchr", "ultrasoundprompts_vchr", "remark_vchr", "heartnumber_int", "heartsetting_int",
            "positivenumber_int", "execdeptid_chr", "applydate_dat", "checkdate_dat", "reportdate_dat" };

        public long m_lngSaveImage(string p_strPathologyID,string p_strImageID, byte[] p_bteImageArr, int p_intWidth, int p_intHeight, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_mthUpdateRemark_vchrbyID(string p_strRemark_vchr, string p_strRecordid, string p_strControlid, string p_strImageid, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngAddNew(clsUltraSoundReport p_objReport, out string p_strReportID)
        {
            return m_lngAddNew(p_objReport, out p_strReportID, true);
        }

        public long m_lngAddNew(clsUltraSoundReport p_objReport, out string p_strReportID, bool blnRegister)
        {
            // A new report under a new report ID, its form record with the ultrasound ID, and its
            // request (if any) taken off the request list. blnRegister asks for no further check.
            p_strReportID = "";
            try
            {
                // The ID is the current day as eight digits followed by the next value of
                // seq_ris_usreport padded to at least six digits: sequence 42 gives the date
                // digits then 000042, and a value past 999999 just adds digits, since the format
                // only sets a minimum width.
                string strReportID = DateTime.Now.ToString("yyyyMMdd") + Convert.ToInt64(clsDbHelper.Scalar("select nextval('seq_ris_usreport')")).ToString("000000");
                // Bound after the report ID and hospital, these values fill the 40 column
                // placeholders in list order.
                object[] objValues = clsRowMapper.m_objValues(p_objReport, s_strReportColumns);
                List<object> lstArgs = new List<object> { strReportID, p_objReport.m_strHospitalID };
                lstArgs.AddRange(objValues);
                // The VALUES list is two fixed placeholders plus one ", ?" per column, 42 in all,
                // matching the argument list built above.
                clsDbHelper.Execute("insert into t_ris_usreport (reportid_chr, hospitalid_chr, " + string.Join(", ", s_strReportColumns) + ") values (?, ?" + string.Concat(Enumerable.Repeat(", ?", s_strReportColumns.Length)) + ")", lstArgs.ToArray());
                // Runs after the insert, so a report mapped with no status starts at 0 and one
                // with no report date gets the current time to the second, while values the caller
                // set are kept.
                clsDbHelper.Execute("update t_ris_usreport set status_int = coalesce(status_int, 0), reportdate_dat = coalesce(reportdate_dat, localtimestamp(0)) where reportid_chr = ?", strReportID);
                // Links the report to the workstation form and patient; the next line stores the
                // ultrasound ID under the same record ID, which m_lngModify later rewrites and
                // m_lngDelete removes.
                clsDbHelper.Execute("insert into ar_apply_report (recordid, formclsname, patientid) values (?, 'frmBultrasoundWorkStation', ?)", strReportID, p_objReport.m_strPatientID);
                clsDbHelper.Execute("insert into ar_content (recordid, controlid, ctl_content) values (?, 'm_txtBultraSoundID', ?)", strReportID, p_objReport.m_strOtherID);
                // Reads applyid_vchr back from the stored report and marks that request 1; when
                // the report has no request ID the subquery yields null, the comparison is never
                // true and no request changes.
                clsDbHelper.Execute("update ar_common_apply set status_int = 1 where applyid = (select applyid_vchr from t_ris_usreport where reportid_chr = ?)", strReportID);
                // Set only after every statement has run, so on any failure the caller gets the
                // empty ID along with -1.
                p_strReportID = strReportID;
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngCommit(string p_strReportID, string p_strHospitalID)
        {
            try
            {
                // The count returned comes from this update alone, so 0 means no such report in
                // that hospital; the form record below is still marked sent, keyed only by record
                // ID.
                int intRows = clsDbHelper.Execute("update t_ris_usreport set status_int = 1 where reportid_chr = ? and hospitalid_chr = ?", p_strReportID, p_strHospitalID);
                clsDbHelper.Execute("update ar_apply_report set sendstatus = 1, submitdate = localtimestamp(0) where recordid = ?", p_strReportID);
                return intRows;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngDelete(string p_strReportID, string p_strHospitalID)
        {
            try
            {
                // Only report rows are counted; the form content and link rows are removed by
                // record ID whatever the hospital.
                int intRows = clsDbHelper.Execute("delete from t_ris_usreport where reportid_chr = ? and hospitalid_chr = ?", p_strReportID, p_strHospitalID);
                clsDbHelper.Execute("delete from ar_content where recordid = ?", p_strReportID);
                clsDbHelper.Execute("delete from ar_apply_report where recordid = ?", p_strReportID);
                return intRows;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngModify(clsUltraSoundReport p_objReport)
        {
            // A field the report leaves empty (null, or an unset date) keeps the stored value; the
            // check date is written only to a report that has none.
            try
            {
                object[] objValues = clsRowMapper.m_objValues(p_objReport, s_strReportColumns);
                // The collection initializer appends the report ID and hospital after the 40
                // column values, matching the two placeholders of the WHERE clause.
                List<object> lstArgs = new List<object>(objValues) { p_objReport.m_strReportID, p_objReport.m_strHospitalID };
                // Builds "col = coalesce(?, col)" for each column and reverses the arguments only
                // for checkdate_dat; as a result no column can be set back to null through this
                // update.
                int intRows = clsDbHelper.Execute("update t_ris_usreport set " + string.Join(", ", s_strReportColumns.Select(s => s == "checkdate_dat" ? s + " = coalesce(" + s + ", ?)" : s + " = coalesce(?, " + s + ")")) + " where reportid_chr = ? and hospitalid_chr = ?", lstArgs.ToArray());
                // The ultrasound ID in the form content is rewritten even when the report update
                // matched no row, and the count returned is still that of the report update.
                clsDbHelper.Execute("update ar_content set ctl_content = ? where recordid = ? and controlid = 'm_txtBultraSoundID'", p_objReport.m_strOtherID, p_objReport.m_strReportID);
                return intRows;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_mthUpdateOrderNo(string m_strEmployeeID, string m_strFormName,List<string> m_objList,string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngClearServerFileDataInfo(string p_strClientImageUid, string p_strReportID, string p_strModality, string p_strClientFileName, string p_strHospitalID)
        {
            try
            {
                // Matches on image UID without the file name, so every row of that image in the
                // report is reset to status 0 with no server path, a frame and its marked copy
                // together; the overload below narrows to one file.
                return clsDbHelper.Execute("update t_ris_reportimage set fileserverrelativepath_vchr = null, uploadstatus_int = 0 where imageuid_vchr = ? and reportid_vchr = ? and modality_chr = ? and hospitalid_chr = ?", p_strClientImageUid, p_strReportID, p_strModality, p_strHospitalID);
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngUpdateServerFileDataInfo(string p_strImageUid, string p_strReportID, string p_strModality, string p_strClientFileName, string p_strServerFilePath, string p_strHospitalID)
        {
            // A caller that names no status records the file as sent and checked (2).
            return m_lngUpdateServerFileDataInfo(p_strImageUid, p_strReportID, p_strModality, p_strClientFileName, p_strServerFilePath, 2, p_strHospitalID);
        }

        public long m_lngUpdateServerFileDataInfo(string p_strImageUid, string p_strReportID, string p_strModality, string p_strClientFilePath, string p_strServerFilePath, int p_intUploadStatus, string p_strHospitalID)
        {
            // Upload status: 1 sent, 2 sent and checked, 0 to send again, -1 the local file is gone.
            // The row of this file only: an analysed frame and its marked copy share the image UID.
            try
            {
                // filename_vchr is compared with the client path, so a path spelled differently
                // from the stored one updates nothing and 0 comes back.
                return clsDbHelper.Execute("update t_ris_reportimage set fileserverrelativepath_vchr = ?, uploadstatus_int = ? where imageuid_vchr = ? and reportid_vchr = ? and modality_chr = ? and filename_vchr = ? and hospitalid_chr = ?", p_strServerFilePath, p_intUploadStatus, p_strImageUid, p_strReportID, p_strModality, p_strClientFilePath, p_strHospitalID);
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngAuditBSReport(string p_strReportID, string p_strEmpNo, string p_strEmpName, string p_strHospitalID)
        {
            try
            {
                // Moves the report to status 2 and stores the auditor's number and name with it.
                return clsDbHelper.Execute("update t_ris_usreport set status_int = 2, auditempno_chr = ?, auditempname_chr = ? where reportid_chr = ? and hospitalid_chr = ?", p_strEmpNo, p_strEmpName, p_strReportID, p_strHospitalID);
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngSaveBultraSoundWorkStationDefaultInfo(clsRis_DefaultItemVO p_objDefaultVO, string p_strHospitalID)
        {
            // An upsert keyed on (hospitalid_chr, empid_chr); PostgreSQL accepts ON CONFLICT here
            // only with a unique index or constraint over those two columns. On conflict the
            // hospital and employee stay, every other column takes the new value, and the sex is
            // stored as the text of its integer.
            return m_lngExecute(@"insert into t_ris_workstationdefault (hospitalid_chr, empid_chr, deptid_vchr, deptname_vchr, defaultpart_vchr, defaultsex_vchr, videocardindex_int, videocardname_vchr, modifydate_dat)
                values (?, ?, ?, ?, ?, ?, ?, ?, localtimestamp(0)) on conflict (hospitalid_chr, empid_chr) do update set deptid_vchr = excluded.deptid_vchr, deptname_vchr = excluded.deptname_vchr,
                defaultpart_vchr = excluded.defaultpart_vchr, defaultsex_vchr = excluded.defaultsex_vchr, videocardindex_int = excluded.videocardindex_int, videocardname_vchr = excluded.videocardname_vchr, modifydate_dat = excluded.modifydate_dat",
                p_strHospitalID, p_objDefaultVO.m_strEmpID, p_objDefaultVO.m_strDefaultDeptID, p_objDefaultVO.m_strDefaultDeptName, p_objDefaultVO.m_strCheckPartID,
                p_objDefaultVO.m_intDefaultPatSex.ToString(), p_objDefaultVO.m_intDefaultVideoCardIndex, p_objDefaultVO.m_strDefaultVideoCardName);
        }

        public long m_lngUpdateDefaultPart(string p_strEmpID, string p_strPartID, string p_strHospitalID)
        {
            // Updates only an existing row: with no defaults saved yet for the employee nothing
            // changes and 0 comes back, so a full save must run first for these single-field
            // updates to take effect.
            return m_lngExecute("update t_ris_workstationdefault set defaultpart_vchr = ?, modifydate_dat = localtimestamp(0) where empid_chr = ? and hospitalid_chr = ?", p_strPartID, p_strEmpID, p_strHospitalID);
        }

        public long m_lngUpdateDefaultCaptureType(string p_strEmpID, int p_intVideoTypeIndex, string p_strVideoType, string p_strHospitalID)
        {
            return m_lngExecute("update t_ris_workstationdefault set videocardindex_int = ?, videocardname_vchr = ?, modifydate_dat = localtimestamp(0) where empid_chr = ? and hospitalid_chr = ?", p_intVideoTypeIndex, p_strVideoType, p_strEmpID, p_strHospitalID);
        }

        public long m_lngUpdateDefaultSex(string p_strEmpID, int p_intSex, string p_strHospitalID)
        {
            // The sex goes in as the integer's text, the same form the full save writes.
            return m_lngExecute("update t_ris_workstationdefault set defaultsex_vchr = ?, modifydate_dat = localtimestamp(0) where empid_chr = ? and hospitalid_chr = ?", p_intSex.ToString(), p_strEmpID, p_strHospitalID);
        }

        public long m_lngUpdateBI_RADSClassification(int p_intIndex, string p_strLevel, string p_strHospitalID)
        {
            // Grades are addressed by index_int within a hospital; the text shown in the
            // dictionary, such as 4a, lives in level_vchr.
            return m_lngExecute("update t_bse_bi_rads set level_vchr = ? where index_int = ? and hospitalid_chr = ?", p_strLevel, p_intIndex, p_strHospitalID);
        }

        public long m_lngAddBI_RADSClassification(int p_intIndex, string p_strLevel, string p_strHospitalID)
        {
            return m_lngExecute("insert into t_bse_bi_rads (hospitalid_chr, index_int, level_vchr) values (?, ?, ?)", p_strHospitalID, p_intIndex, p_strLevel);
        }

        public long m_lngDeleteBI_RADSClassification(int p_intIndex, string p_strHospitalID)
        {
            return m_lngExecute("delete from t_bse_bi_rads where index_int = ? and hospitalid_chr = ?", p_intIndex, p_strHospitalID);
        }

        public long m_lngEditPartWithBI_RADS(int p_intStatus, string p_strPartID, string p_strHospitalID)
        {
            // Sets a check part's biradsstatus_int to the value given.
            return m_lngExecute("update t_bse_ris_checkpart set biradsstatus_int = ? where partid_chr = ? and hospitalid_chr = ?", p_intStatus, p_strPartID, p_strHospitalID);
        }

        public long m_lngAddReportBI_RADS(string p_strReportID, string p_strPatientID, string p_strLeftBI_RADS, string p_strRightBI_RADS, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngEditReportBI_RADS(string p_strReportID, string p_strLeftBI_RADS, string p_strRightBI_RADS, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngDeleteReportBI_RADS(string p_strReportID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngAddRisDefaultConfig(clsRis_DefaultItemVO p_objData, string p_strHospitalID)
        {
            // Unlike the save above, a plain insert that never updates an employee's existing row.
            return m_lngExecute(@"insert into t_ris_workstationdefault (hospitalid_chr, empid_chr, deptid_vchr, deptname_vchr, defaultpart_vchr, defaultsex_vchr, videocardindex_int, videocardname_vchr, modifydate_dat)
                values (?, ?, ?, ?, ?, ?, ?, ?, localtimestamp(0))", p_strHospitalID, p_objData.m_strEmpID, p_objData.m_strDefaultDeptID, p_objData.m_strDefaultDeptName,
                p_objData.m_strCheckPartID, p_objData.m_intDefaultPatSex.ToString(), p_objData.m_intDefaultVideoCardIndex, p_objData.m_strDefaultVideoCardName);
        }

        public long m_lngEditRisDefaultConfig(clsRis_DefaultItemVO p_objData, string p_strHospitalID)
        {
            // Writes every default column at once; 0 when the employee has no row in that
            // hospital.
            return m_lngExecute(@"update t_ris_workstationdefault set deptid_vchr = ?, deptname_vchr = ?, defaultpart_vchr = ?, defaultsex_vchr = ?, videocardindex_int = ?, videocardname_vchr = ?,
                modifydate_dat = localtimestamp(0) where empid_chr = ? and hospitalid_chr = ?", p_objData.m_strDefaultDeptID, p_objData.m_strDefaultDeptName, p_objData.m_strCheckPartID,
                p_objData.m_intDefaultPatSex.ToString(), p_objData.m_intDefaultVideoCardIndex, p_objData.m_strDefaultVideoCardName, p_objData.m_strEmpID, p_strHospitalID);
        }

        public long m_lngReBindingPic(string p_strReportId, List<clsRISImageInfo> p_lstImages, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngRecordOperator(string p_strHospitalID, string p_strReportID, string p_strEmpNo, string p_strEmpName)
        {
            try
            {
                // Records who worked on a report; the machine and equipment columns are not
                // written, unlike in m_lngRecordTrackingInfo below.
                return clsDbHelper.Execute("insert into t_ris_operationrecord (hospitalid_chr, reportid_chr, empno_chr, empname_vchr) values (?, ?, ?, ?)", p_strHospitalID, p_strReportID, p_strEmpNo, p_strEmpName);
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngRecordTrackingInfo(string p_strHospitalID, string p_strReportID, string p_strEmpNo, string p_strEmpName, string strMotherBoardID, string strPCName, clsAIEquipmentInfo equipment)
        {
            try
            {
                // A missing equipment object stores null in equipment_vchr rather than failing.
                string strEquipment = equipment == null ? null : equipment.m_strEqName;
                return clsDbHelper.Execute("insert into t_ris_operationrecord (hospitalid_chr, reportid_chr, empno_chr, empname_vchr, motherboardid_vchr, pcname_vchr, equipment_vchr) values (?, ?, ?, ?, ?, ?, ?)", p_strHospitalID, p_strReportID, p_strEmpNo, p_strEmpName, strMotherBoardID, strPCName, strEquipment);
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngUpdatePatientPhone(string p_strHospitalID, string p_strPatientID, string p_strNewPhone)
        {
            try
            {
                // The count returned is of patient rows; the number is also copied into the
                // telephone of every report of that patient in the hospital.
                int intRows = clsDbHelper.Execute("update t_bse_patient set mobile_vchr = ? where patientid_chr = ? and hospitalid_chr = ?", p_strNewPhone, p_strPatientID, p_strHospitalID);
                clsDbHelper.Execute("update t_ris_usreport set telephone_vchr = ? where patientid_chr = ? and hospitalid_chr = ?", p_strNewPhone, p_strPatientID, p_strHospitalID);
                return intRows;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        /// <summary>
        /// Runs one statement: 1 when it changed a row, 0 when none, -1 on error.
        /// </summary>
        private static long m_lngExecute(string p_strSql, params object[] p_objArgs)
        {
            try
            {
                // Any positive count, even of several rows, becomes 1.
                return clsDbHelper.Execute(p_strSql, p_objArgs) > 0 ? 1 : 0;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        private static long m_lngLogError(Exception p_objEx)
        {
            // Every caught error ends here, so -1 is the only failure signal callers see and the
            // exception itself goes only to the log.
            new clsLogText().LogError(p_objEx);
            return -1;
        }
    }
}
