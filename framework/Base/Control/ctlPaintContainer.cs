using System.Windows.Forms;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A report's picture area: a picture with what was drawn on it.
    /// </summary>
    public class ctlPaintContainer : Panel
    {
        /// <summary>
        /// Clears what was drawn; with p_blnClearImage the picture as well.
        /// </summary>
        public void m_mthClear(bool p_blnClearImage)
        {
            if (p_blnClearImage)
            {
                BackgroundImage = null;
            }
            Controls.Clear();
            Invalidate();
        }
    }
}
