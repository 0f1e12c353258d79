/*
 * clsUcl_ImageBoxBase is the shared image control for the image-source boxes. A 40 ms timer pulls
 * frames from a device the derived class opens, or from a video loaded through TRTAnalysis_SDK,
 * and shows them zoomed. While analysis is on, it runs the derived predictor and draws the result.
 * The device and the engine open lazily on first use and close together in m_mthCaptureClose. A
 * lesion frame unlike the previous one is saved as an original and a marked image, passed to a
 * data storage for the database, and surrounded by up to five neighbouring frames saved as .9.
 * images.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 图像来源控件的公共部分（手持探头、采集卡、AI分析三种控件由此派生）：
    /// 实时取图、冻结、采集、实时/打开图像/视频的AI分析（病灶框）、全屏、病灶高亮、数据存储。
    /// 设备与推理引擎由派生类给出。
    /// BoxStatus：0.连接(空闲)，1.取图中，2.取图并分析，3.分析图像/视频(未取图)
    /// </summary>
    public abstract class clsUcl_ImageBoxBase : UserControl
    {
        public delegate void SyyImageBoxDoubleClickHandler();
        public event SyyImageBoxDoubleClickHandler UserControlSyyImageBoxDoubleClick;

        /// <summary>
        /// 设备帧的大小
        /// </summary>
        protected const int FRAME_WIDTH = 1024;
        protected const int FRAME_HEIGHT = 768;

        public frmFullScreen objFullScreen;
        public clsImageBoxDataStorage _DataStorage;
        private frmTrackRecord m_frmTracker;

        protected readonly bool m_blnVideoCardDetection;
        /// <summary>
        /// The derived m_blnGrabFrame fills this; the tick reads it only after that call returns
        /// true.
        /// </summary>
        protected CImage m_objImage;
        private readonly Timer m_timerFrame = new Timer();
        private readonly PictureBox m_pboImgBox = new PictureBox();
        private readonly Label m_lblInfo = new Label();
        /// <summary>
        /// This holds the last shown frame without any drawn marks; the control owns it and
        /// disposes it when a new frame replaces it.
        /// </summary>
        private Bitmap m_bmpFrame;
        private BUAnalysisResult m_objResult;
        private bool m_blnDeviceOpened;
        private bool m_blnEngineReady;
        /// <summary>
        /// A value of 1 adds the detail text to live frames and turns on nFlag_Details when lesions
        /// are redrawn.
        /// </summary>
        private int m_intShowFlag;
        /// <summary>
        /// By default all six display subclasses are shown.
        /// </summary>
        private string m_strShowClasses = "1,2,3,4,5,6";
        private string m_strAnalysisFilter = "";
        private clsImageFileManager m_objManager;
        // 视频
        private UInt64 m_lngVideoEngine;
        /// <summary>
        /// A non-zero handle means a video is loaded; the timer then plays the video and does not
        /// grab device frames.
        /// </summary>
        private UInt64 m_lngVideo;
        private int m_intVideoFrame;
        private int m_intVideoFrameCount;
        // 前后帧：病灶帧前后各几帧存为 .9. 图（"帧时间@病灶时间"），前后帧播放(frmImageViewer)读取
        private const int FRAMES_AROUND_LESION = 5;
        /// <summary>
        /// This queue holds copies of the last FRAMES_AROUND_LESION frames without a new lesion,
        /// ready to save as "before" frames.
        /// </summary>
        private readonly Queue<Bitmap> m_queFramesBefore = new Queue<Bitmap>();
        /// <summary>
        /// This counts how many coming frames are still to be saved as "after" frames.
        /// </summary>
        private int m_intFramesAfter;
        private string m_strLesionTime;
        /// <summary>
        /// The .9. frames are saved with the lesion's date, not their own.
        /// </summary>
        private DateTime m_datLesion;

        protected clsUcl_ImageBoxBase(bool p_blnVideoCardDetection, string p_strStorageName)
        {
            m_blnVideoCardDetection = p_blnVideoCardDetection;
            // 设备取图的文件夹（设置FrameFolder），未设置时设备生成画面
            string strFolder = ConfigurationManager.AppSettings["FrameFolder"];
            // FrameFolder is copied into RIS_FRAME_FOLDER only when that variable is empty, so an
            // existing environment value wins. A relative folder is resolved against the current
            // directory.
            if (!string.IsNullOrWhiteSpace(strFolder) && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("RIS_FRAME_FOLDER")))
                Environment.SetEnvironmentVariable("RIS_FRAME_FOLDER", Path.GetFullPath(strFolder));
            _DataStorage = new clsImageBoxDataStorage(p_strStorageName);

            this.BackColor = Color.Black;
            m_pboImgBox.Dock = DockStyle.Fill;
            m_pboImgBox.SizeMode = PictureBoxSizeMode.Zoom;
            m_pboImgBox.BackColor = Color.Black;
            m_pboImgBox.DoubleClick += m_pboImgBox_DoubleClick;
            m_lblInfo.Dock = DockStyle.Bottom;
            m_lblInfo.ForeColor = Color.FromArgb(0, 240, 255);
            m_lblInfo.Height = 22;
            this.Controls.Add(m_pboImgBox);
            this.Controls.Add(m_lblInfo);

            objFullScreen = new frmFullScreen();
            objFullScreen.UserControlSyyKeyDown += m_mthFullScreenKeyDown;
            // At 40 ms the timer allows about 25 frames per second; each tick restarts the timer
            // itself.
            m_timerFrame.Interval = 40;
            m_timerFrame.Tick += m_timerFrame_Tick;
        }

        #region 状态
        public bool CaptureStatus { get; private set; }
        public bool AnalysisStatus { get; private set; }
        public int BoxStatus
        {
            get
            {
                // For example, capture on with analysis off gives 1, and analysis on a video or an
                // opened picture with capture off gives 3.
                if (CaptureStatus) return AnalysisStatus ? 2 : 1;
                return AnalysisStatus ? 3 : 0;
            }
        }

        public bool m_mthCheckAnalysisStatus()
        {
            return AnalysisStatus;
        }

        /// <summary>
        /// 轨迹跟踪窗体：采集时一并保存探头位置图
        /// </summary>
        public frmTrackRecord _FrmTracker
        {
            get { return m_frmTracker; }
            set { m_frmTracker = value; }
        }
        #endregion

        #region 设备和推理引擎（派生类）
        /// <summary>
        /// The base calls m_blnOpenDevice once until the device is closed, and reads m_objImage
        /// only after m_blnGrabFrame returns true.
        /// </summary>
        protected abstract bool m_blnOpenDevice(string p_strModel);
        protected abstract bool m_blnGrabFrame();
        protected abstract void m_mthCloseDevice();
        protected virtual void m_mthFreezeDevice(bool p_blnFreeze) { }
        protected abstract bool m_blnInitEngine();
        /// <summary>
        /// Derived classes may choose the result storage per call, so m_objResultStorage is read
        /// after each prediction.
        /// </summary>
        protected abstract ErrorCode m_enmPredict(CImage p_objImage, ref BUAnalysisResult p_objResult);
        protected abstract void m_mthReleaseEngine();
        /// <summary>
        /// 分析结果所存的数据存储（AI控件按实例分开）
        /// </summary>
        protected virtual clsImageBoxDataStorage m_objResultStorage() { return _DataStorage; }
        #endregion

        #region 显示选项
        /// <summary>
        /// 显示选项：p_intFlag 显示详情(1)；p_strClasses 显示的病灶子类 "1,2,..."
        /// </summary>
        public void m_mthSetCheckState4Show(int p_intFlag, string p_strClasses)
        {
            m_intShowFlag = p_intFlag;
            // A null list becomes empty, and then every lesion except false positives is hidden
            // when lesions are redrawn.
            m_strShowClasses = p_strClasses ?? "";
        }

        /// <summary>
        /// 分析过滤器 "Breast,Color,Double"
        /// </summary>
        public void m_mthSetCheckState4Analysis(string p_strFilter)
        {
            m_strAnalysisFilter = p_strFilter ?? "";
        }

        /// <summary>
        /// 病灶类别代码
        /// </summary>
        public static string m_strLesionCode(LessionType p_enmType)
        {
            // These codes are what the lesion string in the database carries. Hyperplasia and
            // adenosis share CLS_HP, and every other type becomes CLS_TP.
            switch (p_enmType)
            {
                case LessionType.AILT_Malignant_Tumor: return "CLS_MT";
                case LessionType.AILT_Lesion: return "CLS_BT";
                case LessionType.AILT_Nodule: return "CLS_JJ";
                case LessionType.AILT_Cystic: return "CLS_CT";
                case LessionType.AILT_Lymph: return "CLS_LG";
                case LessionType.AILT_HyperPlasia:
                case LessionType.AILT_AdeNosis: return "CLS_HP";
                default: return "CLS_TP";
            }
        }

        /// <summary>
        /// 病灶类别对应的显示子类（工作站复选框1-6）
        /// </summary>
        private static string m_strShowClass(string p_strCode)
        {
            // CLS_HP and CLS_JJ both map to subclass 5; CLS_TP and any unknown code map to 6.
            switch (p_strCode)
            {
                case "CLS_MT": return "1";
                case "CLS_LG": return "2";
                case "CLS_BT": return "3";
                case "CLS_CT": return "4";
                case "CLS_HP":
                case "CLS_JJ": return "5";
                default: return "6";
            }
        }
        #endregion

        #region 取图
        /// <summary>
        /// 开始/停止(冻结)实时取图
        /// </summary>
        protected void m_mthCaptrueToggle(string p_strModel)
        {
            try
            {
                // Freezing stops the timer and the device but keeps the device open and the last
                // frame on screen.
                if (CaptureStatus)
                {
                    m_timerFrame.Stop();
                    m_mthFreezeDevice(true);
                    CaptureStatus = false;
                    m_mthShowInfo("已冻结");
                    return;
                }
                // A loaded video is stopped first, because the tick would otherwise play it in
                // place of live frames.
                m_mthStopVideo();
                // The device is opened only once; a later toggle just unfreezes it.
                if (!m_blnDeviceOpened)
                {
                    m_blnDeviceOpened = m_blnOpenDevice(p_strModel);
                    if (!m_blnDeviceOpened)
                    {
                        m_mthShowInfo("连接设备失败");
                        return;
                    }
                }
                m_mthFreezeDevice(false);
                CaptureStatus = true;
                m_timerFrame.Start();
                m_mthShowInfo("实时图像");
            }
            catch (Exception ex)
            {
                new clsLogText().LogError("[ImageBox]" + ex.Message);
                m_mthShowInfo("连接设备失败");
            }
        }

        /// <summary>
        /// 关闭设备，停止分析
        /// </summary>
        public void m_mthCaptureClose()
        {
            // The timer stops first so that no tick runs against a device or engine being
            // released.
            m_timerFrame.Stop();
            m_mthStopVideo();
            try
            {
                if (m_blnDeviceOpened) m_mthCloseDevice();
                if (m_blnEngineReady) m_mthReleaseEngine();
            }
            catch (Exception ex)
            {
                new clsLogText().LogError("[ImageBox]" + ex.Message);
            }
            // The flags are cleared even if releasing threw, so the next start opens the device
            // and engine again.
            m_blnDeviceOpened = false;
            m_blnEngineReady = false;
            CaptureStatus = false;
            AnalysisStatus = false;
        }

        private void m_timerFrame_Tick(object sender, EventArgs e)
        {
            // 一帧处理完才再计时：分析、保存慢于间隔时，两帧之间界面线程仍有空处理消息
            // (Mono的Application.DoEvents在定时器总是到期时不返回)
            m_timerFrame.Stop();
            try
            {
                if (m_lngVideo != 0)
                    m_mthNextVideoFrame();
                else if (m_blnGrabFrame())
                {
                    // Each tick creates a new bitmap, and m_mthShowFrame takes ownership of it.
                    Bitmap bmpFrame = clsAnalysisCommon.CreateBitmap(m_objImage);
                    BUAnalysisResult objResult = m_mthNewResult();
                    // Only a successful prediction is saved. If prediction fails, the frame is
                    // still drawn, with the empty result from m_mthNewResult.
                    if (AnalysisStatus && m_enmPredict(m_objImage, ref objResult) == ErrorCode.SYY_NO_ERROR)
                        m_mthAnalysed(bmpFrame, objResult);
                    m_mthShowFrame(bmpFrame, AnalysisStatus ? objResult : (BUAnalysisResult?)null);
                }
                // The timer restarts only while capture is on or a video is still loaded; freezing
                // or the end of the video leaves it stopped.
                if (CaptureStatus || m_lngVideo != 0) m_timerFrame.Start();
            }
            catch (Exception ex)
            {
                // Any failure turns capture off; the device stays marked as open, so the next
                // toggle does not reopen it.
                m_timerFrame.Stop();
                CaptureStatus = false;
                new clsLogText().LogError("[ImageBox]" + ex.Message);
                m_mthShowInfo("取图失败");
            }
        }

        private static BUAnalysisResult m_mthNewResult()
        {
            // The arrays are sized to MaxLessions in advance so that the SDK and the redraw code
            // can fill them by index.
            BUAnalysisResult objResult = new BUAnalysisResult();
            objResult.LessionRects = new Rect[BUAnalysisResult.MaxLessions];
            objResult.LessionTypes = new LessionType[BUAnalysisResult.MaxLessions];
            return objResult;
        }

        /// <summary>
        /// 显示一帧（分析时画出有效区域和病灶框），全屏时同时显示在全屏窗体
        /// </summary>
        private void m_mthShowFrame(Bitmap p_bmpFrame, BUAnalysisResult? p_objResult)
        {
            // The previous frame and displayed image are disposed after the swap. Example: with no
            // result, imgShow is the frame itself. The old image then equals the old frame and is
            // skipped by the first check, and the old frame is disposed exactly once by the
            // second.
            Bitmap bmpOld = m_bmpFrame;
            m_bmpFrame = p_bmpFrame;
            Image imgShow = p_bmpFrame;
            if (p_objResult.HasValue)
            {
                imgShow = clsAnalysisCommon.DrawResult2Image(p_bmpFrame, p_objResult.Value);
                if (m_intShowFlag == 1)
                    imgShow = clsAnalysisCommon.DrawRealtimeInfo2Image((Bitmap)imgShow, p_objResult.Value, string.Format("病灶 {0}", p_objResult.Value.nLessionsCount));
            }
            Image imgOld = m_pboImgBox.Image;
            m_pboImgBox.Image = imgShow;
            // When full screen is on, the full-screen window shows the same image object.
            if (objFullScreen.FullScreen)
                objFullScreen.m_pboImgFullScreen.Image = imgShow;
            if (imgOld != null && imgOld != imgShow && imgOld != bmpOld) imgOld.Dispose();
            if (bmpOld != null && bmpOld != p_bmpFrame && bmpOld != imgShow) bmpOld.Dispose();
        }

        protected void m_mthShowInfo(string p_strInfo)
        {
            m_lblInfo.Text = p_strInfo;
            objFullScreen.m_lblInfo.Text = p_strInfo;
        }

        /// <summary>
        /// 采集当前帧（PNG），无图像时为null
        /// </summary>
        public byte[] m_objSaveCaptrue()
        {
            // This returns null before the first frame. The PNG holds the plain frame, without
            // drawn boxes.
            if (m_bmpFrame == null) return null;
            using (MemoryStream ms = new MemoryStream())
            {
                m_bmpFrame.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 采集时从轨迹跟踪窗体取探头位置图，存为p_strTrackImagePath，探头位置待存数据库
        /// </summary>
        public bool m_blnSaveTrackImage(string p_strReportID, string p_strSeriesNum, string p_strThumbnail, string p_strTrackImagePath)
        {
            // 没有轨迹跟踪窗体时不存探头位置图
            return m_frmTracker != null && m_blnSaveTrackerImage(p_strReportID, p_strSeriesNum, p_strTrackImagePath);
        }

        private bool m_blnSaveTrackerImage(string p_strReportID, string p_strSeriesNum, string p_strTrackImagePath)
        {
            // If the tracker window is closed or its camera is off, this returns false and saves
            // nothing.
            if (m_frmTracker.IsDisposed || !m_frmTracker.CameraOpen) return false;
            clsProbeLocation objLocation;
            Image imgTrack = m_frmTracker.m_mthGetTrackImage(p_strReportID, p_strSeriesNum, out objLocation);
            if (imgTrack == null) return false;
            imgTrack.Save(p_strTrackImagePath, ImageFormat.Png);
            // Probe locations always go to _DataStorage, even when results use per-instance
            // storage.
            if (objLocation != null) _DataStorage.m_mthSerializeLocationInfo(objLocation);
            return true;
        }
        #endregion

        #region 分析
        /// <summary>
        /// 开始/停止分析：取图时分析实时帧，否则分析打开的图像
        /// </summary>
        public void m_mthAnalysisSwitchAll()
        {
            // Turning analysis off keeps the engine loaded, so turning it on again needs no new
            // initialization.
            if (AnalysisStatus)
            {
                AnalysisStatus = false;
                m_mthShowInfo(CaptureStatus ? "实时图像" : "已停止分析");
                return;
            }
            if (!m_blnEngineReady)
            {
                // The engine is initialized on first use; after a failure analysis stays off, and
                // the next call tries again.
                m_blnEngineReady = m_blnInitEngine();
                if (!m_blnEngineReady)
                {
                    m_mthShowInfo("分析引擎初始化失败");
                    return;
                }
            }
            AnalysisStatus = true;
            m_mthShowInfo("AI分析中");
            // With capture frozen and no video, the still frame on screen is analysed right away.
            if (!CaptureStatus && m_lngVideo == 0 && m_bmpFrame != null)
                m_mthAnalyseImage(m_bmpFrame);
        }

        /// <summary>
        /// 分析一幅图像（打开的图片或冻结的画面）
        /// </summary>
        private void m_mthAnalyseImage(Bitmap p_bmpImage)
        {
            // The frame is cloned to 24-bit RGB so the engine always gets three bytes per pixel,
            // whatever the source format.
            Bitmap bmp = p_bmpImage.Clone(new Rectangle(0, 0, p_bmpImage.Width, p_bmpImage.Height), PixelFormat.Format24bppRgb);
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BUAnalysisResult objResult = m_mthNewResult();
            ErrorCode enmRet;
            try
            {
                // 引擎要求每行紧密排列
                byte[] arrData = new byte[bmp.Width * 3 * bmp.Height];
                for (int y = 0; y < bmp.Height; y++)
                    Marshal.Copy(bd.Scan0 + y * bd.Stride, arrData, y * bmp.Width * 3, bmp.Width * 3);
                // The buffer is pinned so that its address stays valid for the whole native call.
                GCHandle h = GCHandle.Alloc(arrData, GCHandleType.Pinned);
                try
                {
                    CImage objImage = new CImage { pData = h.AddrOfPinnedObject(), nWidth = bmp.Width, nHeight = bmp.Height, nChannels = 3 };
                    enmRet = m_enmPredict(objImage, ref objResult);
                }
                finally
                {
                    h.Free();
                }
            }
            finally
            {
                bmp.UnlockBits(bd);
            }
            // If prediction fails, nothing is saved or shown, and the previous image stays on
            // screen.
            if (enmRet == ErrorCode.SYY_NO_ERROR)
            {
                // The clone, not the caller's bitmap, becomes the shown frame.
                m_mthAnalysed(bmp, objResult);
                m_mthShowFrame(bmp, objResult);
            }
        }

        /// <summary>
        /// 一帧的分析结果：发现新病灶（与上一帧不相似）时保存原图(.1.)和标注图(.2.)，
        /// 标注图放入显示队列，两者待存数据库；其前后几帧存为前后帧图(.9.)
        /// </summary>
        private void m_mthAnalysed(Bitmap p_bmpFrame, BUAnalysisResult p_objResult)
        {
            m_objResult = p_objResult;
            m_mthShowInfo(string.Format("AI分析中  病灶 {0}", p_objResult.nLessionsCount));
            clsImageBoxDataStorage objStorage = m_objResultStorage();
            // When the chosen storage has no report, the report on _DataStorage is used; without
            // any report nothing is saved.
            clsUltraSoundReport objReport = objStorage._currentReport ?? _DataStorage._currentReport;
            // A frame counts as a new lesion only when it has lesions, is not marked FOCUS_SIMILAR
            // to the previous frame, and a report is open. A repeated lesion is therefore treated
            // like an ordinary frame.
            bool blnLesion = p_objResult.nLessionsCount > 0 && p_objResult.nSimilarity != ImageSimilarity.FOCUS_SIMILAR && objReport != null;
            if (!blnLesion)
            {
                // While after-frames remain owed, each ordinary frame is saved and the count drops
                // by one.
                if (objReport != null && m_intFramesAfter > 0)
                {
                    m_intFramesAfter--;
                    m_mthSaveFrame(new Bitmap(p_bmpFrame), objReport);
                }
                // The queue keeps only the newest five frames; a sixth pushes out and disposes the
                // oldest.
                m_queFramesBefore.Enqueue(new Bitmap(p_bmpFrame));
                if (m_queFramesBefore.Count > FRAMES_AROUND_LESION) m_queFramesBefore.Dequeue().Dispose();
                return;
            }
            try
            {
                m_mthSaveAnalysed(p_bmpFrame, p_objResult, objStorage, objReport);
            }
            catch (Exception ex)
            {
                new clsLogText().LogError("[ImageBox]" + ex.Message);
            }
        }

        private void m_mthSaveAnalysed(Bitmap p_bmpFrame, BUAnalysisResult p_objResult, clsImageBoxDataStorage objStorage, clsUltraSoundReport objReport)
        {
            if (m_objManager == null) m_objManager = new clsImageFileManager();
            // CurrentImageLRFlags 0 means "L"; any other value gives "R".
            string strLR = clsImageFileManager.CurrentImageLRFlags == 0 ? "L" : "R";
            string strUID = clsAnalysisCommon.GenerateImageUID(Convert.ToString(DateTime.Now.ToFileTimeUtc()), strLR, p_objResult);
            // 左右乳标志由保存路径自己加上
            string strSign = strUID.Substring(0, strUID.Length - strLR.Length - 1);
            string strFile;
            clsRISImageInfo objSrcInfo;
            // One time for both, so that the marked copy's name is the original's with .2. for .1.
            DateTime datNow = DateTime.Now;
            clsRISImageInfo objInfo1 = m_objManager.m_objSaveImageInfoWithMacEX(objReport.m_strReportID, objReport.m_strPatientID, "US", datNow,
                new Bitmap(p_bmpFrame), out strFile, out objSrcInfo, 1, strSign, 1, p_objResult);
            clsRISImageInfo objInfo2 = m_objManager.m_objSaveImageInfoWithMacEX(objReport.m_strReportID, objReport.m_strPatientID, "US", datNow,
                clsAnalysisCommon.DrawResult2Image(p_bmpFrame, p_objResult), out strFile, out objSrcInfo, 1, strSign, 2, p_objResult);
            // The original only waits for the database; the marked copy also goes into the display
            // queue for thumbnails.
            if (objInfo1 != null) objStorage.m_mthSerializeImageInfo(objInfo1);
            // 病灶帧之前的帧现在存，之后的帧随后几帧存
            m_strLesionTime = strSign.Split('_')[0];
            m_datLesion = datNow;
            while (m_queFramesBefore.Count > 0) m_mthSaveFrame(m_queFramesBefore.Dequeue(), objReport);
            // Each new lesion resets the count to five, even if after-frames of an earlier lesion
            // were still owed.
            m_intFramesAfter = FRAMES_AROUND_LESION;
            if (objInfo2 != null)
            {
                objStorage.m_mthSerializeImageInfo(objInfo2);
                objStorage.m_mthImageInfoEnqueue(objInfo2);
            }
        }

        /// <summary>
        /// 存一帧前后帧图(.9.)：与病灶图同一文件夹，名为"帧时间@病灶时间"，只存文件
        /// </summary>
        private void m_mthSaveFrame(Bitmap p_bmpFrame, clsUltraSoundReport p_objReport)
        {
            string strFile;
            clsRISImageInfo objSrcInfo;
            // .9. frames use image type 9 and an empty result, and go to disk only; they are not
            // serialized or queued.
            m_objManager.m_objSaveImageInfoWithMacEX(p_objReport.m_strReportID, p_objReport.m_strPatientID, "US", m_datLesion, p_bmpFrame,
                out strFile, out objSrcInfo, 1, Convert.ToString(DateTime.Now.ToFileTimeUtc()) + "@" + m_strLesionTime, 9, m_mthNewResult());
        }

        /// <summary>
        /// 从数据库读出图像的病灶，画到标注图(.2.)上
        /// </summary>
        public bool m_mthDrawSelectedLesion(string p_strReportID, string p_strFileName, ref int p_intRectCount, ref string p_strValidRegion, ref string p_strLesions,
            bool p_blnShowFalsePositive, string p_strLanguage)
        {
            try
            {
                // Only a return of 1 counts as found; any other value, or an exception, gives
                // false.
                if (clsImageFileManager.m_lngGetLesionsInfoFromDB(p_strReportID, p_strFileName, out p_intRectCount, out p_strValidRegion, out p_strLesions) != 1)
                    return false;
                List<string> lstInfo = new List<string> { p_strFileName, p_intRectCount.ToString(), p_strValidRegion, p_strLesions };
                // Index 100 draws every shown lesion without highlighting one.
                return m_mthDrawSelectedLesionHighlight(lstInfo, 100, p_blnShowFalsePositive, p_strLanguage);
            }
            catch (Exception ex)
            {
                new clsLogText().LogError("[m_mthDrawSelectedLesion]" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 重画标注图(.2.)：原图(.1.)上画有效区域和显示子类的病灶，第p_intIndex个病灶高亮（100：不高亮）。
        /// p_lstInfo：原图路径、数目、有效区域"r x y w h"、病灶"CLS x y w h;..."
        /// </summary>
        public bool m_mthDrawSelectedLesionHighlight(List<string> p_lstInfo, int p_intIndex, bool p_blnShowFalsePositive, string p_strLanguage)
        {
            try
            {
                // The list needs four entries and an existing original file, or nothing is drawn.
                if (p_lstInfo == null || p_lstInfo.Count < 4 || !File.Exists(p_lstInfo[0])) return false;
                BUAnalysisResult objResult = m_mthNewResult();
                string[] arrValid = (p_lstInfo[2] ?? "").Split(' ');
                // The valid region is read only when it has exactly five tokens ("r x y w h");
                // otherwise the crop rectangle keeps its defaults.
                if (arrValid.Length == 5)
                    objResult.rCropRect = new Rect { x = int.Parse(arrValid[1]), y = int.Parse(arrValid[2]), w = int.Parse(arrValid[3]), h = int.Parse(arrValid[4]) };
                int intHighlight = 100;
                // The trailing ';' leaves an empty last piece, which the five-token check skips.
                // The count in p_lstInfo[1] is not read here.
                string[] arrLesions = (p_lstInfo[3] ?? "").Split(';');
                for (int i = 0; i < arrLesions.Length && objResult.nLessionsCount < BUAnalysisResult.MaxLessions; i++)
                {
                    string[] arrText = arrLesions[i].Split(' ');
                    if (arrText.Length != 5) continue;
                    // A code starting with CLS_NO counts as a false positive and is shown only on
                    // request. Other codes must map to a subclass in m_strShowClasses.
                    bool blnFalsePositive = arrText[0].StartsWith("CLS_NO");
                    if ((blnFalsePositive && !p_blnShowFalsePositive) || (!blnFalsePositive && Array.IndexOf(m_strShowClasses.Split(','), m_strShowClass(arrText[0])) < 0))
                        continue;
                    // p_intIndex counts raw entries, but the highlight index counts kept lesions.
                    // For example, if entry 0 is filtered out and entry 1 is kept, p_intIndex 1
                    // highlights lesion 0.
                    if (i == p_intIndex) intHighlight = objResult.nLessionsCount;
                    objResult.LessionRects[objResult.nLessionsCount] = new Rect { x = int.Parse(arrText[1]), y = int.Parse(arrText[2]), w = int.Parse(arrText[3]), h = int.Parse(arrText[4]) };
                    // Every kept lesion is drawn with the same type, whatever its stored code.
                    objResult.LessionTypes[objResult.nLessionsCount] = LessionType.AILT_Lesion;
                    objResult.nLessionsCount++;
                }
                // The last ".1." is replaced, so "x.1.png" gives "x.2.png"; a path without ".1."
                // gives false.
                int intPos = p_lstInfo[0].LastIndexOf(".1.");
                if (intPos < 0) return false;
                string strMarked = p_lstInfo[0].Substring(0, intPos) + ".2." + p_lstInfo[0].Substring(intPos + 3);
                // The marked file is first overwritten with the original, so each redraw starts
                // from an unmarked image.
                File.Copy(p_lstInfo[0], strMarked, true);
                BUDrawStructure objDraw = new BUDrawStructure();
                objDraw.strHospitalID = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                objDraw.nFlag_Details = m_intShowFlag;
                objDraw.nHEquivalent = objDraw.nVEquivalent = clsImageFileManager.SelectedEquivalent;
                return TRTAnalysis_SDK.DrawResult2ImageHighlightEx(strMarked, objResult, objDraw, intHighlight, p_strLanguage, p_blnShowFalsePositive ? 1 : 0) == ErrorCode.SYY_NO_ERROR;
            }
            catch (Exception ex)
            {
                new clsLogText().LogError("[m_mthDrawSelectedLesionHighlight]" + ex.Message);
                return false;
            }
        }
        #endregion

        #region 打开图片、视频
        /// <summary>
        /// 选择并显示一幅图片（分析中则分析它），返回图片路径
        /// </summary>
        public string m_mthOpenCaptrue(string p_strPath)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = p_strPath;
                dlg.Filter = "图像文件|*.png;*.jpg;*.jpeg;*.bmp|所有文件|*.*";
                // Cancelling returns null and leaves the display unchanged.
                if (dlg.ShowDialog() != DialogResult.OK) return null;
                m_mthShowPicture(dlg.FileName);
                return dlg.FileName;
            }
        }

        /// <summary>
        /// 显示图片文件（停止取图），分析中则分析它
        /// </summary>
        public void m_mthShowPicture(string p_strFile)
        {
            // Opening a picture freezes live capture and stops any video, so the timer cannot
            // overwrite it.
            if (CaptureStatus) m_mthCaptrueToggle(null);
            m_mthStopVideo();
            Bitmap bmp;
            // The pixels are copied into a new Bitmap while the stream is open, so the file is
            // closed once loading finishes.
            using (FileStream fs = new FileStream(p_strFile, FileMode.Open, FileAccess.Read))
            using (Image img = Image.FromStream(fs))
            {
                bmp = new Bitmap(img);
            }
            if (AnalysisStatus) m_mthAnalyseImage(bmp);
            else m_mthShowFrame(bmp, null);
        }

        /// <summary>
        /// 选择并播放视频（一个PNG帧所在的文件夹，或视频文件），逐帧分析，返回视频路径
        /// </summary>
        public string m_mthOpenVideo(string p_strPath)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = p_strPath;
                dlg.Filter = "视频/帧图像|*.avi;*.mp4;*.png|所有文件|*.*";
                if (dlg.ShowDialog() != DialogResult.OK) return null;
                // Picking a PNG loads the whole folder it is in as the frame sequence.
                string strVideo = dlg.FileName.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? Path.GetDirectoryName(dlg.FileName) : dlg.FileName;
                if (CaptureStatus) m_mthCaptrueToggle(null);
                m_mthStopVideo();
                // The path goes to the SDK as pinned UTF-8 bytes with its byte length, not its
                // character count.
                byte[] arrPath = System.Text.Encoding.UTF8.GetBytes(strVideo);
                GCHandle h = GCHandle.Alloc(arrPath, GCHandleType.Pinned);
                try
                {
                    CImage objImage = new CImage();
                    if (TRTAnalysis_SDK.LoadVideoFile(h.AddrOfPinnedObject(), arrPath.Length, ref m_lngVideoEngine, ref m_lngVideo, ref objImage, ref m_intVideoFrameCount) != ErrorCode.SYY_NO_ERROR)
                    {
                        // The handle is cleared so that the tick does not try to play a video that
                        // failed to load.
                        m_lngVideo = 0;
                        m_mthShowInfo("无法打开视频");
                        return dlg.FileName;
                    }
                }
                finally
                {
                    h.Free();
                }
                // Playback starts at frame 0, and the timer starts even though capture is off.
                m_intVideoFrame = 0;
                m_timerFrame.Start();
                return dlg.FileName;
            }
        }

        private void m_mthNextVideoFrame()
        {
            CImage objImage = new CImage();
            BUAnalysisResult objResult = m_mthNewResult();
            // The index is kept before the call, because GetVideoFrame advances m_intVideoFrame by
            // ref.
            int intIndex = m_intVideoFrame;
            // Any SDK error, including running past the last frame, ends playback and releases the
            // video.
            if (TRTAnalysis_SDK.GetVideoFrame(m_lngVideoEngine, m_lngVideo, ref objImage, ref objResult, ref m_intVideoFrame) != ErrorCode.SYY_NO_ERROR)
            {
                m_mthStopVideo();
                return;
            }
            Bitmap bmpFrame = clsAnalysisCommon.CreateBitmap(objImage);
            // Video frames use the result GetVideoFrame returns; m_enmPredict is not called.
            if (AnalysisStatus) m_mthAnalysed(bmpFrame, objResult);
            m_mthShowFrame(bmpFrame, AnalysisStatus ? objResult : (BUAnalysisResult?)null);
            // The frame counter and index are drawn over the image after it is shown.
            m_pboImgBox.Image = clsAnalysisCommon.DrawFrameInfo2Image((Bitmap)m_pboImgBox.Image, objResult, m_intVideoFrameCount, intIndex);
        }

        private void m_mthStopVideo()
        {
            if (m_lngVideo == 0) return;
            // During live capture the timer keeps running, because the tick still needs it for
            // device frames.
            if (!CaptureStatus) m_timerFrame.Stop();
            // The video is released before its engine, and the engine only if its handle is still
            // set.
            TRTAnalysis_SDK.ReleaseVideo(ref m_lngVideoEngine, ref m_lngVideo);
            if (m_lngVideoEngine != 0) TRTAnalysis_SDK.ReleaseTensorRT(ref m_lngVideoEngine);
            m_lngVideo = 0;
        }
        #endregion

        #region 全屏
        /// <summary>
        /// 双击图像：全屏显示，并通知工作站
        /// </summary>
        public void m_pboImgBox_DoubleClick(object sender, EventArgs e)
        {
            // The full-screen window starts with the image already shown, including any drawn
            // boxes.
            objFullScreen.IsAnalysis = AnalysisStatus;
            objFullScreen.m_pboImgFullScreen.Image = m_pboImgBox.Image;
            objFullScreen.FullScreen = true;
            try
            {
                if (UserControlSyyImageBoxDoubleClick != null) UserControlSyyImageBoxDoubleClick();
            }
            catch (TypeLoadException ex)
            {
                // 工作站的处理会建轨迹跟踪窗体，没有WPF的环境里它加载不了；全屏照常
                new clsLogText().LogError("[ImageBox]" + ex.Message);
            }
        }

        /// <summary>
        /// 全屏时 F2 采集
        /// </summary>
        private void m_mthFullScreenKeyDown(object sender, KeyEventArgs e)
        {
            // F2 behaves like clicking the full-screen Acquire button.
            if (e.KeyCode == Keys.F2) objFullScreen.m_btnFS_Acquire.PerformClick();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Closing releases the device, video and engine before the timer and full-screen
                // window are disposed.
                m_mthCaptureClose();
                m_timerFrame.Dispose();
                objFullScreen.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
