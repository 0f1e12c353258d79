/*
 * Holds a single lesion of an image file, tied to the file by m_lngFileID and to its report by
 * hospital and report ID, with its class and its box given as four edges.
 */
using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// One lesion of a report image: its class and rectangle.
    /// </summary>
    [Serializable]
    public class clsLesionDetail
    {
        public long m_lngFileID;
        public long m_lngLesionID;
        public enumLesionType m_enumLesionType;
        /// <summary>
        /// The box is kept as edges, not as a size: left 10 and right 110 mean a width of 100.
        /// Nothing checks that left is at most right or that top is at most bottom.
        /// </summary>
        public int m_intLeft;
        public int m_intTop;
        public int m_intRight;
        public int m_intBottom;
        public string m_strHospitalID;
        public string m_strReportID;
        public string m_strCheckDate;

        public clsLesionDetail(long p_lngFileID, long p_lngLesionID, enumLesionType p_enumLesionType, int p_intLeft, int p_intTop, int p_intRight, int p_intBottom,
            string p_strHospitalID, string p_strReportID, string p_strCheckDate)
        {
            m_lngFileID = p_lngFileID;
            m_lngLesionID = p_lngLesionID;
            m_enumLesionType = p_enumLesionType;
            m_intLeft = p_intLeft;
            m_intTop = p_intTop;
            m_intRight = p_intRight;
            m_intBottom = p_intBottom;
            m_strHospitalID = p_strHospitalID;
            m_strReportID = p_strReportID;
            m_strCheckDate = p_strCheckDate;
        }
    }
}
