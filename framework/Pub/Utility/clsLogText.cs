/*
 * Appends timestamped lines to daily files, one for errors and one for warnings, in a Log folder
 * under the application's base directory. Every write goes through m_mthAppend, which creates the
 * folder, serializes writes and drops any failure so that logging never throws to the caller.
 */
using System;
using System.IO;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Appends errors to Log\Error_yyyyMMdd.log under the application's base folder.
    /// </summary>
    public class clsLogText
    {
        /// <summary>
        /// The lock is static, so all instances share it; it serializes writes only within this
        /// process.
        /// </summary>
        private static readonly object s_objLock = new object();

        public void LogError(Exception p_objEx)
        {
            // A null exception logs a line with a timestamp and nothing after it.
            LogError(p_objEx == null ? "" : p_objEx.ToString());
        }

        public void LogError(string p_strMessage)
        {
            m_mthAppend("Error_", p_strMessage);
        }

        /// <summary>The exception with its stack, shown to the user as well when p_blnShowMessage.</summary>
        public void LogDetailError(Exception p_objEx, bool p_blnShowMessage)
        {
            LogError(p_objEx);
            // The user sees only the message, while the log gets the full ToString with the stack.
            if (p_blnShowMessage && p_objEx != null) System.Windows.Forms.MessageBox.Show(p_objEx.Message);
        }

        /// <summary>Appends a warning to Log\Warn_yyyyMMdd.log.</summary>
        public void Log2FileWarn(string p_strMessage)
        {
            m_mthAppend("Warn_", p_strMessage);
        }

        private static void m_mthAppend(string p_strPrefix, string p_strMessage)
        {
            try
            {
                string strDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                Directory.CreateDirectory(strDir);
                lock (s_objLock)
                {
                    // The date in the file name starts a new file each day; each line starts with
                    // a second-precision timestamp.
                    File.AppendAllText(Path.Combine(strDir, p_strPrefix + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + p_strMessage + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
