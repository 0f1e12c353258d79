/*
 * Utility contract tagged with clsRISUtility_Svc in the Svc assembly, covering form and control
 * registration, system settings and USB image paths. Most calls return a long and pass outputs
 * through out parameters.
 */
using jalmeBex.Base.ObjectGenerator;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    [ComImport("Ris.Base.Utility_AI.Svc.dll", "jalmeBex.Ris.Base.Utility_AI.Svc.clsRISUtility_Svc")]
    public interface Inf_clsRISUtility_Svc
    {
        long m_lngRegisterTemplate(string p_strFormID, string p_strControlID, string p_strControlDesc);
        long m_lngRegForm(string p_strFormID, string p_strFormDesc);
        /// <summary>
        /// Returns a string, not a long.
        /// </summary>
        string m_lngGetMaxSequence();
        /// <summary>
        /// Returns a bool directly, with no out parameter.
        /// </summary>
        bool m_blnIsRegistered(string p_strFormID);
        long m_lngGetOrder(string p_strFormID, out int p_intOrder);
        long m_getSystemConfig(int TypeID, out string strSystemConfig);
        long m_lngSetImagePathUSB(string p_strSerialID, string p_strImagePath, string p_strHospitalID);
        //更新USB存储设备盘符
        long m_lngUpdateImagePathUSB(string p_strSerialID, string p_strImagePath, string p_strHospitalID);
        long m_lngGetSysParaValue(string p_strParmCode, string p_strHospitalId, out string p_strParmValue);
    }
}
