/*
 * Builds thumbnail cards for ultrasound report images, places them into two flow panels chosen by
 * a ".L." or ".R." marker in the file name, and fetches a report's image records so a background
 * thread can download them. Each card carries handlers for delete, a right-click menu,
 * double-click enlargement and a print check box. The print check box writes its state back into
 * shared image lists (m_lstImage, reportImageList or the viewer's m_lstReportImageInfo). Manual
 * images collected by m_mthAddImageToBoxManual are merged in on the next m_mthSendImageToReportNew
 * call. InitializeImageDict empties the original, lesion and tracking dictionaries that
 * InitializeDownloadImageList turns into the ordered downloadImageList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using jalmeBex.Base.Gui;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Base.Control;
using System.IO;
using System.Drawing;
using System.Threading;
using jalmeBex.Base.Global.Data;

using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 超声工作站
    /// </summary>
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        #region 添加图像到图片框中


        /// <summary>
        /// 添加图像到图片框中
        /// </summary>
        /// <param name="p_objImageInfo"></param>
        /// <param name="p_blnIsCheceked"></param>
        public void m_mthAddImageToBox(clsRISImageInfo p_objImageInfo, bool p_blnIsCheceked)
        {
            // A null record returns at once without touching any list or panel.
            if (p_objImageInfo == null)
            {
                return;
            }

            try
            {
                // Under a lock on this controller, an image whose file name is already recorded is
                // skipped, but only while panel 1 holds at least one control; with an empty panel
                // 1 the call goes on to the check below.
                lock (this)
                {
                    if (m_lstRptPath.Contains(p_objImageInfo.m_strFileName) && m_objViewer.flowLayoutPanel1.Controls.Count > 0)
                    {
                        return;
                    }
                }
                // Only file names not yet recorded are taken, and only while fewer than 8 are
                // recorded. With 8 paths stored, every further new image is ignored without any
                // message.
                if (!m_lstRptPath.Contains(p_objImageInfo.m_strFileName) && m_lstRptPath.Count < 8)
                {
                    Image Img = null;

                    // If the thumbnail cannot be produced, the call ends before the path is
                    // recorded, so a later call for the same file can try again.
                    Img = m_objGetThumbnailImage(p_objImageInfo.m_strFileName);
                    if (Img == null)
                    {
                        return;
                    }
                    // Records whose m_intIsPositive is 2 or 0 are rejected before the path is
                    // recorded, so they never use one of the 8 slots.
                    if (p_objImageInfo.m_intIsPositive == 2) return;
                    if (p_objImageInfo.m_intIsPositive == 0)//不阳性不加载
                        return;
                    // The path is recorded only after every rejection above, so m_lstRptPath
                    // counts just the images that passed all checks.
                    m_lstRptPath.Add(p_objImageInfo.m_strFileName);

                    clsUcl_ImageSelect objCard = new clsUcl_ImageSelect();
                    objCard.BackColor = Color.FromArgb(65, 65, 65);

                    objCard.CurrentVO = p_objImageInfo;
                    objCard.m_pboImage.Image = Img;

                    objCard.m_likDelete.Text = "删除";

                    objCard.m_likDelete.Tag = p_objImageInfo.m_strFileName;
                    // A name with neither marker leaves the side label unset and isLeft false, so
                    // that card goes to panel 2.
                    bool isLeft = false;
                    if (p_objImageInfo.m_strFileName.Contains(".L."))
                    {
                        objCard.m_labelLR.Text = "左";
                        objCard.m_labelLR.ForeColor = Color.FromArgb(255, 0, 0);
                        isLeft = true;
                    }
                    else if (p_objImageInfo.m_strFileName.Contains(".R."))
                    {
                        objCard.m_labelLR.Text = "右";
                        objCard.m_labelLR.ForeColor = Color.FromArgb(255, 255, 0);
                        isLeft = false;
                    }
                    // The handler looks for the card two levels above the link. Once the user
                    // confirms, the matching records are unchecked and saved, and the report image
                    // list is rebuilt from the server records.
                    objCard.m_likDelete.LinkClicked += (send, obj) =>
                    {
                        LinkLabel link = send as LinkLabel;
                        clsUcl_ImageSelect objClickedCard = link.Parent.Parent as clsUcl_ImageSelect;


                        if (MessageBox.Show("是否删除", "是否删除", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            if (objClickedCard != null && objClickedCard.CurrentVO != null && objClickedCard.CurrentVO is clsRISImageInfo
                                && m_lstImage != null && m_lstImage.Count > 0)
                            {
                                var vo = objClickedCard.CurrentVO as clsRISImageInfo;
                                if (vo != null)
                                {
                                    // Matching uses report ID, capture time (m_strDateUTC) and
                                    // image type together, so every copy of the same image in
                                    // m_lstImage is unchecked, not just the clicked record.
                                    List<clsRISImageInfo> lstTemp = m_lstImage.Where(p => p.m_strReportID == vo.m_strReportID && p.m_strDateUTC == vo.m_strDateUTC && p.m_intImageType == vo.m_intImageType).ToList<clsRISImageInfo>();
                                    if (lstTemp != null && lstTemp.Count > 0)
                                    {
                                        long lngRes = -1;
                                        clsImageFileManager mgr = new clsImageFileManager();
                                        foreach (clsRISImageInfo item in lstTemp)
                                        {
                                            item.m_blnIsChecked = false;
                                            // Each matched record is saved with its check flag
                                            // cleared before the report's "US" image records are
                                            // read back, so the reload reflects the removal.
                                            lngRes = mgr.m_lngEditPrintImageRecord(item);

                                            //刷新图片列表
                                            List<clsRISImageInfo> lstRISImageInfo1 = null;
                                            List<clsRISImageInfo> lstRISImageInfo2 = null;

                                            mgr.m_lngRecordImage(vo.m_strReportID, "US", out lstRISImageInfo1);


                                            // The reloaded records are de-duplicated, and
                                            // reportImageList is rebuilt from them. This happens
                                            // once for each matched record, and the last pass
                                            // decides the final list.
                                            m_mthRemoveDuplication(lstRISImageInfo1, out lstRISImageInfo2);
                                            // Removing the path frees one of the 8 slots and lets
                                            // the same image be added again later.
                                            if (m_lstRptPath.Contains(vo.m_strFileName))
                                            {
                                                m_lstRptPath.Remove(vo.m_strFileName);
                                            }
                                            if (lstRISImageInfo2 == null)
                                            {
                                                reportImageList.Clear();
                                            }
                                            else
                                            {
                                                // Only qualifying records are counted, and every one
                                                // after the fourth is skipped. With 6 qualifying
                                                // records, the first 4 are added and the counter
                                                // ends at 6.
                                                int intReportImageCount = 0;//等于0限定乳腺最大输出数量是4张
                                                reportImageList.Clear();
                                                string strDir = Directory.GetCurrentDirectory();
                                                foreach (clsRISImageInfo info in lstRISImageInfo2)
                                                {
                                                    if (info.m_intIsPositive == 2)
                                                        continue;
                                                    if (info.m_intIsPositive == 0)//不阳性不加载
                                                        continue;
                                                    intReportImageCount++;
                                                    if (intReportImageCount > 4)
                                                        continue;
                                                    string path = info.m_strFileName;
                                                    // The stored path is rebased onto the working
                                                    // directory from the "DcmImageArchive" segment on.
                                                    // For example, "X:\a\DcmImageArchive\b.jpg" with
                                                    // working directory "C:\App" becomes
                                                    // "C:\App\DcmImageArchive\b.jpg". A path without
                                                    // that segment gives IndexOf -1, and Substring then
                                                    // throws.
                                                    int indx = path.IndexOf("DcmImageArchive");
                                                    path = path.Substring(indx);
                                                    // The rebased name is written back into the reloaded
                                                    // record itself before the record is wrapped for
                                                    // reportImageList.
                                                    info.m_strFileName = strDir + "\\" + path;
                                                    reportImageList.Add(new AIclsRISImageInfo(info));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // After confirmation the card is removed from panel 1 and disposed,
                            // whether or not any records matched.
                            m_objViewer.flowLayoutPanel1.Controls.Remove(objClickedCard);
                            objClickedCard.Dispose();
                        }
                    };
                    // On a right click, the tag image is redrawn and the file name is stored in
                    // the shared field strFile4ShowBig. A new three-item menu then opens at the
                    // click point, converted to screen coordinates.
                    objCard.m_pboImage.MouseClick += (sender, e) =>
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            RedrawTagImage(p_objImageInfo.m_strFileName);
                            strFile4ShowBig = p_objImageInfo.m_strFileName;
                            ContextMenuStrip ctxMenStrip = new ContextMenuStrip();
                            ToolStripMenuItem oriImage = new ToolStripMenuItem("查看原图", null, oriImage_onClick);

                            ToolStripMenuItem tagImage = new ToolStripMenuItem("查看标注图", null, tagImage_onClick);
                            ToolStripMenuItem traImage = new ToolStripMenuItem("查看跟踪图", null, traImage_onClick);
                            ctxMenStrip.Items.Add(oriImage);
                            ctxMenStrip.Items.Add(tagImage);
                            ctxMenStrip.Items.Add(traImage);
                            ctxMenStrip.Show(objCard.PointToScreen(e.Location));
                        }
                    };
                    // Only an existing file is enlarged. A left double-click passes sort index 1
                    // and any other button passes 2.
                    objCard.m_pboImage.MouseDoubleClick += (sender, e) =>
                    {
                        if (File.Exists(p_objImageInfo.m_strFileName))
                        {
                            RedrawTagImage(p_objImageInfo.m_strFileName);
                            int sortIndex = e.Button == MouseButtons.Left ? 1 : 2;
                            m_objViewer.ctlViewBox1.m_mthShowBigImage(p_objImageInfo.m_strFileName, sortIndex);
                        }
                    };
                    // The check state is copied onto matching records in both m_lstImage and
                    // reportImageList, matched on the same three keys as delete. If m_lstImage is
                    // null or empty, neither list is updated.
                    objCard.m_cboPrint.CheckedChanged += (send, obj) =>
                    {
                        CheckBox check = send as CheckBox;
                        clsUcl_ImageSelect objClickedCard = check.Parent.Parent as clsUcl_ImageSelect;

                        if (objClickedCard != null && objClickedCard.CurrentVO != null && objClickedCard.CurrentVO is clsRISImageInfo
                            && m_lstImage != null && m_lstImage.Count > 0)
                        {

                            var vo = objClickedCard.CurrentVO as clsRISImageInfo;
                            if (vo != null)
                            {
                                List<clsRISImageInfo> lstTemp = m_lstImage.Where(p => p.m_strReportID == vo.m_strReportID
                                       && p.m_strDateUTC == vo.m_strDateUTC && p.m_intImageType == vo.m_intImageType).ToList<clsRISImageInfo>();
                                if (lstTemp != null && lstTemp.Count > 0)
                                {
                                    foreach (clsRISImageInfo item in lstTemp)
                                    {
                                        item.m_blnIsChecked = check.Checked;
                                    }
                                }
                                List<clsRISImageInfo> lstReport = reportImageList.Where(p => p.m_strReportID == vo.m_strReportID
                                       && p.m_strDateUTC == vo.m_strDateUTC && p.m_intImageType == vo.m_intImageType).ToList<clsRISImageInfo>();
                                if (lstReport != null && lstReport.Count > 0)
                                {
                                    foreach (clsRISImageInfo item in lstReport)
                                    {
                                        item.m_blnIsChecked = check.Checked;
                                    }
                                }
                            }
                        }
                    };
                    // Checked is set after the handler is attached. A CheckBox raises
                    // CheckedChanged only when its value changes, so passing true marks the
                    // matching records at once, while passing false raises no event.
                    objCard.m_cboPrint.Checked = p_blnIsCheceked;
                    // The panel insertion is marshalled to the viewer's UI thread with Invoke,
                    // which blocks until it finishes. Exceptions raised there reach the catch
                    // below.
                    m_objViewer.Invoke(new Action(() =>
                    {
                        FlowLayoutPanel flowLayout = null;
                        if (isLeft)
                        {
                            flowLayout = m_objViewer.flowLayoutPanel1;
                        }
                        else
                        {
                            flowLayout = m_objViewer.flowLayoutPanel2;
                        }
                        // Cards with capture type 0 are tagged "Doc" and inserted before the first
                        // ctlImageSelect control whose print tag contains "BS". Every other card
                        // is tagged "BS" and appended, so the "Doc" cards stay grouped ahead of
                        // the "BS" cards.
                        if (p_objImageInfo.m_intCaptureType == 0)
                        {
                            clsUcl_ImageSelect objImageSelect = null;
                            objCard.m_cboPrint.Tag = "Doc";//标记为文保人员获取
                            bool flag = true;
                            for (int i = 0; i < flowLayout.Controls.Count; i++)
                            {
                                if (flowLayout.Controls[i] is ctlImageSelect)
                                {
                                    objImageSelect = flowLayout.Controls[i] as clsUcl_ImageSelect;
                                    if (objImageSelect.m_cboPrint.Tag != null && objImageSelect.m_cboPrint.Tag.ToString().Contains("BS"))
                                    {
                                        flag = false;
                                        flowLayout.Controls.Add(objCard);
                                        // Adding appends the card, and SetChildIndex then moves it
                                        // to position i. For example, [Doc, BS1, BS2] with i = 1
                                        // becomes [Doc, new, BS1, BS2].
                                        flowLayout.Controls.SetChildIndex(objCard, i);
                                        break;
                                    }
                                }
                            }
                            // When no "BS" card was found, the card simply goes at the end.
                            if (flag)
                            {
                                flowLayout.Controls.Add(objCard);
                            }
                        }
                        else
                        {
                            objCard.m_cboPrint.Tag = "BS";
                            flowLayout.Controls.Add(objCard); //放在后面
                        }
                        flowLayout.Refresh();
                    }));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller cannot tell that the card was
                // not added.
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        #endregion

        #region 载入报告图片

        /// <summary>
        /// 发送图像到报告中
        /// </summary>
        /// <param name="p_lstReportImages"></param>
        public void m_mthSendImageToReportNew(List<clsRISImageInfo> p_lstReportImages, bool p_blnShowWarn = false)
        {
            // Both panels are cleared before anything else, so an empty input list still leaves
            // them empty.
            m_objViewer.flowLayoutPanel1.Controls.Clear();
            m_objViewer.flowLayoutPanel1.Refresh();

            m_objViewer.flowLayoutPanel2.Controls.Clear();
            m_objViewer.flowLayoutPanel2.Refresh();

            // An empty list returns before the manual images are merged, so manual images appear
            // only alongside at least one report image.
            if (p_lstReportImages.Count == 0) return;
            // The manual images are appended into the caller's own list, which therefore grows
            // with each call.
            if (m_lstManualImgeInfo.Count > 0)
                p_lstReportImages.AddRange(m_lstManualImgeInfo);
            int numL = 0, numR = 0;
            clsRISImageInfo vo = null;
            foreach (clsRISImageInfo item in p_lstReportImages)
            {
                // Unless m_blnShowHP is set, an image whose AI result has exactly one lesion of
                // type Normal is skipped and not counted for either side.
                if (!m_objViewer.m_blnShowHP)
                {
                    if (item.m_AIAnalysisResult.nLessionsCount == 1 && item.m_AIAnalysisResult.LessionTypes[0] == LessionType.Normal)
                    {
                        continue;
                    }
                }
                // The side is counted from the name as it was before the startup path is prefixed.
                // Names containing ".L." count as left and all others as right.
                string fileName = item.m_strFileName;
                if (!fileName.Contains(Application.StartupPath))
                    item.m_strFileName = Application.StartupPath + "\\" + item.m_strFileName;
                if (fileName.Contains(".L.")) numL++;
                else numR++;
                m_mthAddImageToBoxNew(item, item.m_blnIsChecked);
            }
            // When no image was counted, no warning can apply.
            if (numL == 0 && numR == 0) return;
            // A warning appears only when one side has images and the other has none. It suggests
            // choosing up to 2 quadrant images for the empty side. For example, numL 3 and numR 0
            // gives num 2, and numL 1 gives 1. The load-quadrant button then gets the focus.
            if (p_blnShowWarn)
            {
                int num = 1;
                if (numL > 0 && numR == 0)
                {
                    num = numL > 2 ? 2 : numL;
                    string s = string.Format("左乳有 {0} 张病灶图, 右乳没有病灶图，是健康的。\r\n请获取象限图并选择 {1} 张作为右乳的报告图。", numL, num);
                    var result = UCMessageBoxEx.Show(s, "温馨提示", MessageBoxButtons.OK);
                    m_objViewer.btn_LoadQuadrantImage.Focus();
                }
                else if (numR > 0 && numL == 0)
                {
                    num = numR > 2 ? 2 : numR;
                    string s = string.Format("右乳有 {0} 张病灶图, 左乳没有病灶图，是健康的。\r\n请获取象限图并选择 {1} 张作为左乳的报告图。", numR, num);
                    var result = UCMessageBoxEx.Show(s, "温馨提示", MessageBoxButtons.OK);
                    m_objViewer.btn_LoadQuadrantImage.Focus();
                }
            }
        }
        /// <summary>
        /// Builds one card without the 8-image limit, the duplicate check or the positivity filter,
        /// and adds a label with the size of each lesion. Its print check box updates the viewer's
        /// m_lstReportImageInfo, matched on report ID and capture time only. Every card is tagged
        /// "BS" and appended to its side's panel.
        /// </summary>
        private void m_mthAddImageToBoxNew(clsRISImageInfo p_objImageInfo, bool p_blnIsCheceked)
        {
            if (p_objImageInfo == null)
            {
                return;
            }

            try
            {
                Image Img = null;
                Img = m_objGetThumbnailImage(p_objImageInfo.m_strFileName);
                if (Img == null)
                {
                    return;
                }

                clsUcl_ImageSelect objCard = new clsUcl_ImageSelect();
                objCard.BackColor = Color.FromArgb(65, 65, 65);
                objCard.CurrentVO = p_objImageInfo;
                objCard.m_pboImage.Image = Img;
                objCard.m_likDelete.Text = "删除";
                objCard.m_likDelete.Tag = p_objImageInfo.m_strFileName;
                bool isLeft = false;
                if (p_objImageInfo.m_strFileName.Contains(".L."))
                {
                    objCard.m_labelLR.Text = "左";
                    objCard.m_labelLR.ForeColor = Color.FromArgb(255, 0, 0);
                    isLeft = true;
                }
                else if (p_objImageInfo.m_strFileName.Contains(".R."))
                {
                    objCard.m_labelLR.Text = "右";
                    objCard.m_labelLR.ForeColor = Color.FromArgb(255, 255, 0);
                    isLeft = false;
                }
                //这里添加病灶的信息
                int numLesion = p_objImageInfo.m_AIAnalysisResult.nLessionsCount;
                // Sizes are the lesion rectangle's w and h divided by m_flEquivalent and rounded
                // to one decimal. For example, w 123 with m_flEquivalent 10 gives 12.3. One lesion
                // gives a single line, several give one line each, and zero lesions give empty
                // text. LessionTypes and LessionRects must hold at least nLessionsCount entries.
                if (numLesion == 1)
                {
                    LessionType lesionType = p_objImageInfo.m_AIAnalysisResult.LessionTypes[0];
                    string lesionInfo = m_objViewer.m_mthConvLesionName(lesionType);
                    Rect lesionRect = p_objImageInfo.m_AIAnalysisResult.LessionRects[0];
                    double dblWidthMm = Math.Round(lesionRect.w / m_objViewer.m_flEquivalent,1);
                    double dblHeightMm = Math.Round(lesionRect.h / m_objViewer.m_flEquivalent, 1);
                    objCard.m_labelInfo.Text = string.Format("{0}:{1}mmx{2}mm", lesionInfo, dblWidthMm, dblHeightMm);
                }
                else
                {
                    string strSizes = "";
                    for (int i = 0; i < numLesion; i++)
                    {
                        LessionType lesionType = p_objImageInfo.m_AIAnalysisResult.LessionTypes[i];
                        string lesionInfo = m_objViewer.m_mthConvLesionName(lesionType);
                        Rect lesionRect = p_objImageInfo.m_AIAnalysisResult.LessionRects[i];
                        double dblWidthMm = Math.Round(lesionRect.w / m_objViewer.m_flEquivalent, 1);
                        double dblHeightMm = Math.Round(lesionRect.h / m_objViewer.m_flEquivalent, 1);
                        strSizes+=string.Format("{0}:{1}mmx{2}mm\n", lesionInfo, dblWidthMm, dblHeightMm);
                    }
                    objCard.m_labelInfo.Text = strSizes;

                }
                // This delete only removes the card from panel 1 and disposes it. No record is
                // unchecked or saved.
                objCard.m_likDelete.LinkClicked += (send, obj) =>
                {
                    LinkLabel link = send as LinkLabel;
                    clsUcl_ImageSelect objClickedCard = link.Parent.Parent as clsUcl_ImageSelect;

                    if (MessageBox.Show("是否删除", "是否删除", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        m_objViewer.flowLayoutPanel1.Controls.Remove(objClickedCard);
                        objClickedCard.Dispose();
                    }
                };
                objCard.m_pboImage.MouseClick += (sender, e) =>
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        RedrawTagImage(p_objImageInfo.m_strFileName);
                        strFile4ShowBig = p_objImageInfo.m_strFileName;
                        ContextMenuStrip ctxMenStrip = new ContextMenuStrip();
                        ToolStripMenuItem oriImage = new ToolStripMenuItem("查看原图", null, oriImage_onClick);
                        ToolStripMenuItem tagImage = new ToolStripMenuItem("查看标注图", null, tagImage_onClick);
                        ToolStripMenuItem traImage = new ToolStripMenuItem("查看跟踪图", null, traImage_onClick);
                        ctxMenStrip.Items.Add(oriImage);
                        ctxMenStrip.Items.Add(tagImage);
                        ctxMenStrip.Items.Add(traImage);
                        ctxMenStrip.Show(objCard.PointToScreen(e.Location));
                    }
                };
                objCard.m_pboImage.MouseDoubleClick += (sender, e) =>
                {
                    if (File.Exists(p_objImageInfo.m_strFileName))
                    {
                        RedrawTagImage(p_objImageInfo.m_strFileName);
                        int sortIndex = e.Button == MouseButtons.Left ? 1 : 2;
                        m_objViewer.ctlViewBox1.m_mthShowBigImage(p_objImageInfo.m_strFileName, sortIndex);
                    }
                };
                // Every report image with the same report ID and capture time takes the new check
                // state, whatever its image type.
                objCard.m_cboPrint.CheckedChanged += (send, obj) =>
                {
                    CheckBox check = send as CheckBox;
                    clsUcl_ImageSelect objClickedCard = check.Parent.Parent as clsUcl_ImageSelect;

                    if (objClickedCard != null && objClickedCard.CurrentVO != null && objClickedCard.CurrentVO is clsRISImageInfo)
                    {
                        var vo = objClickedCard.CurrentVO as clsRISImageInfo;
                        if (vo != null)
                        {
                            List<clsRISImageInfo> lstTemp = m_objViewer.m_lstReportImageInfo.Where(p => p.m_strReportID == vo.m_strReportID
                                   && p.m_strDateUTC == vo.m_strDateUTC).ToList<clsRISImageInfo>();
                            if (lstTemp != null && lstTemp.Count > 0)
                            {
                                foreach (clsRISImageInfo item in lstTemp)
                                {
                                    item.m_blnIsChecked = check.Checked;
                                }
                            }
                        }
                    }
                };
                // As with the other card builder, true raises CheckedChanged and marks the
                // matching records, while false raises nothing.
                objCard.m_cboPrint.Checked = p_blnIsCheceked;
                m_objViewer.Invoke(new Action(() =>
                {
                    FlowLayoutPanel flowLayout = null;
                    if (isLeft)
                    {
                        flowLayout = m_objViewer.flowLayoutPanel1;
                    }
                    else
                    {
                        flowLayout = m_objViewer.flowLayoutPanel2;
                    }

                    objCard.m_cboPrint.Tag = "BS";
                    flowLayout.Controls.Add(objCard); //放在后面

                    flowLayout.Refresh();
                }));
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Manual images pile up in m_lstManualImgeInfo. After each append, duplicates are removed
        /// with ImageInfoCompare and the field is replaced by a new list. Nothing here ever empties
        /// it.
        /// </summary>
        public void m_mthAddImageToBoxManual(List<clsRISImageInfo> p_lstObjInfo)
        {
            try
            {
                m_lstManualImgeInfo.AddRange(p_lstObjInfo);
                m_lstManualImgeInfo = m_lstManualImgeInfo.Distinct(new ImageInfoCompare()).ToList();
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        #endregion

        #region 辅助功能
        /// <summary>
        /// 对一个用于显示图像的字典进行初始化
        /// </summary>
        public void InitializeImageDict()
        {
            // Resets the shared dictionaries and key order that InitializeDownloadImageList reads.
            OriImageDict.Clear();
            LesImageDict.Clear();
            traImageDict.Clear();
            imageKeysOrder.Clear();
        }

        /// <summary>
        /// 重新初始化每个需要下载图片列表
        /// </summary>
        private void InitializeDownloadImageList()
        {
            // The download count is taken before missing lesion and tracking entries are filled in
            // below. For example, 3 original, 1 lesion and 0 tracking entries give 4.
            downloadImageList.Clear();
            realDownloadImageCount = OriImageDict.Count + LesImageDict.Count + traImageDict.Count;
            int m_lstImageCount = m_lstImage.Count;
            List<AIclsRISImageInfo> ckbSimilarImageInfoList = new List<AIclsRISImageInfo>();
            List<AIclsRISImageInfo> ckbNoSimilarImageInfoList = new List<AIclsRISImageInfo>();
            // For each original key without a lesion or tracking entry, a record is made by
            // replacing ".1." with ".2." (type 2) or ".3." (type 3) in the original's name. For
            // example, "a.L.1.jpg" becomes "a.L.2.jpg". Replace changes every occurrence in the
            // name.
            foreach (string key in OriImageDict.Keys)
            {
                if (LesImageDict.ContainsKey(key));
                else
                {
                    LesImageDict[key] = new clsRISImageInfo
                    {
                        m_intImageType = 2,
                        m_strFileName = OriImageDict[key].m_strFileName.Replace(".1.", ".2.")
                    };
                }
                if (traImageDict.ContainsKey(key)) ;
                else
                {
                    traImageDict[key] = new clsRISImageInfo
                    {
                        m_intImageType = 3,
                        m_strFileName = OriImageDict[key].m_strFileName.Replace(".1.", ".3.")
                    };
                }
            }

            // Each key in imageKeysOrder adds its original, lesion and tracking records in that
            // order. Every key here must exist in OriImageDict, otherwise the lookup throws
            // KeyNotFoundException.
            for (int i = 0; i < imageKeysOrder.Count; i++)
            {
                string imageKey = imageKeysOrder[i];
                // With ckb_Similar checked, a group whose original name contains "_Similar" goes
                // to a separate list. That list is appended after the other groups, so similar
                // images come last and each part keeps the order of imageKeysOrder.
                if (m_objViewer.ckb_Similar.Checked)
                {
                    clsRISImageInfo RISImageInfo = OriImageDict[imageKey];
                    if (RISImageInfo.m_strFileName.LastIndexOf("_Similar") != -1)
                    {
                        ckbSimilarImageInfoList.Add(new AIclsRISImageInfo(RISImageInfo));
                        ckbSimilarImageInfoList.Add(new AIclsRISImageInfo(LesImageDict[imageKey]));
                        if (traImageDict.ContainsKey(imageKey))
                        {
                            ckbSimilarImageInfoList.Add(new AIclsRISImageInfo(traImageDict[imageKey]));
                        }
                    }
                    else
                    {
                        ckbNoSimilarImageInfoList.Add(new AIclsRISImageInfo(RISImageInfo));
                        ckbNoSimilarImageInfoList.Add(new AIclsRISImageInfo(LesImageDict[imageKey]));
                        if (traImageDict.ContainsKey(imageKey))
                        {
                            ckbNoSimilarImageInfoList.Add(new AIclsRISImageInfo(traImageDict[imageKey]));
                        }
                    }
                }
                else
                {
                    downloadImageList.Add(new AIclsRISImageInfo(OriImageDict[imageKey]));
                    downloadImageList.Add(new AIclsRISImageInfo(LesImageDict[imageKey]));
                    if (traImageDict.ContainsKey(imageKey))
                    {
                        downloadImageList.Add(new AIclsRISImageInfo(traImageDict[imageKey]));
                    }
                }
            }
            if (m_objViewer.ckb_Similar.Checked)
            {
                downloadImageList.AddRange(ckbNoSimilarImageInfoList);
                downloadImageList.AddRange(ckbSimilarImageInfoList);
            }
            // For each listed file that exists, m_mthRebuildPath splits its name into three paths.
            // When the local copy exists, its hash is stored under prePath, replacing any earlier
            // hash. localImageHashDict is not cleared here.
            for (int i = 0; i < downloadImageList.Count; i++)
            {
                AIclsRISImageInfo RISImageInfo = downloadImageList[i];
                string prePath = "", localPath = "", cloudPath = "";
                m_mthRebuildPath(RISImageInfo.m_strFileName, out prePath, out localPath, out cloudPath);
                if (File.Exists(RISImageInfo.m_strFileName))
                {
                    if (File.Exists(localPath))
                        localImageHashDict[prePath] = m_strGetHashValue(localPath);
                }
            }
        }
        /// <summary>
        /// 从服务器去下载超声图片
        /// </summary>

        public void m_mthGetImageInfoAndDownload()
        {
            // The file manager is created on first use and reused afterwards.
            if (m_objViewer.m_objManager == null) m_objViewer.m_objManager = new clsImageFileManager();
            if (_lstImageInfo?.Count > 0) _lstImageInfo.Clear();
            try
            {
                m_objViewer.label_Display.Text = "准备下载...";
                List<System.Drawing.Image> lstImages = null;
                // The results checked below come from the out parameters of m_lngGetImage, which
                // runs in this callback while the wait message is shown.
                WaittingUI.WaittingForWork("正在查询云端数据, 请稍候……", (o) =>
                {
                    long lngRes = m_objViewer.m_objManager.m_lngGetImage(m_objViewer.m_strReportID, m_strModality, out lstImages, out _lstImageInfo);
                }, null);

                if (_lstImageInfo != null && _lstImageInfo.Count > 0)
                {
                    m_objViewer.label_Display.Text = "开始下载...";
                    m_objViewer._numFile = 0;

                    // The thread count is read from system parameter "AI34" for the current
                    // hospital, and a blank value means 5. A non-numeric value makes int.Parse
                    // throw, and the catch below logs it.
                    string hospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                    string settingValue = jalmeBex.Base.Global.Info.clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI34", hospitalID);
                    settingValue = string.IsNullOrWhiteSpace(settingValue) ? "5" : settingValue;
                    _ThreadNum = int.Parse(settingValue);
                    // The preprocessor is created once, and later calls only give it the new
                    // records.
                    if (_filePreprocessor == null)
                        _filePreprocessor = new clsFilePreprocessor(_lstImageInfo);
                    else
                        _filePreprocessor.m_mthRefreshImageInfo(_lstImageInfo);
                    // A prepare thread that is still running is aborted before a new one starts,
                    // so only one prepare thread is kept.
                    if (_ThreadPrepare != null && _ThreadPrepare.IsAlive)
                    {
                        _ThreadPrepare.Abort();
                        _ThreadPrepare = null;
                    }
                    // Fewer records than the thread count uses the single-threaded worker. For
                    // example, 3 records with 5 threads runs single-threaded, while 5 records with
                    // 5 threads runs multi-threaded.
                    if (_lstImageInfo.Count < _ThreadNum)
                        _ThreadPrepare = new Thread(new ThreadStart(m_mthPrepareWork));
                    else
                        _ThreadPrepare = new Thread(new ThreadStart(m_mthPrepareWorkMultiThread));
                    // The worker runs in a single-threaded apartment, and as a background thread
                    // it does not keep the process alive after the UI exits.
                    _ThreadPrepare.SetApartmentState(ApartmentState.STA);
                    _ThreadPrepare.IsBackground = true;
                    _ThreadPrepare.Start();
                }
                else
                {
                    // With no records, the preprocessor gets an empty list and its three counters
                    // are reset to zero.
                    if (_filePreprocessor != null)
                    {
                        _filePreprocessor.m_mthRefreshImageInfo(new List<clsRISImageInfo>());
                        _filePreprocessor._intFileCounter = 0;
                        _filePreprocessor._intLoadedCounter = 0;
                        _filePreprocessor._intPreloadCounter = 0;
                    }
                    m_objViewer.label_Display.Text = "选中人员无图片数据";
                    m_objViewer._numFile = 0;
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                // Only the exception message is logged, under the label
                // "m_mthGetImageInfoByRptID".
                objLog.LogError("m_mthGetImageInfoByRptID\t" + ex.Message);
            }
        }
        #endregion
    }
}
