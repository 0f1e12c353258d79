/*
 * Registers a new outpatient with a first card: two database sequences supply the patient and card
 * numbers, a patient row and a card row pointing to it are inserted, and the transaction is
 * committed before the card number goes back through the ref parameter. Any exception is logged
 * and turned into -1.
 */
using System;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Global.Info;

namespace jalmeBex.Opd.Register.Gui
{
    /// <summary>
    /// Outpatient registration: quick add of a patient with a new patient card
    /// (t_bse_patient, t_bse_patientcard).
    /// </summary>
    public class clsController_Patient
    {
        /// <summary>
        /// Adds the patient and issues a card; p_strCardNo gets the new card number. Returns 1,
        /// or -1 on an error (logged, nothing written).
        /// </summary>
        public long m_lngQuickAddNewPatient(string p_strEmpID, string p_strTel, string p_strIDCard, string p_strName, string p_strSex, DateTime p_dtmBirth, ref string p_strCardNo)
        {
            try
            {
                // The hospital ID comes from global state, so it must be set before the call; both
                // rows are stamped with it.
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                using (var objConn = clsDbHelper.Open())
                using (var objTrans = objConn.BeginTransaction())
                {
                    // The sequence value is padded to ten digits, so 42 becomes "0000000042".
                    string strPatientID = Convert.ToInt64(clsDbHelper.Command(objConn, "select nextval('seq_patientid')", null).ExecuteScalar()).ToString("0000000000");
                    string strCardNo = Convert.ToInt64(clsDbHelper.Command(objConn, "select nextval('seq_patientcard')", null).ExecuteScalar()).ToString("0000000000");
                    clsDbHelper.Command(objConn, "insert into t_bse_patient (patientid_chr, name_vchr, sex_chr, birth_dat, idcard_chr, mobile_vchr, firstdate_dat, creatorid_chr, hospitalid_chr) values (?, ?, ?, ?, ?, ?, localtimestamp, ?, ?)",
                        new object[] { strPatientID, p_strName, p_strSex, p_dtmBirth.Date, p_strIDCard, p_strTel, p_strEmpID, strHospitalID }).ExecuteNonQuery();
                    // The card row refers to strPatientID, so the patient row has to be inserted
                    // first; status 1 is written for every new card.
                    clsDbHelper.Command(objConn, "insert into t_bse_patientcard (patientcardid_chr, patientid_chr, status_int, issue_date, hospitalid_chr) values (?, ?, 1, localtimestamp, ?)",
                        new object[] { strCardNo, strPatientID, strHospitalID }).ExecuteNonQuery();
                    objTrans.Commit();
                    // The ref value is set only after the commit, so on an error the caller's
                    // p_strCardNo keeps whatever it held before.
                    p_strCardNo = strCardNo;
                }
                return 1;
            }
            catch (Exception ex)
            {
                new jalmeBex.Pub.Utility.clsLogText().LogError(ex);
                return -1;
            }
        }
    }
}
