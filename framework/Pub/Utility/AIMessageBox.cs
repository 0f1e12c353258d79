/*
 * Shows a fixed-size dialog with a message label and an OK button; m_mthSetMessage sets the text
 * before the caller shows the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// The workstation's notice box: a message of several lines and an OK button.
    /// </summary>
    public class AIMessageBox : Form
    {
        private readonly Label m_lblMessage = new Label();
        private readonly Button m_btnOk = new Button();

        public AIMessageBox()
        {
            Text = "温馨提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 200);
            // The label has a fixed 420×120 area, so long text that does not fit there is not
            // shown.
            m_lblMessage.SetBounds(20, 20, 420, 120);
            m_lblMessage.Font = new Font(Font.FontFamily, 10.5F);
            m_btnOk.Text = "确定";
            m_btnOk.SetBounds(180, 152, 100, 32);
            // Clicking OK closes a modal dialog with DialogResult.OK.
            m_btnOk.DialogResult = DialogResult.OK;
            Controls.Add(m_lblMessage);
            Controls.Add(m_btnOk);
            // Enter presses OK.
            AcceptButton = m_btnOk;
        }

        public void m_mthSetMessage(string p_strMessage)
        {
            m_lblMessage.Text = p_strMessage;
        }
    }
}
