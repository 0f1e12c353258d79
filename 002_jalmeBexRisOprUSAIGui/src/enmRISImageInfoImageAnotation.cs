namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// How an image is marked (clsRISImageInfo.m_intIsPositive): not yet confirmed, positive, or
    /// false positive.
    /// </summary>
    public enum enmRISImageInfoImageAnotation
    {
        UnDiagnose = 0,
        Positive = 1,
        FalsePositive = 2
    }
}
