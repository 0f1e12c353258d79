using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// A short tip shown beside a control; it closes itself after a few seconds or on a click.
    /// </summary>
    public class frmShowMessage_plus : Form
    {
        private readonly Label m_lblMessage = new Label();
        private readonly Timer m_timClose = new Timer();

        public frmShowMessage_plus()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            BackColor = Color.LightYellow;
            m_lblMessage.AutoSize = true;
            m_lblMessage.Padding = new Padding(6);
            m_lblMessage.Click += (s, e) => Close();
            Controls.Add(m_lblMessage);
            m_timClose.Interval = 3000;
            m_timClose.Tick += (s, e) => { m_timClose.Stop(); Close(); };
        }

        /// <summary>Shows the message under the control.</summary>
        public void m_mthShowByControl(Control p_ctl, string p_strMessage)
        {
            m_lblMessage.Text = p_strMessage;
            ClientSize = m_lblMessage.PreferredSize;
            Location = p_ctl.PointToScreen(new Point(0, p_ctl.Height));
            Show();
            m_timClose.Start();
        }
    }
}
