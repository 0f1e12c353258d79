using System.Windows.Forms;
using System.Xml.Linq;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A report's rich text box; its XML text is the text in a RichText element.
    /// </summary>
    public class ctlRichTextBox : RichTextBox
    {
        public void m_mthClearText()
        {
            Clear();
        }

        public string m_strGetXmlText()
        {
            return new XElement("RichText", Text).ToString();
        }

        public void m_mthSetNewText(string p_strText, string p_strXml)
        {
            Text = p_strText;
        }
    }
}
