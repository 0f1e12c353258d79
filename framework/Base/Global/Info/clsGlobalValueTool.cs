using System;
using jalmeBex.Base.Global.Data;

namespace jalmeBex.Base.Global.Info
{
    /// <summary>
    /// The session's globals: hospital and signed-in employee, set once at sign-in.
    /// </summary>
    public static class clsGlobalValueTool
    {
        public static clsGlobalHospitalVO m_OblGlobalHospital = new clsGlobalHospitalVO();
        public static clsGlobalEmployeeVO m_ObjGlobalEmployee = new clsGlobalEmployeeVO();
        /// <summary>
        /// The derived versions this hospital runs, as read at sign-in.
        /// </summary>
        public static enmDeriveVersion[] m_enmDeriveVersions = new enmDeriveVersion[0];

        public static bool m_blnDeriveVersionChecking(enmDeriveVersion p_enmVersion)
        {
            return Array.IndexOf(m_enmDeriveVersions, p_enmVersion) >= 0;
        }
    }
}
