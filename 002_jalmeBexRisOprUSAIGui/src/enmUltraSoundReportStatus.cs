namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// The status of an ultrasound report (t_ris_usreport.status_int) from its commit on: 0 is
    /// registered and not yet committed; a committed report (1) is open to the auditor, as are
    /// reports sent back for a new check (3); 2 is audited.
    /// </summary>
    public enum enmUltraSoundReportStatus
    {
        Edit = 1,
        Audit = 2,
        Retrial = 3
    }
}
