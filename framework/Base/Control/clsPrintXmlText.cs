using System.Drawing;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// Prints a report text into a box, wrapping it at the box's width, character by character
    /// as Chinese text wraps, with the first row indented by m_intRowIndent. The XML form of a
    /// text (its revision marks) may be handed in; the plain text is what is printed.
    /// </summary>
    public class clsPrintXmlText
    {
        private readonly Font m_fntText;
        private readonly Color m_clrText;
        private readonly string m_strText;
        private readonly string m_strXml;
        public int m_intRowIndent = 0;

        public clsPrintXmlText(Font p_fntText, Color p_clrText, string p_strText, string p_strXml)
        {
            m_fntText = p_fntText;
            m_clrText = p_clrText;
            m_strText = p_strText ?? "";
            m_strXml = p_strXml ?? "";
        }

        /// <summary>
        /// Paints from the box's top left downwards; p_blnIndentFirstRow indents the first row.
        /// Rows below the box are painted too (the caller measured the height).
        /// </summary>
        public void m_mthToPaint(Graphics p_g, Rectangle p_rect, bool p_blnIndentFirstRow)
        {
            float fltY = p_rect.Top;
            float fltLineHeight = m_fntText.GetHeight(p_g);
            bool blnFirst = true;
            using (SolidBrush br = new SolidBrush(m_clrText))
            using (StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                foreach (string strPara in m_strText.Replace("\r\n", "\n").Split('\n'))
                {
                    string strRest = strPara;
                    do
                    {
                        float fltIndent = blnFirst && p_blnIndentFirstRow ? m_intRowIndent : 0;
                        float fltWidth = p_rect.Width - fltIndent;
                        int intCount = strRest.Length;
                        while (intCount > 1 && p_g.MeasureString(strRest.Substring(0, intCount), m_fntText, int.MaxValue, sf).Width > fltWidth) intCount--;
                        p_g.DrawString(strRest.Substring(0, intCount), m_fntText, br, p_rect.Left + fltIndent, fltY, sf);
                        strRest = strRest.Substring(intCount);
                        fltY += fltLineHeight;
                        blnFirst = false;
                    } while (strRest.Length > 0);
                }
            }
        }
    }
}
