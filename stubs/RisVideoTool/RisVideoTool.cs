// Stand-in for the video tool (jalmeBex.Ris.VideoTool), which records the ultrasound device's
// video and plays report videos. No video device or player is available here: recording
// reports failure, and playing shows the video's file in a plain window.
using System.IO;
using System.Windows.Forms;

namespace jalmeBex.Ris.VideoTool
{
    public class RisVideoTool : Form
    {
        private readonly Label m_lblFile = new Label();

        private RisVideoTool(string p_strPath, string p_strMode)
        {
            Text = p_strMode == "record" ? "录制视频" : "播放视频";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(480, 120);
            m_lblFile.Dock = DockStyle.Fill;
            m_lblFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(m_lblFile);
        }

        public static RisVideoTool CreateInstance(string p_strPath, string p_strMode)
        {
            return new RisVideoTool(p_strPath, p_strMode);
        }

        /// <summary>No capture device: nothing is recorded.</summary>
        public bool RecordVideo(string p_strPath, int p_intWidth, int p_intHeight, int p_intDownRate, int p_intFps)
        {
            return false;
        }

        /// <summary>Shows the video's file when it exists.</summary>
        public bool PlayVideo(string p_strPath)
        {
            if (!File.Exists(p_strPath)) return false;
            m_lblFile.Text = p_strPath;
            return true;
        }
    }
}
