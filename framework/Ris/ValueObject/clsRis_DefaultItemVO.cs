using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// A doctor's workstation defaults: default department, check parts (IDs joined with "*"),
    /// patient sex (the index of 男/女/未知) and capture card (index and name).
    /// </summary>
    [Serializable]
    public class clsRis_DefaultItemVO
    {
        public string m_strEmpID;
        public string m_strEmpNO;
        public string m_strEmpName;
        /// <summary>登录科室</summary>
        public string m_strDeptID;
        public string m_strDeptName;
        /// <summary>默认科室</summary>
        public string m_strDefaultDeptID;
        public string m_strDefaultDeptName;
        /// <summary>默认检查部位ID，以“*”分隔</summary>
        public string m_strCheckPartID;
        public int m_intDefaultPatSex;
        public int m_intDefaultVideoCardIndex;
        public string m_strDefaultVideoCardName;
    }
}
