using System;
using System.IO;

namespace StoreLib
{
    /// <summary>
    /// The remote file store's object (published over .NET Remoting): saves and reads files under its root folder.
    /// </summary>
    public class FileReceiver : MarshalByRefObject
    {
        /// <summary>
        /// The store's root folder; FileStore beside the host by default.
        /// </summary>
        public static string RootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileStore");

        private static string FullPath(string p_strRelativePath)
        {
            return Path.Combine(RootPath, p_strRelativePath.Replace('\\', '/').TrimStart('/'));
        }

        public bool SaveFile(string p_strRelativePath, byte[] p_bytData)
        {
            string strPath = FullPath(p_strRelativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.WriteAllBytes(strPath, p_bytData);
            return true;
        }

        /// <summary>
        /// The file's bytes, or null when the store has no such file.
        /// </summary>
        public byte[] ReadFile(string p_strRelativePath)
        {
            string strPath = FullPath(p_strRelativePath);
            return File.Exists(strPath) ? File.ReadAllBytes(strPath) : null;
        }
    }
}
