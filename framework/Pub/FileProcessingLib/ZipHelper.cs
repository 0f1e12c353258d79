/*
 * Creates zip archives and extracts them using SharpZipLib's streaming classes. ZipFile copies one
 * file into a new archive in fixed-size blocks. UnZip walks the archive's entries one by one and
 * writes each under a target folder, skipping any entry that would land outside it.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace jalmeBex.Pub.FileProcessingLib
{
    /// <summary>
    /// Zips one file, and unzips an archive into a folder (SharpZipLib).
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// Writes p_strSourceFile as the only entry of the zip p_strZipFile, compressed at
        /// p_intLevel (0–9), copying in blocks of p_intBlockSize bytes.
        /// </summary>
        public static void ZipFile(string p_strSourceFile, string p_strZipFile, int p_intLevel, int p_intBlockSize)
        {
            string strDir = Path.GetDirectoryName(p_strZipFile);
            // The folder of the zip is created if missing; a bare file name has no folder, and the
            // current directory is used.
            if (!string.IsNullOrEmpty(strDir)) Directory.CreateDirectory(strDir);
            // FileShare.ReadWrite allows zipping a file that another process still has open for
            // writing.
            using (FileStream fsIn = new FileStream(p_strSourceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(p_strZipFile)))
            {
                zos.SetLevel(p_intLevel);
                ZipEntry objEntry = new ZipEntry(Path.GetFileName(p_strSourceFile));
                objEntry.DateTime = File.GetLastWriteTime(p_strSourceFile);
                // The entry size is set before PutNextEntry, so the entry header already carries
                // it.
                objEntry.Size = fsIn.Length;
                zos.PutNextEntry(objEntry);
                // A block size of zero or less falls back to 4096 bytes.
                byte[] buffer = new byte[p_intBlockSize > 0 ? p_intBlockSize : 4096];
                int intRead;
                while ((intRead = fsIn.Read(buffer, 0, buffer.Length)) > 0)
                {
                    zos.Write(buffer, 0, intRead);
                }
                zos.CloseEntry();
                // Finish writes the archive's central directory; without it the zip would not be
                // complete.
                zos.Finish();
            }
        }

        /// <summary>
        /// Extracts every entry of p_strZipFile under p_strTargetDir (created when missing);
        /// an existing file is replaced only when p_blnOverWrite.
        /// </summary>
        public static void UnZip(string p_strZipFile, string p_strTargetDir, string p_strPassword, bool p_blnOverWrite)
        {
            Directory.CreateDirectory(p_strTargetDir);
            // The full target path is the root that every entry path is checked against.
            string strRoot = Path.GetFullPath(p_strTargetDir);
            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(p_strZipFile)))
            {
                if (!string.IsNullOrEmpty(p_strPassword)) zis.Password = p_strPassword;
                ZipEntry objEntry;
                byte[] buffer = new byte[4096];
                while ((objEntry = zis.GetNextEntry()) != null)
                {
                    // Backslashes become slashes and GetFullPath resolves ".." parts, so the
                    // resulting path can be compared with the root.
                    string strTarget = Path.GetFullPath(Path.Combine(strRoot, objEntry.Name.Replace('\\', '/')));
                    // An entry that resolves outside the target folder, such as "../x.txt", is
                    // skipped.
                    if (!strTarget.StartsWith(strRoot)) continue;
                    if (objEntry.IsDirectory)
                    {
                        Directory.CreateDirectory(strTarget);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                    // Without overwrite, an existing file is skipped; the stream then moves past
                    // that entry's data on the next GetNextEntry.
                    if (File.Exists(strTarget) && !p_blnOverWrite) continue;
                    using (FileStream fsOut = File.Create(strTarget))
                    {
                        int intRead;
                        // Read returns 0 at the end of the current entry, not at the end of the
                        // archive.
                        while ((intRead = zis.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fsOut.Write(buffer, 0, intRead);
                        }
                    }
                }
            }
        }
    }
}
