using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Opd.Base.Gui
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

        /// <summary>The tip leaves the keyboard with the window that has it.</summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Mono focuses a form it shows all the same: the focus (WM_SETFOCUS) goes straight back to
        /// the window that had it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            Control ctlPrevious = m.Msg == 0x0007 ? Control.FromHandle(m.WParam) : null;
            if (ctlPrevious != null) ctlPrevious.Focus();
            else base.WndProc(ref m);
        }

        /// <summary>Shows the message right of the text box.</summary>
        public void m_mthShowByTextBox(TextBox p_txt, string p_strMessage)
        {
            m_mthShow(p_txt.PointToScreen(new Point(p_txt.Width, 0)), p_strMessage);
        }

        /// <summary>Shows the message under the control.</summary>
        public void m_mthShowByControl(Control p_ctl, string p_strMessage)
        {
            m_mthShow(p_ctl.PointToScreen(new Point(0, p_ctl.Height)), p_strMessage);
        }

        private void m_mthShow(Point p_objLocation, string p_strMessage)
        {
            m_lblMessage.Text = p_strMessage;
            ClientSize = m_lblMessage.PreferredSize;
            Location = p_objLocation;
            Show();
            m_timClose.Start();
        }
    }
}
