using System.Collections.Generic;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// Two image records are the same image when they name the same file.
    /// </summary>
    public class ImageInfoCompare : IEqualityComparer<clsRISImageInfo>
    {
        public bool Equals(clsRISImageInfo x, clsRISImageInfo y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return string.Equals(x.m_strFileName, y.m_strFileName);
        }

        public int GetHashCode(clsRISImageInfo obj)
        {
            return obj == null || obj.m_strFileName == null ? 0 : obj.m_strFileName.GetHashCode();
        }
    }
}
