// Stand-in for the OutlookBar control of the third-party WinForms "UtilityLibrary"
// (UtilityLibrary.WinControls), which no package registry serves: a stack of band headers, one
// band open at a time showing its child control. Only the members the workstation calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UtilityLibrary.WinControls
{
    public class OutlookBar : Control
    {
        private const int BandHeaderHeight = 28;
        private int m_intCurrentBand = -1;

        public OutlookBar()
        {
            Bands = new OutlookBarBandCollection(this);
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public OutlookBarBandCollection Bands { get; private set; }
        public int AnimationSpeed { get; set; }
        public Color LeftTopColor { get; set; } = SystemColors.ControlLight;
        public Color RightBottomColor { get; set; } = SystemColors.ControlDark;

        public event EventHandler CurrentBandChanged;

        public int GetCurrentBand()
        {
            return m_intCurrentBand;
        }

        public void SetCurrentBand(int p_intIndex)
        {
            if (p_intIndex < 0 || p_intIndex >= Bands.Count) return;
            bool blnChanged = p_intIndex != m_intCurrentBand;
            m_intCurrentBand = p_intIndex;
            m_mthLayoutBands();
            if (blnChanged && CurrentBandChanged != null) CurrentBandChanged(this, EventArgs.Empty);
        }

        private Rectangle m_rectHeader(int p_intIndex)
        {
            int y = p_intIndex <= m_intCurrentBand
                ? p_intIndex * BandHeaderHeight
                : Height - (Bands.Count - p_intIndex) * BandHeaderHeight;
            return new Rectangle(0, y, Width, BandHeaderHeight);
        }

        internal void m_mthLayoutBands()
        {
            for (int i = 0; i < Bands.Count; i++)
            {
                Control ctl = Bands[i].ChildControl;
                if (ctl == null) continue;
                if (ctl.Parent != this) ctl.Parent = this;
                ctl.Visible = i == m_intCurrentBand;
                if (i == m_intCurrentBand)
                {
                    int intTop = (i + 1) * BandHeaderHeight;
                    ctl.SetBounds(0, intTop, Width, Math.Max(0, Height - intTop - (Bands.Count - i - 1) * BandHeaderHeight));
                }
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            m_mthLayoutBands();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Bands.Count; i++)
            {
                Rectangle rect = m_rectHeader(i);
                if (rect.Width <= 0) continue;
                using (LinearGradientBrush br = new LinearGradientBrush(rect, LeftTopColor, RightBottomColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(br, rect);
                }
                e.Graphics.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                TextRenderer.DrawText(e.Graphics, Bands[i].Text, Bands[i].Font ?? Font, rect, i == m_intCurrentBand ? Bands[i].TextColor : ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < Bands.Count; i++)
            {
                if (m_rectHeader(i).Contains(e.Location))
                {
                    SetCurrentBand(i);
                    return;
                }
            }
        }
    }

    /// <summary>One band: a header text and the control shown while the band is open.</summary>
    public class OutlookBarBand : Control
    {
        public OutlookBarBand(string p_strText, Control p_ctlChild)
        {
            Text = p_strText;
            ChildControl = p_ctlChild;
        }

        public Control ChildControl { get; set; }
        public Color Background { get; set; }
        public Color TextColor { get; set; } = Color.Black;
    }

    public class OutlookBarBandCollection
    {
        private readonly List<OutlookBarBand> m_lstBands = new List<OutlookBarBand>();
        private readonly OutlookBar m_objOwner;

        internal OutlookBarBandCollection(OutlookBar p_objOwner)
        {
            m_objOwner = p_objOwner;
        }

        public int Count
        {
            get { return m_lstBands.Count; }
        }

        public OutlookBarBand this[int p_intIndex]
        {
            get { return m_lstBands[p_intIndex]; }
        }

        public void Add(OutlookBarBand p_objBand)
        {
            m_lstBands.Add(p_objBand);
            if (p_objBand.ChildControl != null) p_objBand.ChildControl.Visible = false;
            m_objOwner.m_mthLayoutBands();
        }
    }
}
