namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// A patient as a registration records it (the register check builds it before looking the card up).
    /// </summary>
    public class clsPatient_VO
    {
        public string strSex;
        public string strName;
        public string strBirthDate;
        public string strPatientCardID;
        public string m_strFIRSTDATE_DAT;
        public string m_strMODIFY_DAT;
        public string m_strSEX_CHR;
        public string m_strNAME_VCHR;
        public string m_strBIRTH_DAT;
        public int m_intERNALFLAG_INT;
        public string m_strPAYTYPEID_CHR;
    }
}
