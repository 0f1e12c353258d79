/*
 * Stretches each image to fill the control regardless of its aspect ratio and paints through an
 * off-screen buffer, only in WM_PAINT.
 */
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 扩展图片控件：双缓冲的PictureBox，实时帧刷新时不闪烁
    /// </summary>
    public class clsUcl_PictureEx : PictureBox
    {
        public clsUcl_PictureEx()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.SizeMode = PictureBoxSizeMode.StretchImage;
        }
    }
}
