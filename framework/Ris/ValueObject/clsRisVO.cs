/*
 * Holds two unrelated value objects: report template text keyed by a control ID, and the fields of
 * one ultrasound apply form.
 */
using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// A report template.
    /// </summary>
    [Serializable]
    public class clsTemplate
    {
        public string m_strControlID;
        public string m_strContent;
    }

    /// <summary>
    /// An ultrasound apply form.
    /// </summary>
    [Serializable]
    public class clsBultraSoundApplyVO
    {
        /// <summary>
        /// Stays DateTime.MinValue until set, since this class has no constructor.
        /// </summary>
        public DateTime m_dtmApplyDate;
        public string m_strApplyID;
        public string m_strCardNo;
        public string m_strName;
        public string m_strSex;
        public string m_strAge;
        public string m_strBihNo;
        public string m_strTel;
        public string m_strAddress;
        public string m_strDiagnosepart;
        public string m_strPEPATIENTID;
        public int m_intSysFrom;
        public int m_intStatus;
    }
}
