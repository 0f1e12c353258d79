using System;
using System.Drawing;

namespace jalmeBex.Base.ValueObject
{
    /// <summary>
    /// A picture to print with its size, or the picture of a report's picture box as bytes.
    /// </summary>
    [Serializable]
    public class clsPictureBoxValue
    {
        public Image m_imgBack;
        public Image m_imgFront;
        public int intWidth;
        public int intHeight;
        public int intImgID;
        public byte[] m_bytImage;
        public string m_strRecordID;
    }
}
