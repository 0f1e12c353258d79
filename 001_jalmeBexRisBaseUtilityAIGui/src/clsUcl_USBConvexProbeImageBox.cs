/*
 * Adds the PyTorch engine to the probe image box. The instance call fills m_lngEngine, the probe
 * init runs on it, each prediction passes it with the SDK's valid-flags value, and release frees
 * it. m_mthShowPath lets the user pick a folder and stores it in the process environment as
 * RIS_FRAME_FOLDER.
 */
using System;
using System.Windows.Forms;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 手持超声探头（USB凸阵探头）图像控件：探头SDK取图，PyTorch引擎分析
    /// </summary>
    public class clsUcl_USBConvexProbeImageBox : clsUcl_ProbeImageBoxBase
    {
        private UInt64 m_lngEngine;

        public clsUcl_USBConvexProbeImageBox(bool p_blnVideoCardDetection)
            : base(p_blnVideoCardDetection, "USBConvexProbe")
        {
            ModelVersion = "PyTorch";
        }

        /// <summary>
        /// 分析模型
        /// </summary>
        public string ModelVersion { get; private set; }
        public bool IsUSBConvexProbe { get; set; }

        /// <summary>
        /// 设置USB凸阵探头存图的文件夹（探头从这里取图）
        /// </summary>
        public void m_mthShowPath()
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                // Opens at the stored folder, or with no folder preselected when the variable is
                // unset; the new path is kept only on OK, and only for this process.
                dlg.SelectedPath = Environment.GetEnvironmentVariable("RIS_FRAME_FOLDER") ?? "";
                if (dlg.ShowDialog() == DialogResult.OK)
                    Environment.SetEnvironmentVariable("RIS_FRAME_FOLDER", dlg.SelectedPath);
            }
        }

        protected override bool m_blnInitEngine()
        {
            // && skips the probe init when the instance call fails.
            return PtAnalysis_SDK.GetPytorchInstance(ref m_lngEngine) == ErrorCode.SYY_NO_ERROR
                && PtAnalysis_SDK.InitPytorchModule4Probe(ref m_lngEngine) == ErrorCode.SYY_NO_ERROR;
        }

        protected override ErrorCode m_enmPredict(CImage p_objImage, ref BUAnalysisResult p_objResult)
        {
            return PtAnalysis_SDK.PytorchPredict(m_lngEngine, p_objImage, ref p_objResult, PtAnalysis_SDK.m_iValidFlags);
        }

        protected override void m_mthReleaseEngine()
        {
            PtAnalysis_SDK.ReleasePytorch(ref m_lngEngine);
        }
    }
}
