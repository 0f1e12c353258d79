// Stand-in for the third-party JCS ToggleSwitch WinForms control, which no package registry
// serves: an on/off switch drawn as a rounded track with a knob and the on or off text; a
// click flips Checked. Only the members the workstation calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JCS
{
    public class ToggleSwitch : Control
    {
        public enum ToggleSwitchStyle
        {
            Iphone
        }

        private bool m_blnChecked;

        public ToggleSwitch()
        {
            DoubleBuffered = true;
            Size = new Size(60, 24);
            Cursor = Cursors.Hand;
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return m_blnChecked; }
            set
            {
                if (m_blnChecked == value) return;
                m_blnChecked = value;
                Invalidate();
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Style is stored but never read: OnPaint always draws the same look, whereas the JCS
        /// control changes its drawing with Style.
        /// </summary>
        public ToggleSwitchStyle Style { get; set; }
        public string OnText { get; set; } = "";
        public Font OnFont { get; set; }
        public Color OnForeColor { get; set; } = Color.Black;
        public string OffText { get; set; } = "";
        public Font OffFont { get; set; }
        public Color OffForeColor { get; set; } = Color.Black;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Enabled) Checked = !Checked;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Parent != null ? Parent.BackColor : BackColor);
            int d = Height - 1;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(0, 0, d, d, 90, 180);
                path.AddArc(Width - 1 - d, 0, d, d, 270, 180);
                path.CloseFigure();
                using (SolidBrush br = new SolidBrush(!Enabled ? Color.LightGray : m_blnChecked ? Color.FromArgb(76, 217, 100) : Color.FromArgb(230, 230, 230)))
                {
                    g.FillPath(br, path);
                }
                g.DrawPath(Pens.Gray, path);
            }
            Rectangle rectKnob = m_blnChecked ? new Rectangle(Width - 1 - d, 0, d, d) : new Rectangle(0, 0, d, d);
            g.FillEllipse(Brushes.White, rectKnob);
            g.DrawEllipse(Pens.Gray, rectKnob);
            Rectangle rectText = m_blnChecked ? new Rectangle(0, 0, Width - d, Height) : new Rectangle(d, 0, Width - d, Height);
            TextRenderer.DrawText(g, m_blnChecked ? OnText : OffText, (m_blnChecked ? OnFont : OffFont) ?? Font, rectText,
                m_blnChecked ? OnForeColor : OffForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
