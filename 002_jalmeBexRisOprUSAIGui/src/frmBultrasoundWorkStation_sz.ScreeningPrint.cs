/*
 * Prints a screening report for the selected patient and manages the data that print needs. The
 * print button checks the patient, the tab page, the printers, the saved report image and the
 * waiting period. It then gathers the images to print, settles the left and right BI-RADS values
 * and calls printDocument_Screening.Print(). That call's BeginPrint, PrintPage and EndPrint
 * handlers hand the gathered lists to the controller. Manual BI-RADS combo boxes write to the
 * database and its history, using a click flag to tell user picks from programmatic changes.
 * Helpers download files over HTTP, report drive sizes and build a print list from checked,
 * quadrant or healthy images.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Net;

using jalmeBex.Base.Control;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Global.Info;
using jalmeBex.Pub.Utility;

using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui.Controller;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        /// <summary>
        /// 请求下载文件。
        /// </summary>
        private bool ExecuteDownLoad(string p_strSrcPath, string p_strDstPath)
        {
            // Starts as success; only the catch block turns it to false, so the caller learns of
            // any failure in request, response, file creation or copy.
            bool blnRet = true;
            try
            {
                // A synchronous HTTP GET: GetResponse blocks the calling thread until headers
                // arrive.
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(p_strSrcPath);
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                // ContentLength is used only for the progress percentage below.
                long totalLength = webResponse.ContentLength;//文件总长度   
                Stream stream = webResponse.GetResponseStream();
                // FileMode.Create overwrites an existing file at the destination, or creates it.
                Stream fileStream = new FileStream(p_strDstPath, System.IO.FileMode.Create);
                long totalRecved = 0;
                byte[] buffer = new byte[1024];
                float percentage = 0;
                // Reads are primed before the loop so that a zero-byte read (end of stream) ends
                // copying at once, even for an empty body.
                int size = stream.Read(buffer, 0, buffer.Length);
                while (size > 0)
                {
                    // Keeps a running byte count; for example, three reads of 1024, 1024 and 300
                    // bytes give 2348.
                    totalRecved = size + totalRecved;
                    fileStream.Write(buffer, 0, size);
                    size = stream.Read(buffer, 0, buffer.Length);
                    // Progress is recomputed after each write but is not returned or shown by this
                    // method.
                    percentage = (float)totalRecved / (float)totalLength * 100;
                }
                // The file and response streams are closed only when copying completes.
                fileStream.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                // Any exception is written to the text log instead of reaching the caller.
                clsLogText ObjLog = new clsLogText();
                ObjLog.LogError(ex.ToString());
                // Failure is reported only through the false return value.
                blnRet = false;
            }
            return blnRet;
        }

        /// <summary>
        /// 利用线程下载文件
        /// </summary>
        /// <param name="p_objParams">源路径#目标路径</param>
        private void ExecuteDownLoadEx(object p_objParams)
        {
            // Takes a single object so it fits a thread start routine that passes one parameter;
            // it has no return value, so failures show up only in the log.
            try
            {
                // The parameter must be a string of the form source#destination; anything else
                // makes the cast give null and the Split throw, which the catch logs.
                string strDownLoadParams = p_objParams as string;
                // RemoveEmptyEntries drops empty parts, so "a##b" still gives two entries; a
                // string with no '#' gives one entry, and index 1 then throws and is logged.
                string[] strDownLoadParam = strDownLoadParams.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                string p_strSrcPath = strDownLoadParam[0];
                string p_strDstPath = strDownLoadParam[1];
                // From here on the download matches ExecuteDownLoad: a blocking GET copied in
                // 1024-byte chunks into a file that is created or overwritten.
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(p_strSrcPath);
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                long totalLength = webResponse.ContentLength;//文件总长度   
                Stream stream = webResponse.GetResponseStream();
                Stream fileStream = new FileStream(p_strDstPath, System.IO.FileMode.Create);
                long totalRecved = 0;
                byte[] buffer = new byte[1024];
                float percentage = 0;
                // The first read happens before the loop so that an empty body writes nothing.
                int size = stream.Read(buffer, 0, buffer.Length);
                while (size > 0)
                {
                    totalRecved = size + totalRecved;
                    fileStream.Write(buffer, 0, size);
                    size = stream.Read(buffer, 0, buffer.Length);
                    percentage = (float)totalRecved / (float)totalLength * 100;
                }
                // Streams are closed only on the success path.
                fileStream.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the thread ends quietly.
                clsLogText ObjLog = new clsLogText();
                ObjLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Runs each guard in order and stops at the first that fails, usually with a message. Only
        /// when all pass does it gather images, settle BI-RADS values and start the print job.
        /// </summary>
        private void btn_ScreeningPrint_Click(object sender, EventArgs e)
        {
            // When this status check returns true, the click does nothing more.
            if (JudgingAnalysisStatus("btn_Ex_Click")) return;
            // A patient must be selected, because its Tag supplies the report used below.
            if (m_objCurrentItem == null)
            {
                UCMessageBoxEx.Show("请先选择患者，再打印报告", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // Printing is only allowed while the tab at index 2 of m_ctcMain is showing.
            if (m_ctcMain.SelectedIndex != 2)
            {
                UCMessageBoxEx.Show("请先切换到人员资料页，生成好报告图后，再打印报告", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // Two WMI queries: one lists installed printers, the other printer configurations.
            ManagementObjectSearcher localPrinter = new ManagementObjectSearcher("Select * From Win32_Printer");
            ManagementObjectSearcher defaultPrinter = new ManagementObjectSearcher("Select * From Win32_PrinterConfiguration");

            // Get() runs each query; if either returns no instances, printing stops.
            if (localPrinter.Get().Count == 0 || defaultPrinter.Get().Count == 0)
            {
                UCMessageBoxEx.Show("请设置默认打印机，再打印报告", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // Under the new push type, unsaved report images block printing, but only when the
            // list actually holds images.
            if (m_blnNewPushType && !m_blnReportImageSaved && m_lstReportImageInfo.Count > 0)
            {                
                UCMessageBoxEx.Show("请先保存报告图，再打印报告", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            #region 检查当天日期与报告日期间隔(非立即出报告模式下)
            // The waiting-period check is skipped when m_blnCalcRpt is true.
            if (!m_blnCalcRpt)
            {
                //挑选照片时间与报告时间间隔
                DateTime datRptDate = m_dtpReportDate.Value;
                // The current date comes from the form field m_datCurrentDate, not from the system
                // clock at this point.
                DateTime datCurDate = this.m_datCurrentDate;
                TimeSpan TimeSpanPrintRpt = datCurDate.Subtract(datRptDate);
                // TimeSpan.Days counts whole days and drops the rest, so a gap of 1 day 23 hours
                // counts as 1.
                int intDaysElapsed = TimeSpanPrintRpt.Days;

                #region 增加判断是否为周末
                bool isWeekend = false;
                int day_span = 0;

                // strAI12 holds the base waiting days; if it is blank, day_span stays 0 and the
                // check always passes.
                if (!string.IsNullOrWhiteSpace(strAI12))
                {
                    // int.Parse throws on text that is not a whole number, and nothing here
                    // catches it.
                    day_span = int.Parse(strAI12);
                    // When m_blnIsAllowTag is set, the wait is cleared to 0.
                    if (m_blnIsAllowTag) day_span = 0;
                    if (day_span > 0)
                    {
                        // Days are added by the report date's weekday. Example: base 2 on a
                        // Wednesday gives 4, so printing on Friday (2 elapsed) is refused; on a
                        // Saturday base 2 gives 3.
                        switch (datRptDate.DayOfWeek)
                        {
                            // Wednesday, Thursday and Friday fall through to one branch that adds
                            // two days.
                            case DayOfWeek.Wednesday:
                            case DayOfWeek.Thursday:
                            case DayOfWeek.Friday:
                                {
                                    day_span = day_span + 2;
                                    isWeekend = true;
                                }
                                break;
                            // Saturday adds a single day; every other weekday adds nothing.
                            case DayOfWeek.Saturday:
                                {
                                    day_span = day_span + 1;
                                    isWeekend = true;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }

                #endregion
                
                // A zero wait always lets printing go ahead because intDaysElapsed is never below zero when the
                // current date is on or after the report date.
                if(intDaysElapsed < day_span)
                {
                    // The message notes when weekend days were added to the total.
                    string strWeekend = isWeekend ? " (已加周末)" : "";
                    string strMsg = $"设定查报告等待总天数是 {day_span} 天{strWeekend}，尚未到时间，请等待！";
                    // The text is also kept in m_strRptTips, not just shown in the box.
                    m_strRptTips = $"检查日期是 {datRptDate.ToShortDateString()}, 当前日期是 {datCurDate.ToShortDateString()}, 时间间隔 {intDaysElapsed} 天。{strMsg}";
                    MessageBox.Show(m_strRptTips, "温馨提示");
                    return;
                }
            }
            #endregion

            // Clears the previous job's path list before new images are gathered.
            m_lstPrintImage.Clear();

            List<string> strImageFilePath = new List<string>();
            List<clsRISImageInfo> objImageInfos = new List<clsRISImageInfo>();
            int intCount = 0;
            // Collects the images whose print check box is ticked in the first panel. Every
            // control is expected to be a clsUcl_ImageSelect, because a null from the 'as' cast
            // would throw on the next line.
            foreach (object objControl in flowLayoutPanel1.Controls)
            {
                clsUcl_ImageSelect ucl = objControl as clsUcl_ImageSelect;
                // Only ticked images go on; the path list and the info list grow together, so they
                // stay index-aligned.
                bool blnIsSelected = ucl.m_cboPrint.Checked;
                if (!blnIsSelected) continue;
                clsRISImageInfo objImage = ucl.CurrentVO as clsRISImageInfo;
                string strImageFilePath_preview = objImage.m_strFileName;

                strImageFilePath.Add(strImageFilePath_preview);
                objImageInfos.Add(objImage);
                intCount++;
            }
            // The second panel is scanned the same way, so its images follow those of the first
            // panel in the print order.
            foreach (object objControl in flowLayoutPanel2.Controls)
            {
                clsUcl_ImageSelect ucl = objControl as clsUcl_ImageSelect;
                bool blnIsSelected = ucl.m_cboPrint.Checked;
                if (!blnIsSelected) continue;
                clsRISImageInfo objImage = ucl.CurrentVO as clsRISImageInfo;
                string strImageFilePath_preview = objImage.m_strFileName;

                strImageFilePath.Add(strImageFilePath_preview);
                objImageInfos.Add(objImage);
                intCount++;
            }

            // The report ID comes from the selected item's report object, or from the text box
            // when the report has none.
            clsUltraSoundReport objReport = m_objCurrentItem.Tag as clsUltraSoundReport;
            string strReportID = "";
            if (!string.IsNullOrWhiteSpace(objReport.m_strReportID))
                strReportID = objReport.m_strReportID;
            else
                strReportID = m_txtReportID.Text.Trim();
            // With no report ID the BI-RADS lookup below cannot work, so printing stops and the
            // patient's name is shown.
            if (string.IsNullOrWhiteSpace(strReportID))
            {
                UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 "+objReport.m_strPatientName + " 后再尝试打印报告", "温馨提示", MessageBoxButtons.OK);
                return;
            } 
            string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;

            // With nothing ticked, the user must have checked at least four images in the quadrant
            // and healthy list views.
            if (intCount == 0)
            {
                //必须从清晰图中挑选4选(这是在未生成报告或生成报告后，没有选择标识图层的情况下处理的)
                List<clsRISImageInfo> objImageInfoNew = new List<clsRISImageInfo>();
                // The shared manual-selection list is rebuilt on each print attempt.
                m_lstManualSelectImage.Clear();
                // A list view item's Index is used straight into m_lstQuadrantImage, so the view
                // and that list must hold the same images in the same order.
                for (int i = 0; i < listView_Quadrant.Items.Count; i++)
                {
                    ListViewItem listItem = listView_Quadrant.Items[i];
                    if (listItem.Checked)
                    {
                        int intIndex = listItem.Index;
                        string strImage = m_lstQuadrantImage[intIndex];
                        m_lstManualSelectImage.Add(strImage);

                        clsRISImageInfo objRISImageInfo = new clsRISImageInfo() { m_strFileName = strImage };
                        objImageInfoNew.Add(objRISImageInfo);
                    }
                }
                // Healthy images are only taken when fewer than four quadrant images were checked.
                if (m_lstManualSelectImage.Count < 4)
                {
                    // Healthy images fill up to exactly four. Example: 2 quadrant plus 3 checked
                    // healthy gives the first 2 healthy, then the loop stops.
                    for (int i = 0; i < listView_Healthy.Items.Count; i++)
                    {
                        ListViewItem listItem = listView_Healthy.Items[i];
                        if (listItem.Checked)
                        {
                            int intIndex = listItem.Index;
                            string strImage = m_lstHealthyImage[intIndex];

                            m_lstManualSelectImage.Add(strImage);
                            clsRISImageInfo objRISImageInfo = new clsRISImageInfo() { m_strFileName = strImage };
                            objImageInfoNew.Add(objRISImageInfo);

                            // The four-image limit is only enforced in this loop; the quadrant
                            // loop above may add more than four.
                            if (m_lstManualSelectImage.Count == 4) break;
                        }
                    }
                    // If both views together give fewer than four, printing is refused and the
                    // count is shown.
                    if (m_lstManualSelectImage.Count < 4)
                    {
                        UCMessageBoxEx.Show($"您选择 {m_lstManualSelectImage.Count} 张 [象限图 / 健康图] 不够 4 张，请确认后再打印", "温馨提示", MessageBoxButtons.OK);
                        return;
                    }
                }

                // The print path list now points at the same list instance as
                // m_lstManualSelectImage, not a copy.
                strImageFilePath = m_lstManualSelectImage;
                // Only file names are set on these new info objects; they are added after any
                // earlier entries.
                objImageInfos.AddRange(objImageInfoNew);
            }

            // When CanCalculateBIRADS is true, the automatic values are recomputed and the combo
            // boxes refreshed before any manual value is read.
            if (CanCalculateBIRADS)
            {
                //取自动计算BI-RADS计算值
                CalculateBIRADS(out LeftBIRADSImagePathStack, out RightBIRADSImagePathStack, out OldBIRADSImagePathStack);
                SetBIRADSComboBox();
            }
            // In manual mode each side starts from the automatic value, and a stored manual value
            // replaces it.
            if (m_blnUseManualBIRADS)
            {
                //取最新手工BI-RADS值
                LeftBreastBIRADS = AutoLeftBreastBIRADS; //默认用非手工计算的值
                RightBreastBIRADS = AutoRightBreastBIRADS;

                int intManual_01 = 0, intManual_02 = 0;
                // Stored values are used only when the lookup returns exactly 1.
                long result = clsImageFileManager.m_lngGetManualBIRADSFromDB(strReportID, out intManual_01, out intManual_02);
                if (result == 1)
                {
                    // A stored value of -1 means that side has no manual choice, so the automatic
                    // value stays.
                    if (intManual_01 != -1)
                    {
                        HandSetLeftBreastBIRADS = intManual_01;
                        LeftBreastBIRADS = intManual_01;//直接使用手工BI-RADS
                    }
                    if (intManual_02 != -1)
                    {
                        HandSetRightBreastBIRADS = intManual_02;
                        RightBreastBIRADS = intManual_02;//直接使用手工BI-RADS
                    }
                }
            }
            else
            {
                // Outside manual mode, the automatic values are always used.
                LeftBreastBIRADS = AutoLeftBreastBIRADS; //使用非手工计算的值
                RightBreastBIRADS = AutoRightBreastBIRADS;
            }

            // Printing starts only with a non-blank ultrasound ID and at least one image path;
            // otherwise the click ends without a message.
            if (m_txtBultraSoundID.Text.Trim() != string.Empty && strImageFilePath.Count > 0)
            {
                // A template named after the hospital ID in RisImages is tried first, then the
                // generic template file.
                string strTemplateImage = Application.StartupPath + "//RisImages//" + m_strHospitalID + ".png";
                if (!File.Exists(strTemplateImage))
                {
                    strTemplateImage = Application.StartupPath + "//RisImages//超声检查报告单.png";
                    if (!File.Exists(strTemplateImage))
                    {
                        MessageBox.Show("无法打印，超声检查报告单背景图片丢失，路径：" + Application.StartupPath + "\\RisImages");
                        return;
                    }
                }

                //这里要直接使用位置图，不是报告图
                string strTemplateImage_Location = Application.StartupPath + "//RisImages//1.0000000.000000.0000000000.000000000000000000_Location.png";

                // The location template must also exist, or printing is refused.
                if (!File.Exists(strTemplateImage_Location))
                {
                    MessageBox.Show("无法打印，超声检查报告单位置模版背景丢失，路径：" + Application.StartupPath + "\\RisImages");
                    return;
                }

                // The path list and the info list are stored in fields so the print event handlers
                // can read them.
                m_lstPrintImage = strImageFilePath;
                m_lstObjPrintImageInfo = objImageInfos;

                // Print() raises BeginPrint, then PrintPage for each page, then EndPrint, all
                // handled below.
                printDocument_Screening.Print();
            }
        }

        /// <summary>
        /// Hands the controller the data it prints from: the info objects under the new push type,
        /// otherwise the file paths. Both lists were stored by the print button.
        /// </summary>
        private void printDocument_Screening_BeginPrint(object sender, PrintEventArgs e)
        {
            if(m_blnNewPushType)
                 ((clsCtlBultrasoundWorkStation_AI)objController).m_mthInitialPrintData_Screening(m_lstObjPrintImageInfo);
            else
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthInitialPrintData_Screening(m_lstPrintImage);
        }

        /// <summary>
        /// Scales the page first, then draws it; the new push type uses the controller's
        /// dynamic-page drawing.
        /// </summary>
        private void printDocument_Screening_PrintPage(object sender, PrintPageEventArgs e)
        {
            clsApplyReportPrintBase.m_mthScalePrintPage(e);
            if(m_blnNewPushType)
                 ((clsCtlBultrasoundWorkStation_AI)objController).m_mthPrintPage_Screening_DynamicPages(e);
            else
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthPrintPage_Screening(e);
        }

        /// <summary>
        /// Lets the controller finish the job once all pages are printed.
        /// </summary>
        private void printDocument_Screening_EndPrint(object sender, PrintEventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthEndPrint();
        }

        /// <summary>
        /// 左侧BIRADS手工选择
        /// </summary>
        private void m_cboLeftBI_RADS_Manual_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Click handlers set m_blnManualSelect, so only a change after a user click is
            // saved; programmatic changes skip the save.
            if (m_blnManualSelect)
            {
                // Combo index 0 maps to -1, the "no manual value" marker used when values are
                // loaded; index 5, for example, becomes 4.
                HandSetLeftBreastBIRADS = m_cboLeftBI_RADS_Manual.SelectedIndex - 1;
                LeftBreastBIRADS = HandSetLeftBreastBIRADS;

                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                string strUserID = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPNO_CHR;
                string strUserName = clsGlobalValueTool.m_ObjGlobalEmployee.m_strLASTNAME_VCHR;

                clsUltraSoundReport objReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                string strReportID = "";
                if (!string.IsNullOrWhiteSpace(objReport.m_strReportID))
                    strReportID = objReport.m_strReportID;
                else
                    strReportID = m_txtReportID.Text.Trim();
                // Without a report ID nothing is saved. Note that this return skips the flag reset
                // and the diagnosis refresh below.
                if (string.IsNullOrWhiteSpace(strReportID))
                {
                    UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objReport.m_strPatientName + " 后再尝试更改BI-RADS", "温馨提示", MessageBoxButtons.OK);
                    return;
                }

                //第一步、保存手工BI-RADS
                long result = clsImageFileManager.m_lngSaveManualBIRADSToDB(strReportID, strUserID, LeftBreastBIRADS, RightBreastBIRADS);
                if (result > 1)
                {
                    clsImageFileManager.m_lngUpdateManualBIRADS(strReportID, "L", LeftBreastBIRADS);
                }

                //第二步、记录历史
                clsImageFileManager.m_lngSaveManualBIRADSHis(strReportID, objReport.m_strOtherID, objReport.m_strPatientID, objReport.m_strPatientName, "L", LeftBreastBIRADS, strUserName, strUserID);
            }
            // Resets the flag so later programmatic selection changes are not saved.
            m_blnManualSelect = false;

            //更改病理判断
            m_mthSetDefalutPatholoyDiagnoses();
        }

        /// <summary>
        /// 右侧BIRADS手工选择
        /// </summary>
        private void m_cboRightBI_RADS_Manual_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the left handler: only a change after a user click is saved.
            if (m_blnManualSelect)
            {
                // Index 0 maps to -1 (no manual value); other indexes shift down by one.
                HandSetRightBreastBIRADS = m_cboRightBI_RADS_Manual.SelectedIndex - 1;
                RightBreastBIRADS = HandSetRightBreastBIRADS;

                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                string strUserID = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPNO_CHR;
                string strUserName = clsGlobalValueTool.m_ObjGlobalEmployee.m_strLASTNAME_VCHR;

                clsUltraSoundReport objReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                string strReportID = "";
                if (!string.IsNullOrWhiteSpace(objReport.m_strReportID))
                    strReportID = objReport.m_strReportID;
                else
                    strReportID = m_txtReportID.Text.Trim();
                // Without a report ID nothing is saved, and the return also skips the flag reset
                // and the diagnosis refresh.
                if (string.IsNullOrWhiteSpace(strReportID))
                {
                    UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objReport.m_strPatientName + " 后再尝试更改BI-RADS", "温馨提示", MessageBoxButtons.OK);
                    return;
                }

                //第一步、保存手工BI-RADS
                long result = clsImageFileManager.m_lngSaveManualBIRADSToDB(strReportID, strUserID, LeftBreastBIRADS, RightBreastBIRADS);
                if (result > 1)
                {
                    clsImageFileManager.m_lngUpdateManualBIRADS(strReportID, "R", RightBreastBIRADS);
                }

                //第二步、记录历史
                clsImageFileManager.m_lngSaveManualBIRADSHis(strReportID, objReport.m_strOtherID, objReport.m_strPatientID, objReport.m_strPatientName, "R", RightBreastBIRADS, strUserName, strUserID);
            }
            // Resets the flag after every change to the right combo box.
            m_blnManualSelect = false;

            //更改病理判断
            m_mthSetDefalutPatholoyDiagnoses();
        }

        /// <summary>
        /// Marks the next selection change of the left combo box as a user choice.
        /// </summary>
        private void m_cboLeftBI_RADS_Manual_Click(object sender, EventArgs e)
        {
            m_blnManualSelect = true;
        }

        /// <summary>
        /// Marks the next selection change of the right combo box as a user choice.
        /// </summary>
        private void m_cboRightBI_RADS_Manual_Click(object sender, EventArgs e)
        {
            m_blnManualSelect = true;
        }

        /// <summary>
        /// 获取硬盘容量
        /// </summary>
        /// <param name="strHardDiskName">硬盘盘符</param>
        /// <returns>容量(GB)</returns>
        public long GetHardDiskSpace(string strHardDiskName)
        {
            long totalSize = new long();
            // A letter such as "C:" becomes "C:\", which is the form DriveInfo.Name uses.
            strHardDiskName = strHardDiskName + "\\";
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (var drive in drives)
            {
                if (drive.Name == strHardDiskName)
                {
                    // Integer division rounds down: 500,107,862,016 bytes / 1,073,741,824 gives
                    // 465.
                    totalSize = drive.TotalSize / (1024 * 1024 * 1024);
                    break;
                }
            }

            return totalSize;
        }
        /// <summary>
        /// 获取此硬盘剩余空间
        /// </summary>
        /// <param name="strHardDiskName">要获取的硬盘的盘符</param>
        /// <returns>剩余空间(GB)</returns>
        public long GetHardDiskFreeSpace(string strHardDiskName)
        {
            long freeSpace = new long();
            // The trailing backslash matches the root form used by DriveInfo.Name.
            strHardDiskName = strHardDiskName + "\\";
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (var drive in drives)
            {
                if (drive.Name == strHardDiskName)
                {
                    // TotalFreeSpace counts all free space on the volume, ignoring per-user
                    // quotas; the division rounds down.
                    freeSpace = drive.TotalFreeSpace / (1024 * 1024 * 1024);
                    break;
                }
            }

            return freeSpace;
        }

        /// <summary>
        /// 处理生成图片的打印问题
        /// </summary>
        /// <param name="p_lstPrintImage">输出打印列表</param>
        /// <param name="strType">输入类型default是象限图AI是AI分析图</param>
        private void SetPrintImageFile(out List<string> p_lstPrintImage, string strType = "AI", bool blnUseTemplate = false)
        {
            // The out list is set at once, so an early return still hands the caller an empty
            // list.
            p_lstPrintImage = new List<string>();

            #region 先选择打印列表图
            List<string> strImageFilePath = new List<string>();
            int intCount = 0;
            // Collects the file names of ticked images from the first panel, then the second, in
            // panel order.
            foreach (object objControl in flowLayoutPanel1.Controls)
            {
                clsUcl_ImageSelect ucl = objControl as clsUcl_ImageSelect;
                bool blnIsSelected = ucl.m_cboPrint.Checked;
                if (!blnIsSelected) continue;
                clsRISImageInfo objImage = ucl.CurrentVO as clsRISImageInfo;
                Image img = ucl.m_pboImage.Image;
                string strImageFilePath_preview = objImage.m_strFileName;

                strImageFilePath.Add(strImageFilePath_preview);
                intCount++;
            }
            foreach (object objControl in flowLayoutPanel2.Controls)
            {
                clsUcl_ImageSelect ucl = objControl as clsUcl_ImageSelect;
                bool blnIsSelected = ucl.m_cboPrint.Checked;
                if (!blnIsSelected) continue;
                clsRISImageInfo objImage = ucl.CurrentVO as clsRISImageInfo;
                Image img = ucl.m_pboImage.Image;
                string strImageFilePath_preview = objImage.m_strFileName;

                strImageFilePath.Add(strImageFilePath_preview);
                intCount++;
            }

            clsUltraSoundReport objReport = m_objCurrentItem.Tag as clsUltraSoundReport;
            string strReportID = "";
            if (!string.IsNullOrWhiteSpace(objReport.m_strReportID))
                strReportID = objReport.m_strReportID;
            else
                strReportID = m_txtReportID.Text.Trim();
            // With no report ID, the message is shown and the caller gets the empty list.
            if (string.IsNullOrWhiteSpace(strReportID))
            {
                UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objReport.m_strPatientName + " 后再尝试打印报告", "温馨提示", MessageBoxButtons.OK);
                return;
            } 
            string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            // Fallback images are only looked up when nothing was ticked.
            if (intCount == 0)
            {
                #region 在打印列表中选中图片为0的情况下
                //检查象限图
                if (m_lstQuadrantImage.Count < 4)
                {
                    //尝试通过直接下载的方式获取象限图文件，由直接下载方式决定是否可以打印
                    DialogResult dr = UCMessageBoxEx.Show("您尚未下载乳腺各象限的存档图，确定在这里直接下载后进行打印？还是点击按钮下载后再进行打印？", "温馨提示", MessageBoxButtons.YesNoCancel);
                    // Only Yes goes on to fetch; No and Cancel both return with the empty list.
                    if (dr == DialogResult.Cancel)
                        return;
                    else if (dr == DialogResult.No)
                        return;
                    else if (dr == DialogResult.Yes)
                    {
                        DataTable objQuadrantImages = null;
                        // Archive rows are fetched only for this report ID.
                        long result = clsImageFileManager.m_lngQueryQuadrantImage(strReportID, out objQuadrantImages);
                        if (result > 0 && objQuadrantImages != null && objQuadrantImages.Rows.Count > 0)
                        {
                            List<string> strQuadrantImages = new List<string>();
                            foreach (DataRow row in objQuadrantImages.Rows)
                            {
                                #region "通过数据库生成完整象限图路径"
                                // A null type column counts as 0, so such rows fail the test
                                // below.
                                int imageType = row["imagetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(row["imagetype_int"]);
                                int captureType = row["capturetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(row["capturetype_int"]);
                                // Only rows with both image type and capture type above 10 are
                                // used.
                                if (imageType > 10 && captureType > 10)
                                {
                                    string strLocalFilePath = row["filename_vchr"] == DBNull.Value ? "" : row["filename_vchr"].ToString();
                                    if (string.IsNullOrWhiteSpace(strLocalFilePath))
                                        continue;
                                    // The stored name is split on the archive folder name, and the
                                    // part after it is re-rooted under the application folder. For
                                    // a folder named Arc, "X\Arc\s\f.11.png" becomes
                                    // "<startup>\Arc\s\f.11.png".
                                    string[] strLocalFilePaths = strLocalFilePath.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                                    if (strLocalFilePaths != null && strLocalFilePaths.Length > 1)
                                    {
                                        string strLocalFilePathFinal = $"{Application.StartupPath}\\{m_strDefaultArchiveFolder}{strLocalFilePaths[1].ToString().Trim()}";
                                        // A missing local file is fetched from the file server
                                        // into the archive folder under the startup path.
                                        if (!File.Exists(strLocalFilePathFinal))
                                        {
                                            string strRemoteFilePath = m_strDefaultArchiveFolder + strLocalFilePaths[1].ToString().Trim();
                                            string strFileDirectory = Application.StartupPath + "\\" + m_strDefaultArchiveFolder;

                                            bool result_download = DownLoadImageFromFileServer(strHospitalID, strRemoteFilePath, strFileDirectory, strLocalFilePathFinal);
                                            if (result_download)
                                            {
                                                // Every downloaded file joins m_lstQuadrantImage,
                                                // but only names with the four listed suffixes go
                                                // into the print list.
                                                m_lstQuadrantImage.Add(strLocalFilePathFinal);

                                                if (strLocalFilePathFinal.Contains(".11.png") ||
                                                   strLocalFilePathFinal.Contains(".12.png") ||
                                                   strLocalFilePathFinal.Contains(".21.png") ||
                                                   strLocalFilePathFinal.Contains(".22.png"))
                                                    strImageFilePath.Add(strLocalFilePathFinal);
                                            }
                                        }
                                        else
                                        {
                                            // An existing local file is used as it is, with the
                                            // same suffix filter.
                                            m_lstQuadrantImage.Add(strLocalFilePathFinal);
                                            
                                            if (strLocalFilePathFinal.Contains(".11.png") ||
                                                  strLocalFilePathFinal.Contains(".12.png") ||
                                                  strLocalFilePathFinal.Contains(".21.png") ||
                                                  strLocalFilePathFinal.Contains(".22.png"))
                                                strImageFilePath.Add(strLocalFilePathFinal);
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
                else
                {
                    #region "通过Comboq控件生成完整象限图路径"
                    // Enough quadrant images are already known, so the print list takes those
                    // whose names carry one of the four suffixes.
                    for (int i = 0; i < m_lstQuadrantImage.Count; i++)
                    {
                        string strImage = m_lstQuadrantImage[i];
                        if (strImage.Contains(".11.png") ||
                           strImage.Contains(".12.png") ||
                           strImage.Contains(".21.png") ||
                           strImage.Contains(".22.png"))
                            strImageFilePath.Add(strImage);
                    }
                    #endregion
                }
                // Clears the quadrant list and its view after every fallback, whatever the path
                // taken, so they must be reloaded before manual selection.
                m_lstQuadrantImage.Clear();
                listView_Quadrant.Clear();

                //如果是象限图界限在没象限图的情况下此值应该为0
                if (strImageFilePath.Count == 0)
                {
                    {
                        #region "检查健康象限图（修改为总是使用存档象限图库）"
                        long result = 0;
                        DataTable objHealthyImages = null;
                        {
                            // Healthy images are queried only when no quadrant image qualified.
                            result = clsImageFileManager.m_lngQueryHealthyImage(strReportID, out objHealthyImages);
                            if (result > 0 && objHealthyImages != null && objHealthyImages.Rows.Count > 0)
                            {
                                DataView dataView = objHealthyImages.DefaultView;
                                // Copies the table through its default view, applying the view's
                                // sort or filter.
                                objHealthyImages = dataView.ToTable();

                                //返回三个网络路径 ImageName:82_200703260001954.10.png 
                                foreach (DataRow row in objHealthyImages.Rows)
                                {
                                    #region "通过数据库生成完整健康图路径"
                                    {
                                        // Rows without a file name are skipped.
                                        string strLocalFilePath = row["filename_vchr"] == DBNull.Value ? "" : row["filename_vchr"].ToString();
                                        if (string.IsNullOrWhiteSpace(strLocalFilePath))
                                            continue;

                                        string[] strLocalFilePaths = strLocalFilePath.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                                        if (strLocalFilePaths != null && strLocalFilePaths.Length > 1)
                                        {
                                            string strLocalFilePathFinal = $"{Application.StartupPath}\\{m_strDefaultArchiveFolder}{strLocalFilePaths[1].ToString().Trim()}";
                                            // A locally present file is always added; the
                                            // four-image limit is only checked before a download.
                                            if (File.Exists(strLocalFilePathFinal))
                                            {
                                                strImageFilePath.Add(strLocalFilePathFinal);
                                            }
                                            else
                                            {
                                                //直接从文件服务器下载图片
                                                if (strImageFilePath != null && strImageFilePath.Count == 4)
                                                {
                                                    // This break leaves the whole row loop, so no
                                                    // further rows are read once four images are listed.
                                                    break;
                                                };

                                                string strRemoteFilePath = m_strDefaultArchiveFolder + strLocalFilePaths[1].ToString().Trim();
                                                string strFileDirectory = Application.StartupPath + "\\" + m_strDefaultArchiveFolder;

                                                // Rows whose download fails are left out of the
                                                // list.
                                                bool result_download = DownLoadImageFromFileServer(strHospitalID, strRemoteFilePath, strFileDirectory, strLocalFilePathFinal);
                                                if (result_download)
                                                {
                                                    strImageFilePath.Add(strLocalFilePathFinal);
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        // With still no image and blnUseTemplate set, four template entries are
                        // used: left, left, right, right.
                        if (strImageFilePath.Count == 0 & blnUseTemplate)
                        {
                            //仅使用背景图
                            string strTemplateImagePath_Left = Application.StartupPath + "//RisImages//1.0000000.000000.0000000000.000000000000000000_Healthy4Report.L.png";
                            string strTemplateImagePath_Right = Application.StartupPath + "//RisImages//1.0000000.000000.0000000000.000000000000000000_Healthy4Report.R.png";

                            strImageFilePath.Add(strTemplateImagePath_Left);
                            strImageFilePath.Add(strTemplateImagePath_Left);
                            strImageFilePath.Add(strTemplateImagePath_Right);
                            strImageFilePath.Add(strTemplateImagePath_Right);
                        }

                        #endregion
                    }
                }
                #endregion
            }

            #endregion

            // Hands the caller the collected list, which may be empty.
            p_lstPrintImage = strImageFilePath;

        }
    }
}
