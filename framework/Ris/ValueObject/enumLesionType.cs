namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// Lesion classes as stored with each lesion; the NO* classes are the organ and tissue types that are no lesion.
    /// </summary>
    public enum enumLesionType
    {
        NoCategory,
        Haematoma,
        LymphNode,
        Benign,
        Cancerous,
        HeiPoint,
        HLK,
        RGT,
        GSR,
        WhiteSpot,
        NORIB,
        NOFAT,
        NOGLD,
        NOMCL,
        NOSPM,
        NOATN,
        NOFP,
        BV,
        GLDZS,
        NOZSGLD,
        NOAPGLD,
        NOTHYROID,
        NOTESTIS,
        NOFETUS,
        YX,
        NOBH
    }
}
