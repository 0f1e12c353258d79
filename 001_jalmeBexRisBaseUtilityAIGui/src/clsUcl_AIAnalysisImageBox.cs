/*
 * clsUcl_AIAnalysisImageBox supplies the base image box with two OpenVINO engine instances and
 * uses them in turn. Each frame goes to the next instance. The storage returned for the result
 * belongs to the instance that just ran, so detections from each instance go into their own
 * storage.
 */
using System;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// AI分析图像控件（多实例分析）：探头SDK取图，两个OpenVINO推理实例轮流分析实时帧，
    /// 各实例的结果进各自的数据存储(_DataStorages)
    /// </summary>
    public class clsUcl_AIAnalysisImageBox : clsUcl_ProbeImageBoxBase
    {
        /// <summary>
        /// These hold native engine handles; zero means not created.
        /// </summary>
        private readonly UInt64[] m_lngEngines = new UInt64[2];
        private int m_intInstance;

        public clsImageBoxDataStorage[] _DataStorages;

        public clsUcl_AIAnalysisImageBox(bool p_blnVideoCardDetection)
            : base(p_blnVideoCardDetection, "AIAnalysis")
        {
            // Both storages use the same name, so they share one folder on disk but keep separate
            // display queues and current reports.
            _DataStorages = new clsImageBoxDataStorage[] { new clsImageBoxDataStorage("AIAnalysis"), new clsImageBoxDataStorage("AIAnalysis") };
        }

        protected override bool m_blnInitEngine()
        {
            for (int i = 0; i < m_lngEngines.Length; i++)
            {
                // If any step fails for either instance, the whole initialization reports false.
                // Handles already created stay set, so m_mthReleaseEngine still frees them.
                if (OpenVINOPredict_SDK.GetOpenVINOInstance(ref m_lngEngines[i]) != ErrorCode.SYY_NO_ERROR
                    || OpenVINOPredict_SDK.InitOpenVINOModule(ref m_lngEngines[i]) != ErrorCode.SYY_NO_ERROR)
                    return false;
            }
            return true;
        }

        protected override ErrorCode m_enmPredict(CImage p_objImage, ref BUAnalysisResult p_objResult)
        {
            // The index advances before the call, so the first frame goes to instance 1, the
            // second to instance 0, and so on.
            m_intInstance = (m_intInstance + 1) % m_lngEngines.Length;
            return OpenVINOPredict_SDK.OpenVINOPredict(m_lngEngines[m_intInstance], p_objImage, ref p_objResult, 0);
        }

        protected override clsImageBoxDataStorage m_objResultStorage()
        {
            // This relies on being called after m_enmPredict for the same frame, which is the
            // order the base class uses.
            return _DataStorages[m_intInstance];
        }

        protected override void m_mthReleaseEngine()
        {
            for (int i = 0; i < m_lngEngines.Length; i++)
                if (m_lngEngines[i] != 0) OpenVINOPredict_SDK.ReleaseOpenVINO(ref m_lngEngines[i]);
        }
    }
}
