using System;

namespace jalmeBex.Base.ValueObject
{
    /// <summary>
    /// A patient's personal data as a clsPatientInfo_Value carries it.
    /// </summary>
    [Serializable]
    public class clsPeopleInfo_Value
    {
        public DateTime m_DtmBirth;
        public string m_StrIDCard;
        public string m_StrLastName;
        public string m_StrSex;
        public string m_StrMobile;
    }
}
