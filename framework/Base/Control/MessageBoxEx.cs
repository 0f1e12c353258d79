using System.Windows.Forms;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// Message box with a title and an optional second line shown under the text.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string p_strText, string p_strCaption)
        {
            return Show(p_strText, p_strCaption, "", MessageBoxButtons.OK);
        }

        public static DialogResult Show(string p_strText, string p_strCaption, string p_strDetail, MessageBoxButtons p_enmButtons)
        {
            string strText = string.IsNullOrEmpty(p_strDetail) ? p_strText : p_strText + "\r\n" + p_strDetail;
            return MessageBox.Show(Form.ActiveForm, strText, p_strCaption, p_enmButtons);
        }
    }
}
