using System;
using jalmeBex.Base.Global.Data;

namespace jalmeBex.Base.Global.Info
{
    /// <summary>
    /// The time now: the machine's clock, or the database server's.
    /// </summary>
    public class clsGetCurrentTime
    {
        public DateTime m_dtmDateTimeNow()
        {
            return DateTime.Now;
        }

        public DateTime m_dtmDateTimeNowFromDB()
        {
            return Convert.ToDateTime(clsDbHelper.Scalar("select localtimestamp"));
        }
    }
}
