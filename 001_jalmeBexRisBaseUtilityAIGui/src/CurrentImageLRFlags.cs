namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Which breast the current image shows; clsImageFileManager.CurrentImageLRFlags holds it as an int.
    /// </summary>
    public enum CurrentImageLRFlags
    {
        LeftImage = 0,
        RightImage = 1
    }
}
