using System.Windows.Forms;
using System.Xml.Linq;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A report's rich text box; its XML text keeps the formatting (the RTF) beside the plain text.
    /// </summary>
    public class ctlRichTextBox : RichTextBox
    {
        public void m_mthClearText()
        {
            Clear();
        }

        public string m_strGetXmlText()
        {
            return new XElement("RichText", Rtf).ToString();
        }

        /// <summary>
        /// Shows the formatted text of the XML when it has any, else the plain text.
        /// </summary>
        public void m_mthSetNewText(string p_strText, string p_strXml)
        {
            string strRtf = null;
            try
            {
                strRtf = string.IsNullOrWhiteSpace(p_strXml) ? null : XElement.Parse(p_strXml).Value;
            }
            catch (System.Xml.XmlException)
            {
            }
            if (string.IsNullOrEmpty(strRtf))
            {
                Text = p_strText;
            }
            else
            {
                Rtf = strRtf;
            }
        }
    }
}
