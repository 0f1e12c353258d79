using System;
using System.IO;
using System.Net;

namespace jalmeBex.Pub.FileProcessingLib
{
    /// <summary>
    /// Plain HTTP helpers for the file server: is it up, and fetch one file.
    /// </summary>
    public static class DownFileHelper
    {
        /// <summary>
        /// True when a GET of the address answers 200 within five seconds.
        /// </summary>
        public static bool CheckWebStatus(string p_strUrl)
        {
            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(p_strUrl);
                objRequest.Method = "GET";
                objRequest.Timeout = 5000;
                using (HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse())
                {
                    return objResponse.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads p_strUrl into p_strLocalFile (its folder is created). p_objProgressHost, a
        /// control whose Text shows p_strCaption with the percentage done, and p_objCallBack, an
        /// Action&lt;string&gt; told the local file when done, may both be null. An error is
        /// logged and leaves no partial file.
        /// </summary>
        public static void DownloadFile(string p_strUrl, string p_strLocalFile, string p_strCaption, System.Windows.Forms.Control p_objProgressHost, object p_objCallBack)
        {
            string strTemp = p_strLocalFile + ".part";
            try
            {
                string strDir = Path.GetDirectoryName(p_strLocalFile);
                if (!string.IsNullOrEmpty(strDir)) Directory.CreateDirectory(strDir);
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(p_strUrl);
                using (HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse())
                using (Stream sIn = objResponse.GetResponseStream())
                using (FileStream fsOut = File.Create(strTemp))
                {
                    long lngTotal = objResponse.ContentLength, lngDone = 0;
                    byte[] buffer = new byte[8192];
                    int intRead;
                    while ((intRead = sIn.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fsOut.Write(buffer, 0, intRead);
                        lngDone += intRead;
                        if (p_objProgressHost != null && lngTotal > 0 && p_objProgressHost.IsHandleCreated)
                        {
                            string strText = p_strCaption + (lngDone * 100 / lngTotal) + "%";
                            p_objProgressHost.BeginInvoke(new Action(() => p_objProgressHost.Text = strText));
                        }
                    }
                }
                if (File.Exists(p_strLocalFile)) File.Delete(p_strLocalFile);
                File.Move(strTemp, p_strLocalFile);
                Action<string> objDone = p_objCallBack as Action<string>;
                if (objDone != null) objDone(p_strLocalFile);
            }
            catch (Exception ex)
            {
                new jalmeBex.Pub.Utility.clsLogText().LogError("[DownFileHelper]" + p_strUrl + " " + ex.Message);
                try { if (File.Exists(strTemp)) File.Delete(strTemp); } catch { }
            }
        }
    }
}
