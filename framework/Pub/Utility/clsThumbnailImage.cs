using System.Drawing;
using System.Drawing.Drawing2D;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Makes thumbnails of image files.
    /// </summary>
    public class clsThumbnailImage
    {
        /// <summary>
        /// A p_intWidth x p_intHeight thumbnail of the file: mode "Cut" cuts the middle of the picture to the
        /// thumbnail's proportions first, any other mode stretches the whole picture. Null when the file can't be read.
        /// </summary>
        public Image MakeThumbnail(string p_strImagePath, int p_intWidth, int p_intHeight, string p_strMode)
        {
            Image objSource;
            try
            {
                objSource = Image.FromFile(p_strImagePath);
            }
            catch (System.Exception ex)
            {
                new clsLogText().LogError(ex);
                return null;
            }
            using (objSource)
            {
                Rectangle rectSource = new Rectangle(0, 0, objSource.Width, objSource.Height);
                if (p_strMode == "Cut")
                {
                    if ((double)objSource.Width / objSource.Height > (double)p_intWidth / p_intHeight)
                    {
                        rectSource.Width = objSource.Height * p_intWidth / p_intHeight;
                        rectSource.X = (objSource.Width - rectSource.Width) / 2;
                    }
                    else
                    {
                        rectSource.Height = objSource.Width * p_intHeight / p_intWidth;
                        rectSource.Y = (objSource.Height - rectSource.Height) / 2;
                    }
                }
                Bitmap objThumb = new Bitmap(p_intWidth, p_intHeight);
                using (Graphics g = Graphics.FromImage(objThumb))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(objSource, new Rectangle(0, 0, p_intWidth, p_intHeight), rectSource, GraphicsUnit.Pixel);
                }
                return objThumb;
            }
        }
    }
}
