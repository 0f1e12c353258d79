/*
 * Shows short notes as borderless top-most windows that close themselves on a timer. The wrappers
 * fix the icon and defaults and all of them end in Show. Show moves onto the UI thread when
 * needed, positions the note and starts a timer that closes and disposes both the note and itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// A short note that shows for a while and goes away by itself, without taking the focus
    /// and without waiting for the user.
    /// </summary>
    public static class MessageTip
    {
        public static void ShowOk(string p_strText, int p_intDelay)
        {
            // Ok notes are centred on the active form.
            Show(p_strText, TipIcon.Ok, p_intDelay, null, true);
        }

        public static void ShowWarning(string p_strText)
        {
            // The default delay is 1000 ms, which gives a timer of 1500 ms.
            ShowWarning(p_strText, 1000);
        }

        public static void ShowWarning(string p_strText, int p_intDelay)
        {
            ShowWarning(p_strText, p_intDelay, null, true);
        }

        public static void ShowWarning(string p_strText, int p_intDelay, Point? p_ptWhere, bool p_blnCenter)
        {
            Show(p_strText, TipIcon.Warning, p_intDelay, p_ptWhere, p_blnCenter);
        }

        /// <summary>
        /// Shows the note at p_ptWhere (screen point), else at the mouse; p_blnCenter centres it
        /// on the active form instead. It closes after p_intDelay milliseconds.
        /// </summary>
        public static void Show(string p_strText, TipIcon p_enmIcon, int p_intDelay, Point? p_ptWhere, bool p_blnCenter)
        {
            // The owner is the active form, or else the first open form; it is used for centring
            // and for reaching the UI thread.
            Form frmOwner = Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            if (frmOwner != null && frmOwner.InvokeRequired)
            {
                // Called off the UI thread, Show posts itself to the owner's thread and returns at
                // once.
                frmOwner.BeginInvoke(new Action(() => Show(p_strText, p_enmIcon, p_intDelay, p_ptWhere, p_blnCenter)));
                return;
            }
            frmTip frm = new frmTip(p_strText, p_enmIcon);
            // Without a point, the note is placed at the mouse position.
            Point pt = p_ptWhere ?? Cursor.Position;
            if (p_blnCenter && frmOwner != null)
            {
                // Centring uses the middle of the owner's outer bounds and overrides p_ptWhere.
                pt = new Point(frmOwner.Left + frmOwner.Width / 2, frmOwner.Top + frmOwner.Height / 2);
            }
            // The point given becomes the note's centre, not its top-left corner.
            frm.Location = new Point(pt.X - frm.Width / 2, pt.Y - frm.Height / 2);
            Timer tmr = new Timer();
            // 500 ms is added to the delay, and a delay below 1 counts as 1: a delay of 0 gives
            // 501 ms.
            tmr.Interval = Math.Max(p_intDelay, 1) + 500;
            // The first tick closes the note and disposes the timer, so each note fires only once.
            tmr.Tick += (s, e) => { tmr.Dispose(); frm.Close(); frm.Dispose(); };
            frm.Show();
            tmr.Start();
        }

        /// <summary>
        /// The note's size is set by its text; Warning and Error use a yellow background and all
        /// other icons a green one.
        /// </summary>
        private class frmTip : Form
        {
            private readonly Label m_lblText = new Label();

            public frmTip(string p_strText, TipIcon p_enmIcon)
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                BackColor = p_enmIcon == TipIcon.Warning || p_enmIcon == TipIcon.Error ? Color.FromArgb(255, 244, 214) : Color.FromArgb(226, 245, 226);
                // Ok and Success show a check mark, None shows no sign, and every other icon shows
                // a warning sign.
                string strSign = p_enmIcon == TipIcon.Ok || p_enmIcon == TipIcon.Success ? "✔ " : p_enmIcon == TipIcon.None ? "" : "⚠ ";
                m_lblText.AutoSize = true;
                m_lblText.Padding = new Padding(12, 10, 12, 10);
                m_lblText.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 11F);
                m_lblText.Text = strSign + p_strText;
                Controls.Add(m_lblText);
                // The window's client area is sized to the label's preferred size, padding
                // included.
                Size sz = m_lblText.GetPreferredSize(Size.Empty);
                ClientSize = sz;
            }

            /// <summary>
            /// Shown without activation, the note does not take focus from the form the user is
            /// typing in.
            /// </summary>
            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }
        }
    }
}
