/*
 * Shows, filters, highlights and reclassifies the lesions of the current ultrasound image on the
 * workstation form. GetLesionInfoFromDB takes an annotated image path (one containing ".2."), asks
 * whichever of three image views exists to draw the lesions, and gets back the lesion string for
 * the ".1." counterpart. It fills the lesion list and the size text box from that string and
 * stores the string in m_strCurrentLesionsInfo and m_lstLesionsInfo, which later highlight and
 * redraw calls reuse. Selecting a row highlights that lesion, and the check boxes filter which
 * lesion types are drawn. Clicking the fourth column opens comboBox_alter; picking a category
 * rewrites the lesion string, saves it, redraws, and copies the new positive flag into the
 * controller's image lists. GetLesionInfoFromDB must run first, because it fills the shared fields
 * and the category combo box that the other handlers rely on.
 */
#region 命名空间

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Emr.EditorModule;

using jalmeBex.Base.Gui;
using jalmeBex.Ris.Base.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Pacs.Control.Dicom.Gui;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Pub.Utility;
using jalmeBex.Base.Global.Info;
using jalmeBex.Pub.Template.Gui;
#endregion 命名空间

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 超声影像工作站（本地影像检索功能）。extends frmMDI_Child_Base
    /// </summary>
    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {

        /// <summary>
        /// Sends the current check box filters to the image view without reloading lesion data. It
        /// does nothing while the form is closing, when m_blnIs64Process is false, or when none of
        /// the three views exists.
        /// </summary>
        private void DrawSelectedLesion()
        {
            if (m_blnIsClosing) return;
            if (!m_blnIs64Process) return;
            if (m_objOKImgView == null && m_objUSBConvexProbeView == null && m_objAIImageBox==null)
            {
                return;
            }

            int _intSelectedShowType = 0;
            string _strSelectedLesionType = "";
            string _strSelectedAnalysisType = "";
            // Reads the check boxes into a show type, a lesion type string and an analysis type
            // string, which are passed unchanged to the view.
            GetCheckBoxsState(ref _intSelectedShowType,ref _strSelectedLesionType,ref _strSelectedAnalysisType);

            // Only one view is updated, in the fixed order m_objOKImgView,
            // m_objUSBConvexProbeView, m_objAIImageBox. If more than one exists, the later ones
            // are ignored.
            if (m_objOKImgView != null)
            {
                m_objOKImgView.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                m_objOKImgView.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
            }
            else if (m_objUSBConvexProbeView != null)
            {
                m_objUSBConvexProbeView.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                m_objUSBConvexProbeView.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
            }
            else if (m_objAIImageBox != null)
            {
                m_objAIImageBox.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                m_objAIImageBox.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
            }
        }

        private void checkBox_cls1_CheckedChanged(object sender, EventArgs e)
        {
            // The box is disabled while the redraw runs. A CheckedChanged raised while it is
            // disabled returns here, so the handler cannot re-enter itself.
            if (!checkBox_cls1.Enabled)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            checkBox_cls1.Enabled = false;
            // The view filter is updated before the thumbnail is refreshed. The thumbnail refresh
            // therefore sees the new filter state.
            DrawSelectedLesion();
            m_mthRefreshThumbnail();

            // Re-enabling and restoring the cursor sit outside any try block. If the redraw
            // throws, the box stays disabled and ignores later changes.
            checkBox_cls1.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void checkBox_cls3_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard, filter push and thumbnail refresh as the first type box, here for
            // checkBox_cls3.
            if (!checkBox_cls3.Enabled)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            checkBox_cls3.Enabled = false;
            DrawSelectedLesion();
            m_mthRefreshThumbnail();

            checkBox_cls3.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void checkBox_cls2_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for checkBox_cls2. GetLesionInfoFromDB uses this box to filter CLS_LG
            // rows.
            if (!checkBox_cls2.Enabled)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            checkBox_cls2.Enabled = false;
            DrawSelectedLesion();
            m_mthRefreshThumbnail();

            checkBox_cls2.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void checkBox_cls4_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for checkBox_cls4. GetLesionInfoFromDB uses this box to filter CLS_CT
            // rows.
            if (!checkBox_cls4.Enabled)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            checkBox_cls4.Enabled = false;
            DrawSelectedLesion();
            m_mthRefreshThumbnail();

            checkBox_cls4.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void checkBox_cls5_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for checkBox_cls5. GetLesionInfoFromDB uses this box for both CLS_HP
            // and CLS_JJ rows.
            if (!checkBox_cls5.Enabled)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            checkBox_cls5.Enabled = false;
            DrawSelectedLesion();
            m_mthRefreshThumbnail();

            checkBox_cls5.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void checkBox_cls6_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for checkBox_cls6. GetLesionInfoFromDB does not read this box when it
            // builds the list.
            if (!checkBox_cls6.Enabled)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            checkBox_cls6.Enabled = false;
            DrawSelectedLesion();
            m_mthRefreshThumbnail();

            checkBox_cls6.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        #region

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base handler runs first. After that, a form whose m_blnIsNull flag is set closes
            // itself as soon as its visibility changes.
            base.OnVisibleChanged(e);

            if (this.m_blnIsNull)
                base.Close();
        }

        private void listView_LesionInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing happens when the selection is cleared. Only a selected row triggers a
            // highlight.
            if (listView_LesionInfo.SelectedItems.Count > 0)
            {
                //高亮某个病灶区域
                if (m_strCurrentImagePath.ToLower().Contains(".1."))
                {
                    // Highlighting is refused when the current path contains ".1.". It works only
                    // on the annotated ".2." image that GetLesionInfoFromDB loaded.
                    MessageBox.Show("此功能仅针对标注图[后缀是.2]");
                    return;
                }
                // The list numbers only the lesions that are shown, while the drawing index counts
                // every record in the lesion string. Each item keeps the position of its record in
                // the lesion string, and that position is used as the drawing index.
                bool _blnBool = false;
                // Tag was set to the record's position in the full split lesion string. It is not
                // the visible row number, which skips filtered records.
                int _intInDex = (int)listView_LesionInfo.SelectedItems[0].Tag;
                
                //如果需要强制缩小则改为100
                _intInDex = m_bReduction ? 100 : _intInDex;
                // Stored so that m_mthRefreshDrawing can redraw the same highlight after a
                // category change. When m_bReduction was set by the last right click, the stored
                // value is 100, not the record position.
                m_intHighlightIndex = _intInDex;

                int _intSelectedShowType = 0;
                string _strSelectedLesionType = "";
                string _strSelectedAnalysisType = "";
                // The filters are pushed again before highlighting, so the highlight respects the
                // current check boxes.
                GetCheckBoxsState(ref _intSelectedShowType, ref _strSelectedLesionType, ref _strSelectedAnalysisType);

                if (m_objOKImgView != null)
                {
                    m_objOKImgView.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                    m_objOKImgView.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
                    // The highlight draws from m_lstLesionsInfo as GetLesionInfoFromDB left it:
                    // path, rectangle count, valid region and lesion string.
                    _blnBool = m_objOKImgView.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, _intInDex, m_blnShowFalsePositive, "zh-cn");
                }
                else if (m_objUSBConvexProbeView != null)
                {
                    m_objUSBConvexProbeView.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                    m_objUSBConvexProbeView.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
                    _blnBool = m_objUSBConvexProbeView.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, _intInDex, m_blnShowFalsePositive, "zh-cn");
                }
                else if (m_objAIImageBox != null)
                {
                    m_objAIImageBox.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                    m_objAIImageBox.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
                    _blnBool = m_objAIImageBox.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, _intInDex, m_blnShowFalsePositive, "zh-cn");
                }

                // On failure the error is logged, and the view box is not reloaded.
                if (!_blnBool)
                {
                    clsLogText objLogText = new clsLogText();
                    objLogText.LogError("m_mthDrawSelectedLesionHighlight 高亮显示病灶失败!");
                    return;
                }

                // The image in ctlViewBox1 is reloaded from disk through the controller, but only
                // when the file exists. The controller cast assumes objController is a
                // clsCtlBultrasoundWorkStation_AI.
                if (File.Exists(m_strCurrentImagePath))
                {
                    (objController as clsCtlBultrasoundWorkStation_AI).m_mthAddImageToVBoxControlInvoke(this.ctlViewBox1, m_strCurrentImagePath);
                }
            }
        }

        /// <summary>
        /// 根据病灶的区域在病灶显示区域对应的病灶标识
        /// </summary>
        /// <param name="p_strFilePath"></param>
        private void GetLesionInfoFromDB(string p_strFilePath)
        {
            // For any path without ".2.", the list, the stored lesion data and the info box are
            // cleared and hidden. The comparison ignores case.
            if (!p_strFilePath.ToLower().Contains(".2."))
            {
                m_lstLesionsInfo.Clear();
                listView_LesionInfo.Items.Clear();
                textBox_Info.Visible = false;

                return;
            }
            else
            {
                textBox_Info.Visible = true;
                
            }
            // The ".2." path is kept as the current image. Later highlight and save steps rely on
            // this value.
            m_strCurrentImagePath = p_strFilePath;

            // The lesion data belongs to the ".1." file. Only the local copy of the path is
            // switched; m_strCurrentImagePath keeps the ".2." name.
            if (p_strFilePath.ToLower().Contains(".2."))
                p_strFilePath = p_strFilePath.Replace(".2.", ".1.");
            int intRectCount = 0;
            string strValidRegion = string.Empty;
            string strLesionsInfo = string.Empty;
            // The view both draws the lesion image and returns the rectangle count, valid region
            // and lesion string through the captured locals. Those locals are read after the wait
            // call.
            if (m_objOKImgView != null)
            {
                //从解析的图像的tag中解析病灶信息及相应的颜色，添加色块，生成病灶图
                WaittingUI.WaittingForWork("解析病灶信息，生成病灶图……", (o) =>
                {
                    bool _blnll = m_objOKImgView.m_mthDrawSelectedLesion(m_strReportID, p_strFilePath, ref intRectCount, ref strValidRegion, ref strLesionsInfo, m_blnShowFalsePositive, "zh-cn");
                }, null);

                if (File.Exists(m_strCurrentImagePath))
                {
                    (objController as clsCtlBultrasoundWorkStation_AI).m_mthAddImageToVBoxControlInvoke(this.ctlViewBox1, m_strCurrentImagePath);
                }

            }
            else if (m_objUSBConvexProbeView != null)
            {
                WaittingUI.WaittingForWork("解析病灶信息，生成病灶图……", (o) =>
                {
                    bool _blnll = m_objUSBConvexProbeView.m_mthDrawSelectedLesion(m_strReportID, p_strFilePath, ref intRectCount, ref strValidRegion, ref strLesionsInfo, m_blnShowFalsePositive, "zh-cn");
                }, null);

                if (File.Exists(m_strCurrentImagePath))
                {
                    (objController as clsCtlBultrasoundWorkStation_AI).m_mthAddImageToVBoxControlInvoke(this.ctlViewBox1, m_strCurrentImagePath);
                }
            }
            else if (m_objAIImageBox != null)
            {
                WaittingUI.WaittingForWork("解析病灶信息，生成病灶图……", (o) =>
                {
                    bool _blnll = m_objAIImageBox.m_mthDrawSelectedLesion(m_strReportID, p_strFilePath, ref intRectCount, ref strValidRegion, ref strLesionsInfo, m_blnShowFalsePositive, "zh-cn");
                }, null);

                if (File.Exists(m_strCurrentImagePath))
                {
                    (objController as clsCtlBultrasoundWorkStation_AI).m_mthAddImageToVBoxControlInvoke(this.ctlViewBox1, m_strCurrentImagePath);
                }
            }

            // The string is kept as the baseline that a category change edits and saves back.
            m_strCurrentLesionsInfo = strLesionsInfo;	//初始值
            m_lstLesionsInfo.Clear();
            // The list layout is fixed by position: 0 the ".1." path, 1 the rectangle count as
            // text, 2 the valid region, 3 the lesion string. The highlight calls receive it in
            // this form.
            m_lstLesionsInfo.Add(p_strFilePath);
            m_lstLesionsInfo.Add(intRectCount.ToString());
            m_lstLesionsInfo.Add(strValidRegion);
            m_lstLesionsInfo.Add(strLesionsInfo);

            listView_LesionInfo.Items.Clear();
            listView_LesionInfo.BeginUpdate();

            string _strAllLesionInfo = string.Empty;
            int index = 1;
            // Records are separated by ';'. A trailing ';' yields an empty last element, which
            // fails the five-field test below and is skipped.
            string[] _sArry = strLesionsInfo.Split(';');
            //得到病灶信息集合
            int _intWidth = 0;
            int _intHeigth = 0;
            for (int i = 0; i < _sArry.Length; i++)
            {
                string _strText = string.Empty;
                //得到单条病灶信息
                string[] _saryText = _sArry[i].Split(' ');
                // Only records with exactly five space-separated fields are listed: a class code
                // followed by four numbers. The fourth and fifth fields are used as width and
                // height.
                if (_saryText.Length == 5)
                {
                    // Five codes are shown only while their check box is ticked; continue skips
                    // the record entirely. Codes not named here leave the label empty, but the row
                    // is still added.
                    switch (_saryText[0])
                    {
                        case "CLS_MT": //"恶性肿块"
                            if (!checkBox_cls1.Checked)
                            {
                                continue;
                            }
                            _strText = "恶性肿块";
                            break;
                        case "CLS_LG":// //"淋巴结"
                            if (!checkBox_cls2.Checked)
                            {
                                continue;
                            }
                            _strText = "淋巴结";
                            break;
                        case "CLS_BT":// //"肿块"
                            if (!checkBox_cls3.Checked)
                            {
                                continue;
                            }
                            _strText = "肿块";
                            break;
                        case "CLS_CT":// //"囊肿"
                            if (!checkBox_cls4.Checked)
                            {
                                continue;
                            }
                            _strText = "囊肿";
                            break;
                        case "CLS_HP": //"增生"
                            if (!checkBox_cls5.Checked)
                            {
                                continue;
                            }
                            _strText = "增生";
                            break;
                        case "CLS_TP":// //"其他真阳性"
                            _strText = "其他真阳性";
                            break;
                        case "CLS_NO":// //"健康"
                            _strText = "健康";
                            break;
                        case "CLS_NO_RIB":// //"肋骨"
                            _strText = "肋骨";
                            break;
                        case "CLS_NO_FAT":// //"脂肪"
                            _strText = "脂肪";
                            break;
                        case "CLS_NO_GLD":// //"腺体"
                            _strText = "腺体";
                            break;
                        case "CLS_NO_MCL":// //"肌肉"
                            _strText = "肌肉";
                            break;
                        case "CLS_NO_SPM":// //"隔膜"
                            _strText = "隔膜";
                            break;
                        case "CLS_NO_ATN":// //"衰减伪影"
                            _strText = "衰减伪影";
                            break;
                        case "CLS_NO_FP":// //"其他假阳性"
                            _strText = "其他假阳性";
                            break;
                        case "CLS_JJ":// //"结节"
                            // CLS_JJ is filtered by checkBox_cls5, the same box that filters
                            // CLS_HP, so one box hides or shows both.
                            if (!checkBox_cls5.Checked)
                            {
                                continue;
                            }
                            _strText = "结节";
                            break;
                        case "CLS_XWXL":// //"纤维腺瘤"
                            _strText = "纤维腺瘤";
                            break;
                        case "CLS_DGKZ":// //"导管扩张"
                            _strText = "导管扩张";
                            break;
                        case "CLS_BV":// //"血管"
                            _strText = "血管";
                            break;
                        case "CLS_GLDZS":// //"腺体中的增生"
                            _strText = "腺体中的增生";
                            break;
                        case "CLS_NO_ZSGLD":// //"增生中的腺体"
                            _strText = "增生中的腺体";
                            break;
                        case "CLS_NO_APGLD":// //"腋下组织"
                            _strText = "腋下组织";
                            break;
                        case "CLS_NO_THYROID":// //"甲状腺"
                            _strText = "甲状腺";
                            break;
                        case "CLS_NO_TESTIS":// //"睾丸"
                            _strText = "睾丸";
                            break;
                        case "CLS_NO_FETUS":// //"胎儿"
                            _strText = "胎儿";
                            break;
                        case "CLS_YX":// //"炎性"
                            _strText = "炎性";
                            break;
                        case "CLS_NO_BH":// //"瘢痕"
                            _strText = "瘢痕";
                            break;
                    }

                    // Without tagging rights, small cysts, masses and nodules are hidden. A record
                    // is dropped only when both its width and its height are below their minimums
                    // scaled by m_flEquivalent. For example, with minimums 10 and 10 and a factor
                    // of 2, a 15 by 25 box is kept, because only its width is under 20.
                    if ((_strText == "囊肿"
                        || _strText == "肿块"
                        || _strText == "结节"
                        ) && !(m_blnIsAllowTag))
                    {
                        _intWidth = int.Parse(_saryText[3]);
                        _intHeigth = int.Parse(_saryText[4]);

                        if (m_intMinCT_W * m_flEquivalent > _intWidth && m_intMinCT_H * m_flEquivalent > _intHeigth)
                        {
                            continue;
                        }
                    }
                    // The row colour starts green. It is overridden to red below when the user has
                    // no tagging rights.
                    ListViewItem lvitem = new ListViewItem();
                    lvitem.ForeColor = Color.FromArgb(0, 255, 0);
                    //病灶的索引
                    lvitem.Text = (index++).ToString();
                    // Tag stores the record's position i in the split string, while Text stores
                    // the consecutive visible number. The two differ once any record is skipped.
                    lvitem.Tag = i;
                    //病灶的信息
                    if (!checkBox_switch.Checked)
                    {
                        // With checkBox_switch unchecked, every row shows a generic abnormal label
                        // instead of the type. The same label goes into the copy text.
                        _strText = "异常";
                    }
                    lvitem.SubItems.Add(_strText);
                    //病灶的外接矩阵
                    string _strRect = _saryText[1] + "," + _saryText[2] + "," + _saryText[3] + "," + _saryText[4];
                    // The rectangle column holds the four numeric fields joined by commas.
                    // m_mthJudgeChangedLesion later matches records by comparing against this
                    // exact text.
                    lvitem.SubItems.Add(_strRect);

                    // The fourth column is the click target that opens comboBox_alter. Its text
                    // tells whether the user can change the type.
                    if (m_blnIsAllowTag)
                    {
                        lvitem.SubItems.Add("更改类型");
                    }
                    else
                    {
                        lvitem.SubItems.Add("您尚无修改权限");
                        lvitem.ForeColor = Color.FromArgb(255, 0, 0);
                    }

                    listView_LesionInfo.Items.Add(lvitem);

                    // Builds "label : a,b,c,d;" entries in the format that ShowLesionInfo4Copy
                    // parses.
                    _strAllLesionInfo = _strAllLesionInfo + _strText + " : " + _strRect + ";";
                }

            }
            listView_LesionInfo.EndUpdate();

            ShowLesionInfo4Copy(_strAllLesionInfo);

            // The category list is fetched from the database only once, while it is still empty.
            // If the fetch returns -1, the combo box is left as it was.
            if (m_lstLesionCategory.Count == 0)
            {
                long _lngRes = clsImageFileManager.m_lngGetLesionCategoryFromDB(out m_lstLesionCategory);
                if (_lngRes == -1)
                {
                    return;
                }

                comboBox_alter.Visible = false;
                comboBox_alter.Items.Clear();

                foreach (string item in m_lstLesionCategory)
                    comboBox_alter.Items.Add(item);

                // The neutral "更改类型" entry is added last. Its index therefore equals
                // m_lstLesionCategory.Count, which the save path uses to reset the combo box.
                comboBox_alter.Items.Add("更改类型");
            }
        }

        private void listView_LesionInfo_MouseClick(object sender, MouseEventArgs e)
        {
            // m_lvi records the clicked row for comboBox_alter_SelectedIndexChanged. A click on
            // empty space sets it to null, which disables editing.
            m_lvi = listView_LesionInfo.GetItemAt(e.X, e.Y);
            if (m_lvi != null)
            {
                string tzlx = m_lvi.SubItems[1].Text;
                string tzbj = m_lvi.SubItems[2].Text;

                // A click on any row shows that single lesion's size in the info box, whatever the
                // button.
                ShowLesionInfo4Copy(tzlx + " : " + tzbj);
            }
            // The flag is reset on every click and set only by a right click.
            // listView_LesionInfo_SelectedIndexChanged reads it when choosing the highlight index.
            m_bReduction = false;
            if (e.Button == MouseButtons.Right)
            {
                //需要缩小则标志置为true
                m_bReduction = true;
            }
            else if (m_blnIsAllowTag)
            {
                m_lvi = listView_LesionInfo.GetItemAt(e.X, e.Y);
                if (m_lvi != null)
                {
                    comboBox_alter.Visible = false;
                    Rectangle rect = m_lvi.Bounds;
                    // Builds the fourth column's cell in the parent's coordinates. For example,
                    // with the list at Left 10 and the first three columns 40, 80 and 120 wide, X
                    // is 2 + 10 + 240 = 252.
                    rect.X = 2 + listView_LesionInfo.Left
                            + listView_LesionInfo.Columns[0].Width
                            + listView_LesionInfo.Columns[1].Width
                            + listView_LesionInfo.Columns[2].Width;
                    rect.Y = 2 + listView_LesionInfo.Top + rect.Y;
                    rect.Width = 2 + listView_LesionInfo.Columns[3].Width;

                    Point mCurrentPoint = new Point();
                    mCurrentPoint.X = listView_LesionInfo.Left + e.X;
                    mCurrentPoint.Y = listView_LesionInfo.Top + e.Y;

                    // The click point is moved into the same parent coordinates. The combo box
                    // opens only for clicks inside the fourth column of that row.
                    if (rect.Contains(mCurrentPoint.X, mCurrentPoint.Y))
                    {
                        comboBox_alter.Bounds = rect;
                        comboBox_alter.Text = m_lvi.SubItems[3].Text;
                        comboBox_alter.Visible = true;
                        comboBox_alter.DroppedDown = true;
                        comboBox_alter.BringToFront();
                        comboBox_alter.Focus();
                    }
                }
            }
        }

        private void comboBox_alter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This flag is set on every selection change, before any branch is chosen, including
            // changes that save nothing.
            CanGetLesionsInformationsFromDB = true;

            if (m_lvi != null)
            {
                // The first four branches only hide the combo box and save nothing. They cover the
                // neutral entry, an unchanged type, no text, and no stored lesion string.
                if (comboBox_alter.Text == "更改类型")
                {
                    comboBox_alter.Visible = false;
                    listView_LesionInfo.HideSelection = true;
                }
                else if (m_lvi.SubItems[1].Text == comboBox_alter.Text)
                {
                    comboBox_alter.Visible = false;
                    listView_LesionInfo.HideSelection = true;
                }
                else if (comboBox_alter.Text == null)
                {
                    comboBox_alter.Visible = false;
                    listView_LesionInfo.HideSelection = true;
                }
                else if (m_strCurrentLesionsInfo == null)
                {
                    comboBox_alter.Visible = false;
                    listView_LesionInfo.HideSelection = true;
                }
                else
                {
                    string CHS = comboBox_alter.Text;
                    //解析医生标记的框的位置和大小
                    string lesionRect = m_lvi.SubItems[2].Text;
                    // Keeps only the text after the two-character "——" separator, so an entry of
                    // the form "A——B" maps as "B".
                    if (CHS.Contains("——"))
                        CHS = CHS.Substring(CHS.IndexOf("——") + 2);

                    string newCls = string.Empty;
                    int intPositive = 1;
                    // Converts the label into a class code and a positive flag, 1 or 0.
                    m_mthLesionCategoryMapping(CHS, out newCls, out intPositive);

                    string newLesions = string.Empty;
                    // Rewrites only the record whose rectangle matches the row's rectangle text,
                    // or the whole string when it holds a single record.
                    m_mthJudgeChangedLesion(newCls, lesionRect, ref newLesions);

                    m_strCurrentLesionsInfo = newLesions;	//修改后的病灶标记

                    string filepath = m_strCurrentImagePath;
                    // The change is saved against the ".1." file, the same file the lesion data
                    // was read from.
                    if (filepath.ToLower().Contains(".2."))
                        filepath = filepath.Replace(".2.", ".1.");

                    try
                    {
                        // A return value of 1 means the update succeeded. Any other value leaves
                        // the list, the drawing and the image lists unchanged.
                        long lngRes = clsImageFileManager.m_lngUpateLesionInfo(m_strCurrentLesionsInfo, filepath, m_strReportID);

                        //病灶信息更新成功
                        if (lngRes == 1)
                        {
                            m_lvi.SubItems[1].Text = CHS; //修改病灶信息库中病灶区域对应的病灶标识
                            // Reloads the saved data from the database and redraws with the last
                            // highlight index.
                            m_mthRefreshDrawing(filepath);

                            // Selecting the neutral last entry raises this handler again. That
                            // second pass takes the first branch and only hides the combo box.
                            comboBox_alter.SelectedIndex = m_lstLesionCategory.Count;

                            MessageTip.Show("更改病灶类型成功", TipIcon.Success, 1000, null, false);

                            comboBox_alter.Visible = false;
                            listView_LesionInfo.HideSelection = true;

                            string tzlx = m_lvi.SubItems[1].Text;
                            ShowLesionInfo4Copy(tzlx + " : " + lesionRect);

                            clsCtlBultrasoundWorkStation_AI objc = (clsCtlBultrasoundWorkStation_AI)objController;
                            // Without a temporary image list, the method returns here, and the
                            // positive flag is neither saved through the file service nor copied
                            // to any list.
                            if (objc.m_lstImageTemp == null)
                                return;
                            Inf_clsFileService objService = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsFileService>();
                            //阳性更改时，将统计信息表中相应的阳性信息修改
                            long _lngRes = objService.m_lngUpdatePositive(_activatedImageInfo.m_strImageUID, m_strHospitalID, intPositive);
                            _activatedImageInfo.m_intIsPositive = intPositive;
                            string activeFileName = _activatedImageInfo.m_strFileName;
                            // The last five characters of every file name are dropped before
                            // comparing, so entries that differ only there count as the same
                            // image. A name shorter than five characters throws, and the catch
                            // below logs it.
                            string activeImgName = activeFileName.Substring(0,activeFileName.Length - 5);
                            string firstImgName = "";
                            //将临时图像列表和全部图像信息列表中的阳性修改
                            int imageCnt = objc.m_lstImage.Count;
                            for (int i = 0; i < imageCnt; i++)
                            {
                                firstImgName = objc.m_lstImage[i].m_strFileName;
                                firstImgName = firstImgName.Substring(0,firstImgName.Length - 5);
                                if (activeImgName == firstImgName)
                                    objc.m_lstImage[i].m_intIsPositive = intPositive;
                            }

                            imageCnt = objc.m_lstImageTemp.Count;
                            for (int i = 0; i < imageCnt; i++)
                            {
                                firstImgName = objc.m_lstImageTemp[i].m_strFileName;
                                firstImgName = firstImgName.Substring(0, firstImgName.Length - 5);
                                if (activeImgName == firstImgName)
                                    objc.m_lstImageTemp[i].m_intIsPositive = intPositive;
                            }

                            //报告中的图片列表也需要刷新，如果更改的是阴性，需要关闭，更改的是阳性，需要刷新图像列表
                            if (objc.reportImageList != null 
                                && objc.reportImageList.Count > 0)
                            {
                                // The copy keeps only report images whose flag, after this update,
                                // is neither 0 nor 2.
                                List<AIclsRISImageInfo> reportImageListCopy = new List<AIclsRISImageInfo>();
                                imageCnt = objc.reportImageList.Count;
                                for (int i = 0; i < imageCnt; i++)
                                {
                                    firstImgName = objc.reportImageList[i].m_strFileName;
                                    firstImgName = firstImgName.Substring(0, firstImgName.Length - 5);
                                    if (activeImgName == firstImgName)
                                       objc.reportImageList[i].m_intIsPositive = intPositive ;

                                    // The report list keeps only images that are not marked 0 or
                                    // 2. It is replaced, and its panels are cleared, only when the
                                    // new state is 0 or 2.
                                    if (objc.reportImageList[i].m_intIsPositive != 2 && objc.reportImageList[i].m_intIsPositive != 0)
                                        reportImageListCopy.Add(objc.reportImageList[i]);
                                }

                                // Only a change to 0 or 2 replaces the report list and clears both
                                // panels. A change to 1 updates the flags in place and leaves the
                                // list as it is.
                                if (intPositive == 2 || intPositive == 0)
                                {
                                    objc.NeedRefreshReportImageList = true;
                                    objc.reportImageList.Clear();
                                    objc.reportImageList = reportImageListCopy;

                                    this.flowLayoutPanel1.Controls.Clear();
                                    this.flowLayoutPanel1.Refresh();

                                    this.flowLayoutPanel2.Controls.Clear();
                                    this.flowLayoutPanel2.Refresh();
                                }
                            }

                            // The dictionary entries are updated in place. Only their flag
                            // changes, so the keys stay valid during the loop.
                            if (objc.LesImageDict != null 
                                && objc.LesImageDict.Count > 0)
                            {
                                foreach (string key in objc.LesImageDict.Keys)
                                {
                                    firstImgName = objc.LesImageDict[key].m_strFileName;
                                    firstImgName = firstImgName.Substring(0, firstImgName.Length - 5);
                                    if (activeImgName == firstImgName)
                                        objc.LesImageDict[key].m_intIsPositive = intPositive;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the save or propagation steps is logged and swallowed.
                        // The combo box may then stay visible.
                        clsLogText objLogText = new clsLogText();
                        objLogText.LogError(ex.ToString());
                    }
                }
            }
        }

        private void comboBox_alter_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the combo box closes it without saving. Only a selection change applies a
            // category.
            comboBox_alter.Visible = false;
            listView_LesionInfo.HideSelection = true;
        }

        /// <summary>
        /// Turns "label : a,b,c,d;" entries into a size summary in millimetres. The third and
        /// fourth numbers are divided by m_flEquivalent. For example, "肿块 : 5,6,30,20" with
        /// m_flEquivalent 4 gives "(1) 7.5mm x 5mm 肿块".
        /// </summary>
        private void ShowLesionInfo4Copy(string p_strLesionsInfo)
        {
            //去掉最末尾的分号，如果有
            p_strLesionsInfo = p_strLesionsInfo.TrimEnd(';');

            string[] tempINFO = p_strLesionsInfo.Split(';');
            // Split always returns at least one element, so this return never fires. Empty input
            // instead skips its single entry below.
            if (tempINFO.Length == 0)
                return;

            int i = 0;
            string strResult = string.Empty;
            foreach (string item in tempINFO)
            {
                string[] tempKeyValue = item.Split(':');
                if (tempKeyValue.Length > 1)
                {
                    string tzlx = tempKeyValue[0];

                    //分解出病灶区域值
                    string tzqy = tempKeyValue[1];
                    string[] tempValue = tzqy.Split(',');
                    // Entries with fewer than four comma-separated values are skipped and do not
                    // advance the running number.
                    if (tempValue.Length < 4)
                    {
                        continue;
                    }
                    i++;
                    //病灶区域病灶实际宽高
                    float _fltWith = int.Parse(tempValue[2]) / m_flEquivalent;
                    float _fltHeigth = int.Parse(tempValue[3]) / m_flEquivalent;

                    strResult += String.Format("({0}) {1}mm x {2}mm {3}; ", i, Math.Round(_fltWith,2) , Math.Round(_fltHeigth,2), tzlx);
                }
            }
            // When no entry qualifies, the text box keeps its previous content instead of being
            // cleared.
            if (strResult != string.Empty)
            {
                strResult = strResult.TrimEnd(' ');
                strResult = strResult.TrimEnd(';');

                textBox_Info.Text = strResult;
            }
        }

        /// <summary>
        /// Maps a displayed category label to its class code and positive flag. Each label is
        /// tested on its own; the labels are distinct, so at most one branch matches.
        /// </summary>
        private void m_mthLesionCategoryMapping(string p_strCHS, out string p_strLesionType, out int p_intPositive) //病灶名称映射为英文
        {
            // Any unmatched label yields CLS_NO with positive 1. The explicit "健康" label yields
            // CLS_NO with positive 0.
            string strLesionType = "CLS_NO";
            p_intPositive = 1;
            if (p_strCHS == "恶性肿块")//"恶性肿块"
            {
                strLesionType = "CLS_MT";
                p_intPositive = 1;
            }
            if (p_strCHS == "肿块")//"肿块"
            {
                strLesionType = "CLS_BT";
                p_intPositive = 1;
            }
            if (p_strCHS == "囊肿")//"囊肿"
            {
                strLesionType = "CLS_CT";
                p_intPositive = 1;
            }
            if (p_strCHS == "增生")//"增生"
            {
                strLesionType = "CLS_HP";
                p_intPositive = 1;
            }
            if (p_strCHS == "淋巴结")//"淋巴结"
            {
                strLesionType = "CLS_LG";
                p_intPositive = 1;
            }
            if (p_strCHS == "其他真阳性")//"其他真阳性"
            {
                strLesionType = "CLS_TP";
                p_intPositive = 1;
            }
            if (p_strCHS == "健康")//"健康"
            {
                strLesionType = "CLS_NO";
                p_intPositive = 0;
            }
            if (p_strCHS == "肋骨")//"肋骨"
            {
                strLesionType = "CLS_NO_RIB";
                p_intPositive = 0;
            }
            if (p_strCHS == "脂肪")//"脂肪"
            {
                strLesionType = "CLS_NO_FAT";
                p_intPositive = 0;
            }
            if (p_strCHS == "腺体")//"腺体"
            {
                strLesionType = "CLS_NO_GLD";
                p_intPositive = 0;
            }
            if (p_strCHS == "肌肉")//"肌肉"
            {
                strLesionType = "CLS_NO_MCL";
                p_intPositive = 0;
            }
            if (p_strCHS == "隔膜")//"隔膜"
            {
                strLesionType = "CLS_NO_SPM";
                p_intPositive = 0;
            }
            if (p_strCHS == "衰减伪影")//"衰减伪影"
            {
                strLesionType = "CLS_NO_ATN";
                p_intPositive = 0;
            }
            if (p_strCHS == "其他假阳性")//"其他假阳性"
            {
                strLesionType = "CLS_NO_FP";
                p_intPositive = 0;
            }
            if (p_strCHS == "结节")//"结节"
            {
                strLesionType = "CLS_JJ";
                p_intPositive = 1;
            }
            if (p_strCHS == "纤维腺瘤")//"纤维腺瘤"
            {
                strLesionType = "CLS_XWXL";
                p_intPositive = 1;
            }
            if (p_strCHS == "导管扩张")//"导管扩张"
            {
                strLesionType = "CLS_DGKZ";
                p_intPositive = 1;
            }
            if (p_strCHS == "血管")//"血管"
            {
                strLesionType = "CLS_BV";
                p_intPositive = 0;
            }
            if (p_strCHS == "腺体中的增生")//"腺体中的增生"
            {
                strLesionType = "CLS_GLDZS";
                p_intPositive = 1;
            }
            if (p_strCHS == "增生中的腺体")//"增生中的腺体"
            {
                strLesionType = "CLS_NO_ZSGLD";
                p_intPositive = 0;
            }
            if (p_strCHS == "腋下组织")//"腋下组织"
            {
                strLesionType = "CLS_NO_APGLD";
                p_intPositive = 0;
            }
            if (p_strCHS == "甲状腺")//"甲状腺"
            {
                strLesionType = "CLS_NO_THYROID";
                p_intPositive = 0;
            }
            if (p_strCHS == "睾丸")//"睾丸"
            {
                strLesionType = "CLS_NO_TESTIS";
                p_intPositive = 0;
            }
            if (p_strCHS == "胎儿")//"胎儿"
            {
                strLesionType = "CLS_NO_FETUS";
                p_intPositive = 0;
            }
            if (p_strCHS == "炎性")//"炎性"
            {
                strLesionType = "CLS_YX";
                p_intPositive = 1;
            }
            if (p_strCHS == "瘢痕")//"瘢痕"
            {
                strLesionType = "CLS_NO_BH";
                p_intPositive = 0;
            }

            p_strLesionType = strLesionType;
        }
        /// <summary>
        /// Builds the edited lesion string into p_strLesionsInfo by appending, so the caller must
        /// pass it in empty.
        /// </summary>
        private void m_mthJudgeChangedLesion(string p_strNewCLS, string p_strLesionRect, ref string p_strLesionsInfo)
        {
            string[] tempINFO = m_strCurrentLesionsInfo.Split(';');

            // Two parts means one record followed by a trailing ';'. The old code is then replaced
            // throughout the upper-cased string, with no rectangle comparison.
            if (tempINFO.Length == 2 && tempINFO[0] != null)
            {
                string[] tempKeyValue = tempINFO[0].Split(' ');
                string oldCLS = tempKeyValue[0];
                p_strLesionsInfo = m_strCurrentLesionsInfo.ToUpper().Replace(oldCLS, p_strNewCLS);
            }
            else if (tempINFO.Length > 2)
            {
                // With several records, each five-field record is copied with its ';' appended,
                // and the one matching the row's rectangle gets the new code. Records without five
                // fields are dropped from the result.
                for (int i = 0; i < tempINFO.Length; i++)
                {
                    string[] tempKeyValue = tempINFO[i].Split(' ');
                    if (tempKeyValue.Length == 5)
                    {
                        //病灶标识
                        string oldCLS = tempKeyValue[0];
                        //病灶区域
                        string[] tzqy = p_strLesionRect.Split(',');

                        // All four numbers must match exactly as text. If none matches, the string
                        // is rebuilt unchanged.
                        if (tempKeyValue[1] == tzqy[0] && tempKeyValue[2] == tzqy[1]
                            && tempKeyValue[3] == tzqy[2] && tempKeyValue[4] == tzqy[3])
                        {
                            tempINFO[i] = tempINFO[i].ToUpper().Replace(oldCLS, p_strNewCLS);
                        }

                        // With a single record and no trailing ';', neither branch runs and the
                        // output stays as passed in.
                        string tempStr = tempINFO[i] + ";";
                        p_strLesionsInfo = p_strLesionsInfo + tempStr;
                    }
                }
            }
        }

        /// <summary>
        /// Redraws after a save by reading the lesion data from the database, not from the image
        /// view. It keeps the highlight index chosen by the last selection.
        /// </summary>
        private void m_mthRefreshDrawing(string p_strFilePath)
        {
            if (p_strFilePath.ToLower().Contains(".2."))
                p_strFilePath = p_strFilePath.Replace(".2.", ".1.");

            int intRectCount = 0;
            string strValidRegion = string.Empty;
            string strLesionsInfo = string.Empty;
            // A result of -1 leaves both the stored lesion data and the drawing as they were.
            long lngRes = clsImageFileManager.m_lngGetLesionsInfoFromDB(m_strReportID,
                                                p_strFilePath, out intRectCount, out strValidRegion, out strLesionsInfo);
            if (lngRes == -1)
            {
                return;
            }

            // Refreshes the same four-entry layout that GetLesionInfoFromDB builds, so later
            // highlights use the saved string.
            m_strCurrentLesionsInfo = strLesionsInfo;	//初始值
            m_lstLesionsInfo.Clear();
            m_lstLesionsInfo.Add(p_strFilePath);
            m_lstLesionsInfo.Add(intRectCount.ToString());
            m_lstLesionsInfo.Add(strValidRegion);
            m_lstLesionsInfo.Add(strLesionsInfo);

            bool blnll = false;
            if (m_objOKImgView != null)
            {
                //重新高亮显示病灶
                blnll = m_objOKImgView.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, m_intHighlightIndex, m_blnShowFalsePositive, "zh-cn");
            }
            else if (m_objUSBConvexProbeView != null)
            {
                blnll = m_objUSBConvexProbeView.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, m_intHighlightIndex, m_blnShowFalsePositive, "zh-cn");
            }
            else if (m_objAIImageBox != null)
            {
                blnll = m_objAIImageBox.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, m_intHighlightIndex, m_blnShowFalsePositive, "zh-cn");
            }

            if (!blnll)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("m_mthDrawSelectedLesionHighlight 高亮显示病灶失败!");
                return;
            }

            if (File.Exists(m_strCurrentImagePath))
            {
                (objController as clsCtlBultrasoundWorkStation_AI).m_mthAddImageToVBoxControlInvoke(this.ctlViewBox1, m_strCurrentImagePath);
            }
        }
        /// <summary>
        /// Re-applies the check box filters and redraws using the stored m_lstLesionsInfo, without
        /// reading the database. It does not depend on a selected row.
        /// </summary>
        private void m_mthRefershDrawingDirect()
        {
            //高亮某个病灶区域
            if (m_strCurrentImagePath.ToLower().Contains(".1."))
            {
                MessageBox.Show("此功能仅针对标注图[后缀是.2]");
                return;
            }

            int _intSelectedShowType = 0;
            string _strSelectedLesionType = "";
            string _strSelectedAnalysisType = "";
            GetCheckBoxsState(ref _intSelectedShowType, ref _strSelectedLesionType, ref _strSelectedAnalysisType);

            bool _blnBool = false;
            // The index is fixed at 100, the same value a right-click selection passes instead of
            // the record position.
            int _intInDex = 100;

            if (m_objOKImgView != null)
            {
                m_objOKImgView.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                m_objOKImgView.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
                _blnBool = m_objOKImgView.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, _intInDex, m_blnShowFalsePositive, "zh-cn");
            }
            else if (m_objUSBConvexProbeView != null)
            {
                m_objUSBConvexProbeView.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                m_objUSBConvexProbeView.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
                _blnBool = m_objUSBConvexProbeView.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, _intInDex, m_blnShowFalsePositive, "zh-cn");
            }
            else if (m_objAIImageBox != null)
            {
                m_objAIImageBox.m_mthSetCheckState4Show(_intSelectedShowType, _strSelectedLesionType);
                m_objAIImageBox.m_mthSetCheckState4Analysis(_strSelectedAnalysisType);
                _blnBool = m_objAIImageBox.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, _intInDex, m_blnShowFalsePositive, "zh-cn");
            }

            if (!_blnBool)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("m_mthDrawSelectedLesionHighlight 高亮显示病灶失败!");
                return;
            }

            if (File.Exists(m_strCurrentImagePath))
            {
                (objController as clsCtlBultrasoundWorkStation_AI).m_mthAddImageToVBoxControlInvoke(this.ctlViewBox1, m_strCurrentImagePath);
            }
        }

        /// <summary>
        /// Win32 calls from user32.dll used to locate a window by its title, read its bounds and
        /// move it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr FindWindow(IntPtr lpClassName, string lpWindowName);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out Rectangle lpRect);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
        /// <summary> 
        /// 查找并移动到指定位置 
        /// </summary> 
        /// <param name="x"></param> 
        /// <param name="y"></param> 
        /// <param name="repaint"></param> 
        /// <param name="title"></param> 
        private void FindAndMoveMsgBox(int x, int y, bool repaint, string title)
        {
            // A background thread polls FindWindow until a window with the given title appears,
            // then moves it. The search runs off the UI thread because MessageBox.Show blocks that
            // thread, so it can be started just before the box is shown.
            Thread thMoveMessage = new Thread(new ThreadStart(() =>
            {
                IntPtr ptrDialog = IntPtr.Zero;//要改变的窗体句柄 

                // The loop has no delay and no exit other than finding the window. If no window
                // with that title ever appears, the thread keeps running.
                while ((ptrDialog = FindWindow(IntPtr.Zero, title)) == IntPtr.Zero)
                {
                }

                Rectangle rectDialog;
                GetWindowRect(ptrDialog, out rectDialog);

                // GetWindowRect fills left, top, right and bottom, which land in X, Y, Width and
                // Height. Subtracting gives the real size, for example right 400 minus left 100
                // gives a width of 300.
                MoveWindow(ptrDialog, x, y, rectDialog.Width - rectDialog.X, rectDialog.Height - rectDialog.Y, repaint);
            }));
            thMoveMessage.Start();
        }

        #endregion
    }
}
