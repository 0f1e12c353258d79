/*
 * Supplies the image box hooks for a capture card and an analysis engine. Card open, grab and
 * close go through the 64-bit or 32-bit card bindings, picked by the bitness of the process. The
 * engine is fixed in the constructor: with video card detection on and GPU memory above zero it is
 * TensorRT, otherwise YOLOX, and ModelVersion names that choice. m_lngCard and m_lngEngine are
 * native handles that the open and init calls fill by ref and the later calls pass back.
 */
using System;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 采集卡图像控件（OK图像卡或DX驱动的采集卡）：采集卡SDK取图；
    /// 检测显卡且有GPU时用TensorRT引擎分析，否则用YOLOX引擎
    /// </summary>
    public class clsUcl_OKCardImageBox : clsUcl_ImageBoxBase
    {
        /// <summary>
        /// Picks the card channel in m_blnOpenDevice: true opens index 0, false opens index 1.
        /// </summary>
        private readonly bool m_blnIsOKCard;
        /// <summary>
        /// Stays false when detection is off, so YOLOX is then used without asking for GPU
        /// information.
        /// </summary>
        private readonly bool m_blnUseTensorRT;
        private UInt64 m_lngCard;
        private UInt64 m_lngEngine;

        public clsUcl_OKCardImageBox(bool p_blnVideoCardDetection, bool p_blnIsOKCard)
            : base(p_blnVideoCardDetection, "OKCard")
        {
            m_blnIsOKCard = p_blnIsOKCard;
            if (p_blnVideoCardDetection)
            {
                GPUInfo objGPU = new GPUInfo();
                TRTAnalysis_SDK.GetGPUInfo(ref objGPU);
                // A GPU counts only when the reported memory is above zero; a struct left at zero
                // keeps YOLOX.
                m_blnUseTensorRT = objGPU.memory > 0;
            }
            ModelVersion = m_blnUseTensorRT ? "TensorRT" : "YOLOX";
        }

        /// <summary>
        /// 分析模型
        /// </summary>
        public string ModelVersion { get; private set; }

        /// <summary>
        /// 连接/停止采集卡
        /// </summary>
        public void m_mthCaptrueSwitch()
        {
            m_mthCaptrueToggle(null);
        }

        // OK卡为第0路，DX驱动的采集卡为第1路
        protected override bool m_blnOpenDevice(string p_strModel)
        {
            int intIndex = m_blnIsOKCard ? 0 : 1;
            // A process can load only a library of its own bitness, so each card call checks
            // Is64BitProcess to pick the matching binding.
            if (Environment.Is64BitProcess)
                return CaptureCardSDK64.InitCaptureCard(intIndex, FRAME_WIDTH, FRAME_HEIGHT, ref m_lngCard, ref m_objImage) == ErrorCode.SYY_NO_ERROR;
            return CaptureCardSDK.InitCaptureCard(intIndex, FRAME_WIDTH, FRAME_HEIGHT, ref m_lngCard, ref m_objImage) == ErrorCode.SYY_NO_ERROR;
        }

        protected override bool m_blnGrabFrame()
        {
            if (Environment.Is64BitProcess)
                return CaptureCardSDK64.CaptureFrameFromCard(m_lngCard, ref m_objImage) == ErrorCode.SYY_NO_ERROR;
            return CaptureCardSDK.CaptureFrameFromCard(m_lngCard, ref m_objImage) == ErrorCode.SYY_NO_ERROR;
        }

        protected override void m_mthCloseDevice()
        {
            if (Environment.Is64BitProcess) CaptureCardSDK64.ReleaseCaptureCard(ref m_lngCard);
            else CaptureCardSDK.ReleaseCaptureCard(ref m_lngCard);
        }

        protected override bool m_blnInitEngine()
        {
            if (m_blnUseTensorRT)
                return TRTAnalysis_SDK.InitTensorRTModuleByDeviceType(DEVICETYPE.D_Hospital, ref m_lngEngine) == ErrorCode.SYY_NO_ERROR;
            // YOLOX needs two steps: the instance call fills the handle, then init runs on it; &&
            // skips the init when the first call fails.
            return YOLOXAnalysis_SDK.GetYOLOXInstance(ref m_lngEngine) == ErrorCode.SYY_NO_ERROR
                && YOLOXAnalysis_SDK.InitYOLOXModule(ref m_lngEngine) == ErrorCode.SYY_NO_ERROR;
        }

        protected override ErrorCode m_enmPredict(CImage p_objImage, ref BUAnalysisResult p_objResult)
        {
            if (m_blnUseTensorRT)
                return TRTAnalysis_SDK.TensorRTPredict(m_lngEngine, p_objImage, "", ref p_objResult, 0);
            return YOLOXAnalysis_SDK.YOLOXPredict(m_lngEngine, p_objImage, ref p_objResult, 0);
        }

        protected override void m_mthReleaseEngine()
        {
            if (m_blnUseTensorRT) TRTAnalysis_SDK.ReleaseTensorRT(ref m_lngEngine);
            else YOLOXAnalysis_SDK.ReleaseYOLOXInstance(ref m_lngEngine);
        }
    }
}
