namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// The sign a MessageTip shows before its text.
    /// </summary>
    public enum TipIcon
    {
        None,
        Ok,
        Success,
        Warning,
        Error
    }
}
