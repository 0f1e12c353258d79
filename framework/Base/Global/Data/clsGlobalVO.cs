/*
 * Plain holders for the session's hospital, employee, roles and departments. clsGlobalValueTool
 * keeps one hospital and one employee in static fields, and keeps enmDeriveVersion values in its
 * m_enmDeriveVersions array, which m_blnDeriveVersionChecking searches.
 */
using jalmeBex.Base.ValueObject;

namespace jalmeBex.Base.Global.Data
{
    /// <summary>
    /// The hospital of the signed-in session.
    /// </summary>
    public class clsGlobalHospitalVO
    {
        public string m_strHOSPITALID_CHR;
        public string m_strHOSPITAL_NAME_CHR;
        /// <summary>
        /// Reads as General, the first member, until it is set.
        /// </summary>
        public enmHospital m_enmHospital;
    }

    /// <summary>
    /// The signed-in employee with the roles and departments granted to them.
    /// </summary>
    public class clsGlobalEmployeeVO
    {
        public string m_strEMPID_CHR;
        public string m_strEMPNO_CHR;
        public string m_strLASTNAME_VCHR;
        /// <summary>
        /// These arrays have no initializer, so they stay null until assigned.
        /// </summary>
        public clsGlobalRoleVO[] m_objRole;
        public clsGlobalDeptVO[] m_objOutDept;
        public clsGlobalDeptVO[] m_objInDept;
        public clsGlobalDeptVO[] m_objLabDept;
    }

    public class clsGlobalRoleVO
    {
        public string m_strROLEID_CHR;
        public string m_strNAME_VCHR;
    }

    public class clsGlobalDeptVO
    {
        public string m_strDEPTID_CHR;
        public string m_strDEPTNAME_VCHR;
    }

    public enum enmDeriveVersion
    {
        FreeVersion,
        Version_1,
        YanCheng,
        遂宁,
        儿童医院_外检解读
    }
}
