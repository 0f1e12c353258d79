/*
 * Builds the list of images that go on a printed ultrasound report, and also handles the toolbar
 * layout, the thumbnail panel and its paging for the AI workstation form. SetPrintImageFile
 * gathers the images checked in the two image panels and the quadrant list. When it finds none, it
 * falls back in turn to checked quadrant and healthy images, files fetched from the file server,
 * and finally fixed template files. GetNegativeImages and the fallback paths share
 * m_lstQuadrantImage, which maps list-view rows to local file paths. PreprocessingImageData splits
 * the controller's image list into left and right lists, and the paging and checkbox handlers
 * redraw the thumbnails through DisplayThumbnail using the shared _pageIdx and _stopAutoShow
 * fields.
 */
using jalmeBex.Base.Control;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Global.Info;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        #region 打印报告图片

        /// <summary>
        /// Fills p_lstPrintImageInfo with the images to print, asking the user before fetching any
        /// fallback images. strType is not read in the code here. blnUseTemplate allows the
        /// template images to be used when every other source yields nothing.
        /// </summary>
        private void SetPrintImageFile(out List<clsRISImageInfo> p_lstPrintImageInfo, string strType = "AI", bool blnUseTemplate = false)
        {
            // The out list is set to an empty list first, so an early return after the
            // missing-report-ID message hands back an empty list, not null.
            p_lstPrintImageInfo = new List<clsRISImageInfo>();
            // Working list of chosen images; every exit path copies this into the out parameter.
            List<clsRISImageInfo> list = new List<clsRISImageInfo>();

            int rCnt = 0;   //已选报告图片数
            string reportID;   //报告ID
            // The current row's Tag is expected to hold the report object; its report ID wins over
            // the text box value.
            clsUltraSoundReport objUltraSoundReport = m_objCurrentItem.Tag as clsUltraSoundReport;
            if (!string.IsNullOrWhiteSpace(objUltraSoundReport.m_strReportID))
                reportID = objUltraSoundReport.m_strReportID;
            else
                reportID = m_txtReportID.Text.Trim();

            // Without a report ID, neither the server queries below nor the downloads can run, so
            // the user is told to reopen the patient and nothing is returned.
            if (string.IsNullOrWhiteSpace(reportID))
            {
                UCMessageBoxEx.Show(string.Format("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 {0} 后再尝试打印报告", objUltraSoundReport.m_strPatientName), "温馨提示", MessageBoxButtons.OK);
                return;
            }
            string hospitalId = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            //获取到AI分析结果
            BUAnalysisResult analysisResult = default(BUAnalysisResult);
            //遍历左乳图片->判断左乳是否为健康
            bool lflag = false;
            // Only checked thumbnails count. Each one is added in panel order, and analysisResult
            // ends up holding the AI result of the last checked image seen across both panels.
            foreach (var controlItem in flowLayoutPanel1.Controls)
            {
                var ucimage = controlItem as clsUcl_ImageSelect;
                // The cast uses "as", so every child of the panel is taken to be a
                // clsUcl_ImageSelect.
                if (!ucimage.m_cboPrint.Checked)
                {
                    continue;
                }

                clsRISImageInfo currentVo = ucimage.CurrentVO as clsRISImageInfo;
                list.Add(currentVo);
                lflag = true;
                analysisResult = currentVo.m_AIAnalysisResult;
            }
            //遍历右乳图片->判断右乳是否为健康
            bool rflag = false;
            // Same collection as for the first panel; rflag records that at least one image here
            // was checked.
            foreach (var controlItem in flowLayoutPanel2.Controls)
            {
                var ucimage = controlItem as clsUcl_ImageSelect;
                if (!ucimage.m_cboPrint.Checked)
                {
                    continue;
                }
                clsRISImageInfo currentVo = ucimage.CurrentVO as clsRISImageInfo;
                list.Add(currentVo);
                rflag = true;
                analysisResult = currentVo.m_AIAnalysisResult;
            }
            //遍历象限图
            for (int i = 0; i < listView_Quadrant.Items.Count; i++)
            {
                // The list-view row index doubles as the index into m_lstQuadrantImage, so the two
                // must stay in the same order and length.
                ListViewItem item = listView_Quadrant.Items[i];
                if (item.Checked)
                {
                    int index = item.Index;
                    string filePath = m_lstQuadrantImage[index];
                    clsRISImageInfo vo = new clsRISImageInfo();
                    vo.m_strFileName = filePath;
                    // Quadrant images carry no analysis of their own and borrow the result of the
                    // last checked panel image, or the default value if none was checked.
                    vo.m_AIAnalysisResult = analysisResult;
                    list.Add(vo);
                }
            }
            // rCnt is the number of images gathered from all three sources so far.
            rCnt = list.Count;

            if (lflag && !rflag && rCnt == 0)
            {
                var result = UCMessageBoxEx.Show("右乳是健康的，没有病灶图，需要使用象限图补充报告图吗？", "温馨提示", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel || result == DialogResult.No)
                {
                    p_lstPrintImageInfo = list;
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    List<clsRISImageInfo> lstNegativeImage;
                    // Flag 2 makes GetNegativeImages pick files whose names contain .21.png or
                    // .22.png, taking at most rCnt of them.
                    GetNegativeImages(2, rCnt, reportID, hospitalId, out lstNegativeImage);
                    list.AddRange(lstNegativeImage);
                }
            }
            if (rflag && !lflag && rCnt == 0)
            {
                var result = UCMessageBoxEx.Show("左乳是健康的，没有病灶图，需要使用象限图补充报告图吗？", "温馨提示", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel || result == DialogResult.No)
                {
                    p_lstPrintImageInfo = list;
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    List<clsRISImageInfo> lstNegativeImage;
                    // Flag 1 picks files containing .11.png or .12.png; the chosen images are
                    // appended after those already gathered.
                    GetNegativeImages(1, rCnt, reportID, hospitalId, out lstNegativeImage);
                    list.AddRange(lstNegativeImage);
                }
            }

            // The count is taken again here because the two prompts above may have appended
            // images.
            rCnt = list.Count;
            // The fallbacks below run only when nothing at all was chosen.
            if (rCnt == 0)
            {
                // With fewer than four known quadrant paths, the user is offered a download
                // instead of a manual pick; No or Cancel returns the empty list at once.
                if (m_lstQuadrantImage.Count < 4)
                {
                    var result = UCMessageBoxEx.Show("病灶图数量小于4张，需要下载象限图补充报告图吗？", "温馨提示", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Cancel || result == DialogResult.No)
                    {
                        p_lstPrintImageInfo = list;
                        return;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        //下载象限图
                        DataTable quadrantTable = null;
                        // The query's return value must be positive and must yield at least one
                        // row before any row is read.
                        long lngQuadrantReturn = clsImageFileManager.m_lngQueryQuadrantImage(reportID, out quadrantTable);
                        if (lngQuadrantReturn > 0 && quadrantTable != null && quadrantTable.Rows.Count > 0)
                        {
                            #region Down load image from file server
                            foreach (DataRow row in quadrantTable.Rows)
                            {
                                clsRISImageInfo vo = new clsRISImageInfo();
                                // A null type column counts as 0, so such rows fail the "greater
                                // than 10" test and are skipped.
                                int imageType = row["imagetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(row["imagetype_int"]);
                                int capturetype = row["capturetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(row["capturetype_int"]);
                                if (imageType > 10 && capturetype > 10)
                                {
                                    string filePath1 = row["filename_vchr"] == DBNull.Value ? "" : row["filename_vchr"].ToString();
                                    if (string.IsNullOrWhiteSpace(filePath1))
                                    {
                                        continue;
                                    }
                                    // The stored path is cut at the archive folder name, and the
                                    // part after it becomes the local path. For example, with
                                    // folder name F, "srv\F\sub\a.png" splits into "srv\" and
                                    // "\sub\a.png". The local path is then StartupPath + "\F" +
                                    // "\sub\a.png". A path without F, or one starting with F,
                                    // gives a single piece and the row is skipped.
                                    string[] filePathArr1 = filePath1.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                                    if (filePathArr1 != null && filePathArr1.Length > 1)
                                    {
                                        string strAbsoluteFilePath = string.Format("{0}\\{1}{2}", Application.StartupPath, m_strDefaultArchiveFolder, filePathArr1[1].ToString().Trim());
                                        // A file already on disk is reused; only missing files are
                                        // fetched from the server into the same local path.
                                        if (!File.Exists(strAbsoluteFilePath))
                                        {
                                            string startPath = Application.StartupPath + @"\" + m_strDefaultArchiveFolder;
                                            string strRelativeFilePath = m_strDefaultArchiveFolder + filePathArr1[1].ToString().Trim();
                                            bool result1 = DownLoadImageFromFileServer(hospitalId, strRelativeFilePath, startPath, strAbsoluteFilePath);
                                            if (result1)
                                            {
                                                // Every downloaded quadrant path is recorded, even
                                                // if it is not picked for the report.
                                                m_lstQuadrantImage.Add(strAbsoluteFilePath);
                                                //没有病灶图像的情况下默认取对称的象限图作为报告图
                                                if (strAbsoluteFilePath.Contains(".11.png") || strAbsoluteFilePath.Contains(".12.png")
                                                    || strAbsoluteFilePath.Contains(".21.png") || strAbsoluteFilePath.Contains(".22.png"))
                                                {
                                                    vo.m_strFileName = strAbsoluteFilePath;
                                                    list.Add(vo);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            m_lstQuadrantImage.Add(strAbsoluteFilePath);
                                            //没有病灶图像的情况下默认取对称的象限图作为报告图
                                            if (strAbsoluteFilePath.Contains(".11.png") || strAbsoluteFilePath.Contains(".12.png")
                                                || strAbsoluteFilePath.Contains(".21.png") || strAbsoluteFilePath.Contains(".22.png"))
                                            {
                                                vo.m_strFileName = strAbsoluteFilePath;
                                                list.Add(vo);
                                            }
                                        }
                                    }
                                }
                                // Stops reading rows once four images are gathered. Rows skipped
                                // by "continue" for an empty file name bypass this check, which is
                                // harmless because they add nothing.
                                if (list.Count == 4)
                                {
                                    break;
                                }
                            }
                            #endregion
                        }
                    }
                }
                else
                {
                    //补充健康图
                    m_lstManualSelectImage.Clear();
                    for (int i = 0; i < listView_Quadrant.Items.Count; i++)
                    {
                        ListViewItem item = listView_Quadrant.Items[i];
                        if (item.Checked)
                        {
                            int index = item.Index;
                            string filePath = m_lstQuadrantImage[index];
                            m_lstManualSelectImage.Add(filePath);
                            clsRISImageInfo vo = new clsRISImageInfo();
                            vo.m_strFileName = filePath;
                            list.Add(vo);
                            // The cap of four is checked after each addition, so at most four
                            // quadrant images are taken here.
                            if (m_lstManualSelectImage.Count == 4)
                            {
                                break;
                            }
                        }
                    }

                    // The healthy list is read only if fewer than four quadrant images were
                    // ticked, and it fills the remaining slots up to four.
                    if (m_lstManualSelectImage.Count < 4)
                    {
                        for (int i = 0; i < listView_Healthy.Items.Count; i++)
                        {
                            ListViewItem item = listView_Healthy.Items[i];
                            if (item.Checked)
                            {
                                int index = item.Index;
                                // Healthy rows map by index into m_lstHealthyImage, just as
                                // quadrant rows map into m_lstQuadrantImage.
                                string filePath = m_lstHealthyImage[index];
                                m_lstManualSelectImage.Add(filePath);
                                clsRISImageInfo vo = new clsRISImageInfo();
                                vo.m_strFileName = filePath;
                                list.Add(vo);
                                if (m_lstManualSelectImage.Count == 4)
                                {
                                    break;
                                }
                            }
                        }

                        // rCnt is 0 in this branch, so the test means fewer than four ticked
                        // images. For example, one quadrant plus two healthy gives 3 < 4: the
                        // message is shown and those three images are returned.
                        if (m_lstManualSelectImage.Count < 4 - rCnt)
                        {
                            UCMessageBoxEx.Show(string.Format("您选择 {0} 张 [象限图 / 健康图] 不够 4 张，请确认后再打印", m_lstManualSelectImage.Count), "温馨提示", MessageBoxButtons.OK);
                            p_lstPrintImageInfo = list;
                            return;
                        }
                    }
                }

                // The shared quadrant path list is emptied here, so paths added by the download
                // above are not kept past this call.
                m_lstQuadrantImage.Clear();
                // This is the last server fallback: if still nothing was gathered, all healthy
                // images stored for the report are used.
                if (list.Count == 0)
                {
                    //加载健康图
                    long lngReturn = clsImageFileManager.m_lngQueryHealthyImage(reportID, out DataTable imageTable);
                    if (lngReturn > 0 && imageTable != null && imageTable.Rows.Count > 0)
                    {
                        DataView dataView = imageTable.DefaultView;
                        // ToTable copies the rows in the order and filter of the table's default
                        // view, and the loop reads that copy.
                        imageTable = dataView.ToTable();
                        #region Down load image from file server
                        // Uses the same path splitting and download-if-missing rule as the
                        // quadrant rows, but with no type filter, no file-name markers and no
                        // limit on count.
                        foreach (DataRow row in imageTable.Rows)
                        {
                            clsRISImageInfo vo = new clsRISImageInfo();
                            string filePath1 = row["filename_vchr"] == DBNull.Value ? "" : row["filename_vchr"].ToString();
                            if (string.IsNullOrWhiteSpace(filePath1))
                            {
                                continue;
                            }
                            string[] filePathArr1 = filePath1.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                            if (filePathArr1 != null && filePathArr1.Length > 1)
                            {
                                string strAbsoluteFilePath = string.Format("{0}\\{1}{2}", Application.StartupPath, m_strDefaultArchiveFolder, filePathArr1[1].ToString().Trim());
                                if (!File.Exists(strAbsoluteFilePath))
                                {
                                    string startPath = Application.StartupPath + @"\" + m_strDefaultArchiveFolder;
                                    string strRelativeFilePath = m_strDefaultArchiveFolder + filePathArr1[1].ToString().Trim();
                                    bool result1 = DownLoadImageFromFileServer(hospitalId, strRelativeFilePath, startPath, strAbsoluteFilePath);
                                    if (result1)
                                    {
                                        // Only a successful download is added; a failed one is
                                        // dropped without a message.
                                        vo.m_strFileName = strAbsoluteFilePath;
                                        list.Add(vo);
                                    }
                                }
                                else
                                {
                                    vo.m_strFileName = strAbsoluteFilePath;
                                    list.Add(vo);
                                }
                            }


                        }
                        #endregion
                    }


                    // Template images are used only when every other source gave nothing and the
                    // caller allowed them. The single "&" still evaluates both operands of the
                    // bool test.
                    if (list.Count == 0 & blnUseTemplate)
                    {
                        #region 用模板的
                        // The left template path is added twice and the right one twice, giving
                        // four images in left, left, right, right order.
                        string dText1 = Application.StartupPath + @"//RisImages//1.0000000.000000.0000000000.000000000000000000_Healthy4Report.L.png";
                        string dText2 = Application.StartupPath + @"//RisImages//1.0000000.000000.0000000000.000000000000000000_Healthy4Report.R.png";
                        clsRISImageInfo vo1 = new clsRISImageInfo();
                        vo1.m_strFileName = dText1;
                        list.Add(vo1);
                        vo1 = new clsRISImageInfo();
                        vo1.m_strFileName = dText1;
                        list.Add(vo1);
                        vo1 = new clsRISImageInfo();
                        vo1.m_strFileName = dText2;
                        list.Add(vo1);
                        vo1 = new clsRISImageInfo();
                        vo1.m_strFileName = dText2;
                        list.Add(vo1);
                        #endregion
                    }
                }
            }
            // Every path that does not return early ends here, handing back whatever was gathered,
            // which may be an empty list.
            p_lstPrintImageInfo = list;
        }

        /// <summary>
        /// Queries the report's quadrant images, downloads missing files, and returns at most
        /// p_addCnt images for one side. Flag 1 takes names with .11.png or .12.png, and flag 2
        /// takes names with .21.png or .22.png. Any other flag value returns nothing but still
        /// records paths.
        /// </summary>
        private void GetNegativeImages(int p_intFlag, int p_addCnt, string p_strReportID, string p_hospitalID, out List<clsRISImageInfo> p_lstNegativeImage)
        {
            // The out list starts empty, so a failed query or an empty table returns an empty
            // list.
            p_lstNegativeImage = new List<clsRISImageInfo>();
            long lngRes = clsImageFileManager.m_lngQueryQuadrantImage(p_strReportID, out DataTable imageTable);
            if (lngRes > 0 && imageTable != null && imageTable.Rows.Count > 0)
            {
                // outCnt counts the images picked so far; it is compared at the top of each row,
                // so a limit of 0 stops before any row is read.
                int outCnt = 0;
                #region Down load image from file server
                foreach (DataRow row in imageTable.Rows)
                {
                    if (outCnt == p_addCnt)
                    {
                        break;
                    }
                    clsRISImageInfo tmpVo = new clsRISImageInfo();
                    // Both type columns must exceed 10, with null read as 0, for a row to be
                    // considered at all.
                    int imageType = row["imagetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(row["imagetype_int"]);
                    int capturetype = row["capturetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(row["capturetype_int"]);
                    if (imageType > 10 && capturetype > 10)
                    {
                        string filePath1 = row["filename_vchr"] == DBNull.Value ? "" : row["filename_vchr"].ToString();
                        if (string.IsNullOrWhiteSpace(filePath1))
                        {
                            continue;
                        }
                        // Splits the stored path at the archive folder name and keeps the second
                        // piece, with the same rule as in SetPrintImageFile.
                        string[] filePathArr1 = filePath1.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                        if (filePathArr1 != null && filePathArr1.Length > 1)
                        {
                            string strAbsoluteFilePath = string.Format("{0}\\{1}{2}", Application.StartupPath, m_strDefaultArchiveFolder, filePathArr1[1].ToString().Trim());
                            // Existing local files skip the download; either way the path is
                            // appended to the shared m_lstQuadrantImage.
                            if (!File.Exists(strAbsoluteFilePath))
                            {
                                string startPath = Application.StartupPath + @"\" + m_strDefaultArchiveFolder;
                                string strRelativeFilePath = m_strDefaultArchiveFolder + filePathArr1[1].ToString().Trim();
                                bool result1 = DownLoadImageFromFileServer(p_hospitalID, strRelativeFilePath, startPath, strAbsoluteFilePath);
                                // A failed download adds nothing and does not count toward the
                                // limit.
                                if (result1)
                                {
                                    m_lstQuadrantImage.Add(strAbsoluteFilePath);
                                    #region 没有病灶的
                                    // The flag values 1 and 2 select disjoint name markers, so an
                                    // image matches at most one of these two checks.
                                    if (p_intFlag == 1)
                                    {
                                        if (strAbsoluteFilePath.Contains(".11.png") || strAbsoluteFilePath.Contains(".12.png"))
                                        {
                                            tmpVo.m_strFileName = strAbsoluteFilePath;
                                            p_lstNegativeImage.Add(tmpVo);
                                            outCnt++;
                                        }
                                    }
                                    if (p_intFlag == 2)
                                    {
                                        if (strAbsoluteFilePath.Contains(".21.png") || strAbsoluteFilePath.Contains(".22.png"))
                                        {
                                            tmpVo.m_strFileName = strAbsoluteFilePath;
                                            p_lstNegativeImage.Add(tmpVo);
                                            outCnt++;
                                        }
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                // The file is already local, so it is recorded and filtered by the
                                // same side markers without a server call.
                                m_lstQuadrantImage.Add(strAbsoluteFilePath);
                                #region 没有病灶的
                                if (p_intFlag == 1)
                                {
                                    if (strAbsoluteFilePath.Contains(".11.png") || strAbsoluteFilePath.Contains(".12.png"))
                                    {
                                        tmpVo.m_strFileName = strAbsoluteFilePath;
                                        p_lstNegativeImage.Add(tmpVo);
                                        outCnt++;
                                    }
                                }
                                if (p_intFlag == 2)
                                {
                                    if (strAbsoluteFilePath.Contains(".21.png") || strAbsoluteFilePath.Contains(".22.png"))
                                    {
                                        tmpVo.m_strFileName = strAbsoluteFilePath;
                                        p_lstNegativeImage.Add(tmpVo);
                                        outCnt++;
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
                #endregion

            }
        }

        #endregion

        #region 菜单按钮布局
        /// <summary>
        /// Returns a point two pixels right of a control's right edge, on the same row. For
        /// example, a control at (10,5) that is 80 wide gives (92,5).
        /// </summary>
        private Point GetNewLocation(Point leftPos, int leftWidth)
        {
            var newPos = new Point(leftPos.X + leftWidth + 2, leftPos.Y);
            return newPos;
        }

        /// <summary>
        /// Lays the toolbar out left to right, each control placed from the final position of the
        /// one before it, so the order of these steps fixes the order on screen. Moving or resizing
        /// one control shifts all the controls after it.
        /// </summary>
        private void InitMenuButtonsLocation()
        {
            Point oldControlLocation = m_btnNew.Location;
            var oldWidth = m_btnNew.Size.Width;
            m_btnDel.Location = GetNewLocation(oldControlLocation, oldWidth);


            oldControlLocation = m_btnDel.Location;
            oldWidth = m_btnDel.Size.Width;
            m_btnSave.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_btnSave.Location;
            oldWidth = m_btnSave.Size.Width;
            m_btnCommit.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_btnCommit.Location;
            oldWidth = m_btnCommit.Size.Width;
            m_btnAudit.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_btnAudit.Location;
            oldWidth = m_btnAudit.Size.Width;
            m_btnFind.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_btnFind.Location;
            oldWidth = m_btnFind.Size.Width;
            m_btnExcel.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_btnExcel.Location;
            oldWidth = m_btnExcel.Size.Width;
            m_btnReUse.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_btnReUse.Location;
            oldWidth = m_btnReUse.Size.Width;
            m_btnExit.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_btnExit.Location;
            oldWidth = m_btnExit.Size.Width;
            btn_Ex.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = btn_Ex.Location;
            oldWidth = btn_Ex.Size.Width;
            btn_ScreeningPrint.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = btn_ScreeningPrint.Location;
            oldWidth = btn_ScreeningPrint.Size.Width;
            var newP = GetNewLocation(oldControlLocation, oldWidth);

            // The track-record button gets the next slot after the screening-print button.
            m_btnTrackRecord.Location = new Point(newP.X, newP.Y);
            oldControlLocation = m_btnTrackRecord.Location;
            oldWidth = m_btnTrackRecord.Size.Width;
            newP = GetNewLocation(oldControlLocation, oldWidth);

            //识别模型选择框
            m_cboBSModel.Location = new Point(newP.X + 5, newP.Y + 4);
            oldControlLocation = m_cboBSModel.Location;
            oldWidth = m_cboBSModel.Size.Width;
            m_cboImageRegion.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_cboImageRegion.Location;
            oldWidth = m_cboImageRegion.Size.Width;
            m_linkSetPath.Location = GetNewLocation(oldControlLocation, oldWidth);

            //隐藏左右乳没有的按钮
            m_btnPreview.Visible = false;
            m_btnPrint.Visible = false;
            m_cboAnalysisInterval.Visible = false;
            btn_SaveIntervalInfo.Visible = false;
            m_cboPlayInterval.Visible = false;
        }

        #endregion


        #region 随访挂证
        /// <summary>
        /// Switches the toolbar to another layout, but only when the current hospital ID appears in
        /// a list read from syy_title.xml in the startup folder. The list is '#'-separated and
        /// matched exactly. A missing or blank list, or no match, returns with the layout
        /// unchanged.
        /// </summary>
        private void RegistrationCertificateUse()
        {
            //这里需要判断该地址的医院是否是需要随访挂证的医院
            var sracePath = Path.Combine(Application.StartupPath, "syy_title.xml");
            var dic = new Dictionary<string, string>();
            dic.Add("SIGN_VCHR", "MainTitle");
            bool isIn = false;
            // The read passes a SIGN_VCHR/MainTitle pair and the name HOSPITALIDs, and the
            // returned text is treated as the ID list.
            string result = XmlConverter.m_mthReadXmlValue(sracePath, dic, "HOSPITALIDs");
            if (string.IsNullOrWhiteSpace(result)) return;
            string hospitalId = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            // Empty pieces from doubled or trailing '#' characters are dropped before comparing.
            string[] hosIds = result.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in hosIds)
            {
                if (item == hospitalId)
                {
                    isIn = true;
                    break;
                }
            }
            if (!isIn) return;

            // Widens the relabelled button to 162 by 40 and hides screening print. The chain that
            // follows is laid out from this new width.
            btn_Ex.Text = "乳腺癌风险提示报告";
            btn_Ex.Size = new Size(162, 40);
            btn_ScreeningPrint.Visible = false;

            Point oldControlLocation = btn_Ex.Location;
            var oldWidth = btn_Ex.Size.Width;
            // Repositions buttons from btn_Ex onward in this order: preview, print, find,
            // settings, Excel, reuse, exit, then the two split-print buttons.
            m_btnPreview.Location = GetNewLocation(oldControlLocation, oldWidth);
            oldControlLocation = m_btnPreview.Location;
            oldWidth = m_btnPreview.Size.Width;
            m_btnPrint.Location = GetNewLocation(oldControlLocation, oldWidth);
            oldControlLocation = m_btnPrint.Location;
            oldWidth = m_btnPrint.Size.Width;
            m_btnFind.Location = GetNewLocation(oldControlLocation, oldWidth);
            oldControlLocation = m_btnFind.Location;
            oldWidth = m_btnFind.Size.Width;
            m_cmdSet.Location = GetNewLocation(oldControlLocation, oldWidth);
            m_cmdSet.Visible = true;
            oldControlLocation = m_cmdSet.Location;
            oldWidth = m_cmdSet.Size.Width;
            m_btnExcel.Location = GetNewLocation(oldControlLocation, oldWidth);
            oldControlLocation = m_btnExcel.Location;
            oldWidth = m_btnExcel.Size.Width;
            m_btnReUse.Location = GetNewLocation(oldControlLocation, oldWidth);
            oldControlLocation = m_btnReUse.Location;
            oldWidth = m_btnReUse.Size.Width;
            m_btnExit.Location = GetNewLocation(oldControlLocation, oldWidth);

            oldControlLocation = m_btnExit.Location;
            oldWidth = m_btnExit.Size.Width;
            m_btnSpitPrintPre.Location = GetNewLocation(oldControlLocation, oldWidth);
            oldControlLocation = m_btnSpitPrintPre.Location;
            oldWidth = m_btnSpitPrintPre.Size.Width;
            m_btnSpitPrint.Location = GetNewLocation(oldControlLocation, oldWidth);

            // The track-record position is computed from the exit button, not from the last
            // split-print button.
            oldControlLocation = m_btnExit.Location;
            oldWidth = m_btnExit.Size.Width;
            var newP = GetNewLocation(oldControlLocation, oldWidth);

            //更新位置
            m_btnTrackRecord.Location = new Point(newP.X, newP.Y);

            //隐藏左右乳没有的按钮
            m_cboAnalysisInterval.Visible = false;
            btn_SaveIntervalInfo.Visible = false;
            m_cboPlayInterval.Visible = false;
            btn_Freeze.Visible = false;
            btn_RefreshReport.Visible = false;
            btn_RecordVideo.Visible = false;
            btn_PlayVideo.Visible = false;
            m_lblModelVersion.Visible = false;

            //隐藏录像区域下面的几个按钮
            groupBox_analysis.Visible = false;
            btn_OpenDependForm.Visible = false;
            // Removes the settings tab page from the tab control itself, not just its visibility.
            m_ctcSupport.TabPages.Remove(m_tbpSetting);

            label_AI_BIRADS.Text = "自动乳腺癌BI-RADS分级";
            m_btnAnalysis.Text = "乳腺癌风险分析";
            // Tab headers are widened to 180 by 26.
            m_ctcMain.ItemSize = new Size(180, 26);
            ctlViewBox1.m_lblSendToReport.Visible = false;
        }
        #endregion

        /// <summary>
        /// Filters the source images and builds three lists: all kept images plus left-only and
        /// right-only copies, each indexed from 0. A null source gives three empty lists.
        /// </summary>
        private void PreprocessingImageData(List<AIclsRISImageInfo> p_lstSrc, out List<AIclsRISImageInfo> p_lstDst, out List<AIclsRISImageInfo> p_lstDst_L, out List<AIclsRISImageInfo> p_lstDst_R)
        {
            p_lstDst = new List<AIclsRISImageInfo>();
            p_lstDst_L = new List<AIclsRISImageInfo>();
            p_lstDst_R = new List<AIclsRISImageInfo>();
            if (p_lstSrc == null)
            {
                return;
            }
            // The checkbox states are read once, before the loop, so every item is filtered
            // against the same settings.
            bool isSimilarChecked = ckb_Similar.Checked;
            bool isTrackChecked = checkBox_track.Checked;
            bool isPositiveChecked = TruePositiveCheckedBox.Checked;
            bool isInvalidChecked = InvalidCheckedBox.Checked;

            int p_intIndex = 0;
            int p_intIndex_L = 0;
            int p_intIndex_R = 0;
            foreach (AIclsRISImageInfo item in p_lstSrc)
            {
                string uid = item.m_strImageUID;
                int imgType = item.m_intImageType;
                if (item.IsDeleted)
                {
                    continue;
                }
                // Skipped items: deleted ones, template images whose UID contains Healthy4Report,
                // and any with image type 9 or above. Similar copies are skipped when ckb_Similar
                // is ticked, type 3 when checkBox_track is ticked, positives when the positive box
                // is clear, and items with validity 2 when the invalid box is clear.
                if (uid.Contains("Healthy4Report"))
                {
                    continue;
                }
                if (item.m_intImageType >= 9)
                {
                    continue;
                }
                if (isSimilarChecked)
                {
                    if (uid.Contains("_Similar"))
                    {
                        continue;
                    }
                }
                if (isTrackChecked)
                {
                    if (imgType == 3)
                    {
                        continue;
                    }
                }
                if (!isPositiveChecked && item.m_intIsPositive == 1)
                {
                    continue;
                }

                if (!isInvalidChecked && item.m_intIsValid == 2)
                {
                    continue;
                }
                //以上过滤完无效数据，下面可以按左右乳分类
                if (uid.Contains(".L."))
                {
                    var image1 = new AIclsRISImageInfo(item);
                    image1.m_intIndex = p_intIndex_L++;
                    p_lstDst_L.Add(image1);
                }
                if (uid.Contains(".R."))
                {
                    var image1 = new AIclsRISImageInfo(item);
                    image1.m_intIndex = p_intIndex_R++;
                    p_lstDst_R.Add(image1);
                }
                // The combined list holds the source objects themselves, so their m_intIndex
                // values in p_lstSrc are overwritten. For example, the kept items L, R, L get
                // indexes 0, 1, 2 here, 0 and 1 in the left list, and 0 in the right list.
                item.m_intIndex = p_intIndex++;
                p_lstDst.Add(item);
            }
        }

        /// <summary>
        /// Jumps to the page number in nud_PageIndex and sets _stopAutoShow before redrawing the
        /// controller's image list.
        /// </summary>
        private void btn_gotoPage_Click(object sender, EventArgs e)
        {
            _stopAutoShow = true;
            List<AIclsRISImageInfo> lstBuModel = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage;
            _pageIdx = (int)nud_PageIndex.Value;
            DisplayThumbnail(lstBuModel, _pageIdx);
        }

        /// <summary>
        /// Hover colours for the go-to-page button; MouseLeave restores white text on a transparent
        /// background.
        /// </summary>
        private void btn_gotoPage_MouseEnter(object sender, EventArgs e)
        {
            btn_gotoPage.ForeColor = Color.Black;
            btn_gotoPage.BackColor = Color.FromArgb(133, 215, 228);
        }

        private void btn_gotoPage_MouseLeave(object sender, EventArgs e)
        {
            btn_gotoPage.ForeColor = Color.White;
            btn_gotoPage.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Enter in the page box acts like clicking the button; the click handler reads neither
        /// argument, so nulls are passed.
        /// </summary>
        private void nud_PageIndex_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btn_gotoPage_Click(null, null);
            }
        }

        /// <summary>
        /// Maps the toggle to the shared LR flag used by clsImageFileManager: checked gives 0,
        /// unchecked gives 1.
        /// </summary>
        private void LRToggleSwitch_CheckedChanged(object sender, EventArgs e)
        {
            IsLeftBreast = LRToggleSwitch.Checked;
            if (IsLeftBreast)
                clsImageFileManager.CurrentImageLRFlags = 0;
            else
                clsImageFileManager.CurrentImageLRFlags = 1;
        }

        /// <summary>
        /// Disables the checkbox while redrawing, so a change event raised while it is disabled
        /// returns at the first line. Any change sends the view back to the first page.
        /// </summary>
        private void ckb_leftBreast_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckb_leftBreast.Enabled) return;
            this.Cursor = Cursors.WaitCursor;
            this.ckb_leftBreast.Enabled = false;
            bShowLeftBreast = ckb_leftBreast.Checked;
            _stopAutoShow = true;
            List<AIclsRISImageInfo> lstBuModel = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage;
            _pageIdx = 0;
            DisplayThumbnail(lstBuModel, _pageIdx);
            ckb_leftBreast.Enabled = true;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 显示右乳图片发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckb_rightBreast_CheckedChanged(object sender, EventArgs e)
        {
            // Same handling as the left-breast checkbox, driving bShowRightBreast.
            if (!ckb_rightBreast.Enabled) return;
            this.Cursor = Cursors.WaitCursor;
            this.ckb_rightBreast.Enabled = false;
            bShowRightBreast = ckb_rightBreast.Checked;
            _stopAutoShow = true;
            List<AIclsRISImageInfo> lstBuModel = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage;
            _pageIdx = 0;
            DisplayThumbnail(lstBuModel, _pageIdx);
            ckb_rightBreast.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 缩略图鼠标掠过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Picture_MouseEnter(object sender, EventArgs e)
        {
            // Highlights the thumbnail under the pointer; the sender is cast with "as", so it must
            // be a PictureBox.
            var pic = sender as PictureBox;
            pic.BackColor = Color.FromArgb(105, 105, 105);
            pic.BorderStyle = BorderStyle.Fixed3D;
        }

        private void Picture_MouseLeave(object sender, EventArgs e)
        {
            var pic = sender as PictureBox;
            // Mono remakes the window for a new BorderStyle and raises Leave with the pointer on it
            if (pic.Bounds.Contains(pic.Parent.PointToClient(Control.MousePosition))) return;
            pic.BackColor = Color.Transparent;
            pic.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// 初始化图片容器
        /// nPics -每行图片数
        /// </summary>
        private void InitThumbnailControls(int nPics = 2)
        {
            int pnlWidth = panel_Image.Width;
            int pnlHeight = panel_Image.Height;
            // The number of rows is the panel height divided by its width, rounded down to a
            // multiple of nPics. For example, width 200, height 1100 and nPics 2 give 5, then 5 -
            // 1 = 4 rows.
            var count = pnlHeight / pnlWidth;
            var offset = count % nPics;
            count -= offset;    //计算有几行，去除
            _numPerPage = count;    //每页显示图片数为行数
            int iSpan = 2;  //间距
            int startX = 1;
            int startY = 1;
            var maxY = 0;
            // Clearing first lets the layout be rebuilt after a resize without leaving old boxes
            // behind.
            panel_Image.Controls.Clear();
            for (int i = 0; i < count; i++)
            {
                PictureBox pb = new PictureBox();
                // Each box is 198 square when the panel is 200 wide, placed at y = 1 + i*200 with
                // a two-pixel gap between boxes.
                pb.Size = new Size(pnlWidth - iSpan, pnlWidth - iSpan);
                pb.SizeMode = PictureBoxSizeMode.Zoom;
                pb.BorderStyle = BorderStyle.FixedSingle;
                pb.Padding = new Padding(2);
                pb.MouseEnter += new EventHandler(Picture_MouseEnter);
                pb.MouseLeave += new EventHandler(Picture_MouseLeave);
                pb.MouseClick += Picture_MouseClick;
                //创建控件位置
                var x = startX;
                var y = startY + i * pnlWidth;
                pb.Location = new Point(x, y);
                maxY = pb.Location.Y + pb.Height;
                // A box that would run past the panel's bottom edge is not added, so fewer boxes
                // than _numPerPage can exist.
                if (maxY > pnlHeight) break;
                //添加到面板
                panel_Image.Controls.Add(pb);
            }
            // The wheel handler is attached to the panel itself, not to each box.
            panel_Image.MouseWheel += Picture_MouseWheel;
        }

        /// <summary>
        /// 刷新缩略图控件
        /// </summary>
        public void RefreshThumbnailControls()
        {
            // Resets the page and download counters and hides every thumbnail, keeping the
            // controls for later reuse.
            lblCount.Text = "0 / 0 (页)";
            label_Display.Text = "Download 0 / 0";
            var cons = panel_Image.Controls;
            foreach (var item in cons)
            {
                // Every panel child is cast to PictureBox; InitThumbnailControls adds nothing else
                // to the panel.
                var pic = item as PictureBox;
                pic.Visible = false;
            }
        }
    }
}
