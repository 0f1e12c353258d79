using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// A small "please wait" window with a message, shown while files are fetched; the user
    /// can't close it until the work sets m_blnCanCloseForm.
    /// </summary>
    public class frmTipsForm : Form
    {
        public bool m_blnCanCloseForm = false;
        private readonly Label m_lblTips = new Label();

        public frmTipsForm(string p_strTips)
        {
            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(360, 90);
            m_lblTips.Dock = DockStyle.Fill;
            m_lblTips.TextAlign = ContentAlignment.MiddleCenter;
            m_lblTips.Text = string.IsNullOrEmpty(p_strTips) ? "正在处理，请稍候……" : p_strTips;
            Controls.Add(m_lblTips);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!m_blnCanCloseForm && e.CloseReason == CloseReason.UserClosing) e.Cancel = true;
            base.OnFormClosing(e);
        }
    }
}
