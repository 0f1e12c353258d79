/*
 * Supplies the device hooks of the image box for a probe. Open, grab, freeze and close all go
 * through the probe bindings with one native handle, m_lngProbe, which the open call fills by ref
 * and the others reuse. The engine hooks are not overridden here, so a concrete subclass such as
 * the USB convex probe box supplies them.
 */
using System;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 探头取图的图像控件（USB凸阵探头、AI分析图像控件）：探头SDK连接、取图、冻结、释放
    /// </summary>
    public abstract class clsUcl_ProbeImageBoxBase : clsUcl_ImageBoxBase
    {
        private UInt64 m_lngProbe;

        protected clsUcl_ProbeImageBoxBase(bool p_blnVideoCardDetection, string p_strStorageName)
            : base(p_blnVideoCardDetection, p_strStorageName)
        {
        }

        public bool IsUSBHealsonProbe { get; set; }

        /// <summary>
        /// 连接/冻结探头，p_strModel：探头品牌 "OEM"、"HEALSON"
        /// </summary>
        public void m_mthCaptrueSwitch(string p_strModel)
        {
            m_mthCaptrueToggle(p_strModel);
        }

        protected override bool m_blnOpenDevice(string p_strModel)
        {
            // A null model opens the OEM brand; the frame size and the image buffer are the
            // inherited ones.
            return HealsonProbeSDK.InitHealsonProbe(p_strModel ?? "OEM", FRAME_WIDTH, FRAME_HEIGHT, ref m_lngProbe, ref m_objImage) == ErrorCode.SYY_NO_ERROR;
        }

        protected override bool m_blnGrabFrame()
        {
            return HealsonProbeSDK.CaptureFrameFromProbe(m_lngProbe, ref m_objImage) == ErrorCode.SYY_NO_ERROR;
        }

        protected override void m_mthFreezeDevice(bool p_blnFreeze)
        {
            // The flag is passed as 1 to freeze and 0 to resume.
            HealsonProbeSDK.FreezeHealsonProbe(m_lngProbe, p_blnFreeze ? 1 : 0);
        }

        protected override void m_mthCloseDevice()
        {
            HealsonProbeSDK.ReleaseHealsonProbe(ref m_lngProbe);
        }
    }
}
