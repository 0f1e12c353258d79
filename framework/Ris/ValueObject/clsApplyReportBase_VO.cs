using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// The head of a printed apply report: patient, department, bed, pathology number,
    /// clinical diagnosis and doctor.
    /// </summary>
    [Serializable]
    public class clsApplyReportBase_VO
    {
        public string m_StrPatientID { get; set; }
        public string m_StrInPatientID { get; set; }
        public string m_StrPatientCardID { get; set; }
        public string m_StrPatientName { get; set; }
        public string m_StrPatientAge { get; set; }
        public string m_StrPatientSex { get; set; }
        public string m_StrBedName { get; set; }
        public string m_StrDeptName { get; set; }
        public string m_StrPathologyID { get; set; }
        public string m_StrClinicDiagnose { get; set; }
        public string m_StrDoctor { get; set; }
    }
}
