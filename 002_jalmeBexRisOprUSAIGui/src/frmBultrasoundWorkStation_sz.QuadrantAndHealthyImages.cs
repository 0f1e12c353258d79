/*
 * Adds quadrant and healthy image handling to the ultrasound workstation form, and helpers that
 * turn stored image rows into AI analysis records. A position button captures the current frame
 * from whichever image view is active and saves it under a position ID for the selected report.
 * The two load buttons query the stored rows, download any file missing locally, and fill the two
 * thumbnail list views. They keep m_lstQuadrantImage and m_lstHealthyImage index-aligned with
 * those thumbnails, which the mouse, double-click and delete handlers depend on. The parsing
 * helpers filter rows by positive, valid and lesion flags and rebuild lesion types and rectangles
 * from space-separated text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.Control;
using jalmeBex.Pub.Utility;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        private ColumnHeader Index;

       	/// <summary>
       	/// Fallback source of the report ID, read only when the selected item's report object has
       	/// an empty or whitespace m_strReportID.
       	/// </summary>
       	internal TextBox m_txtReportID;
        /// <summary>
        /// The eight position buttons map to position IDs by name in btn_MouseClick: L1–L4 give
        /// 11–14 and R1–R4 give 21–24. Their Text also labels the saved-image tip and the quadrant
        /// thumbnails.
        /// </summary>
        internal Button btn_R4;
        internal Button btn_L4;
        internal Button btn_R3;
        internal Button btn_L3;
        internal Button btn_R1;
        internal Button btn_R2;
        internal Button btn_L1;
        internal Button btn_L2;
        /// <summary>
        /// Its title is reset on every quadrant load, and the delete handler appends a note to it
        /// after that reload.
        /// </summary>
        private GroupBox groupBox_Quadrant;
        /// <summary>
        /// Quadrant thumbnails, each with Tag set to its local file path; item index i matches
        /// m_lstQuadrantImage[i].
        /// </summary>
        internal ListView listView_Quadrant;
        /// <summary>
        /// Healthy thumbnails; item index i matches m_lstHealthyImage[i], and these items carry no
        /// Tag.
        /// </summary>
        internal ListView listView_Healthy;
        /// <summary>
        /// Quadrant right-click menu; the mouse handler stores "path@label" in the first item's
        /// Tag, and the delete handler reads it back.
        /// </summary>
        private ContextMenuStrip contextMenuStrip_Q;

        /// <summary>
        /// Captures the current frame and saves it as the quadrant image for the clicked button's
        /// position. It refuses to save if a stored row for that position already has a local file.
        /// </summary>
        private void btn_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_objCurrentItem == null)
            {
                UCMessageBoxEx.Show("请先选择患者，再重新尝试获取象限图", "温馨提示", MessageBoxButtons.OK);
                return;
            }
            // Stays 0 when the sender's name matches none of the eight cases.
            int intPosID = 0;
            Button btn = sender as Button;
            switch (btn.Name)
            {
                case "btn_L1":
                    intPosID = 11;
                    break;
                case "btn_L2":
                    intPosID = 12;
                    break;
                case "btn_L3":
                    intPosID = 13;
                    break;
                case "btn_L4":
                    intPosID = 14;
                    break;
                case "btn_R1":
                    intPosID = 21;
                    break;
                case "btn_R2":
                    intPosID = 22;
                    break;
                case "btn_R3":
                    intPosID = 23;
                    break;
                case "btn_R4":
                    intPosID = 24;
                    break;
                default:
                    break;
            }

            // The selected list item's Tag holds the report; its own ID wins, and the text box is
            // used only when that ID is blank.
            clsUltraSoundReport objRep = this.m_objCurrentItem.Tag as clsUltraSoundReport;
            string strReportID;
            if (!string.IsNullOrWhiteSpace(objRep.m_strReportID))
                strReportID = objRep.m_strReportID;
            else
                strReportID = this.m_txtReportID.Text.Trim();

            if (string.IsNullOrWhiteSpace(strReportID))
            {
                UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objRep.m_strPatientName + " 后再保存象限图", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            long lngRes;
            DataTable dt;
            lngRes = clsImageFileManager.m_lngQueryQuadrantImage(strReportID, out dt);
            // Only rows whose imagetype_int and capturetype_int both equal the clicked position
            // count as an existing capture for it. A null column reads as 0.
            if (lngRes > 0 && dt != null && dt.Rows.Count > 0)
            {
                DataView dv = dt.DefaultView;
                dt = dv.ToTable();

                foreach (DataRow dr in dt.Rows)
                {
                    int intTempPos = dr["imagetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(dr["imagetype_int"]);
                    int intTempCap = dr["capturetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(dr["capturetype_int"]);

                    if (intTempPos == intPosID && intTempCap == intPosID)
                    {
                        string strFilePath = dr["filename_vchr"] == DBNull.Value ? "" : dr["filename_vchr"].ToString();
                        if (string.IsNullOrWhiteSpace(strFilePath))
                        {
                            continue;
                        }
                        // The stored file name is split on the archive folder and on
                        // "DcmImageArchive" plus a separator, and the second piece is the relative
                        // path. For example, "\\srv\DcmImageArchive\a\b.jpg" gives ["\\srv\",
                        // "a\b.jpg"], so arrStr[1] is "a\b.jpg". When neither separator occurs
                        // there is only one piece, and the row is ignored.
                        string[] arrStr = strFilePath.Split(new string[] { this.m_strDefaultArchiveFolder, "DcmImageArchive" + Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
                        if (arrStr != null && arrStr.Length > 1)
                        {
                            // An existing local copy stops the capture with a prompt naming the
                            // file. A row whose file is only on the server does not block a new
                            // capture.
                            string localPath = Path.Combine(Application.StartupPath, "DcmImageArchive", arrStr[1].ToString().Trim());
                            if (File.Exists(localPath))
                            {
                                UCMessageBoxEx.Show(arrStr[1].ToString().Trim() + " 已存在", "温馨提示", MessageBoxButtons.OK);
                                return;
                            }
                        }
                    }
                }
            }

            //截取图像并保存到服务器
            Byte[] capBuf = null;
            // The first non-null view wins, in the order USB convex probe view, OK image view, AI
            // image box. If none exists, capBuf stays null and nothing is saved.
            if (this.m_objUSBConvexProbeView != null)
                capBuf = m_objUSBConvexProbeView.m_objSaveCaptrue(); //保存象限图
            else if (this.m_objOKImgView != null)
                capBuf = m_objOKImgView.m_objSaveCaptrue();
            else if (this.m_objAIImageBox != null)
                capBuf = m_objAIImageBox.m_objSaveCaptrue();
            if (capBuf != null)
            {
                System.Drawing.Image img = clsCtlBultrasoundWorkStation_AI.m_mthByteToImage(capBuf);
                if (img != null)
                {
                    // Timestamp string from DateTime.Now as a Windows file time: 100-nanosecond
                    // ticks since 1601 UTC.
                    string now = Convert.ToString(DateTime.Now.ToFileTimeUtc());
                    // The manager is created lazily on first save and reused afterwards.
                    if (this.m_objManager == null) this.m_objManager = new clsImageFileManager();
                    string strSavedFile;
                    clsRISImageInfo objSavedInfo;
                    // intPosID is passed in two argument positions, matching the query above,
                    // which compares both imagetype_int and capturetype_int with the position. A
                    // null result ends the handler without serializing or showing a tip.
                    clsRISImageInfo objInfo = m_objManager.m_objSaveImageInfoWithMac(strReportID, objRep.m_strPatientID, "US", objRep.m_dtmReportDate, img, out strSavedFile, out objSavedInfo, intPosID, now, intPosID);
                    if (objInfo == null) return;
                    //序列化截图信息到图像文件
                    if (this.m_objUSBConvexProbeView != null)
                        m_objUSBConvexProbeView._DataStorage.m_mthSerializeImageInfo(objInfo);
                    else if (this.m_objOKImgView != null)
                        m_objOKImgView._DataStorage.m_mthSerializeImageInfo(objInfo);
                    else if (this.m_objAIImageBox != null)
                        m_objAIImageBox._DataStorage.m_mthSerializeImageInfo(objInfo);
                    // The success tip appears only when the saved file is present on disk. Its
                    // text is the prefix followed by the clicked position's button caption.
                    if (File.Exists(strSavedFile))
                    {
                        string strMessageTip = "成功采集 ";
                        switch (intPosID)
                        {
                            case 11:
                                strMessageTip += btn_L1.Text;
                                break;
                            case 12:
                                strMessageTip += btn_L2.Text;
                                break;
                            case 13:
                                strMessageTip += btn_L3.Text;
                                break;
                            case 14:
                                strMessageTip += btn_L4.Text;
                                break;
                            case 21:
                                strMessageTip += btn_R1.Text;
                                break;
                            case 22:
                                strMessageTip += btn_R2.Text;
                                break;
                            case 23:
                                strMessageTip += btn_R3.Text;
                                break;
                            case 24:
                                strMessageTip += btn_R4.Text;
                                break;
                            default:
                                break;
                        }
                        MessageTip.ShowOk(strMessageTip,250);
                    }
                }
            }
        }
        /// <summary>
        /// Reloads every quadrant image of the selected report into listView_Quadrant and
        /// pre-checks a default set based on what the two flow panels already hold. Also called
        /// with null arguments by the delete handler to refresh the view.
        /// </summary>
        private void btn_LoadQuadrantImage_Click(object sender, EventArgs e)
        {
            if (m_objCurrentItem == null)
            {
                UCMessageBoxEx.Show("请先选择患者，再获取象限图", "温馨提示", MessageBoxButtons.OK);
                return;
            }
            // Resets the title, removing any deletion note that the delete handler appended
            // earlier.
            this.groupBox_Quadrant.Text = "象限位置图";
            
            clsUltraSoundReport objRep = this.m_objCurrentItem.Tag as clsUltraSoundReport;
            string strReportID;
            if (!string.IsNullOrWhiteSpace(objRep.m_strReportID))
                strReportID = objRep.m_strReportID;
            else
                strReportID = this.m_txtReportID.Text.Trim();

            if (string.IsNullOrWhiteSpace(strReportID))
            {
                UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objRep.m_strPatientName + " 后再获取象限图", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // Both lists are cleared before querying, so a failed or empty query leaves them empty
            // while the list view keeps its old items.
            this.m_lstManualSelectImage.Clear(); //清除自定义集合
            this.m_lstQuadrantImage.Clear();     //清除象限图集合

            long lngRes;
            DataTable dt;
            lngRes = clsImageFileManager.m_lngQueryQuadrantImage(strReportID, out dt);
            if (lngRes > 0 && dt != null && dt.Rows.Count > 0)
            {
                // Sorting by capturetype_int puts thumbnails in position order, 11..14 then
                // 21..24.
                dt.DefaultView.Sort = "capturetype_int";
                dt = dt.DefaultView.ToTable();

                List<string> lstImgPath = new List<string>();
                int imageHeight = this.listView_Quadrant.Height;
                ImageList imgLst = new ImageList();
                imgLst.ColorDepth = ColorDepth.Depth32Bit;
                // Thumbnail size follows the list view height: a height of 200 gives 130 wide by
                // 160 high.
                imgLst.ImageSize = new Size(imageHeight - 70, imageHeight - 40);

                foreach (DataRow dr in dt.Rows)
                {
                    int intTempPos = dr["imagetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(dr["imagetype_int"]);
                    int intTempCap = dr["capturetype_int"] == DBNull.Value ? 0 : Convert.ToInt32(dr["capturetype_int"]);                 

                    // Only rows with both type columns above 10 are quadrant positions; a null
                    // column reads as 0 and is skipped.
                    if (intTempPos > 10 && intTempCap > 10)
                    {
                        string strFilePath = dr["filename_vchr"] == DBNull.Value ? "" : dr["filename_vchr"].ToString();
                        if (string.IsNullOrWhiteSpace(strFilePath))
                        {
                            continue;
                        }

                        string[] arrStr = strFilePath.Split(new string[] { this.m_strDefaultArchiveFolder, "DcmImageArchive" + Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
                        if (arrStr != null && arrStr.Length > 1)
                        {
                            string localPath = Path.Combine(Application.StartupPath, "DcmImageArchive", arrStr[1].ToString().Trim());
                            // A missing local file is downloaded from the file server into the
                            // local archive folder. The image is added only if the download
                            // reports success.
                            if (!File.Exists(localPath))
                            {
                                string strHospId = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                                string localdir = Application.StartupPath + "\\" + this.m_strDefaultArchiveFolder;
                                string serverPath = this.m_strDefaultArchiveFolder + arrStr[1].ToString().Trim();
                                bool blnDown = DownLoadImageFromFileServer(strHospId, serverPath, localdir, localPath);
                                if (blnDown)
                                {
                                    // The thumbnail and its path are always appended together, so
                                    // ImageList index i and m_lstQuadrantImage[i] refer to the
                                    // same file.
                                    imgLst.Images.Add(Image.FromFile(localPath));
                                    m_lstQuadrantImage.Add(localPath);
                                }
                            }
                            else
                            {
                                imgLst.Images.Add(Image.FromFile(localPath));
                                m_lstQuadrantImage.Add(localPath);
                            }
                        }
                    }
                }

                // Control counts in the two flow panels decide which positions are pre-checked
                // below. The inline comments call them the first and second side.
                int intFliCnt = this.flowLayoutPanel1.Controls.Count;
                int intFloCnt = this.flowLayoutPanel2.Controls.Count;

                this.listView_Quadrant.Items.Clear();
                this.listView_Quadrant.LargeImageList = imgLst;
                for (int i = 0; i < imgLst.Images.Count; i++)
                {
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.ImageIndex = i;
                    string strPathTemp = m_lstQuadrantImage[i];
                    // The position code is read from the file name's end: a path ending
                    // "abc11.jpg" gives last six characters "11.jpg", then "11" before the dot.
                    // Any other result leaves the label empty and the item never pre-checked.
                    string strTemp = strPathTemp.Substring(strPathTemp.Length - 6);
                    strTemp = strTemp.Split(new char[] { '.' })[0];
                    string strname = "";
                    switch (strTemp)
                    {
                        case "11":
                            strname = this.btn_L1.Text ?? "";
                            break;
                        case "12":
                            strname = this.btn_L2.Text ?? "";
                            break;
                        case "13":
                            strname = this.btn_L3.Text ?? "";
                            break;
                        case "14":
                            strname = this.btn_L4.Text ?? "";
                            break;
                        case "21":
                            strname = this.btn_R1.Text ?? "";
                            break;
                        case "22":
                            strname = this.btn_R2.Text ?? "";
                            break;
                        case "23":
                            strname = this.btn_R3.Text ?? "";
                            break;
                        case "24":
                            strname = this.btn_R4.Text ?? "";
                            break;
                        default:
                            break;
                    }
                    listViewItem.Text = strname ?? "";
                    // Tag keeps the local path for the right-click menu and the delete handler.
                    listViewItem.Tag = strPathTemp;
                    this.listView_Quadrant.Items.Add(listViewItem);
                    // If both panels are empty, positions 11, 12, 21 and 22 are checked. If only
                    // one panel has content, the other side's positions are checked: two of them
                    // when that panel holds more than one control, otherwise just the first. If
                    // both panels have content, nothing is checked.
                    if (intFliCnt == 0 && intFloCnt == 0)//第一面和第二面都没有采集
                    {
                        if (strTemp == "11" || strTemp == "12" || strTemp == "21" || strTemp == "22")
                            this.listView_Quadrant.Items[i].Checked = true;
                    }
                    else if (intFliCnt > 0 && intFloCnt == 0)//第一面有象限图
                    {
                        if (intFliCnt > 1)
                        {
                            if (strTemp == "21" || strTemp == "22")
                                this.listView_Quadrant.Items[i].Checked = true;
                        }
                        else
                        {
                            if (strTemp == "21")
                                this.listView_Quadrant.Items[i].Checked = true;
                        }
                    }
                    else if (intFloCnt > 0 && intFliCnt == 0)//第二面有象限图
                    {
                        if (intFloCnt > 1)
                        {
                            if (strTemp == "11" || strTemp == "12")
                                this.listView_Quadrant.Items[i].Checked = true;
                        }
                        else
                        {
                            if (strTemp == "11")
                                this.listView_Quadrant.Items[i].Checked = true;
                        }
                    }
                }

                // Set only when the query returned rows; it is never reset to false here.
                this.m_blnGetQuadrantImage = true;
            }
        }
        /// <summary>
        /// Reloads the report's healthy images into listView_Healthy, downloading missing files
        /// like the quadrant loader but without any position filter or sort.
        /// </summary>
        private void btn_LoadHealthyImage_Click(object sender, EventArgs e)
        {
            if (m_objCurrentItem == null)
            {
                UCMessageBoxEx.Show("请先选择患者，再重获取健康报告图", "温馨提示", MessageBoxButtons.OK);
                return;
            }
            clsUltraSoundReport objRep = this.m_objCurrentItem.Tag as clsUltraSoundReport;
            string strReportID;
            if (!string.IsNullOrWhiteSpace(objRep.m_strReportID))
                strReportID = objRep.m_strReportID;
            else
                strReportID = this.m_txtReportID.Text.Trim();

            if (string.IsNullOrWhiteSpace(strReportID))
            {
                UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objRep.m_strPatientName + " 后再获取象限图", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // Cleared before the query, so m_lstHealthyImage stays index-aligned with the new
            // thumbnails.
            this.m_lstHealthyImage.Clear();

            long lngRes;
            DataTable dt;
            lngRes = clsImageFileManager.m_lngQueryHealthyImage(strReportID, out dt);
            if (lngRes > 0 && dt != null && dt.Rows.Count > 0)
            {
                //健康图
                int imageHeight = this.listView_Healthy.Height;
                ImageList imgLst = new ImageList();
                imgLst.ColorDepth = ColorDepth.Depth32Bit;
                imgLst.ImageSize = new Size(imageHeight - 70, imageHeight - 40);

                // ToTable copies the rows in the view's current order; no sort is set here.
                DataView dv = dt.DefaultView;
                dt = dv.ToTable();

                foreach (DataRow dr in dt.Rows)
                {
                    string strFilePath = dr["filename_vchr"] == DBNull.Value ? "" : dr["filename_vchr"].ToString();
                    if (string.IsNullOrWhiteSpace(strFilePath))
                    {
                        continue;
                    }

                    string[] arrStr = strFilePath.Split(new string[] { this.m_strDefaultArchiveFolder, "DcmImageArchive" + Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrStr != null && arrStr.Length > 1)
                    {
                        string localPath = Path.Combine(Application.StartupPath, "DcmImageArchive", arrStr[1].ToString().Trim());
                        if (File.Exists(localPath))
                        {
                            // As in the quadrant loader, image and path are appended together to
                            // keep the indexes aligned.
                            imgLst.Images.Add(Image.FromFile(localPath));
                            m_lstHealthyImage.Add(localPath);
                        }
                        else
                        {
                            string strHospId = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                            string localdir = Application.StartupPath + "\\" + this.m_strDefaultArchiveFolder;
                            string serverPath = this.m_strDefaultArchiveFolder + arrStr[1].ToString().Trim();
                            bool blnDown = DownLoadImageFromFileServer(strHospId, serverPath, localdir, localPath);
                            if (blnDown)
                            {
                                imgLst.Images.Add(Image.FromFile(localPath));
                                m_lstHealthyImage.Add(localPath);
                            }
                        }
                    }
                }

                this.listView_Healthy.Items.Clear();
                this.listView_Healthy.LargeImageList = imgLst;
                for (int i = 0; i < imgLst.Images.Count; i++)
                {
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.ImageIndex = i;
                    string strPathTemp = m_lstHealthyImage[i];
                    // Labels are side plus index: a path containing ".R." becomes right, all
                    // others left, so the third image with ".R." is labelled "右-2".
                    string strname = "左";
                    if (strPathTemp.Contains(".R."))
                        strname = "右";

                    listViewItem.Text = string.Format("{0}-{1}", strname, i);
                    this.listView_Healthy.Items.Add(listViewItem);
                }

                // Set only when the query returned rows.
                this.m_blnGetHealthyImage = true;
            }
        }

        /// <summary>
        /// Toggles a quadrant item's check on left click and enforces the selection limit. A right
        /// click opens the delete menu for that item.
        /// </summary>
        private void listView_Quadrant_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem item = this.listView_Quadrant.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    bool isChecked = item.Checked;
                    int currentindex = item.Index;
                    // The check state is toggled here by hand, based on the item under the
                    // pointer, rather than by the list's own checkbox.
                    listView_Quadrant.Items[currentindex].Checked = !isChecked; //Changed checked state

                    int lCnt = flowLayoutPanel1.Controls.Count;
                    int rCnt = flowLayoutPanel2.Controls.Count;
                    // The limit is 4 by default, or when both panels or neither has content. If
                    // only one panel has content, the limit is that panel's count capped at 2. For
                    // example, lCnt 3 and rCnt 0 give a limit of 2.
                    int maxcnt = 4;
                    if (lCnt > 0 && rCnt == 0)
                        maxcnt = lCnt > 2 ? 2 : lCnt;
                    else if (lCnt == 0 && rCnt > 0)
                        maxcnt = rCnt > 2 ? 2 : rCnt;
                    int intCnt = listView_Quadrant.CheckedItems.Count;

                    // Going over the limit undoes the toggle just made; the message reports
                    // intCnt-1, the count after that undo.
                    if (intCnt > maxcnt)
                    {
                        listView_Quadrant.Items[currentindex].Checked = false;
                        MessageBox.Show(string.Format("已选 {0} 张 [象限图]，最多选 {1} 张，请确认", intCnt-1, maxcnt), "温馨提示", MessageBoxButtons.OK);
                    }
                }
                if (e.Button == MouseButtons.Right)
                {
                    Point buttonPoint = Cursor.Position;
                    this.contextMenuStrip_Q.Show(buttonPoint);
                    // The Tag is "path@label", which toolStripMenuItem_Delete_Click splits on '@'.
                    // It is set right after Show, before any menu item can be clicked.
                    this.contextMenuStrip_Q.Items[0].Tag = string.Format("{0}@{1}", item.Tag, item.Text);
                }
            }
        }
        /// <summary>
        /// Toggles a healthy item's check on any mouse button. Checked quadrant and healthy images
        /// together may not exceed four.
        /// </summary>
        private void listView_Healthy_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem item = this.listView_Healthy.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                {
                    bool isChecked = item.Checked;
                    int currentindex = item.Index;
                    listView_Healthy.Items[currentindex].Checked = !isChecked; //Changed checked state
                    
                    int intQua = this.listView_Quadrant.CheckedItems.Count;
                    int intHea = this.listView_Healthy.CheckedItems.Count;
                    // The healthy limit is whatever the quadrant checks leave of 4: with 3
                    // quadrant images checked, only 1 healthy image may be checked.
                    int intMax = 4 - intQua;
                    if (intHea > intMax)
                    {
                        listView_Healthy.Items[currentindex].Checked = false;  //Changed checked state
                        // Shows the combined count including the rejected item, and the
                        // healthy-only limit.
                        MessageBox.Show(string.Format("已选 {0} 张 [象限图 + 健康图]，最多选 {1} 张，请确认", (intHea + intQua), intMax), "温馨提示", MessageBoxButtons.OK);
                    }
                }
            }
        }
        /// <summary>
        /// Opens the image manager on the double-clicked quadrant image, passing the whole path
        /// list and the start index so the viewer can browse the other images.
        /// </summary>
        private void listView_Quadrant_DoubleClick(object sender, EventArgs e)
        {
            if (this.m_lstQuadrantImage.Count < 1) return;

            // Relies on the focused item's index matching m_lstQuadrantImage, which the loader
            // keeps aligned.
            int i = this.listView_Quadrant.FocusedItem.Index;
            int intC = m_lstQuadrantImage.Count;
            if (i > intC - 1)
            {
                return;
            }

            string strImgPath = m_lstQuadrantImage[i];
            if (File.Exists(strImgPath))
            {
                frmImageManager form = new frmImageManager();
                form.SetIQuadrantmagePath(m_lstQuadrantImage, i);
                form.Show();
            }
        }
        /// <summary>
        /// Same as the quadrant double-click but over m_lstHealthyImage. The index check here is
        /// written as i &lt; intC.
        /// </summary>
        private void listView_Healthy_DoubleClick(object sender, EventArgs e)
        {
            if (this.m_lstHealthyImage.Count < 1) return;

            int i = this.listView_Healthy.FocusedItem.Index;
            int intC = m_lstHealthyImage.Count;
            if (i < intC)
            {
                string strImgPath = m_lstHealthyImage[i];
                if (File.Exists(strImgPath))
                {
                    frmImageManager form = new frmImageManager();
                    form.SetIQuadrantmagePath(m_lstHealthyImage, i);
                    form.Show();
                }
            }
        }
        /// <summary>
        /// 删除象限图
        /// </summary>
        private void toolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            // Reads the "path@label" Tag set by the quadrant right-click handler; the file name
            // without extension is the key sent for deletion.
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            string strInfo = menu.Tag.ToString();
            if (string.IsNullOrWhiteSpace(strInfo)) return;

            string parentPath = strInfo.Split(new char[] { '@' })[0];
            // For example, a Tag of "C:\x\abc_11.jpg@L1" gives the key "abc_11".
            string strfilepath = Path.GetFileNameWithoutExtension(parentPath);
            
            Inf_clsFileService objService = clsServiceProxyFactory.Create<Inf_clsFileService>();
            long lngRes = objService.m_lngDeleteImage(strfilepath, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            if (lngRes > 0)
            {
                // The list is reloaded before the note is appended, because the reload resets the
                // group box title and would erase a note set earlier.
                this.btn_LoadQuadrantImage_Click(null, null);
                string strName = strInfo.Split(new char[] { '@' })[1];
                string strContent = this.groupBox_Quadrant.Text + "  [" + strName + " 已删除, 请重新采集]";
                this.groupBox_Quadrant.Text = strContent;
            }
        }

        /// <summary>
        /// Maps a lesion type to its display name. CLS_NO, CLS_BV, CLS_GLDZS, CLS_SZL, CLS_MTLBZ
        /// and any unlisted value fall through to the default, the healthy label.
        /// </summary>
        public string m_mthConvLesionName(LessionType type)
        {
            string strName = "健康";
            switch (type)
            {
                case LessionType.CLS_MT:
                    strName = "恶性肿块";
                    break;
                case LessionType.CLS_BT:
                    strName = "肿块";
                    break;
                case LessionType.CLS_JJ:
                    strName = "结节";
                    break;
                case LessionType.CLS_XWXL:
                    strName = "纤维腺瘤";
                    break;
                case LessionType.CLS_CT:
                    strName = "囊肿";
                    break;
                case LessionType.CLS_DGKZ:
                    strName = "导管扩张";
                    break;
                case LessionType.CLS_LG:
                    strName = "淋巴结";
                    break;
                case LessionType.CLS_HP:
                    strName = "增生";
                    break;
                case LessionType.CLS_TP:
                    strName = "其他异常";
                    break;
                case LessionType.CLS_YX:
                    strName = "炎性";
                    break;
                case LessionType.CLS_NO:
                case LessionType.CLS_BV:
                case LessionType.CLS_GLDZS:
                case LessionType.CLS_SZL:
                case LessionType.CLS_MTLBZ:
                default:
                    break;
            }
            return strName;
        }
        /// <summary>
        /// Returns the enum member's name as text for the ten named types. Every other value
        /// returns "CLS_NO", matching the token set that mthGetLesionInfo parses back.
        /// </summary>
        public string m_mthConvLesionType(LessionType type)
        {
            string strName = "CLS_NO";
            switch (type)
            {
                case LessionType.CLS_MT:
                    strName = "CLS_MT";
                    break;
                case LessionType.CLS_BT:
                    strName = "CLS_BT";
                    break;
                case LessionType.CLS_JJ:
                    strName = "CLS_JJ";
                    break;
                case LessionType.CLS_XWXL:
                    strName = "CLS_XWXL";
                    break;
                case LessionType.CLS_CT:
                    strName = "CLS_CT";
                    break;
                case LessionType.CLS_DGKZ:
                    strName = "CLS_DGKZ";
                    break;
                case LessionType.CLS_LG:
                    strName = "CLS_LG";
                    break;
                case LessionType.CLS_HP:
                    strName = "CLS_HP";
                    break;
                case LessionType.CLS_TP:
                    strName = "CLS_TP";
                    break;
                case LessionType.CLS_YX:
                    strName = "CLS_YX";
                    break;
                case LessionType.CLS_NO:
                case LessionType.CLS_BV:
                case LessionType.CLS_GLDZS:
                case LessionType.CLS_SZL:
                case LessionType.CLS_MTLBZ:
                default:
                    break;
            }
            return strName;
        }
        /// <summary>
        /// Parses a rectangle string of the form "r x y w h": "r 10 20 30 40" gives x 10, y 20, w
        /// 30, h 40. Blank input or fewer than five tokens returns a default Rect.
        /// </summary>
        private Rect mthConvRect(string strRect)
        {
            Rect rect = new Rect();
            if (!string.IsNullOrWhiteSpace(strRect))
            {
                string[] arrRect = strRect.Split(new char[] { ' ' });
                if (arrRect.Length > 4)
                {
                    int x = Convert.ToInt32(arrRect[1]); //arrRect[0] 为图型标识 r
                    int y = Convert.ToInt32(arrRect[2]);
                    int w = Convert.ToInt32(arrRect[3]);
                    int h = Convert.ToInt32(arrRect[4]);
                    rect.x = x;
                    rect.y = y;
                    rect.w = w;
                    rect.h = h;
                }
            }
            return rect;
        }
        /// <summary>
        /// Builds a result of intLesionCnt lesion slots from "type x y w h" entries separated by
        /// ';'. Entry i fills slot i.
        /// </summary>
        private void mthGetLesionInfo(int intLesionCnt, string strLesionInfo, out BUAnalysisResult result)
        {
            result = new BUAnalysisResult();
            result.LessionTypes = new LessionType[intLesionCnt];
            result.LessionRects = new Rect[intLesionCnt];
            // Empty entries are kept by this split. A trailing ';', as produced by
            // mthParsingImageInfo, yields a last empty entry, which the length check skips. So
            // "CLS_JJ 1 2 3 4;" with count 1 fills only slot 0.
            string[] arrLesion = strLesionInfo.Split(new char[] { ';' });
            for (int i = 0; i < arrLesion.Length; i++)
            {
                LessionType type = LessionType.CLS_NO;
                string[] strRect = arrLesion[i].Split(new char[] { ' ' });
                if (strRect.Length > 4)
                {
                    // A type token outside the ten listed names still records the entry's
                    // rectangle, with type CLS_NO.
                    switch (strRect[0])
                    {
                        case "CLS_MT":
                            type = LessionType.CLS_MT;
                            break;
                        case "CLS_LG":
                            type = LessionType.CLS_LG;
                            break;
                        case "CLS_BT":
                            type = LessionType.CLS_BT;
                            break;
                        case "CLS_JJ":
                            type = LessionType.CLS_JJ;
                            break;
                        case "CLS_XWXL":
                            type = LessionType.CLS_XWXL;
                            break;
                        case "CLS_CT":
                            type = LessionType.CLS_CT;
                            break;
                        case "CLS_DGKZ":
                            type = LessionType.CLS_DGKZ;
                            break;
                        case "CLS_HP":
                            type = LessionType.CLS_HP;
                            break;
                        case "CLS_TP":
                            type = LessionType.CLS_TP;
                            break;
                        case "CLS_YX":
                            type = LessionType.CLS_YX;
                            break;
                        default:
                            break;
                    }
                    result.LessionTypes[i] = type;
                    Rect rect = new Rect();
                    rect.x = int.Parse(strRect[1]);
                    rect.y = int.Parse(strRect[2]);
                    rect.w = int.Parse(strRect[3]);
                    rect.h = int.Parse(strRect[4]);
                    result.LessionRects[i] = rect;
                }
            }
        }
        /// <summary>
        /// Turns queried image rows into clsRISImageInfo records with AI lesion data. It keeps only
        /// positive, valid rows that still have a lesion once no-lesion and excluded types are
        /// filtered out.
        /// </summary>
        private void mthParsingImageInfo(DataTable dtImageInfo, out List<clsRISImageInfo> lstImageInfo)
        {
            lstImageInfo = new List<clsRISImageInfo>();
            clsRISImageInfo obj = null;
            foreach (DataRow dr in dtImageInfo.Rows)
            {
                // A null positive_int counts as 1 and is kept; 0 and 2 are skipped.
                int m_intIsPositive = dr["positive_int"] == DBNull.Value ? 1 : Convert.ToInt32(dr["positive_int"]);
                if (m_intIsPositive == 0 || m_intIsPositive == 2)
                {
                    continue;
                }
                // A null validinvalid_int counts as 1; only 2 is skipped.
                int m_intIsValid = dr["validinvalid_int"] == DBNull.Value ? 1 : Convert.ToInt32(dr["validinvalid_int"]);
                if (m_intIsValid == 2)
                {
                    continue;
                }
                string lesionsrect_vchr = dr["lesionsrect_vchr"] == DBNull.Value ? "CLS_NO" : dr["lesionsrect_vchr"].ToString();
                // A null rectcount_int defaults to 2, so after the decrement it becomes a lesion
                // count of 1. The stored value is always treated as one more than the lesion
                // count.
                int rectcount_int = dr["rectcount_int"] == DBNull.Value ? 2 : Convert.ToInt32(dr["rectcount_int"]);
                rectcount_int--;
                // With one lesion, the whole text is rejected if it mentions CLS_NO, CLS_BV or
                // CLS_GLDZS anywhere.
                if (rectcount_int == 1)
                {
                    if (lesionsrect_vchr.Contains("CLS_NO") || lesionsrect_vchr.Contains("CLS_BV") || lesionsrect_vchr.Contains("CLS_GLDZS"))
                    {
                        continue;
                    }
                }
                else
                {
                    // With several lesions, entries of those three types are dropped and the rest
                    // are re-joined with a trailing ';'. The count becomes the number kept:
                    // "CLS_JJ ..;CLS_NO ..;CLS_CT .." keeps 2. A row with none left is skipped.
                    string[] arrLesion = lesionsrect_vchr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    int intTemp = 0;
                    string strTemp = "";
                    foreach (string str in arrLesion)
                    {
                        if (str.Contains("CLS_NO") || str.Contains("CLS_BV") || str.Contains("CLS_GLDZS"))
                        {
                            continue;
                        }
                        strTemp += str + ";";
                        intTemp++;
                    }
                    if (intTemp == 0)
                    {
                        continue;
                    }
                    rectcount_int = intTemp;
                    lesionsrect_vchr = strTemp;
                }

                // A null valid rectangle defaults to all zeros, which mthConvRect parses into a
                // zero Rect.
                string validrect_vchr = dr["validrect_vchr"] == DBNull.Value ? "r 0 0 0 0" : dr["validrect_vchr"].ToString();
                string filename_vchr = dr["filename_vchr"] == DBNull.Value ? "" : dr["filename_vchr"].ToString();
                string date = dr["imagegroup_vchr"] == DBNull.Value ? "" : dr["imagegroup_vchr"].ToString();
                // A null imagetype_int defaults to 2.
                int intImageType = dr["imagetype_int"] == DBNull.Value ? 2 : Convert.ToInt32(dr["imagetype_int"]);
                string strReportID = dr["reportid_vchr"] == DBNull.Value ? "" : dr["reportid_vchr"].ToString();
                BUAnalysisResult result;
                mthGetLesionInfo(rectcount_int, lesionsrect_vchr, out result);
                obj = new clsRISImageInfo();
                obj.m_strFileName = filename_vchr;
                obj.m_strReportID = strReportID;
                obj.m_strDateUTC = date;
                obj.m_intImageType = intImageType;
                // Every parsed record starts checked.
                obj.m_blnIsChecked = true;
                obj.m_intIsPositive = m_intIsPositive;
                obj.m_intIsValid = m_intIsValid;
                obj.m_AIAnalysisResult.nLessionsCount = rectcount_int;
                obj.m_AIAnalysisResult.rCropRect = mthConvRect(validrect_vchr);
                obj.m_AIAnalysisResult.LessionRects = result.LessionRects;
                obj.m_AIAnalysisResult.LessionTypes = result.LessionTypes;
                lstImageInfo.Add(obj);
            }
        }
        /// <summary>
        /// Splits records by AI lesion count: more than one goes to the diverse list, while zero or
        /// one goes to the single list. Null or empty input returns two empty lists.
        /// </summary>
        private void mthSpitImageInfoListByNum(List<clsRISImageInfo> lstImageInfo, out List<clsRISImageInfo> lstDiverseImageInfo, out List<clsRISImageInfo> lstSingleImageInfo)
        {
            lstDiverseImageInfo = new List<clsRISImageInfo>();
            lstSingleImageInfo = new List<clsRISImageInfo>();
            if (lstImageInfo == null || lstImageInfo.Count == 0) return;
            foreach (var image in lstImageInfo)
            {
                int intLessionsCount = image.m_AIAnalysisResult.nLessionsCount;
                if (intLessionsCount > 1)
                {
                    lstDiverseImageInfo.Add(image);
                }
                else
                {
                    lstSingleImageInfo.Add(image);
                }
            }
        }
    }
}
