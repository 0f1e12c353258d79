namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// The breast side a new capture belongs to, as clsImageFileManager.CurrentImageLRFlags holds it.
    /// </summary>
    public enum LRAffiliation
    {
        Left = 0,
        Right = 1
    }
}
