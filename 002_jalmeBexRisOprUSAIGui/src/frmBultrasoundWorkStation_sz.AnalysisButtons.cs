/*
 * Handles the ultrasound workstation form's print, font-size, image-selection and capture/analysis
 * button events. The capture actions (connect, analyse, open picture, open video) all read the
 * selected model from m_cboBSModel and check which view is hosted in m_pnlImgView. They then
 * forward to the matching controller method, so at most one of the USB convex probe view, the AI
 * image box or the OK image view handles a click. The analysis button toggles: a running view is
 * stopped, its elapsed time is recorded, and buttons saved in lstBeforAnalyaeBtns are re-enabled.
 * Otherwise analysis starts, the start time is stamped, and enabled buttons are disabled and saved
 * to that list. Printing and preview share an unsaved-change prompt and a six-image cap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using jalmeBex.Base.Gui;
using jalmeBex.Base.Control;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Pub.Utility;
using System.IO;
using jalmeBex.Base.Global.Info;

using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Base.ObjectGenerator;
using OfficeOpenXml;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing.Printing;

using jalmeBex.Pacs.Control.Dicom.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui.Controller;

using static jalmeBex.Ris.Base.Utility_AI.Gui.Manager.clsAIEquipmentManager;
using System.Drawing.Drawing2D;
using System.Security.Policy;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
	public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
	{
		/// <summary>
		/// 打印预览
		/// </summary>
		public void btnSpitPrintPre_Click(object sender, EventArgs e)
        {
            // WMI queries for printers and printer configurations; if either returns no instances
            // the user is asked to set a default printer. The check passes as soon as any printer
            // and any configuration exist.
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("Select * From Win32_Printer");
            System.Management.ManagementObjectSearcher searcher2 = new System.Management.ManagementObjectSearcher("Select * From Win32_PrinterConfiguration");
            if (searcher.Get().Count == 0 || searcher2.Get().Count == 0)
            {
                MessageBox.Show("请设置默认打印机");

            }
            else
            {

                // Cancelling the save prompt cancels the preview too; after OK the flag is cleared
                // only when the save succeeded.
                if (m_blnIsChanged)
                {
                    if (MessageBox.Show("还有新内容未保存，是否先保存报告？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The save handler is called with null sender and args, and
                        // m_blnSaveSucceeded is read right after it returns, so the save must set
                        // that flag before returning.
                        this.m_btnSave_Click(null, null);
                        if (!m_blnSaveSucceeded) return;
                        this.m_blnIsChanged = false;

                    }
                    else
                    {
                        return;
                    }
                }
                // With an empty ultrasound ID nothing is previewed, but the form is still
                // refreshed below.
                if (m_txtBultraSoundID.Text.Trim() != string.Empty)
                {
                    // Counts checked entries in the controller's image list, skipping null
                    // entries; with no list the count stays 0. Example: 7 checked images gives 7 >
                    // 6, so the message is shown and nothing is previewed; exactly 6 is allowed.
                    int intcount = 0;
                    if (((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage != null)
                    {
                        for (int i = 0; i < ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage.Count; i++)
                        {
                            AIclsRISImageInfo objFileInfo = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage[i];
                            if (objFileInfo != null)
                            {
                                if (objFileInfo.m_blnIsChecked == true)
                                {
                                    intcount++;
                                }
                            }

                        }

                    }
                    if (intcount > 6)
                    {
                        MessageBox.Show("打印图片超过了6张，请重新选择需要打印的图片");
                        return;
                    }

                    // The dialog is reconfigured on every click at 100% zoom and maximized;
                    // ShowDialog blocks until it is closed, after which the Refresh below runs.
                    this.printPreviewDialog1.Document = this.printDocument2;
                    this.printPreviewDialog1.ShowIcon = false;
                    this.printPreviewDialog1.PrintPreviewControl.Zoom = 1;
                    this.printPreviewDialog1.WindowState = FormWindowState.Maximized;
                    this.printPreviewDialog1.ShowDialog();

                }
                this.Refresh();
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void btnSpitPrint_Click(object sender, EventArgs e)
        {
            // Same printer check, save prompt and six-image cap as the preview handler; the only
            // difference is that printDocument2 goes straight to the printer.
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("Select * From Win32_Printer");
            System.Management.ManagementObjectSearcher searcher2 = new System.Management.ManagementObjectSearcher("Select * From Win32_PrinterConfiguration");
            if (searcher.Get().Count == 0 || searcher2.Get().Count == 0)
            {
                MessageBox.Show("请设置默认打印机");
            }
            else
            {
                if (m_blnIsChanged)
                {
                    if (MessageBox.Show("还有新内容未保存，是否先保存报告？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        this.m_btnSave_Click(null, null);
                        if (!m_blnSaveSucceeded) return;
                        this.m_blnIsChanged = false;

                    }
                    else
                    {
                        return;
                    }
                }
                if (m_txtBultraSoundID.Text.Trim() != string.Empty)
                {
                    int intcount = 0;
                    if (((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage != null)
                    {
                        for (int i = 0; i < ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage.Count; i++)
                        {
                            AIclsRISImageInfo objFileInfo = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage[i];
                            if (objFileInfo != null)
                            {
                                if (objFileInfo.m_blnIsChecked == true)
                                {
                                    intcount++;
                                }
                            }

                        }

                    }
                    if (intcount > 6)
                    {
                        MessageBox.Show("打印图片超过了6张，请重新选择需要打印的图片");
                        return;
                    }

                    // Print() sends the document with no preview or printer dialog.
                    this.printDocument2.Print();

                }
                this.Refresh();
            }
        }


        /// <summary>
        /// 改变病理检验报告单打印预览字体大小
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty or non-numeric size falls back to 12. A size of 0 or below is passed to the
            // Font constructor as is.
            float strString = 12F;
            try
            {
                // float.Parse follows the current culture, so a text such as "10,5" is read
                // differently depending on the machine's locale; any parse exception falls back to
                // 12.
                if (!string.IsNullOrEmpty(this.m_cboShowSize.Text))
                    strString = float.Parse(this.m_cboShowSize.Text);
            }
            catch
            {
                strString = 12F;
            }
            // Both pathology text boxes get new Font objects with the same family and size each
            // time the selection changes.
            this.m_txtPatholoySaw.Font = new System.Drawing.Font("宋体", strString);
            this.m_txtPatholoyDiagnoses.Font = new System.Drawing.Font("宋体", strString);
        }
        #region 关于超声的方法

        /// <summary>
        /// Creates a file service proxy and asks it for the positive status of one image UID in
        /// this hospital. The long return code is not checked; the result is whatever the service
        /// writes to the out parameter.
        /// </summary>
        private int GetPositiveStatus(string strImageUID)
        {

            Inf_clsFileService oInf_clsImageInfoService = (Inf_clsFileService)clsServiceProxyFactory.Create<Inf_clsFileService>();
            int validStatus = 0;
            long lngRes = oInf_clsImageInfoService.m_lngGetPositiveStatus(strImageUID, this.m_strHospitalID, out validStatus);
            return validStatus;
        }

        /// <summary>
        /// Shows one list image in ctlViewBox1. It sets the corner index and image UID, handles
        /// probe positions for tracking images, loads non-animated images, then sets the AI mark
        /// state and pushes checkbox state to the capture views. Errors are only logged.
        /// </summary>
        private void m_mthListViewImageSelected(AIclsRISImageInfo p_imgObj, int p_idx)
        {
            try
            {
                string strFilePath = p_imgObj.m_strFileName;
                // Entries without a file name are ignored before the view box is touched.
                if (string.IsNullOrEmpty(strFilePath)) return;
                clsCtlBultrasoundWorkStation_AI objCtl = (clsCtlBultrasoundWorkStation_AI)this.objController;

                // The corner index is 1-based: m_intIndex 0 with _numFile 12 shows "1/12".
                ctlViewBox1.ViewBox.SetIndexString(string.Format("{0}/{1}", p_imgObj.m_intIndex + 1, _numFile));//设置左下角标记
                ctlViewBox1.CurrentInfo = p_imgObj;
                string SmartView_ImageUID = p_imgObj.m_strImageUID;
                this.ctlViewBox1.m_mthSetImageUId(SmartView_ImageUID);//设置图片地址到图片编辑控件
                this.textBox_ImageUID.Text = SmartView_ImageUID;
                int imgType = p_imgObj.m_intImageType;
                // Type 2 images are never loaded into the view box here. All other types are
                // loaded, and type 3 images get probe-position handling first.
                if (imgType != 2) //非动图
                {
                    if (imgType == 3) //追踪图
                    {
                        // blnAdd2VBoxDirectly is reset for each tracking image and set true only
                        // when the user agrees to mark the probe position by hand.
                        this.blnAdd2VBoxDirectly = false;
                        // The position key is the first 18 characters of the fifth dot-separated
                        // part of the file name, e.g. "a.b.c.d.<key...>.jpg". A name with fewer
                        // than five parts, or a fifth part shorter than 18 characters, throws; the
                        // outer catch logs it.
                        string strImageName = strFilePath.Substring(strFilePath.LastIndexOf('\\') + 1);
                        string[] arrNameParts = strImageName.Split(new char[] { '.' });
                        string strPositionKey = arrNameParts[4];
                        strPositionKey = strPositionKey.Substring(0, 18);

                        int intX = 0;
                        int intY = 0;
                        int intAngle1024 = 0;
                        int intPositionFlag = 0;
                        // Reads the stored probe X, Y, angle and flag for this report and key; the
                        // position is used only when the flag is positive.
                        clsImageFileManager.m_lngGetProbeSituationFromDB(m_strReportID, strPositionKey, out intX, out intY, out intAngle1024, out intPositionFlag);
                        if (intPositionFlag > 0)
                        {
                            // A zero X or Y counts as a missing coordinate. On OK, the file is
                            // copied with "-bak" inserted before its last four characters
                            // ("img.jpg" → "img-bak.jpg", overwriting any earlier copy). That copy
                            // path is used from here on and the Track tab is selected.
                            if (intX == 0 || intY == 0)
                            {
                                if (MessageBox.Show("图像 " + strPositionKey + " 无法获取探头坐标，\n请根据轨迹跟踪图，在时钟图上标注探头位置", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    string tmpFilePath = strFilePath.Insert(strFilePath.Length - 4, "-bak");
                                    File.Copy(strFilePath, tmpFilePath, true);
                                    strFilePath = tmpFilePath;

                                    this.blnAdd2VBoxDirectly = true;
                                    this.m_ctcSupport.SelectTab("m_tbpTrack");
                                    this.textBox_ImageUID.Text = strImageName;
                                }
                            }
                            else
                            {
                                // Only images loaded as exactly 360×360 are passed to
                                // RemarkTrackImage with the probe position and angle, before the
                                // view box loads the same path.
                                Image objImg = objCtl.m_mthGetImageObjRead(strFilePath);
                                if (objImg != null && objImg.Width == 360 && objImg.Height == 360)
                                    TrackRecord_SDK.RemarkTrackImage(strFilePath, m_intShowTrack, intX, intY, intAngle1024);
                            }
                        }
                    }

                    //显示在ViewBox中
                    objCtl.m_mthAddImageToVBoxControlInvoke(ctlViewBox1, strFilePath);
                }


                // The flag stays false for the whole update; the finally block sets it back to
                // true, including after a logged exception.
                this.m_blnChangePositiveFlag = false;
                //显示AI判图的阳性标记
                if (imgType == 2)
                {
                    int retValidStatus;
                    // Type 2 images enable the AI mark type with their valid status read by UID
                    // from the database; every other type disables it with status 0.
                    clsImageFileManager.m_lngGetValidStatus(SmartView_ImageUID, out retValidStatus);
                    ctlViewBox1.setEnableInAIMarkType(true, retValidStatus);
                }
                else
                {
                    ctlViewBox1.setEnableInAIMarkType(false, 0);
                }
                // Runs only in a 64-bit process with at least one capture view present. Each
                // existing view gets the same status and AIConl, and lesion info is then loaded
                // for strFilePath, which may by now be the "-bak" copy path.
                if (this.m_blnIs64Process && (this.m_objOKImgView != null || this.m_objUSBConvexProbeView != null || this.m_objAIImageBox != null))
                {
                    int intValidStatus = 0;
                    string AIConl = string.Empty;
                    string AIConr = string.Empty;
                    GetCheckBoxsState(ref intValidStatus, ref AIConl, ref AIConr);
                    if (this.m_objUSBConvexProbeView != null)
                        this.m_objUSBConvexProbeView.m_mthSetCheckState4Show(intValidStatus, AIConl);
                    if (this.m_objOKImgView != null)
                        this.m_objOKImgView.m_mthSetCheckState4Show(intValidStatus, AIConl);
                    if (this.m_objAIImageBox != null)
                        this.m_objAIImageBox.m_mthSetCheckState4Show(intValidStatus, AIConl);


                    GetLesionInfoFromDB(strFilePath);

                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the user sees no message.
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.Message);
            }
            finally
            {
                this.m_blnChangePositiveFlag = true;
            }
        }

        /// <summary>
        /// 按钮-->清除信息
        /// </summary>
        public void m_mthClearViewBoxListView()
        {
            // The view box is cleared only if it exists, but the controller's report info is
            // cleared in every case.
            if (this.ctlViewBox1 != null)
            {
                this.ctlViewBox1.m_mthClearCurrentData();
            }
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthClearReportInfo();
        }

        /// <summary>
        /// The cleared file path passed by the event is ignored; only the controller's report info
        /// is cleared.
        /// </summary>
        private void ctlViewBox1_m_eventClear(string strFilePath)
        {
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthClearReportInfo();
        }

		/// <summary>
		/// 采图连接
		/// </summary>
		private void m_btnConnect_Click(object sender, EventArgs e)
		{
			// Does nothing when m_blnNoPrepaidTimes is set. "USB Convex Probe" or a model
			// containing 手持探头 goes to the USB view when _analysisMT is false, or to the AI image
			// box when it is true. "OK Image Card" or "Capture Card" goes to the OK view. Each
			// branch also requires its view to be hosted in m_pnlImgView; anything else does
			// nothing.
			if (m_blnNoPrepaidTimes) return;
			string strBSModel = m_cboBSModel.SelectedItem.ToString();
			if (strBSModel == "USB Convex Probe" || strBSModel.Contains("手持探头"))
			{
				if (!_analysisMT && m_pnlImgView.Controls.Contains(m_objUSBConvexProbeView))
				{
					((clsCtlBultrasoundWorkStation_AI)objController).m_mthUSBConvexProbeCaptrueConnect();
				}
				else if (_analysisMT && m_pnlImgView.Controls.Contains(m_objAIImageBox))
				{ ((clsCtlBultrasoundWorkStation_AI)objController).m_mthAIImageBoxConnect(); }
			}
			else if ((strBSModel == "OK Image Card" || strBSModel == "Capture Card") && m_pnlImgView.Controls.Contains(m_objOKImgView))
			{
				((clsCtlBultrasoundWorkStation_AI)objController).m_mthOKCardCaptrueConnect();
			}
		}

        /// <summary>
        /// 按钮--->自动分析
        /// </summary>
        private void m_btnAnalysis_Click(object sender, EventArgs e)
        {
            // Analysis requires the prepaid flag to be clear and a 64-bit process.
            if (m_blnNoPrepaidTimes) return;
            if (!this.m_blnIs64Process)
            {
                MessageBox.Show("请使用64位 HIS!");
                return;
            }
            else
            {
                if (m_lblNewInfo.Visible)
                {
                    // When m_lblNewInfo is visible the report is saved first. The prepaid flag is
                    // read again after saving, so a save that sets it stops analysis here.
                    this.m_btnSave_Click(null, null);
                    if (m_blnNoPrepaidTimes) return;
                }

                // A trimmed ultrasound ID shorter than 11 characters counts as no patient
                // selected.
                if (this.m_txtBultraSoundID.Text == null ||
                     (this.m_txtBultraSoundID.Text != null && this.m_txtBultraSoundID.Text.Trim().Length < 11))
                {
                    jalmeBex.Base.Control.UCMessageBoxEx.Show("请先选中一个病人再分析", "温馨提示", MessageBoxButtons.OK);
                    return;
                }
            }

            // DoEvents lets the image-process tab paint before the equipment query or analysis
            // work runs on the UI thread.
            m_ctcMain.SelectTab("m_tbpImageProcess");
            Application.DoEvents();

            // Until m_isQueryed is true, a click only triggers the equipment query and returns;
            // analysis proceeds only on a click made once it is true.
            if (!m_isQueryed)
            {
                mthGetAIEquipmentUsed();
                return;
            }


            // These flags use the same routing rules as the connect handler. blnUSB and blnDXTZ
            // need opposite _analysisMT values, and blnOK needs different model strings, so at
            // most one flag is true.
            string strBSModel = m_cboBSModel.SelectedItem.ToString();
            bool blnUSB = (!_analysisMT && (strBSModel == "USB Convex Probe" || strBSModel.Contains("手持探头"))
                && m_pnlImgView.Controls.Contains(m_objUSBConvexProbeView));
            bool blnDXTZ = (_analysisMT && (strBSModel == "USB Convex Probe" || strBSModel.Contains("手持探头"))
                && m_pnlImgView.Controls.Contains(m_objAIImageBox));
            bool blnOK = ((strBSModel == "OK Image Card" || strBSModel == "Capture Card") && m_pnlImgView.Controls.Contains(m_objOKImgView));

            // Stop path for a running USB or OK view. It resets the page index through
            // btn_Prior_Click, switches analysis off for that view, and resets the controller
            // signs from the view's box status.
            if ((blnUSB && m_objUSBConvexProbeView.AnalysisStatus)
                || (blnOK && m_objOKImgView.AnalysisStatus))
            {
                #region 分析中，用户点击了停止分析按钮
                _pageIdx = 0;
                btn_Prior_Click(null, null);
                //修改记录
                if (blnUSB)
                {
                    m_objUSBConvexProbeView.m_mthAnalysisSwitchAll();
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetSign(m_objUSBConvexProbeView.BoxStatus);

                }
                if (blnOK)
                {
                    m_objOKImgView.m_mthAnalysisSwitchAll();
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetSign(m_objOKImgView.BoxStatus);

                }

                // The stop is saved with status 1; starting saves status 0.
                clsImageFileManager.m_mthSaveAnalysisStatusIntoDB(m_strReportID, "点击停止分析", 1);
                m_lbnAnalyze = false;


                textBox_anaStop.Text = DateTime.Now.ToString();
                // Elapsed seconds come from the two text boxes, both written by DateTime.ToString
                // and parsed back with the current culture. Example: start 10:00:00, stop 10:01:30
                // gives "90".
                DateTime dtStart = Convert.ToDateTime(this.textBox_anaStart.Text);
                DateTime dtStop = Convert.ToDateTime(this.textBox_anaStop.Text);
                TimeSpan ts = dtStop - dtStart;
                this.textBox_anaSpend.Text = ts.TotalSeconds.ToString();

                flowLayoutPanel1.Controls.Clear();
                flowLayoutPanel1.Refresh();

                flowLayoutPanel2.Controls.Clear();
                flowLayoutPanel2.Refresh();

                // 处理BIRADS分类手动分析
                if (!string.IsNullOrWhiteSpace(m_strReportID) && m_blnAutoCalc)
                {
                    CanCalculateBIRADS = true;
                    CalculateBIRADS(out LeftBIRADSImagePathStack, out RightBIRADSImagePathStack, out OldBIRADSImagePathStack);
                    SetBIRADSComboBox();
                }

                SetControlsEnabled(true);
                // System parameter "6048" is parsed as an integer, with any failure treated as 0.
                // Only the value 1 takes the stopping view out of full screen and returns to the
                // image-process tab.
                int notFullScreen = 0;
                try
                {
                    notFullScreen = int.Parse(clsGlobalParameterSettingTool.s_strGetSysParameterValue("6048", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR));
                }
                catch
                {
                    notFullScreen = 0;
                }
                if (notFullScreen == 1 && blnUSB && m_objUSBConvexProbeView.objFullScreen.FullScreen)
                {
                    m_objUSBConvexProbeView.objFullScreen.FullScreen = false;
                    m_ctcMain.SelectTab("m_tbpImageProcess");
                }
                if (notFullScreen == 1 && blnOK && m_objOKImgView.objFullScreen.FullScreen)
                {
                    m_objOKImgView.objFullScreen.FullScreen = false;
                    m_ctcMain.SelectTab("m_tbpImageProcess");
                }

                // Buttons disabled when analysis started are re-enabled, and the list is emptied
                // so the next start records fresh state.
                foreach (Button btn in lstBeforAnalyaeBtns) { btn.Enabled = true; }
                lstBeforAnalyaeBtns.Clear();
                return;
                #endregion
            }

            // Stop path for the AI image box. It mirrors the one above but skips the page reset,
            // uses m_mthResetSign4DX, and checks full screen only on the AI image box.
            if (blnDXTZ && m_objAIImageBox.AnalysisStatus)
            {
                #region 分析中，用户点击了停止分析按钮
                //修改记录
                m_objAIImageBox.m_mthAnalysisSwitchAll();
                ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetSign4DX();

                clsImageFileManager.m_mthSaveAnalysisStatusIntoDB(m_strReportID, "点击停止分析", 1);
                m_lbnAnalyze = false;


                textBox_anaStop.Text = DateTime.Now.ToString();
                DateTime dtStart = Convert.ToDateTime(this.textBox_anaStart.Text);
                DateTime dtStop = Convert.ToDateTime(this.textBox_anaStop.Text);
                TimeSpan ts = dtStop - dtStart;
                this.textBox_anaSpend.Text = ts.TotalSeconds.ToString();

                flowLayoutPanel1.Controls.Clear();
                flowLayoutPanel1.Refresh();

                flowLayoutPanel2.Controls.Clear();
                flowLayoutPanel2.Refresh();

                if (!string.IsNullOrWhiteSpace(m_strReportID) && m_blnAutoCalc)
                {
                    CanCalculateBIRADS = true;
                    CalculateBIRADS(out LeftBIRADSImagePathStack, out RightBIRADSImagePathStack, out OldBIRADSImagePathStack);
                    SetBIRADSComboBox();
                }

                SetControlsEnabled(true);
                int notFullScreen = 0;
                try
                {
                    notFullScreen = int.Parse(clsGlobalParameterSettingTool.s_strGetSysParameterValue("6048", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR));
                }
                catch
                {
                    notFullScreen = 0;
                }
                if (notFullScreen == 1 && m_objAIImageBox.objFullScreen.FullScreen)
                {
                    m_objAIImageBox.objFullScreen.FullScreen = false;
                    m_ctcMain.SelectTab("m_tbpImageProcess");
                }

                foreach (Button btn in lstBeforAnalyaeBtns) { btn.Enabled = true; }
                lstBeforAnalyaeBtns.Clear();
                return;
                #endregion
            }


            // Start path. The outer finally runs after both a successful start and a logged
            // exception, so the start time, tracking record and button state are always updated.
            try
            {
                try
                {
                   

                    string strNew = m_txtName.Text.Trim();
                    string strReportId = m_strReportID;
                    string strPatientId = this.m_strPatientID;
                    // Patient name, report ID and patient ID are handed to the image file manager
                    // before any view starts analysis. A checked LR toggle maps to flag 0,
                    // unchecked to 1.
                    clsImageFileManager.m_mthSetPatientInfo4Image(strNew, strReportId, strPatientId);
                    clsImageFileManager.CurrentImageLRFlags = LRToggleSwitch.Checked ? 0 : 1;

                    // The timer is started only if it is not already running.
                    if (!this.timer_GetImageInfo.Enabled)
                        this.timer_GetImageInfo.Start();


                    
                    // Each branch gives the current report to the view's data storage before the
                    // controller starts analysis. The database record and m_lbnAnalyze are set
                    // only if the view reports analysis active afterwards.
                    if (blnUSB)
                    {
                        m_objUSBConvexProbeView._DataStorage._currentReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                        ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthUSBConvexProbeCaptrueAnalysis();

                        if (m_objUSBConvexProbeView.AnalysisStatus)
                        {
                            clsImageFileManager.m_mthSaveAnalysisStatusIntoDB(m_strReportID, "点击了分析", 0);
                            m_lbnAnalyze = true;
                        }
                    }
                    else if (blnOK)
                    {
                        m_objOKImgView._DataStorage._currentReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                        ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthOKCardCaptrueAnalysis();

                        if (m_objOKImgView.AnalysisStatus)
                        {
                            clsImageFileManager.m_mthSaveAnalysisStatusIntoDB(m_strReportID, "点击了分析", 0);
                            m_lbnAnalyze = true;
                        }
                    }
                    if (blnDXTZ)
                    {
                        // The AI image box gets the report on its main storage and on
                        // _DataStorages[0] and [1], so that list must hold at least two entries.
                        m_objAIImageBox._DataStorage._currentReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                        m_objAIImageBox._DataStorages[0]._currentReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                        m_objAIImageBox._DataStorages[1]._currentReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                        ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAIImageBoxAnalysis();

                        if (m_objAIImageBox.AnalysisStatus)
                        {
                            clsImageFileManager.m_mthSaveAnalysisStatusIntoDB(m_strReportID, "点击了分析", 0);
                            m_lbnAnalyze = true;
                        }
                    }

                    // The sender must be a Button. A "circle_ana" image key re-enables the model
                    // and region combos; any other key locks them. The finally block sets
                    // isSelecting back to 0 in both cases.
                    if (((Button)sender).ImageKey.StartsWith("circle_ana"))
                    {
                        m_cboBSModel.Enabled = true;
                        m_cboImageRegion.Enabled = true;
                        isSelecting = 0;
                    }
                    else
                    {
                        m_cboBSModel.Enabled = false;
                        m_cboImageRegion.Enabled = false;
                        isSelecting = 1;
                    }
                }
                catch (Exception ex)
                {
                    // On failure the analysis button is re-enabled and the message and stack trace
                    // are logged; the return still runs the finally block.
                    m_btnAnalysis.Enabled = true;
                    clsLogText objLog = new clsLogText();
                    objLog.LogError(ex.Message);
                    objLog.LogError(ex.StackTrace);
                    return;
                }
            }
            finally
            {
                // Controls are re-enabled and the start time is stamped even when the start
                // failed, so a later stop measures from this click.
                this.SetControlsEnabled(true);
                isSelecting = 0;


                //保存图像分析开始时间

                textBox_anaStart.Text = DateTime.Now.ToString();

                //记录跟踪数据部分
                String reportID = this.m_strReportID;
                // When m_strReportID is blank, the trimmed report ID text box is used for the
                // tracking record.
                if (string.IsNullOrWhiteSpace(reportID))
                    reportID = m_txtReportID.Text.Trim();
                string strMotherBoardID = clsImageFileManager.StrMotherBoardID;
                string strPCName = clsImageFileManager.StrPCName;
                clsAIEquipmentInfo eInfo = jalmeBex.Ris.Base.Utility_AI.Gui.Manager.clsAIEquipmentManager.SelectedEquipment;
                ((clsCtlBultrasoundWorkStation_AI)this.objController).m_lngRecordTrackingInfo(reportID, strMotherBoardID, strPCName, eInfo);


                // For a "circle_ana" key the saved buttons are restored. Otherwise the list is
                // cleared, and each of the thirteen listed buttons that is currently enabled is
                // disabled and recorded. The stop path therefore re-enables only the buttons that
                // were enabled before.
                if (((Button)sender).ImageKey.StartsWith("circle_ana"))
                {
                    //恢复控件的原有状态
                    foreach (Button btn in lstBeforAnalyaeBtns) { btn.Enabled = true; }
                    lstBeforAnalyaeBtns.Clear();
                }
                else
                {
                    lstBeforAnalyaeBtns.Clear();
                    if (this.m_btnNew.Enabled) { lstBeforAnalyaeBtns.Add(m_btnNew); m_btnNew.Enabled = false; }
                    if (this.m_btnDel.Enabled) { lstBeforAnalyaeBtns.Add(m_btnDel); m_btnDel.Enabled = false; }
                    if (this.m_btnSave.Enabled) { lstBeforAnalyaeBtns.Add(m_btnSave); m_btnSave.Enabled = false; }
                    if (this.m_btnCommit.Enabled) { lstBeforAnalyaeBtns.Add(m_btnCommit); m_btnCommit.Enabled = false; }
                    if (this.m_btnAudit.Enabled) { lstBeforAnalyaeBtns.Add(m_btnAudit); m_btnAudit.Enabled = false; }
                    if (this.btn_Ex.Enabled) { lstBeforAnalyaeBtns.Add(btn_Ex); btn_Ex.Enabled = false; }
                    if (this.btn_ScreeningPrint.Enabled) { lstBeforAnalyaeBtns.Add(btn_ScreeningPrint); btn_ScreeningPrint.Enabled = false; }
                    if (this.m_btnPreview.Enabled) { lstBeforAnalyaeBtns.Add(m_btnPreview); m_btnPreview.Enabled = false; }
                    if (this.m_btnPrint.Enabled) { lstBeforAnalyaeBtns.Add(m_btnPrint); m_btnPrint.Enabled = false; }
                    if (this.m_btnFind.Enabled) { lstBeforAnalyaeBtns.Add(m_btnFind); m_btnFind.Enabled = false; }
                    if (this.m_btnExcel.Enabled) { lstBeforAnalyaeBtns.Add(m_btnExcel); m_btnExcel.Enabled = false; }
                    if (this.m_btnReUse.Enabled) { lstBeforAnalyaeBtns.Add(m_btnReUse); m_btnReUse.Enabled = false; }
                    if (this.m_btnExit.Enabled) { lstBeforAnalyaeBtns.Add(m_btnExit); m_btnExit.Enabled = false; }

                }
            }
        }
        #endregion
        /// <summary>
        /// 按钮--->打开图片
        /// </summary>
        private void m_btnOpenPicture_Click(object sender, EventArgs e)
        {
            // The default folder is PicTemp under the startup path. It is replaced by the folder
            // of m_strRecordPicPath when that path is set and its folder exists. Routing to a view
            // follows the same model and panel checks as the connect handler.
            string strPath = System.Windows.Forms.Application.StartupPath + "\\PicTemp\\";
            if (!string.IsNullOrWhiteSpace(this.m_strRecordPicPath))
            {
                string dirStr = Path.GetDirectoryName(m_strRecordPicPath);
                if (!string.IsNullOrWhiteSpace(dirStr) && Directory.Exists(dirStr))
                {
                    strPath = dirStr;
                }

            }

            string strBSModel = m_cboBSModel.SelectedItem.ToString();
            if (strBSModel == "USB Convex Probe" || strBSModel.Contains("手持探头"))
            {
                if (!_analysisMT && m_pnlImgView.Controls.Contains(m_objUSBConvexProbeView))
                {
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthUSBConvexProbeOpenPicture(strPath);
                }
                else if (_analysisMT && m_pnlImgView.Controls.Contains(m_objAIImageBox))
                {
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAIImageBoxOpenPicture(strPath);
                }
            }
            else if ((strBSModel == "OK Image Card" || strBSModel == "Capture Card") && m_pnlImgView.Controls.Contains(m_objOKImgView))
            {
                ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthOKCardOpenPicture(strPath);

            }
        }

        /// <summary>
        /// 按钮--->打开视频
        /// </summary>
        private void m_btnOpenVideo_Click(object sender, EventArgs e)
        {


            // Same folder choice as the picture handler, based on m_strRecordVideoPath, with the
            // same model and panel routing.
            string strPath = System.Windows.Forms.Application.StartupPath + "\\PicTemp\\";
            if (!string.IsNullOrWhiteSpace(this.m_strRecordVideoPath))
            {
                string dirStr = Path.GetDirectoryName(m_strRecordVideoPath);
                if (!string.IsNullOrWhiteSpace(dirStr) && Directory.Exists(dirStr))
                {
                    strPath = dirStr;
                }

            }

            string strBSModel = m_cboBSModel.SelectedItem.ToString();
            if (strBSModel == "USB Convex Probe" || strBSModel.Contains("手持探头"))
            {
                if (!_analysisMT && m_pnlImgView.Controls.Contains(m_objUSBConvexProbeView))
                {
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthUSBConvexProbeOpenVideo(strPath);
                }
                else if (_analysisMT && m_pnlImgView.Controls.Contains(m_objAIImageBox))
                {
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAIImageBoxOpenVideo(strPath);
                }
            }
            else if ((strBSModel == "OK Image Card" || strBSModel == "Capture Card") && m_pnlImgView.Controls.Contains(m_objOKImgView))
            {
                ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthOKCardOpenVideo(strPath);
            }
        }


        /// <summary>
        /// 按钮--->开始追踪，停止追踪
        /// </summary>
        private void m_btnTrack_Click(object sender, EventArgs e)
        {
            // Tracking is switched only in a 64-bit process; otherwise the click does nothing.
            if (this.m_blnIs64Process)
            {
                ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthTrackRecordSwitch();

            }
        }
    }
}
