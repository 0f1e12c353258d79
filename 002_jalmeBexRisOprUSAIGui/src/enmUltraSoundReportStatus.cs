namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// The status of an ultrasound report (t_ris_usreport.status_int): being edited, committed,
    /// audited, or sent back for a new check.
    /// </summary>
    public enum enmUltraSoundReportStatus
    {
        Edit = 0,
        Commit = 1,
        Audit = 2,
        Retrial = 3
    }
}
