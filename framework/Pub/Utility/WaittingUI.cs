using System;
using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Shows "please wait" with a text while a piece of work runs, and returns when the work has
    /// finished. The work runs on the caller's (UI) thread, so it may touch the controls.
    /// </summary>
    public static class WaittingUI
    {
        public static void WaittingForWork(string p_strText, Action<object> p_objWork, object p_objState = null)
        {
            Form frmOwner = Form.ActiveForm;
            using (Form frm = new Form())
            {
                frm.FormBorderStyle = FormBorderStyle.FixedSingle;
                frm.ControlBox = false;
                frm.ShowInTaskbar = false;
                frm.TopMost = true;
                frm.Text = "请稍候";
                frm.StartPosition = frmOwner == null ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
                frm.ClientSize = new Size(360, 80);
                if (frmOwner != null)
                {
                    frm.Location = new Point(frmOwner.Left + (frmOwner.Width - frm.Width) / 2, frmOwner.Top + (frmOwner.Height - frm.Height) / 2);
                }
                Label lbl = new Label();
                lbl.Dock = DockStyle.Fill;
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.Text = p_strText;
                frm.Controls.Add(lbl);
                Cursor objOldCursor = Cursor.Current;
                try
                {
                    frm.Show();
                    frm.Refresh();
                    Cursor.Current = Cursors.WaitCursor;
                    p_objWork(p_objState);
                }
                finally
                {
                    Cursor.Current = objOldCursor;
                    frm.Close();
                }
            }
        }
    }
}
