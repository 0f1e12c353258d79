using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// Reads settings from small XML files.
    /// </summary>
    public static class XmlConverter
    {
        /// <summary>
        /// Finds the first element whose child elements hold every name/value pair of
        /// p_dicNodeMatch, and returns the text of its child p_strKey; "" when the file, the
        /// element or the child is missing.
        /// </summary>
        public static string m_mthReadXmlValue(string p_strFile, Dictionary<string, string> p_dicNodeMatch, string p_strKey)
        {
            if (string.IsNullOrEmpty(p_strFile) || !File.Exists(p_strFile)) return "";
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(p_strFile);
            foreach (XmlNode objNode in objDoc.SelectNodes("//*"))
            {
                bool blnMatch = true;
                foreach (KeyValuePair<string, string> kv in p_dicNodeMatch)
                {
                    XmlNode objChild = objNode.SelectSingleNode(kv.Key);
                    if (objChild == null || objChild.InnerText.Trim() != kv.Value)
                    {
                        blnMatch = false;
                        break;
                    }
                }
                XmlNode objValue = blnMatch ? objNode.SelectSingleNode(p_strKey) : null;
                if (objValue != null) return objValue.InnerText;
            }
            return "";
        }
    }
}
