/*
 * Lists the file names of the given video paths with the first one selected. 播放 or a double-click
 * copies the full path at the same index into strSelectedFile and closes with OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Picks one of a report's videos to play; strSelectedFile is the chosen path, "" when the
    /// window is closed without a choice.
    /// </summary>
    public class frmVideoSelect : Form
    {
        public string strSelectedFile = "";
        private readonly ListBox m_lstVideo = new ListBox();
        /// <summary>
        /// Items are added in this list's order, so a list box index is also an index here.
        /// </summary>
        private readonly List<string> m_lstPath;

        public frmVideoSelect(List<string> p_lstPath)
        {
            m_lstPath = p_lstPath ?? new List<string>();
            Text = "选择视频";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            m_lstVideo.Dock = DockStyle.Fill;
            foreach (string strPath in m_lstPath) m_lstVideo.Items.Add(Path.GetFileName(strPath));
            if (m_lstVideo.Items.Count > 0) m_lstVideo.SelectedIndex = 0;
            Button btnOk = new Button { Text = "播放", Dock = DockStyle.Bottom, Height = 32 };
            btnOk.Click += (s, e) => m_mthSelect();
            m_lstVideo.DoubleClick += (s, e) => m_mthSelect();
            Controls.Add(m_lstVideo);
            Controls.Add(btnOk);
        }

        private void m_mthSelect()
        {
            // With nothing selected, as with an empty list, the window stays open.
            if (m_lstVideo.SelectedIndex < 0) return;
            strSelectedFile = m_lstPath[m_lstVideo.SelectedIndex];
            DialogResult = DialogResult.OK;
        }
    }
}
