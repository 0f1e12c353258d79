/*
 * Paints the tab headers by hand. The constructor turns on owner drawing, so OnDrawItem runs once
 * for each header. Each header gets the selected or unselected back colour, and the selected one
 * is underlined. The header text is centred, and the empty strip right of the headers is filled
 * while header 0 is drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A tab control that paints its own tab headers: selected and unselected colours, a line
    /// under the selected tab and the background colour behind the headers.
    /// </summary>
    public class ctlTabControls : TabControl
    {
        public Color BackBolor { get; set; } = SystemColors.Control;
        public Color LineColor { get; set; } = SystemColors.Highlight;
        public Color SelectItemBackColor { get; set; } = SystemColors.Window;
        public Color SelectItemFontColor { get; set; } = SystemColors.ControlText;
        public Color UnSelectItemBackColor { get; set; } = SystemColors.Control;
        public Color UnSelectItemFontColor { get; set; } = SystemColors.ControlText;

        public ctlTabControls()
        {
            // Without OwnerDrawFixed, the TabControl never calls OnDrawItem, and none of the
            // colour properties would show.
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // GetTabRect and TabPages[e.Index] would throw for an index outside the pages, so such
            // a call paints nothing.
            if (e.Index < 0 || e.Index >= TabPages.Count) return;
            Rectangle rect = GetTabRect(e.Index);
            if (e.Index == 0)
            {
                // Only the strip beside the last header: the headers may be drawn in any order.
                Rectangle rectLast = GetTabRect(TabPages.Count - 1);
                using (SolidBrush brBack = new SolidBrush(BackBolor))
                {
                    // The strip runs from the last header's right edge to the control's width and
                    // is as tall as header 0. For example, Width 400 with the last header ending
                    // at 250 fills a 150-pixel strip. It is filled only while header 0 is drawn,
                    // so once per paint.
                    e.Graphics.FillRectangle(brBack, new Rectangle(rectLast.Right, 0, Width - rectLast.Right, rect.Bottom));
                }
            }
            bool blnSelected = e.Index == SelectedIndex;
            using (SolidBrush brItem = new SolidBrush(blnSelected ? SelectItemBackColor : UnSelectItemBackColor))
            {
                e.Graphics.FillRectangle(brItem, rect);
            }
            if (blnSelected)
            {
                using (Pen pen = new Pen(LineColor, 2))
                {
                    // The 2-pixel pen centred on Bottom - 1 covers the header's bottom edge.
                    e.Graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
                }
            }
            // Text too long for the header is cut with an ellipsis.
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, rect,
                blnSelected ? SelectItemFontColor : UnSelectItemFontColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            // Called after the painting, so DrawItem handlers draw over this header.
            base.OnDrawItem(e);
        }
    }
}
