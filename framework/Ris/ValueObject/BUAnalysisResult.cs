using System;
using System.Runtime.InteropServices;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// One frame's analysis result as the analysis libraries fill it: the valid (crop) region of
    /// the frame, then up to MaxLessions lesion rectangles with their classes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct BUAnalysisResult
    {
        public const int MaxLessions = 32;

        public Rect rCropRect;
        public int nLessionsCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxLessions)]
        public Rect[] LessionRects;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxLessions)]
        public LessionType[] LessionTypes;
        public ImageSimilarity nSimilarity;
    }
}
