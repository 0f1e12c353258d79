using System;
using System.Drawing;

namespace jalmeBex.Base.ValueObject
{
    /// <summary>
    /// A picture to print with its size.
    /// </summary>
    [Serializable]
    public class clsPictureBoxValue
    {
        public Image m_imgBack;
        public int intWidth;
        public int intHeight;
    }
}
