/*
 * Wraps one XmlDocument loaded from a file named config.cfg in a given folder and reads integer
 * settings from it. LoadXML must run first, because it stores the path that SaveXML writes back to
 * and fills the document that GetValueInt reads. Every error is shown in a message box and
 * reported as false.
 */
using System;
using System.IO;
using System.Xml;

using System.Windows.Forms;
namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public class XMLParser
    {
        private XmlDocument m_objXmlReader = new XmlDocument();
        private string m_strXmlFilePath = "";

        public bool LoadXML(string p_strPath)
        {
            if (string.IsNullOrEmpty(p_strPath))
            { return false; }
            // The path is stored before loading, so after a failed load SaveXML still targets this
            // file. A null or empty folder returns false and keeps the previous path.
            p_strPath = Path.Combine(p_strPath, "config.cfg");
            this.m_strXmlFilePath = p_strPath;
            try
            {
                this.m_objXmlReader.Load(this.m_strXmlFilePath);
                return true;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return false;
            }

        }
        public bool SaveXML()
        {
            try
            {
                this.m_objXmlReader.Save(this.m_strXmlFilePath);
                return true;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return false;
            }
        }
 
        /// <summary>
        /// Reads the text of config/&lt;first&gt;/&lt;second&gt;, so for
        /// &lt;config&gt;&lt;A&gt;&lt;B&gt;42&lt;/B&gt;&lt;/A&gt;&lt;/config&gt; the keys A and B
        /// give 42 and true. A missing element makes the indexer return null and the access throw,
        /// which is shown as a message. Non-integer text returns false silently with intNum 0.
        /// </summary>
        public bool GetValueInt( string p_strFirstKey, string p_strSecordKey, out int intNum)
        {
            intNum = 0;
            try
            {
                 if(int.TryParse(this.m_objXmlReader["config"][p_strFirstKey][p_strSecordKey].InnerXml, out intNum)){
                     return true;
                 }else{
                     return false;
                 }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return false;
            }
        }

    }
}
