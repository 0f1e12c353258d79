namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// A patient card as a registration issues it.
    /// </summary>
    public class clsPatientCardVO
    {
        public int m_intSTATUS_INT;
        public string m_strISSUE_DATE;
    }
}
