using System.Drawing;
using System.Drawing.Drawing2D;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Scales a picture to a given size for printing.
    /// </summary>
    public static class clsResizeImage
    {
        /// <summary>A new bitmap of p_intWidth x p_intHeight holding the whole picture.</summary>
        public static Image Apply(Bitmap p_bmpSource, int p_intWidth, int p_intHeight)
        {
            Bitmap bmp = new Bitmap(p_intWidth, p_intHeight);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(p_bmpSource, 0, 0, p_intWidth, p_intHeight);
            }
            return bmp;
        }
    }
}
