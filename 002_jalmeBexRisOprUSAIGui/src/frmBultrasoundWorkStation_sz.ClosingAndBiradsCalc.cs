/*
 * Part of the ultrasound workstation form that handles shutdown, saving of the filter check boxes,
 * probe detection and BI-RADS reporting. The FormClosing handler refuses to close while an image
 * view still has unsaved data. Otherwise it stops worker threads and the upload pool, releases
 * capture devices, saves the filter states through m_mthCheckboxStatusProcessing and deletes dated
 * archive folders. That method's read mode fills the m_blnCheckboxsStatus snapshot, and its write
 * mode restores the snapshot only when it holds seven entries. CalculateBIRADS and
 * InitializeBiradsAndPrintImageSetting share the CanCalculateBIRADS flag and the automatic level
 * properties. The GenerateReportImageFile overloads pick report image file names from the
 * lesion-type lists stored for the current report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Management;
using jalmeBex.Pub.Utility;
using jalmeBex.Base.Global.Info;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui.Controller;
using jalmeBex.Base.Global.Data;
namespace jalmeBex.Ris.Opr.US_AI.Gui 
{
    /// <summary>
    /// 超声工作站操作主界面
    /// </summary>
    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        #region Checkbox 处理
        /// <summary>Whether the filter check boxes are read from or written to the database.</summary>
        internal enum ProcessingType { ProcRead, ProcWrite }
        /// <summary>保存/读取 checkbox 状态</summary>
        private void m_mthCheckboxStatusProcessing(ProcessingType p_enumProcType) 
        {
            // In write mode the current check boxes are turned into two strings and saved. In read
            // mode the saved strings are parsed back into the boxes, and a snapshot of the loaded
            // states is kept before the boxes may be forced on.
            if (p_enumProcType == ProcessingType.ProcWrite) 
            {

                // When tagging is allowed, the read mode forced every filter box on, so the seven
                // remembered states are put back first. Without this the all-checked display would
                // be what gets saved. The snapshot order is switch first, then cls1 to cls6, and
                // it is used only when it has exactly seven entries.
                if (m_blnIsAllowTag) 
                {
                    if (m_blnCheckboxsStatus.Count == 7) 
                    {
                        this.checkBox_switch.Checked = m_blnCheckboxsStatus[0];
                        this.checkBox_cls1.Checked = m_blnCheckboxsStatus[1];
                        this.checkBox_cls2.Checked = m_blnCheckboxsStatus[2];
                        this.checkBox_cls3.Checked = m_blnCheckboxsStatus[3];
                        this.checkBox_cls4.Checked = m_blnCheckboxsStatus[4];
                        this.checkBox_cls5.Checked = m_blnCheckboxsStatus[5];
                        this.checkBox_cls6.Checked = m_blnCheckboxsStatus[6];
                    }
                }

     
                // The status string lists cls1 to cls6 separated by commas, then a bar, then the
                // switch. With cls1 and cls3 checked and the switch off it is "1,0,1,0,0,0|0". The
                // read branch depends on exactly this layout.
                string checkboxStatus = string.Empty;
                checkboxStatus += this.checkBox_cls1.Checked ? "1," : "0,";
                checkboxStatus += this.checkBox_cls2.Checked ? "1," : "0,";
                checkboxStatus += this.checkBox_cls3.Checked ? "1," : "0,";
                checkboxStatus += this.checkBox_cls4.Checked ? "1," : "0,";
                checkboxStatus += this.checkBox_cls5.Checked ? "1," : "0,";
                checkboxStatus += this.checkBox_cls6.Checked ? "1|" : "0|";
                checkboxStatus += this.checkBox_switch.Checked ? "1" : "0";

                // Tag string order is breast, color, double, similar; for example, breast and
                // similar checked gives "1,0,0,1". The read branch expects four comma-separated
                // parts.
                string checkboxTags = string.Empty;
                checkboxTags += this.ckb_Breast.Checked ? "1," : "0,";
                checkboxTags += this.ckb_Color.Checked ? "1," : "0,";
                checkboxTags += this.ckb_Double.Checked ? "1," : "0,";
                checkboxTags += this.ckb_Similar.Checked ? "1" : "0";

                
                long lngRes = clsImageFileManager.m_lngSaveCheckboxStatusToDB(checkboxStatus, checkboxTags);
            }
            else if (p_enumProcType == ProcessingType.ProcRead) 
            {
                string checkboxStatus = string.Empty;
                string checkboxTags = string.Empty;

                // Only a result of 1 applies the stored values. Any other result leaves the boxes
                // as they were, though the snapshot and the forcing below still run.
                long lngRes = clsImageFileManager.m_lngGetCheckboxStatusFromDB(out checkboxStatus, out checkboxTags);
                if (lngRes == 1) 
                {
                    // A status string without exactly one bar is ignored completely. With one bar
                    // the switch is set even if the left part doesn't split into six values, and
                    // in that case cls1 to cls6 keep their current states.
                    string[] arrCheckboxStatus = checkboxStatus.Split('|');
                    //复选框状态 
                    if (arrCheckboxStatus.Length == 2) 
                    {
                        this.checkBox_switch.Checked = arrCheckboxStatus[1] == "1";

                        string[] arrCheckBoxs = arrCheckboxStatus[0].Split(',');
                        if (arrCheckBoxs.Length == 6) 
                        {
                            this.checkBox_cls1.Checked = arrCheckBoxs[0] == "1";
                            this.checkBox_cls2.Checked = arrCheckBoxs[1] == "1";
                            this.checkBox_cls3.Checked = arrCheckBoxs[2] == "1";
                            this.checkBox_cls4.Checked = arrCheckBoxs[3] == "1";
                            this.checkBox_cls5.Checked = arrCheckBoxs[4] == "1";
                            this.checkBox_cls6.Checked = arrCheckBoxs[5] == "1";
                        }
                    }
                    //标记
                    string[] arrCheckboxTag = checkboxTags.Split(',');
                    // A tag string with other than four parts leaves all four tag boxes unchanged.
                    // Any value other than "1" counts as unchecked.
                    if (arrCheckboxTag.Length == 4) 
                    {
                        this.ckb_Breast.Checked = arrCheckboxTag[0] == "1";
                        this.ckb_Color.Checked = arrCheckboxTag[1] == "1";
                        this.ckb_Double.Checked = arrCheckboxTag[2] == "1";
                        this.ckb_Similar.Checked = arrCheckboxTag[3] == "1";
                    }
                }

                // The snapshot records the states after loading but before the forcing below, so
                // the write mode can save those states rather than the forced ones.
                m_blnCheckboxsStatus.Clear();
                m_blnCheckboxsStatus.Add(this.checkBox_switch.Checked);
                m_blnCheckboxsStatus.Add(this.checkBox_cls1.Checked);
                m_blnCheckboxsStatus.Add(this.checkBox_cls2.Checked);
                m_blnCheckboxsStatus.Add(this.checkBox_cls3.Checked);
                m_blnCheckboxsStatus.Add(this.checkBox_cls4.Checked);
                m_blnCheckboxsStatus.Add(this.checkBox_cls5.Checked);
                m_blnCheckboxsStatus.Add(this.checkBox_cls6.Checked);

                
                // Tagging users and AI review both get every filter box checked, whatever was
                // stored. The write mode's restore undoes this only for the tagging case.
                if (m_blnIsAllowTag) 
                {
                    //超声医师需全选后才会进行数据操作的保存
                    this.checkBox_switch.Checked = true;
                    this.checkBox_cls1.Checked = true;
                    this.checkBox_cls2.Checked = true;
                    this.checkBox_cls3.Checked = true;
                    this.checkBox_cls4.Checked = true;
                    this.checkBox_cls5.Checked = true;
                    this.checkBox_cls6.Checked = true;
                }
                else if (m_blnIsAIReview) 
                {
                    this.checkBox_switch.Checked = true;
                    this.checkBox_cls1.Checked = true;
                    this.checkBox_cls2.Checked = true;
                    this.checkBox_cls3.Checked = true;
                    this.checkBox_cls4.Checked = true;
                    this.checkBox_cls5.Checked = true;
                    this.checkBox_cls6.Checked = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Each tick hands the work to the controller's retrial check. The cast requires
        /// objController to be a clsCtlBultrasoundWorkStation_AI and throws otherwise.
        /// </summary>
        private void m_timCheck_Tick(object sender, EventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthCheckRetrial();
        }
        /// <summary>
        /// 删除不需要的图像文件夹
        /// </summary>
        private void DeleteImageDirectory()
        {
            
            //读取不需要的删除日期范围
            string strDates = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI06", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // After trimming, the parameter must be exactly ten characters, such as a yyyy-MM-dd
            // date, or nothing is deleted. A ten-character value that DateTime.Parse can't read
            // throws out of this method to the caller.
            strDates = strDates.Trim();
            if (strDates.Length != 10)
                return;
            // Candidate days run from this fixed start up to, but not including, the configured
            // date. With "2018-01-03" the days checked are 2018-01-01 and 2018-01-02.
            DateTime dateBegin = DateTime.Parse("2018-01-01");
            DateTime dateEnd = DateTime.Parse(strDates);
            
            string dateToday = "";
            string monthToday = "";
            string path = "";
            // Archive folders are looked up relative to the process's current directory, laid out
            // as DcmImageArchive\yyyyMM\yyyyMMdd.
            string path2 = Directory.GetCurrentDirectory() + "\\DcmImageArchive";

            List<string> lstPath = new List<string>();
            while (dateBegin < dateEnd)
            {
                // The date is formatted with dashes, which are then removed to give yyyyMMdd. Its
                // first six characters name the month folder, so 20180102 lives under 201801.
                dateToday = dateBegin.ToString("yyyy-MM-dd");
                dateToday = dateToday.Replace("-", string.Empty);
                monthToday = dateToday.Substring(0, 6);

                path = path2 + "\\" + monthToday + "\\" + dateToday;
                // Only folders that exist are collected, so the list holds at most one entry per
                // day in the range.
                if (Directory.Exists(path))
                    lstPath.Add(path);

                dateBegin = dateBegin.AddDays(1);
            }
            clsLogText objLog = new clsLogText();
            // Deletion is recursive. An exception ends the whole loop, so folders after the
            // failing one stay in place; the message is logged and not rethrown.
            try
            {
                for (int i = 0, j = lstPath.Count; i < j; i++)
                {
                    path = lstPath[i];
                    // Existence is checked again just before deleting, so a folder removed since
                    // it was collected is skipped.
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                        objLog.Log2FileWarn("删除路径: " + path);
                    }
                }
            }
            catch (Exception exc)
            {
                objLog.LogError(exc.Message);
            }
            finally
            {
            }
        }

        #region --事件--

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void frmBultrasoundWorkStation_sz_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is maximized before any check, so it stays maximized even when closing is
            // cancelled below.
            this.WindowState = FormWindowState.Maximized;

            //在打开了图像文件的情况下，判断数据库保存线程是否结束，未结束，则提示不允许关闭
            int intTotal = 0;
            // The unsaved count comes only from the first view that exists, in the order USB
            // convex probe, OK image view, AI image box. Views later in that order are not
            // consulted.
            if (m_objUSBConvexProbeView != null)
                intTotal = m_objUSBConvexProbeView._DataStorage._UnsavedDataNum;
            else if (m_objOKImgView != null)
                intTotal = m_objOKImgView._DataStorage._UnsavedDataNum;
            else if (m_objAIImageBox != null)
                intTotal = m_objAIImageBox._DataStorage._UnsavedDataNum;

            // While any data is still being saved, closing is cancelled after a warning. The
            // method returns before the try, so nothing is released, including the foot switch in
            // finally, and the user has to close again later.
            if (intTotal > 0)
            {
                MessageTip.ShowWarning(string.Format("{0} 个数据正在保存，请稍候再关闭！", intTotal), 1500);
                e.Cancel = true;
                return;
            }

            try
            {
                // m_blnIsClosing is set before anything is torn down.
                m_blnIsClosing = true;
                timer_DisplayThumbnail.Stop();

                //将文件处理线程取消掉
                clsCtlBultrasoundWorkStation_AI objctlTemp = (clsCtlBultrasoundWorkStation_AI)objController;
                if (objctlTemp._filePreprocessor != null)
                {
                    // The preprocessor is stopped with a cancel flag rather than an abort. The
                    // preparation, download and unzip threads are aborted separately below.
                    objctlTemp._filePreprocessor._isCancel = true;
                }
                // Any thread that is still alive is aborted, whether it is running, sleeping or
                // waiting.
                if (objctlTemp._ThreadPrepare != null && objctlTemp._ThreadPrepare.IsAlive)
                {
                    // Each reference is cleared after Abort so later code sees no thread. A thread
                    // that had already finished keeps its reference.
                    objctlTemp._ThreadPrepare.Abort();
                    objctlTemp._ThreadPrepare = null;
                }
                if (objctlTemp._ThreadDownload != null && objctlTemp._ThreadDownload.IsAlive)
                {
                    objctlTemp._ThreadDownload.Abort();
                    objctlTemp._ThreadDownload = null;
                }
                if (objctlTemp._ThreadUnzip != null && objctlTemp._ThreadUnzip.IsAlive)
                {
                    objctlTemp._ThreadUnzip.Abort();
                    objctlTemp._ThreadUnzip = null;
                }

                if (m_objAppliyListQuery != null)
                {
                    // The query list and the find form are disposed when present; neither
                    // reference is cleared.
                    m_objAppliyListQuery.Dispose();
                }
                //释放查询窗体
                if(frmFind != null)
                {
                    frmFind.Dispose();
                }
                //释放视频接口
                if (m_objOKImgView != null && !m_objOKImgView.IsDisposed)
                {
                    // Capture is closed on just one view: the first undisposed one in the order OK
                    // image view, USB convex probe, AI image box. This differs from the order used
                    // for the unsaved count above.
                    m_objOKImgView.m_mthCaptureClose();
                }
                else if (m_objUSBConvexProbeView != null && !m_objUSBConvexProbeView.IsDisposed)
                {
                    m_objUSBConvexProbeView.m_mthCaptureClose();
                }
                else if (m_objAIImageBox != null && !m_objAIImageBox.IsDisposed)
                {
                    m_objAIImageBox.m_mthCaptureClose();
                }


                //基本操作视频相关的
                //释放视频接口
                if (m_objFrmTR != null && !m_objFrmTR.IsDisposed)
                {
                    // CameraOpen is turned off before Close is called on that form.
                    m_objFrmTR.CameraOpen = false;
                    m_objFrmTR.Close();
                }
                clsLogText objlog = new clsLogText();
                if (m_objThreadPool != null)
                {
                    //控制线程的结束
                    m_objThreadPool.IsUpload = false;
                    // Setting IsUpload to false asks the pool to stop, and the loop then polls
                    // IsClosed every 100 ms on the UI thread. intCount is tested after each sleep,
                    // so the wait ends after at most 51 sleeps, about 5.1 seconds, even if the
                    // pool never reports closed. Each poll writes a counter line to the error log.
                    int intCount = 0;
                    bool bolIsDo = true;
                    //判断线程是否全部停止
                    while (m_objThreadPool != null && m_objThreadPool.IsClosed == false && bolIsDo==true)
                    {
                        intCount++;
                        objlog.LogError("次数统计-" + intCount);
                        Thread.Sleep(100);
                        if (intCount > 50)
                        {
                            bolIsDo = false;
                        }
                    }
                }
                // After the pool has stopped or the wait has run out, these steps run in order:
                // the progress display is told uploading stopped, the filter states are saved, and
                // old archive folders are deleted. An exception in any step skips the ones after
                // it.
                m_mthThreadSyyUploadProgressMsg("停止上传");
                m_mthCheckboxStatusProcessing(ProcessingType.ProcWrite);

                DeleteImageDirectory();
            }
            catch (Exception exc)
            {
                // Errors from any step are logged by message only, and the form still closes.
                clsLogText objLog = new clsLogText();
                objLog.LogError(exc.Message);
            }
            finally
            {
                //释放踏板
                if (objFootSwitch != null)
                {
                    // The foot switch is disposed and cleared whenever closing gets past the
                    // unsaved-data check, even if a step above threw.
                    objFootSwitch.Dispose();
                    objFootSwitch = null;
                }         
            }
        }

        /// <summary>
        /// 窗体已关闭事件
        /// </summary>
        private void frmBultrasoundWorkStation_sz_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Nothing is done once the form has closed; all releasing happens in FormClosing.
            try
            {
            }
            catch (Exception exc)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(exc.ToString());
            }
        }

        #endregion

        #region HealsonProbe
        /// <summary>
        /// Queries WMI for Win32_USBHub instances and copies the DeviceID, PNPDeviceID and
        /// Description of each into a USBDeviceInfo.
        /// </summary>
        private static List<USBDeviceInfo> GetUSBDevices()
        {
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();

            ManagementObjectCollection collection;
            // The searcher is disposed when Get returns. The collection is enumerated afterwards
            // and disposed explicitly once copied.
            using (var searcher = new ManagementObjectSearcher(@"Select * From Win32_USBHub"))
                collection = searcher.Get();

            foreach (var device in collection)
            {
                devices.Add(new USBDeviceInfo(
                (string)device.GetPropertyValue("DeviceID"),
                (string)device.GetPropertyValue("PNPDeviceID"),
                (string)device.GetPropertyValue("Description")
                ));
            }


            collection.Dispose();
            return devices;
        }
        /// <summary>
        /// Returns true as soon as any USB hub description contains "HS2". The match is
        /// case-sensitive and can occur anywhere in the text; with no match, or no hubs at all, the
        /// result is false.
        /// </summary>
        private bool m_mthJudgeHasHealsonProbe()
        {
            bool b = false;
            List<USBDeviceInfo> lst = GetUSBDevices();
            foreach (USBDeviceInfo usbInfo in lst)
            {
                string strDescription = usbInfo.Description;
                if (strDescription.Contains("HS2"))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }
        #endregion
        #region BIRADS计算
        /// <summary>
        /// 初始化BIRADS及报告图像设置
        /// </summary>
        public void InitializeBiradsAndPrintImageSetting()
        {
            // Automatic and hand-set levels for both breasts are reset to 1 before the combo boxes
            // are filled. CanCalculateBIRADS is turned on so the next CalculateBIRADS call
            // recomputes however many report paths exist.
            CanCalculateBIRADS = true;
            AutoLeftBreastBIRADS = 1;
            AutoRightBreastBIRADS = 1;
            
            HandSetLeftBreastBIRADS = 1;
            HandSetRightBreastBIRADS = 1;
            SetBIRADSComboBox();
            CanGetLesionsInformationsFromDB = true;

            this.TruePositiveCheckedBox.Checked = true;
            // A user with any role whose name contains "AI客户质控" gets the false-positive filter
            // unchecked and hidden; everyone else gets it checked. m_blnShowFalsePositive follows
            // the same choice.
            if (clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.AsEnumerable().Where(p => p.m_strNAME_VCHR.Contains("AI客户质控")).ToList().Count() > 0)
            {
                this.FalsePositiveCheckedBox.Checked = false;
                this.FalsePositiveCheckedBox.Visible = false;
                m_blnShowFalsePositive = false;
            }
            else 
            {
                this.FalsePositiveCheckedBox.Checked = true;
                m_blnShowFalsePositive = true;
            }
            this.InvalidCheckedBox.Checked = true;
            // 0 XOR 1 gives 1, XOR 2 gives 3, and XOR 4 gives 7, so PositiveStatus ends as 7 with
            // its lowest three bits set.
            PositiveStatus = 0;                     //阳性,阴性,存疑,排除都不显示
            PositiveStatus ^= 1;
            PositiveStatus ^= 2;
            PositiveStatus ^= 4;
            ((clsCtlBultrasoundWorkStation_AI)this.objController).NeedRefreshReportImageList = true;
            ((clsCtlBultrasoundWorkStation_AI)this.objController).InitializeReportList();

            // The controller is first told to refresh and rebuild its report list, then the
            // thumbnail panel is emptied. The second panel is cleared only when m_blnNewAdd is
            // set.
            this.flowLayoutPanel1.Controls.Clear();
            this.flowLayoutPanel1.Refresh();
            if (m_blnNewAdd)
            {
                this.flowLayoutPanel2.Controls.Clear();
                this.flowLayoutPanel2.Refresh();
            }
        }


        public bool IsOldBIRADS { get; set; }

        /// <summary>
        /// Set from the sorter's old-level result by CalculateBIRADS, and 1 whenever no calculation
        /// ran.
        /// </summary>
        public int OldBIRADSLevel { get; set; }

        /// <summary>
        /// Written by CalculateBIRADS from the sorter result and reset to 1 by
        /// InitializeBiradsAndPrintImageSetting. It stays 1 when nothing is computed.
        /// </summary>
        public int AutoLeftBreastBIRADS { get; set; }

        public int AutoRightBreastBIRADS { get; set; }

        /// <summary>
        /// Reset to 1 together with the automatic levels in InitializeBiradsAndPrintImageSetting.
        /// </summary>
        public int HandSetLeftBreastBIRADS { get; set; }

        public int HandSetRightBreastBIRADS { get; set; }

        public int LeftBreastBIRADS { get; set; }

        public int RightBreastBIRADS { get; set; }

        /// <summary>
        /// 自动计算BIRADS
        /// </summary>
        public bool CalculateBIRADS(out Stack<ImageWorstLesion> leftBIRADS, out Stack<ImageWorstLesion> rightBIRADS, out Stack<ImageWorstLesion> oldBIRADS)
        {
            // Levels are reset to 1 and the three stacks created empty before anything else. This
            // way every return path, including the false ones, hands back defined values.
            AutoLeftBreastBIRADS = 1;
            AutoRightBreastBIRADS = 1;
            OldBIRADSLevel = 1;
            leftBIRADS = new Stack<ImageWorstLesion>();
            rightBIRADS = new Stack<ImageWorstLesion>();
            oldBIRADS = new Stack<ImageWorstLesion>();
            long lngRes = 0;
            List<string> lstClassTypes;
            List<string> lstPrecalcs;
            // The lesion class types and precomputed values for m_strReportID are loaded. Only
            // null lists stop the calculation below.
            lngRes = jalmeBex.Ris.Base.Utility_AI.Gui.clsImageFileManager.m_lngGetReportLesion(this.m_strReportID,out lstClassTypes,out lstPrecalcs);
            // -1 marks an unset pixel-to-millimetre factor, which is replaced by m_flEquivalent
            // before the sorter uses it.
            if (UltrasoundPixel2mm == -1)
            {
                UltrasoundPixel2mm = m_flEquivalent;
            }
            if (lstClassTypes==null||lstPrecalcs==null)
            {
                return false;
            }
            else if (CanCalculateBIRADS || ((clsCtlBultrasoundWorkStation_AI)objController).m_lstRptPath.Count < 8)
            {
                // Computation runs when CanCalculateBIRADS is set or the controller holds fewer
                // than 8 report paths. For example, after one successful run the flag is false, so
                // with 8 or more paths later calls return false and leave all levels at 1.
                sorter.SortBIRADS(lstClassTypes, lstPrecalcs, UltrasoundPixel2mm);
                AutoRightBreastBIRADS = sorter.RightBIRADS;
                AutoLeftBreastBIRADS = sorter.LeftBIRADS;
                OldBIRADSLevel = sorter.OldBIRADS;
                // The automatic levels are saved for this report, with an empty final argument,
                // before the stacks are filled.
                clsImageFileManager.m_lngSaveAutomaticBIRADS(AutoLeftBreastBIRADS, AutoRightBreastBIRADS, m_strReportID, "");

                // Sets are pushed from level 2 up to level 5, so popping a stack yields level-5
                // lesions first and level-2 lesions last. Within one level the order follows
                // HashSet enumeration.
                PushIntoStack(sorter.leftBIRADS2, leftBIRADS);
                PushIntoStack(sorter.leftBIRADS3, leftBIRADS);
                PushIntoStack(sorter.leftBIRADS4, leftBIRADS);
                PushIntoStack(sorter.leftBIRADS5, leftBIRADS);
                PushIntoStack(sorter.rightBIRADS2, rightBIRADS);
                PushIntoStack(sorter.rightBIRADS3, rightBIRADS);
                PushIntoStack(sorter.rightBIRADS4, rightBIRADS);
                PushIntoStack(sorter.rightBIRADS5, rightBIRADS);
                PushIntoStack(sorter.oldBIRADS2, oldBIRADS);
                PushIntoStack(sorter.oldBIRADS3, oldBIRADS);
                PushIntoStack(sorter.oldBIRADS4, oldBIRADS);
                PushIntoStack(sorter.oldBIRADS5, oldBIRADS);
                // Refresh is called only after every sorter set has been copied into the stacks.
                // Clearing the flag afterwards stops recomputation until
                // InitializeBiradsAndPrintImageSetting sets it again, or unless fewer than 8
                // report paths exist.
                sorter.Refresh();
                CanCalculateBIRADS = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Pushes elements in enumeration order, so the last element enumerated ends up on top. The
        /// stack is added to, not cleared.
        /// </summary>
        private void PushIntoStack(HashSet<ImageWorstLesion> hs, Stack<ImageWorstLesion> stack)
        {
            foreach (ImageWorstLesion image in hs)
            {
                stack.Push(image);
            }
        }
        /// <summary>
        /// 生成报告图像文件列表
        /// </summary>
        private void GenerateReportImageFile(out List<string> p_lst_ReportFileName)
        {
            //**************************选择报告图片********************
            //最大类型均分的原则进行筛选
            p_lst_ReportFileName = new List<string>();
            List<string> lstReport = new List<string>();
            List<string> lstScroll = new List<string>();
            List<string> lstWeight = new List<string>();
            List<string> lstContourous = new List<string>();
            List<string>lstNormal= new List<string>();
            List<string> lstOther = new List<string>();
            // Five lists of image paths are fetched for the report: one for each of four lesion
            // categories plus an Other list. Only a positive result leads to any selection;
            // otherwise the output list stays empty.
            long lngRes = jalmeBex.Ris.Base.Utility_AI.Gui.clsImageFileManager.m_lngGetBiggestByLesionType(m_strReportID, out lstScroll, out lstWeight, out lstContourous, out lstNormal, out lstOther);
            if (lngRes > 0)
            {
                // Union removes duplicate paths across all five lists before they are counted.
                List<string> lstAllReportFiles = lstScroll.Union(lstWeight).ToList().Union(lstContourous).ToList().Union(lstNormal).ToList().Union(lstOther).ToList();
                //所有图片不超过5张不用取
                if (lstAllReportFiles.Count < 5)
                {
                    // With fewer than five distinct images, all of them go into the report, Other
                    // ones included.
                    lstReport = lstReport.Union(lstAllReportFiles).ToList();
                }
                else
                {
                    int intScroll = lstScroll.Count;
                    int intWeight = lstWeight.Count;
                    int intContourous = lstContourous.Count;
                    int intNormal = lstNormal.Count;
                    // When all four categories have images, only the first image of each is taken,
                    // giving four report images, and Other images are not used.
                    if (intScroll > 0 && intWeight > 0 && intContourous > 0 && intNormal > 0)
                    {
                        lstReport.Add(lstScroll[0]);
                        lstReport.Add(lstWeight[0]);
                        lstReport.Add(lstContourous[0]);
                        lstReport.Add(lstNormal[0]);
                    }
                    else
                    {
                        // Otherwise the categories are drawn round-robin through queues. At least
                        // one category is empty here, so at most 12 images can come from them.
                        Queue<string> queueS = new Queue<string>();
                        Queue<string> queueW = new Queue<string>();
                        Queue<string> queueC = new Queue<string>();
                        Queue<string> queueN = new Queue<string>();
                        foreach (string str1 in lstScroll)
                            queueS.Enqueue(str1);
                        foreach (string str2 in lstWeight)
                            queueW.Enqueue(str2);
                        foreach (string str3 in lstContourous)
                            queueC.Enqueue(str3);
                        foreach (string str4 in lstNormal)
                            queueN.Enqueue(str4);

                        int intTotal = intScroll + intWeight + intContourous + intNormal;
                        int intIndex = 0;
                        int intScrollLeave = 0;
                        int intWeightLeave = 0;
                        int intContourousLeave = 0;
                        int intNormalLeave = 0;
                        bool bolFlag = false;
                        List<string> lstTemp = new List<string>();
                        // Each pass dequeues one image from every non-empty queue but adds only
                        // the first four of each category. The loop stops after as many passes as
                        // the four categories have images. For example, Scroll 3, Contourous 2 and
                        // the rest 0 give 5 passes that add S1, C1, S2, C2, S3.
                        while (lstReport.Count < 16)
                        {
                            if (queueS.Count > 0)
                            {
                                lstTemp.Clear();
                                lstTemp.Add(queueS.Dequeue());
                                intScrollLeave++;
                                if (intScrollLeave <= 4)
                                {
                                    lstReport = lstReport.Union(lstTemp).ToList();
                                }
                            }
                            if (queueW.Count > 0)
                            {
                                lstTemp.Clear();
                                lstTemp.Add(queueW.Dequeue());
                                intWeightLeave++;
                                if (intWeightLeave <= 4)
                                {
                                    lstReport = lstReport.Union(lstTemp).ToList();
                                }
                            }
                            if (queueC.Count > 0)
                            {
                                lstTemp.Clear();
                                lstTemp.Add(queueC.Dequeue());
                                intContourousLeave++;
                                if (intContourousLeave <= 4)
                                {
                                    lstReport = lstReport.Union(lstTemp).ToList();
                                }
                            }
                            if (queueN.Count > 0)
                            {
                                lstTemp.Clear();
                                lstTemp.Add(queueN.Dequeue());
                                intNormalLeave++;
                                if (intNormalLeave <= 4)
                                {
                                    lstReport = lstReport.Union(lstTemp).ToList();
                                }
                            }
                            intIndex++;
                            if (intIndex >= intTotal)
                            {
                                bolFlag = true;
                                break;
                            }
                        }
                        // When the round-robin reaches its pass limit, Other images top the report
                        // up to four. Example: Scroll 1 and Other 6 give one pass that adds one
                        // image, then three Other images bring the count to 4.
                        int intOtherCount = lstOther.Count;
                        if (bolFlag && intOtherCount > 0)
                        {
                            int intReportCount = lstReport.Count;
                            Queue<string> queueOther = new Queue<string>();
                            foreach (string str5 in lstOther)
                                queueOther.Enqueue(str5);

                            // Other images are added until the report holds at least 4 or the Other
                            // images run out. Union skips an Other path already present.
                            while (true)
                            {
                                if (intOtherCount == 0 || intReportCount >= 4)
                                {
                                    break;
                                }
                                lstTemp.Clear();
                                lstTemp.Add(queueOther.Dequeue());
                                lstReport = lstReport.Union(lstTemp).ToList();
                                intOtherCount = queueOther.Count;
                                intReportCount = lstReport.Count;
                            }
                        }
                    }
                }
                // Only the file name after the last backslash is returned, so paths in different
                // folders with the same file name both appear.
                foreach (string strPath in lstReport)
                {
                    string[] arrFileName = strPath.Split('\\');
                    int intSplitLen = arrFileName.Count();
                    p_lst_ReportFileName.Add(arrFileName[intSplitLen - 1]);
                }
            }
        }

        /// <summary>
        /// 生成报告图像文件列表
        /// </summary>
        private void GenerateReportImageFile(out HashSet<string> p_lst_ReportFileName)
        {
            //**************************选择报告图片********************
            //最大类型均分的原则进行筛选
            p_lst_ReportFileName = new HashSet<string>();
            // This overload fetches the same five lists but returns only the Scroll category's
            // file names, with duplicates removed by the set. The round-robin selection and the
            // other lists play no part, and a failed fetch leaves the set empty.
            List<string> lstReport = new List<string>();
            List<string> lstScroll = new List<string>();
            List<string> lstWeight = new List<string>();
            List<string> lstContourous = new List<string>();
            List<string> lstNormal = new List<string>();
            List<string> lstOther = new List<string>();
            long lngRes = jalmeBex.Ris.Base.Utility_AI.Gui.clsImageFileManager.m_lngGetBiggestByLesionType(m_strReportID, out lstScroll, out lstWeight, out lstContourous, out lstNormal, out lstOther);
            if (lngRes > 0)
            {
                HashSet<string> hstScroll = new HashSet<string>();
                HashSet<string> hstWeight = new HashSet<string>();
                HashSet<string> hstContourous = new HashSet<string>();
                HashSet<string> hstNormal = new HashSet<string>();
                HashSet<string> hstOther = new HashSet<string>();
                for (int i = 0; i < lstScroll.Count; i++)
                {
                    // Each Scroll path is cut to the text after its last backslash before being
                    // added, so the set holds file names, not full paths.
                    if (i < lstScroll.Count)
                        hstScroll.Add(lstScroll[i].Split('\\').Last());
                }
                p_lst_ReportFileName.UnionWith(hstScroll);
                
            }
        }
        #endregion
    }
}
