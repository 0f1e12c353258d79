using System.Windows.Forms;
using jalmeBex.Base.Gui;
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
    }
}
