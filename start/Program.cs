using System;
using System.Windows.Forms;

namespace jalmeBex.Ris.Start
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // As Windows Forms does on Windows: an error a window's handler doesn't catch is shown
            // and the program goes on (Mono would end it).
            Application.ThreadException += (s, e) =>
            {
                new jalmeBex.Pub.Utility.clsLogText().LogError(e.Exception);
                MessageBox.Show(e.Exception.Message, "错误");
            };
            string strError;
            if (!clsSignIn.m_blnSignIn(System.Configuration.ConfigurationManager.AppSettings["EmpNo"], System.Configuration.ConfigurationManager.AppSettings["HospitalID"], out strError))
            {
                MessageBox.Show(strError, "登录");
                return 1;
            }
            frmMain frm = new frmMain();
            if (args.Length > 0)
            {
                frm.Shown += (s, e) => frm.m_mthOpen(args[0]);
            }
            Application.Run(frm);
            return 0;
        }
    }
}
