using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.ValueObject;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// The members the workstation form and the other pieces call on the controller that no
    /// piece held: list selection, find, reuse, patient lookup, video-card check, ID and record
    /// lookups, and the image helpers of the print pages.
    /// </summary>
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        private System.Security.Principal.IPrincipal objPrincipal = System.Threading.Thread.CurrentPrincipal;

        #region 列表选择
        /// <summary>
        /// Loads the selected row of a list into the form: 0 a request (its columns fill the
        /// patient fields and it becomes the current item that registration removes), 1 a
        /// registered and 2 a finished report (the whole report and its images).
        /// </summary>
        public void m_mthGetInfo(int p_intType)
        {
            ListView lsv = p_intType == 0 ? m_objViewer.lsvApplyList : (p_intType == 1 ? m_objViewer.lsvRegisterList : m_objViewer.lsvFinishList);
            if (lsv.SelectedItems.Count == 0) return;
            ListViewItem objItem = lsv.SelectedItems[0];
            if (p_intType == 0)
            {
                m_mthClearAllInfo();
                m_objViewer.m_objCurrentItem = objItem;
                m_blnApply = true;
                m_objViewer.m_cboInType.Text = objItem.SubItems[1].Text;
                m_objViewer.m_txtApplyID.Text = objItem.SubItems[2].Text;
                m_objViewer.m_txtName.Text = objItem.SubItems[3].Text;
                m_objViewer.m_cboSex.Text = objItem.SubItems[4].Text;
                m_objViewer.m_txtAge.Text = objItem.SubItems[5].Text;
                m_objViewer.m_txtCardID.Text = objItem.SubItems[7].Text;
                m_objViewer.m_txtInPatientID.Text = objItem.SubItems[8].Text;
                m_objViewer.m_txtAddress.Text = objItem.SubItems[10].Text;
                m_objViewer.m_txtCheckPart.Text = objItem.SubItems[11].Text;
                // Last: a known phone offers to register the patient and saves the form at once.
                m_objViewer.m_txtTel.Text = objItem.SubItems[9].Text;
                return;
            }
            m_mthLoadReport(objItem, objItem.Tag as clsUltraSoundReport);
        }

        /// <summary>
        /// Shows a report from a list or the statistics tab: the full report from the service,
        /// edit mode, and its images downloaded into the thumbnail strip.
        /// </summary>
        private void m_mthLoadReport(ListViewItem p_objItem, clsUltraSoundReport p_objReport)
        {
            if (p_objReport == null) return;
            clsUltraSoundReport objFull = null;
            Inf_clsBultrasoundWorkStationQuerySvc objSvc = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            if (objSvc != null && objSvc.m_lngGetReport(p_objReport.m_strReportID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out objFull) > 0 && objFull != null)
            {
                p_objReport = objFull;
                p_objItem.Tag = objFull;
            }
            m_mthClearAllInfo();
            m_objViewer.m_objCurrentItem = p_objItem;
            m_objViewer.m_mthSetReport(p_objReport);
            m_objViewer.m_lblNewInfo.Visible = false;
            m_strAddOrEdit = "Edit";
            m_strPathologyID = p_objReport.m_strOtherID;
            m_objViewer.m_btnSave.Tag = p_objReport.m_strReportID;
            m_mthGetImageInfoAndDownload();
        }

        /// <summary>
        /// A report double-clicked in the statistics tab opens in the workstation's image tab.
        /// </summary>
        public void m_ctlAIReport_m_eventSelectedReport(clsAIUltraSoundReport objReport)
        {
            if (objReport == null) return;
            ListViewItem objItem = null;
            foreach (ListView lsv in new ListView[] { m_objViewer.lsvRegisterList, m_objViewer.lsvFinishList })
            {
                foreach (ListViewItem item in lsv.Items)
                {
                    clsUltraSoundReport objTag = item.Tag as clsUltraSoundReport;
                    if (objTag != null && objTag.m_strReportID == objReport.m_strReportID) objItem = item;
                }
            }
            if (objItem == null)
            {
                objItem = new ListViewItem(objReport.m_strOtherID);
                objItem.Tag = objReport;
            }
            m_mthLoadReport(objItem, objItem.Tag as clsUltraSoundReport);
            m_objViewer.m_ctcMain.SelectTab("m_tbpImageProcess");
        }

        /// <summary>
        /// Filters the request list by the source column: 0 all, 1 out-patient (门诊), 2 in-patient (住院).
        /// </summary>
        public void m_mthRefreshApply(int p_intIndex)
        {
            ListViewItem[] objItems = null;
            m_mthGetApplyList(out objItems);
            if (objItems == null) objItems = new ListViewItem[0];
            string strType = p_intIndex == 1 ? "门诊" : (p_intIndex == 2 ? "住院" : null);
            ListViewItem[] objShown = objItems.Where(o => strType == null || o.SubItems[1].Text == strType).ToArray();
            m_objViewer.lsvApplyList.Items.Clear();
            m_mthListControlInvoke(m_objViewer.lsvApplyList, objShown);
        }

        /// <summary>
        /// Selects the registered or finished row with the given ultrasound ID (column 2) and makes
        /// it the current item.
        /// </summary>
        public void m_mthHighShowPatient(string p_strBultraSoundID)
        {
            if (string.IsNullOrWhiteSpace(p_strBultraSoundID)) return;
            foreach (ListView lsv in new ListView[] { m_objViewer.lsvRegisterList, m_objViewer.lsvFinishList })
            {
                foreach (ListViewItem item in lsv.Items)
                {
                    if (item.SubItems.Count > 2 && item.SubItems[2].Text.Trim() == p_strBultraSoundID.Trim())
                    {
                        lsv.SelectedItems.Clear();
                        item.Selected = true;
                        item.EnsureVisible();
                        m_objViewer.m_objCurrentItem = item;
                        return;
                    }
                }
            }
        }
        #endregion

        #region 查询、复用
        /// <summary>
        /// Opens the find form (F3 or the find button), which fills the registered and finished
        /// lists by card, name, in-patient ID and dates.
        /// </summary>
        public void m_mthFind()
        {
            if (m_objViewer.frmFind == null || m_objViewer.frmFind.IsDisposed)
            {
                m_objViewer.frmFind = new frmBultraSoundFind_AI();
                m_objViewer.frmFind.m_evtFind += m_objViewer.m_mthRefreshRegAndFinishListByDate;
            }
            m_objViewer.frmFind.Show();
            m_objViewer.frmFind.Activate();
        }

        /// <summary>
        /// Reuses the shown report's patient and findings for a new report: the form keeps its
        /// fields and the next save adds a report under a new ultrasound ID.
        /// </summary>
        public void m_mthReUse()
        {
            if (m_objViewer.m_objCurrentItem == null || !(m_objViewer.m_objCurrentItem.Tag is clsUltraSoundReport))
            {
                MessageBox.Show("请先选择需要复用的报告。", "系统提示");
                return;
            }
            m_strAddOrEdit = "Add";
            m_strPathologyID = "";
            m_strEditRecodid = string.Empty;
            m_objViewer.m_strReportID = "";
            m_objViewer.m_txtReportID.Text = "";
            m_objViewer.m_txtBultraSoundID.Clear();
            m_objViewer.m_txtBultraSoundID.Enabled = true;
            m_objViewer.m_btnSave.Tag = null;
            m_objViewer.m_objCurrentItem = null;
            m_objViewer.m_lblNewInfo.Visible = true;
            m_objViewer.m_btnSave.Enabled = true;
            m_objViewer.m_btnCommit.Enabled = true;
            m_objViewer.m_btnAudit.Enabled = false;
        }

        /// <summary>
        /// Fills the patient fields from a patient picked in the search list.
        /// </summary>
        public void m_mthSetPatientBaseInfo(clsPatientInfo_Value p_objPatient)
        {
            if (p_objPatient == null) return;
            m_objViewer.m_strPatientID = p_objPatient.m_StrPatientID;
            m_objViewer.m_strPatientCardID = p_objPatient.m_StrPatientCardID;
            m_objViewer.m_txtCardID.Text = p_objPatient.m_StrPatientCardID;
            m_objViewer.m_txtName.Text = p_objPatient.m_ObjPeopleInfo.m_StrLastName;
            m_objViewer.m_cboSex.Text = p_objPatient.m_ObjPeopleInfo.m_StrSex;
            m_objViewer.m_txtTel.Text = p_objPatient.m_ObjPeopleInfo.m_StrMobile;
            m_mthSetAgeInfo(p_objPatient.m_StrPatientCardID);
        }
        #endregion

        #region 显卡、编号
        /// <summary>
        /// Reads the machine's graphics cards (WMI); card detection is on when one is found.
        /// </summary>
        public void m_mthCheckViedoCard()
        {
            try
            {
                m_objViewer.m_lstVideoCard = BSCommonTool.GetCurrentVideoCard();
                m_objViewer.VideoCardDetection = m_objViewer.m_lstVideoCard != null && m_objViewer.m_lstVideoCard.Count > 0;
            }
            catch (Exception ex)
            {
                m_objViewer.VideoCardDetection = false;
                new clsLogText().LogError(ex);
            }
        }

        /// <summary>A new ultrasound ID from the service ("" when it fails).</summary>
        public string m_mthGetBultraSoundID()
        {
            string strID = string.Empty;
            m_objMainDomain.m_lngGetBultraSoundID(out strID);
            return strID ?? string.Empty;
        }

        /// <summary>The record ID saved under an ultrasound ID, or null when there is none.</summary>
        public string m_strGetRecordID(string p_strPathologyID)
        {
            string strRecordID;
            if (string.IsNullOrWhiteSpace(p_strPathologyID) || !m_mthISTheSavePID(p_strPathologyID, out strRecordID)) return null;
            return strRecordID;
        }

        private bool IsNumber(string p_strValue)
        {
            return !string.IsNullOrEmpty(p_strValue) && Regex.IsMatch(p_strValue, @"^\d+$");
        }

        private Image m_imgBinaryToImage(byte[] p_bytImage)
        {
            using (MemoryStream ms = new MemoryStream(p_bytImage))
            using (Image img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>Not in use: only the old picture-list labels called it; it names a slot after the check part.</summary>
        public void m_mthAlterName(int p_intIndex)
        {
            if (Lbl != null && p_intIndex >= 0 && p_intIndex < Lbl.Length) Lbl[p_intIndex].Text = m_objViewer.m_txtCheckPart.Text;
        }

        /// <summary>Not in use: the icon view that raised it is gone; keeps the image ID of the current image.</summary>
        public void m_mthGetImageID(object p_objImage)
        {
            m_strImageID_Current = Convert.ToString(p_objImage);
        }
        private string m_strImageID_Current = string.Empty;

        /// <summary>Not in use (no button calls it): captures the current frame as m_btnCapture does.</summary>
        public void m_mthSaveImage()
        {
            m_mthCapture();
        }

        /// <summary>Not in use (no button calls it): switches saving captures to the local disk on or off.</summary>
        public void m_mthSaveImageToHardDisk()
        {
            m_blnSaveToDisk = !m_blnSaveToDisk;
        }
        #endregion

        #region 打印图像
        /// <summary>
        /// The screening report prints the same pages as the AI report, on the screening background
        /// that the form checks for: the hospital's own, else the generic report form.
        /// </summary>
        public void m_mthInitialPrintData_Screening(List<clsRISImageInfo> p_lstImageInfo)
        {
            m_mthInitialPrintDataAI(p_lstImageInfo);
            m_mthSetScreeningBackground();
        }

        public void m_mthInitialPrintData_Screening(List<string> p_lstFile)
        {
            m_mthInitialPrintDataAI(p_lstFile);
            m_mthSetScreeningBackground();
        }

        private void m_mthSetScreeningBackground()
        {
            string strFileURL = Application.StartupPath + "//RisImages//" + m_strHospitalID + ".png";
            if (!File.Exists(strFileURL)) strFileURL = Application.StartupPath + "//RisImages//超声检查报告单.png";
            objImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(strFileURL)));
        }

        public void m_mthPrintPage_Screening_DynamicPages(PrintPageEventArgs e)
        {
            m_mthPrintPageAI_DynamicPages(e);
        }

        public void m_mthPrintPage_Screening(PrintPageEventArgs e)
        {
            m_mthPrintPageAI(e);
        }

        /// <summary>
        /// The print image of a report image: scaled to the slot, with the lesion boxes of the
        /// database drawn when p_blnAutoGet, and a caption of the image UID and the lesions' sizes
        /// in millimetres.
        /// </summary>
        private Image SetPrintImageAndUID(Image p_img, string p_strFile, int p_intWidth, int p_intHeight, float p_flEquivalent, string p_strReportID, string p_strPatientID, bool p_blnAutoGet, out string p_strCaption)
        {
            string strLesions = string.Empty;
            Image img = p_blnAutoGet ? m_imgDrawLesions(p_strReportID, p_strFile, p_img, p_flEquivalent, out strLesions) : p_img;
            p_strCaption = Path.GetFileNameWithoutExtension(p_strFile) + (strLesions == "" ? "" : "  " + strLesions);
            return clsResizeImage.Apply(new Bitmap(img), p_intWidth, p_intHeight);
        }

        private Image SetPrintImageAndUID(clsRISImageInfo p_objInfo, int p_intWidth, int p_intHeight, float p_flEquivalent, string p_strPatientID, bool p_blnAutoGet, out string p_strCaption, out bool p_blnIsLocation)
        {
            p_blnIsLocation = p_objInfo.m_strFileName.Contains(".3.") || p_objInfo.m_strFileName.Contains("_Location");
            Image img = m_mthGetImageObjRead(p_objInfo.m_strFileName);
            return SetPrintImageAndUID(img, p_objInfo.m_strFileName, p_intWidth, p_intHeight, p_flEquivalent, p_objInfo.m_strReportID, p_strPatientID, p_blnAutoGet && !p_blnIsLocation, out p_strCaption);
        }

        private Image m_mthGetLesionInfo4PrintImage(string p_strFile, Image p_img, int p_intWidth, int p_intHeight)
        {
            string strLesions;
            Image img = m_imgDrawLesions(m_objViewer.m_strReportID, p_strFile, p_img, m_objViewer.m_flEquivalent, out strLesions);
            return clsResizeImage.Apply(new Bitmap(img), p_intWidth, p_intHeight);
        }

        /// <summary>
        /// Writes a missing lesion image (".2.") for print, drawn from its original (".1.") with
        /// the lesion boxes of the database.
        /// </summary>
        private void m_mthReBuildLesionImage4Print(string p_strPath)
        {
            string strOriginal = p_strPath.Replace(".2.", ".1.");
            if (File.Exists(p_strPath) || strOriginal == p_strPath || !File.Exists(strOriginal)) return;
            string strLesions;
            Image img = m_mthGetImageObjRead(strOriginal);
            if (img == null) return;
            m_imgDrawLesions(m_objViewer.m_strReportID, strOriginal, img, m_objViewer.m_flEquivalent, out strLesions).Save(p_strPath, System.Drawing.Imaging.ImageFormat.Png);
        }

        /// <summary>
        /// The lesion image to show large: the original with the database's lesion boxes, written
        /// to BSTemp; the given file when that can't be made.
        /// </summary>
        private string m_mthRedrawLesionImage4ShowBig(string p_strFile)
        {
            try
            {
                string strOriginal = p_strFile.Replace(".2.", ".1.");
                Image img = m_mthGetImageObjRead(File.Exists(strOriginal) ? strOriginal : p_strFile);
                if (img == null) return p_strFile;
                string strLesions;
                string strDir = Path.Combine(Application.StartupPath, "BSTemp");
                Directory.CreateDirectory(strDir);
                string strOut = Path.Combine(strDir, Path.GetFileName(p_strFile));
                m_imgDrawLesions(m_objViewer.m_strReportID, strOriginal, img, m_objViewer.m_flEquivalent, out strLesions).Save(strOut, System.Drawing.Imaging.ImageFormat.Png);
                return strOut;
            }
            catch (Exception ex)
            {
                new clsLogText().LogError(ex);
                return p_strFile;
            }
        }

        /// <summary>
        /// Draws the lesion boxes stored for an image ("CLS x y w h;…") on a copy of it and lists
        /// them as "name w×h mm" (pixels divided by the pixel-per-millimetre factor).
        /// </summary>
        private Image m_imgDrawLesions(string p_strReportID, string p_strFile, Image p_img, float p_flEquivalent, out string p_strLesions)
        {
            p_strLesions = string.Empty;
            Bitmap bmp = new Bitmap(p_img);
            int intCount;
            string strValidRect, strLesionsRect;
            if (string.IsNullOrEmpty(p_strFile) || !p_strFile.Contains("DcmImageArchive")) return bmp;
            clsImageFileManager.m_lngGetLesionsInfoFromDB(p_strReportID, p_strFile.Replace(".2.", ".1."), out intCount, out strValidRect, out strLesionsRect);
            if (string.IsNullOrWhiteSpace(strLesionsRect)) return bmp;
            List<string> lstLesions = new List<string>();
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = new Pen(Color.Yellow, 2))
            using (Font font = new Font("微软雅黑", 10))
            {
                foreach (string strLesion in strLesionsRect.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] arr = strLesion.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    int x, y, w, h;
                    if (arr.Length < 5 || !int.TryParse(arr[1], out x) || !int.TryParse(arr[2], out y) || !int.TryParse(arr[3], out w) || !int.TryParse(arr[4], out h)) continue;
                    string strName = arr[0];
                    LessionType objType;
                    if (Enum.TryParse(arr[0], out objType)) strName = m_objViewer.m_mthConvLesionName(objType);
                    g.DrawRectangle(pen, x, y, w, h);
                    g.DrawString(strName, font, Brushes.Yellow, x, Math.Max(0, y - 18));
                    float fl = p_flEquivalent > 0 ? p_flEquivalent : 1;
                    lstLesions.Add(string.Format("{0} {1:0.0}×{2:0.0}mm", strName, w / fl, h / fl));
                }
            }
            p_strLesions = string.Join("; ", lstLesions);
            return bmp;
        }
        #endregion
    }
}
