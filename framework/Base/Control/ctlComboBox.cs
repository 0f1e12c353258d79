using System.Windows.Forms;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A report's combo box.
    /// </summary>
    public class ctlComboBox : ComboBox
    {
    }
}
