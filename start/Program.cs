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
