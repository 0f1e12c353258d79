using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// The report search window of the workstation; the workstation holds it and disposes of it
    /// when it closes.
    /// </summary>
    public class frmBultraSoundFind_AI : Form
    {
        public frmBultraSoundFind_AI()
        {
            Text = "查询";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
