// Stand-in for the hospital's file server, which can't be had here: the WCF service
// IFileService (SOAP 1.1 over HTTP, as BasicHttpBinding speaks it) at /FileService.svc, with
// UploadFiles and CompareFileHashValue, and plain GET of the stored files on the same host and
// port. Files are kept under a folder given on the command line.
// Usage: FileServiceHost.exe [prefix, default http://127.0.0.1:8733/] [folder, default FileStore]
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace FileServiceHost
{
    public static class Program
    {
        private const string ServiceName = "FileService.svc";
        private static string s_strRoot;

        public static void Main(string[] args)
        {
            string strPrefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8733/";
            s_strRoot = Path.GetFullPath(args.Length > 1 ? args[1] : "FileStore");
            Directory.CreateDirectory(s_strRoot);
            HttpListener objListener = new HttpListener();
            objListener.Prefixes.Add(strPrefix);
            objListener.Start();
            Console.WriteLine("file service at " + strPrefix + ServiceName + ", files in " + s_strRoot);
            while (true)
            {
                HttpListenerContext ctx = objListener.GetContext();
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    // Failures answer with plain text and status 500, not with the SOAP fault
                    // envelope a WCF service sends for an unhandled error.
                    try { Reply(ctx, 500, "text/plain", ex.Message); } catch { }
                }
            }
        }

        private static void Handle(HttpListenerContext ctx)
        {
            string strPath = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/').Replace('\\', '/');
            if (strPath.Equals(ServiceName, StringComparison.OrdinalIgnoreCase))
            {
                if (ctx.Request.HttpMethod == "POST")
                {
                    Soap(ctx);
                }
                else
                {
                    Reply(ctx, 200, "text/html; charset=utf-8", "<html><body>FileService</body></html>");
                }
                return;
            }
            string strFile = LocalPath(strPath);
            if (ctx.Request.HttpMethod != "GET" || strFile == null || !File.Exists(strFile))
            {
                Reply(ctx, 404, "text/plain", "not found");
                return;
            }
            byte[] bytes = File.ReadAllBytes(strFile);
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>The stored file of a relative path, or null when it leaves the folder.</summary>
        private static string LocalPath(string p_strRelative)
        {
            string strFile = Path.GetFullPath(Path.Combine(s_strRoot, p_strRelative.Replace('\\', '/').TrimStart('/')));
            return strFile.StartsWith(s_strRoot + Path.DirectorySeparatorChar) ? strFile : null;
        }

        private static void Soap(HttpListenerContext ctx)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(ctx.Request.InputStream);
            XmlElement body = (XmlElement)doc.DocumentElement.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
            // The operation is chosen by the name of the first element in the SOAP body and the
            // SOAPAction header is ignored, whereas WCF's BasicHttpBinding dispatches on that
            // header.
            XmlElement op = (XmlElement)body.FirstChild;
            while (op != null && op.NodeType != XmlNodeType.Element) op = (XmlElement)op.NextSibling;
            string strResult;
            switch (op.LocalName)
            {
                case "UploadFiles":
                    strResult = UploadFiles(Arg(op, "p_blnIsTheFinalPackage") == "true", Arg(op, "p_blnIsTheFirstPackage") == "true",
                        Convert.FromBase64String(Arg(op, "p_bytePackageArr")), Arg(op, "p_strFileServerRelativePath"));
                    break;
                case "CompareFileHashValue":
                    strResult = CompareFileHashValue(Arg(op, "p_strServerFileRelativePath"));
                    break;
                default:
                    Reply(ctx, 500, "text/plain", "unknown operation " + op.LocalName);
                    return;
            }
            string strXml = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + op.LocalName + "Response xmlns=\"http://tempuri.org/\"><"
                + op.LocalName + "Result>" + System.Security.SecurityElement.Escape(strResult) + "</" + op.LocalName + "Result></" + op.LocalName + "Response></s:Body></s:Envelope>";
            Reply(ctx, 200, "text/xml; charset=utf-8", strXml);
        }

        private static string Arg(XmlElement p_op, string p_strName)
        {
            foreach (XmlNode n in p_op.ChildNodes)
            {
                if (n.LocalName == p_strName) return n.InnerText;
            }
            return "";
        }

        /// <summary>The first package starts the file, the others are appended.</summary>
        private static string UploadFiles(bool p_blnFinal, bool p_blnFirst, byte[] p_bytes, string p_strRelative)
        {
            string strFile = LocalPath(p_strRelative);
            if (strFile == null) return "-1";
            Directory.CreateDirectory(Path.GetDirectoryName(strFile));
            using (FileStream fs = new FileStream(strFile, p_blnFirst ? FileMode.Create : FileMode.Append, FileAccess.Write))
            {
                fs.Write(p_bytes, 0, p_bytes.Length);
            }
            return p_blnFinal ? "2" : "1";
        }

        /// <summary>
        /// The stored file's MD5, each byte written as a decimal number (the client's form), or
        /// "" when there is no such file.
        /// </summary>
        private static string CompareFileHashValue(string p_strRelative)
        {
            string strFile = LocalPath(p_strRelative);
            if (strFile == null || !File.Exists(strFile)) return "";
            StringBuilder sb = new StringBuilder();
            using (MD5 md5 = MD5.Create())
            {
                foreach (byte b in md5.ComputeHash(File.ReadAllBytes(strFile))) sb.Append(b);
            }
            return sb.ToString();
        }

        private static void Reply(HttpListenerContext ctx, int p_intStatus, string p_strType, string p_strText)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(p_strText);
            ctx.Response.StatusCode = p_intStatus;
            ctx.Response.ContentType = p_strType;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
