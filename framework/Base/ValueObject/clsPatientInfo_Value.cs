using System;

namespace jalmeBex.Base.ValueObject
{
    /// <summary>
    /// A patient as the registration tables hold them.
    /// </summary>
    [Serializable]
    public class clsPatientInfo_Value
    {
        public string m_StrPatientID;
        public string m_StrPatientCardID;
        public clsPeopleInfo_Value m_ObjPeopleInfo = new clsPeopleInfo_Value();
    }
}
