using System;
using System.Linq;
using System.Windows.Forms;
using jalmeBex.Base.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui;
using jalmeBex.Ris.Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalmeBex.Ris.Tests
{
    /// <summary>
    /// Signs in the seeded employee as the start does, and opens MDI children in a main window.
    /// The database is ris_test, made fresh from db/ by the test command.
    /// </summary>
    public static class clsTestSession
    {
        private static frmMain s_frmMain;

        public static frmMain Main
        {
            get
            {
                if (s_frmMain == null)
                {
                    string strError;
                    Assert.True(clsSignIn.m_blnSignIn("0001", "0001", out strError), strError);
                    s_frmMain = new frmMain();
                    s_frmMain.Show();
                }
                return s_frmMain;
            }
        }

        public static T Open<T>() where T : frmMDI_Child_Base
        {
            T frm = (T)Main.m_mthOpen(typeof(T).AssemblyQualifiedName);
            Application.DoEvents();
            return frm;
        }

        /// <summary>
        /// Finds a report by its card (查找) and opens it from the finished list, as a user does.
        /// </summary>
        public static void OpenReport(frmBultrasoundWorkStation_sz frm, string p_strCardID)
        {
            clsUi.Click(frm.m_btnFind);
            frm.frmFind.m_txtCardID.Text = p_strCardID;
            clsUi.Click(frm.frmFind.m_btnFind);
            Assert.NotEqual(IntPtr.Zero, frm.lsvFinishList.Handle);
            frm.lsvFinishList.Items.Cast<ListViewItem>().Single().Selected = true;
            frm.lsvFinishList_Click(null, EventArgs.Empty);
        }
    }
}
