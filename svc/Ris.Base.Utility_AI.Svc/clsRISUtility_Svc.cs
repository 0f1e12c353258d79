/*
 * Registers report-template forms and their controls, and answers whether a form is registered.
 * Both writes are upserts keyed on their IDs, so repeating a registration keeps the row and only
 * refreshes its description. m_blnIsRegistered reads t_ris_templateform, the same table
 * m_lngRegForm writes.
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
    /// Report templates: forms and their controls (t_ris_templateform, t_ris_templatecontrol).
    /// </summary>
    public class clsRISUtility_Svc : Inf_clsRISUtility_Svc
    {
        /// <summary>
        /// Keyed on form and control together, so the same control ID under two forms makes two
        /// rows. A second call for the same pair replaces only controldesc_vchr, taken from the
        /// excluded (proposed) row. Returns clsDbHelper.Execute's result unchanged.
        /// </summary>
        public long m_lngRegisterTemplate(string p_strFormID, string p_strControlID, string p_strControlDesc)
        {
            return clsDbHelper.Execute("insert into t_ris_templatecontrol (formid_vchr, controlid_vchr, controldesc_vchr) values (?, ?, ?) on conflict (formid_vchr, controlid_vchr) do update set controldesc_vchr = excluded.controldesc_vchr",
                p_strFormID, p_strControlID, p_strControlDesc);
        }

        /// <summary>
        /// One row per form ID; registering it again overwrites formdesc_vchr and nothing else.
        /// </summary>
        public long m_lngRegForm(string p_strFormID, string p_strFormDesc)
        {
            return clsDbHelper.Execute("insert into t_ris_templateform (formid_vchr, formdesc_vchr) values (?, ?) on conflict (formid_vchr) do update set formdesc_vchr = excluded.formdesc_vchr", p_strFormID, p_strFormDesc);
        }

        public string m_lngGetMaxSequence()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// True when the select yields any value for the form ID. Controls written by
        /// m_lngRegisterTemplate without a matching m_lngRegForm call do not make a form count as
        /// registered.
        /// </summary>
        public bool m_blnIsRegistered(string p_strFormID)
        {
            return clsDbHelper.Scalar("select 1 from t_ris_templateform where formid_vchr = ?", p_strFormID) != null;
        }

        public long m_lngGetOrder(string p_strFormID, out int p_intOrder)
        {
            throw new NotImplementedException();
        }

        public long m_getSystemConfig(int TypeID, out string strSystemConfig)
        {
            throw new NotImplementedException();
        }

        public long m_lngSetImagePathUSB(string p_strSerialID, string p_strImagePath, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngUpdateImagePathUSB(string p_strSerialID, string p_strImagePath, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetSysParaValue(string p_strParmCode, string p_strHospitalId, out string p_strParmValue)
        {
            throw new NotImplementedException();
        }
    }
}
