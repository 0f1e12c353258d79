namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// A patient index entry (name, sex, birth) as a registration records it.
    /// </summary>
    public class clsclsPatientIdxVO
    {
        public string m_strNAME_VCHR;
        public string m_strSEX_CHR;
        public string m_strBIRTH_DAT;
    }
}
