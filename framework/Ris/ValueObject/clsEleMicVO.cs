using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// What an endoscopy (electronic microscope) report prints: the ultrasound report's fields
    /// plus advice, pathology, biopsy, HP test and the machine used.
    /// </summary>
    [Serializable]
    public class clsEleMicVO : clsBultraSoundVO
    {
        public string m_strAddvise;
        public string m_strPathologyICD;
        public string m_strPathologyDia;
        public string m_strBiopsyPart;
        public string m_strHPTest;
        public string m_strCheckMachine;
    }
}
