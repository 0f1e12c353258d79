/*
 * Helpers for files: mapping a path under the archive folder onto the startup folder together with
 * its .zip and folder paths, a digest string of a file's contents, checks that a file can be
 * opened for read/write, and an HTTP download to disk. _lopen and CloseHandle stand in for the
 * Win32 calls in managed code, so both checks work by opening a FileStream. The last two static
 * methods pass straight through to jalmeBex.Pub.Utility.clsCommon. The startup path is read in the
 * constructor and read again if blank.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public class clsCommon
    {
        public clsCommon()
        {
            m_strStartupPath = Application.StartupPath;


        }
        #region Files Processing

        /// <summary>
        /// 重组检查人员带目录层级的FileName(本地)，获取解压文件写入路径
        /// </summary>
        /// <param name="p_strFileName">选择文件的Path</param>
        /// <param name="p_strRebuildFileName">重组的文件路径</param>
        /// <param name="p_strZipPath">配置组后压缩文件路径</param>
        /// <param name="p_strUnZipPath">配置组后的文件存储路径</param>
        public void m_mthRebuildPath(String p_strFileName, out String p_strRebuildFileName, out String p_strZipPath, out String p_strUnZipPath)
        {

            // The outputs are set first, so blank input returns three empty strings.
            p_strRebuildFileName = "";
            p_strZipPath = "";
            p_strUnZipPath = "";
            if (String.IsNullOrWhiteSpace(p_strFileName))
                return;

            if (String.IsNullOrWhiteSpace(m_strStartupPath))
                m_strStartupPath = Application.StartupPath;

            bool bolIsArchive = false;
            // With startup path C:\App, input D:\x\DcmImageArchive\p1\a.dcm splits into "D:\x\"
            // and "p1\a.dcm". The rebuilt path is C:\App\DcmImageArchive\p1\a.dcm, the zip path
            // adds ".zip" and the folder is C:\App\DcmImageArchive\p1\. A path starting with the
            // folder name splits into one piece and takes the other branch.
            if (p_strFileName.Contains(m_strDefaultArchiveFolder))
            {
                String[] arrSplit = p_strFileName.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                if (arrSplit != null && arrSplit.Length > 1)
                {
                    bolIsArchive = true;
                    //重组的文件路径
                    p_strRebuildFileName = m_strStartupPath + "\\" + m_strDefaultArchiveFolder + arrSplit[1].ToString().Trim();
                    //配置组后压缩文件路径
                    p_strZipPath = p_strRebuildFileName + ".zip";
                    //配置组后的文件存储文件路径
                    p_strUnZipPath = p_strRebuildFileName.Substring(0, p_strRebuildFileName.LastIndexOf(@"\") + 1);

                }
            }
            // Outside the archive folder the file keeps its own path. With no backslash,
            // LastIndexOf gives -1 and the folder becomes "".
            if (!bolIsArchive)
            {
                p_strRebuildFileName = p_strFileName;
                p_strZipPath = p_strFileName + ".zip";
                p_strUnZipPath = p_strFileName.Substring(0, p_strFileName.LastIndexOf(@"\") + 1);

            }
        }

        /// <summary>
        /// 获取文件的Hash值 MD5
        /// </summary>
        /// <param name="p_strFilepath">Filepath</param>
        /// <returns>Hash</returns>
        public String m_strGetHashValue(String p_strFilepath)
        {
            String strHashValue = null;

            // Returns null for a blank or missing path or a file that cannot be opened read/write.
            if (!IsFileCanUse(p_strFilepath))
            {
                return null;
            }

            if (File.Exists(p_strFilepath))
            {
                byte[] arrContent = null;
                byte[] arrHash = null;
                FileStream fs = null;

                StringBuilder builderHash = null;

                try
                {
                    // 打开文件 read way shared as read mode
                    fs = new FileStream(p_strFilepath, FileMode.Open, FileAccess.Read);

                    // 文件字节长度
                    int intBytesLenth = int.Parse(fs.Length.ToString());

                    arrContent = new byte[intBytesLenth];

                    // 读取文件字节值至bytes数组
                    int intReadByteLen = fs.Read(arrContent, 0, intBytesLenth);

                    fs.Close(); fs.Dispose(); fs = null;

                    // 计算MD5
                    arrHash = new MD5CryptoServiceProvider().ComputeHash(arrContent);

                    // 转换为字符类型Hash
                    builderHash = new StringBuilder(arrHash.Length * 3);
                    // Each byte is appended as a decimal number with no padding or separator, so
                    // 0x0A, 0xFF give "10255". The 16 MD5 bytes give 16 to 48 digits, not the
                    // usual hex form, which is why capacity is Length * 3.
                    for (int i = 0; i < arrHash.Length; i++)
                    {
                        builderHash.Append(arrHash[i]);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions go back to the caller, and the finally block still closes the
                    // stream.
                    throw e;
                }
                finally
                {
                    if (fs != null) { fs.Close(); fs.Dispose(); fs = null; }

                    arrHash = null;

                    if (builderHash != null)
                    {
                        // The result is set only when the try reached the loop; otherwise null is
                        // returned.
                        strHashValue = builderHash.ToString().Trim(); builderHash = null;
                    }

                    arrContent = null;
                }
            }
            return strHashValue;
        }

        /// <summary>
        /// 判断文件是否可以被访问
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static bool IsFileCanUse(string filePath)
        {
            // False for a blank or missing path or a file that cannot be opened for read/write,
            // true otherwise.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }
            if (!File.Exists(filePath))
            {
                return false;
            }
            IntPtr vHandle = _lopen(filePath, OF_READWRITE | OF_SHARE_DENY_NONE);
            // _lopen returns IntPtr.Zero on success and HFILE_ERROR (-1) on failure, so the low 32
            // bits are compared with -1.
            if (unchecked((int)vHandle.ToInt64()) == HFILE_ERROR.ToInt32())
            {
                return false;
            }
            // Nothing is released here, since _lopen has already closed its stream.
            CloseHandle(vHandle);
            return true;
        }

        /// <summary>
        /// 判断文件是否可以被访问
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static bool IsFileNameCanUse(string filePath)
        {
            // A missing file counts as usable, so this asks whether the name is free or its file
            // can be opened. File.Exists gives false for null, so a null path returns true.
            if (!File.Exists(filePath))
            {
                return true;
            }
            IntPtr vHandle = _lopen(filePath, OF_READWRITE | OF_SHARE_DENY_NONE);
            if (unchecked((int)vHandle.ToInt64()) == HFILE_ERROR.ToInt32())
            {
                return false;
            }
            CloseHandle(vHandle);
            return true;
        }

        /// <summary>
        /// 根据下载url下载文件
        /// </summary>
        public static void m_mthDownloadFile(string URL, string filename)
        {
            Stream fs = null;
            try
            {
                // Everything up to the last path separator is the target folder, created before the
                // download so FileMode.Create can write the file.
                string tmpName = filename.Substring(0, filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                //如果本地目录不存在该文件夹, 则建立该文件夹
                if (!Directory.Exists(tmpName))
                {
                    Directory.CreateDirectory(tmpName);
                }
                HttpWebRequest httpReq;
                HttpWebResponse httpResp;
                Stream respStream;
                httpReq = (HttpWebRequest)WebRequest.Create(URL);
                httpResp = (HttpWebResponse)httpReq.GetResponse();
                // ContentLength is -1 when the server sends no length, and the length check below
                // is then skipped.
                long total = httpResp.ContentLength;

                respStream = httpResp.GetResponseStream();
                fs = new FileStream(filename, FileMode.Create);
                byte[] by = new byte[1024];
                // Copies in 1024-byte blocks until Read returns 0 at the end of the response.
                int osize = respStream.Read(by, 0, (int)by.Length);

                while (osize > 0)
                {
                    fs.Write(by, 0, osize);
                    osize = respStream.Read(by, 0, (int)by.Length);
                }
                // The file is closed before FileInfo reads its length, so the size checked is what
                // was written.
                fs.Close();
                respStream.Close();
                // A stream that ends before its announced length was cut short.
                if (total >= 0 && new FileInfo(filename).Length < total) throw new IOException("下载中断: " + URL);
            }
            catch (Exception objEx)
            {
                // A file cut short is removed, so the caller, which checks that the file exists,
                // downloads it again.
                if (fs != null)
                {
                    // Runs only once the file stream exists, so a failure before that leaves no
                    // file to delete. A name with no separator makes CreateDirectory("") throw,
                    // which lands here too.
                    fs.Close();
                    File.Delete(filename);
                }
                // Errors are logged, not rethrown, so the caller sees no exception and must check
                // the file itself.
                new jalmeBex.Pub.Utility.clsLogText().LogError(objEx);
            }
        }
        #endregion


        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);//HFILE_ERROR为文件打开失败的标志
        /// <summary>
        /// Opens the file for read and write as Win32 _lopen does, in managed code so that it
        /// also runs under Mono; the file is closed again at once.
        /// </summary>
        public static IntPtr _lopen(string lpPathName, int iReadWrite)
        {
            // Success returns IntPtr.Zero. Any exception, such as a missing, locked or denied
            // file, gives HFILE_ERROR. FileShare.ReadWrite lets the open succeed while others hold
            // the file open with compatible sharing.
            try { using (new FileStream(lpPathName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite)) return IntPtr.Zero; }
            catch (Exception) { return HFILE_ERROR; }
        }

        /// <summary>
        /// Always returns true, since no handle is kept open.
        /// </summary>
        public static bool CloseHandle(IntPtr hObject) { return true; }

        /// <summary>
        /// Passed together by both checks as the mode argument of _lopen.
        /// </summary>
        public const int OF_READWRITE = 2;//用以读写方式打开
        public const int OF_SHARE_DENY_NONE = 0x40;//不屏蔽任何操作

        public static System.Drawing.Image m_mthGetLogo(string p_strFolder, ref string p_strPath) { return jalmeBex.Pub.Utility.clsCommon.m_mthGetLogo(p_strFolder, ref p_strPath); }

        public static bool m_blnIdentityCardChecking(string p_strIDCard, ref string p_strBirth, ref int p_intGender) { return jalmeBex.Pub.Utility.clsCommon.m_blnIdentityCardChecking(p_strIDCard, ref p_strBirth, ref p_intGender); }

        /// <summary>
        /// Set in the constructor and refilled by m_mthRebuildPath when blank.
        /// </summary>
        private string m_strStartupPath = "";//程序启动路径
        /// <summary>
        /// Both the marker searched for and the folder inserted into rebuilt paths. Its trailing
        /// backslash joins it to the remaining path without a separator.
        /// </summary>
        private string m_strDefaultArchiveFolder = "DcmImageArchive\\";//文件缓存文件夹名称

    }

}
