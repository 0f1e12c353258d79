using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Helpers the print and registration code share: the hospital logo and the check of a
    /// resident ID card number.
    /// </summary>
    public static class clsCommon
    {
        private static readonly string[] s_strImageExt = { ".png", ".jpg", ".jpeg", ".bmp", ".gif" };

        /// <summary>
        /// The first image file (by name) in the logo folder; p_strPath gets its path. Null, and
        /// p_strPath "", when the folder holds none.
        /// </summary>
        public static Image m_mthGetLogo(string p_strFolder, ref string p_strPath)
        {
            p_strPath = "";
            if (string.IsNullOrEmpty(p_strFolder) || !Directory.Exists(p_strFolder)) return null;
            string strFile = Directory.GetFiles(p_strFolder)
                .Where(f => s_strImageExt.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
            if (strFile == null) return null;
            p_strPath = strFile;
            using (Image img = Image.FromFile(strFile))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// Checks a 15- or 18-digit ID card number: the birth date must be a real date and an
        /// 18-digit number's last character must be its check digit. On success p_strBirth gets
        /// the birth date (yyyy-MM-dd) and p_intGender 0 for a man (odd sequence digit) or 1 for
        /// a woman.
        /// </summary>
        public static bool m_blnIdentityCardChecking(string p_strIDCard, ref string p_strBirth, ref int p_intGender)
        {
            string strID = (p_strIDCard ?? "").Trim().ToUpperInvariant();
            string strBirth;
            char chrSequence;
            if (Regex.IsMatch(strID, @"^\d{15}$"))
            {
                strBirth = "19" + strID.Substring(6, 6);
                chrSequence = strID[14];
            }
            else if (Regex.IsMatch(strID, @"^\d{17}[\dX]$"))
            {
                int[] intWeight = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
                int intSum = 0;
                for (int i = 0; i < 17; i++)
                {
                    intSum += (strID[i] - '0') * intWeight[i];
                }
                if ("10X98765432"[intSum % 11] != strID[17]) return false;
                strBirth = strID.Substring(6, 8);
                chrSequence = strID[16];
            }
            else
            {
                return false;
            }
            DateTime dtmBirth;
            if (!DateTime.TryParseExact(strBirth, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtmBirth) || dtmBirth > DateTime.Today)
            {
                return false;
            }
            p_strBirth = dtmBirth.ToString("yyyy-MM-dd");
            p_intGender = (chrSequence - '0') % 2 == 1 ? 0 : 1;
            return true;
        }
    }
}
