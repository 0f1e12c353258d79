/*
 * Runs the AI ultrasound report print flow and the smaller form handlers around it. The print
 * button checks analysis state, saved report images, a configurable waiting period, printer
 * presence and the left/right BI-RADS grades, then picks a background image, fills one of two
 * image lists and starts printDocument_AI. The blnPrinting flag gates the BeginPrint and PrintPage
 * handlers, which pass that list and each page to the controller, and EndPrint clears the flag.
 * The rest of the code saves the active ultrasound image, unzipping a local archive copy when the
 * file is missing, and limits patient text boxes by a width count in which non-ASCII characters
 * count double. It also fills the device combo box, copies the chosen device's pixel-to-millimetre
 * factor and valid region into shared static state, and packs checkbox choices into a flag and
 * comma lists.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Windows.Forms;
using jalmeBex.Base.Control;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.Gui;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.Base.Utility_AI.Gui.Manager;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Opr.US_AI.Gui.FileManager;
using Emr.EditorModule;
using System.Linq;
using System.Text;

#endregion

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 超声检查LLA
    /// </summary>
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        #region Methods

        #region 防止超声报告在分析的时候被关闭

        /// <summary>
        /// BIRADS分级结果复核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Ex_Click(object sender, System.EventArgs e)
        {
            // Cleared before any check, so the flag is true only between the Print call near the
            // end and EndPrint. On every early return below, the print handlers stay inert.
            blnPrinting = false;
            // A true result from JudgingAnalysisStatus ends the click with nothing printed and no
            // further message from this method.
            if (JudgingAnalysisStatus("btn_Ex_Click"))
            {
                return;
            }
            // In the new push mode, report images that exist but are not yet saved block printing.
            // With an empty image list this check passes.
            if (m_blnNewPushType && !m_blnReportImageSaved && m_lstReportImageInfo.Count > 0)
            {
                UCMessageBoxEx.Show("请先保存报告图，再打印报告", "温馨提示", MessageBoxButtons.OK);
            }
            else
            {
                #region 天数等待逻辑
                // When m_blnCalcRpt is true, the whole waiting-period check is skipped.
                if (!m_blnCalcRpt)
                {
                    DateTime bgnDate = m_dtpReportDate.Value;
                    DateTime endOfDate = m_datCurrentDate;
                    TimeSpan span = endOfDate.Subtract(bgnDate);
                    // TimeSpan.Days keeps only whole days, so 2 days and 23 hours counts as 2. A
                    // report date later than the current date gives zero or a negative count.
                    int intDaysElapsed = span.Days;
                    bool weekend = false;
                    int ai12 = 0;
                    if (!string.IsNullOrWhiteSpace(this.strAI12))
                    {
                        // The AI12 parameter must hold an integer, because Int32.Parse throws on
                        // any other text and nothing here catches it. A blank parameter leaves the
                        // wait at 0.
                        ai12 = Int32.Parse(this.strAI12);
                        // With m_blnIsAllowTag set, the wait is forced to 0 and no weekend days
                        // are added.
                        if (m_blnIsAllowTag) ai12 = 0;

                        if (ai12 > 0)
                        {
                            // The weekday of the report date extends the wait. With AI12 = 3, a
                            // Wednesday, Thursday or Friday report needs 5 days and a Saturday
                            // report needs 4. Sunday to Tuesday keep 3.
                            DayOfWeek dayOfWeek = bgnDate.DayOfWeek;
                            switch (dayOfWeek)
                            {
                                case System.DayOfWeek.Wednesday:
                                case System.DayOfWeek.Thursday:
                                case System.DayOfWeek.Friday:
                                    ai12 += 2;
                                    weekend = true;
                                    break;
                                case System.DayOfWeek.Saturday:
                                    ai12++;
                                    weekend = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // Worked case: a Thursday report with AI12 = 3 needs 5 days, so 4 elapsed days
                    // shows the tip with the weekend note and stops. With a wait of 0, only a
                    // report date in the future blocks printing.
                    if (intDaysElapsed < ai12)
                    {
                        string strWeekendNote = weekend ? " (已加周末)" : "";
                        string tips = string.Format("设定查报告等待总天数是 {0} 天{1}，尚未到时间，请等待！", ai12, strWeekendNote);

                        // The tip is kept in m_strRptTips as well as shown, so other code reading
                        // that field sees the last refusal text.
                        m_strRptTips = string.Format("检查日期是 {0}, 当前日期是 {1}, 时间间隔 {2} 天。{3}",
                            bgnDate.ToShortDateString(), endOfDate.ToShortDateString(), intDaysElapsed.ToString(), tips);
                        MessageBox.Show(m_strRptTips, "温馨提示");
                        return;
                    }
                }
                #endregion

                // Both WMI queries must return at least one instance. If either the printer list
                // or the printer configuration list is empty, the user is asked to set a default
                // printer and nothing prints.
                ManagementObjectSearcher objManage = new ManagementObjectSearcher("Select * From Win32_Printer");
                ManagementObjectSearcher objManage1 = new ManagementObjectSearcher("Select * From Win32_PrinterConfiguration");

                if (objManage.Get().Count == 0 || objManage1.Get().Count == 0)
                {
                    MessageBox.Show("请设置默认打印机");
                    return;
                }
                else
                {
                    //计算BIRADDS分级，获取小济的分级结果。
                    if (this.CanCalculateBIRADS)
                    {
                        // CalculateBIRADS fills the three image-path stacks through out parameters
                        // straight into the form's fields. SetBIRADSComboBox then reflects the
                        // result in the combo boxes.
                        this.CalculateBIRADS(out LeftBIRADSImagePathStack, out RightBIRADSImagePathStack, out OldBIRADSImagePathStack);
                        this.SetBIRADSComboBox();
                    }
                    DialogResult rlt = DialogResult.Yes;
                    #region BIRADS分级结果复核
                    string strBefore = "", strAfter = "";
                    // The manual combo boxes carry an extra leading entry, so SelectedIndex - 1 is
                    // the grade. The first item maps to 0 and no selection (-1) maps to -2, which
                    // the check below also treats as unset.
                    HandSetLeftBreastBIRADS = m_cboLeftBI_RADS_Manual.SelectedIndex - 1;  //手动设置的BIRADS分级
                    HandSetRightBreastBIRADS = m_cboRightBI_RADS_Manual.SelectedIndex - 1; //手动设置的BIRADS分级

                    // A negative result means the first, unset entry or no selection. It is
                    // normalised to 0 so that 0 means "not graded" in the checks that follow.
                    if (HandSetLeftBreastBIRADS < 0)
                    {
                        HandSetLeftBreastBIRADS = 0;
                        strBefore = "左乳未设置分级";
                    }
                    else
                    {
                        strBefore = string.Format("判断左乳 BI-RADS {0}级", HandSetLeftBreastBIRADS);
                    }

                    if (HandSetRightBreastBIRADS < 0)
                    {
                        HandSetRightBreastBIRADS = 0;
                        strAfter = "右乳未设置分级";
                    }
                    else
                    {
                        strAfter = string.Format("判断右乳 BI-RADS {0}级", HandSetRightBreastBIRADS);
                    }

                    // Grading only one breast by hand is refused. If the left is graded and the
                    // right is not, the right is reported missing, and the reverse. When both are
                    // 0, the code falls through and uses the automatic grades.
                    if (HandSetLeftBreastBIRADS > 0 && HandSetRightBreastBIRADS == 0)
                    {
                        MessageBox.Show(strAfter + ", 请设置");
                        return;
                    }
                    else if (HandSetLeftBreastBIRADS == 0 && HandSetRightBreastBIRADS > 0)
                    {
                        MessageBox.Show(strBefore + ", 请设置");
                        return;
                    }
                    else
                    {
                        // A prompt is needed only when a hand-set side differs from the automatic
                        // one. With manual 4/3 and automatic 4/2, the right side differs and the
                        // dialog appears. With manual 4/0 this branch is never reached.
                        if ((HandSetLeftBreastBIRADS > 0 && HandSetLeftBreastBIRADS != this.AutoLeftBreastBIRADS) || (HandSetRightBreastBIRADS > 0 && HandSetRightBreastBIRADS != this.AutoRightBreastBIRADS))
                        {
                            // For old-style BI-RADS results, no dialog is shown and the doctor's
                            // grades are taken, as if Yes were chosen.
                            if (this.IsOldBIRADS)
                            {
                                rlt = DialogResult.Yes;
                            }
                            else
                            {
                                rlt = MessageBox.Show(string.Format("医生您 {0}，{1}。小济医生的判断是左乳 BI-RADS {2}级，右乳 BI-RADS{3}级。是否将医生的您的判断作为最终标准。", strBefore, strAfter, this.AutoLeftBreastBIRADS, this.AutoRightBreastBIRADS), "请选择正确的BI-RADS分类", MessageBoxButtons.YesNoCancel);
                            }
                            // A YesNoCancel dialog returns only Yes, No or Cancel. Cancel stops
                            // printing, Yes keeps the hand-set grades and No keeps the automatic
                            // ones. The other cases leave LeftBreastBIRADS and RightBreastBIRADS
                            // unchanged.
                            switch (rlt)
                            {
                                case DialogResult.None:
                                    break;
                                case DialogResult.OK:
                                    break;
                                case DialogResult.Cancel:
                                    return;
                                case DialogResult.Abort:
                                    break;
                                case DialogResult.Retry:
                                    break;
                                case DialogResult.Ignore:
                                    break;
                                case DialogResult.Yes:
                                    LeftBreastBIRADS = HandSetLeftBreastBIRADS;
                                    RightBreastBIRADS = HandSetRightBreastBIRADS;
                                    break;
                                case DialogResult.No:
                                    LeftBreastBIRADS = AutoLeftBreastBIRADS;
                                    RightBreastBIRADS = AutoRightBreastBIRADS;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            LeftBreastBIRADS = AutoLeftBreastBIRADS;
                            RightBreastBIRADS = AutoRightBreastBIRADS;
                        }
                    }

                    #endregion

                    // With a blank ultrasound ID nothing is printed and no message appears,
                    // although the BI-RADS fields above have already been updated.
                    if (m_txtBultraSoundID.Text.Trim() != string.Empty)
                    {
                        // The hospital-specific background image is tried first, then the shared
                        // one. If neither file exists, printing stops with the folder path in the
                        // message.
                        string strBackGroundPath = Application.StartupPath + "//RisImages//" + m_strHospitalID + "AI.png";
                        if (!System.IO.File.Exists(strBackGroundPath))
                        {
                            //如果医院专用的报告单不存在，则使用统一的报告单。
                            strBackGroundPath = Application.StartupPath + "//RisImages//超声检查报告单AI.png";
                            if (!System.IO.File.Exists(strBackGroundPath))
                            {
                                MessageBox.Show("无法打印，超声检查报告单背景图片丢失，路径：" + Application.StartupPath + @"\RisImages");
                                return;
                            }
                        }

                        //报告抓图参数
                        string report_screenshot_switch = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI19", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                        // Only the exact value "1" turns scaling on. A blank or any other value
                        // leaves it off.
                        bool scaled = false;
                        if (!string.IsNullOrWhiteSpace(report_screenshot_switch))
                            scaled = (report_screenshot_switch == "1") ? true : false;
                        // Which list is filled must match the mode, because BeginPrint hands the
                        // same list to the controller by the same m_blnNewPushType test.
                        if (m_blnNewPushType)
                        {
                            SetPrintImageFile(out m_lstPrintImageInfoAI, "AI", scaled);
                        }
                        else
                        {
                            SetPrintImageFile(out m_lstPrintImageAI, "AI", scaled);
                        }
                        blnPrinting = true;
                        // PrintDocument.Print raises BeginPrint, PrintPage and EndPrint on this
                        // thread before it returns. The flag set just before it lets those
                        // handlers run.
                        printDocument_AI.Print();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 打印初始化事件：初始化报告单的打印数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument_AI_BeginPrint(object sender, PrintEventArgs e)
        {
            // Print jobs not started by btn_Ex_Click see blnPrinting false and are not initialised
            // here.
            if (!blnPrinting) return;

            if (m_blnNewPushType)
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthInitialPrintDataAI(m_lstPrintImageInfoAI);
            }
            else
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthInitialPrintDataAI(m_lstPrintImageAI);
            }
        }

        /// <summary>
        /// 打印乳腺看图的报告单，当一页纸不够放的时候，需要将后面图片拿到后面打印报告单。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument_AI_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (!blnPrinting) return;
            // The page is scaled before the controller draws on it. The new push mode uses the
            // dynamic-page drawing routine, and the older mode uses the fixed one.
            clsApplyReportPrintBase.m_mthScalePrintPage(e);
            if (m_blnNewPushType)
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthPrintPageAI_DynamicPages(e);
            }
            else
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthPrintPageAI(e);
            }
        }
        private void printDocument_AI_EndPrint(object sender, PrintEventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthEndPrint();
            blnPrinting = false;
        }

        #region 超声图像浏览 JPG
        /// <summary>
        /// 保存超声图像
        /// </summary>
        /// <param name="p_strSaveImagePath"></param>
        private void ctl_ViewBox_SaveOriginalImage(string p_strSaveImagePath)
        {
            // blnIsDownLoadImage becomes true only when the active image names a file missing on
            // disk. Only then does the archive branch below run. Every exception in the method is
            // logged and not rethrown.
            bool blnIsDownLoadImage = false;
            bool blnShouldDownLoadZipFile = true;
            frmTipsForm objTipsForm = null;
            clsLogText objLog = new clsLogText();
            string fileServiceAddress = null;
            try
            {
                // The file service client is built only to read its endpoint host and port into
                // fileServiceAddress.
                if (_activatedImageInfo != null && !string.IsNullOrWhiteSpace(_activatedImageInfo.m_strFileName))
                {
                    if (!File.Exists(_activatedImageInfo.m_strFileName))
                    {
                        //获取文件服务器的地址
                        blnIsDownLoadImage = true;
                        FileServiceClient objService = new jalmeBex.Ris.Opr.US_AI.Gui.FileManager.FileServiceClient();
                        fileServiceAddress = "http://" + objService.Endpoint.Address.Uri.Authority + "/";
                    }
                }

                if (_activatedImageInfo != null && blnIsDownLoadImage && blnShouldDownLoadZipFile)
                {
                    // A missing image with no server-relative path cannot be recovered, so the
                    // user is told and nothing is saved.
                    if (string.IsNullOrEmpty(_activatedImageInfo.m_strFileServerRelativePath))
                    {
                        MessageBox.Show("服务器中未找到改文件！");
                        return;
                    }
                    else
                    {
                        #region

                        string strRebuildFileName = "";
                        string strZipPath = "";
                        string strUnZipPath = "";
                        // The false flag means that only an archive folder found after a prefix in
                        // the name is remapped under the startup folder. The image record is
                        // pointed at the rebuilt local path, so later code opens that file.
                        m_mthRebuildPath(_activatedImageInfo.m_strFileName, false, out strRebuildFileName, out strZipPath, out strUnZipPath);

                        if (!string.IsNullOrEmpty(strRebuildFileName))
                        {
                            _activatedImageInfo.m_strFileName = strRebuildFileName;
                        }
                        #endregion

                        try
                        {
                            // A zip already on disk means the local archive copy is used and no
                            // download is started.
                            if (File.Exists(strZipPath))
                            {
                                blnShouldDownLoadZipFile = false;
                            }

                            if (blnShouldDownLoadZipFile)
                            {
                                //切换图片时不自动下载
                                objTipsForm = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            objLog.LogError(string.Format(@"[DownloadZipError][Exception:{0}][ReportID:{1}][Path:{2}]", ex.Message, _activatedImageInfo.m_strReportID, strRebuildFileName));
                        }

                        // The local zip is unpacked only when it exists and the rebuilt image is
                        // still missing. IsFileCanUse must also report the zip usable, otherwise
                        // nothing is unpacked and the Bitmap load below may fail and be logged.
                        if (File.Exists(strZipPath) && !File.Exists(strRebuildFileName))
                        {
                            objTipsForm = new frmTipsForm("");
                            try
                            {
                                // judge the file can be used or not.
                                if (clsCtlBultrasoundWorkStation_AI.IsFileCanUse(strZipPath))
                                {
                                    ZipHelper.UnZip(strZipPath, strUnZipPath, "", true);
                                }
                            }
                            catch (Exception ex)
                            {
                                objLog.LogError(string.Format(@"[UnZipError][Exception:{0}][ReportID:{1}][Path:{2}]", ex.Message, _activatedImageInfo.m_strReportID, strRebuildFileName));
                                // On an unzip failure, both the zip and the image file are
                                // deleted, so the next attempt starts clean. A failure while
                                // deleting is logged separately.
                                try
                                {
                                    //删除异常的备份文件。
                                    File.Delete(strZipPath);
                                    File.Delete(_activatedImageInfo.m_strFileName);
                                }
                                catch (Exception exInner)
                                {
                                    objLog.LogError(exInner.ToString());
                                }
                                return;
                            }
                        }
                    }
                }

                if (_activatedImageInfo != null)
                {
                    // The Bitmap is disposed when the block ends, so the source file is not left
                    // locked.
                    using (Bitmap img = new Bitmap(_activatedImageInfo.m_strFileName))
                    {
                        // The source file's extension replaces the one in the chosen save path. A
                        // source "a.jpg" with save path "C:\x\img.bmp" writes "C:\x\img.jpg". A
                        // save path without a dot becomes just the extension text.
                        string extension = _activatedImageInfo.m_strFileName.Substring(_activatedImageInfo.m_strFileName.LastIndexOf(".") + 1, _activatedImageInfo.m_strFileName.Length - _activatedImageInfo.m_strFileName.LastIndexOf(".") - 1);
                        p_strSaveImagePath = p_strSaveImagePath.Substring(0, p_strSaveImagePath.LastIndexOf(".") + 1) + extension;
                        img.Save(p_strSaveImagePath);
                    }
                }
            }
            catch (Exception ex)
            {
                objLog.LogError(ex.ToString());
            }
        }
        #endregion

        #region 重新构建zip文件与解压路径 JPG
        /// <summary>
        /// 重新构建zip文件与解压路径
        /// </summary>
        /// <param name="p_strFileName"></param>
        /// <param name="blnIsStartwithDcmImageArchive"></param>
        /// <param name="p_strRebuildFileName"></param>
        /// <param name="p_strZipPath"></param>
        /// <param name="p_strUnZipPath"></param>
        private void m_mthRebuildPath(string p_strFileName, bool blnIsStartwithDcmImageArchive, out string p_strRebuildFileName, out string p_strZipPath, out string p_strUnZipPath)
        {
            // All three outputs start empty, and each branch below overwrites them. The caller
            // treats an empty rebuilt name as "keep the old name".
            p_strRebuildFileName = "";
            p_strZipPath = "";
            p_strUnZipPath = "";
            bool blnIsRepath = false;
            // The path is split on m_strDefaultArchiveFolder and empty pieces are dropped. For a
            // name like prefix + folder + "\p1\a.jpg", piece 1 is "\p1\a.jpg", so the rebuilt file
            // is StartupPath\ + folder + "\p1\a.jpg". The zip is that path plus ".zip", and the
            // unzip folder is StartupPath\ + folder + "\p1\".
            if (!string.IsNullOrEmpty(p_strFileName) && p_strFileName.Contains(m_strDefaultArchiveFolder))
            {
                string[] arrFilePath = p_strFileName.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                // At least two pieces are needed, which means some text must come before the
                // archive folder. A name that starts with the folder yields a single piece,
                // because the empty leading part is removed.
                if (arrFilePath != null && arrFilePath.Length > 1)
                {
                    #region
                    blnIsRepath = true;
                    p_strRebuildFileName = string.Format(@"{0}\{1}{2}", Application.StartupPath, m_strDefaultArchiveFolder, arrFilePath[1].ToString().Trim());
                    p_strZipPath = string.Format(@"{0}.zip", p_strRebuildFileName, arrFilePath[1].ToString().Trim());
                    p_strUnZipPath = p_strRebuildFileName.Substring(0, p_strRebuildFileName.LastIndexOf(@"\") + 1);
                    #endregion
                }

                // When the flag is set, piece 0 is used instead and this branch overrides any
                // result from the branch above. For a name starting with the folder, piece 0 is
                // the tail after it.
                if (blnIsStartwithDcmImageArchive)
                {
                    #region 检查归档
                    blnIsRepath = true;
                    p_strRebuildFileName = string.Format(@"{0}\{1}{2}", Application.StartupPath, m_strDefaultArchiveFolder, arrFilePath[0].ToString().Trim());
                    p_strZipPath = string.Format(@"{0}.zip", p_strRebuildFileName, arrFilePath[0].ToString().Trim());
                    p_strUnZipPath = p_strRebuildFileName.Substring(0, p_strRebuildFileName.LastIndexOf(@"\") + 1);
                    #endregion
                }
            }

            // Names without the archive folder keep their own path. The zip is the same name plus
            // ".zip", and the unzip folder is the name's directory with its trailing backslash.
            if (!blnIsRepath)
            {
                p_strRebuildFileName = p_strFileName;
                p_strZipPath = string.Format(@"{0}.zip", p_strFileName);
                p_strUnZipPath = p_strFileName.Substring(0, p_strFileName.LastIndexOf(@"\") + 1);
            }
        }

        /// <summary>
        /// 打开病历编辑窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OpenDependForm_Click(object sender, EventArgs e)
        {
            // Both the patient ID and the hospital ID must be non-blank. The patient ID fills the
            // first and third string arguments of frmOpenForm.
            if (m_strPatientID != null && !string.IsNullOrWhiteSpace(m_strPatientID) && m_strHospitalID != null && !string.IsNullOrWhiteSpace(m_strHospitalID))
            {
                frmOpenForm frmEmrEditor = new frmOpenForm(m_strPatientID, m_strHospitalID, m_strPatientID, null);
                frmEmrEditor.ShowDialog();
            }
        }
        /// <summary>
        /// 打开登记窗体
        /// </summary>
        public void m_mthOpenRegistrationForm()
        {
            // A null hospital ID falls back to the global hospital setting and is stored back into
            // the field. That ID then fills all three string arguments.
            if (m_strHospitalID == null)
                m_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            frmOpenForm frmEmrEditor = new frmOpenForm(m_strHospitalID, m_strHospitalID, m_strHospitalID, null);
            frmEmrEditor.ShowDialog();
        }

        private void m_txtAge_Leave(object sender, EventArgs e)
        {
            // A non-blank age reuses the birth-date Leave handler with null sender and arguments,
            // so that handler must not rely on either.
            if (!string.IsNullOrWhiteSpace(m_txtAge.Text.Trim()))
            {
                m_dtpBirth_Leave(null, null);
            }
        }
        // 2013-10-31添加
        /// <summary>
        /// 计算文本长度，非ASCII字符按两个字符计算
        /// </summary>
        public int m_mthGetStringLength(string p_strMessage)
        {
            // The result counts width units: each non-ASCII character counts as 2 and each ASCII
            // character as 1. "ab中" gives 4, and a null or blank message gives 0.
            int iLength = 0;
            ASCIIEncoding Asciiencoding = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(p_strMessage))
                {
                    Asciiencoding = new ASCIIEncoding();
                    // ASCIIEncoding writes byte 63, the question mark, for every character outside
                    // ASCII. The loop adds an extra unit for each such byte, so a typed "?" also
                    // counts as 2.
                    byte[] ByteNo = Asciiencoding.GetBytes(p_strMessage);
                    if (ByteNo != null && ByteNo.Length > 0)
                    {
                        foreach (byte bl in ByteNo)
                        {
                            if (bl == 63)
                            {
                                iLength = iLength + 1;
                            }
                            iLength = iLength + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
            finally
            {
                if (Asciiencoding != null)
                {
                    Asciiencoding = null;
                }
            }
            return iLength;
        }

        // 2013-10-31添加
        private void m_txtAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (m_txtAddress != null)
                {
                    // The limit is checked on the text before the key is added, so backspace (8)
                    // and Enter (13) always pass. With 49 units present, one more Chinese
                    // character is still accepted and gives 51. The limit of 50 equals 25 Chinese
                    // characters.
                    if (m_mthGetStringLength(m_txtAddress.Text) >= 50 && e.KeyChar != 8 && e.KeyChar != 13)
                    {
                        e.Handled = true;
                        MessageBox.Show("输入地址已经达到限制长度，请确认！");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        #endregion
        // 2013-11-1添加
        private void m_dtpBirth_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DateTime serverTime = m_datCurrentDate;
                // Setting Value inside this handler raises ValueChanged again. The server time
                // written back passes both checks, so the second call changes nothing and the loop
                // stops.
                if (m_dtpBirth.Value != DateTime.MaxValue && m_dtpBirth.Value != DateTime.MinValue)
                {
                    // A birth date exactly 150 years before server time is already rejected,
                    // because the comparison uses >=.
                    if (serverTime.AddYears(-150) >= m_dtpBirth.Value)
                    {
                        m_dtpBirth.Value = serverTime;
                        MessageBox.Show("输入的出生日期距今超过了150年了，请确认！");
                    }
                    else if (m_dtpBirth.Value > serverTime)
                    {
                        m_dtpBirth.Value = serverTime;
                        MessageBox.Show("输入的出生日期不可以是今天之后，请确认！");
                    }
                }
                else
                {
                    // A DateTimePicker holding DateTime.MaxValue or MinValue is reset to server
                    // time without a message.
                    m_dtpBirth.Value = serverTime;
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        // 2013-11-1添加
        private void m_txtBinTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (m_txtBinTime != null)
                {
                    // Only characters that Char.IsNumber accepts, plus backspace and Enter, can be
                    // typed. Paste is not filtered by KeyPress.
                    if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != 13)
                    {
                        e.Handled = true;
                        m_mthSetTips(m_txtBinTime, "住院次数无效[只能是数字],请确认.");
                    }
                    else if (m_mthGetStringLength(m_txtBinTime.Text) >= 3 && e.KeyChar != 8 && e.KeyChar != 13)
                    {
                        e.Handled = true;
                        m_mthSetTips(m_txtBinTime, "住院次数无效[最大3次],请确认.");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 床号输入框的限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtBedNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (m_txtBedNO != null)
                {
                    // The bed number is capped at 7 width units, which means 7 ASCII characters or
                    // 3 Chinese characters plus one ASCII character.
                    if (m_mthGetStringLength(m_txtBedNO.Text) >= 7 && e.KeyChar != 8 && e.KeyChar != 13)
                    {
                        e.Handled = true;
                        m_mthSetTips(m_txtBedNO, "住院床号已经达到限制长度,请确认.");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        // 2013-11-1添加
        private void m_txtTel_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (m_txtTel != null)
                {
                    if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != 13)
                    {
                        e.Handled = true;
                        m_mthSetTips(m_txtTel, "手机号无效[只能是数字],请确认.");
                    }
                    else if (m_mthGetStringLength(m_txtTel.Text) >= 11 && e.KeyChar != 8 && e.KeyChar != 13)
                    {
                        e.Handled = true;
                        m_mthSetTips(m_txtTel, "手机号无效[长度限制11位],请确认.");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        // 2013-11-1添加
        private void m_txtAge_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (m_txtAge != null)
                {
                    // The minus sign is always swallowed, even below the length limit, and no
                    // message is shown for it.
                    if (e.KeyChar == '-')
                    {
                        e.Handled = true;
                    }
                    else if (m_mthGetStringLength(m_txtAge.Text) >= 15 && e.KeyChar != 8 && e.KeyChar != 13)
                    {
                        e.Handled = true;
                        MessageBox.Show("输入年龄已经达到限制长度，请确认！");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }

        // 2013-10-10添加
        /// <summary>
        /// 发送图像到报告界面.
        /// </summary>
        /// <param name="p_objInfo"></param>
        public void m_mthSendToReport(object p_objInfo)
        {
            try
            {
                // Objects other than clsRISImageInfo are ignored. The BI-RADS and print-image
                // settings are initialised before the image goes to the controller.
                if (p_objInfo != null && p_objInfo is clsRISImageInfo)
                {
                    InitializeBiradsAndPrintImageSetting();
                    clsRISImageInfo objInfo = p_objInfo as clsRISImageInfo;
                    ((clsCtlBultrasoundWorkStation_AI)objController).m_mthSendImageToReport(objInfo);
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// 打印作业
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// 结束打印作业
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// 打印作业
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The scaling call sits outside the try block, so an exception from it is not caught
            // here. Only controller drawing errors are logged.
            clsApplyReportPrintBase.m_mthScalePrintPage(e);
            try
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthBUltraSoundReportPrintPage(e);
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        // 2013-12-3添加
        #region 乳腺超声设备有效区域的设定
        private void mthGetAIEquipmentInfo()
        {
            // Equipment is loaded only when nothing is selected and no earlier query succeeded. A
            // null result leaves m_isQueryed false, while an empty list still clears the combo box
            // and sets the flag.
            if (m_cboImageRegion.SelectedIndex == -1 && m_isQueryed == false)
            {
                List<clsAIEquipmentInfo> m_equipment;
                clsAIEquipmentManager.m_lngGetAIEquipmentInfo(out m_equipment);
                if (m_equipment != null)
                {
                    m_lstEquipmant = m_equipment;
                    m_cboImageRegion.Items.Clear();
                    // Combo entries are added in list order, so a combo index is also the index
                    // into m_lstEquipmant. The selection handler relies on this.
                    for (int i = 0; i < m_lstEquipmant.Count; i++)
                    {
                        clsAIEquipmentInfo item = m_lstEquipmant[i];
                        string strString = item.m_strEqName;
                        m_cboImageRegion.Items.Add(strString);
                    }
                    m_isQueryed = true;
                }
            }
        }
        private void mthGetAIEquipmentUsed()
        {
            if (m_cboImageRegion.SelectedIndex == -1 && m_isQueryed == false)
            {
                List<clsAIEquipmentInfo> m_equipment;
                clsAIEquipmentManager.m_lngGetAIEquipmentUsed(out m_equipment);
                // An empty result leaves m_isQueryed false, so the next hover queries again. Blank
                // display names are kept as empty entries, so combo indexes line up with
                // m_lstEquipmant.
                if (m_equipment != null && m_equipment.Count > 0)
                {
                    m_lstEquipmant = m_equipment;
                    m_cboImageRegion.Items.Clear();
                    for (int i = 0; i < m_lstEquipmant.Count; i++)
                    {
                        clsAIEquipmentInfo item = m_lstEquipmant[i];
                        string strString = item.m_strDisplayName;
                        m_cboImageRegion.Items.Add(strString ?? string.Empty);
                    }
                    m_isQueryed = true;
                }
            }
        }
        #region BU
        /// <summary>
        /// 查询BU设备
        /// </summary>
        private void m_mthQueryBUDeviceValidRegion()
        {
            try
            {
                // The four lists are nulled first, so a failed lookup leaves no stale entries from
                // an earlier query.
                m_BUInfo.BU_lstID = null;
                m_BUInfo.BU_lstImageLevel = null;
                m_BUInfo.BU_lstValidRect = null;
                m_BUInfo.BU_lstDeviceName = null;
                clsImageFileManager.m_lngGetBUImageValidRegion(out m_BUInfo.BU_lstID, out m_BUInfo.BU_lstImageLevel, out m_BUInfo.BU_lstValidRect, out m_BUInfo.BU_lstDeviceName);
                if (m_BUInfo.BU_lstDeviceName != null)
                {
                    m_isQueryed = true;
                    m_cboImageRegion.Items.Clear();
                    int capacity = m_BUInfo.BU_lstValidRect.Count;
                    m_BUInfo.BU_dicDeviceRegion = new Dictionary<string, string>(capacity);
                    int IdCapacity = m_BUInfo.BU_lstID.Count;
                    m_BUInfo.BU_dicDeviceID = new Dictionary<string, int>(IdCapacity);

                    int i = 0;
                    int count = m_BUInfo.BU_lstDeviceName.Count;
                    // The combo box and both maps are filled only when the name, region and ID
                    // lists are the same length. A duplicate device name makes Dictionary.Add
                    // throw, which is logged and leaves the combo box partly filled.
                    if (capacity == count && count == IdCapacity)
                    {
                        for (i = 0; i < count; i++)
                        {
                            string strName = m_BUInfo.BU_lstDeviceName[i];
                            m_cboImageRegion.Items.Add(strName);
                            string strRegion = m_BUInfo.BU_lstValidRect[i];
                            m_BUInfo.BU_dicDeviceRegion.Add(strName, strRegion);

                            int intId = m_BUInfo.BU_lstID[i];
                            m_BUInfo.BU_dicDeviceID.Add(strName, intId);
                        }

                        int SelectedID = 0;
                        // The stored selected ID is matched against the ID list, and the first
                        // match selects the same index in the combo box. Setting SelectedIndex
                        // raises the selection handler, which reads m_lstEquipmant at that index.
                        // If no ID matches, nothing is selected and BU_SelectedID is unchanged.
                        clsImageFileManager.m_lngGetSelectedFlags(out SelectedID);
                        for (int j = 0; j < IdCapacity; j++)
                        {
                            int strId = m_BUInfo.BU_lstID[j];
                            if (SelectedID == strId)
                            {
                                m_BUInfo.BU_SelectedID = SelectedID;
                                m_cboImageRegion.SelectedIndex = j;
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
        #endregion
        // 2013-12-4，添加
        /// <summary>
        /// 鼠标进入设备类型框，出现提示信息.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cboImageRegion_MouseEnter(object sender, EventArgs e)
        {
            // A new ToolTip is created on every hover. Hovering is also what triggers the first
            // load of the used-equipment list.
            ToolTip tipInfo = new ToolTip();
            tipInfo.ShowAlways = true;
            tipInfo.SetToolTip(m_cboImageRegion, "请选择B超仪器");
            if (m_isQueryed == false)
            {
                mthGetAIEquipmentUsed();
            }
        }
        /// <summary>
        /// 设备改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cboImageRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selection = m_cboImageRegion.SelectedIndex;
            if (selection != -1)
            {
                // m_lstEquipmant must hold at least one entry when an item is selected.
                // Out-of-range indexes are clamped to the last entry, so index 5 with three
                // devices uses entry 2.
                int max = m_lstEquipmant.Count - 1;
                selection = selection >= max ? max : selection;
                // The selection is written to static state on clsAIEquipmentManager and
                // clsImageFileManager. That state includes the pixel-to-millimetre factor and
                // valid region, so code reading those classes sees the newly chosen device. The
                // factor is also kept as a float in m_flEquivalent.
                clsAIEquipmentManager.SelectedEquipment = m_lstEquipmant[selection];
                clsImageFileManager.SelectedEquivalent = clsAIEquipmentManager.SelectedEquipment.m_flPixcel2mm;
                m_flEquivalent = (float)clsImageFileManager.SelectedEquivalent;
                clsImageFileManager.CurrentImageValidRegion = clsAIEquipmentManager.SelectedEquipment.m_strValidRect;
                if (m_blnIsAllowTag)
                {
                    MessageTip.ShowWarning("选择: " + clsAIEquipmentManager.SelectedEquipment.m_strDisplayName + ",\n"
                        + String.Format("像素到毫米转换系数：{0},\n", clsImageFileManager.SelectedEquivalent)
                        + "有效区域: " + clsAIEquipmentManager.SelectedEquipment.m_strValidRect + ",\n"
                        + "设备摆放位置：" + clsAIEquipmentManager.SelectedEquipment.m_strPhyLocation);

                    // In tag mode with the new push type, the current report images are sent to
                    // the controller again, so they reflect the new device settings.
                    if (m_blnNewPushType)
                    {
                        clsCtlBultrasoundWorkStation_AI objCtl = (clsCtlBultrasoundWorkStation_AI)objController;
                        objCtl.m_mthSendImageToReportNew(m_lstReportImageInfo, false);
                    }
                }
            }
        }
        #endregion
        #region 添加复选框控件的提示
        /// <summary>
        /// 添加复选框控件的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_cls1_MouseEnter(object sender, EventArgs e)
        {
            // Each checkbox hover builds a fresh ToolTip with its fixed text. The numbers 1 to 6
            // used in GetCheckBoxsState follow the order of these checkboxes.
            ToolTip tipInfo = new ToolTip();
            tipInfo.ShowAlways = true;
            tipInfo.SetToolTip(checkBox_cls1, "勾选关注细分类：恶性肿块");
        }

        /// <summary>
        /// 添加复选框控件的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_cls2_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tipInfo = new ToolTip();
            tipInfo.ShowAlways = true;
            tipInfo.SetToolTip(checkBox_cls2, "勾选关注细分类：淋巴结");
        }

        /// <summary>
        /// 添加复选框控件的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_cls3_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tipInfo = new ToolTip();
            tipInfo.ShowAlways = true;
            tipInfo.SetToolTip(checkBox_cls3, "勾选关注细分类：肿块");
        }

        /// <summary>
        /// 添加复选框控件的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_cls4_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tipInfo = new ToolTip();
            tipInfo.ShowAlways = true;
            tipInfo.SetToolTip(checkBox_cls4, "勾选关注细分类：囊肿");
        }

        /// <summary>
        /// 添加复选框控件的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_cls5_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tipInfo = new ToolTip();
            tipInfo.ShowAlways = true;
            tipInfo.SetToolTip(checkBox_cls5, "勾选关注细分类：结节");
        }

        /// <summary>
        /// 添加复选框控件的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_cls6_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tipInfo = new ToolTip();
            tipInfo.ShowAlways = true;
            tipInfo.SetToolTip(checkBox_cls6, "勾选关注细分类：增生");
        }

        /// <summary>
        /// 添加复选框控件的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_switch_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tipInfo = new ToolTip();
            tipInfo.ShowAlways = true;
            tipInfo.SetToolTip(checkBox_switch, "勾选显示病灶类型名");
        }
        #endregion

        #region 添加读取复选框状态的方法 判断要显示的对象
        /// <summary>
        /// 添加读取复选框状态的方法
        /// </summary>
        /// <param name="iFlag"></param>
        /// <param name="detailsStr"></param>
        /// <param name="filterStr"></param>
        public void GetCheckBoxsState(ref int iFlag, ref string detailsStr, ref string filterStr)
        {
            //开关控件
            int iSwichFlag = 0;
            // The flag is 1 when the switch checkbox is checked and 0 otherwise. The incoming ref
            // values are always overwritten, never combined.
            if (checkBox_switch.Checked)
                iSwichFlag = 1;

            iFlag = iSwichFlag;
            //子类
            string detailsMsg = "";
            // Checked sub-classes are joined in fixed order 1 to 6. With boxes 1 and 4 checked the
            // result is "1,4", and with none checked it is an empty string.
            if (checkBox_cls1.Checked)
                detailsMsg += "1,";
            if (checkBox_cls2.Checked)
                detailsMsg += "2,";
            if (checkBox_cls3.Checked)
                detailsMsg += "3,";
            if (checkBox_cls4.Checked)
                detailsMsg += "4,";
            if (checkBox_cls5.Checked)
                detailsMsg += "5,";
            if (checkBox_cls6.Checked)
                detailsMsg += "6,";
            detailsMsg = detailsMsg.TrimEnd(',');
            detailsStr = detailsMsg;
            //过滤器
            string filterMsg = "";
            // Filters are joined in the order Breast, Color, Double. Checking Breast and Double
            // gives "Breast,Double", and the trailing comma is trimmed.
            if (ckb_Breast.Checked)
                filterMsg += "Breast,";
            if (ckb_Color.Checked)
                filterMsg += "Color,";
            if (ckb_Double.Checked)
                filterMsg += "Double,";

            filterMsg = filterMsg.TrimEnd(',');
            filterStr = filterMsg;
        }
        #endregion

        #endregion
    }
}
