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
        private static readonly object s_objLock = new object();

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

        public long m_lngGetPatientInfo(string p_strPatientCardID, string p_strPatientName, string p_strPatientMobile, string p_strInPatientID, string p_strIDCard, out DataTable p_dtbResult, out Dictionary<string, clsPatientInfo_Value> p_dicResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetPatientBaseInfo(string p_strHospitalID, string p_strPhoneNum, out string p_strPatientID, out string p_strPatientName, out string p_strIDCardID, out string p_strPatientAge, out string p_strPatientCardID, out string p_strRegisterDate)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetPatientBaseInfoByIDCard(string p_strHospitalID, string p_strIDCardID, out string p_strPatientID, out string p_strPatientName, out string p_strPhoneNum, out string p_strPatientAge, out string p_strPatientCardID, out string p_strRegisterDate)
        {
            throw new NotImplementedException();
        }

        public long m_lngAddPreRechargeRecords(string p_strHospitalID, int p_intTimes, string p_strRemindTips = "")
        {
            return clsDbHelper.Execute("insert into t_ris_prerecharge (hospitalid_chr, times_int, remindtips_vchr) values (?, ?, ?)", p_strHospitalID, p_intTimes, p_strRemindTips);
        }

        public long m_lngQueryPreRechargeRecords(string p_strHospitalID, out int p_intTatal, out List<string> p_lstRecord)
        {
            p_intTatal = m_intLeft(p_strHospitalID);
            p_lstRecord = new List<string>();
            foreach (DataRow dr in clsDbHelper.Query("select createdate_dat, times_int, remindtips_vchr from t_ris_prerecharge where hospitalid_chr = ? order by recordid_int", p_strHospitalID).Rows)
            {
                p_lstRecord.Add(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", dr[0], dr[1], dr[2]));
            }
            return 1;
        }

        public long m_lngMinusPreRechargeTimes(string p_strHospitalID, out int p_intLeft)
        {
            // One credit a report; with none left nothing is taken and 0 comes back.
            lock (s_objLock)
            {
                p_intLeft = m_intLeft(p_strHospitalID);
                if (p_intLeft <= 0)
                {
                    p_intLeft = 0;
                    return 0;
                }
                clsDbHelper.Execute("insert into t_ris_prerecharge_used (hospitalid_chr) values (?)", p_strHospitalID);
                p_intLeft--;
                return 1;
            }
        }
    }
}
