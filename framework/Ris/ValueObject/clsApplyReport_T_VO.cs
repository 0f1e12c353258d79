using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// A printed apply report: its head plus the specimen, the sending doctor, what was seen,
    /// the diagnosis and the dates.
    /// </summary>
    [Serializable]
    public class clsApplyReport_T_VO : clsApplyReportBase_VO
    {
        public string m_StrDeliverOrganism { get; set; }
        public string m_StrDeliverDoctorName { get; set; }
        public string m_StrPathologyDiag { get; set; }
        public string m_StrEyesSaw { get; set; }
        public DateTime m_DtmDeliverDate { get; set; }
        public DateTime m_DtmReportDate { get; set; }
    }
}
