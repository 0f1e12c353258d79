/*
 * Shared WinForms helpers for report forms. They move values between controls and DataTable rows
 * or value objects, convert images to and from byte arrays, and clear controls. They also read and
 * write key/value entries in an XML settings file and export a ListView through clsExcelExporter.
 * Clearing and collecting only touch controls whose AccessibleName starts with "0", and controls
 * are picked by their exact runtime type name. Picture boxes are paired with stored images by
 * array index: m_mthGetImageContent writes it as intImgID and m_mthSetPicboxVal reads it back as
 * imageid.
 */
using System; 
using System.Collections;
using System.Data;
using System.Configuration;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Base.ValueObject;
using jalmeBex.Pub.Utility;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public class clsPublic
    {
        /// <summary>
        /// The path is fixed per instance as XmlConfig\SpecialSetting.xml under the startup folder;
        /// both XML methods change nothing when the file is absent.
        /// </summary>
        string XMLFile = Path.Combine(Application.StartupPath, "XmlConfig", "SpecialSetting.xml");
        public enum DatakindEnum
        {
            SelectPath,
            pathology,
            CB,
            BultraSound
        }

        /// <summary>
        /// Inserts "_t" before the last dot, so "scan\a.jpg" becomes "scan\a_t.jpg"; a name with no
        /// dot, or with its only dot at index 0, gives "".
        /// </summary>
        internal string m_strGetNameofThumbnail(string p_strFilePath)
        {
            if (string.IsNullOrEmpty(p_strFilePath))
                return "";
            int intPos = p_strFilePath.LastIndexOf(".");
            if (intPos <= 0) return "";
            string strname = p_strFilePath.Substring(0, intPos);
            string strExt = p_strFilePath.Substring(intPos);
            return strname + "_t" + strExt;
        }

        /// <summary>
        /// Drops the two characters before the last dot, so "a_t.jpg" becomes "a.jpg". It does not
        /// check that those two characters are "_t": "ab.jpg" becomes ".jpg", and a dot at index 1
        /// makes Substring throw.
        /// </summary>
        internal string m_strGetImageFileName(string p_strThumbName)
        {
            if (string.IsNullOrEmpty(p_strThumbName))
                return "";
            int intPos = p_strThumbName.LastIndexOf(".");
            if (intPos <= 0) return "";
            string strname = p_strThumbName.Substring(0, intPos - 2);
            string strExt = p_strThumbName.Substring(intPos);
            return strname + strExt;
        }

        /// <summary>
        /// Draws the file's picture onto a new bitmap of the same size and pixel format, or 32bpp ARGB
        /// when the file's format is indexed. The bitmap read from the file is then disposed, which
        /// releases the lock GDI+ keeps on the file.
        /// </summary>
        public Image GetImageCopy(string p_strFileName)
        {
            Bitmap bm = new Bitmap(p_strFileName);
            try
            {
                // Graphics.FromImage cannot draw onto an indexed pixel format, which is why
                // indexed sources are widened to 32bpp ARGB for the copy.
                System.Drawing.Imaging.PixelFormat pf = (bm.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0 ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : bm.PixelFormat;
                Bitmap bm1 = new Bitmap(bm.Width, bm.Height, pf);
                Graphics g = Graphics.FromImage(bm1);
                g.DrawImage(bm, 0, 0, bm.Width, bm.Height);
                g.Dispose();
                return bm1;
            }
            finally
            {
                bm.Dispose();
            }
        }




        /// <summary>
        /// Returns the trimmed value attribute of the matching entry, or "" when the file is
        /// missing or any step throws.
        /// </summary>
        public string m_strReadXML(string parentnode, string childnode, string key)
        {
            string strcontent = "";
            try
            {
                if (File.Exists(XMLFile))
                {
                    XmlDocument xmldoc = new XmlDocument();
                    // A null resolver stops the load from fetching external DTDs or entities
                    // referenced by the file.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(XMLFile);

                    XmlNode XMLParentnode = xmldoc.DocumentElement.SelectNodes("//" + parentnode)[0];
                    // Because the child XPath starts with //, it searches the whole document
                    // rather than only below the parent. With childnode "item" and key "x", the
                    // first item with key="x" anywhere wins, and an apostrophe in key breaks the
                    // expression and ends in the catch.
                    XmlNode XMLChildnode = XMLParentnode.SelectSingleNode("//" + childnode + "[@key='" + key + "']");
                    if (XMLParentnode != null)
                    {
                        // A missing parent, child or value attribute throws on the way here and is
                        // turned into "" by the catch.
                        strcontent = XMLChildnode.Attributes["value"].Value.ToString().Trim();
                    }
                }
            }
            catch { strcontent = ""; }
            return strcontent;
        }

        /// <summary>
        /// Looks up the entry the same way as m_strReadXML and overwrites its value attribute.
        /// </summary>
        public bool m_blnWriteXML(string parentnode, string childnode, string key, string val)
        {
            bool blnresult = false;
            try
            {
                if (File.Exists(XMLFile))
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(XMLFile);
                    XmlNode XMLParentnode = xmldoc.DocumentElement.SelectNodes("//" + parentnode)[0];
                    XmlNode XMLChildnode = XMLParentnode.SelectSingleNode("//" + childnode + "[@key='" + key + "']");

                    // True is returned only when both nodes were found and the whole document was
                    // saved back; any exception, including a failed save, gives false.
                    if (XMLParentnode != null && XMLChildnode != null)
                    {
                        XMLChildnode.Attributes["value"].Value = val;
                        xmldoc.Save(XMLFile);
                        blnresult = true;
                    }
                }
            }
            catch { blnresult = false; }
            return blnresult;
        }

        /// <summary>
        /// Blank or whitespace text gives 0. Text that Convert.ToInt32 rejects, such as "12a" or
        /// "99999999999", also gives 0 because the Format or Overflow exception is caught.
        /// </summary>
        public int m_ConvertToInt(string val)
        {
            int temp = 0;

            if (val.Trim() != "")
            {
                try
                {
                    temp = Convert.ToInt32(val);
                }
                catch { temp = 0; }
            }

            return temp;
        }



        /// <summary>
        /// Copies the file into memory and closes it before decoding, so the Bitmap holds no lock
        /// on the file.
        /// </summary>
        public Image m_Filetoimage(string f)
        {
            FileStream fs = File.Open(f, FileMode.Open, FileAccess.Read);
            byte[] contents = new byte[fs.Length];
            fs.Read(contents, 0, contents.Length);
            fs.Close();
            // The MemoryStream is left open because GDI+ keeps reading from a bitmap's source
            // stream for the bitmap's whole lifetime.
            return new Bitmap(new MemoryStream(contents));
        }







        /// <summary>
        /// Resets flagged controls and walks their descendants recursively.
        /// </summary>
        public void m_mthClearControl(Control ctl)
        {
            string stype = ctl.GetType().FullName;
            // The switch compares exact full type names, so a subclass of a listed type falls to
            // default and keeps its content.
            if (ctl.AccessibleName != null && ctl.AccessibleName.Trim().StartsWith("0"))
            {
                switch (stype)
                {
                    case "jalmeBex.Base.Control.ctlRichTextBox":
                        ((jalmeBex.Base.Control.ctlRichTextBox)ctl).m_mthClearText();
                        break;
                    case "System.Windows.Forms.TreeView":
                        // Only the children of the first root node are removed; the root node
                        // itself stays.
                        if (((System.Windows.Forms.TreeView)ctl).Nodes.Count > 0)
                        {
                            ((System.Windows.Forms.TreeView)ctl).Nodes[0].Nodes.Clear();
                        }
                        break;
                    case "System.Windows.Forms.ListView":
                        ((System.Windows.Forms.ListView)ctl).Items.Clear();
                        break;
                    case "System.Windows.Forms.DateTimePicker":
                        ((System.Windows.Forms.DateTimePicker)ctl).Value = DateTime.Now;
                        break;
                    case "System.Windows.Forms.TextBox":
                        ((System.Windows.Forms.TextBox)ctl).Text = "";
                        break;
                    case "jalmeBex.Base.Control.ctlComboBox":
                        ((jalmeBex.Base.Control.ctlComboBox)ctl).Text = "";
                        break;
                    case "System.Windows.Forms.CheckBox":
                        ((System.Windows.Forms.CheckBox)ctl).Checked = false;
                        break;
                    case "System.Windows.Forms.RadioButton":
                        ((System.Windows.Forms.RadioButton)ctl).Checked = false;
                        break;
                    case "jalmeBex.Base.Control.ctlPaintContainer":
                        ((jalmeBex.Base.Control.ctlPaintContainer)ctl).m_mthClear(true);
                        break;
                    case "System.Windows.Forms.ComboBox":
                        ((System.Windows.Forms.ComboBox)ctl).Text = " ";
                        break;
                    case "System.Windows.Forms.PictureBox":
                        ((System.Windows.Forms.PictureBox)ctl).Image = null;
                        break;
                    case "System.Windows.Forms.Label":
                        ((System.Windows.Forms.Label)ctl).Text = "";
                        break;
                    default:
                        break;
                }
            }

            // Children are visited whether or not the parent itself was cleared, but nothing below
            // a DataGrid or DateTimePicker is visited.
            if (ctl.HasChildren && stype != "System.Windows.Forms.DataGrid" && stype != "System.Windows.Forms.DateTimePicker")
            {
                foreach (Control ctlChild in ctl.Controls)
                {
                    m_mthClearControl(ctlChild);
                }
            }
        }

        /// <summary>
        /// 设置图片控件
        /// </summary>
        /// <param name="PicboxArr"></param>
        /// <param name="dtRecord"></param>
        public void m_mthSetPicboxVal(PictureBox[] PicboxArr, DataTable dtRecord)
        {

            // intcount is the smaller of the row count and the picture box count.
            int intcount = 0;
            if (dtRecord.Rows.Count > PicboxArr.Length) intcount = PicboxArr.Length;
            else intcount = dtRecord.Rows.Count;

            // For each box index i, the rows are searched for imageid == i. With 3 boxes and rows
            // whose imageids are 2 and 0, intcount is 2: box 0 gets the row with imageid 0, box 1
            // stays unchanged, and box 2 is never visited.
            for (int i = 0; i < intcount; i++)
            {
                for (int j = 0; j < dtRecord.Rows.Count; j++)
                {
                    // imageid must parse as an integer; DBNull converts to "" and makes
                    // Convert.ToInt32 throw.
                    if (Convert.ToInt32(dtRecord.Rows[j]["imageid"].ToString()) == i)
                    {
                        PicboxArr[i].Image = m_imgBinaryToImage(dtRecord.Rows[j]["imagecontent"]);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// objByteArr must be a byte[], so DBNull or any other type throws InvalidCastException.
        /// The stream stays open for the same reason as in m_Filetoimage.
        /// </summary>
        public Image m_imgBinaryToImage(object objByteArr)
        {
            MemoryStream memStream = new MemoryStream((byte[])objByteArr);
            return new Bitmap((Stream)memStream);
        }

        /// <summary>
        /// Reads the leading digits of the text, so "35Y" gives 35. Text that does not start with a
        /// digit leaves strAge empty, and int.Parse then throws into the catch, which returns 100.
        /// </summary>
        private int m_intGetYear(String p_strAge)
        {
            string strAge = "";
            try
            {
                for (int i = 0; i < p_strAge.Length; i++)
                {
                    try
                    {
                        int intValue = int.Parse(p_strAge.Substring(i, 1));
                        strAge += intValue.ToString();
                    }
                    catch
                    {
                        break;
                    }
                }
                return int.Parse(strAge);
            }
            catch
            {
                return 100;
            }
        }

        /// <summary>
        /// 获取控件的数据值(字典)
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="RecordID"></param>
        /// <param name="objDRArr"></param>
        public void m_mthGetCtlContent(Control ctl, string RecordID, ref clsGLS_DetailReocrdInfo_VO[] objDRArr)
        {
            string strcontent, strxml;
            ArrayList objArrList = new ArrayList();
            // Only direct children are scanned here; nested controls are not reached, unlike in
            // m_mthSetControlVal.
            foreach (Control childCtl in ctl.Controls)
            {
                strcontent = "";
                strxml = "";
                clsGLS_DetailReocrdInfo_VO objDRInfo = new clsGLS_DetailReocrdInfo_VO();
                // A flagged control of a type missing from the switch still produces a record,
                // with empty content and XML.
                if (childCtl.AccessibleName != null && childCtl.AccessibleName.Trim().StartsWith("0"))
                {
                    switch (childCtl.GetType().FullName)
                    {
                        case "jalmeBex.Base.Control.ctlTextBoxFind":
                            strcontent = ((jalmeBex.Base.Control.ctlTextBoxFind)childCtl).txtValuse.Trim();
                            break;
                        case "System.Windows.Forms.TextBox":
                            strcontent = ((System.Windows.Forms.TextBox)childCtl).Text.Trim();
                            break;
                        case "System.Windows.Forms.ComboBox":
                            strcontent = ((System.Windows.Forms.ComboBox)childCtl).Text;
                            break;
                        case "System.Windows.Forms.CheckBox":
                            strcontent = ((System.Windows.Forms.CheckBox)childCtl).Checked.ToString();
                            break;
                        case "System.Windows.Forms.RadioButton":
                            strcontent = ((System.Windows.Forms.RadioButton)childCtl).Checked.ToString();
                            break;
                        case "System.Windows.Forms.DateTimePicker":
                            strcontent = ((System.Windows.Forms.DateTimePicker)childCtl).Value.ToString("yyyy-MM-dd HH:mm:ss");
                            break;
                        case "jalmeBex.Base.Control.ctlRichTextBox":
                            strcontent = ((jalmeBex.Base.Control.ctlRichTextBox)childCtl).Text;
                            strxml = ((jalmeBex.Base.Control.ctlRichTextBox)childCtl).m_strGetXmlText();
                            break;
                        case "jalmeBex.Base.Control.ctlComboBox":
                            strcontent = ((jalmeBex.Base.Control.ctlComboBox)childCtl).Text;
                            break;
                        default:
                            break;
                    }

                    objDRInfo.RecordID = RecordID;
                    // Single quotes are stripped from the control name before it becomes
                    // ControlID.
                    objDRInfo.ControlID = childCtl.Name.Replace("'", "");
                    objDRInfo.Ctl_Content = strcontent.Trim();
                    objDRInfo.Ctl_Content_XML = strxml.Trim();
                    objArrList.Add(objDRInfo);
                }
                objDRInfo = null;
            }

            // objDRArr is replaced only when at least one control qualified; otherwise the
            // caller's array is left as it was passed.
            if (objArrList.Count > 0)
            {
                objDRArr = (clsGLS_DetailReocrdInfo_VO[])objArrList.ToArray(typeof(clsGLS_DetailReocrdInfo_VO));
            }
        }
        /// <summary>
        /// 获取图片控件上图片的信息
        /// </summary>
        /// <param name="ctlPicArr"></param>
        /// <param name="RecordID"></param>
        /// <param name="objPicArr"></param>
        public void m_mthGetImageContent(System.Windows.Forms.PictureBox[] ctlPicArr, string RecordID, ref clsPictureBoxValue[] objPicArr)
        {
            byte[] bytimg = null;
            ArrayList objArrList = new ArrayList();
            // intImgID is the array index, so gaps are kept: images in boxes 0 and 2 give IDs 0
            // and 2, which m_mthSetPicboxVal later matches against imageid.
            for (int i = 0; i < ctlPicArr.Length; i++)
            {
                if (ctlPicArr[i].Image != null)
                {
                    clsPictureBoxValue objPicInfo = new clsPictureBoxValue();
                    bytimg = m_bytImageToBinary(ctlPicArr[i].Image);

                    objPicInfo.intWidth = ctlPicArr[i].Image.Width;
                    objPicInfo.intHeight = ctlPicArr[i].Image.Height;
                    objPicInfo.m_bytImage = bytimg;
                    objPicInfo.m_imgBack = null;
                    objPicInfo.m_imgFront = null;
                    objPicInfo.intImgID = i;
                    objPicInfo.m_strRecordID = RecordID;
                    objArrList.Add(objPicInfo);
                }
            }

            // As in m_mthGetCtlContent, objPicArr is left untouched when no box holds an image.
            if (objArrList.Count > 0)
            {
                objPicArr = (clsPictureBoxValue[])objArrList.ToArray(typeof(clsPictureBoxValue));
            }
        }

        /// <summary>
        /// Image转换为二进制
        /// </summary>
        /// <param name="p_img"></param>
        /// <returns></returns>
        public byte[] m_bytImageToBinary(Image p_img)
        {
            MemoryStream ms = new MemoryStream();
            // BMP is written whatever the image's original format, so the bytes are uncompressed
            // and can be much larger than the source file.
            p_img.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            return ms.ToArray();
        }

        /// <summary>
        /// 获取打印项目
        /// </summary>
        /// <param name="objPicarr"></param>
        public string m_mthGetprintpicarr(CheckBox[] objPicarr)
        {
            // Builds a comma-separated list of the indexes of the checked boxes; with boxes 0, 2
            // and 3 checked the result is "0,2,3".
            string strTemp = "";
            for (int i = 0; i < objPicarr.Length; i++)
            {
                if (objPicarr[i].Checked)
                {
                    strTemp = strTemp + Convert.ToString(i) + ",";
                }
            }

            if (strTemp != "")
            {
                // Removes the trailing comma; when nothing is checked the result stays "".
                strTemp = strTemp.Substring(0, strTemp.Length - 1);
            }

            return strTemp;
        }

        /// <summary>
        /// Matches controls to rows by name, ignoring case and surrounding spaces, and does not
        /// check AccessibleName. Every matching row is applied in turn, so if several rows share a
        /// controlid the last one wins.
        /// </summary>
        public void m_mthSetControlVal(Control Ctl, DataTable dtRecord)
        {
            foreach (Control childCtl in Ctl.Controls)
            {
                for (int j = 0; j < dtRecord.Rows.Count; j++)
                {
                    if (childCtl.Name.Trim().ToUpper() == dtRecord.Rows[j]["controlid"].ToString().Trim().ToUpper())
                    {
                        switch (childCtl.GetType().FullName)
                        {
                            // IsTextChangeHideListView is true only while txtValuse is assigned
                            // and is set back to false right after.
                            case "jalmeBex.Base.Control.ctlTextBoxFind":
                                ((jalmeBex.Base.Control.ctlTextBoxFind)childCtl).IsTextChangeHideListView = true;
                                ((jalmeBex.Base.Control.ctlTextBoxFind)childCtl).txtValuse = dtRecord.Rows[j]["ctl_content"].ToString();
                                ((jalmeBex.Base.Control.ctlTextBoxFind)childCtl).IsTextChangeHideListView = false;
                                break;
                            case "System.Windows.Forms.TextBox":
                                childCtl.Text = dtRecord.Rows[j]["ctl_content"].ToString();
                                break;
                            case "System.Windows.Forms.ComboBox":
                                childCtl.Text = dtRecord.Rows[j]["ctl_content"].ToString();
                                break;
                            case "System.Windows.Forms.CheckBox":
                                ((System.Windows.Forms.CheckBox)childCtl).Checked = bool.Parse(dtRecord.Rows[j]["ctl_content"].ToString());
                                break;
                            case "System.Windows.Forms.RadioButton":
                                ((System.Windows.Forms.RadioButton)childCtl).Checked = bool.Parse(dtRecord.Rows[j]["ctl_content"].ToString());
                                break;
                            case "System.Windows.Forms.DateTimePicker":
                                ((System.Windows.Forms.DateTimePicker)childCtl).Value = DateTime.Parse(dtRecord.Rows[j]["ctl_content"].ToString());
                                break;
                            case "jalmeBex.Base.Control.ctlRichTextBox":
                                ((jalmeBex.Base.Control.ctlRichTextBox)childCtl).m_mthSetNewText(dtRecord.Rows[j]["ctl_content"].ToString(), dtRecord.Rows[j]["ctl_content_xml"].ToString());
                                break;
                            case "jalmeBex.Base.Control.ctlComboBox":
                                ((jalmeBex.Base.Control.ctlComboBox)childCtl).Text = dtRecord.Rows[j]["ctl_content"].ToString();
                                break;

                            default:
                                break;
                        }
                    }
                }
                // Recursion runs for every child, so nested controls are filled as well.
                m_mthSetControlVal(childCtl, dtRecord);
            }
        }

        /// <summary>
        /// Copies the ListView into a one-table DataSet and hands it to clsExcelExporter, reporting
        /// the outcome in a message box.
        /// </summary>
        public void m_mthExporttoexcel(ListView LV)
        {
            if (LV.Items.Count == 0)
            {
                MessageBox.Show("无导出数据。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            string strcolname = "";
            DataTable dt = new DataTable("导出报表");
            DataColumn dc = new DataColumn();
            // Column names come from the trimmed header texts, so two headers with the same text
            // make Columns.Add throw DuplicateNameException.
            for (int i = 0; i < LV.Columns.Count; i++)
            {
                strcolname = LV.Columns[i].Text.Trim();
                dc = new DataColumn(strcolname);
                dt.Columns.Add(dc);
            }

            DataSet ds = new DataSet();
            DataRow dr = null;
            for (int i = 0; i < LV.Items.Count; i++)
            {
                dr = dt.NewRow();
                for (int j = 0; j < LV.Columns.Count; j++)
                {
                    strcolname = LV.Columns[j].Text.Trim();
                    // Every item needs at least as many subitems as there are columns, or
                    // SubItems[j] throws.
                    dr[strcolname] = LV.Items[i].SubItems[j].Text.Trim();
                }
                dt.Rows.Add(dr);
            }
            ds.Tables.Add(dt);

            clsExcelExporter objExport = new clsExcelExporter();
            // The method returns nothing; the caller learns the outcome only through the message
            // box shown below.
            bool blnresult = objExport.m_mthExport(ds);
            if (blnresult)
            {
                MessageBox.Show("导出数据成功!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("导出数据失败。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }


    }
}
