namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// The work-list states of a report as the toolbar buttons follow them: examination started,
    /// examination finished, signature confirmed.
    /// </summary>
    public enum EnumRISWorkListItemState
    {
        已开始检查__1_ = 1,
        完成检查__2_ = 2,
        确认签名_3_ = 3
    }
}
