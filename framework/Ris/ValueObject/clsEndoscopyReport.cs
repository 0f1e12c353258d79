/*
 * Carries one endoscopy report as plain public fields, with no constructor or logic, so whoever
 * builds it fills the fields one by one.
 */
using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// An endoscopy report with its patient, request, findings, diagnosis and pathology.
    /// </summary>
    [Serializable]
    public class clsEndoscopyReport
    {
        public string m_strTypeID;
        public string m_strPatientID;
        public string m_strInPatientID;
        public string m_strPatientCardID;
        public string m_strPatientName;
        public string m_strAge;
        public string m_strSex;
        public string m_strBedNo;
        public string m_strDepName;
        public string m_strOtherID;
        public string m_strCheckPart;
        public string m_strApplyDoctor;
        /// <summary>
        /// Both dates stay DateTime.MinValue, and every string stays null, until set, so a report
        /// built without them still serializes with those values.
        /// </summary>
        public DateTime m_dtmApplyDate;
        public string m_strReportDoctor;
        public DateTime m_dtmReportDate;
        public string m_strEndoscopyDiagnose;
        public string m_strClinicalDiano;
        public string m_strEndoscopyFindings;
        public string m_strAdvise;
        public string m_strPathologyID;
        public string m_strPathologyDiagnosis;
        public string m_strBiopsyPart;
    }
}
