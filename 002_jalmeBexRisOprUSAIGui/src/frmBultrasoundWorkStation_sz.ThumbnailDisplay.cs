/*
 * Fills a fixed set of picture-box slots in panel_Image with pages of thumbnails taken from the
 * controller's image list, and uses timers to drive paging, auto-play, load progress and
 * background saving. DisplayThumbnail chooses the full, left or right list from the breast flags
 * and passes it to DisplayUnit, which splits it into pages by the slot count. The buttons, mouse
 * wheel, tracking check box and refresh method all change _pageIdx and then call DisplayThumbnail
 * again. One timer dequeues new image records from whichever view exists into the controller.
 * Another reports progress and, while _stopAutoShow is false, keeps returning to the first page; a
 * third starts a save thread guarded by _usingResource, which the thread clears when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui.Properties;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        #region Method
        /// <summary>
        /// Shows one page of p_lstImageInfo in the existing picture boxes of panel_Image. The
        /// number of controls already in the panel is the page size, so the method never creates or
        /// removes controls; it only reassigns Image, Tag and Visible on the controls it touches.
        /// </summary>
        private void DisplayUnit(List<AIclsRISImageInfo> p_lstImageInfo, int page)
        {
            // Every control in the panel is assumed to be a PictureBox; the casts below rely on
            // that.
            Control.ControlCollection cc = panel_Image.Controls;
            int oldCount = cc.Count;

            int newCount = p_lstImageInfo.Count;
            // The whole list fits in the slots, so there is one page and the page argument is
            // ignored. Slots past newCount are not touched here.
            if (newCount <= oldCount)
            {
                Bitmap bitmap;
                int index = 0;
                for (; index < newCount; index++)
                {
                    AIclsRISImageInfo info = p_lstImageInfo[index];
                    string filePath = info.m_strFileName;
                    // Type 3 records get the fixed tracking placeholder instead of a file
                    // thumbnail.
                    if (info.m_intImageType == 3)
                    {
                        bitmap = Resources.TrackingDefault;
                    }
                    else
                    {
                        bitmap = (Bitmap)((clsCtlBultrasoundWorkStation_AI)objController).m_objGetThumbnailImage(filePath);
                        // A null result from the controller means no thumbnail is available yet,
                        // so the loading image is shown until a later refresh replaces it.
                        if (bitmap == null) bitmap = Resources.loading_img;
                    }
                    PictureBox pictureBox = cc[index] as PictureBox;
                    pictureBox.Image = bitmap;
                    pictureBox.Tag = info;
                    pictureBox.Visible = true;

                    // When the first slot holds a type 1 image, it is also opened in the main
                    // viewer, so each redraw selects the first image of the page.
                    if (index == 0 && info.m_intImageType == 1) m_mthListViewImageSelected(info, 0);
                }
                lblCount.Text = "1 / 1 (页)";
            }
            else
            {
                if (_filePreprocessor == null) _filePreprocessor = new clsFilePreprocessor();
                // Splits the list into pages of oldCount items. The result is looked up by page
                // number further down, so its keys are expected to run from 1 to splitList.Count.
                var splitList = _filePreprocessor.m_mthListSpliter(p_lstImageInfo, oldCount);

                // Clamps the requested page into 1..splitList.Count and writes the clamped value
                // back to _pageIdx. For example, with 25 images and 10 slots there are 3 pages, so
                // page 0 becomes 1 and page 5 becomes 3.
                if (page < 1)
                {
                    page = 1;
                    _pageIdx = 1;
                }
                if (page >= splitList.Count)
                {
                    page = splitList.Count;
                    _pageIdx = splitList.Count;
                }
                // The label shows _pageIdx rather than page; the two match after clamping or when
                // callers pass _pageIdx, which every caller in this file does.
                lblCount.Text = string.Format("{0} / {1} (页)", _pageIdx, splitList.Count);

                bool success = splitList.TryGetValue(page, out List<AIclsRISImageInfo> lstImageInfo);
                if (success)
                {
                    Bitmap bitmap;
                    int curCount = lstImageInfo.Count;
                    for (int index = 0; index < oldCount; index++)
                    {
                        PictureBox pictureBox = cc[index] as PictureBox;

                        // On a short last page the unused slots are hidden, and their Tag is reset
                        // to an empty string so they no longer refer to an image. With 25 images
                        // and 10 slots, page 3 fills slots 0 to 4 and hides slots 5 to 9.
                        if (index >= curCount)
                        {
                            pictureBox.Tag = "";
                            pictureBox.Visible = false;
                        }
                        else
                        {
                            AIclsRISImageInfo info = lstImageInfo[index];
                            string filePath = info.m_strFileName;
                            if (info.m_intImageType == 3)
                            {
                                bitmap = Resources.TrackingDefault;
                            }
                            else
                            {
                                bitmap = (Bitmap)((clsCtlBultrasoundWorkStation_AI)objController).m_objGetThumbnailImage(filePath);
                                if (bitmap == null) bitmap = Resources.loading_img;
                            }
                            pictureBox.Image = bitmap;
                            pictureBox.Tag = info;
                            pictureBox.Visible = true;

                            if (index == 0 && info.m_intImageType == 1) m_mthListViewImageSelected(info, 0);
                        }
                    }
                }
            }
            // A single Refresh after all slots are updated repaints the panel once.
            panel_Image.Refresh();
        }
        /// <summary>
        /// 缩略图显示
        /// </summary>
        /// <param name="p_lstImageInfo">患者影像列表</param>
        private void DisplayThumbnail(List<AIclsRISImageInfo> p_lstImageInfo, int page)
        {
            // A null list leaves the current thumbnails and cached lists unchanged.
            if (p_lstImageInfo == null) return;
            if (_lstImageInfo == null) _lstImageInfo = new List<AIclsRISImageInfo>();
            else _lstImageInfo.Clear();
            if (_lstImageInfo_L == null) _lstImageInfo_L = new List<AIclsRISImageInfo>();
            else _lstImageInfo_L.Clear();
            if (_lstImageInfo_R == null) _lstImageInfo_R = new List<AIclsRISImageInfo>();
            else _lstImageInfo_R.Clear();
            // PreprocessingImageData sorts the input into the full, left and right lists through
            // its out parameters, which replace the three fields outright.
            PreprocessingImageData(p_lstImageInfo, out _lstImageInfo, out _lstImageInfo_L, out _lstImageInfo_R);
            var lbl = bShowLeftBreast;
            var rbl = bShowRightBreast;
            // With both breasts shown, the full list is used. Otherwise the left list takes
            // priority over the right, and an empty choice resets the thumbnail controls.
            if(lbl && rbl)
            {
                if (_lstImageInfo.Count > 0)
                {
                    // _numFile records the size of the list being shown; the display timer uses it
                    // as the lower bound for the progress total.
                    _numFile = _lstImageInfo.Count;
                    DisplayUnit(_lstImageInfo, page);
                }
                else
                {
                    RefreshThumbnailControls();
                }
            }
            else
            {
                if (lbl && _lstImageInfo_L.Count > 0)
                {
                    _numFile = _lstImageInfo_L.Count;
                    DisplayUnit(_lstImageInfo_L, page);
                }
                else if (rbl && _lstImageInfo_R.Count > 0)
                {
                    _numFile = _lstImageInfo_R.Count;
                    DisplayUnit(_lstImageInfo_R, page);
                }
                else
                {
                    RefreshThumbnailControls();
                }
            }
        }

        private void btn_Prior_Click(object sender, EventArgs e)
        {
            // A null sender marks a call from the auto-play timer, which must keep auto-play
            // running. A real button click stops it.
            if (sender == null) _stopAutoShow = false;
            else _stopAutoShow = true;
            var lstImageInfo = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage;
            {
                // The page index can drop below 1 here; DisplayUnit clamps it back when the list
                // spans more than one page.
                _pageIdx--;
                DisplayThumbnail(lstImageInfo, _pageIdx);
            }
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            _stopAutoShow = true;
            var lstImageInfo = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage;
            {
                _pageIdx++;
                DisplayThumbnail(lstImageInfo, _pageIdx);
            }
        }

        private void Picture_MouseClick(object sender, MouseEventArgs e)
        {
            _stopAutoShow = true;
            PictureBox pictureBox = sender as PictureBox;
            // Hidden slots carry an empty string in Tag, so info is null for them.
            AIclsRISImageInfo info = pictureBox.Tag as AIclsRISImageInfo;
            //鼠标左键点击放大
            if (e.Button == MouseButtons.Left)
            {
                _activatedImageInfo = info;
                m_mthListViewImageSelected(info, 0);
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Before the context menu opens, the clicked image record is stored on every menu
                // item and on the menu itself, so the item handlers can find which image they act
                // on.
                var tscs = contextMenuStrip1.Items;
                foreach (var item in tscs)
                {
                    var tsc = item as ToolStripMenuItem;
                    tsc.Tag = info;
                }
                contextMenuStrip1.Tag = info;
                contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
            }
        }

        private void Picture_MouseWheel(object sender, MouseEventArgs e)
        {
            _stopAutoShow = true;
            // A negative Delta means the wheel turned toward the user; that goes to the next page,
            // and a positive Delta goes to the previous page.
            if (e.Delta < 0) _pageIdx++;//向下滚动
            else _pageIdx--;
            var lstImageInfo = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage;
            DisplayThumbnail(lstImageInfo, _pageIdx);
        }

        /// <summary>
        /// 动态刷新
        /// </summary>
        public void m_mthRefreshThumbnail()
        {
            var lstImageInfo = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage;
            DisplayThumbnail(lstImageInfo, _pageIdx);
        }

        private void checkBox_track_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox_track = sender as CheckBox;

            // A checked box selects image type 2 and an unchecked box selects type 3 for
            // InitThumbnailControls.
            int imageType = checkBox_track.Checked ? 2 : 3;
            InitThumbnailControls(imageType);

            #region 追踪 与 病灶重查显示的数据集相同
            clsCtlBultrasoundWorkStation_AI ctl = ((clsCtlBultrasoundWorkStation_AI)objController);
            List<AIclsRISImageInfo> lstImageInfo = ctl.m_lstImage;
            if (lstImageInfo == null) return;

            List<AIclsRISImageInfo> results;
            // The reordered list is written back to the controller, so every later page change and
            // refresh also uses this order. Paging then restarts at page 1.
            ctl._filePreprocessor.m_mthReorderAIImageInfo(lstImageInfo, out results);

            //控制器中数据列表的显示内容同时修改
            ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage = results;
            _pageIdx = 1;
            #endregion

            m_mthRefreshThumbnail();
        }

        private void timer_DisplayThumbnail_Tick(object sender, EventArgs e)
        {
            clsCtlBultrasoundWorkStation_AI ctl = ((clsCtlBultrasoundWorkStation_AI)objController);
            if (ctl._filePreprocessor == null) return;
            int i = ctl._filePreprocessor._intFileCounter;
            int j = ctl._filePreprocessor._intPreloadCounter;
            int k = ctl._filePreprocessor._intLoadedCounter;
            // The progress total is the larger of the preprocessor's file counter and the size of
            // the list on screen. For example, i = 5 and _numFile = 8 give a total of 8.
            var maxNum = (i < _numFile) ? _numFile : i;

            // Until at least one file has finished loading, the preload count is shown; after
            // that, the loaded count is shown. Either value is capped at the total, so k = 10 with
            // a total of 8 shows "Download 8/8".
            if (k < 1)
            {
                j = (j > maxNum) ? maxNum : j;
                label_Display.Text = string.Format("Loading {0}/{1}", j, maxNum);
            }
            else
            {
                k = (k > maxNum) ? maxNum : k;
                label_Display.Text = string.Format("Download {0}/{1}", k, maxNum);
            }

            //AutoPlay.
            if (!_stopAutoShow)
            {
                // Setting the index to 0 and calling the previous-page handler with a null sender
                // leaves the index at -1. That goes back to page 1 on a multi-page list, and
                // _stopAutoShow stays false.
                _pageIdx = 0;
                btn_Prior_Click(null, null);
            }
        }

        private void timer_GetImageInfo_Tick(object sender, EventArgs e)
        {
            List<clsRISImageInfo> p_lstImageInfo = null;
            if (m_objUSBConvexProbeView != null)
                p_lstImageInfo = m_objUSBConvexProbeView._DataStorage.m_mthImageInfoDequeueBatch(_numPerPage);
            else if (m_objOKImgView != null)
                p_lstImageInfo = m_objOKImgView._DataStorage.m_mthImageInfoDequeueBatch(_numPerPage);
            else if (m_objAIImageBox != null)
            {
                // The AI image box has a main storage plus two more, and each is drained
                // separately. One tick can therefore add up to three times _numPerPage records.
                var lstImageInfo1 = m_objAIImageBox._DataStorage.m_mthImageInfoDequeueBatch(_numPerPage);
                var lstImageInfo2 = m_objAIImageBox._DataStorages[0].m_mthImageInfoDequeueBatch(_numPerPage);
                var lstImageInfo3 = m_objAIImageBox._DataStorages[1].m_mthImageInfoDequeueBatch(_numPerPage);
                p_lstImageInfo = new List<clsRISImageInfo>();
                p_lstImageInfo.AddRange(lstImageInfo1);
                p_lstImageInfo.AddRange(lstImageInfo2);
                p_lstImageInfo.AddRange(lstImageInfo3);
            }
            if (p_lstImageInfo != null)
            {
                // The arrival of new records turns auto-play back on, even after the user has
                // paged manually.
                if (p_lstImageInfo.Count > 0) _stopAutoShow = false;
                foreach (var item in p_lstImageInfo)
                {
                    ((clsCtlBultrasoundWorkStation_AI)objController).m_mthCreateImageVO(new AIclsRISImageInfo(item));
                    #region  AI类型影像
                    int type = item.m_intImageType;
                    // Each type 1 or type 2 record increases both numbers in the progress label by
                    // one.
                    if (type == 1 || type == 2)
                    {
                        string lblText = label_Display.Text;
                        label_Display.Text = m_mthUpdateLabelText("Loading", lblText);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Increases the done and total figures in a "text n/m" string by one each and puts strFlag
        /// in front. For example, "Download 3/7" with "Loading" gives "Loading 4/8". The three
        /// preprocessor counters are increased only when both figures are found.
        /// </summary>
        private string m_mthUpdateLabelText(string strFlag, string strIn)
        {
            string strOut = strIn;
            int findex = strIn.IndexOf('/');
            // Text with no slash is returned unchanged and the counters are left alone.
            if (findex < 0)
            {
                return strOut;
            }
            else
            {
                string strDone = strIn.Substring(0, findex);
                string strTotal = strIn.Substring(findex + 1);
                // Strips everything except digits from each side of the slash, so "Loading 3"
                // gives "3".
                string strDoneDigits = System.Text.RegularExpressions.Regex.Replace(strDone, "[^0-9]+", ""); // [^0-9]表示非数字  
                string strTotalDigits = System.Text.RegularExpressions.Regex.Replace(strTotal, "[^0-9]+", "");
                if (!string.IsNullOrWhiteSpace(strDoneDigits) && !string.IsNullOrWhiteSpace(strTotalDigits))
                {
                    int intDone = int.Parse(strDoneDigits) + 1;
                    int intTotal = int.Parse(strTotalDigits) + 1;
                    strOut = string.Format("{0} {1}/{2}", strFlag, intDone, intTotal);

                    clsCtlBultrasoundWorkStation_AI ctl = ((clsCtlBultrasoundWorkStation_AI)objController);
                    ctl._filePreprocessor._intFileCounter += 1;
                    ctl._filePreprocessor._intPreloadCounter += 1;
                    ctl._filePreprocessor._intLoadedCounter += 1;
                }
                return strOut;
            }
        }

        private void timer_SaveData_Tick(object sender, EventArgs e)
        {
            //如果处于资源空闲状态且要求自动保存
            if (_AutoSave && Interlocked.Exchange(ref _usingResource, 1) == 0)
            {
                if (_ThreadSaveData != null)
                {
                    if (_ThreadSaveData.ThreadState == ThreadState.Running)
                    {
                        // A thread from an earlier save that is still running is aborted before a
                        // new one is created.
                        _ThreadSaveData.Abort();
                        _ThreadSaveData = null;
                    }
                }
                _ThreadSaveData = new Thread(m_mthSaveDataThread);
                //控件属性不允许跨线程访问，ACTIVE_X 对应单线程套间
                _ThreadSaveData.SetApartmentState(ApartmentState.STA);
                // Making the thread a background thread means it does not keep the process alive
                // when the application exits.
                _ThreadSaveData.IsBackground = true;
                _ThreadSaveData.Start();
            }
            else
            {
                //如果没有开启数据保存线程
                int intUnsavedDataNum = 0;
                // Runs when auto-save is off or a save is already in progress. The count of
                // unsaved records comes from the first view that exists, in the same order used
                // elsewhere.
                if (m_objUSBConvexProbeView != null)
                    intUnsavedDataNum = m_objUSBConvexProbeView._DataStorage._UnsavedDataNum;
                else if (m_objOKImgView != null)
                    intUnsavedDataNum = m_objOKImgView._DataStorage._UnsavedDataNum;
                else if (m_objAIImageBox != null)
                    intUnsavedDataNum = m_objAIImageBox._DataStorage._UnsavedDataNum;
                label_Save.Text = string.Format("{0}个数据待保存", intUnsavedDataNum);
            }
        }

        /// <summary>
        /// 串行 update and save data
        /// </summary>
        private void m_mthSaveDataThread()
        {
            if (m_objUSBConvexProbeView != null)
            {
                m_objUSBConvexProbeView._DataStorage.m_mthDeserializeData2DB();
            }
            else if (m_objOKImgView != null)
            {
                m_objOKImgView._DataStorage.m_mthDeserializeData2DB();
            }
            else if (m_objAIImageBox != null)
            {
                m_objAIImageBox._DataStorage.m_mthDeserializeData2DB();
            }
            // On the worker thread the label can only be updated through Invoke, and Invoke needs
            // the window handle to exist.
            if (label_Save.InvokeRequired && label_Save.IsHandleCreated)
            {
                Invoke(new EventHandler((c, e) =>
                {
                    label_Save.Text = "数据已全部保存";
                }));
            }
            else
            {
                label_Save.Text = "数据已全部保存";
            }
            // Clearing the flag last means no new save can start until this one has written its
            // data and updated the label.
            Interlocked.Exchange(ref _usingResource, 0);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only during an explicit dispose, not
            // when called from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
