/*
 * Drives the ultrasound workstation's image-source buttons and runs its housekeeping steps. Three
 * sources are covered: the OKCard view, the USB convex probe view and the embedded AI image box.
 * Each source has the same set of handlers, which disable the relevant buttons, copy the viewer's
 * checkbox state into the source, call the source's action and then repaint the connect and
 * analysis icons from the source's BoxStatus through m_mthResetSign. The other methods load check
 * parts through a query service, fill age details from a patient card, set audit rights from the
 * user's roles, delete old archive folders and reset the report lists under a shared lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Control;
using System.Runtime.CompilerServices;
using jalmeBex.Pub.Utility;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class clsCtlBultrasoundWorkStation_AI : jalmeBex.Base.Gui.clsController_Base
    {
        #region AI检查分析、取图按钮样式
        /// <summary>
        /// 分析、取图按钮样式
        /// 分析状态（0.连接，1.分析，2.检测，3.未连接）
        /// </summary>
        /// <param name="p_intStatus"></param>
        public void m_mthResetSign(int p_intStatus)
        {
            // Each case rewrites both button icons from their current ImageKey. Only an exact
            // "enter" key keeps its "enter" variant; every other key, including an unknown or
            // empty one, ends on the matching "leave" image. For example, in case 0 a connect key
            // of "circle_get_enter.png" is not "circle_stop_enter.png", so it becomes
            // "circle_get_leave.png".
            switch (p_intStatus)
            {
                // Case 0 puts both buttons into their start look: connect shows "get" and analysis
                // shows "ana". Case 3 uses the same connect logic but a different analysis logic.
                case 0://连接状态
                    if (m_objViewer.m_btnConnect.ImageKey == "circle_stop_enter.png")
                    {
                        m_objViewer.m_btnConnect.ImageKey = "circle_get_enter.png";
                    }
                    else
                    {
                        if (m_objViewer.m_btnConnect.ImageKey == "circle_stop_leave.png")
                        {
                            m_objViewer.m_btnConnect.ImageKey = "circle_get_leave.png";
                        }
                        else
                        {
                            m_objViewer.m_btnConnect.ImageKey = "circle_get_leave.png";
                        }
                    }
                    // A hover key "circle_stop_enter.png" maps to "circle_ana_enter.png"; any
                    // other key falls through to "circle_ana_leave.png".
                    if (m_objViewer.m_btnAnalysis.ImageKey == "circle_stop_enter.png")
                    {
                        m_objViewer.m_btnAnalysis.ImageKey = "circle_ana_enter.png";
                    }
                    else
                    {
                        if (m_objViewer.m_btnAnalysis.ImageKey == "circle_stop_leave.png")
                        {
                            m_objViewer.m_btnAnalysis.ImageKey = "circle_ana_leave.png";
                        }
                        else
                        {
                            m_objViewer.m_btnAnalysis.ImageKey = "circle_ana_leave.png";
                        }
                    }
                    break;
                // Case 1 switches connect to its "stop" image and leaves analysis on "ana". The
                // analysis branch is identical to the one in case 0.
                case 1://分析状态
                    if (m_objViewer.m_btnConnect.ImageKey == "circle_get_enter.png")
                    {
                        m_objViewer.m_btnConnect.ImageKey = "circle_stop_enter.png";
                    }
                    else
                    {
                        if (m_objViewer.m_btnConnect.ImageKey == "circle_get_leave.png")
                        {
                            m_objViewer.m_btnConnect.ImageKey = "circle_stop_leave.png";
                        }
                        else
                        {
                            m_objViewer.m_btnConnect.ImageKey = "circle_stop_leave.png";
                        }
                    }
                    // This branch matches case 0, so analysis shows "ana" whenever the status is 0
                    // or 1.
                    if (m_objViewer.m_btnAnalysis.ImageKey == "circle_stop_enter.png")
                    {
                        m_objViewer.m_btnAnalysis.ImageKey = "circle_ana_enter.png";
                    }
                    else
                    {
                        if (m_objViewer.m_btnAnalysis.ImageKey == "circle_stop_leave.png")
                        {
                            m_objViewer.m_btnAnalysis.ImageKey = "circle_ana_leave.png";
                        }
                        else
                        {
                            m_objViewer.m_btnAnalysis.ImageKey = "circle_ana_leave.png";
                        }
                    }
                    break;
                // Case 2 puts both buttons on their "stop" images. "circle_ana_enter.png" keeps
                // its hover form, and every other key becomes a "stop_leave" image.
                case 2://检测状态
                    if (m_objViewer.m_btnConnect.ImageKey == "circle_get_enter.png")
                    {
                        m_objViewer.m_btnConnect.ImageKey = "circle_stop_enter.png";
                    }
                    else
                    {
                        if (m_objViewer.m_btnConnect.ImageKey == "circle_get_leave.png")
                        {
                            m_objViewer.m_btnConnect.ImageKey = "circle_stop_leave.png";
                        }
                        else
                        {
                            m_objViewer.m_btnConnect.ImageKey = "circle_stop_leave.png";
                        }
                    }
                    // Case 3 uses this same analysis mapping, so statuses 2 and 3 show the same
                    // analysis icon.
                    if (m_objViewer.m_btnAnalysis.ImageKey == "circle_ana_enter.png")
                    {
                        m_objViewer.m_btnAnalysis.ImageKey = "circle_stop_enter.png";
                    }
                    else
                    {
                        if (m_objViewer.m_btnAnalysis.ImageKey == "circle_ana_leave.png")
                        {
                            m_objViewer.m_btnAnalysis.ImageKey = "circle_stop_leave.png";
                        }
                        else
                        {
                            m_objViewer.m_btnAnalysis.ImageKey = "circle_stop_leave.png";
                        }
                    }
                    break;
                // The connect icon goes back to "get", as in case 0, while the analysis icon is
                // set to "stop", as in case 2.
                case 3://未连接状态
                    if (m_objViewer.m_btnConnect.ImageKey == "circle_stop_enter.png")
                    {
                        m_objViewer.m_btnConnect.ImageKey = "circle_get_enter.png";
                    }
                    else
                    {
                        if (m_objViewer.m_btnConnect.ImageKey == "circle_stop_leave.png")
                        {
                            m_objViewer.m_btnConnect.ImageKey = "circle_get_leave.png";
                        }
                        else
                        {
                            m_objViewer.m_btnConnect.ImageKey = "circle_get_leave.png";
                        }
                    }
                    if (m_objViewer.m_btnAnalysis.ImageKey == "circle_ana_enter.png")
                    {
                        m_objViewer.m_btnAnalysis.ImageKey = "circle_stop_enter.png";
                    }
                    else
                    {
                        if (m_objViewer.m_btnAnalysis.ImageKey == "circle_ana_leave.png")
                        {
                            m_objViewer.m_btnAnalysis.ImageKey = "circle_stop_leave.png";
                        }
                        else
                        {
                            m_objViewer.m_btnAnalysis.ImageKey = "circle_stop_leave.png";
                        }
                    }
                    break;
                // Any status outside 0–3 leaves both icons as they are.
                default:
                    break;
            }
        }

        /// <summary>
        /// 默认显示状态
        /// </summary>
        public void m_mthResetSign4DX()
        {
            // Unlike m_mthResetSign, this method ignores the current ImageKey and reads the AI
            // image box's capture and analysis flags directly. It does nothing while the box is
            // null.
            if (m_objViewer.m_objAIImageBox != null)
            {
                bool m_blnCaptureStatus = m_objViewer.m_objAIImageBox.CaptureStatus;
                bool m_blnAnalysisStatus = m_objViewer.m_objAIImageBox.AnalysisStatus;
                // When capturing, the connect button shows "circle_stop_leave.png"; otherwise it
                // shows "circle_get_leave.png".
                if (m_blnCaptureStatus)
                {
                    m_objViewer.m_btnConnect.ImageKey = "circle_stop_leave.png";
                }
                else
                {
                    m_objViewer.m_btnConnect.ImageKey = "circle_get_leave.png";
                }
                // When not analysing, the analysis button gets the "enter" image,
                // "circle_ana_enter.png", and not a "leave" image.
                if (m_blnAnalysisStatus)
                {
                    m_objViewer.m_btnAnalysis.ImageKey = "circle_stop_leave.png";
                }
                else
                {
                    m_objViewer.m_btnAnalysis.ImageKey = "circle_ana_enter.png";
                }
            }
        }
        #endregion

        #region OKCARD
        /// <summary>
        /// OKCard取图连接
        /// </summary>
        public void m_mthOKCardCaptrueConnect()
        {
            // The button stays disabled for the whole call, and the finally block turns it back on
            // even when an exception is thrown.
            this.m_objViewer.m_btnConnect.Enabled = false;
            try
            {
                // The source is driven only in a 64-bit process and only when the OKCard view
                // exists. Otherwise the method just toggles the button.
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objOKImgView != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        // The checkbox state is read fresh on every call and pushed into the view
                        // before the switch, so the capture runs with the options the user has
                        // ticked at that moment.
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objOKImgView.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objOKImgView.m_mthSetCheckState4Analysis(AnalysisTag);

                        // The view's BoxStatus after the switch picks the icon case in
                        // m_mthResetSign. Here that call sits inside the try, so an exception from
                        // the switch leaves the icons unchanged.
                        this.m_objViewer.m_objOKImgView.m_mthCaptrueSwitch();
                        m_mthResetSign(m_objViewer.m_objOKImgView.BoxStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The exception is swallowed and the caller
                // gets no sign of failure.
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnConnect.Enabled = true;
            }
        }

        /// <summary>
        /// OKCard取图分析
        /// </summary>
        public void m_mthOKCardCaptrueAnalysis()
        {
            // All four action buttons are locked while analysis toggles, so no connect or open
            // request can start during the switch.
            this.m_objViewer.m_btnAnalysis.Enabled = false;
            this.m_objViewer.m_btnConnect.Enabled = false;
            this.m_objViewer.m_btnOpenPicture.Enabled = false;
            this.m_objViewer.m_btnOpenVideo.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objOKImgView != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objOKImgView.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objOKImgView.m_mthSetCheckState4Analysis(AnalysisTag);

                        // m_mthAnalysisSwitchAll runs only after the checkbox state has been
                        // pushed, so the analysis tag set just before it is the one applied.
                        this.m_objViewer.m_objOKImgView.m_mthAnalysisSwitchAll();
                        m_mthResetSign(m_objViewer.m_objOKImgView.BoxStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                // The four buttons are re-enabled together even if analysis failed, so the viewer
                // never stays locked.
                this.m_objViewer.m_btnAnalysis.Enabled = true;
                this.m_objViewer.m_btnConnect.Enabled = true;
                this.m_objViewer.m_btnOpenPicture.Enabled = true;
                this.m_objViewer.m_btnOpenVideo.Enabled = true;
            }
        }
        /// <summary>
        /// OKCard 浏览图片
        /// </summary>
        /// <param name="p_strPath">选中图片地址</param>
        public void m_mthOKCardOpenPicture(string p_strPath)
        {
            this.m_objViewer.m_btnOpenPicture.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objOKImgView != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objOKImgView.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objOKImgView.m_mthSetCheckState4Analysis(AnalysisTag);

                        // The value returned by the view is kept as the viewer's recorded picture
                        // path and replaces any earlier value. If the call throws, the old path
                        // remains.
                        m_objViewer.m_strRecordPicPath = this.m_objViewer.m_objOKImgView.m_mthOpenCaptrue(p_strPath);
                        m_mthResetSign(m_objViewer.m_objOKImgView.BoxStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnOpenPicture.Enabled = true;
            }
        }
        /// <summary> 
        /// OKCard 浏览视频
        /// </summary>
        /// <param name="p_strPath">选中视频地址</param>
        public void m_mthOKCardOpenVideo(string p_strPath)
        {
            this.m_objViewer.m_btnOpenVideo.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objOKImgView != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objOKImgView.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objOKImgView.m_mthSetCheckState4Analysis(AnalysisTag);

                        // The returned value replaces m_strRecordVideoPath. The icon refresh comes
                        // later, in finally.
                        m_objViewer.m_strRecordVideoPath = this.m_objViewer.m_objOKImgView.m_mthOpenVideo(p_strPath);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnOpenVideo.Enabled = true;
                // The refresh runs here, after a failure too, but only when the view exists, so
                // BoxStatus is never read on a null view.
                if (m_objViewer.m_objOKImgView != null)
                    m_mthResetSign(m_objViewer.m_objOKImgView.BoxStatus);
            }

        }
        #endregion

        #region SDK一体化接口
        /// <summary>
        /// USB凸阵探头取图连接
        /// </summary>
        public void m_mthUSBConvexProbeCaptrueConnect()
        {
            // This follows the same flow as the OKCard connect. In addition, it picks a probe
            // brand and updates the freeze button from the capture state.
            this.m_objViewer.m_btnConnect.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objUSBConvexProbeView != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthSetCheckState4Analysis(AnalysisTag);


                        // The brand defaults to "OEM" and switches to "HEALSON" only when the
                        // selected model text contains "专用". If no model is selected, SelectedItem
                        // is null and ToString throws; the catch below logs that and nothing is
                        // switched.
                        string probeBrand = "OEM";
                        //判断是否只有一体化产品
                        if (m_objViewer.m_cboBSModel.SelectedItem.ToString().Contains("专用")) probeBrand = "HEALSON";
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthCaptrueSwitch(probeBrand);
                        // CaptureStatus is read after the switch, so the freeze button matches the
                        // state the switch produced and not the state before the click.
                        bool isStop = m_objViewer.m_objUSBConvexProbeView.CaptureStatus;
                        if (isStop)
                        {
                            // A true capture status gives red text and a false one gives blue
                            // text, each with its own label. This label pairing is repeated
                            // exactly in m_mthAIImageBoxConnect.
                            this.m_objViewer.btn_Freeze.ForeColor = Color.FromArgb(255, 0, 0);
                            this.m_objViewer.btn_Freeze.Text = "冻结探头";
                        }
                        else
                        {
                            this.m_objViewer.btn_Freeze.ForeColor = Color.FromArgb(0, 0, 255);
                            this.m_objViewer.btn_Freeze.Text = "解冻探头";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnConnect.Enabled = true;
                // The icons are refreshed in finally, so they are updated whether or not the
                // switch threw.
                if (m_objViewer.m_objUSBConvexProbeView != null)
                    m_mthResetSign(m_objViewer.m_objUSBConvexProbeView.BoxStatus);
            }
        }
        /// <summary>
        /// USB凸阵探头取图分析
        /// </summary>
        public void m_mthUSBConvexProbeCaptrueAnalysis()
        {
            // The same four buttons are locked as in the OKCard analysis, and all four are
            // released together in finally.
            this.m_objViewer.m_btnAnalysis.Enabled = false;
            this.m_objViewer.m_btnConnect.Enabled = false;
            this.m_objViewer.m_btnOpenPicture.Enabled = false;
            this.m_objViewer.m_btnOpenVideo.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objUSBConvexProbeView != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthSetCheckState4Analysis(AnalysisTag);
                        // The USB probe's analysis toggle runs after the show and analysis options
                        // are set. The icon refresh stays inside the try, so it is skipped on
                        // failure.
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthAnalysisSwitchAll();
                        m_mthResetSign(m_objViewer.m_objUSBConvexProbeView.BoxStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnAnalysis.Enabled = true;
                this.m_objViewer.m_btnConnect.Enabled = true;
                this.m_objViewer.m_btnOpenPicture.Enabled = true;
                this.m_objViewer.m_btnOpenVideo.Enabled = true;
            }
        }
        /// <summary>
        /// USB凸阵探头浏览图片
        /// </summary>
        /// <param name="p_strPath">选中图片地址</param>
        public void m_mthUSBConvexProbeOpenPicture(string p_strPath)
        {
            this.m_objViewer.m_btnOpenPicture.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objUSBConvexProbeView != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthSetCheckState4Analysis(AnalysisTag);
                        // The picture path returned by the probe view overwrites the viewer's
                        // recorded picture path. The icon refresh happens in finally.
                        m_objViewer.m_strRecordPicPath = this.m_objViewer.m_objUSBConvexProbeView.m_mthOpenCaptrue(p_strPath);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnOpenPicture.Enabled = true;
                // This null check matters because finally also runs when the view was never
                // created.
                if (m_objViewer.m_objUSBConvexProbeView != null)
                    m_mthResetSign(m_objViewer.m_objUSBConvexProbeView.BoxStatus);
            }
        }

        /// <summary>
        /// USB凸阵探头浏览视频
        /// </summary>
        /// <param name="p_strPath">选中视频地址</param>
        public void m_mthUSBConvexProbeOpenVideo(string p_strPath)
        {
            this.m_objViewer.m_btnOpenVideo.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objUSBConvexProbeView != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objUSBConvexProbeView.m_mthSetCheckState4Analysis(AnalysisTag);
                        // The returned video path replaces the stored one only when the call
                        // succeeds.
                        m_objViewer.m_strRecordVideoPath = this.m_objViewer.m_objUSBConvexProbeView.m_mthOpenVideo(p_strPath);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnOpenVideo.Enabled = true;
                if (m_objViewer.m_objUSBConvexProbeView != null)
                    m_mthResetSign(m_objViewer.m_objUSBConvexProbeView.BoxStatus);
            }

        }
        #endregion

        #region 内嵌接口

        /// <summary>
        /// 智联取图连接
        /// </summary>
        public void m_mthAIImageBoxConnect()
        {
            // This is the connect flow for the embedded AI image box. It matches the USB probe
            // version step for step, including the brand choice and the freeze-button labels.
            this.m_objViewer.m_btnConnect.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objAIImageBox != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objAIImageBox.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objAIImageBox.m_mthSetCheckState4Analysis(AnalysisTag);


                        // As with the probe, "HEALSON" is chosen only when the model text contains
                        // "专用"; any other model passes "OEM" to the box.
                        string probeBrand = "OEM";
                        //判断是否只有一体化产品
                        if (m_objViewer.m_cboBSModel.SelectedItem.ToString().Contains("专用")) probeBrand = "HEALSON";
                        this.m_objViewer.m_objAIImageBox.m_mthCaptrueSwitch(probeBrand);
                        // A true CaptureStatus gives the red label, and false gives the blue one.
                        bool isStop = m_objViewer.m_objAIImageBox.CaptureStatus;
                        if (isStop)
                        {
                            this.m_objViewer.btn_Freeze.ForeColor = Color.FromArgb(255, 0, 0);
                            this.m_objViewer.btn_Freeze.Text = "冻结探头";
                        }
                        else
                        {
                            this.m_objViewer.btn_Freeze.ForeColor = Color.FromArgb(0, 0, 255);
                            this.m_objViewer.btn_Freeze.Text = "解冻探头";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnConnect.Enabled = true;
                // The icons come from the box's BoxStatus, which runs through the same four-case
                // mapping.
                if (m_objViewer.m_objAIImageBox != null)
                    m_mthResetSign(m_objViewer.m_objAIImageBox.BoxStatus);
            }
        }
        /// <summary>
        /// 取图分析
        /// </summary>
        public void m_mthAIImageBoxAnalysis()
        {
            // Connect, open picture and open video are locked while analysis is switched, so only
            // one action can reach the box at a time.
            this.m_objViewer.m_btnAnalysis.Enabled = false;
            this.m_objViewer.m_btnConnect.Enabled = false;
            this.m_objViewer.m_btnOpenPicture.Enabled = false;
            this.m_objViewer.m_btnOpenVideo.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objAIImageBox != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objAIImageBox.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objAIImageBox.m_mthSetCheckState4Analysis(AnalysisTag);
                        // Once the options are in place, analysis is toggled, and the new
                        // BoxStatus then drives the icon mapping.
                        this.m_objViewer.m_objAIImageBox.m_mthAnalysisSwitchAll();
                        m_mthResetSign(m_objViewer.m_objAIImageBox.BoxStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnAnalysis.Enabled = true;
                this.m_objViewer.m_btnConnect.Enabled = true;
                this.m_objViewer.m_btnOpenPicture.Enabled = true;
                this.m_objViewer.m_btnOpenVideo.Enabled = true;
            }
        }
        /// <summary>
        /// 浏览视频
        /// </summary>
        /// <param name="p_strPath">选中视频地址</param>
        public void m_mthAIImageBoxOpenVideo(string p_strPath)
        {
            this.m_objViewer.m_btnOpenVideo.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objAIImageBox != null)
                    {
                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objAIImageBox.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objAIImageBox.m_mthSetCheckState4Analysis(AnalysisTag);
                        // The recorded video path takes whatever the box returns for the chosen
                        // file.
                        m_objViewer.m_strRecordVideoPath = this.m_objViewer.m_objAIImageBox.m_mthOpenVideo(p_strPath);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnOpenVideo.Enabled = true;
                // The icons are refreshed in finally, so failures are covered too. Video opening
                // in the OKCard and USB probe handlers does the same.
                if (m_objViewer.m_objAIImageBox != null)
                    m_mthResetSign(m_objViewer.m_objAIImageBox.BoxStatus);
            }

        }
        /// <summary>
        /// 浏览图片
        /// </summary>
        /// <param name="p_strPath">选中图片地址</param>
        public void m_mthAIImageBoxOpenPicture(string p_strPath)
        {
            this.m_objViewer.m_btnOpenPicture.Enabled = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objAIImageBox != null)
                    {

                        int showTag = 0;
                        string ShowDescription = "";
                        string AnalysisTag = "";
                        m_objViewer.GetCheckBoxsState(ref showTag, ref ShowDescription, ref AnalysisTag);
                        this.m_objViewer.m_objAIImageBox.m_mthSetCheckState4Show(showTag, ShowDescription);
                        this.m_objViewer.m_objAIImageBox.m_mthSetCheckState4Analysis(AnalysisTag);

                        // The picture path returned by the box becomes the viewer's recorded
                        // picture path.
                        m_objViewer.m_strRecordPicPath = this.m_objViewer.m_objAIImageBox.m_mthOpenCaptrue(p_strPath);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError(ex.Message);
            }
            finally
            {
                this.m_objViewer.m_btnOpenPicture.Enabled = true;
                // The refresh is skipped only when the box is null.
                if (m_objViewer.m_objAIImageBox != null)
                    m_mthResetSign(m_objViewer.m_objAIImageBox.BoxStatus);
            }
        }
        #endregion

        /// <summary>
        /// 删除目录下的文件和子目录
        /// </summary>
        /// <param name="p_strPath">目录地址</param>
        public void m_mthDeleteDir(string p_strPath)
        {
            // The directory's contents are emptied while the directory itself is kept. A path that
            // does not exist makes this a no-op.
            try
            {
                if (Directory.Exists(p_strPath))
                {
                    DirectoryInfo dir = new DirectoryInfo(p_strPath);
                    // The entries are listed once before any deletion. Subdirectories are removed
                    // recursively and files one by one.
                    FileSystemInfo[] fileAndDir = dir.GetFileSystemInfos();
                    foreach (FileSystemInfo fsInfo in fileAndDir)
                    {
                        // If a deletion throws, for example on a locked file, the loop stops
                        // there. Entries already removed stay gone, the rest remain, and the error
                        // is logged with the "[CleanDir]" prefix.
                        if (fsInfo is DirectoryInfo)
                        {
                            DirectoryInfo subDir = new DirectoryInfo(fsInfo.FullName);
                            subDir.Delete(true);
                        }
                        else
                        {
                            File.Delete(fsInfo.FullName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError("[CleanDir]" + ex.Message);
            }
        }

        /// <summary>
        /// 获取检查部位列表
        /// </summary>
        /// <param name="p_strType">检查类型</param>
        public void m_mthGetCheckPartsList(string p_strType)
        {
            // Default part IDs come from m_strCheckPartID split on '*' with empty entries dropped.
            // For example, "12*34*" gives "12" and "34".
            List<string> lstDefaultPartID = null;
            if (m_objViewer.m_objDefaultVO != null && !string.IsNullOrEmpty(m_objViewer.m_objDefaultVO.m_strCheckPartID))
            {
                lstDefaultPartID = m_objViewer.m_objDefaultVO.m_strCheckPartID.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            // The picker's filter column is cleared before the new table is bound.
            m_objViewer.clsUclCheckPart.FilterColumn = "";
            long lngRes = -1;
            DataTable dtParts = null;
            Inf_clsBultrasoundWorkStationQuerySvc objSvc = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // The query passes an empty keyword, so it is filtered only by check type and the
            // global hospital ID. This method has no try/catch, so service errors reach the
            // caller.
            lngRes = objSvc.m_lngGetCheckPartListByLike(string.Empty, p_strType, jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out dtParts);
            // The table is bound only when the call returns a positive result and at least one
            // row. Otherwise the picker keeps its previous data source but is still shown.
            if (lngRes > 0 && dtParts != null && dtParts.Rows.Count > 0)
            {
                foreach (DataRow drPart in dtParts.Rows)
                {
                    string strPartID = drPart["partid"].ToString();
                    // Rows whose "partid" matches a default ID get default_int set to 1. Other
                    // rows keep the value the query returned.
                    if (lstDefaultPartID != null && lstDefaultPartID.Count > 0 && lstDefaultPartID.Contains(strPartID))
                    {
                        drPart["default_int"] = 1;
                    }
                }
                m_objViewer.clsUclCheckPart.DataSource = dtParts;
            }
            // The picker is shown and then focused using the text already in the check-part box.
            m_objViewer.clsUclCheckPart.Visible = true;
            m_objViewer.clsUclCheckPart.m_mthFocus(m_objViewer.m_txtCheckPart.Text);
        }

        /// <summary>
        /// 设置默认检查部位
        /// </summary>
        /// <param name="p_strType">检查类型</param>
        public void m_mthSetCheckPart(string p_strType)
        {
            // This runs the same default-ID parsing and query as m_mthGetCheckPartsList. Instead
            // of binding the table, it writes the names of the default parts into the check-part
            // text box.
            List<string> lstDefaultPartID = null;
            try
            {
                if (m_objViewer.m_objDefaultVO != null && !string.IsNullOrEmpty(m_objViewer.m_objDefaultVO.m_strCheckPartID))
                {
                    lstDefaultPartID = m_objViewer.m_objDefaultVO.m_strCheckPartID.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
                m_objViewer.clsUclCheckPart.FilterColumn = "";
                long lngRes = -1;
                DataTable dtParts = null;
                Inf_clsBultrasoundWorkStationQuerySvc objSvc = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                lngRes = objSvc.m_lngGetCheckPartListByLike(string.Empty, p_strType, jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out dtParts);
                if (lngRes > 0 && dtParts != null && dtParts.Rows.Count > 0)
                {
                    StringBuilder sbPartName = new StringBuilder();
                    foreach (DataRow drPart in dtParts.Rows)
                    {
                        string strPartID = drPart["partid"].ToString();
                        if (lstDefaultPartID != null && lstDefaultPartID.Count > 0 && lstDefaultPartID.Contains(strPartID))
                        {
                            // Names are joined with "+" in the table's row order, not in the order
                            // of the default list. Rows "A" (id 12) and "B" (id 34) with defaults
                            // "34*12" give "A+B".
                            if (sbPartName.Length == 0)
                            {
                                sbPartName.Append(drPart["partname"].ToString());
                            }
                            else
                            {
                                sbPartName.Append("+");
                                sbPartName.Append(drPart["partname"].ToString());
                            }
                        }
                    }
                    // If the query returns rows but none match, the text box is set to an empty
                    // string. If the query returns no rows, the box is left as it was.
                    m_objViewer.m_txtCheckPart.Text = sbPartName.ToString();
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                // Unlike most handlers in this class, this one logs the whole exception object and
                // not just its message.
                m_objLogText.LogError(ex);
            }
        }

        /// <summary>
        /// 根据卡号设置年龄信息
        /// </summary>
        /// <param name="p_strPatientCardID">病人卡号</param>
        public void m_mthSetAgeInfo(string p_strPatientCardID)
        {
            // An empty or null card ID makes the method do nothing. When no patient is found, the
            // age, birth and ID-card fields are also left unchanged.
            if (!string.IsNullOrEmpty(p_strPatientCardID))
            {
                try
                {
                    jalmeBex.Base.ValueObject.clsPatientInfo_Value objPatient = null;
                    m_objMainDomain.m_lngGetPatientByCardID(p_strPatientCardID, jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital, out objPatient);
                    if (objPatient != null)
                    {
                        // The current time is taken from clsGetCurrentTime. The birth date is
                        // passed to clsCalculateAge as text in the "yyyy-MM-dd HH:mm:ss" format
                        // together with that time and the hospital enum.
                        jalmeBex.Base.Global.Info.clsGetCurrentTime objCurrentTime = new jalmeBex.Base.Global.Info.clsGetCurrentTime();
                        DateTime dtmNow = objCurrentTime.m_dtmDateTimeNow();
                        string strAge = clsCalculateAge.m_strCalAge(objPatient.m_ObjPeopleInfo.m_DtmBirth.ToString("yyyy-MM-dd HH:mm:ss"), dtmNow, jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital);
                        m_objViewer.m_txtAge.Text = strAge;
                        // The fields are written in order: age, birth date, ID card. A
                        // DateTimePicker throws ArgumentOutOfRangeException when given a value
                        // outside its MinDate or MaxDate, and in that case the age already written
                        // stays while the ID card is not set.
                        m_objViewer.m_dtpBirth.Value = objPatient.m_ObjPeopleInfo.m_DtmBirth;
                        m_objViewer.m_txtIDCard.Text = objPatient.m_ObjPeopleInfo.m_StrIDCard;
                    }
                }
                catch (Exception ex)
                {
                    clsLogText m_objLogText = new clsLogText();
                    // Failures are logged with the "[SetAge]" prefix and are not rethrown.
                    m_objLogText.LogError("[SetAge]" + ex.Message);
                }
            }
        }

        #region 权限判断
        /// <summary>
        /// 权限判断
        /// </summary>
        public void m_mthCheckUserRole()
        {
            // A null or empty role array marks the viewer with m_blnIsNull and shows a message.
            // The method then returns early, so m_blnIsAudit keeps whatever value it had before.
            if (jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole == null || jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.Length < 1)
            {
                m_objViewer.m_blnIsNull = true;
                MessageBox.Show("当前用户角色为空,请配置");
                return;
            }
            m_objViewer.m_blnIsNull = false;
            // Audit rights need at least one role whose name contains "乳腺AI审核". The match is a
            // substring test, so longer role names that include it also qualify.
            var sourceList = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.AsEnumerable().Where(p => p.m_strNAME_VCHR.Contains("乳腺AI审核")).ToList();
            if (sourceList.Count > 0)
            {
                m_objViewer.m_blnIsAudit= true;
            }
            else
            {
                m_objViewer.m_blnIsAudit = false;
            }
        }
        #endregion
        /// <summary>
        /// 清理过期文件夹
        /// </summary>
        public void m_mthClearOverDueDir()
        {
            clsLogText log = new clsLogText();
            // The folder to clean is the archive folder named by m_strDefaultArchiveFolder,
            // directly under the application's startup directory.
            string tmpPath = string.Format(@"{0}\{1}", Application.StartupPath, this.m_strDefaultArchiveFolder);
            var p = new jalmeBex.Base.Global.Info.clsGetCurrentTime();

            //获取日期
            DateTime m_dtmTime = p.m_dtmDateTimeNowFromDB();
            // The date comes from the database and is read outside the try, so a failure to get it
            // reaches the caller. The current month and the previous month are kept as "yyyyMM"
            // names; in January, AddMonths(-1) gives December of the previous year.
            List<string> m_lstDate = new List<string>();
            m_lstDate.Add(m_dtmTime.AddMonths(-1).ToString("yyyyMM")); //添加上一个月
            m_lstDate.Add(m_dtmTime.ToString("yyyyMM")); //添加当前月
            try
            {
                if (!string.IsNullOrEmpty(tmpPath))
                {
                    // A missing archive folder is only logged; nothing is created.
                    if (Directory.Exists(tmpPath))
                    {
                        DirectoryInfo dir = new DirectoryInfo(tmpPath);
                        FileSystemInfo[] fileAndDir = dir.GetFileSystemInfos();
                        // Only the top-level entries are checked. Plain files are skipped and
                        // never deleted.
                        foreach (FileSystemInfo fsInfo in fileAndDir)
                        {
                            //如果是文件夹
                            if (fsInfo is DirectoryInfo)
                            {
                                // A subfolder survives only if its name exactly equals one of the
                                // two kept month strings. Every other subfolder is deleted with
                                // all its contents, including folders whose names are not dates.
                                // An exception stops the loop at that entry.
                                if (m_lstDate.Contains(fsInfo.Name))
                                {
                                    continue;
                                }
                                else
                                {
                                    //删除文件夹和其子目录
                                    Directory.Delete(fsInfo.FullName, true);
                                }
                            }

                        }
                    }
                    else
                    {
                        log.LogError("[ClearOverDueDir][文件夹不存在]" + tmpPath);
                    }
                }
                else
                {
                    log.LogError("[ClearOverDueDir][清理文件夹路径为空]" + tmpPath);
                }

            }
            catch (Exception ex)
            {

                log.LogError("[ClearOverDueDir]" + ex.Message);
            }

        }
        #region 清空Listview列表

        /// <summary>
        /// 清空报告信息
        /// </summary>
        public void m_mthClearReportInfo()
        {
            // The three list views are disabled and a wait cursor is shown while the report state
            // is reset. The finally block below restores both.
            this.m_objViewer.lsvApplyList.Enabled = false;
            this.m_objViewer.lsvRegisterList.Enabled = false;
            this.m_objViewer.lsvFinishList.Enabled = false;
            this.m_objViewer.Cursor = Cursors.WaitCursor;
            try
            {
                // The lock on objCleanLock ensures that the thumbnail list and path collections
                // are cleared while no other code holding the same lock is working on them.
                lock (objCleanLock)
                {//清理图片不能多线程操作图片的印象队列
                    // The page item count and the count label are reset to zero and empty.
                    m_objViewer.m_intCurrentPageItems = 0;
                    m_objViewer.lblCount.Text = "";
                    // The thumbnail image list is cleared only when it and its Images collection
                    // exist and hold at least one image.
                    if (m_objViewer.imageListSuolt != null && m_objViewer.imageListSuolt.Images != null && m_objViewer.imageListSuolt.Images.Count > 0)
                    {
                        m_objViewer.imageListSuolt.Images.Clear();
                    }

                    // Each of the three path collections ends up existing and empty: it is created
                    // when null and cleared otherwise. Code after this can then add entries
                    // without its own null checks.
                    if (m_lstPath == null)
                    {
                        m_lstPath = new List<string>();
                    }
                    else
                    {
                        m_lstPath.Clear();
                    }
                    if (lstPath == null)
                    {
                        lstPath = new Dictionary<string, string>();
                    }
                    else
                    {
                        lstPath.Clear();
                    }
                    if (m_lstRptPath == null)
                    {
                        m_lstRptPath = new List<string>();
                    }
                    else
                    {
                        m_lstRptPath.Clear();
                    }
                    // A selection index of -1 means no item is selected after the reset.
                    m_objViewer.m_intSelectIndex = -1;
                }
            }
            catch (Exception ex)
            {
                clsLogText m_objLogText = new clsLogText();
                m_objLogText.LogError($"[ClearReportInfo]{ex.Message}");
            }
            finally
            {
                // The list views and cursor are restored here whether or not the reset threw.
                this.m_objViewer.lsvApplyList.Enabled = true;
                this.m_objViewer.lsvRegisterList.Enabled = true;
                this.m_objViewer.lsvFinishList.Enabled = true;
                this.m_objViewer.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
