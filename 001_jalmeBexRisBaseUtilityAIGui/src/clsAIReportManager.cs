/*
 * Gives the GUI one static call per operation on the remote AI report service: reading audit and
 * print status, alone or together, updating those statuses, updating the build and view dates, and
 * querying the rebuild and reload flags. Every method takes the same path. A blank hospital ID is
 * replaced by the global hospital's ID, a fresh Inf_clsAIReportSVC proxy is made by
 * clsServiceProxyFactory, and the call and its out values are passed straight through to the
 * service. The service's long result is then returned. Exceptions never reach the caller; they are
 * written to the text log and the method returns 0. No state is kept between calls and no call
 * order is required.
 */
using System;

using jalmeBex;
using jalmeBex.Pub.Utility;
using jalmeBex.Base.ObjectGenerator;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Has no fields. The public constructor exists, but every operation is static, so callers use
    /// the class name directly.
    /// </summary>
    public class clsAIReportManager
    {
        public clsAIReportManager()
        { }

        /// <summary>
        /// 通过检查号获取审核状态
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <returns>状态</returns>
        public static long m_lngGetReportAuditStatus(string p_strHospitalID, string p_strReportID, out int p_intStatus)
        {
            // Stays 0 unless the service call returns, so a 0 result covers both a caught
            // exception and a service that itself returned 0. The return value alone cannot tell
            // these apart.
            long lngRes = 0;
            // An out value must be assigned on every path, so it is set to 0 before anything in
            // the try block can throw.
            p_intStatus = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                // Null, empty or whitespace-only IDs such as "  " fall back to the ID of
                // clsGlobalValueTool's global hospital object, so callers may pass null to use
                // that hospital.
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                // A new proxy is created on each call; none is cached or shared between the
                // methods of this class.
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                // The service fills p_intStatus directly through the out argument. This method
                // adds no mapping or checking of status codes.
                lngRes = p_svc.m_lngGetReportAuditStatus(p_strHospitalID, p_strReportID, out p_intStatus);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                // Only the exception message is logged, prefixed with the method name. The stack
                // trace is not logged, and the exception is not rethrown.
                objLog.LogError(string.Format("m_lngGetReportAuditStatus 操作异常，{0}",objEx.Message));
            }
            finally
            {
                // Only the local reference is dropped; the proxy is not closed or disposed in this
                // block.
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }

        /// <summary>
        /// 通过检查号获取打印状态
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <returns>状态</returns>
        public static long m_lngGetReportPrintStatus(string p_strHospitalID, string p_strReportID, out int p_intStatus)
        {
            // Follows the same pattern as the audit-status read, except that the service's
            // print-status query fills p_intStatus.
            long lngRes = 0;
            p_intStatus = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                lngRes = p_svc.m_lngGetReportPrintStatus(p_strHospitalID, p_strReportID, out p_intStatus);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                // The method-name prefix lets print-status failures be told apart from
                // audit-status ones in the shared text log.
                objLog.LogError(string.Format("m_lngGetReportPrintStatus 操作异常，{0}", objEx.Message));
            }
            finally
            {
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }

        /// <summary>
        /// 通过检查号获取报告状态
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <returns>状态</returns>
        public static long m_lngGetReportStatus(string p_strHospitalID, string p_strReportID, out int p_intAuditStatus, out int p_intPrintStatus)
        {
            long lngRes = 0;
            // Both out values are definitely assigned before the try, so the caller gets defined
            // statuses even when the proxy cannot be created.
            p_intAuditStatus = 0;
            p_intPrintStatus = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                // One service round trip returns audit and print status together, where separate
                // audit and print reads would each need their own proxy and call.
                lngRes = p_svc.m_lngGetReportStatus(p_strHospitalID, p_strReportID, out p_intAuditStatus, out p_intPrintStatus);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                objLog.LogError(string.Format("m_lngGetReportStatus 操作异常，{0}", objEx.Message));
            }
            finally
            {
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }

        /// <summary>
        /// 检查报告更新审核状态
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <param name="p_intStatus">报告状态</param>
        /// <returns>更新是否成功</returns>
        public static long m_lngUpdateReportAuditStatus(string p_strHospitalID, string p_strReportID, string p_strPatientID, int p_intStatus)
        {
            // There are no out values here. The only result is the service's long, which stays 0
            // if anything throws.
            long lngRes = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                // Unlike the reads, the updates also send the patient ID. p_intStatus goes to the
                // service unchanged as the new audit status.
                lngRes = p_svc.m_lngUpdateReportAuditStatus(p_strHospitalID, p_strReportID, p_strPatientID, p_intStatus);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                objLog.LogError(string.Format("m_lngUpdateReportAuditStatus 操作异常，{0}", objEx.Message));
            }
            finally
            {
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }

        /// <summary>
        /// 检查报告更新打印状态
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <param name="p_intStatus">报告状态</param>
        /// <returns>更新是否成功</returns>
        public static long m_lngUpdateReportPrintStatus(string p_strHospitalID, string p_strReportID, string p_strPatientID, int p_intStatus)
        {
            long lngRes = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                // Forwards the new print status. Because of the fallback above, a blank hospital
                // ID updates the report under the global hospital's ID.
                lngRes = p_svc.m_lngUpdateReportPrintStatus(p_strHospitalID, p_strReportID, p_strPatientID, p_intStatus);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                objLog.LogError(string.Format("m_lngUpdateReportPrintStatus 操作异常，{0}", objEx.Message));
            }
            finally
            {
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }

        /// <summary>
        /// 更新报告构建日期
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <returns>更新是否成功</returns>
        public static long m_lngUpdateReportBuildDate(string p_strHospitalID, string p_strReportID)
        {
            long lngRes = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                // Only the hospital and report IDs are sent. No date value is passed from this
                // client, so the date that gets stored comes from the service side.
                lngRes = p_svc.m_lngUpdateReportBuildDate(p_strHospitalID, p_strReportID);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                objLog.LogError(string.Format("m_lngUpdateReportBuildDate 操作异常，{0}", objEx.Message));
            }
            finally
            {
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }

        /// <summary>
        /// 更新报告图像观命日期
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <returns>更新是否成功</returns>
        public static long m_lngUpdateReportViewDate(string p_strHospitalID, string p_strReportID)
        {
            long lngRes = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                // As with the build-date update, no timestamp is sent with the call; only the two
                // IDs reach the service.
                lngRes = p_svc.m_lngUpdateReportViewDate(p_strHospitalID, p_strReportID);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                objLog.LogError(string.Format("m_lngUpdateReportViewDate 操作异常，{0}", objEx.Message));
            }
            finally
            {
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }

        /// <summary>
        /// 查询是否需要重构报告
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <param name="blnRebuild">返回的标志位</param>
        /// <returns>查询是否成功</returns>
        public static long m_lngQueryRebuildFlag(string p_strHospitalID, string p_strReportID, out bool blnRebuild)
        {
            // Set to false first, so the out flag is false unless the service sets it. Check the
            // long result, which is 0 after a caught exception.
            blnRebuild = false;
            long lngRes = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                lngRes = p_svc.m_lngQueryRebuildFlag(p_strHospitalID, p_strReportID, out blnRebuild);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                objLog.LogError(string.Format("m_lngQueryRebuildFlag 操作异常，{0}", objEx.Message));
            }
            finally
            {
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }

        /// <summary>
        /// 查询是否需要刷新影像
        /// </summary>
        /// <param name="p_strReportID">检查号</param>
        /// <param name="blnReload">返回的标志位</param>
        /// <returns>查询是否成功</returns>
        public static long m_lngQueryReloadFlag(string p_strHospitalID, string p_strReportID, out bool blnReload)
        {
            // Follows the same default-false rule as the rebuild flag. A false flag with a 0
            // result may come from a logged exception rather than from the service.
            blnReload = false;
            long lngRes = 0;

            Inf_clsAIReportSVC p_svc = null;
            try
            {
                if (string.IsNullOrWhiteSpace(p_strHospitalID))
                {
                    p_strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                p_svc = clsServiceProxyFactory.Create<Inf_clsAIReportSVC>();
                lngRes = p_svc.m_lngQueryReloadFlag(p_strHospitalID, p_strReportID, out blnReload);
            }
            catch (System.Exception objEx)
            {
                /*错误日志*/
                clsLogText objLog = new clsLogText();
                objLog.LogError(string.Format("m_lngQueryReloadFlag 操作异常，{0}", objEx.Message));
            }
            finally
            {
                if (p_svc != null)
                {
                    p_svc = null;
                }
            }

            return lngRes;
        }
    }
}
