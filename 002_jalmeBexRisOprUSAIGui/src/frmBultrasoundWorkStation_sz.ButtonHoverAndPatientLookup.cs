/*
 * Handles three jobs for the ultrasound workstation form: hover styling of its buttons, rebuilding
 * the image view when the device combo box changes, and looking up patients from the card, ID card
 * and name text boxes. The device switch keeps at most one of m_objOKImgView,
 * m_objUSBConvexProbeView and m_objAIImageBox alive at a time, and it records the chosen item in
 * selectedDevice so that picking the same device again does not rebuild the view. The isSelecting
 * flag guards that switch against re-entry. Patient lookups go through clsUclPatientInfo, and a
 * match is passed to obj_e_evtDoSomething before the doctor and department boxes are filled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;


using jalmeBex.Base.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Control;
using System.Drawing;
using System.Text.RegularExpressions;

using jalmeBex.Base.Global.Info;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Base.ValueObject;
using System.Diagnostics.Eventing;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 功能描述：超声工作站
    /// </summary>
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        #region 图层按键mouseEnter，mouseLeave事件
        /// <summary>
        /// Restores the idle look of a grouped button when the pointer leaves it. Each named button
        /// gets its "bright" image key, but only if its ImageList holds that key, and its
        /// background goes back to RGB(90, 90, 90). This handler is the mirror of
        /// m_btnMouseEnter_BtnGroup, which sets the "dark" keys and RGB(134, 216, 230).
        /// </summary>
        private void m_btnMouseLeave_BtnGroup(object sender, EventArgs e)
        {
            // Senders that are not Buttons and disabled buttons are ignored, so a disabled button
            // keeps whatever look it already had.
            if (sender is Button && ((Button)sender).Enabled == true)
            {
                // Buttons are matched by their Name string. A button wired to this handler whose
                // name is not listed gets no change at all.
                switch (((Button)sender).Name)
                {
                    case "m_cmdSourceSetting":
                        // When the key is absent, the current image stays, but the background
                        // still changes.
                        if (((Button)sender).ImageList.Images.Keys.Contains("source_set_bright.png"))
                        {
                            ((Button)sender).ImageKey = "source_set_bright.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(90, 90, 90);
                        break;

                    case "m_cmdFormatSetting":
                        if (((Button)sender).ImageList.Images.Keys.Contains("model_set_bright.png"))
                        {
                            ((Button)sender).ImageKey = "model_set_bright.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(90, 90, 90);
                        break;

                    case "m_btnOpenVideo":
                        if (((Button)sender).ImageList.Images.Keys.Contains("video_bright.png"))
                        {
                            ((Button)sender).ImageKey = "video_bright.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(90, 90, 90);
                        break;

                    case "m_btnOpenPicture":
                        if (((Button)sender).ImageList.Images.Keys.Contains("picture_bright.png"))
                        {
                            ((Button)sender).ImageKey = "picture_bright.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(90, 90, 90);
                        break;

                    case "m_btnCaptrue_64":
                        if (((Button)sender).ImageList.Images.Keys.Contains("captrue_bright.png"))
                        {
                            ((Button)sender).ImageKey = "captrue_bright.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(90, 90, 90);
                        break;

                    // m_btnConnect shows one of two states, get or stop, and each state has an
                    // enter and a leave image. Leaving maps each enter key to its own leave key,
                    // so the state is kept and only the hover look changes. Any other key falls
                    // back to circle_get_leave.
                    case "m_btnConnect":
                        if (((Button)sender).ImageList.Images.Keys.Contains("circle_get_enter.png"))
                        {
                            if (((Button)sender).ImageKey == "circle_get_enter.png")
                            {
                                ((Button)sender).ImageKey = "circle_get_leave.png";
                            }
                            else if (((Button)sender).ImageKey == "circle_stop_enter.png")
                            {
                                ((Button)sender).ImageKey = "circle_stop_leave.png";
                            }
                            else
                            {
                                ((Button)sender).ImageKey = "circle_get_leave.png";
                            }
                        }
                        ((Button)sender).BackColor = Color.FromArgb(90, 90, 90);
                        break;

                    // Unlike m_btnConnect, this case has no fallback branch, so an image key other
                    // than the two enter keys is left as it is. The presence test here checks the
                    // leave key, while the enter handler checks the enter key.
                    case "m_btnAnalysis":
                        if (((Button)sender).ImageList.Images.Keys.Contains("circle_ana_leave.png"))
                        {
                            if (((Button)sender).ImageKey == "circle_ana_enter.png")
                            {
                                ((Button)sender).ImageKey = "circle_ana_leave.png";
                            }
                            else if (((Button)sender).ImageKey == "circle_stop_enter.png")
                            {
                                ((Button)sender).ImageKey = "circle_stop_leave.png";
                            }
                        }
                        ((Button)sender).BackColor = Color.FromArgb(90, 90, 90);
                        break;
                    // These two buttons have no images, so only the background changes.
                    case "btn_RecordVideo":
                    case "btn_PlayVideo":
                        ((Button)sender).BackColor = Color.FromArgb(90, 90, 90);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the hover look of a grouped button: the "dark" image key when its ImageList holds
        /// it, and background RGB(134, 216, 230). The same Enabled and Button checks as the leave
        /// handler apply.
        /// </summary>
        private void m_btnMouseEnter_BtnGroup(object sender, EventArgs e)
        {
            if (sender is Button && ((Button)sender).Enabled == true)
            {
                switch (((Button)sender).Name)
                {
                    case "m_cmdSourceSetting":
                        if (((Button)sender).ImageList.Images.Keys.Contains("source_set_dark.png"))
                        {
                            ((Button)sender).ImageKey = "source_set_dark.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(134, 216, 230);
                        break;

                    case "m_cmdFormatSetting":
                        if (((Button)sender).ImageList.Images.Keys.Contains("model_set_dark.png"))
                        {
                            ((Button)sender).ImageKey = "model_set_dark.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(134, 216, 230);
                        break;

                    case "m_btnOpenVideo":
                        if (((Button)sender).ImageList.Images.Keys.Contains("video_dark.png"))
                        {
                            ((Button)sender).ImageKey = "video_dark.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(134, 216, 230);
                        break;

                    case "m_btnOpenPicture":
                        if (((Button)sender).ImageList.Images.Keys.Contains("picture_dark.png"))
                        {
                            ((Button)sender).ImageKey = "picture_dark.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(134, 216, 230);
                        break;

                    case "m_btnCaptrue_64":
                        if (((Button)sender).ImageList.Images.Keys.Contains("captrue_dark.png"))
                        {
                            ((Button)sender).ImageKey = "captrue_dark.png";
                        }
                        ((Button)sender).BackColor = Color.FromArgb(134, 216, 230);
                        break;

                    // Maps each leave key to its enter partner. For example, while the button
                    // shows circle_stop_leave, hovering shows circle_stop_enter, and
                    // m_btnMouseLeave_BtnGroup turns it back into circle_stop_leave. Any other key
                    // becomes circle_get_enter.
                    case "m_btnConnect":
                        if (((Button)sender).ImageList.Images.Keys.Contains("circle_get_enter.png"))
                        {
                            if (((Button)sender).ImageKey == "circle_get_leave.png")
                            {
                                ((Button)sender).ImageKey = "circle_get_enter.png";
                            }
                            else if (((Button)sender).ImageKey == "circle_stop_leave.png")
                            {
                                ((Button)sender).ImageKey = "circle_stop_enter.png";
                            }
                            else
                            {
                                ((Button)sender).ImageKey = "circle_get_enter.png";
                            }
                        }
                        ((Button)sender).BackColor = Color.FromArgb(134, 216, 230);
                        break;

                    // Like the leave case, this has no fallback, so an unexpected key is kept.
                    case "m_btnAnalysis":
                        if (((Button)sender).ImageList.Images.Keys.Contains("circle_ana_enter.png"))
                        {
                            if (((Button)sender).ImageKey == "circle_ana_leave.png")
                            {
                                ((Button)sender).ImageKey = "circle_ana_enter.png";
                            }
                            else if (((Button)sender).ImageKey == "circle_stop_leave.png")
                            {
                                ((Button)sender).ImageKey = "circle_stop_enter.png";
                            }
                        }
                        ((Button)sender).BackColor = Color.FromArgb(134, 216, 230);
                        break;

                    case "btn_RecordVideo":
                    case "btn_PlayVideo":
                        ((Button)sender).BackColor = Color.FromArgb(134, 216, 230);
                        break;
                }
            }
        }

        /// <summary>
        /// Hover look for plain buttons: background RGB(133, 215, 228) and white text. Only enabled
        /// Buttons are changed.
        /// </summary>
        private void m_btnMouseEnter(object sender, EventArgs e)
        {
            if (sender is Button && ((Button)sender).Enabled == true)
            {
                ((Button)sender).BackColor = Color.FromArgb(133, 215, 228);
                ((Button)sender).ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Returns plain buttons to background RGB(65, 65, 65). The text stays white in both
        /// states.
        /// </summary>
        private void m_btnMouseLeave(object sender, EventArgs e)
        {
            if (sender is Button && ((Button)sender).Enabled == true)
            {
                ((Button)sender).BackColor = Color.FromArgb(65, 65, 65);
                ((Button)sender).ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Tool buttons signal hover with the hand cursor and blue text instead of a background
        /// change.
        /// </summary>
        private void m_btnToolBtnMouseEnter(object sender, EventArgs e)
        {
            if (sender is Button && ((Button)sender).Enabled == true)
            {
                // The cursor is set on the form, not on the button, so the leave handler must put
                // it back to Default or the whole form keeps the hand cursor.
                this.Cursor = Cursors.Hand;
                ((Button)sender).ForeColor = Color.FromArgb(46, 134, 200);
            }
        }

        /// <summary>
        /// Reverses m_btnToolBtnMouseEnter. Because of the Enabled check, a button disabled while
        /// hovered leaves the form cursor as a hand.
        /// </summary>
        private void m_btnToolBtnMouseLeave(object sender, EventArgs e)
        {
            if (sender is Button && ((Button)sender).Enabled == true)
            {
                this.Cursor = Cursors.Default;
                ((Button)sender).ForeColor = Color.White;
            }
        }
        #endregion

        #region 同类互锁
        /// <summary>
        /// Clicking the device combo box only shows a warning while any of the three views reports
        /// CaptureStatus true. It does not stop the drop-down or the change of selection.
        /// </summary>
        private void m_cboBSModel_Click(object sender, EventArgs e)
        {
            if ((m_objOKImgView != null && m_objOKImgView.CaptureStatus) || (m_objUSBConvexProbeView != null && m_objUSBConvexProbeView.CaptureStatus) || (m_objAIImageBox != null && m_objAIImageBox.CaptureStatus))
            {
                MessageBox.Show("当前正连接设备获取实时图像。如需要，先点击 [停止仪器图像] 后再切换", "温馨提示");
            }
        }

        /// <summary>
        /// Rebuilds the image view for the chosen device. Before replacing a view it closes capture
        /// on the other views. The new control is docked to fill m_pnlImgView, its full-screen
        /// buttons are wired to this form's handlers, and the current check box state is handed to
        /// it. Afterwards the BSTemp folder under the startup path is cleared and the default
        /// capture type is reset, unless an early return was taken.
        /// </summary>
        private void m_cboBSModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // A nested call that arrives while a switch is running returns at once. The flag is
            // cleared only in the finally block.
            if (isSelecting == 1)
            {
                return;
            }
            isSelecting = 1;
            // isOKCard is reset on every change. Only the "OK Image Card" branch sets it back to
            // true.
            isOKCard = false;
            clsLogText objLogerror = new clsLogText();
            // The combo box stays disabled during the switch and is always enabled again in the
            // finally block, including after early returns.
            m_cboBSModel.Enabled = false;
            m_linkSetPath.Visible = false;
            btn_Freeze.Visible = false;
            try
            {
                // The label is cleared up front. Only the USB probe view and the OK card view fill
                // it again, so it stays empty for the AI view.
                m_lblModelVersion.Text = "";
                // All view switching happens only when m_blnIs64Process is true. Otherwise only
                // the resets above take effect.
                if (this.m_blnIs64Process == true)
                {
                    int iCheckStateCount = 0; string iCheckState1 = ""; string iCheckState2 = "";
                    // The check box state is read once, before any view is rebuilt, and passed to
                    // the new view through m_mthSetCheckState4Show and
                    // m_mthSetCheckState4Analysis.
                    GetCheckBoxsState(ref iCheckStateCount, ref iCheckState1, ref iCheckState2);
                    string check = m_cboBSModel.SelectedItem.ToString();
                    // "USB Convex Probe" is matched exactly, while handheld probe items are
                    // matched by containing 手持探头.
                    if (check == "USB Convex Probe" || check.Contains("手持探头"))
                    {
                        objLogerror.LogError(_analysisMT ? "\t\t多实例分析" : "\t\t单实例分析");
                        // The AI view is used when either the multi-instance flag or the OpenVINO
                        // flag is set. Otherwise the USB probe view is used.
                        if (_analysisMT || _useOpenVINO)
                        {
                            if (_useOpenVINO) objLogerror.LogError(_analysisMT ? "\t\tOpenVINO 多实例分析" : "\t\tOpenVINO 单实例分析");
                            if (m_objOKImgView != null)
                            {
                                this.m_objOKImgView.m_mthCaptureClose();
                            }
                            if (m_objUSBConvexProbeView != null)
                            {
                                this.m_objUSBConvexProbeView.m_mthCaptureClose();
                            }
                            // When the AI view already exists for the same item, nothing is
                            // rebuilt and the temp folder cleanup below is skipped.
                            if (m_objAIImageBox != null && selectedDevice == check)
                            {
                                return;
                            }
                            selectedDevice = check;
                            // The three fields are nulled after the panel is cleared, so the null
                            // checks in this method and in m_cboBSModel_Click see only the new
                            // view.
                            this.m_pnlImgView.Controls.Clear();
                            this.m_objOKImgView = null; this.m_objUSBConvexProbeView = null; this.m_objAIImageBox = null;
                            // With OpenVINO, VideoCardDetection is set to true. Nothing in this
                            // method sets it back, so later views are also built with detection
                            // on.
                            if (_useOpenVINO)// 2023-03-22 新增目标检测 AI 模型
                                VideoCardDetection = true;// OpenVINO 多实例分析 && 单实例分析开启目标检测
                            this.m_objAIImageBox = new clsUcl_AIAnalysisImageBox(VideoCardDetection);
                            this.m_objAIImageBox.Dock = DockStyle.Fill;
                            this.m_objAIImageBox.Location = new System.Drawing.Point(0, 0);
                            this.m_objAIImageBox.Name = "m_objAIImageBox";
                            this.m_objAIImageBox.Padding = new System.Windows.Forms.Padding(1);
                            this.m_objAIImageBox.Size = new System.Drawing.Size(100, 100);
                            this.m_pnlImgView.Controls.Add(this.m_objAIImageBox);
                            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetSign(1);
                            // The full-screen buttons of each new view run the same handlers as
                            // the form's own buttons. The wiring is repeated for every newly built
                            // instance.
                            m_objAIImageBox.objFullScreen.m_btnFS_Captrue.Click += m_btnConnect_Click;
                            m_objAIImageBox.objFullScreen.m_btnFS_Analysis.Click += m_btnAnalysis_Click;
                            m_objAIImageBox.objFullScreen.m_btnFS_Acquire.Click += new EventHandler(m_btnCapture_Click);
                            m_objAIImageBox.objFullScreen.m_btnFS_OpenImage.Click += new EventHandler(m_btnOpenPicture_Click);
                            m_objAIImageBox.objFullScreen.m_btnFS_OpenVideo.Click += new EventHandler(m_btnOpenVideo_Click);
                            m_objAIImageBox.objFullScreen.m_btnFS_Track.Click += m_btnTrack_Click;
                            this.m_objAIImageBox.UserControlSyyImageBoxDoubleClick += new clsUcl_AIAnalysisImageBox.SyyImageBoxDoubleClickHandler(m_mthImageBoxDoubleClick);
                            this.m_objAIImageBox.m_mthSetCheckState4Show(iCheckStateCount, iCheckState1);
                            this.m_objAIImageBox.m_mthSetCheckState4Analysis(iCheckState2);
                            // The AI view is flagged as a handheld probe for every item that
                            // reaches this branch, including "USB Convex Probe".
                            this.m_objAIImageBox.IsUSBHealsonProbe = true;
                            // The model name is "OEM" unless the item text contains 专用, in which
                            // case it is "HEALSON". Capture is switched on only when
                            // m_blnNoPrepaidTimes is false.
                            string model = "OEM";
                            if (check.Contains("专用")) model = "HEALSON";
                            if (!m_blnNoPrepaidTimes) this.m_objAIImageBox.m_mthCaptrueSwitch(model);
                        }
                        else
                        {
                            if (this.m_objOKImgView != null)
                            {
                                this.m_objOKImgView.m_mthCaptureClose();
                            }
                            if (m_objAIImageBox != null)
                            {
                                this.m_objAIImageBox.m_mthCaptureClose();
                            }
                            // Reselecting the same USB item keeps the existing view. The path link
                            // is shown again only for "USB Convex Probe", because it was hidden at
                            // the start of the handler.
                            if (this.m_objUSBConvexProbeView != null && selectedDevice == check)
                            {
                                if (check == "USB Convex Probe") m_linkSetPath.Visible = true;
                                return;
                            }
                            else if (m_objUSBConvexProbeView != null) m_objUSBConvexProbeView.m_mthCaptureClose();
                            selectedDevice = check;
                            this.m_pnlImgView.Controls.Clear();

                            this.m_objOKImgView = null; this.m_objAIImageBox = null; this.m_objUSBConvexProbeView = null;
                            objLogerror.LogError(@"[USB Convex Probe]控件替换");
                            this.m_objUSBConvexProbeView = new clsUcl_USBConvexProbeImageBox(VideoCardDetection);
                            this.m_objUSBConvexProbeView.Dock = DockStyle.Fill;
                            this.m_objUSBConvexProbeView.Location = new System.Drawing.Point(0, 0);
                            this.m_objUSBConvexProbeView.Name = "m_objUSBConvexProbeView";
                            this.m_objUSBConvexProbeView.Padding = new System.Windows.Forms.Padding(1);
                            this.m_objUSBConvexProbeView.Size = new System.Drawing.Size(100, 100);
                            this.m_pnlImgView.Controls.Add(this.m_objUSBConvexProbeView);
                            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetSign(1);
                            m_objUSBConvexProbeView.objFullScreen.m_btnFS_Captrue.Click += m_btnConnect_Click;
                            m_objUSBConvexProbeView.objFullScreen.m_btnFS_Analysis.Click += m_btnAnalysis_Click;
                            m_objUSBConvexProbeView.objFullScreen.m_btnFS_Acquire.Click += new EventHandler(m_btnCapture_Click);
                            m_objUSBConvexProbeView.objFullScreen.m_btnFS_OpenImage.Click += new EventHandler(m_btnOpenPicture_Click);
                            m_objUSBConvexProbeView.objFullScreen.m_btnFS_OpenVideo.Click += new EventHandler(m_btnOpenVideo_Click);
                            m_objUSBConvexProbeView.objFullScreen.m_btnFS_Track.Click += m_btnTrack_Click;

                            // Only "USB Convex Probe" shows the path link. Only handheld probes
                            // show the freeze button and set IsUSBHealsonProbe.
                            if (check == "USB Convex Probe")
                            {
                                m_linkSetPath.Visible = true;
                                this.m_objUSBConvexProbeView.IsUSBConvexProbe = true;
                            }
                            else if (check.Contains("手持探头"))
                            {
                                m_linkSetPath.Visible = false;
                                this.m_objUSBConvexProbeView.IsUSBHealsonProbe = true;
                                btn_Freeze.Visible = true;
                            }
                            this.m_objUSBConvexProbeView.m_mthSetCheckState4Show(iCheckStateCount, iCheckState1);
                            this.m_objUSBConvexProbeView.m_mthSetCheckState4Analysis(iCheckState2);
                            // Capture on the new view is closed first and then switched on by
                            // m_mthCaptrueSwitch when prepaid times allow it, using the same OEM
                            // or HEALSON rule as the AI branch.
                            this.m_objUSBConvexProbeView.m_mthCaptureClose();
                            string model = "OEM";
                            if (check.Contains("专用")) model = "HEALSON";
                            if (!m_blnNoPrepaidTimes) this.m_objUSBConvexProbeView.m_mthCaptrueSwitch(model);

                            this.m_objUSBConvexProbeView.UserControlSyyImageBoxDoubleClick += new clsUcl_USBConvexProbeImageBox.SyyImageBoxDoubleClickHandler(m_mthImageBoxDoubleClick);
                            m_lblModelVersion.Text = this.m_objUSBConvexProbeView.ModelVersion;
                        }
                    }
                    else if (check == "OK Image Card" || check == "Capture Card")
                    {
                        if (this.m_objUSBConvexProbeView != null)
                        {
                            this.m_objUSBConvexProbeView.m_mthCaptureClose();
                        }
                        if (m_objAIImageBox != null)
                        {
                            this.m_objAIImageBox.m_mthCaptureClose();
                        }
                        // Reselecting the same card keeps the existing view and skips the cleanup
                        // that follows.
                        if (this.m_objOKImgView != null && selectedDevice == check)
                        {
                            return;
                        }
                        selectedDevice = check;
                        this.m_pnlImgView.Controls.Clear();

                        this.m_objOKImgView = null; this.m_objAIImageBox = null; this.m_objUSBConvexProbeView = null;
                        if (check == "OK Image Card") isOKCard = true;
                        else isOKCard = false;
                        objLogerror.LogError($"{(isOKCard ? "[OK卡]" : "[DX驱动]")}控件替换");
                        this.m_objOKImgView = new clsUcl_OKCardImageBox(VideoCardDetection, isOKCard);
                        this.m_objOKImgView.Dock = DockStyle.Fill;
                        this.m_objOKImgView.Location = new System.Drawing.Point(0, 0);
                        this.m_objOKImgView.Name = "m_objOKImgView";
                        this.m_objOKImgView.Padding = new System.Windows.Forms.Padding(1);
                        this.m_objOKImgView.Size = new System.Drawing.Size(100, 100);
                        this.m_pnlImgView.Controls.Add(this.m_objOKImgView);
                        ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetSign(1);

                        m_objOKImgView.objFullScreen.m_btnFS_Captrue.Click += m_btnConnect_Click;
                        m_objOKImgView.objFullScreen.m_btnFS_Analysis.Click += m_btnAnalysis_Click;
                        m_objOKImgView.objFullScreen.m_btnFS_Acquire.Click += new EventHandler(m_btnCapture_Click);
                        m_objOKImgView.objFullScreen.m_btnFS_OpenImage.Click += new EventHandler(m_btnOpenPicture_Click);
                        m_objOKImgView.objFullScreen.m_btnFS_OpenVideo.Click += new EventHandler(m_btnOpenVideo_Click);
                        m_objOKImgView.objFullScreen.m_btnFS_Track.Click += m_btnTrack_Click;
                        this.m_objOKImgView.UserControlSyyImageBoxDoubleClick += new clsUcl_OKCardImageBox.SyyImageBoxDoubleClickHandler(m_mthImageBoxDoubleClick);
                        // The version label is filled before the check box state is applied. The
                        // USB branch does these two steps in the reverse order.
                        m_lblModelVersion.Text = this.m_objOKImgView.ModelVersion;
                        this.m_objOKImgView.m_mthSetCheckState4Show(iCheckStateCount, iCheckState1);
                        this.m_objOKImgView.m_mthSetCheckState4Analysis(iCheckState2);
                    }
                    #region 删除上次遗留的文件
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthDeleteDir(string.Format(@"{0}\{1}", System.Windows.Forms.Application.StartupPath, "BSTemp"));
                    #endregion
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetDefaultCaptureType();

                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The finally block repeats the two resets, so the
                // combo box is enabled again in every case.
                objLogerror.LogError(ex.Message);
                isSelecting = 0;
                m_cboBSModel.Enabled = true;
            }
            finally
            {
                m_cboBSModel.Enabled = true;
                isSelecting = 0;
            }
        }
        #endregion

        /// <summary>
        /// Opens the path setting only while "USB Convex Probe" is selected. The link is made
        /// visible only in the branch that builds m_objUSBConvexProbeView for that item.
        /// </summary>
        private void m_linkSetPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_cboBSModel.SelectedItem.ToString() == "USB Convex Probe")
            {
                m_objUSBConvexProbeView.m_mthShowPath();
            }
        }
        #region usercontrli事件
        //症状UC离开焦点，文本框接收返回值
        private void clsUclCheckPart_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Commits the body part picker. The text box takes CurrentValue only when it is non-empty,
        /// so an empty pick keeps the earlier text. The picked part IDs go to m_mthShowBI_RADS, the
        /// picker is hidden, and focus moves to the medical record box. m_strDefault is stored
        /// before m_mthResetDefaultPart is called.
        /// </summary>
        private void m_mthSetCheckPartData()
        {
            string strCheckPart = this.clsUclCheckPart.CurrentValue;
            if (!string.IsNullOrEmpty(strCheckPart))
            {
                m_txtCheckPart.Text = strCheckPart;
            }

            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthShowBI_RADS(this.clsUclCheckPart.m_lstPartID);

            this.clsUclCheckPart.Visible = false;
            this.m_txtMedicalRecord.Focus();

            //取默认项目
            m_strDefault = this.clsUclCheckPart.DefaultValue;
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetDefaultPart();

        }
        /// <summary>
        /// Only Enter ('\r') commits the picker. Other keys are left to the control.
        /// </summary>
        private void clsUclCheckPart_UserControlKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                m_mthSetCheckPartData();
            }
        }
        /// <summary>
        /// A double-click on a row commits the picker the same way as Enter.
        /// </summary>
        private void clsUclCheckPart_UserControlDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            m_mthSetCheckPartData();
        }
        /// <summary>
        /// The picker's button commits through the same path.
        /// </summary>
        private void clsUclCheckPart_UserControlButtomClick(object sender, EventArgs e)
        {
            m_mthSetCheckPartData();
        }
        /// <summary>
        /// Leaving the patient picker hides it without applying any row.
        /// </summary>
        private void clsUclPatientInfo_Leave(object sender, EventArgs e)
        {
            this.clsUclPatientInfo.Visible = false;
        }
        /// <summary>
        /// Applies the double-clicked patient when PatientInfo is not null. The applying doctor
        /// becomes the logged-in employee. The department comes from m_objDefaultVO, and the login
        /// department is used when that is blank.
        /// </summary>
        private void clsUclPatientInfo_UserControlDataGridViewCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            clsPatientInfo_Value value = this.clsUclPatientInfo.PatientInfo;
            if (value != null)
            {
                obj_e_evtDoSomething(value);
                this.clsUclPatientInfo.Visible = false;
                this.m_txtApplyDoctor.Text = base.LoginInfo.m_strEmpName;
                this.m_txtDept.Text = m_objDefaultVO.m_strDefaultDeptName;
                if (string.IsNullOrWhiteSpace(m_txtDept.Text)) m_txtDept.Text = LoginInfo.m_strdepartmentName;
            }
        }
        /// <summary>
        /// 病人卡号文本框回选病人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtCardID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter triggers a lookup by card number only in add mode. In edit mode it just moves
            // focus to the next field.
            if (e.KeyCode == Keys.Return)
            {
                if (((clsCtlBultrasoundWorkStation_AI)objController).m_StrAddOrEdit == "Edit")
                {
                    SendKeys.Send("{tab}");
                }
                else
                {
                    // Whitespace-only input is ignored.
                    if (!string.IsNullOrEmpty(this.m_txtCardID.Text.Trim()))
                    {
                        // The card text is normalised by clsPatientCardTool and written back
                        // before the query, so the box shows the value that was searched.
                        this.m_txtCardID.Text = clsPatientCardTool.m_strGetPatientCard(m_txtCardID.Text.Trim());
                        // The picker opens just below the text box. For example, a box at (120,
                        // 40) with height 22 puts it at (120, 62).
                        clsPatientInfo_Value info = this.clsUclPatientInfo.m_mthSetPatientCardID(this.m_txtCardID.Location.X, this.m_txtCardID.Location.Y + this.m_txtCardID.Height, this.m_txtCardID.Text.Trim());
                        if (info != null)
                        {
                            // A returned record is applied only when the picker also holds at
                            // least one row.
                            if (this.clsUclPatientInfo.RowsCount > 0)
                            {
                                obj_e_evtDoSomething(info);
                                this.clsUclPatientInfo.Visible = false;
                                this.m_txtApplyDoctor.Text = base.LoginInfo.m_strEmpName;
                                this.m_txtDept.Text = m_objDefaultVO.m_strDefaultDeptName;
                                if (string.IsNullOrWhiteSpace(m_txtDept.Text)) m_txtDept.Text = LoginInfo.m_strdepartmentName;
                            }
                        }
                        else
                        {
                            // With no single match, an empty grid shows the "not found" message,
                            // while a grid with rows gets focus and its first row selected so the
                            // user can choose. Nothing happens when the grid itself is null.
                            if (this.clsUclPatientInfo.m_dgvData != null && !(this.clsUclPatientInfo.RowsCount > 0))
                            {
                                MessageBox.Show("查无病人数据");
                            }
                            else if (this.clsUclPatientInfo.m_dgvData != null && this.clsUclPatientInfo.m_dgvData.Rows.Count > 0)
                            {
                                this.clsUclPatientInfo.m_dgvData.Focus();
                                this.clsUclPatientInfo.m_dgvData.Rows[0].Selected = true;
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// 身份证号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtIDCard_KeyDown(object sender, KeyEventArgs e)
        {
            // Same flow as the card box, keyed on the ID card number.
            if (e.KeyCode == Keys.Return)
            {
                if (((clsCtlBultrasoundWorkStation_AI)objController).m_StrAddOrEdit == "Edit")
                {
                    SendKeys.Send("{tab}");
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.m_txtIDCard.Text.Trim()))
                    {
                        string birthdate;
                        // m_blnIDCardToAge runs before the query. The birth date it returns is not
                        // used in this method.
                        m_blnIDCardToAge(out birthdate);
                        clsPatientInfo_Value info = this.clsUclPatientInfo.m_mthSetIDCard(this.m_txtIDCard.Location.X, this.m_txtIDCard.Location.Y + this.m_txtIDCard.Height, this.m_txtIDCard.Text.Trim());
                        if (info != null)
                        {
                            if (this.clsUclPatientInfo.RowsCount > 0)
                            {
                                obj_e_evtDoSomething(info);
                                this.clsUclPatientInfo.Visible = false;
                                this.m_txtApplyDoctor.Text = base.LoginInfo.m_strEmpName;
                                this.m_txtDept.Text = m_objDefaultVO.m_strDefaultDeptName;
                                if (string.IsNullOrWhiteSpace(m_txtDept.Text)) m_txtDept.Text = LoginInfo.m_strdepartmentName;
                            }
                        }
                        else
                        {
                            if (this.clsUclPatientInfo.m_dgvData != null && !(this.clsUclPatientInfo.RowsCount > 0))
                            {
                                MessageBox.Show("查无病人数据");
                            }
                            else if (this.clsUclPatientInfo.m_dgvData != null && this.clsUclPatientInfo.m_dgvData.Rows.Count > 0)
                            {
                                this.clsUclPatientInfo.m_dgvData.Focus();
                                this.clsUclPatientInfo.m_dgvData.Rows[0].Selected = true;
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 病人姓名文本框回车，病人UC显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtName_KeyDown(object sender, KeyEventArgs e)
        {
            // Same flow as the card box, keyed on the patient name, with two differences. The
            // department always comes from the login info, not from m_objDefaultVO. When there are
            // several matches, the grid is restyled before the first row is selected.
            if (e.KeyCode == Keys.Return)
            {
                if (((clsCtlBultrasoundWorkStation_AI)objController).m_StrAddOrEdit == "Edit")
                {
                    SendKeys.Send("{tab}");
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.m_txtName.Text.Trim()))
                    {
                        clsPatientInfo_Value info = this.clsUclPatientInfo.m_mthSetPatientName(this.m_txtName.Location.X, this.m_txtName.Location.Y + this.m_txtName.Height, this.m_txtName.Text.Trim());
                        if (info != null)
                        {
                            if (this.clsUclPatientInfo.RowsCount > 0)
                            {
                                obj_e_evtDoSomething(info);
                                this.clsUclPatientInfo.Visible = false;
                                this.m_txtApplyDoctor.Text = base.LoginInfo.m_strEmpName;
                                this.m_txtDept.Text = LoginInfo.m_strdepartmentName;
                            }
                        }
                        else
                        {
                            if (this.clsUclPatientInfo.m_dgvData != null && !(this.clsUclPatientInfo.RowsCount > 0))
                            {
                                MessageBox.Show("查无病人数据");
                            }
                            else if (this.clsUclPatientInfo.m_dgvData != null && this.clsUclPatientInfo.m_dgvData.Rows.Count > 0)
                            {
                                this.clsUclPatientInfo.m_dgvData.Focus();
                                // Dark grid colors that match the hover palette: selection
                                // background RGB(65, 65, 65) is the plain-button idle color, and
                                // selection text RGB(133, 215, 228) is its hover color.
                                this.clsUclPatientInfo.m_dgvData.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
                                this.clsUclPatientInfo.m_dgvData.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                                this.clsUclPatientInfo.m_dgvData.RowsDefaultCellStyle.BackColor = Color.FromArgb(25, 25, 25);
                                this.clsUclPatientInfo.m_dgvData.RowsDefaultCellStyle.ForeColor = Color.White;
                                this.clsUclPatientInfo.m_dgvData.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(65, 65, 65);
                                this.clsUclPatientInfo.m_dgvData.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(133, 215, 228);
                                this.clsUclPatientInfo.m_dgvData.Rows[0].Selected = true;
                            }
                        }
                    }

                }
            }
        }

        #endregion


    }
}
