/*
 * Groups ultrasound images by the BI-RADS grade of their lesions and by breast side. SortBIRADS
 * pairs each file name with its lesion string and feeds every parsed lesion of an image to the
 * static LesionsBIRADS scorer. It then reads back that image's grade, worst type and worst size,
 * and these reads also reset the scorer for the next image. The result goes into one of twelve
 * sets, chosen by grade 2 to 5 and by whether the name marks left, right or neither. The three
 * grade properties report the highest non-empty grade per group, and Refresh empties all sets,
 * which otherwise keep growing across sorts.
 */
using System.Collections.Generic;
namespace jalmeBex.Ris.Opr.US_AI.Gui.Controller {
    #region class BIRADSController
    /// <summary>
    /// Sorting must not overlap between instances or threads, because the scorer keeps its running
    /// totals in static fields.
    /// </summary>
    public class BIRADSController {
        /// <summary>
        /// Each set holds images whose grade equals the number in its name. ImageWorstLesion does
        /// not override equality, so sets compare by reference and the same image sorted twice
        /// appears twice.
        /// </summary>
        public HashSet<ImageWorstLesion> rightBIRADS2 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> rightBIRADS3 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> rightBIRADS4 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> rightBIRADS5 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> leftBIRADS2 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> leftBIRADS3 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> leftBIRADS4 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> leftBIRADS5 = new HashSet<ImageWorstLesion>();
        /// <summary>
        /// The old sets take images whose file name contains neither '.L.' nor '.R.'.
        /// </summary>
        public HashSet<ImageWorstLesion> oldBIRADS2 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> oldBIRADS3 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> oldBIRADS4 = new HashSet<ImageWorstLesion>();
        public HashSet<ImageWorstLesion> oldBIRADS5 = new HashSet<ImageWorstLesion>();

        /// <summary>
        /// Checks from grade 5 downward and returns the first grade that has any image, so one
        /// grade-5 image gives 5 whatever else is stored; with all four sets empty it returns 1.
        /// </summary>
        public  int LeftBIRADS
        { get { return leftBIRADS5.Count > 0 ? 5: leftBIRADS4.Count > 0 ? 4 : leftBIRADS3.Count>0?3: leftBIRADS2.Count>0?2:1; } }
        public  int RightBIRADS
        { get { return rightBIRADS5.Count > 0 ? 5: rightBIRADS4.Count > 0 ? 4 : rightBIRADS3.Count > 0 ? 3 : rightBIRADS2.Count > 0 ? 2 : 1; } }
        public int OldBIRADS
        { get { return oldBIRADS5.Count > 0 ? 5 : oldBIRADS4.Count > 0 ? 4 : oldBIRADS3.Count > 0 ? 3 : oldBIRADS2.Count > 0 ? 2 : 1; } }

