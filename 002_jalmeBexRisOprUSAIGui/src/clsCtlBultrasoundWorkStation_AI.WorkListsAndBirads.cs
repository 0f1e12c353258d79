/*
 * Prepares and downloads image files on background threads, deletes one image group's downloaded
 * files, and drives the BI_RADS combo boxes, the report template tree and the worklist ListViews.
 * The preparation methods have the shared _filePreprocessor clean up and classify its data, build
 * the image list or queue, and then start worker threads that all read that same collection. The
 * BI_RADS methods share the viewer's part list and its BI_RADS_Visible flag: m_mthShowBI_RADS
 * loads the part list on first use and can turn the flag on, and m_mthEditReportWithBI_RADS saves
 * only while the flag is set. The list builders turn domain results into ListViewItem arrays, and
 * the m_mthListControlInvoke overloads then place those arrays on a ListView on its UI thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using jalmeBex;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;
namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        #region MultiThread
        /// <summary>
        /// Cleanup and classification run in this order before the image list is built, so the list
        /// and the file counter come from the classified data. The page argument is twice the
        /// viewer's page size; with _numPerPage 12 it is 24.
        /// </summary>
        private void m_mthPrepareWork()
        {
            _filePreprocessor.m_mthCleanupData();
            _filePreprocessor.m_mthClassifyData();
            // m_lstImage is replaced here, and both worker threads started below read this same
            // list.
            m_lstImage = _filePreprocessor.m_mthBuildAIImageInfo(-1, m_objViewer._numPerPage * 2);
            // The label shows the preprocessor's file counter as it stands after classification.
            m_objViewer.label_Display.Text = $"{_filePreprocessor._intFileCounter} 张开始下载";

            // The shared _isCancel flag is raised before the abort, and Join blocks this caller
            // until the old download thread has ended; the field is then cleared.
            if (_ThreadDownload != null && _ThreadDownload.IsAlive)
            {
                _filePreprocessor._isCancel = true;
                _ThreadDownload.Abort();
                _ThreadDownload.Join();
                _ThreadDownload = null;
            }

            // Any thread that is still alive is aborted and waited for, whether it is running,
            // sleeping or blocked, before its reference is overwritten below.
            if (_ThreadUnzip != null && _ThreadUnzip.IsAlive)
            {
                _filePreprocessor._isCancel = true;
                _ThreadUnzip.Abort();
                _ThreadUnzip.Join();
                _ThreadUnzip = null;
            }


            // The flag is cleared only after both previous threads have been joined, so the new
            // threads start with it false; they share this flag and m_lstImage.
            _filePreprocessor._isCancel = false;
            // Background threads do not keep the process alive at exit; this one runs as STA.
            _ThreadDownload = new Thread(m_mthDownloadWork);
            _ThreadDownload.SetApartmentState(ApartmentState.STA);
            _ThreadDownload.IsBackground = true;
            _ThreadDownload.Start();

            // The unzip thread is started right after the download thread, and this method does
            // not order their work; both run against the same list at the same time.
            _ThreadUnzip = new Thread(m_mthUnzipWork);
            _ThreadUnzip.SetApartmentState(ApartmentState.STA);
            _ThreadUnzip.IsBackground = true;
            _ThreadUnzip.Start();

        }
        /// <summary>
        /// The entry point reads the m_lstImage field when the thread runs, not when the thread
        /// object was created.
        /// </summary>
        private void m_mthDownloadWork()
        {
            _filePreprocessor.m_mthExecDownLoad(m_lstImage);
        }
        private void m_mthUnzipWork()
        {
            _filePreprocessor.m_mthExecUnzipFile(m_lstImage);
        }
        #endregion

        #region MultiThread
        /// <summary>
        /// Multi-thread variant: the preprocessor fills _queueAIImage through an out parameter and
        /// returns the image list, and then _ThreadNum download threads all draw from that one
        /// queue. These threads are kept in locals only, so m_mthPrepareWork's abort-and-join steps
        /// never reach them.
        /// </summary>
        private void m_mthPrepareWorkMultiThread()
        {
            _filePreprocessor.m_mthCleanupData();
            _filePreprocessor.m_mthClassifyData();

            var strDText = $"{_filePreprocessor._intFileCounter} 个数据正在构建, 请稍候……";

            // The build runs inside WaittingUI.WaittingForWork, which shows the text above. The
            // label below is set only after that call returns.
            WaittingUI.WaittingForWork(strDText, o => {
                m_lstImage = _filePreprocessor.m_mthBuildAIImageInfo(out _queueAIImage, -1, m_objViewer._numPerPage * 2);

            }, null);
            m_objViewer.label_Display.Text = $"{_filePreprocessor._intFileCounter} 张开始下载";

            // Each pass starts one MTA background thread and sleeps 100 ms, so with _ThreadNum 3
            // the calling thread spends about 300 ms sleeping.
            for (int i = 0; i < _ThreadNum; i++)
            {
                //声明一个线程
                Thread m_ThreadDownload = new Thread(m_mthDownloadWorkMultiThread);
                m_ThreadDownload.SetApartmentState(ApartmentState.MTA);
                m_ThreadDownload.IsBackground = true;
                m_ThreadDownload.Start();

                Thread.Sleep(100);
            }

        }
        /// <summary>
        /// Every download thread passes the same _queueAIImage instance to m_mthExecDownLoad.
        /// </summary>
        private void m_mthDownloadWorkMultiThread()
        {
            _filePreprocessor.m_mthExecDownLoad(_queueAIImage);
        }

        #endregion




        #region 删除指定系列下已下载的单应tiff

        /// <summary>
        /// 删除指定影像序列内已下载的本地影像文件 （1021）
        /// </summary>
        /// <param name="ImageGroupId">影像集ID</param>
        public void m_mthDeleteListImageByGroupId(string ImageGroupId, string p_strReportID = "")
        {
            // The file service deletes the group on the server side, keyed by group ID, hospital
            // ID and report ID. Only after that are local entries removed; if the service call
            // throws, the outer catch logs it and no local entry is touched.
            try
            {
                var proxy = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsFileService>();
                long l = proxy.m_lngDeleteImageByImageGroupId(ImageGroupId, this.m_strHospitalID,p_strReportID);
                // The loop runs backward so that RemoveAt(i) only shifts indices already visited.
                // With Count 5 and a match at index 3, indices 0 to 2 are still visited next.
                // Entries match when m_strDateUTC equals the group ID.
                for (int i = m_lstImage.Count - 1; i >= 0; i--)
                {
                    if (m_lstImage[i].m_strDateUTC == ImageGroupId)
                    {
                        // The path is dropped from m_lstPath and the entry is removed from
                        // m_lstImage even if the file delete below fails.
                        m_lstPath.Remove(m_lstImage[i].m_strFileName);
                        if (File.Exists(m_lstImage[i].m_strFileName))
                        {
                            // The inner try keeps one failing delete from ending the loop; the
                            // failure is only logged.
                            try
                            {
                                File.Delete(m_lstImage[i].m_strFileName);
                            }
                            catch (Exception ex)
                            {
                                clsLogText objLogText = new clsLogText();
                                objLogText.LogError("[DeleteListImage]" + ex.Message);
                            }

                        }

                        m_lstImage.RemoveAt(i);
                    }
                }

                // Matching entries in m_lstImageTemp are only removed from the lists; no file is
                // deleted for them.
                for (int i = m_lstImageTemp.Count - 1; i >= 0; i--)
                {
                    if (m_lstImageTemp[i].m_strDateUTC == ImageGroupId)
                    {
                        m_lstPath.Remove(m_lstImageTemp[i].m_strFileName);

                        m_lstImageTemp.RemoveAt(i);
                    }
                }


            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[DeleteListImage]" + ex.Message);
            }
        }

        #endregion


        #region BI_RADS
        /// <summary>
        /// The form is reused unless it is null or disposed. Clearing MdiParent makes it a
        /// top-level window so TopMost can apply. It is hidden, set to Normal state, kept out of
        /// the taskbar, has ParamSet cleared, and is then shown again.
        /// </summary>
        public void m_mthTrackRecordSwitch()
        {
            try
            {
                if (m_objViewer.m_objFrmTR == null || m_objViewer.m_objFrmTR.IsDisposed)
                {
                    m_objViewer.m_objFrmTR = new frmTrackRecord();
                }

                if (m_objViewer.m_objFrmTR.MdiParent != null)
                {
                    m_objViewer.m_objFrmTR.MdiParent = null;
                }

                m_objViewer.m_objFrmTR.Hide();
                //把在最小化时的WindowState的value赋为normal值
                m_objViewer.m_objFrmTR.WindowState = FormWindowState.Normal;
                m_objViewer.m_objFrmTR.TopMost = true;
                m_objViewer.m_objFrmTR.ShowInTaskbar = false;//隐藏右下角出来的图标
                m_objViewer.m_objFrmTR.ParamSet = false;
               
                m_objViewer.m_objFrmTR.Show();

            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }

        /// <summary>
        /// 初始化BI_RADS下拉列表
        /// </summary>
        public void m_mthInitBI_RADS()
        {
            // Both combos are filled only when the level table has rows. Each combo gets its own
            // Copy, because m_mthSetItemsWithBI_RADS inserts a "无" row into the table it receives.
            // With one shared table, a second row would be added and both combos would bind to the
            // same data.
            DataTable dtbResult = null;
            long lngRes = m_objMainDomain.m_lngGetBI_RADSLevel(out dtbResult);
            if (dtbResult != null && dtbResult.Rows.Count > 0)
            {
                m_mthSetItemsWithBI_RADS(m_objViewer.m_cboLeftBI_RADS, dtbResult.Copy());
                m_mthSetItemsWithBI_RADS(m_objViewer.m_cboRightBI_RADS, dtbResult.Copy());
            }
        }

        /// <summary>
        /// 设置BI_RADS下拉列表数据源
        /// </summary>
        /// <param name="p_objControl"></param>
        /// <param name="p_dtbResult"></param>
        private void m_mthSetItemsWithBI_RADS(ComboBox p_objControl, DataTable p_dtbResult)
        {
            // The list is cleared, then a placeholder row (index_int -1, level_vchr "无") is
            // inserted at position 0, so "无" is the first choice. This is the same text
            // m_mthEditReportWithBI_RADS falls back to when nothing is selected.
            if (p_objControl != null)
            {
                if (p_objControl.Items != null)
                {
                    p_objControl.Items.Clear();
                }
                if (p_dtbResult != null)
                {
                    DataRow drow = p_dtbResult.NewRow();
                    drow["index_int"] = -1;
                    drow["level_vchr"] = "无";
                    p_dtbResult.Rows.InsertAt(drow, 0);
                    // The DataSource is assigned after the insert so that the placeholder row is
                    // part of the bound data. The combo shows level_vchr and uses index_int as its
                    // value.
                    p_objControl.DataSource = p_dtbResult;
                    p_objControl.DisplayMember = "level_vchr";
                    p_objControl.ValueMember = "index_int";
                }
            }
        }

        /// <summary>
        /// 获取有BI_RADS的检查部位
        /// </summary>
        /// <param name="p_strTypeID"></param>
        public void m_mthGetCheckPartBI_RADS(string p_strTypeID)
        {
            // The part list is replaced with an empty list before the query. If the query result
            // is null, the foreach throws, the catch logs it, and the list stays empty but not
            // null. m_mthShowBI_RADS then does not reload it, because it reloads only on null.
            try
            {
                DataTable p_dtSource = null;
                m_objViewer.m_lstPartWithBI_RADS = new List<string>();
                // A blank type ID is replaced by a fixed list of IDs before the query.
                if (string.IsNullOrWhiteSpace(p_strTypeID))
                {
                    p_strTypeID = "3, 4, 5";
                }
                m_objMainDomain.m_lngGetCheckPartBI_RADS(p_strTypeID, 1, out p_dtSource);
                foreach (DataRow drow in p_dtSource.Rows)
                {
                    // Part IDs are stored as strings so that m_mthShowBI_RADS can compare them
                    // with Contains.
                    m_objViewer.m_lstPartWithBI_RADS.Add(drow["partid"].ToString());
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }

        /// <summary>
        /// 判断是否显示BI_RADS
        /// </summary>
        /// <param name="p_lstData"></param>
        public void m_mthShowBI_RADS(List<string> p_lstData)
        {
            // The list is loaded on first use, and the method can only set BI_RADS_Visible to
            // true, never false. For example, with parts ["A","B"] and a part list holding "B",
            // the flag becomes true. A caller that needs it off has to reset it.
            try
            {
                if (m_objViewer.m_lstPartWithBI_RADS == null)
                {
                    m_mthGetCheckPartBI_RADS(m_objViewer.m_strBSTypeID);
                }
                if (p_lstData != null && p_lstData.Count > 0)
                {
                    foreach (string ss in p_lstData)
                    {
                        if (m_objViewer.m_lstPartWithBI_RADS != null && m_objViewer.m_lstPartWithBI_RADS.Contains(ss))
                        {
                            m_objViewer.BI_RADS_Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }

        /// <summary>
        /// 保存BI_RADS
        /// </summary>
        /// <param name="p_strReportID"></param>
        public void m_mthEditReportWithBI_RADS(string p_strReportID, string p_strPatientID)
        {
            DateTime dtmServerTime = DateTime.Now;
            long lngRes = -1;
            DataTable dtbCount = null;
            try
            {
                // Saving happens only while BI_RADS is visible and the report ID is not blank.
                // Each side stores the selected row's level_vchr text, not index_int, and defaults
                // to "无".
                if (m_objViewer.BI_RADS_Visible)
                {
                    if (!string.IsNullOrWhiteSpace(p_strReportID))
                    {
                        //1 获取左右侧BI_RADS评分等级
                        string strLeftBI_RADS = "无";
                        string strRightBI_RADS = "无";
                        if (m_objViewer.m_cboLeftBI_RADS != null && m_objViewer.m_cboLeftBI_RADS.SelectedItem != null)
                        {
                            // SelectedItem is a DataRowView because m_mthSetItemsWithBI_RADS binds
                            // the combo to a DataTable.
                            DataRowView drowView = m_objViewer.m_cboLeftBI_RADS.SelectedItem as DataRowView;
                            strLeftBI_RADS = drowView.Row["level_vchr"].ToString();
                        }
                        if (m_objViewer.m_cboRightBI_RADS != null && m_objViewer.m_cboRightBI_RADS.SelectedItem != null)
                        {
                            DataRowView drowView = m_objViewer.m_cboRightBI_RADS.SelectedItem as DataRowView;
                            strRightBI_RADS = drowView.Row["level_vchr"].ToString();
                        }
                        //2 判断是否已经存在记录
                        lngRes = m_objMainDomain.m_lngGetReportBI_RADS(p_strReportID, out dtbCount);
                        // Existing rows for the report decide between updating and inserting, so
                        // repeated saves update the record. The patient ID is only used on insert.
                        if (dtbCount != null && dtbCount.Rows.Count > 0)
                        {
                            m_objMainDomain.m_lngEditReportBI_RADS(p_strReportID, strLeftBI_RADS, strRightBI_RADS);
                        }
                        else
                        {
                            m_objMainDomain.m_lngAddReportBI_RADS(p_strReportID, p_strPatientID, strLeftBI_RADS, strRightBI_RADS);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }
        #endregion

        #region 报告结构化模板树
        /// <summary>
        /// 搜索模板
        /// </summary>
        /// <param name="p_strEmpID">医生ID</param>
        /// <param name="p_strDeptID">科室ID</param>
        /// <param name="p_dtbResult">模板查询结果表</param>
        public void m_mthGetTemplateInfo(string p_strEmpID, string p_strDeptID, out DataTable p_dtbResult)
        {
            // p_dtbResult stays null if the domain call throws; the exception is logged and the
            // return code is not passed to the caller.
            long lngRes = -1;
            p_dtbResult = null;
            try
            {
                lngRes = m_objMainDomain.m_mthGetCommonTemplateInfo_SZ(p_strEmpID, p_strDeptID, out p_dtbResult);
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }
        /// <summary>
        /// 初始化模板树
        /// </summary>
        /// <param name="p_dtbResult"></param>
        public void m_mthInitTemplateTree(DataTable p_dtbResult)
        {
            // Sorting through DefaultView and then ToTable makes rows, and so tree nodes, come in
            // SET_ID order. A null table throws on the first line and is logged.
            try
            {
                p_dtbResult.DefaultView.Sort = "SET_ID";
                p_dtbResult = p_dtbResult.DefaultView.ToTable();
                string[] strKeyWords = null;
                if (p_dtbResult != null && p_dtbResult.Rows.Count > 0)
                {

                    TreeNode treeNodeRoot = new TreeNode("模板");
                    foreach (DataRow drow in p_dtbResult.Rows)
                    {
                        strKeyWords = null;
                        // KEYWORD is split on ">>" with empty parts dropped. Each part becomes a
                        // direct child of the root, not a nested level. For example, "A>>B" with
                        // SET_NAME "S" gives root/A/S and root/B/S, and both set nodes carry the
                        // same DataRow as their Tag.
                        strKeyWords = drow["KEYWORD"].ToString().Split(new string[] { ">>" }, StringSplitOptions.RemoveEmptyEntries);
                        if (strKeyWords != null && strKeyWords.Length > 0)
                        {
                            foreach (string strKeyWord in strKeyWords)
                            {
                                // Nodes are keyed by their text, and ContainsKey keeps keywords
                                // unique. Inserting at Count appends the node. When two rows share
                                // a keyword and set name, the node from the first row is kept.
                                if (!treeNodeRoot.Nodes.ContainsKey(strKeyWord))
                                {
                                    treeNodeRoot.Nodes.Insert(treeNodeRoot.Nodes.Count, strKeyWord, strKeyWord);
                                }
                                TreeNode treeNode_SubType = treeNodeRoot.Nodes[strKeyWord];
                                if (treeNode_SubType != null)
                                {
                                    string strSetName = drow["SET_NAME"].ToString().Trim();
                                    if (!string.IsNullOrWhiteSpace(strSetName) && !treeNode_SubType.Nodes.ContainsKey(strSetName))
                                    {
                                        TreeNode treeNode_Set = treeNode_SubType.Nodes.Insert(treeNode_SubType.Nodes.Count, strSetName, strSetName);
                                        treeNode_Set.ImageIndex = 6;
                                        // The DataRow in Tag is how a selected set node gets back
                                        // to its template record.
                                        treeNode_Set.Tag = drow;
                                    }
                                }
                            }
                        }

                    }
                    // The root is added to whatever nodes the tree already holds.
                    // m_objTreeNodeControlInvoke, by contrast, clears the tree before adding.
                    m_objViewer.m_trvTemplate.Nodes.Add(treeNodeRoot);
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }

        /// <summary>
        /// When called off the UI thread and the handle exists, the method re-queues itself with
        /// BeginInvoke and returns at once. On the UI thread it replaces all nodes with the given
        /// one.
        /// </summary>
        public void m_objTreeNodeControlInvoke(TreeView p_objControl, TreeNode p_objTreeNode)
        {
            if (p_objTreeNode != null && p_objControl != null)
            {
                if (p_objControl.InvokeRequired && p_objControl.IsHandleCreated)
                {
                    p_objControl.BeginInvoke(new Action<TreeView, TreeNode>(m_objTreeNodeControlInvoke), p_objControl, p_objTreeNode);
                }
                else
                {
                    if (p_objControl.Nodes.Count > 0)
                    {
                        p_objControl.Nodes.Clear();
                    }
                    p_objControl.Nodes.Add(p_objTreeNode);
                }
            }

        }
        #endregion



        /// <summary>
        /// 预约列表取状态为已预约检查的列表
        /// </summary>
        /// <param name="p_objResult"></param>
        public void m_mthGetApplyList(out ListViewItem[] p_objResult)
        {
            // An empty type ID on the viewer is set to a fixed default and stays on the viewer.
            // The query passes today's short date and the global hospital ID. Results are sorted
            // by apply date, then card number, then apply ID, and numbered from 1.
            p_objResult = null;
            string strJZNotDisplay = string.Empty;
            string strZYNotDisplay = string.Empty;
            long lngRes = -1;
            try
            {
                if (string.IsNullOrEmpty(m_objViewer.m_strBSTypeID))
                {
                    m_objViewer.m_strBSTypeID = "3, 4";
                }
                List<clsBultraSoundApplyVO> lstVO = null;
                List<clsBultraSoundApplyVO> lstVOTemp = null;
                lngRes = m_objMainDomain.m_mthGetBultraSoundApplyList(m_objViewer.m_strBSTypeID, out strJZNotDisplay, out strZYNotDisplay, DateTime.Now.ToShortDateString(), clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out lstVO);

                if (lstVO != null && lstVO.Count > 0)
                {
                    //按照申请时间升序
                    lstVOTemp = lstVO.OrderBy(s => s.m_dtmApplyDate).ThenBy(s => s.m_strCardNo).ThenBy(s => s.m_strApplyID).ToList();
                    string strProgramType = "";
                    p_objResult = new ListViewItem[lstVOTemp.Count];
                    for (int i = 0; i < lstVOTemp.Count; i++)
                    {
                        clsBultraSoundApplyVO objApp = lstVOTemp[i];
                        // m_intSysFrom maps 1, 2 and 3 to outpatient (门诊), inpatient (住院) and
                        // physical exam (体检); any other value becomes 其它.
                        switch (objApp.m_intSysFrom)
                        {
                            case 1:
                                strProgramType = "门诊";
                                break;
                            case 2:
                                strProgramType = "住院";
                                break;
                            case 3:
                                strProgramType = "体检";
                                break;
                            default:
                                strProgramType = "其它";
                                break;
                        }
                        p_objResult[i] = new ListViewItem(Convert.ToString(i + 1), 0);
                        // The order of the sub-items decides which column each value appears in.
                        p_objResult[i].SubItems.Add(strProgramType);
                        p_objResult[i].SubItems.Add(objApp.m_strApplyID);
                        p_objResult[i].SubItems.Add(objApp.m_strName);
                        p_objResult[i].SubItems.Add(objApp.m_strSex);
                        p_objResult[i].SubItems.Add(objApp.m_strAge);
                        p_objResult[i].SubItems.Add(objApp.m_dtmApplyDate.ToString());
                        p_objResult[i].SubItems.Add(objApp.m_strCardNo);
                        p_objResult[i].SubItems.Add(objApp.m_strBihNo);
                        p_objResult[i].SubItems.Add(objApp.m_strTel);
                        p_objResult[i].SubItems.Add(objApp.m_strAddress);
                        p_objResult[i].SubItems.Add(objApp.m_strDiagnosepart);

                        // Rows keep default colors when they have status 0, no PE patient ID and
                        // strJZNotDisplay "0", or status 2 and strZYNotDisplay "0". Other rows get
                        // a gray background when not applied today, red text for status 0 and blue
                        // text for status 2.
                        if (string.IsNullOrWhiteSpace(objApp.m_strPEPATIENTID) && objApp.m_intStatus == 0 && strJZNotDisplay != "" && strJZNotDisplay == "0")
                        {

                        }
                        else if (objApp.m_intStatus == 2 && strZYNotDisplay != "" && strZYNotDisplay == "0")
                        {

                        }
                        else
                        {
                            // Dates are compared as yyyy-MM-dd text, so the time of day is
                            // ignored.
                            if (objApp.m_dtmApplyDate.ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                p_objResult[i].BackColor = Color.LightGray;
                            }
                            switch (objApp.m_intStatus)
                            {
                                case 0:
                                    p_objResult[i].ForeColor = Color.FromArgb(255, 0, 0);
                                    break;
                                case 2:
                                    p_objResult[i].ForeColor = Color.Blue;
                                    break;
                            }
                        }




                    }
                }


            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }

        /// <summary>
        /// The lookback in days comes from system settings "8012" for status 0 and "8013" for
        /// status 1; any other status uses 365. A parse or lookup failure falls back to 1.
        /// </summary>
        public void m_mthGetListByStatus(int p_intStatus, out ListViewItem[] p_objResult)
        {
            long lngRes = -1;
            p_objResult = null;
            List<clsUltraSoundReport> m_lstUltraSoundReport = null;
            List<clsUltraSoundReport> m_lstResReport = null;

            int datesp = 1;

            try
            {
                if (p_intStatus == 0)
                {
                    datesp = int.Parse(clsGlobalParameterSettingTool.s_strGetSysSettingValue("8012", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR));
                }
                else if (p_intStatus == 1)
                {
                    datesp = int.Parse(clsGlobalParameterSettingTool.s_strGetSysSettingValue("8013", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR));
                }
                else
                {
                    datesp = 365;
                }
            }
            catch
            {
                datesp = 1;
            }



            try
            {

                lngRes = m_objMainDomain.m_lngGetReportList(p_intStatus, datesp, out m_lstUltraSoundReport);
                if (m_lstUltraSoundReport != null && m_lstUltraSoundReport.Count > 0)
                {
                    // Status 0 lists are sorted by apply date and all others by report date.
                    // Patient ID and other ID break ties.
                    if (p_intStatus == 0)
                    {
                        m_lstResReport = m_lstUltraSoundReport.OrderBy(s => s.m_dtmApplyDate).ThenBy(s => s.m_strPatientID).ThenBy(s => s.m_strOtherID).ToList();
                    }
                    else
                    {
                        m_lstResReport = m_lstUltraSoundReport.OrderBy(s => s.m_dtmReportDate).ThenBy(s => s.m_strPatientID).ThenBy(s => s.m_strOtherID).ToList();
                    }

                    p_objResult = new ListViewItem[m_lstResReport.Count];
                    for (int i = 0; i < m_lstResReport.Count; i++)
                    {
                        clsUltraSoundReport objRes = m_lstResReport[i];
                        p_objResult[i] = new ListViewItem(Convert.ToString(i + 1), 0);
                        p_objResult[i].SubItems.Add(objRes.m_strSourceType);
                        p_objResult[i].SubItems.Add(objRes.m_strOtherID);
                        p_objResult[i].SubItems.Add(objRes.m_strPatientName);
                        p_objResult[i].SubItems.Add(objRes.m_strSex);
                        p_objResult[i].SubItems.Add(objRes.m_strAge);
                        p_objResult[i].SubItems.Add(objRes.m_strCheckPart);
                        p_objResult[i].SubItems.Add(objRes.m_dtmApplyDate.ToShortDateString());
                        // A check date whose text contains "000" shows 未做检查. For example,
                        // DateTime.MinValue formats as "0001/01/01 00:00:00", which contains
                        // "000".
                        string strTemp = objRes.m_dtmCheckDate.ToString("yyyy/MM/dd HH:mm:ss");
                        if (!strTemp.Contains("000"))
                            p_objResult[i].SubItems.Add(strTemp);
                        else p_objResult[i].SubItems.Add("未做检查");
                        p_objResult[i].SubItems.Add(objRes.m_strChargeDetail);

                        // The report object in Tag lets a selected row lead back to its full
                        // record.
                        p_objResult[i].Tag = objRes;
                    }
                }



            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex);
            }
        }

        /// <summary>
        /// This filtered overload passes card, name, inpatient ID and date range to the domain, and
        /// then sorts and formats exactly like the overload above. When nothing is found,
        /// p_objResult stays null.
        /// </summary>
        public void m_mthGetListByStatus(int p_intStatus,string p_strPatientCard, string p_strPatientName, string p_strInPatientID, DateTime p_datBegin,DateTime p_datEnd, out ListViewItem[] p_objResult)
        {
            long lngRes = -1;
            p_objResult = null;
            List<clsUltraSoundReport> m_lstUltraSoundReport = null;
            List<clsUltraSoundReport> m_lstResReport = null;
            try
            {
                lngRes = m_objMainDomain.m_lngGetReportList(p_intStatus, p_strPatientCard, p_strPatientName, p_strInPatientID, p_datBegin, p_datEnd, out m_lstUltraSoundReport);
                if (m_lstUltraSoundReport != null && m_lstUltraSoundReport.Count > 0)
                {
                    if (p_intStatus == 0)
                    {
                        m_lstResReport = m_lstUltraSoundReport.OrderBy(s => s.m_dtmApplyDate).ThenBy(s => s.m_strPatientID).ThenBy(s => s.m_strOtherID).ToList();
                    }
                    else
                    {
                        m_lstResReport = m_lstUltraSoundReport.OrderBy(s => s.m_dtmReportDate).ThenBy(s => s.m_strPatientID).ThenBy(s => s.m_strOtherID).ToList();
                    }

                    p_objResult = new ListViewItem[m_lstResReport.Count];
                    for (int i = 0; i < m_lstResReport.Count; i++)
                    {
                        clsUltraSoundReport objRes = m_lstResReport[i];
                        p_objResult[i] = new ListViewItem(Convert.ToString(i + 1), 0);
                        p_objResult[i].SubItems.Add(objRes.m_strSourceType);
                        p_objResult[i].SubItems.Add(objRes.m_strOtherID);
                        p_objResult[i].SubItems.Add(objRes.m_strPatientName);
                        p_objResult[i].SubItems.Add(objRes.m_strSex);
                        p_objResult[i].SubItems.Add(objRes.m_strAge);
                        p_objResult[i].SubItems.Add(objRes.m_strCheckPart);
                        p_objResult[i].SubItems.Add(objRes.m_dtmApplyDate.ToShortDateString());
                        string strTemp = objRes.m_dtmCheckDate.ToString("yyyy/MM/dd HH:mm:ss");
                        if (!strTemp.Contains("000"))
                            p_objResult[i].SubItems.Add(strTemp);
                        else p_objResult[i].SubItems.Add("未做检查");
                        p_objResult[i].SubItems.Add(objRes.m_strChargeDetail);

                        p_objResult[i].Tag = objRes;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }



        #region ListView
        /// <summary>
        /// This marshals to the UI thread in the same way as m_objTreeNodeControlInvoke. All items
        /// are replaced, and EndUpdate runs in finally so that redrawing resumes even if AddRange
        /// throws.
        /// </summary>
        public void m_mthListControlInvoke(ListView p_objControl, ListViewItem[] p_objResult)
        {
            if (p_objResult != null && p_objControl != null)
            {
                if (p_objControl.InvokeRequired && p_objControl.IsHandleCreated)
                {

                    p_objControl.BeginInvoke(new Action<ListView, ListViewItem[]>(m_mthListControlInvoke), p_objControl, p_objResult);
                }
                else
                {
                    if (!(p_objControl == null))
                    {
                        p_objControl.BeginUpdate();
                        try
                        {
                            if (p_objControl.Items != null)
                            {
                                p_objControl.Items.Clear();
                                if (p_objResult != null && p_objResult.Length > 0)
                                {
                                    p_objControl.Items.AddRange(p_objResult);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            clsLogText obj = new clsLogText();
                            obj.LogError(ex);
                        }
                        finally
                        {
                            p_objControl.EndUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups and items are cleared and ShowGroups is turned on. Items are then appended only
        /// for the keys FinishList, AuditedList and RetrialList, in the dictionary's enumeration
        /// order; any other key is ignored.
        /// </summary>
        public void m_mthListControlInvoke(ListView p_objControl, Dictionary<string, ListViewItem[]> p_dicResult)
        {
            if (p_dicResult != null && p_objControl != null)
            {
                if (p_objControl.InvokeRequired && p_objControl.IsHandleCreated)
                {
                    p_objControl.BeginInvoke(new Action<ListView, Dictionary<string, ListViewItem[]>>(m_mthListControlInvoke), p_objControl, p_dicResult);
                }
                else
                {
                    if (!(p_objControl == null))
                    {
                        p_objControl.BeginUpdate();
                        try
                        {
                            ListViewItem[] objResult = null;
                            p_objControl.Groups.Clear();
                            p_objControl.Items.Clear();
                            p_objControl.ShowGroups = true;
                            foreach (string strKey in p_dicResult.Keys)
                            {
                                // The three branches do the same thing and differ only in which
                                // key they accept.
                                if (strKey == "FinishList")
                                {
                                    objResult = p_dicResult[strKey];
                                    if (objResult != null && objResult.Length > 0)
                                    {
                                        p_objControl.Items.AddRange(objResult);
                                    }
                                }
                                else if (strKey == "AuditedList")
                                {
                                    objResult = p_dicResult[strKey];
                                    if (objResult != null && objResult.Length > 0)
                                    {
                                        p_objControl.Items.AddRange(objResult);
                                    }
                                }
                                else if (strKey == "RetrialList")
                                {
                                    objResult = p_dicResult[strKey];
                                    if (objResult != null && objResult.Length > 0)
                                    {
                                        p_objControl.Items.AddRange(objResult);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            clsLogText obj = new clsLogText();
                            obj.LogError(ex);
                        }
                        finally
                        {
                            p_objControl.EndUpdate();
                        }
                    }
                }
            }
        }
        #endregion

    }
}
