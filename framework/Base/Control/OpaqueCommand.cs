using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A half-transparent layer with a line of text laid over a control while it works; one at
    /// a time.
    /// </summary>
    public static class OpaqueCommand
    {
        private static Label s_lblLayer;

        public static void ShowOpaqueLayer(System.Windows.Forms.Control p_ctlParent, string p_strText)
        {
            DisposeOpaqueLayer();
            if (p_ctlParent == null) return;
            s_lblLayer = new Label();
            s_lblLayer.BackColor = Color.FromArgb(160, 0, 0, 0);
            s_lblLayer.ForeColor = Color.White;
            s_lblLayer.Font = new Font(p_ctlParent.Font.FontFamily, 14F);
            s_lblLayer.TextAlign = ContentAlignment.MiddleCenter;
            s_lblLayer.Dock = DockStyle.Fill;
            s_lblLayer.Text = p_strText;
            p_ctlParent.Controls.Add(s_lblLayer);
            s_lblLayer.BringToFront();
            RefreshOpaqueLayer();
        }

        public static void ChangeShowText(string p_strText)
        {
            if (s_lblLayer == null || s_lblLayer.IsDisposed) return;
            if (s_lblLayer.InvokeRequired)
            {
                s_lblLayer.BeginInvoke(new System.Action<string>(ChangeShowText), p_strText);
                return;
            }
            s_lblLayer.Text = p_strText;
        }

        public static void RefreshOpaqueLayer()
        {
            if (s_lblLayer == null || s_lblLayer.IsDisposed) return;
            if (s_lblLayer.InvokeRequired)
            {
                s_lblLayer.BeginInvoke(new MethodInvoker(RefreshOpaqueLayer));
                return;
            }
            s_lblLayer.Refresh();
        }

        public static void DisposeOpaqueLayer()
        {
            Label lbl = s_lblLayer;
            s_lblLayer = null;
            if (lbl == null || lbl.IsDisposed) return;
            if (lbl.InvokeRequired)
            {
                lbl.BeginInvoke(new MethodInvoker(lbl.Dispose));
                return;
            }
            lbl.Dispose();
        }
    }
}
