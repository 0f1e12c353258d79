// Stand-in for Emgu.CV's Mat (the library is not served here): a matrix over a caller's pixel
// buffer, and its copy as a Bitmap. Only the members part 001 calls.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Emgu.CV.CvEnum
{
    public enum DepthType
    {
        Default = -1,
        Cv8U = 0,
    }
}

namespace Emgu.CV
{
    public class Mat : IDisposable
    {
        private IntPtr m_ptrData;
        private readonly int m_intRows, m_intCols, m_intChannels, m_intStep;

        /// <summary>
        /// Wraps rows x cols pixels of 8-bit channels at data, step bytes a row; nothing is copied.
        /// </summary>
        public Mat(int rows, int cols, CvEnum.DepthType type, int channels, IntPtr data, int step)
        {
            if (type != CvEnum.DepthType.Cv8U) throw new NotSupportedException("only 8-bit channels");
            if (channels != 1 && channels != 3 && channels != 4) throw new NotSupportedException("1, 3 or 4 channels");
            m_intRows = rows; m_intCols = cols; m_intChannels = channels; m_intStep = step; m_ptrData = data;
        }

        /// <summary>
        /// A copy of the pixels as a Bitmap (BGR, BGRA or grey as 24-bit).
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                if (m_ptrData == IntPtr.Zero) throw new ObjectDisposedException("Mat");
                PixelFormat fmt = m_intChannels == 4 ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
                Bitmap bmp = new Bitmap(m_intCols, m_intRows, fmt);
                BitmapData bd = bmp.LockBits(new Rectangle(0, 0, m_intCols, m_intRows), ImageLockMode.WriteOnly, fmt);
                try
                {
                    byte[] src = new byte[m_intCols * m_intChannels];
                    byte[] dst = new byte[bd.Stride];
                    for (int y = 0; y < m_intRows; y++)
                    {
                        Marshal.Copy(m_ptrData + y * m_intStep, src, 0, src.Length);
                        if (m_intChannels == 1)
                            for (int x = 0; x < m_intCols; x++) dst[x * 3] = dst[x * 3 + 1] = dst[x * 3 + 2] = src[x];
                        else
                            Buffer.BlockCopy(src, 0, dst, 0, src.Length);
                        Marshal.Copy(dst, 0, bd.Scan0 + y * bd.Stride, bd.Stride);
                    }
                }
                finally
                {
                    bmp.UnlockBits(bd);
                }
                return bmp;
            }
        }

        public void Dispose()
        {
            m_ptrData = IntPtr.Zero;
        }
    }
}
