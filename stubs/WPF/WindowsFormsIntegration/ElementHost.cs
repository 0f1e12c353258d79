// Stand-in for WPF's System.Windows.Forms.Integration.ElementHost (WindowsFormsIntegration; Mono has no WPF):
// a WinForms control holding its WPF child. It renders no WPF; it draws the sliders found in the child as plain
// tracks with a thumb at each value, and a click moves the nearest thumb there (setting the slider's Value).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls.Primitives;

namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
        private UIElement m_objChild;

        public ElementHost()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public UIElement Child
        {
            get { return m_objChild; }
            set { m_objChild = value; Invalidate(); }
        }

        private static void m_mthFindRanges(object p_objElement, List<RangeBase> p_lstRanges)
        {
            if (p_objElement is RangeBase) p_lstRanges.Add((RangeBase)p_objElement);
            else if (p_objElement is Controls.ContentControl) m_mthFindRanges(((Controls.ContentControl)p_objElement).Content, p_lstRanges);
            else if (p_objElement is Controls.Panel)
                foreach (object objChild in ((Controls.Panel)p_objElement).Children) m_mthFindRanges(objChild, p_lstRanges);
        }

        private List<RangeBase> m_lstRanges()
        {
            List<RangeBase> lstRanges = new List<RangeBase>();
            m_mthFindRanges(m_objChild, lstRanges);
            return lstRanges;
        }

        private int m_intX(RangeBase p_objRange)
        {
            double dblSpan = p_objRange.Maximum - p_objRange.Minimum;
            double dblPart = dblSpan > 0 ? (p_objRange.Value - p_objRange.Minimum) / dblSpan : 0;
            return 6 + (int)Math.Round(dblPart * (Width - 12));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int intY = Height / 2;
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, 6, intY - 2, Math.Max(0, Width - 12), 4);
            foreach (RangeBase objRange in m_lstRanges())
                e.Graphics.FillRectangle(Enabled ? SystemBrushes.Highlight : SystemBrushes.GrayText, m_intX(objRange) - 4, intY - 9, 8, 18);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            RangeBase objNearest = null;
            foreach (RangeBase objRange in m_lstRanges())
                if (objNearest == null || Math.Abs(m_intX(objRange) - e.X) < Math.Abs(m_intX(objNearest) - e.X)
                    || (m_intX(objRange) == m_intX(objNearest) && e.X > m_intX(objRange)))
                    objNearest = objRange;
            if (objNearest == null || Width <= 12) return;
            double dblPart = Math.Min(Math.Max((e.X - 6) / (double)(Width - 12), 0), 1);
            // The value jumps straight to the clicked point and is rounded to a whole number. A
            // WPF Slider hosted for real moves by LargeChange on a track click unless
            // IsMoveToPointEnabled is set, and rounds only when snapping to ticks.
            objNearest.Value = Math.Round(objNearest.Minimum + dblPart * (objNearest.Maximum - objNearest.Minimum));
            Invalidate();
        }
    }
}
