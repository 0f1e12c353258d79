namespace jalmeBex.Base.Gui
{
    /// <summary>
    /// Who is signed in, as the forms read it (frmMDI_Child_Base.LoginInfo).
    /// </summary>
    public class clsLoginInfo
    {
        public string m_strHospitalId;
        public string m_strEmpID;
        public string m_strEmpNo;
        public string m_strEmpName;
        public string m_strDepartmentID;
        public string m_strdepartmentName;
        public bool blAdministrator;
    }
}
