using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// The window that picks one title for a group of Doppler images; the workstation only
    /// keeps a reference to it.
    /// </summary>
    public class frmSelectedTitle : Form
    {
        public frmSelectedTitle()
        {
            Text = "选择标题";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
