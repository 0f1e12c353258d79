/*
 * Plain data types for ultrasound report images and their lesions, plus a comparer that orders
 * images by grade. ImageInfo carries an image's file names, grade, side flags and lesion lists,
 * and ReportInfo groups images for a report. ImageSort1 lets a list of ImageInfo be sorted by
 * ImageBIRADS.
 */
using System.Collections.Generic;
namespace jalmeBex.Ris.Opr.US_AI.Gui.Controller {
    /// <summary>
    /// Sorts in ascending order, so a lower ImageBIRADS comes first; equal grades return 0, and
    /// List.Sort does not keep their original order.
    /// </summary>
    public class ImageSort1 : IComparer<ImageInfo> {
        public int Compare(ImageInfo x, ImageInfo y) {
            return x.ImageBIRADS > y.ImageBIRADS ? 1
               : x.ImageBIRADS < y.ImageBIRADS ? -1 : 0;
        }
    }

    public class LesionInfo {
        public LesionType LesionType { get; set; }
        public string ImageName { get; set; }
        /// <summary>
        /// Computed on each read from Width and Height, so it follows later changes to them; e.g. 4
        /// by 2.5 gives 10.
        /// </summary>
        public double Area { get { return Width * Height; } }
        public double Width { get; set; }
        public double Height { get; set; }
        public double LocationX { get; set; }
        public double LocationY { get; set; }

    }

    public class ImageInfo {
        public string UTC { get; set; }
        public string GroupName { get; set; }

        public string PrimaryImageName { get; set; }
        public string LabelledImageName { get; set; }
        public string TrackedImageName { get; set; }
        public string ClockImageName { get; set; }
        public BIRADS ImageBIRADS { get; set; }
        public bool IsLeftBreast { get; set; }
        public bool IsRightBreast { get; set; }
        /// <summary>
        /// The three lists start empty, so a new object can take lesions without any setup.
        /// </summary>
        public List<LesionInfo> Lesions { get; set; } = new List<LesionInfo>();
        public List<LesionInfo> LeftLesions { get; set; } = new List<LesionInfo>();
        public List<LesionInfo> RightLesions { get; set; } = new List<LesionInfo>();
    }

    public class ReportInfo {
        public string ReportID { get; set; }
        /// <summary>
        /// Unlike ImageInfo's lists, these two start as null until assigned.
        /// </summary>
        public List<ImageInfo> AllImages { get; set; }
        public List<ImageInfo> ReportImages { get; set; }
    }
}
