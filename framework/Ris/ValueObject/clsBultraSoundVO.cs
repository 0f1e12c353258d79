using System;
using System.Collections;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// What an ultrasound report prints: the patient, the request, findings and conclusion,
    /// and the pictures (m_objPictrueArr).
    /// </summary>
    [Serializable]
    public class clsBultraSoundVO
    {
        public ArrayList m_objPictrueArr;
        public string m_strPatientName;
        public string m_strSex;
        public string m_strAge;
        public string m_strDepName;
        public string m_strBedNo;
        public string m_strBultraSoundNo;
        public string m_strBihNo;
        public string m_strApplyDoctor;
        public string m_strCheckPart;
        public string m_strClinicalDiano;
        public string m_strBultraSoundSee;
        public string m_strBultraSoundTip;
        public string m_strCheckTime;
        public string m_strCheckDoctor;
    }
}
