using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A report's rich text box; its XML text is the text in a RichText element.
    /// </summary>
    public class ctlRichTextBox : RichTextBox
    {
        /// <summary>Colour of text that carries no mark.</summary>
        public Color m_clrDefaultForeColor = SystemColors.WindowText;
        public Color m_ClrOldPartInsertText { get; set; } = Color.Black;
        /// <summary>Colour of the double-strike deletion mark.</summary>
        public Color m_ClrDST { get; set; } = Color.Red;
        /// <summary>The deletion mark underlines as well as strikes through.</summary>
        public bool m_BlnUnderLineDST { get; set; }
        public bool m_BlnIgnoreUserInfo { get; set; }
        public bool m_BlnPartControl { get; set; }
        public int m_IntCanModifyTime { get; set; }
        public int m_IntPartControlLength { get; set; }
        public int m_IntPartControlStartIndex { get; set; }
        public string m_StrUserID { get; set; } = "";
        public string m_StrUserName { get; set; } = "";

        public bool m_BlnReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        /// <summary>
        /// Marks the selection as deleted (struck through in m_ClrDST, underlined too when
        /// m_BlnUnderLineDST), or takes the mark off again.
        /// </summary>
        public void m_mthSelectionDoubleStrikeThough(bool p_blnMark)
        {
            Font fnt = SelectionFont ?? Font;
            FontStyle enmStyle = fnt.Style & ~(FontStyle.Strikeout | FontStyle.Underline);
            if (p_blnMark) enmStyle |= FontStyle.Strikeout | (m_BlnUnderLineDST ? FontStyle.Underline : FontStyle.Regular);
            SelectionFont = new Font(fnt, enmStyle);
            SelectionColor = p_blnMark ? m_ClrDST : m_clrDefaultForeColor;
        }

        /// <summary>Sets the selection as superscript (0) or subscript (1), in a smaller size.</summary>
        public void m_mthSetSelectionScript(int p_intDirection)
        {
            Font fnt = SelectionFont ?? Font;
            int intOffset = Math.Max(1, Font.Height / 3);
            SelectionFont = new Font(fnt.FontFamily, Font.Size * 2 / 3, fnt.Style);
            SelectionCharOffset = p_intDirection == 0 ? intOffset : -intOffset;
        }

        /// <summary>Puts super- or subscript selection back on the line, in the box's size.</summary>
        public void m_mthUndoSuperSubScript()
        {
            Font fnt = SelectionFont ?? Font;
            SelectionCharOffset = 0;
            SelectionFont = new Font(fnt.FontFamily, Font.Size, fnt.Style);
        }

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
