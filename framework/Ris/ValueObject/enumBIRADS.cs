namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// BI-RADS grades; each value equals its digit.
    /// </summary>
    public enum enumBIRADS
    {
        BIRADS0,
        BIRADS1,
        BIRADS2,
        BIRADS3,
        BIRADS4,
        BIRADS5,
        BIRADS6
    }
}
