/*
 * Carries one ultrasound report as public fields only: patient identity and contact, the
 * requesting department and doctor, the reporting doctor, findings and prompts, dates and
 * counters. It has no constructor and no logic, so every field starts at null, zero or
 * DateTime.MinValue.
 */
using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// An ultrasound report with its patient and apply data.
    /// </summary>
    [Serializable]
    public class clsUltraSoundReport
    {
        public string m_strOtherID;
        public string m_strReportID;
        public string m_strPatientID;
        public string m_strPatientCardID;
        public string m_strInPatientID;
        public string m_strPatientName;
        public string m_strTelephone;
        public string m_strIDCard;
        /// <summary>
        /// Age is kept as text beside m_dtmBirth; nothing here derives one from the other or keeps
        /// them in step.
        /// </summary>
        public string m_strAge;
        public string m_strSex;
        public string m_strBedNo;
        public string m_strDeptID;
        public string m_strDepName;
        public string m_strCheckPart;
        public string m_strClinicalDiano;
        public string m_strApplyDoctor;
        public string m_strApplyDoctorID;
        public string m_strReportDoctor;
        public string m_strReportDoctorID;
        public string m_strHospitalID;
        public string m_strSourceType;
        public string m_strUltrasoundFindings;
        public string m_strUltrasoundPrompts;
        public DateTime m_dtmApplyDate;
        public DateTime m_dtmCheckDate;
        public DateTime m_dtmReportDate;
        public DateTime m_dtmBirth;
        /// <summary>
        /// Status and the counters below default to zero, which a reader can't tell apart from an
        /// unset value.
        /// </summary>
        public int m_intStatus;
        public int m_intHeartNumber;
        public int m_intHeartSetting;
        public int m_intPositiveNumber;
        public string m_strAddress;
        public string m_strApplyID;
        public string m_strApplyPurpose;
        public string m_strArea;
        public string m_strChargeDetail;
        public string m_strCheckRoom;
        public string m_strExecDeptID;
        public string m_strInhospitalNumber;
        public string m_strOperationFindings;
        public string m_strPreviousHistory;
        public string m_strRemark;
    }
}
