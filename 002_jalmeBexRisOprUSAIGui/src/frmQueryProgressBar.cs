/*
 * A fixed tool window centred on screen that shows a job's progress as a title, a caption line and
 * a text line; m_mthShowWindow fills and shows it, and m_mthSetContent updates it later.
 */
using System.Windows.Forms;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// A small window that tells how a long job (the image upload) goes: a title and a line of text.
    /// </summary>
    public class frmQueryProgressBar : Form
    {
        private readonly Label m_lblCaption = new Label();
        private readonly Label m_lblText = new Label();

        public frmQueryProgressBar()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(360, 80);
            // The caption sits at the top and the text below it at y 40, both inside the
            // 80-pixel-high client area.
            m_lblCaption.SetBounds(10, 10, 340, 24);
            m_lblText.SetBounds(10, 40, 340, 30);
            Controls.Add(m_lblCaption);
            Controls.Add(m_lblText);
        }

        public void m_mthShowWindow(string p_strTitle, string p_strText)
        {
            // The caption starts empty until a later m_mthSetContent call fills it.
            m_mthSetContent(p_strTitle, "", p_strText);
            Show();
        }

        public void m_mthSetContent(string p_strTitle, string p_strCaption, string p_strText)
        {
            Text = p_strTitle;
            m_lblCaption.Text = p_strCaption;
            m_lblText.Text = p_strText;
            // Processes pending window messages so the new text paints while the caller's long job
            // still holds the UI thread.
            Application.DoEvents();
        }
    }
}
