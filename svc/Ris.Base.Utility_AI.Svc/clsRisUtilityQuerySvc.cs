/*
 * Looks up a hospital's registered patients and keeps its balance of prepaid analysis credits. The
 * patient lookups share one select, PatientSql, which joins each patient to an active card. The
 * list search maps its rows into value objects, while the single lookups pass through
 * m_lngGetPatientBase to fill string outputs. The credit balance is never stored: m_intLeft
 * recomputes it from top-up rows and used rows on every call, so adding top-ups raises it and
 * m_lngMinusPreRechargeTimes lowers it only by inserting rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Svc
{
    /// <summary>
    /// Prepaid analysis credits of a hospital: what was topped up (t_ris_prerecharge) less the reports
    /// that took one (t_ris_prerecharge_used). A hospital starts at zero.
    /// </summary>
    public class clsRisUtilityQuerySvc : Inf_clsRisUtilityQuerySvc
    {
        /// <summary>
        /// Static, so all instances share it: the balance check and the used-row insert in
        /// m_lngMinusPreRechargeTimes run one caller at a time within this process.
        /// </summary>
        private static readonly object s_objLock = new object();

        /// <summary>
        /// Balance is the sum of topped-up times less the count of used rows, e.g. top-ups of 10
        /// and 5 with 12 used leave 3. Coalesce turns a hospital with no top-ups into 0 rather than
        /// null. The hospital ID is passed twice, once for the ? in each subselect.
        /// </summary>
        private static int m_intLeft(string p_strHospitalID)
        {
            return Convert.ToInt32(clsDbHelper.Scalar("select (select coalesce(sum(times_int), 0) from t_ris_prerecharge where hospitalid_chr = ?) - (select count(*) from t_ris_prerecharge_used where hospitalid_chr = ?)",
                p_strHospitalID, p_strHospitalID));
        }

        public long m_lngGetPatientByCardID(string p_strCardID, enmHospital p_enmHospital, out clsPatientInfo_Value p_objPatient)
        {
            throw new NotImplementedException();
        }

        public DateTime m_lngGetCurrentDateTimeByDB()
        {
            throw new NotImplementedException();
        }

        public long m_lngGetImagePathUSB(string p_strSerialID, out string p_strImagePath, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Ends in an open where on the hospital, so callers append " and …" conditions. status_int
        /// = 1 sits in the left join, so a patient without an active card still appears, with an
        /// empty patientcardid.
        /// </summary>
        private const string PatientSql = "select p.patientid_chr as patientid, c.patientcardid_chr as patientcardid, p.name_vchr as patientname, p.sex_chr as sex, p.birth_dat as birth, p.idcard_chr as idcard, p.mobile_vchr as mobile, p.firstdate_dat as createdate from t_bse_patient p left join t_bse_patientcard c on c.patientid_chr = p.patientid_chr and c.status_int = 1 where p.hospitalid_chr = ?";

        /// <summary>
        /// Registered patients matching every criterion given (card, name start, mobile, ID card;
        /// empty ones are left out), newest first; the table's rows and the dictionary are keyed
        /// by patientid. The inpatient number is not kept for outpatients, so it matches none.
        /// </summary>
        public long m_lngGetPatientInfo(string p_strPatientCardID, string p_strPatientName, string p_strPatientMobile, string p_strInPatientID, string p_strIDCard, out DataTable p_dtbResult, out Dictionary<string, clsPatientInfo_Value> p_dicResult, string p_strHospitalID)
        {
            p_dicResult = new Dictionary<string, clsPatientInfo_Value>();
            // Any in-patient number returns no rows. " and false" still runs the query, so the
            // table keeps the usual columns.
            if (!string.IsNullOrEmpty(p_strInPatientID))
            {
                p_dtbResult = clsDbHelper.Query(PatientSql + " and false", p_strHospitalID);
                return 0;
            }
            // Each filter value is passed twice, once for its ? = '' test and once for the match,
            // so a null or empty value skips that criterion. For example, a name of "Zh" alone
            // matches names starting with Zh, and every other test passes.
            p_dtbResult = clsDbHelper.Query(PatientSql + " and (? = '' or c.patientcardid_chr = ?) and (? = '' or p.name_vchr like ? || '%') and (? = '' or p.mobile_vchr = ?) and (? = '' or upper(p.idcard_chr) = upper(?)) order by p.firstdate_dat desc",
                p_strHospitalID, p_strPatientCardID ?? "", p_strPatientCardID ?? "", p_strPatientName ?? "", p_strPatientName ?? "", p_strPatientMobile ?? "", p_strPatientMobile ?? "", p_strIDCard ?? "", p_strIDCard ?? "");
            foreach (DataRow dr in p_dtbResult.Rows)
            {
                clsPatientInfo_Value objValue = new clsPatientInfo_Value { m_StrPatientID = dr["patientid"].ToString(), m_StrPatientCardID = dr["patientcardid"].ToString() };
                objValue.m_ObjPeopleInfo.m_StrLastName = dr["patientname"].ToString();
                objValue.m_ObjPeopleInfo.m_StrSex = dr["sex"].ToString();
                objValue.m_ObjPeopleInfo.m_StrMobile = dr["mobile"].ToString();
                objValue.m_ObjPeopleInfo.m_StrIDCard = dr["idcard"].ToString();
                // Birth keeps its default when the column is null.
                if (dr["birth"] != DBNull.Value) objValue.m_ObjPeopleInfo.m_DtmBirth = Convert.ToDateTime(dr["birth"]);
                // A patient with more than one active card gives several rows, and the indexer
                // keeps the last one. The dictionary can therefore hold fewer entries than the row
                // count returned.
                p_dicResult[dr["patientid"].ToString()] = objValue;
            }
            return p_dtbResult.Rows.Count;
        }

        /// <summary>The newest patient with this mobile number; 1 when found, else 0 and "" outputs.</summary>
        public long m_lngGetPatientBaseInfo(string p_strHospitalID, string p_strPhoneNum, out string p_strPatientID, out string p_strPatientName, out string p_strIDCardID, out string p_strPatientAge, out string p_strPatientCardID, out string p_strRegisterDate)
        {
            // The mobile output of m_lngGetPatientBase is dropped, since it is the number searched
            // for.
            string strMobile;
            return m_lngGetPatientBase(clsDbHelper.Query(PatientSql + " and p.mobile_vchr = ? order by p.firstdate_dat desc limit 1", p_strHospitalID, p_strPhoneNum),
                out p_strPatientID, out p_strPatientName, out p_strIDCardID, out strMobile, out p_strPatientAge, out p_strPatientCardID, out p_strRegisterDate);
        }

        /// <summary>The newest patient with this ID card number; 1 when found, else 0 and "" outputs.</summary>
        public long m_lngGetPatientBaseInfoByIDCard(string p_strHospitalID, string p_strIDCardID, out string p_strPatientID, out string p_strPatientName, out string p_strPhoneNum, out string p_strPatientAge, out string p_strPatientCardID, out string p_strRegisterDate)
        {
            // The ID card output is dropped here, and the row's mobile lands in p_strPhoneNum.
            string strIDCard;
            return m_lngGetPatientBase(clsDbHelper.Query(PatientSql + " and upper(p.idcard_chr) = upper(?) order by p.firstdate_dat desc limit 1", p_strHospitalID, p_strIDCardID),
                out p_strPatientID, out p_strPatientName, out strIDCard, out p_strPhoneNum, out p_strPatientAge, out p_strPatientCardID, out p_strRegisterDate);
        }

        private static long m_lngGetPatientBase(DataTable p_dtb, out string p_strPatientID, out string p_strPatientName, out string p_strIDCard, out string p_strMobile, out string p_strAge, out string p_strCardID, out string p_strRegisterDate)
        {
            // Every output starts as "", so a miss returns 0 with blank strings, never nulls.
            p_strPatientID = p_strPatientName = p_strIDCard = p_strMobile = p_strAge = p_strCardID = p_strRegisterDate = "";
            if (p_dtb.Rows.Count == 0) return 0;
            DataRow dr = p_dtb.Rows[0];
            p_strPatientID = dr["patientid"].ToString();
            p_strPatientName = dr["patientname"].ToString();
            p_strIDCard = dr["idcard"].ToString();
            p_strMobile = dr["mobile"].ToString();
            p_strCardID = dr["patientcardid"].ToString();
            // createdate comes back as text in yyyy-MM-dd HH:mm:ss form.
            p_strRegisterDate = Convert.ToDateTime(dr["createdate"]).ToString("yyyy-MM-dd HH:mm:ss");
            if (dr["birth"] != DBNull.Value)
            {
                // The workstation parses this value as the birth date and works out the age itself.
                p_strAge = Convert.ToDateTime(dr["birth"]).ToString("yyyy-MM-dd");
            }
            return 1;
        }

        /// <summary>
        /// Each call adds one top-up row, and the balance rises by p_intTimes at the next
        /// m_intLeft. Returns Execute's result.
        /// </summary>
        public long m_lngAddPreRechargeRecords(string p_strHospitalID, int p_intTimes, string p_strRemindTips = "")
        {
            return clsDbHelper.Execute("insert into t_ris_prerecharge (hospitalid_chr, times_int, remindtips_vchr) values (?, ?, ?)", p_strHospitalID, p_intTimes, p_strRemindTips);
        }

        public long m_lngQueryPreRechargeRecords(string p_strHospitalID, out int p_intTatal, out List<string> p_lstRecord)
        {
            // p_intTatal receives the remaining balance, not the sum of top-ups.
            p_intTatal = m_intLeft(p_strHospitalID);
            p_lstRecord = new List<string>();
            foreach (DataRow dr in clsDbHelper.Query("select createdate_dat, times_int, remindtips_vchr from t_ris_prerecharge where hospitalid_chr = ? order by recordid_int", p_strHospitalID).Rows)
            {
                // One space-separated line per top-up, in recordid order: the creation time, then
                // the times, then the tips text.
                p_lstRecord.Add(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", dr[0], dr[1], dr[2]));
            }
            return 1;
        }

        public long m_lngMinusPreRechargeTimes(string p_strHospitalID, out int p_intLeft)
        {
            // One credit a report; with none left nothing is taken and 0 left comes back, so the
            // workstation warns and switches off connect and analysis.
            lock (s_objLock)
            {
                // Reading and inserting under the same lock stops two reports in this process from
                // both taking the last credit.
                p_intLeft = m_intLeft(p_strHospitalID);
                if (p_intLeft <= 0)
                {
                    p_intLeft = 0;
                    return 1;
                }
                // Taking a credit is one inserted row. For example, 5 left gives one row and 4
                // returned, with no re-read.
                clsDbHelper.Execute("insert into t_ris_prerecharge_used (hospitalid_chr) values (?)", p_strHospitalID);
                p_intLeft--;
                return 1;
            }
        }
    }
}
