namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// Whether the analysed frame repeats the focus of the frame before it.
    /// </summary>
    public enum ImageSimilarity : int
    {
        FOCUS_DISSIMILAR = 0,
        FOCUS_SIMILAR = 1,
    }
}
