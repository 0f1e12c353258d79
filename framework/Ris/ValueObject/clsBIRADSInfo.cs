/*
 * Holds one report's left and right BI-RADS grades with the hospital, report, grading employee and
 * time. The constructor copies each argument into the field of the same name without checks, so
 * nulls and empty strings pass through unchanged.
 */
using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// The BI-RADS grades of both breasts of one report, as graded by an employee.
    /// </summary>
    [Serializable]
    public class clsBIRADSInfo
    {
        public long m_lngID;
        public string m_strHospitalID;
        public string m_strReportID;
        public enumBIRADS m_enumLeftBIRADS;
        public enumBIRADS m_enumRightBIRADS;
        public DateTime m_dtmBIRADS;
        public string m_strEmpID;
        /// <summary>
        /// Age and check date stay as the text they were given; nothing here parses or checks them.
        /// </summary>
        public string m_strAge;
        public string m_strCheckDate;

        public clsBIRADSInfo(long p_lngID, string p_strHospitalID, string p_strReportID, enumBIRADS p_enumLeftBIRADS, enumBIRADS p_enumRightBIRADS,
            DateTime p_dtmBIRADS, string p_strEmpID, string p_strAge, string p_strCheckDate)
        {
            m_lngID = p_lngID;
            m_strHospitalID = p_strHospitalID;
            m_strReportID = p_strReportID;
            m_enumLeftBIRADS = p_enumLeftBIRADS;
            m_enumRightBIRADS = p_enumRightBIRADS;
            m_dtmBIRADS = p_dtmBIRADS;
            m_strEmpID = p_strEmpID;
            m_strAge = p_strAge;
            m_strCheckDate = p_strCheckDate;
        }
    }
}
