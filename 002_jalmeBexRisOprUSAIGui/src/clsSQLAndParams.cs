namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// One SQL statement with its parameters, queued to run together with others.
    /// </summary>
    public class clsSQLAndParams
    {
        public string m_strSQL;
        public object[] m_objArr;
    }
}
