using System;
using System.Runtime.InteropServices;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// An image buffer shared with the device and analysis libraries: pData points at nHeight
    /// rows of nWidth * nChannels bytes (BGR for 3 channels), owned by the library that filled it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CImage
    {
        public IntPtr pData;
        public int nWidth;
        public int nHeight;
        public int nChannels;
    }
}
