using System.Collections.Generic;

namespace jalmeBex.Ris.Opr.US_AI.Gui.Controller
{
    /// <summary>
    /// Orders images by their biggest lesion, largest first.
    /// </summary>
    public class LesionSizeSorter : IComparer<ImageWorstLesion>
    {
        public int Compare(ImageWorstLesion x, ImageWorstLesion y)
        {
            return (y == null ? 0 : y.LesionBiggestSize).CompareTo(x == null ? 0 : x.LesionBiggestSize);
        }
    }
}
