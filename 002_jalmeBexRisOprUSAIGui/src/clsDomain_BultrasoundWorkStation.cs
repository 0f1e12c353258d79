/*
 * Client-side domain controller for the ultrasound workstation that turns each UI request into one
 * call on a remote service interface. Reads go through Inf_clsBultrasoundWorkStationQuerySvc and
 * writes through Inf_clsBultrasoundWorkStationSvc. Every method builds a fresh proxy with
 * clsServiceProxyFactory.Create, forwards its own arguments, usually adds the current hospital ID
 * from clsGlobalValueTool, and hands the service's long result back unchanged. No state is kept
 * between calls, so the methods can be called in any order. The earlier methods let exceptions
 * from the proxy reach the caller, while the later ones start from -1, catch any exception, log
 * its message through clsLogText and return -1 instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Global.Data;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Base.ValueObject;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.Global.Info;
using System.Security.Principal;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// Inherits clsDomainController_Base, which is where objPrincipal (used by the apply-list
    /// queries) comes from, since this class declares no fields of its own. Each method therefore
    /// depends only on its arguments and on the global hospital and employee objects held by
    /// clsGlobalValueTool, read fresh at the moment of the call.
    /// </summary>
    public class clsDomain_BultrasoundWorkStation : clsDomainController_Base
    {
        #region 方法

        #region 获取患者信息

        /// <summary>
        /// 获取患者信息
        /// </summary>
        /// <param name="m_str"></param>
        /// <param name="p_enmHospital"></param>
        /// <param name="m_objValue"></param>
        /// <returns></returns>
        public long m_lngGetPatientByCardID(string m_str, enmHospital p_enmHospital, out clsPatientInfo_Value m_objValue)
        {
            // Looks up a patient by card number. There is no try/catch in this method, so a
            // failure to create the proxy or a fault raised by the service call propagates
            // straight to the caller rather than becoming a return code.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // The hospital ID string is read from the global hospital object at call time and
            // passed before the out parameter. If that global changes, only later calls see the
            // new value.
            long m_lngRes = m_objServiceProxy.m_lngGetPatientByCardID(m_str, p_enmHospital, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out m_objValue);
            return m_lngRes;
        }

        #endregion

        #region 根据查询参数查找数据集

        /// <summary>
        /// 根据查询参数查找数据集
        /// </summary>
        /// <param name="m_str"></param>
        /// <param name="m_objTable"></param>
        /// <param name="m_objArr"></param>
        /// <param name="m_blnSetOtherDSN"></param>
        /// <returns></returns>
        public long m_lngGetDataByParmArr(string m_str, ref DataTable m_objTable, Object[] m_objArr, bool m_blnSetOtherDSN)
        {
            // Forwards the query string and parameter array untouched and adds no hospital ID,
            // unlike most methods here. m_objTable is passed by ref, so the service may fill the
            // caller's table or hand back a different instance. A null table from the caller
            // reaches the service as null.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // m_blnSetOtherDSN is passed through as given; this wrapper does not act on it.
            long m_lngRes = m_objServiceProxy.m_lngGetDataByParmArr(m_str, ref m_objTable, m_objArr, m_blnSetOtherDSN);
            return m_lngRes;
        }

        #endregion

        #region 保存图片

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="m_str"></param>
        /// <param name="m_strImageID"></param>
        /// <param name="Data"></param>
        /// <param name="m_intWidth"></param>
        /// <param name="m_intHeight"></param>
        /// <returns></returns>
        public long m_lngSaveImage(string m_str, string m_strImageID, byte[] Data, int m_intWidth, int m_intHeight)
        {
            // Sends the raw image bytes together with their width and height in a single call.
            // Nothing is checked here, so a null or empty array and zero dimensions reach the
            // service exactly as given. For example, a 640 by 480 capture arrives as m_intWidth
            // 640 and m_intHeight 480 next to its byte array.
            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
            // The hospital ID is appended as the last argument, after the two dimensions.
            long m_lngRes = m_objServiceProxy.m_lngSaveImage(m_str, m_strImageID, Data, m_intWidth, m_intHeight, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            return m_lngRes;
        }

        #endregion

        #region 根据报告编号更新描述信息

        /// <summary>
        /// 根据报告编号更新描述信息
        /// </summary>
        /// <param name="m_str1"></param>
        /// <param name="m_str2"></param>
        /// <param name="m_str3"></param>
        /// <param name="m_str4"></param>
        /// <returns></returns>
        public long m_mthUpdateRemark_vchrbyID(string m_str1, string m_str2, string m_str3, string m_str4)
        {
            // Passes the four strings in their given order and appends the hospital ID as a fifth
            // argument. Because all four are plain strings, swapping two of them at a call site
            // still compiles and would go unnoticed, so their order must stay aligned with the
            // service method.
            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
            long m_lngRes = m_objServiceProxy.m_mthUpdateRemark_vchrbyID(m_str1, m_str2, m_str3, m_str4, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            return m_lngRes;
        }

        #endregion

        #region 获取系统的模板信息

        /// <summary>
        /// 获取系统的模板信息
        /// </summary>
        /// <param name="m_strSetID"></param>
        /// <param name="arrTemplate"></param>
        /// <returns></returns>
        public long m_lngGetTemplateArr(string m_strSetID, out clsTemplate[] arrTemplate)
        {
            // Fetches the template array for a set ID. The hospital ID sits between the set ID and
            // the out array. Exceptions are not caught, so arrTemplate is only usable when the
            // call returns normally.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_lngGetTemplateArr(m_strSetID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out arrTemplate);
            return m_lngRes;
        }

        #endregion

        #region 获取常用模板的数据集

        /// <summary>
        /// 获取常用模板的数据集
        /// </summary>
        /// <param name="m_strEmpID"></param>
        /// <param name="m_strDeptID"></param>
        /// <param name="m_objTableA"></param>
        /// <param name="m_objTableB"></param>
        /// <returns></returns>
        public long m_mthGetCommonTemplateInfo(string m_strEmpID, string m_strDeptID, out DataTable m_objTableA, out DataTable m_objTableB)
        {
            // Returns two tables from one service call for the given employee and department. Here
            // the hospital ID is the last argument, after both out tables, unlike the getters
            // above where it precedes the out parameter. Argument positions vary from one service
            // method to the next, so check each signature when editing.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_mthGetCommonTemplateInfo(m_strEmpID, m_strDeptID, out m_objTableA, out m_objTableB, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            return m_lngRes;
        }

        #endregion

        #region 获取常用模版数据集[循证]

        /// <summary>
        /// 获取常用模版数据集
        /// </summary>
        /// <param name="m_strEmpID"></param>
        /// <param name="m_strDeptID"></param>
        /// <param name="m_objTableA"></param>
        /// <returns></returns>
        public long m_mthGetCommonTemplateInfo_SZ(string m_strEmpID, string m_strDeptID, out DataTable m_objTableA)
        {
            // Single-table counterpart of m_mthGetCommonTemplateInfo. It calls the service's _SZ
            // method with the same employee, department and hospital arguments and returns only
            // one table.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_mthGetCommonTemplateInfo_SZ(m_strEmpID, m_strDeptID, out m_objTableA, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            return m_lngRes;
        }

        #endregion

        #region 更新常用模板的排序值

        /// <summary>
        /// 更新常用模板的排序值
        /// </summary>
        /// <param name="m_strEmployeeID"></param>
        /// <param name="m_strFormName"></param>
        /// <param name="m_objList"></param>
        /// <returns></returns>
        public long m_mthUpdateOrderNo(string m_strEmployeeID, string m_strFormName, List<string> m_objList)
        {
            // The start value of 0 is always replaced by the service result. If the proxy or the
            // call throws, the exception leaves the method instead, so 0 is never returned from
            // here.
            long m_lngRes = 0;
            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
            // This wrapper neither sorts nor filters m_objList; it is handed to the service in the
            // caller's order, followed by the hospital ID.
            m_lngRes = m_objServiceProxy.m_mthUpdateOrderNo(m_strEmployeeID, m_strFormName, m_objList, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            return m_lngRes;
        }

        #endregion

        #region 获取上一超声检查的编号

        /// <summary>
        /// 获取上一超声检查的编号
        /// </summary>
        /// <param name="m_strBultraSoundID">上一超声检查编号</param>
        /// <returns></returns>
        public long m_lngGetBultraSoundID(out string m_strBultraSoundID)
        {
            // Takes no input other than the global hospital ID; the result string comes back
            // through the out parameter.
            long m_lngRes = 0;
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // As in the other methods without try/catch, the start value of 0 never reaches the
            // caller: either the service result overwrites it or an exception propagates.
            m_lngRes = m_objServiceProxy.m_lngGetBultraSoundID(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out m_strBultraSoundID);
            return m_lngRes;
        }

        #endregion

        #region 获取超声申请

        /// <summary>
        /// 获取当天超声申请
        /// </summary>
        /// <param name="m_strTypeID"></param>
        /// <param name="m_strUnPay"></param>
        /// <param name="m_strReturn"></param>
        /// <param name="m_strDate">流水号日期</param>
        /// <param name="p_strHospitalID"></param>
        /// <param name="p_objValues"></param>
        /// <returns></returns>
        public long m_mthGetBultraSoundApplyList(string m_strTypeID,
            out string m_strUnPay,
            out string m_strReturn,
            string m_strDate,
            string p_strHospitalID,
            out List<clsBultraSoundApplyVO> p_objValues)
        {
            // Overload for a single date. Besides the apply list, the same call returns two more
            // strings, m_strUnPay and m_strReturn. The -1 start value is always overwritten, since
            // nothing here catches exceptions.
            long m_lngRes = -1;
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // Passes the inherited objPrincipal first and uses the hospital ID given by the
            // caller, not the global one, so the caller chooses the hospital for this query.
            m_lngRes = m_objServiceProxy.m_mthGetBultraSoundApplyList(this.objPrincipal, m_strTypeID, out m_strUnPay, out m_strReturn, m_strDate, p_strHospitalID, out p_objValues);
            return m_lngRes;
        }
        
        /// <summary>
        /// 获取超声申请
        /// </summary>
        /// <param name="m_strTypeID"></param>
        /// <param name="m_strFilter">1为检查号，2为卡号</param>
        /// <param name="m_strBeginDate"></param>
        /// <param name="m_strEndDate"></param>
        /// <param name="p_strHospitalID"></param>
        /// <param name="p_objValues"></param>
        /// <returns></returns>
        public long m_mthGetBultraSoundApplyList(string m_strTypeID,
            string m_strFilter,
            string m_strBeginDate,
            string m_strEndDate,
            string p_strHospitalID,
            out List<clsBultraSoundApplyVO> p_objValues)
        {
            // Date-range overload. Per its doc comment, m_strFilter selects matching by check
            // number (1) or by card number (2); this wrapper passes it on without checking it. The
            // begin and end dates are strings, so their format and order are not validated here.
            long m_lngRes = -1;
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // Same principal and caller-supplied hospital ID as the other overload. The two
            // overloads differ in parameter kinds, so C# picks this one when the second argument
            // is a plain string rather than an out string.
            m_lngRes = m_objServiceProxy.m_mthGetBultraSoundApplyList(this.objPrincipal,m_strTypeID, m_strFilter, m_strBeginDate, m_strEndDate, p_strHospitalID, out p_objValues);
            return m_lngRes;
        }

        #endregion

        #region 获取科室位置

        /// <summary>
        /// 获取科室位置
        /// </summary>
        /// <param name="m_str"></param>
        /// <param name="m_strArr"></param>
        /// <param name="m_strDeptID"></param>
        /// <returns></returns>
        public long m_lngGetDeptAreaByLike(string m_str, out string[,] m_strArr, string m_strDeptID)
        {
            // Returns matches as a two-dimensional string array. The out array comes between the
            // search text and the department ID, in both this signature and the service call, with
            // the global hospital ID last.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_lngGetDeptAreaByLike(m_str, out m_strArr, m_strDeptID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            return m_lngRes;
        }

        #endregion

        #region 获取申请医生名称

        /// <summary>
        /// 获取申请医生名称
        /// </summary>
        /// <param name="m_str"></param>
        /// <param name="m_strArr"></param>
        /// <returns></returns>
        public long m_lngGetEmployeeNameByLike(string m_str, out string[,] m_strArr)
        {
            // Name search using only the text and the global hospital ID.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_lngGetEmployeeNameByLike(m_str, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out m_strArr);
            return m_lngRes;
        }

        /// <summary>
        /// 根据科室名称获取申请医生
        /// </summary>
        /// <param name="m_str"></param>
        /// <param name="m_strDeptName"></param>
        /// <param name="m_strArr"></param>
        /// <returns></returns>
        public long m_lngGetEmployeeNameByLike(string m_str,string m_strDeptName, out string[,] m_strArr)
        {
            // Overload narrowed by department name. Unlike its sibling, it passes no hospital ID,
            // only the search text and the department name.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_lngGetEmployeeNameByLike(m_str, m_strDeptName, out m_strArr);
            return m_lngRes;
        }

        #endregion

        #region 获取病人信息

        /// <summary>
        /// 根据住院号获取病人信息
        /// </summary>
        /// <param name="m_str"></param>
        /// <param name="p_enmHospital"></param>
        /// <param name="m_objValue"></param>
        /// <returns></returns>
        public long m_lngGetPatientByInPatID(string m_str, enmHospital p_enmHospital, out clsPatientInfo_Value m_objValue)
        {
            // Same shape as m_lngGetPatientByCardID, but it calls the service's inpatient-ID
            // lookup with m_str. Both the enmHospital value and the global hospital ID string are
            // passed on.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_lngGetPatientByInPatID(m_str, p_enmHospital, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out m_objValue);
            return m_lngRes;
        }

        #endregion

        #region 获取病人信息

        /// <summary>
        /// 获取病人信息
        /// </summary>
        /// <param name="p_strPatientCard"></param>
        /// <param name="p_objPatient"></param>
        /// <returns></returns>
        public long m_lngGetPatientInfo(string p_strPatientCard, out clsPatientInfo_Value p_objPatient)
        {
            // One-argument lookup by patient card, using the global hospital ID. A later overload
            // of the same name takes a patient ID and card ID and catches exceptions, while this
            // one lets them propagate.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_lngGetPatientInfo(p_strPatientCard, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_objPatient);
            return m_lngRes;
        }

        #endregion

        #region 获取报告的编号

        /// <summary>
        /// 获取报告的编号
        /// </summary>
        /// <param name="p_strPatienID">病人编号</param>
        /// <param name="p_strReportDate">申请日期</param>
        /// <param name="p_strReportID">获取报告的编号</param>
        /// <returns></returns>
        public long m_lngGetReportID(string p_strPatienID, string p_strReportDate, out string p_strReportID)
        {
            // The 0 start value never reaches the caller, because the service result replaces it
            // or an exception leaves the method.
            long m_lngRes = 0;
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // The report date is a string, so its format is whatever the service expects; it is
            // not parsed or checked here.
            m_lngRes = m_objServiceProxy.m_lngGetReportID(p_strPatienID, p_strReportDate, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_strReportID);
            return m_lngRes;
        }

        #endregion

        #region 删除lat图片

        /// <summary>
        /// 删除lat图片
        /// </summary>
        /// <param name="p_strSetId"></param>
        /// <returns></returns>
        public long m_lngDeleteTempLat(string p_strSetId)
        {
            // Sends the set ID and the hospital ID to the service's m_lngDeleteTempLat. This goes
            // through the query interface, whereas the other deleting methods in this class use
            // the write interface.
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long m_lngRes = m_objServiceProxy.m_lngDeleteTempLat(p_strSetId, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            return m_lngRes;
        }

        #endregion

        #region 获取超声工作站中存放的设置值

        /// <summary>
        /// 获取超声工作站中存放的设置值
        /// </summary>
        /// <param name="p_strEmpID">操作员编号</param>
        /// <param name="p_dtbResult">设置值</param>
        /// <returns>-1：操作失败；1：操作成功</returns>
        public long m_lngGetBultraSoundWorkStationDefaultInfo(string p_strEmpID, out DataTable p_dtbResult)
        {
            // From here on, every method follows one pattern. It starts from -1, creates the proxy
            // inside try, logs and swallows any exception, clears the local proxy in finally and
            // returns the result. A caller therefore gets -1 when the proxy cannot be created or
            // the call throws, and otherwise exactly the service's own value, which may itself be
            // negative.
            long m_lngRes = -1;
            // The out table must be assigned before try. The catch lets the method return
            // normally, and C# definite-assignment rules do not count an assignment made inside
            // try, so without this line the method would not compile. On a caught failure the
            // caller gets null.
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                m_lngRes = m_objServiceProxy.m_lngGetBultraSoundWorkStationDefaultInfo(p_strEmpID, out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                // Only the exception message is logged, not its type or stack trace. The log text
                // names the service interface the proxy was created for.
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                // Setting the local to null only drops this method's reference. A new proxy is
                // made on the next call, so no proxy is shared between calls.
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取超声工作站中存放的设置值

        #region 保存超声工作站中的设置

        /// <summary>
        /// 保存超声工作站中的设置
        /// </summary>
        /// <param name="p_objDefaultVO">默认设置</param>
        /// <returns>-1：操作失败；1：操作成功</returns>
        public long m_lngSaveBultraSoundWorkStationDefaultInfo(clsRis_DefaultItemVO p_objDefaultVO)
        {
            // Saves the whole default-settings value object together with the global hospital ID.
            // p_objDefaultVO is forwarded as given, with no null check in this wrapper.
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                m_lngRes = m_objServiceProxy.m_lngSaveBultraSoundWorkStationDefaultInfo(p_objDefaultVO,clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 保存超声工作站中的设置

        #region 更新默认设置中的默认部位

        /// <summary>
        /// 更新默认设置中的默认部位
        /// </summary>
        /// <param name="p_strEmpID">操作员编号</param>
        /// <param name="p_strPartID">部位编号</param>
        /// <returns>操作成功与否</returns>
        public long m_lngUpdateBultraSoundWorkStationDefaultPart(string p_strEmpID, string p_strPartID)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // The service method called here is named m_lngUpdateDefaultPart, not the
                // wrapper's own name; search for that name when tracing this call into the
                // service.
                m_lngRes = m_objServiceProxy.m_lngUpdateDefaultPart(p_strEmpID, p_strPartID,clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 更新默认设置中的默认部位

        #region 更新默认设置中的采集类型

        /// <summary>
        /// 更新默认设置中的采集类型
        /// </summary>
        /// <param name="p_strEmpID">操作员编号</param>
        /// <param name="p_intVideoTypeIndex">采集类型索引</param>
        /// <param name="p_strVideoType">采集类型</param>
        /// <returns></returns>
        public long m_lngUpdateDefaultCaptureType(string p_strEmpID, int p_intVideoTypeIndex, string p_strVideoType)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Both the capture type's index and its text are sent, so a caller is expected to
                // pass a matching pair. This wrapper does not check that they agree, nor that the
                // index is non-negative.
                m_lngRes = m_objServiceProxy.m_lngUpdateDefaultCaptureType(p_strEmpID, p_intVideoTypeIndex, p_strVideoType, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 更新默认设置中的采集类型

        #region 更新默认性别

        /// <summary>
        /// 更新默认性别
        /// </summary>
        /// <param name="p_strEmpID">操作员编号</param>
        /// <param name="p_intSex">性别（男：1，女：2，未知：3）</param>
        /// <returns>大于0：成功; -1：失败</returns>
        public long m_lngUpdateDefaultSex(string p_strEmpID, int p_intSex)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // The sex code is forwarded as a plain int. Per the doc comment, 1, 2 and 3 are
                // the known values, but any int, for example 0, reaches the service unchanged.
                m_lngRes = m_objServiceProxy.m_lngUpdateDefaultSex(p_strEmpID, p_intSex,clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 更新默认性别

        #region 更新BI-RADS分类

        /// <summary>
        /// 更新BI-RADS分类
        /// </summary>
        /// <param name="p_intIndex">序号</param>
        /// <param name="p_strLevel">类别（0/1/2/3/4a/4b/4c/5/6/待病理证实）</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngUpdateBI_RADSClassification(int p_intIndex, string p_strLevel)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Updates the entry at p_intIndex to the given level text. Levels such as 4a mix
                // digits and letters, which is why p_strLevel is a string rather than a number.
                m_lngRes = m_objServiceProxy.m_lngUpdateBI_RADSClassification(p_intIndex, p_strLevel, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 更新BI-RADS分类

        #region 添加BI-RADS分类

        /// <summary>
        /// 添加BI-RADS分类
        /// </summary>
        /// <param name="p_intIndex">序号</param>
        /// <param name="p_strLevel">类别（0/1/2/3/4a/4b/4c/5/6/待病理证实）</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngAddBI_RADSClassification(int p_intIndex, string p_strLevel)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Adds a classification at p_intIndex. Nothing here allocates an index;
                // m_lngGetNewBI_RADSIndex is the method in this class that asks the service for a
                // new one.
                m_lngRes = m_objServiceProxy.m_lngAddBI_RADSClassification(p_intIndex, p_strLevel, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 添加BI-RADS分类

        #region 删除BI-RADS分类

        /// <summary>
        /// 删除BI-RADS分类
        /// </summary>
        /// <param name="p_intIndex">序号</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngDeleteBI_RADSClassification(int p_intIndex)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Removes a classification by index alone, scoped by the global hospital ID.
                m_lngRes = m_objServiceProxy.m_lngDeleteBI_RADSClassification(p_intIndex, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 删除BI-RADS分类

        #region 获取新的序号

        /// <summary>
        /// 获取新的序号
        /// </summary>
        /// <param name="p_intIndex">新序号，-1：失败</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngGetNewBI_RADSIndex(out int p_intIndex)
        {
            long m_lngRes = -1;
            // Starts the out index at -99 so that it is definitely assigned on the caught-failure
            // path. If the call throws, the caller gets result -1 together with whatever
            // p_intIndex then holds, so the result must be checked before the index is used.
            p_intIndex = -99;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                m_lngRes = m_objServiceProxy.m_lngGetNewBI_RADSIndex(out p_intIndex, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取新的序号

        #region 获取BI_RADS分类数据集

        /// <summary>
        /// 获取BI_RADS分类数据集
        /// </summary>
        /// <param name="p_dtbResult">数据集</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngGetBI_RADSLevel(out DataTable p_dtbResult)
        {
            long m_lngRes = -1;

            // Null is what the caller sees in p_dtbResult when the proxy creation or the call
            // throws.
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                m_lngRes = m_objServiceProxy.m_lngGetBI_RADSLevel(out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取BI_RADS分类数据集

        #region 获取已设置过BI_RADS的部位数据集

        /// <summary>
        /// 获取已设置过BI_RADS的部位数据集
        /// </summary>
        /// <param name="p_strType">检查类型</param>
        /// <param name="p_intStatus">部位状态（0：停用，1：启用，-1：全部）</param>
        /// <param name="p_dtbResult">数据集</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngGetCheckPartBI_RADS(string p_strType, int p_intStatus, out DataTable p_dtbResult)
        {
            long m_lngRes = -1;

            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Per the doc comment, p_intStatus is 0 for disabled, 1 for enabled and -1 for
                // all. It is sent as given, with no range check, so a value such as 2 reaches the
                // service unchanged.
                m_lngRes = m_objServiceProxy.m_lngGetCheckPartBI_RADS(p_strType, p_intStatus, out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取已设置过BI_RADS的部位数据集

        #region 编辑部位（BI_RADS状态）

        /// <summary>
        /// 编辑部位（BI_RADS状态）
        /// </summary>
        /// <param name="p_intStatus">部位状态</param>
        /// <param name="p_strPartID">部位编号</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngEditPartWithBI_RADS(int p_intStatus, string p_strPartID)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // The int status comes first and the part ID second, matching the service
                // signature. The hospital ID is appended last.
                m_lngRes = m_objServiceProxy.m_lngEditPartWithBI_RADS(p_intStatus, p_strPartID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 编辑部位（BI_RADS状态）

        #region 获取检查类型编号

        /// <summary>
        /// 获取检查类型编号
        /// </summary>
        /// <param name="p_strType">检查类型</param>
        /// <param name="p_strTypeID">检查类型编号</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngGetBSTypeID(string p_strType, out string p_strTypeID)
        {
            long m_lngRes = -1;
            // Pre-set so that the out type ID is definitely assigned when a caught exception makes
            // the method return -1.
            p_strTypeID = "";

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // The hospital ID precedes the out type ID in this service call.
                m_lngRes = m_objServiceProxy.m_lngGetBSTypeID(p_strType, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_strTypeID);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取检查类型编号

        #region 根据部位模糊查询部位

        /// <summary>
        /// 根据部位模糊查询部位
        /// </summary>
        /// <param name="p_strLike">部位</param>
        /// <param name="p_strType">检查类型</param>
        /// <param name="p_dtbResult">部位信息</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngGetCheckPartListByLike(string p_strLike, string p_strType, out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Fuzzy part search by text within a check type. The hospital ID precedes the out
                // table in this call, whereas m_lngGetCheckPartBI_RADS passes it last.
                m_lngRes = m_objServiceProxy.m_lngGetCheckPartListByLike(p_strLike, p_strType, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_dtbResult);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 根据部位模糊查询部位

        #region 添加报告编号的BI_RADS映射关系

        /// <summary>
        /// 添加报告编号的BI_RADS映射关系
        /// </summary>
        /// <param name="p_strReportID">报告编号</param>
        /// <param name="p_strPatientID">患者编号</param>
        /// <param name="p_strLeftBI_RADS">左侧的BI_RADS分类</param>
        /// <param name="p_strRightBI_RADS">右侧的BI_RADS分类</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngAddReportBI_RADS(string p_strReportID, string p_strPatientID, string p_strLeftBI_RADS, string p_strRightBI_RADS)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Creates the report-to-BI-RADS mapping with separate left and right
                // classifications and the patient ID. Within this class, the patient link is sent
                // only here; the edit method below takes no patient ID.
                m_lngRes = m_objServiceProxy.m_lngAddReportBI_RADS(p_strReportID, p_strPatientID, p_strLeftBI_RADS, p_strRightBI_RADS, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 添加报告编号的BI_RADS映射关系

        #region 编辑报告编号的BI_RADS映射关系

        /// <summary>
        /// 编辑报告编号的BI_RADS映射关系
        /// </summary>
        /// <param name="p_strReportID">报告编号</param>
        /// <param name="p_strLeftBI_RADS">左侧的BI_RADS分类</param>
        /// <param name="p_strRightBI_RADS">右侧的BI_RADS分类</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngEditReportBI_RADS(string p_strReportID, string p_strLeftBI_RADS, string p_strRightBI_RADS)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Changes the left and right classifications of an existing report ID. Both sides
                // are sent every time, so a caller changing one side must still pass the current
                // value of the other.
                m_lngRes = m_objServiceProxy.m_lngEditReportBI_RADS(p_strReportID, p_strLeftBI_RADS, p_strRightBI_RADS, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 编辑报告编号的BI_RADS映射关系

        #region 删除报告编号的BI_RADS映射关系

        /// <summary>
        /// 删除报告编号的BI_RADS映射关系
        /// </summary>
        /// <param name="p_strReportID">报告编号</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngDeleteReportBI_RADS(string p_strReportID)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Deletes the mapping by report ID only, with the global hospital ID.
                m_lngRes = m_objServiceProxy.m_lngDeleteReportBI_RADS(p_strReportID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 删除报告编号的BI_RADS映射关系

        #region 获取报告编号的BI_RADS映射关系

        /// <summary>
        /// 获取报告编号的BI_RADS映射关系
        /// </summary>
        /// <param name="p_strReportID">报告编号</param>
        /// <param name="p_dtbResult">映射关系</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngGetReportBI_RADS(string p_strReportID, out DataTable p_dtbResult)
        {
            long m_lngRes = -1;

            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Reads the mapping rows for one report ID. The table stays null on a caught
                // failure.
                m_lngRes = m_objServiceProxy.m_lngGetReportBI_RADS(p_strReportID, out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取报告编号的BI_RADS映射关系

        #region 获取患者信息

        /// <summary>
        /// 获取患者信息
        /// </summary>
        /// <param name="p_strPatientID">病人编号</param>
        /// <param name="p_strPatientCardID">就诊卡号</param>
        /// <param name="p_objPatient">患者信息</param>
        /// <returns>大于0：成功，小于0：失败</returns>
        public long m_lngGetPatientInfo(string p_strPatientID, string p_strPatientCardID, out clsPatientInfo_Value p_objPatient)
        {
            long m_lngRes = -1;

            p_objPatient = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Two-key patient lookup by patient ID and card ID. Because of the try/catch, a
                // failure yields -1 and a null patient instead of an exception, unlike the
                // one-argument m_lngGetPatientInfo above.
                m_lngRes = m_objServiceProxy.m_lngGetPatientInfo(p_strPatientID, p_strPatientCardID, out p_objPatient, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取患者信息

        #region 获取报告列表

        /// <summary>
        /// 获取状态是指定状态的报告列表（检查工作站）
        /// </summary>
        /// <param name="p_intStatus">报告状态</param>
        /// <param name="p_intDays">天数</param>
        /// <param name="p_lstReport">报告数据集合</param>
        /// <returns></returns>
        public long m_lngGetReportList(int p_intStatus, int p_intDays, out List<clsUltraSoundReport> p_lstReport)
        {
            long m_lngRes = -1;

            p_lstReport = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Workstation report list by status over a number of days, both forwarded as
                // given. This wrapper does no date arithmetic with p_intDays, and the list comes
                // back null on a caught failure.
                m_lngRes = m_objServiceProxy.m_lngGetReportList(p_intStatus, p_intDays, out p_lstReport, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 获取报告列表（写报告模块）
        /// </summary>
        /// <param name="p_intStatus">检查状态</param>
        /// <param name="p_strPatientCard">就诊卡号</param>
        /// <param name="p_strPatientName">患者姓名</param>
        /// <param name="p_strInPatientID">住院号</param>
        /// <param name="p_datBegin">开始时间</param>
        /// <param name="p_datEnd">结束时间</param>
        /// <param name="p_lstReport">报告列表</param>
        /// <returns></returns>
        public long m_lngGetReportList(int p_intStatus, string p_strPatientCard, string p_strPatientName, string p_strInPatientID, DateTime p_datBegin, DateTime p_datEnd, out List<clsUltraSoundReport> p_lstReport)
        {
            long m_lngRes = -1;

            p_lstReport = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Report-writing list filtered by card, name, inpatient ID and a begin/end
                // DateTime pair. This wrapper does not check that p_datBegin precedes p_datEnd or
                // that any filter is filled; everything goes to the service as given.
                m_lngRes = m_objServiceProxy.m_lngGetReportList(p_intStatus, p_strPatientCard,p_strPatientName,p_strInPatientID,p_datBegin, p_datEnd, out p_lstReport, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取报告列表

        #region 获取科室字典信息

        /// <summary>
        /// 获取科室字典信息
        /// </summary>
        /// <param name="p_dtbResult"></param>
        /// <returns></returns>
        public long m_lngGetDeptData( out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Reads the department dictionary for the global hospital. Like the other table
                // getters, it returns null in p_dtbResult together with -1 when the call fails.
                m_lngRes = m_objServiceProxy.m_lngGetDeptData( out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        #endregion 获取科室字典信息

        /// <summary>
        /// 取仪器
        /// </summary>
        /// <param name="p_dtbResult"></param>
        /// <returns></returns>
        public long m_lngGetMechineData(out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Reads the machine list for the global hospital through the query interface.
                m_lngRes = m_objServiceProxy.m_lngGetMechineData(out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 取检查室
        /// </summary>
        /// <param name="p_dtbResult"></param>
        /// <returns></returns>
        public long m_lngGetCheckRoomData(out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Reads the check-room list for the global hospital through the query interface.
                m_lngRes = m_objServiceProxy.m_lngGetCheckRoomData(out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 取医生
        /// </summary>
        /// <param name="p_strDeptID"></param>
        /// <param name="p_blnHasPrescriptionRight"></param>
        /// <param name="p_dtbResult"></param>
        /// <returns></returns>
        public long m_lngGetDoctorDataByDeptID(string p_strDeptID, bool p_blnHasPrescriptionRight, out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Doctor list for one department. p_blnHasPrescriptionRight is forwarded unchanged
                // between the department ID and the out table.
                m_lngRes = m_objServiceProxy.m_lngGetDoctorDataByDeptID(p_strDeptID, p_blnHasPrescriptionRight, out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 取操作员列表
        /// </summary>
        /// <param name="p_strCriteria"></param>
        /// <param name="p_dtbResult"></param>
        /// <returns></returns>
        public long m_lngGetDefaultEmpData(string p_strCriteria, out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Overload that adds a criteria string ahead of the out table. C# picks it over
                // the parameterless overload below whenever a string is passed first.
                m_lngRes = m_objServiceProxy.m_lngGetDefaultEmpData(p_strCriteria, out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }
            return m_lngRes;
        }

        /// <summary>
        /// 取操作员列表
        /// </summary>
        /// <param name="p_dtbResult"></param>
        /// <returns></returns>
        public long m_lngGetDefaultEmpData(out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Overload with no criteria; only the out table and the hospital ID are sent.
                m_lngRes = m_objServiceProxy.m_lngGetDefaultEmpData(out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }
            return m_lngRes;
        }

        /// <summary>
        /// 新增默认配置
        /// </summary>
        /// <param name="p_objData"></param>
        /// <returns></returns>
        public long m_lngAddRisDefaultConfig(clsRis_DefaultItemVO p_objData)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Adds a default-configuration record. It shares the value-object type
                // clsRis_DefaultItemVO with m_lngSaveBultraSoundWorkStationDefaultInfo and
                // m_lngEditRisDefaultConfig, but each calls a different service method.
                m_lngRes = m_objServiceProxy.m_lngAddRisDefaultConfig(p_objData,clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }
            return m_lngRes;
        }

        /// <summary>
        /// 编辑超声配置
        /// </summary>
        /// <param name="p_objData"></param>
        /// <returns></returns>
        public long m_lngEditRisDefaultConfig(clsRis_DefaultItemVO p_objData)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {

                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Edits an existing configuration with the same value object and global hospital
                // ID. The object is forwarded as given, with no null check.
                m_lngRes = m_objServiceProxy.m_lngEditRisDefaultConfig(p_objData,clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }
            return m_lngRes;
        }

        /// <summary>
        /// 获取视频采集卡信息
        /// </summary>
        /// <param name="p_dtbResult"></param>
        /// <returns></returns>
        public long m_lngGetVideoCardData(out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Video capture card data is fetched with no hospital ID at all, so the query is
                // not scoped by the global hospital here.
                m_lngRes = m_objServiceProxy.m_lngGetVideoCardData(out p_dtbResult);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }
            return m_lngRes;
        }

        /// <summary>
        /// 审核指定报告单
        /// </summary>
        /// <param name="p_strReportID">报告编号</param>
        /// <returns></returns>
        public long m_lngAuditBSReport(string p_strReportID)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // The auditor's number and last name come from the global employee object and are
                // read inside try. If reading them throws, the exception is caught and logged like
                // a service failure, and the method returns -1.
                string p_strEmpID = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPNO_CHR;
                string p_strEmpName = clsGlobalValueTool.m_ObjGlobalEmployee.m_strLASTNAME_VCHR;
                // Sends the report ID, the auditor's number and name, and the hospital ID in that
                // order.
                m_lngRes = m_objServiceProxy.m_lngAuditBSReport(p_strReportID, p_strEmpID, p_strEmpName, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);               
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }
            return m_lngRes;
        }

        /// <summary>
        /// 保存报告与图片的关系
        /// </summary>
        /// <param name="p_strReportID">报告单ID</param>
        /// <param name="p_lstImages">报告图片</param>
        /// <returns></returns>
        public long m_lngReBindingPic(string p_strReportID, List<clsRISImageInfo> p_lstImages)
        {
            long m_lngRes = -1;

            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Sends the report ID with the full image list. The list is forwarded as given, so
                // an empty or null list reaches the service unchanged.
                m_lngRes = m_objServiceProxy.m_lngReBindingPic(p_strReportID, p_lstImages, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);

            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationSvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 获取打回理由
        /// </summary>
        /// <param name="p_strReportID">报告编号</param>
        /// <returns>打回理由数据集</returns>
        public long m_lngGetRetrialReasonByReportID(string p_strReportID, out DataTable p_dtbResult)
        {
            long m_lngRes = -1;
            p_dtbResult = null;

            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // Reads the retrial reasons for one report as a table. As with the other getters,
                // a caught failure leaves the table null with a result of -1.
                m_lngRes = m_objServiceProxy.m_lngGetRetrialReasonByReportID(p_strReportID, out p_dtbResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);

            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件Inf_clsBultrasoundWorkStationQuerySvc)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 审核-回写操作员
        /// </summary>
        /// <param name="p_strReportID">报告编号</param>
        /// <returns>大于0：成功 -1：失败</returns>
        public long m_lngRecordOperator(string p_strReportID)
        {
            long m_lngRes = -1;
            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // The hospital ID, employee number and last name are all read inside try, so a
                // missing global object also ends in -1 with a log entry instead of an exception.
                string strHospitalID=clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                string strEmpId=clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPNO_CHR;
                string strEmpName=clsGlobalValueTool.m_ObjGlobalEmployee.m_strLASTNAME_VCHR;
                // Here the hospital ID is the first argument, ahead of the report ID, unlike most
                // service calls in this class where it comes last.
                m_lngRes = m_objServiceProxy.m_lngRecordOperator(strHospitalID,p_strReportID, strEmpId, strEmpName);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                // This log text names both the interface and the method, unlike the earlier
                // handlers.
                m_objLogText.LogError("连接中间件 Inf_clsBultrasoundWorkStationSvc - m_lngRecordOperator)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 记录操作员跟踪信息
        /// </summary>
        /// <param name="p_strReportID">超声报告编号</param>
        /// <param name="strMotherBoardID">主板信息</param>
        /// <param name="strPCName">工作站名称</param>
        /// <param name="equipment">当前机器的硬件信息</param>
        /// <returns></returns>
        public long m_lngRecordTrackingInfo(string p_strReportID, string strMotherBoardID,string strPCName,clsAIEquipmentInfo equipment)
        {
            long m_lngRes = -1;
            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Reads the same hospital and employee globals as m_lngRecordOperator, inside try
                // for the same reason.
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                string strEmpId = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPNO_CHR;
                string strEmpName = clsGlobalValueTool.m_ObjGlobalEmployee.m_strLASTNAME_VCHR;
                // Argument order is hospital ID, report ID, employee number, employee name,
                // motherboard ID, PC name, then the equipment object, all passed through
                // unchecked.
                m_lngRes = m_objServiceProxy.m_lngRecordTrackingInfo(strHospitalID, p_strReportID, strEmpId, strEmpName, strMotherBoardID, strPCName, equipment);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件 Inf_clsBultrasoundWorkStationSvc - m_lngRecordTrackingInfo)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 更新患者号码
        /// </summary>
        /// <param name="p_strHospitalID"></param>
        /// <param name="p_strPatientID"></param>
        /// <param name="p_strNewPhone"></param>
        /// <returns></returns>
        public long m_lngUpdatePatientPhone(string p_strHospitalID, string p_strPatientID, string p_strNewPhone)
        {
            long m_lngRes = -1;
            Inf_clsBultrasoundWorkStationSvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // Uses the hospital ID supplied by the caller rather than the global one. The new
                // phone text is not checked here.
                m_lngRes = m_objServiceProxy.m_lngUpdatePatientPhone(p_strHospitalID, p_strPatientID, p_strNewPhone);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件 Inf_clsBultrasoundWorkStationSvc - m_lngUpdatePatientPhone)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }

        /// <summary>
        /// 获取超声集团名称
        /// </summary>
        /// <param name="p_strParentHospitalName">超声集团名称</param>
        /// <returns></returns>
        public long m_lngGetParentHospitalName(out string p_strParentHospitalName)
        {
            long m_lngRes = -1;
            // Pre-set so that the out name is definitely assigned when a caught exception makes
            // the method return -1.
            p_strParentHospitalName = string.Empty;
            Inf_clsBultrasoundWorkStationQuerySvc m_objServiceProxy = null;

            try
            {
                m_objServiceProxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // The hospital ID is passed after the out name in this call.
                m_lngRes = m_objServiceProxy.m_lngGetParentHospitalName(out p_strParentHospitalName, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception m_objException)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("连接中间件 Inf_clsBultrasoundWorkStationSvc - m_lngGetParentHospitalName)操作异常，" + m_objException.Message);
            }
            finally
            {
                m_objServiceProxy = null;
            }

            return m_lngRes;
        }
        #endregion
    }
}
