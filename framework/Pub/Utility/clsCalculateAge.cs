using System;
using jalmeBex.Base.ValueObject;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Age from a birth date, as the registration forms write it: "N岁" from one year on,
    /// "N个月" under a year, "N天" under a month.
    /// </summary>
    public static class clsCalculateAge
    {
        /// <summary>
        /// p_strBirth: a date Convert.ToDateTime reads ("yyyy-MM-dd" or "yyyy-MM-dd HH:mm:ss");
        /// p_dtmNow: the date to count to. "" when the birth date can't be read or lies after now.
        /// </summary>
        public static string m_strCalAge(string p_strBirth, DateTime p_dtmNow, enmHospital p_enmHospital)
        {
            DateTime dtmBirth;
            if (!DateTime.TryParse(p_strBirth, out dtmBirth)) return "";
            dtmBirth = dtmBirth.Date;
            DateTime dtmNow = p_dtmNow.Date;
            if (dtmBirth > dtmNow) return "";
            int intMonths = (dtmNow.Year - dtmBirth.Year) * 12 + dtmNow.Month - dtmBirth.Month;
            if (dtmNow.Day < dtmBirth.Day) intMonths--;
            if (intMonths >= 12) return (intMonths / 12) + "岁";
            if (intMonths >= 1) return intMonths + "个月";
            return (dtmNow - dtmBirth).Days + "天";
        }
    }
}
