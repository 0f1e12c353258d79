using jalmeBex.Base.Global.Data;

namespace jalmeBex.Base.Global.Info
{
    /// <summary>
    /// Reads system parameters (t_sys_parameter) and system settings (t_sys_setting) of a
    /// hospital; a code that is not set reads as "".
    /// </summary>
    public static class clsGlobalParameterSettingTool
    {
        public static string s_strGetSysParameterValue(string p_strCode, string p_strHospitalID)
        {
            object obj = clsDbHelper.Scalar("select paramvalue_vchr from t_sys_parameter where paramcode_chr = ? and hospitalid_chr = ?", p_strCode, p_strHospitalID);
            return obj == null ? "" : obj.ToString();
        }

        public static string s_strGetSysSettingValue(string p_strCode, string p_strHospitalID)
        {
            object obj = clsDbHelper.Scalar("select setvalue_vchr from t_sys_setting where setid_chr = ? and hospitalid_chr = ?", p_strCode, p_strHospitalID);
            return obj == null ? "" : obj.ToString();
        }
    }
}