        public void SortBIRADS(List<string> lesions,List<string> fileNames, double ultraSoundPixelToMilliMeter)
        {
            Dictionary<string, string> imageName_Lesions = new Dictionary<string, string>();
            // Stops at the shorter list, so extra entries in either list are dropped; a repeated
            // file name keeps only its last lesion string.
            for (int i = 0; i < lesions.Count && i < fileNames.Count; i++)
            {
                imageName_Lesions[fileNames[i]] = lesions[i];
            }

            foreach (var item in imageName_Lesions)
            {
                var key = item.Key;
                // A name containing both markers counts as left, because the left test comes first
                // in the branches below.
                bool isLeft = key.Contains(".L.");
                bool isRight = key.Contains(".R.");
                // Lesions are separated by ';' and a lesion's fields by single spaces, e.g.
                // 'CLS_CT 0 0 60 55' is a subcategory code followed by four numbers.
                string[] lesionItem = item.Value.Split(';');
                int bi = 0;

                foreach (var itemLesion in lesionItem)
                {
                    // Blank entries, such as the empty piece after a trailing ';', are skipped.
                    if (string.IsNullOrWhiteSpace(itemLesion)) continue;
                    string[] lesions1 = itemLesion.Split(' ');
                    double lesion2, lesion3, lesion4, lesion5;
                    // Entries with fewer than five fields, or whose fields 1 to 4 fail to parse in
                    // the current culture, are skipped without touching the scorer; fields 1 and 2
                    // only gate the entry.
                    if (lesions1.Length < 5) continue;
                    if (!double.TryParse(lesions1[1], out lesion2)) continue;
                    if (!double.TryParse(lesions1[2], out lesion3)) continue;
                    if (!double.TryParse(lesions1[3], out lesion4)) continue;
                    if (!double.TryParse(lesions1[4], out lesion5)) continue;

                    // Fields 3 and 4 are divided by the scale and passed as width and height; e.g.
                    // 60 and 55 with a scale of 10 give 6 by 5.5, which the size rules treat as a
                    // middle lesion.
                    LesionsBIRADS.CalculateBIRADS(lesion4 / ultraSoundPixelToMilliMeter, lesion5 / ultraSoundPixelToMilliMeter, lesions1[0]);
                }
                // Each of these three reads clears its own part of the scorer, so all three must
                // run once per image before the next image is scored. An image with no valid
                // lesion gets grade 0, type CLS_NO and size 0.
                bi=LesionsBIRADS.GetBIRADS();
                var type = LesionsBIRADS.GetWorstType();
                var size = LesionsBIRADS.GetWorstSize();

                ImageWorstLesion imageLesion = new ImageWorstLesion()
                {
                    ImageName = key,
                    LesionBiggestSize = size,
                    LesionWorstType = type,
                    BIRADS = bi
                };

                // Grades 0 and 1 match no branch, so such images go into no set.
                if (bi == 2)
                {
                    if (isLeft)
                    {
                        leftBIRADS2.Add( imageLesion);
                    }
                    else if (isRight)
                    {
                        rightBIRADS2.Add(imageLesion);
                    }
                    else
                    {
                        oldBIRADS2.Add(imageLesion);
                    }
                }
                if (bi==3)
                {
                    if (isLeft)
                    {
                        leftBIRADS3.Add(imageLesion);
                    }
                    else if (isRight)
                    {
                        rightBIRADS3.Add(imageLesion);
                    }
                    else
                    {
                        oldBIRADS3.Add(imageLesion);
                    }
                }
                if (bi == 4)
                {
                    if (isLeft)
                    {
                        leftBIRADS4.Add(imageLesion);
                    }
                    else if (isRight)
                    {
                        rightBIRADS4.Add(imageLesion);
                    }
                    else
                    {
                        oldBIRADS4.Add(imageLesion);
                    }
                }
                if (bi == 5)
                {
                    if (isLeft)
                    {
                        leftBIRADS5.Add(imageLesion);
                    }
                    else if (isRight)
                    {
                        rightBIRADS5.Add(imageLesion);
                    }
                    else
                    {
                        oldBIRADS5.Add(imageLesion);
                    }
                }
            }
        }
        /// <summary>
        /// Clears all twelve sets; the scorer's static totals are left alone here because
        /// SortBIRADS already resets them per image.
        /// </summary>
        public void Refresh()
        {
            rightBIRADS2.Clear();
            rightBIRADS3.Clear();
            rightBIRADS4.Clear();
            rightBIRADS5.Clear();

            leftBIRADS2.Clear();
            leftBIRADS3.Clear();
            leftBIRADS4.Clear();
            leftBIRADS5.Clear();

            oldBIRADS2.Clear();
            oldBIRADS3.Clear();
            oldBIRADS4.Clear();
            oldBIRADS5.Clear();
        }
    }
    /// <summary>
    /// Per-image summary; LesionBiggestSize is width times height in the scaled unit, taken from
    /// the worst type group.
    /// </summary>
    public class ImageWorstLesion
    {
        public string ImageName { get; set;}
        public string LesionWorstType { get; set; }
        public double LesionBiggestSize { get; set; }
        public int BIRADS { get; set; }
    }
    #endregion
}
