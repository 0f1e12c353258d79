using System.Windows.Forms;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// The framework's message box: asks in front of the active form.
    /// </summary>
    public static class UCMessageBoxEx
    {
        public static DialogResult Show(string p_strText, string p_strCaption, MessageBoxButtons p_enmButtons)
        {
            return MessageBox.Show(Form.ActiveForm, p_strText, p_strCaption, p_enmButtons);
        }
    }
}
