/*
 * Describes one report image file and the lesion rectangles found on it, as a count plus one
 * encoded string; both constructors only assign fields.
 */
using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// The lesion rectangles found on one report image ("cls left top right bottom;..." in m_strLesionsRect).
    /// </summary>
    [Serializable]
    public class clsImageLesionInfo
    {
        public long m_lngFileID;
        /// <summary>
        /// Nothing here keeps this count equal to the number of entries in m_strLesionsRect; for "1
        /// 10 20 110 80;2 5 5 50 50" a consistent caller would pass 2.
        /// </summary>
        public int m_intRectCount;
        public string m_strLesionsRect;
        public string m_strFileName;
        public string m_strHospitalID;
        public string m_strReportID;
        public string m_strAge;
        public string m_strCheckDate;
        public string m_strValidRect;

        /// <summary>
        /// Leaves every field at its default (zero or null) for callers that fill the fields
        /// afterwards.
        /// </summary>
        public clsImageLesionInfo()
        {
        }

        public clsImageLesionInfo(long p_lngFileID, int p_intRectCount, string p_strLesionsRect, string p_strFileName, string p_strHospitalID,
            string p_strReportID, string p_strAge, string p_strCheckDate, string p_strValidRect)
        {
            m_lngFileID = p_lngFileID;
            m_intRectCount = p_intRectCount;
            m_strLesionsRect = p_strLesionsRect;
            m_strFileName = p_strFileName;
            m_strHospitalID = p_strHospitalID;
            m_strReportID = p_strReportID;
            m_strAge = p_strAge;
            m_strCheckDate = p_strCheckDate;
            m_strValidRect = p_strValidRect;
        }
    }
}
