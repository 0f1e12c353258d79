/*
 * Report status contract tagged by ComImport with a class in the Svc assembly. Every call takes a
 * hospital ID and a report ID and returns a long, and queries deliver their results through out
 * parameters.
 */
using jalmeBex.Ris.ValueObject;
using jalmeBex.Base.ObjectGenerator;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    [ComImport("Ris.Base.Utility_AI.Svc.dll", "jalmeBex.Ris.Base.Utility_AI.Svc.clsAIReportSVC")]
    public interface Inf_clsAIReportSVC
    {
        long m_lngGetReportAuditStatus(string p_strHospitalID, string p_strReportID, out int p_intStatus);
        long m_lngGetReportPrintStatus(string p_strHospitalID, string p_strReportID, out int p_intStatus);
        /// <summary>
        /// Combines the two single-status getters above, returning the audit and print status in
        /// one call.
        /// </summary>
        long m_lngGetReportStatus(string p_strHospitalID, string p_strReportID, out int p_intAuditStatus, out int p_intPrintStatus);
        long m_lngUpdateReportAuditStatus(string p_strHospitalID, string p_strReportID, string p_strPatientID, int p_intStatus);
        long m_lngUpdateReportPrintStatus(string p_strHospitalID, string p_strReportID, string p_strPatientID, int p_intStatus);
        //保存报告生成时间
        long m_lngUpdateReportBuildDate(string p_strHospitalID, string p_strReportID);
        //保存报告第一次查看时间
        long m_lngUpdateReportViewDate(string p_strHospitalID, string p_strReportID);
        /// <summary>
        /// The rebuild flag here and the reload flag below come back as bools, unlike the integer
        /// statuses above.
        /// </summary>
        long m_lngQueryRebuildFlag(string p_strHospitalID, string p_strReportID, out bool blnRebuild);

        long m_lngQueryReloadFlag(string p_strHospitalID, string p_strReportID, out bool blnReload);
    }
}
