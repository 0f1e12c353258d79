/*
 * Scores breast lesions one at a time and keeps running per-image results in static fields.
 * CalculateBIRADS maps a subcategory code to a calculator, keeps the highest grade returned,
 * counts the code and keeps the largest width times height per code. GetBIRADS, GetWorstType and
 * GetWorstSize then read those results, and each resets its own part. The cyst and benign tumor
 * calculators share size-bucket counters in SharedBreastLesionInfo, so a lesion's grade depends on
 * earlier lesions of the same image; GetBIRADS resets those counters. FullNameAttribute and
 * BIRADSHelper give Chinese and English display names for LesionType values through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace jalmeBex.Ris.Opr.US_AI.Gui.Controller
{
    public static class LesionsBIRADS
    {
        /// <summary>
        /// Several codes share one calculator instance; codes absent from this map produce no
        /// grade.
        /// </summary>
        private static Dictionary<string, ICanCalculateBIRADS> subCategoryCalculator = new Dictionary<string, ICanCalculateBIRADS>();
        /// <summary>
        /// Lesion count per code since the last GetWorstType.
        /// </summary>
        private static Dictionary<string, int> subCategorySet = new Dictionary<string, int>();
        /// <summary>
        /// Largest width times height per code since the last GetWorstSize; values start at 0, so
        /// any positive area replaces them.
        /// </summary>
        private static Dictionary<string, double> subCategorySizeDict = new Dictionary<string, double>();

        /// <summary>
        /// All three maps are filled here before any call, which lets GetWorstType and GetWorstSize
        /// index codes directly without a missing-key error.
        /// </summary>
        static LesionsBIRADS()
        {
            subCategoryCalculator["CLS_NO"] = new BreastFalsePositive();
            subCategoryCalculator["CLS_LG"] = new BreastLymphGland();
            subCategoryCalculator["CLS_HP"] = new BreastHyperplasia();
            subCategoryCalculator["CLS_YX"] = new BreastInflammatory();
            subCategoryCalculator["CLS_BT"] = new BreastBenignTumor();
            subCategoryCalculator["CLS_JJ"] = new BreastBenignTumor();
            subCategoryCalculator["CLS_XWXL"] = new BreastBenignTumor();
            subCategoryCalculator["CLS_CT"] = new BreastCyst();
            subCategoryCalculator["CLS_DGKZ"] = new BreastCyst();
            subCategoryCalculator["CLS_MT"] = new BreastMalignancyTumor();
            RefreshSubcategoryCount();
            RefreshSubcategorySize();
        }

        private static void RefreshSubcategoryCount()
        {
            subCategorySet["CLS_NO"] = 0;
            subCategorySet["CLS_LG"] = 0;
            subCategorySet["CLS_HP"] = 0;
            subCategorySet["CLS_BT"] = 0;
            subCategorySet["CLS_JJ"] = 0;
            subCategorySet["CLS_XWXL"] = 0;
            subCategorySet["CLS_CT"] = 0;
            subCategorySet["CLS_DGKZ"] = 0;
            subCategorySet["CLS_MT"] = 0;
            subCategorySet["CLS_YX"] = 0;
        }

        private static void RefreshSubcategorySize()
        {
            subCategorySizeDict["CLS_NO"] = 0;
            subCategorySizeDict["CLS_LG"] = 0;
            subCategorySizeDict["CLS_HP"] = 0;
            subCategorySizeDict["CLS_BT"] = 0;
            subCategorySizeDict["CLS_JJ"] = 0;
            subCategorySizeDict["CLS_XWXL"] = 0;
            subCategorySizeDict["CLS_CT"] = 0;
            subCategorySizeDict["CLS_DGKZ"] = 0;
            subCategorySizeDict["CLS_MT"] = 0;
            subCategorySizeDict["CLS_YX"] = 0;
        }

        public static void CalculateBIRADS(double width, double height, string subCategory)
        {
            ICanCalculateBIRADS subCategoryResult = null;

            // Any code beginning with CLS_NO, with or without a suffix, is folded into the plain
            // code before lookup.
            if (subCategory.StartsWith("CLS_NO")) { subCategory = "CLS_NO"; }

            // An unknown code is ignored entirely: it adds no grade, no count and no size.
            if (subCategoryCalculator.ContainsKey(subCategory))
                subCategoryResult = subCategoryCalculator[subCategory];

            if (subCategoryResult != null)
            {
                // The grade only rises within an image; e.g. lesions graded 2, 4 and then 3 leave
                // 4.
                int subBIRADS = subCategoryResult.GetBIRADS(width, height, subCategory);
                if (subBIRADS > _ResultBIRADS)
                {
                    _ResultBIRADS = subBIRADS;
                }
            }

            if (subCategorySet.ContainsKey(subCategory))
            {
                subCategorySet[subCategory]++;
            }

            double _v;
            if (subCategorySizeDict.TryGetValue(subCategory, out _v))
            {
                // The area uses the already scaled sides, e.g. 6 by 5.5 gives 33.
                double currentSize = width * height;
                if (_v < currentSize)
                {
                    subCategorySizeDict[subCategory] = currentSize;
                }

            }
        }

        /// <summary>
        /// 0 means no lesion has been graded since the last reset.
        /// </summary>
        private static int _ResultBIRADS = 0;
        /// <summary>
        /// Also resets the shared size-bucket counters, so the next image's cyst and benign tumor
        /// grades start from zero counts.
        /// </summary>
        public static int GetBIRADS()
        {
            SharedBreastLesionInfo.Initialize();
            int result = _ResultBIRADS;
            _ResultBIRADS = 0;
            return result;
        }

        private static string _type = "";
        private static double _size = 0;
        /// <summary>
        /// The first type found wins, so the order of precedence is MT, then BT, then CT, then LG.
        /// HP and YX never set a type and fall back to "CLS_NO".
        /// </summary>
        public static string GetWorstType()
        {
            string result = "";

            if (subCategorySet["CLS_MT"] > 0)
            { result = "CLS_MT"; }
            else if (subCategorySet["CLS_BT"] > 0 || subCategorySet["CLS_JJ"] > 0 || subCategorySet["CLS_XWXL"] > 0)
            { result = "CLS_BT"; }
            else if (subCategorySet["CLS_CT"] > 0 || subCategorySet["CLS_DGKZ"] > 0)
            { result = "CLS_CT"; }
            else if (subCategorySet["CLS_LG"] > 0)
            { result = "CLS_LG"; }

            if (string.IsNullOrWhiteSpace(result))
            {
                result = "CLS_NO";
            }
            // Resetting the counts here keeps this image's lesions out of the next image's type.
            RefreshSubcategoryCount();
            return result;
        }

        /// <summary>
        /// Follows the same group order as GetWorstType and returns the largest area among a
        /// group's codes, e.g. BT 20 and JJ 35 give 35. A group is chosen by an area above 0 rather
        /// than by its count, so a zero-area CLS_MT lesion lets a lower group supply the size.
        /// Areas only under CLS_NO, CLS_HP or CLS_YX give 0.
        /// </summary>
        public static double GetWorstSize()
        {
            double maxSize = 0;

            if (subCategorySizeDict["CLS_MT"] > 0)
            { maxSize = subCategorySizeDict["CLS_MT"]; }
            else if (subCategorySizeDict["CLS_BT"] > 0 || subCategorySizeDict["CLS_JJ"] > 0 || subCategorySizeDict["CLS_XWXL"] > 0)
            { maxSize = Math.Max(subCategorySizeDict["CLS_BT"], Math.Max(subCategorySizeDict["CLS_JJ"], subCategorySizeDict["CLS_XWXL"])); }
            else if (subCategorySizeDict["CLS_CT"] > 0 || subCategorySizeDict["CLS_DGKZ"] > 0)
            { maxSize = Math.Max(subCategorySizeDict["CLS_CT"], subCategorySizeDict["CLS_DGKZ"]); }
            else if (subCategorySizeDict["CLS_LG"] > 0)
            { maxSize = subCategorySizeDict["CLS_LG"]; }

            // Resetting here makes the next image start from zero areas.
            RefreshSubcategorySize();
            return maxSize;
        }
    }

    /// <summary>
    /// Static counts of lesions per code in three size buckets, shared by every cyst and benign
    /// tumor calculator and reset through Initialize.
    /// </summary>
    public static class SharedBreastLesionInfo
    {
        static SharedBreastLesionInfo()
        {
            IsInitialized = false;
            _smallLesionDict = new Dictionary<string, int>();
            _middleLesionDict = new Dictionary<string, int>();
            _bigLesionDict = new Dictionary<string, int>();
            _smallLesionDict["CLS_BT"] = 0;
            _smallLesionDict["CLS_JJ"] = 0;
            _smallLesionDict["CLS_XWXL"] = 0;
            _smallLesionDict["CLS_CT"] = 0;
            _smallLesionDict["CLS_DGKZ"] = 0;

            _middleLesionDict["CLS_BT"] = 0;
            _middleLesionDict["CLS_JJ"] = 0;
            _middleLesionDict["CLS_XWXL"] = 0;
            _middleLesionDict["CLS_CT"] = 0;
            _middleLesionDict["CLS_DGKZ"] = 0;

            _bigLesionDict["CLS_BT"] = 0;
            _bigLesionDict["CLS_JJ"] = 0;
            _bigLesionDict["CLS_XWXL"] = 0;
            _bigLesionDict["CLS_CT"] = 0;
            _bigLesionDict["CLS_DGKZ"] = 0;
        }

        /// <summary>
        /// Sets only the five listed codes back to 0 in whichever dictionaries the properties hold
        /// now; any other keys keep their values.
        /// </summary>
        public static void Initialize()
        {
            _smallLesionDict["CLS_BT"] = 0;
            _smallLesionDict["CLS_JJ"] = 0;
            _smallLesionDict["CLS_XWXL"] = 0;
            _smallLesionDict["CLS_CT"] = 0;
            _smallLesionDict["CLS_DGKZ"] = 0;

            _middleLesionDict["CLS_BT"] = 0;
            _middleLesionDict["CLS_JJ"] = 0;
            _middleLesionDict["CLS_XWXL"] = 0;
            _middleLesionDict["CLS_CT"] = 0;
            _middleLesionDict["CLS_DGKZ"] = 0;

            _bigLesionDict["CLS_BT"] = 0;
            _bigLesionDict["CLS_JJ"] = 0;
            _bigLesionDict["CLS_XWXL"] = 0;
            _bigLesionDict["CLS_CT"] = 0;
            _bigLesionDict["CLS_DGKZ"] = 0;
        }

        private static bool IsInitialized = false;

        private static Dictionary<String, int> _smallLesionDict;
        /// <summary>
        /// The setter swaps the whole dictionary, and later Initialize calls write into the new
        /// one. A code missing from it is simply not counted, because the calculators check
        /// ContainsKey first.
        /// </summary>
        public static Dictionary<String, int> SmallLesionDict
        {
            get { return SharedBreastLesionInfo._smallLesionDict; }
            set { SharedBreastLesionInfo._smallLesionDict = value; }
        }

        private static Dictionary<String, int> _middleLesionDict;
        public static Dictionary<String, int> MiddleLesionDict
        {
            get { return SharedBreastLesionInfo._middleLesionDict; }
            set { SharedBreastLesionInfo._middleLesionDict = value; }
        }

        private static Dictionary<String, int> _bigLesionDict;
        public static Dictionary<String, int> BigLesionDict
        {
            get { return SharedBreastLesionInfo._bigLesionDict; }
            set { SharedBreastLesionInfo._bigLesionDict = value; }
        }


        /// <summary>
        /// Adds up every value; an empty dictionary gives 0.
        /// </summary>
        public static int GetSum(Dictionary<String, int> keyValuePairs)
        {
            int result = 0;
            foreach (var item in keyValuePairs)
            {
                result = result + item.Value;
            }
            return result;
        }
    }

    /// <summary>
    /// Always grade 1, whatever the size.
    /// </summary>
    public class BreastFalsePositive : ICanCalculateBIRADS
    {
        public int GetBIRADS(double width, double height, string subCategory)
        {
            return 1;
        }

        /// <summary>
        /// Like every calculator's Refresh, this clears the counters shared by all codes, not only
        /// its own.
        /// </summary>
        public void Refresh()
        {
            SharedBreastLesionInfo.Initialize();
        }
    }

    /// <summary>
    /// Always grade 2, whatever the size.
    /// </summary>
    public class BreastLymphGland : ICanCalculateBIRADS
    {
        public int GetBIRADS(double width, double height, string subCategory)
        {
            return 2;
        }

        public void Refresh()
        {
            SharedBreastLesionInfo.Initialize();
        }
    }

    /// <summary>
    /// Always grade 2, whatever the size, the same as the lymph gland calculator.
    /// </summary>
    public class BreastHyperplasia : ICanCalculateBIRADS
    {
        public int GetBIRADS(double width, double height, string subCategory)
        {
            return 2;
        }

        public void Refresh()
        {
            SharedBreastLesionInfo.Initialize();
        }
    }


    public class BreastInflammatory : ICanCalculateBIRADS
    {
        public int GetBIRADS(double width, double height, string subCategory)
        {
            // Taller than wide gives 3; equal or wider gives 2, e.g. 4 by 4 gives 2.
            if (height > width) return 3; else return 2;
        }

        public void Refresh()
        {
            SharedBreastLesionInfo.Initialize();
        }
    }

    /// <summary>
    /// Puts the lesion into a size bucket, then grades from the bucket totals across all codes and
    /// all earlier lesions since the last reset, so the grade reflects the image so far.
    /// </summary>
    public class BreastCyst : ICanCalculateBIRADS
    {
        public int GetBIRADS(double width, double height, string subCategory)
        {

            // Both sides at most 5 is small, both above 10 is big, and anything else is middle,
            // e.g. 10 by 10 or 4 by 12.
            if (width <= 5 && height <= 5)
            {
                if (SharedBreastLesionInfo.SmallLesionDict.ContainsKey(subCategory))
                {
                    SharedBreastLesionInfo.SmallLesionDict[subCategory]++;
                }
            }
            else if ((width > 10 && height > 10))
            {
                if (SharedBreastLesionInfo.BigLesionDict.ContainsKey(subCategory))
                {
                    SharedBreastLesionInfo.BigLesionDict[subCategory]++;
                }
            }
            else
            {
                if (SharedBreastLesionInfo.MiddleLesionDict.ContainsKey(subCategory))
                {
                    SharedBreastLesionInfo.MiddleLesionDict[subCategory]++;
                }
            }


            // Two or more big lesions give 4, one big gives 3, and two or more middle give 3.
            // Three or more small give 3, and otherwise the shape of the current lesion decides.
            // E.g. a 12 by 12 cyst scores 3, and a later 3 by 3 cyst still scores 3 because the
            // big total stays 1.
            if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.BigLesionDict) >= 2)
            {
                return 4;
            }
            else if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.BigLesionDict) == 1)
            {
                return 3;
            }
            else if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.MiddleLesionDict) >= 2)
            {
                return 3;
            }
            else if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.MiddleLesionDict) == 1)
            {
                if (height > width) return 3; else return 2;
            }
            else if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.SmallLesionDict) >= 3)
            {
                return 3;
            }
            else
            {
                if (height > width) return 3; else return 2;
            }
        }

        public void Refresh()
        {
            SharedBreastLesionInfo.Initialize();
        }
    }

    /// <summary>
    /// Uses the same buckets, thresholds and shared counters as BreastCyst, so cysts and benign
    /// tumors count toward each other's totals. E.g. a big cyst followed by a big CLS_BT lesion
    /// makes the big total 2 and grades the second lesion 4.
    /// </summary>
    public class BreastBenignTumor : ICanCalculateBIRADS
    {
        public int GetBIRADS(double width, double height, string subCategory)
        {
            if (width <= 5 && height <= 5)
            {
                if (SharedBreastLesionInfo.SmallLesionDict.ContainsKey(subCategory))
                {
                    SharedBreastLesionInfo.SmallLesionDict[subCategory]++;
                }
            }
            else if ((width > 10 && height > 10))
            {
                if (SharedBreastLesionInfo.BigLesionDict.ContainsKey(subCategory))
                {
                    SharedBreastLesionInfo.BigLesionDict[subCategory]++;
                }
            }
            else
            {
                if (SharedBreastLesionInfo.MiddleLesionDict.ContainsKey(subCategory))
                {
                    SharedBreastLesionInfo.MiddleLesionDict[subCategory]++;
                }
            }

            if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.BigLesionDict) >= 2)
            {
                return 4;
            }
            else if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.BigLesionDict) == 1)
            {
                return 3;
            }
            else if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.MiddleLesionDict) >= 2)
            {
                return 3;
            }
            else if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.MiddleLesionDict) == 1)
            {
                if (height > width) return 3; else return 2;
            }
            else if (SharedBreastLesionInfo.GetSum(SharedBreastLesionInfo.SmallLesionDict) >= 3)
            {
                return 3;
            }
            else
            {
                if (height > width) return 3; else return 2;
            }
        }

        public void Refresh()
        {
            SharedBreastLesionInfo.Initialize();
        }
    }

    /// <summary>
    /// Always grade 4, whatever the size.
    /// </summary>
    public class BreastMalignancyTumor : ICanCalculateBIRADS
    {
        public int GetBIRADS(double width, double height, string subCategory)
        {
            return 4;
        }

        public void Refresh()
        {
            SharedBreastLesionInfo.Initialize();
        }
    }

    /// <summary>
    /// Attaches a Chinese and an English display name to any target; BIRADSHelper reads it from the
    /// field named by a LesionType value.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class FullNameAttribute : Attribute
    {
        private readonly string _chineseName;
        private readonly string _englishName;
        public string ChineseName { get { return _chineseName; } }
        public string EnglishName { get { return _englishName; } }

        public FullNameAttribute(string chineseName,string englishName)
        {
            _chineseName = chineseName;
            _englishName = englishName;
        }
    }

    public static class BIRADSHelper
    {
        /// <summary>
        /// Finds the public field whose name equals the value's ToString text and returns the first
        /// FullNameAttribute's Chinese name, or that text when the field has no attribute; the
        /// false flag skips inherited attributes.
        /// </summary>
        public static string ToStringChinese(this LesionType lesionType)
        {
            var field = lesionType.ToString();
            FieldInfo fi = lesionType.GetType().GetField(field);
            object[] objs = fi.GetCustomAttributes(typeof(FullNameAttribute), false);
            if (objs.Length == 0) return field;
            else
            {
                FullNameAttribute objAttr = (FullNameAttribute)objs[0];
                return objAttr.ChineseName;
            }
        }

        /// <summary>
        /// Same lookup and fallback as ToStringChinese, returning the English name.
        /// </summary>
        public static string ToStringEnglish(this LesionType lesionType)
        {
            var field = lesionType.ToString();
            FieldInfo fi = lesionType.GetType().GetField(field);
            object[] objs = fi.GetCustomAttributes(typeof(FullNameAttribute), false);
            if (objs.Length == 0) return field;
            else
            {
                FullNameAttribute objAttr = (FullNameAttribute)objs[0];
                return objAttr.EnglishName;
            }
        }
    }
}
