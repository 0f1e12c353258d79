using System;
using System.Runtime.InteropServices;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// A rectangle in image pixels, laid out as the analysis libraries write it: x, y, w, h.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        public int x;
        public int y;
        public int w;
        public int h;
    }
}
