using System;
using System.IO;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Appends errors to Log\Error_yyyyMMdd.log under the application's base folder.
    /// </summary>
    public class clsLogText
    {
        private static readonly object s_objLock = new object();

        public void LogError(Exception p_objEx)
        {
            LogError(p_objEx == null ? "" : p_objEx.ToString());
        }

        public void LogError(string p_strMessage)
        {
            try
            {
                string strDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                Directory.CreateDirectory(strDir);
                lock (s_objLock)
                {
                    File.AppendAllText(Path.Combine(strDir, "Error_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + p_strMessage + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
