/*
 * Supports the ultrasound report screen of this controller. It reads the next pathology number
 * from an XML settings file, checks the database for whether an ultrasound ID is already saved or
 * a report already sent, and fills the report print data. Each database check creates a query
 * service proxy, runs one parameterized SQL statement and reads the first row of the returned
 * DataTable. The two print-data initializers copy the viewer's form fields into a new
 * clsBultraSoundVO and collect its images, one from checked files on disk and the other from eight
 * picture boxes. m_mthPrintPicture and m_mthPrintEnd then draw that object's images and the page
 * footer while moving the shared vertical cursor m_intY, so print data must be initialized before
 * they run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;

using jalmeBex;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Control;
using jalmeBex.Base.Global;
using jalmeBex.Base.Global.Info;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 超声工作站控制器 -功能为以列表的方式进行上下页查看超声
    /// </summary>
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        /// <summary>
        /// 读取病理号规则配置文件-将当前的序号加1，并返回（XML读取）
        /// </summary>
        /// <returns>string</returns>
        public string m_strReadXML()
        {
            // Starts empty, so when the settings file does not exist the method returns an empty
            // string rather than a number.
            string strRe = "";
            try
            {
                // The path is built from the executable's startup folder, so the result depends on
                // where the program runs from, not on the current directory.
                string strRePath = System.Windows.Forms.Application.StartupPath + @"\XmlConfig\SpecialSetting.xml";
                string tempStr = "";
                if (System.IO.File.Exists(strRePath))
                {
                    // Only the entry whose key attribute equals this literal is read.
                    string strTagName = "AnyOne";
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(strRePath);
                    // The first Pathology element anywhere in the document is taken; indexing [0]
                    // throws when there is none, and the catch below then returns "1".
                    System.Xml.XmlNode xmlHospital = doc.DocumentElement.SelectNodes("//Pathology")[0];
                    // The XPath starts with //, so it searches the whole document for the keyed
                    // PathologyIDNumericPart element rather than only the children of the
                    // Pathology node found above.
                    System.Xml.XmlNode xmlNodeHospital = xmlHospital.SelectSingleNode("//PathologyIDNumericPart[@key='" + strTagName + "']");
                    if (xmlHospital != null)
                    {
                        // The stored counter is read from the element's value attribute.
                        tempStr = xmlNodeHospital.Attributes["value"].Value;
                    }
                    else
                    {
                        tempStr = "1";
                    }                    
                    // Adds one to the stored number and returns it as a string, for example a
                    // stored value of 41 gives "42". The file itself is only read here and is not
                    // written back.
                    strRe = Convert.ToString(Convert.ToInt32(tempStr) + 1);   
                }
            }
            catch
            {
                // Any failure while loading, selecting or parsing, such as a missing node or a
                // non-numeric value, falls back to "1".
                strRe = "1";
            }
            return strRe;
        }

        /// <summary>
        /// 判断当前编辑是否为编辑状态
        /// 如果为编辑状态病理ID按钮禁用
        /// </summary>
        public void m_mthSetEnabled()
        {
            // An empty edit record ID means a new report, so the ultrasound ID box stays editable.
            if (string.IsNullOrEmpty(m_strEditRecodid))
            {
                m_objViewer.m_txtBultraSoundID.Enabled = true;
            }
            else
            {
                //判断编辑的报告是否已经审核，如果已经审核则病理ID按钮禁用
                DataTable dt = null;
                // Looks for the edited record among reports with sendstatus 1; a match means the
                // report has already gone out.
                string strsql = "select recordid from ar_apply_report where sendstatus = 1 and recordid = ?";

                Inf_clsBultrasoundWorkStationQuerySvc objRemoteService = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                // The edited record ID is bound to the single ? placeholder.
                objRemoteService.m_lngGetDataByParmArr(strsql, ref dt, new object[] { m_strEditRecodid }, false);
                // No row means the report has not been sent, so the ID can still be changed; a row
                // disables the box.
                if (dt.Rows.Count == 0)
                {
                    m_objViewer.m_txtBultraSoundID.Enabled = true;
                }
                else
                {
                    m_objViewer.m_txtBultraSoundID.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 输入超声号的时候，去超声表查是否有这个超声记录
        /// </summary>
        /// <param name="p_strID"></param>
        /// <returns></returns>
        public bool m_mthISTheSavePID(string p_strID, out string p_strRecordID)
        {
            //判断病理是否已经保存
            p_strRecordID = "";
            // Filled by the service call below through the ref parameter.
            DataTable dt = null;
            // Searches saved form content for the control named m_txtBultraSoundID whose stored
            // text equals the entered ID, which maps an ultrasound number back to its record.
            string strsql = "select tb.recordid from  ar_content tb where tb.controlid = 'm_txtBultraSoundID' and tb.ctl_content = ?";

            Inf_clsBultrasoundWorkStationQuerySvc objRemoteService = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // The entered ID is trimmed before binding, so surrounding spaces do not cause a miss.
            objRemoteService.m_lngGetDataByParmArr(strsql, ref dt, new object[] { p_strID.Trim()}, true);
            if (dt.Rows.Count == 0)
            {
                // No saved record uses this ID; the out value stays an empty string.
                return false;
            }
            else
            {
                // Only the first matching record ID is returned when several records share the ID.
                p_strRecordID = dt.Rows[0]["recordid"].ToString().Trim();
                return true;
            }
        }

        /// <summary>
        /// 保存按钮的tag
        /// </summary>
        /// <param name="p_obj">儲存過的ID</param>
        public void m_mthSaveObjectFormTag(object p_obj)
        {
            // Keeps the given object on the Save button's Tag, where other code can read back the
            // ID that was saved.
            m_objViewer.m_btnSave.Tag = p_obj;
        }

        /// <summary>
        /// 判断病理号是否已经被使用
        /// </summary> 
        /// <param name="p_strRECORDID">病理主表ID</param>
        /// <param name="p_strctl_content">病理号</param>
        /// <returns></returns>
        public int m_lngCheckMaxPathologyID(string p_strRECORDID, string p_strctl_content)
        {
            // Filled by the service call through the ref parameter.
            DataTable dt = null;
            Inf_clsBultrasoundWorkStationQuerySvc objSvc = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            // Counts rows for the given record whose trimmed ultrasound ID content equals the
            // given text; a result of 0 means that record does not hold this ID.
            string sql = @"select count (*) nums from ar_content  where recordid = ? and controlid = 'm_txtBultraSoundID' and trim (ctl_content) = ?";
            long Num = objSvc.m_lngGetDataByParmArr(sql, ref dt,new object[] { p_strRECORDID, p_strctl_content }, true);
            // The count always comes back as one row named nums, so the first row is read directly
            // and converted to an int.
            return Convert.ToInt32(dt.Rows[0]["nums"].ToString());
        }

        /// <summary>
        /// 字符串切割（岁）
        /// </summary>
        /// <param name="p_strOldAge"></param>
        /// <returns></returns>
        private string m_mstrDualAge(string p_strOldAge)
        {
            // Defaults to the input, so it is also the fallback when the cut below fails.
            string resAge = p_strOldAge;
            try
            {
                // An age that is already a plain number is returned unchanged.
                if (IsNumber(p_strOldAge))
                {
                    return p_strOldAge;
                }
                else
                {
                    // For ages written with the year unit, the text before the first unit
                    // character is kept, for example "35岁" gives "35".
                    int indexWave = resAge.IndexOf("岁");
                    if (indexWave >= 0)
                    {
                        resAge = resAge.Substring(0, indexWave);
                    }
                    else
                    {
                        // Text without the unit character, such as an age given in months, becomes
                        // "0".
                        resAge = "0";
                    }
                }
            }
            catch
            {
                // On any exception the original text is returned untouched.
                resAge = p_strOldAge;
            }
            return resAge;
        }

        /// <summary>
        ///  取得病人ID,
        /// </summary>
        /// <param name="p_strApplyID"></param>
        /// <returns></returns>
        public string m_strGetPatientIdByApplyID(string p_strApplyID)
        {
            string sql;
            // Stays empty when the query fails or finds no card.
            string strPatientID = "";
            object[] objParamArrValue = new object[1] { p_strApplyID };
            DataTable dtbResult = null;

            // Joins the apply record to the patient card table on the card number to find the
            // patient ID; distinct removes duplicates when one patient matches several times.
            sql = @"select distinct b.patientid_chr
            from ar_common_apply a, t_bse_patientcard b
            where a.cardno = b.patientcardid_chr and a.applyid = ?";
            ;
            Inf_clsBultrasoundWorkStationQuerySvc objSvc = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            long lngRes = objSvc.m_lngGetDataByParmArr(sql, ref dtbResult, objParamArrValue, false);

            // A result of zero or less from the service is treated as failure, and the empty ID is
            // returned.
            if (lngRes > 0)
            {
                // Only the first column of the first row is used.
                if (dtbResult.Rows.Count > 0) strPatientID = dtbResult.Rows[0][0].ToString(); else strPatientID = "";

            }

            // An empty string means no patient ID could be found for this apply ID.
            return strPatientID;
        }

        /// <summary>
        /// 保存X片感染信息
        /// </summary>
        public void m_mthUpdateWinInfection(string p_strPATIENTID_CHR, string p_strOUTPATRECIPEID_CHR)
        {
        }

        /// <summary>
        /// 取感染信息(需要屏蔽)
        /// </summary>
        /// <param name="p_selectIndex"></param>
        public void m_mthGetInfectionInfo(string p_selectIndex)
        {
            // The argument is used as an apply ID and resolved to a patient ID, which is empty
            // when no match exists.
            string strPatientId = m_strGetPatientIdByApplyID(p_selectIndex);
            if (strPatientId.Trim() == string.Empty)
            {
              
            }
        }


        /// <summary>
        /// 获取对象
        /// </summary>
        public void m_mthInitialPrintDataFS()
        {
            // Helper used only to read the report title setting from the XML configuration.
            clsPublic pub = new Ris.Base.Utility_AI.Gui.clsPublic();
            // Reads the print title from the Pathology section under the AnyOne key into
            // m_strReportTitle.
            m_strReportTitle = pub.m_strReadXML("Pathology", "BUltraSoundHtmlPrintTitle", "AnyOne");//读取XML出书名目前无用处
            //获取医院名称
            m_strHospitalName = "";
            // The hospital name comes from global settings and decides both the font family and
            // the spacing of the printed name below.
            string strHospital = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR;
            // Default body font size, used when the font-size box is empty or holds text that is
            // not an integer.
            int intFontSize = 12;
            if (!string.IsNullOrEmpty(m_objViewer.m_cboFontSize.Text))
            {
                try
                {
                    // For example "14" gives 14 points, while "14.5" throws and falls back to 12.
                    intFontSize = int.Parse(m_objViewer.m_cboFontSize.Text);
                }
                catch
                {
                    intFontSize = 12;
                }
            }
            // A hospital name containing this literal selects the 楷体_GB2312 family for every print
            // font; any other name uses 宋体, except the hospital title, which is 楷体_GB2312 in both
            // branches.
            if (strHospital.IndexOf("茶山") > -1)
            {
                objFontBoldReportTitle = new Font("楷体_GB2312", 20, FontStyle.Bold);
                objFontHospitalTitle = new System.Drawing.Font("楷体_GB2312", 25);
                // Only the normal body font follows the user's chosen size; the title, bold and
                // small fonts keep fixed sizes.
                objFontNormal = new System.Drawing.Font("楷体_GB2312", intFontSize);
                objFontBold = new System.Drawing.Font("楷体_GB2312", 12, FontStyle.Bold);
                objFontNormaler = new System.Drawing.Font("楷体_GB2312", 11, FontStyle.Bold);
            }
            else
            {
                objFontBoldReportTitle = new Font("宋体", 20, FontStyle.Bold);
                objFontHospitalTitle = new System.Drawing.Font("楷体_GB2312", 25);
                objFontNormal = new System.Drawing.Font("宋体", intFontSize);
                objFontBold = new System.Drawing.Font("宋体", 12, FontStyle.Bold);
                objFontNormaler = new System.Drawing.Font("宋体", 11, FontStyle.Bold);
            }
            string tagDir = null;

            // Short names of up to six characters get a full-width space after each character to
            // spread them across the header, for example a 4-character name becomes 8 characters
            // with a trailing space; longer names are used as they are.
            if (strHospital.Length <= 6)
            {
                for (int i = 0; i < strHospital.Length; i++)
                {
                    m_strHospitalName = m_strHospitalName + strHospital.Substring(i, 1) + "　";
                }
            }
            else
                m_strHospitalName = strHospital;

            //获取打印选项中的Logo图像
            objImage = jalmeBex.Pub.Utility.clsCommon.m_mthGetLogo(System.Windows.Forms.Application.StartupPath + "\\Logo", ref tagDir);

            // A fresh object is built on every call, so data from an earlier print never carries
            // over.
            m_objBultraSoundVo = new clsBultraSoundVO();
            m_objBultraSoundVo.m_strPatientName = m_objViewer.m_txtName.Text;
            m_objBultraSoundVo.m_strSex = m_objViewer.m_cboSex.Text;
            // The department is taken from Text here, while m_mthInitialPrintData reads
            // SelectedText from the same control.
            m_objBultraSoundVo.m_strDepName = m_objViewer.m_txtDept.Text;
            m_objBultraSoundVo.m_strBedNo = m_objViewer.m_txtBedNO.Text;
            m_objBultraSoundVo.m_strBultraSoundNo = m_objViewer.m_txtBultraSoundID.Text;
            m_objBultraSoundVo.m_strBihNo = m_objViewer.m_txtInPatientID.Text;
            m_objBultraSoundVo.m_strApplyDoctor = m_objViewer.m_txtApplyDoctor.SelectedText;
            m_objBultraSoundVo.m_strCheckPart = m_objViewer.m_txtCheckPart.Text;
            m_objBultraSoundVo.m_strClinicalDiano = m_objViewer.m_txtDeliverOrganism.Text;
            m_objBultraSoundVo.m_strBultraSoundSee = m_objViewer.m_txtPatholoySaw.Text;
            m_objBultraSoundVo.m_strBultraSoundTip = m_objViewer.m_txtPatholoyDiagnoses.Text;
            // The check date is printed as year-month-day only, with no time part.
            m_objBultraSoundVo.m_strCheckTime = m_objViewer.m_dtpRecordDate.Value.ToString("yyyy-MM-dd");
            m_objBultraSoundVo.m_strCheckDoctor = m_objViewer.m_txtReportDoctor.SelectedText.Trim();
            m_objBultraSoundVo.m_strAge = m_objViewer.m_txtAge.Text;

            /*以下处理图片*/
            m_objBultraSoundVo.m_objPictrueArr = new System.Collections.ArrayList();
            // Declared together with intImgCount below but not used in this method.
            Image objResizedImg = null;
            int intImgCount = 0;
            List<string> lstFiles = null;
            // With no image list or an empty one, the picture array stays empty and
            // m_mthPrintPicture prints no image section.
            if (m_lstImage != null && m_lstImage.Count > 0)
            {
                lstFiles = new List<string>();
                for (int i = 0; i < m_lstImage.Count; i++)
                {
                    AIclsRISImageInfo var = m_lstImage[i];
                    // An image counts only when it is ticked, has a file name and that file still
                    // exists on disk, so deleted files are skipped silently.
                    if (var != null && var.m_blnIsChecked && !string.IsNullOrEmpty(var.m_strFileName) && File.Exists(var.m_strFileName))
                    {
                        lstFiles.Add(var.m_strFileName);
                    }
                }

                Image imgOne = null;
                // The size each image is scaled to depends on how many images were chosen: one is
                // passed 300 and 260, two are passed 260 and 220, three are passed 205 and 205,
                // and four or more are passed 260 and 160.
                if (lstFiles.Count == 1)
                {
                    imgOne = null;
                    // An image that cannot be read comes back null and is left out, so the array
                    // can end up shorter than the number of chosen files.
                    imgOne = m_mthGetImageObjRead(lstFiles[0].ToString());
                    if (imgOne != null)
                    {
                        // The loaded image is cast to Bitmap before clsResizeImage.Apply is
                        // called, and the result replaces it in imgOne.
                        imgOne = clsResizeImage.Apply((Bitmap)imgOne, 300, 260);
                        m_objBultraSoundVo.m_objPictrueArr.Add(imgOne);
                    }

                }
                else if (lstFiles.Count == 2)
                {
                    imgOne = null;
                    imgOne = m_mthGetImageObjRead(lstFiles[0].ToString());
                    if (imgOne != null)
                    {
                        imgOne = clsResizeImage.Apply((Bitmap)imgOne, 260, 220);
                        m_objBultraSoundVo.m_objPictrueArr.Add(imgOne);
                    }

                    imgOne = null;
                    imgOne = m_mthGetImageObjRead(lstFiles[1].ToString());
                    if (imgOne != null)
                    {
                        imgOne = clsResizeImage.Apply((Bitmap)imgOne, 260, 220);
                        m_objBultraSoundVo.m_objPictrueArr.Add(imgOne);
                    }
                }
                else if (lstFiles.Count == 3)
                {
                    imgOne = null;
                    imgOne = m_mthGetImageObjRead(lstFiles[0].ToString());
                    if (imgOne != null)
                    {
                        imgOne = clsResizeImage.Apply((Bitmap)imgOne, 205, 205);
                        m_objBultraSoundVo.m_objPictrueArr.Add(imgOne);
                    }

                    imgOne = null;
                    imgOne = m_mthGetImageObjRead(lstFiles[1].ToString());
                    if (imgOne != null)
                    {
                        imgOne = clsResizeImage.Apply((Bitmap)imgOne, 205, 205);
                        m_objBultraSoundVo.m_objPictrueArr.Add(imgOne);
                    }

                    imgOne = null;
                    imgOne = m_mthGetImageObjRead(lstFiles[2].ToString());
                    if (imgOne != null)
                    {
                        imgOne = clsResizeImage.Apply((Bitmap)imgOne, 205, 205);
                        m_objBultraSoundVo.m_objPictrueArr.Add(imgOne);
                    }
                }
                else if (lstFiles.Count >= 4)
                {
                    // At most the first eight chosen files are used; for example twelve ticked
                    // images print only the first eight.
                    int intCount=lstFiles.Count;
                    if (lstFiles.Count > 8) 
                    {
                        intCount=8;
                    }
                    for (int i = 0; i < intCount; i++)
                    {
                        imgOne = null;
                        imgOne = m_mthGetImageObjRead(lstFiles[i].ToString());
                        if (imgOne != null)
                        {
                            // Every image in the four-or-more case gets the same 260 by 160 size.
                            imgOne = clsResizeImage.Apply((Bitmap)imgOne, 260, 160);
                            m_objBultraSoundVo.m_objPictrueArr.Add(imgOne);
                        }
                    }
                }
            
            }

        }

        /// <summary>
        /// 获取对象
        /// </summary>
        public void m_mthInitialPrintData()
        {
            // Same header setup as m_mthInitialPrintDataFS, but the body font is always 12 points
            // and ignores the font-size box.
            clsPublic pub = new Ris.Base.Utility_AI.Gui.clsPublic();
            m_strReportTitle = pub.m_strReadXML("Pathology", "BUltraSoundHtmlPrintTitle", "AnyOne");//读取XML出书名目前无用处
            //获取医院名称
            m_strHospitalName = "";
            string strHospital = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR;
            // A hospital name containing this literal switches most fonts to 楷体_GB2312; the
            // hospital title font is the same in both branches.
            if (strHospital.IndexOf("茶山") > -1)
            {
                objFontBoldReportTitle = new Font("楷体_GB2312", 20, FontStyle.Bold);
                objFontHospitalTitle = new System.Drawing.Font("楷体_GB2312", 25);
                objFontNormal = new System.Drawing.Font("楷体_GB2312", 12);
                objFontBold = new System.Drawing.Font("楷体_GB2312", 12, FontStyle.Bold);
                objFontNormaler = new System.Drawing.Font("楷体_GB2312", 11, FontStyle.Bold);
            }
            else
            {
                objFontBoldReportTitle = new Font("宋体", 20, FontStyle.Bold);
                objFontHospitalTitle = new System.Drawing.Font("楷体_GB2312", 25);
                objFontNormal = new System.Drawing.Font("宋体", 12);
                objFontBold = new System.Drawing.Font("宋体", 12, FontStyle.Bold);
                objFontNormaler = new System.Drawing.Font("宋体", 11, FontStyle.Bold);
            }
            string strTagDir = null;
            // Names of six characters or fewer are spread out with a full-width space after each
            // character; longer names are kept as they are.
            if (strHospital.Length <= 6)
            {
                for (int i = 0; i < strHospital.Length; i++)
                {
                    m_strHospitalName = m_strHospitalName + strHospital.Substring(i, 1) + "　";
                }
            }
            else
                m_strHospitalName = strHospital;

            //获取打印选项中的Logo图像
            objImage = jalmeBex.Pub.Utility.clsCommon.m_mthGetLogo(System.Windows.Forms.Application.StartupPath + "\\Logo", ref strTagDir);

            // A new object replaces any earlier print data on each call.
            m_objBultraSoundVo = new clsBultraSoundVO();
            m_objBultraSoundVo.m_strPatientName = m_objViewer.m_txtName.Text;
            m_objBultraSoundVo.m_strSex = m_objViewer.m_cboSex.Text;
            // The department here comes from SelectedText, unlike the Text used by
            // m_mthInitialPrintDataFS.
            m_objBultraSoundVo.m_strDepName = m_objViewer.m_txtDept.SelectedText;
            m_objBultraSoundVo.m_strBedNo = m_objViewer.m_txtBedNO.Text;
            m_objBultraSoundVo.m_strBultraSoundNo = m_objViewer.m_txtBultraSoundID.Text;
            m_objBultraSoundVo.m_strBihNo = m_objViewer.m_txtInPatientID.Text;
            m_objBultraSoundVo.m_strApplyDoctor = m_objViewer.m_txtApplyDoctor.SelectedText;
            m_objBultraSoundVo.m_strCheckPart = m_objViewer.m_txtCheckPart.Text;
            m_objBultraSoundVo.m_strClinicalDiano = m_objViewer.m_txtDeliverOrganism.Text;
            m_objBultraSoundVo.m_strBultraSoundSee = m_objViewer.m_txtPatholoySaw.Text;
            m_objBultraSoundVo.m_strBultraSoundTip = m_objViewer.m_txtPatholoyDiagnoses.Text;
            // The check date keeps only the year-month-day part.
            m_objBultraSoundVo.m_strCheckTime = m_objViewer.m_dtpRecordDate.Value.ToString("yyyy-MM-dd");
            m_objBultraSoundVo.m_strCheckDoctor = m_objViewer.m_txtReportDoctor.SelectedText.Trim();
            m_objBultraSoundVo.m_strAge = m_objViewer.m_txtAge.Text;

            /*以下处理图片*/
            m_objBultraSoundVo.m_objPictrueArr = new System.Collections.ArrayList();
            // Images come from the eight fixed picture boxes in order 0 to 7, each added only when
            // its check box is ticked, so the array holds at most eight images, unscaled, in
            // on-screen order.
            if (m_objViewer.chk0.Checked)
            {
                m_objBultraSoundVo.m_objPictrueArr.Add(m_objViewer.pic0.Image);
            }
            if (m_objViewer.chk1.Checked)
            {
                m_objBultraSoundVo.m_objPictrueArr.Add(m_objViewer.pic1.Image);
            }
            if (m_objViewer.chk2.Checked)
            {
                m_objBultraSoundVo.m_objPictrueArr.Add(m_objViewer.pic2.Image);
            }
            if (m_objViewer.chk3.Checked)
            {
                m_objBultraSoundVo.m_objPictrueArr.Add(m_objViewer.pic3.Image);
            }
            if (m_objViewer.chk4.Checked)
            {
                m_objBultraSoundVo.m_objPictrueArr.Add(m_objViewer.pic4.Image);
            }
            if (m_objViewer.chk5.Checked)
            {
                m_objBultraSoundVo.m_objPictrueArr.Add(m_objViewer.pic5.Image);
            }
            if (m_objViewer.chk6.Checked)
            {
                m_objBultraSoundVo.m_objPictrueArr.Add(m_objViewer.pic6.Image);
            }
            if (m_objViewer.chk7.Checked)
            {
                m_objBultraSoundVo.m_objPictrueArr.Add(m_objViewer.pic7.Image);
            }
        }

        /// <summary>
        /// Takes the page event but draws nothing.
        /// </summary>
        public void m_mthPrintTitle(PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// Draws the chosen images starting at the current m_intY and moves m_intY below them, so
        /// the footer and any later content are placed under the pictures.
        /// </summary>
        private void m_mthPrintPicture(PrintPageEventArgs e)
        {
            //图像区域
            int intWidth=400;
            // Most layouts draw each image stretched into this 400 by 230 box whatever its own
            // size.
            int intHeight=230;
            // Used only by the three-image layout, which copies each image into a 200 by 150
            // bitmap and draws it at that size.
            Size objSize = new Size(200, 150);

            #region  设置图像位置 

            // With no images, nothing is drawn, not even the section label.
            if (m_objBultraSoundVo.m_objPictrueArr.Count > 0)
            {
                Image img =null;
                m_strTemp = "超声图像:";
                // The label sits 22 units above the first image row, at 4.5% of the page width
                // from the left.
                e.Graphics.DrawString(m_strTemp, objFontBold, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045f, m_intY - 22);

                Image objResizedImg = null;
              
                // Worked offsets for the layouts below: one image starts at 30% of the page width
                // and moves m_intY by 260; two images sit side by side at m_intLeftX+30 and
                // m_intLeftX+450 and also move it by 260; three images move it by 175 (150 plus
                // 25).
                if (m_objBultraSoundVo.m_objPictrueArr.Count == 1)
                {
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    e.Graphics.DrawImage(objResizedImg, e.PageBounds.Width * 0.3f, m_intY, intWidth, intHeight);
                    // Vertical gap of 30 below the single image.
                    m_intY = m_intY + 30 + intHeight;       
                }
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 2)
                {
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    // The second column starts 50 to the right of m_intLeftX plus one image width,
                    // so with width 400 it is at m_intLeftX+450, leaving a 20-unit gap after the
                    // first image at m_intLeftX+30.
                    m_intX = m_intLeftX + intWidth+50;

                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + 30 + intHeight;   
                }  
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 3)
                {
                    img = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    // Each of the three images is copied into a new 200 by 150 bitmap, and its
                    // Width and Height drive the spacing that follows.
                    objResizedImg = new Bitmap(img, objSize);
                    m_intX = m_intLeftX + 30;
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY);
                    // The next image starts 20 units right of the one just drawn, for example at
                    // m_intLeftX+250 and then m_intLeftX+470.
                    m_intX = m_intX + objResizedImg.Width + 20;

                    img = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    objResizedImg = new Bitmap(img, objSize);
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY);
                    m_intX = m_intX + objResizedImg.Width + 20;

                    img = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                    objResizedImg = new Bitmap(img, objSize);
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY);
                    m_intY = m_intY + 25 + objResizedImg.Height;
                }
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 4)
                {
                  
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    // Moves to the second row 15 units below the first.
                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    // A larger 25-unit gap follows the last row in the four-image layout.
                    m_intY = m_intY + 25 + intHeight;
                }
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 5)
                {
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[4];
                    // The odd fifth image sits alone in the left column of the third row.
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    // Ends the five-image layout 15 units below the last row.
                    m_intY = m_intY + 15 + intHeight;
                }
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 6)
                {
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);

                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[4];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[5];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + 15 + intHeight;
                }
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 7)
                {
                   objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[4];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[5];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[6];
                    // The odd seventh image sits alone in the left column of the fourth row.
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intY = m_intY + 15 + intHeight;
                }
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 8)
                {                
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);
                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);

                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[4];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[5];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);

                    m_intY = m_intY + intHeight + 15;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[6];
                    e.Graphics.DrawImage(objResizedImg, m_intLeftX + 30, m_intY, intWidth, intHeight);
                    m_intX = m_intLeftX + intWidth + 50;
                    objResizedImg = (Image)m_objBultraSoundVo.m_objPictrueArr[7];
                    e.Graphics.DrawImage(objResizedImg, m_intX, m_intY, intWidth, intHeight);

                    m_intY = m_intY + 15 + intHeight;
                }

            }
            #endregion
        }


        private void m_mthPrintEnd(PrintPageEventArgs e)
        {
            // Check parts containing both of these literal words get the long disclaimer footer;
            // all others get the short one-line footer.
            if (m_objViewer.m_txtCheckPart.Text.Contains("胎儿") && m_objViewer.m_txtCheckPart.Text.Contains("彩超"))
            {
                // The footer is pinned at 85% of the page height whatever m_intY was, so it does
                // not follow the content above.
                m_intY = e.PageBounds.Height * 0.85f;

                // A rule is drawn from the left margin to 93% of the page width.
                e.Graphics.DrawLine(System.Drawing.Pens.Black, m_intLeftX, m_intY, e.PageBounds.Width * 0.93f, m_intY);

                //切割字符串使缩进
                float intFirstRowIndent = e.Graphics.MeasureString("缩进", objFontNormal, e.PageBounds.Width - 30).Width;
                // Leaves 5 units between the rule and the disclaimer text.
                m_intY = m_intY + 5;

                m_strTemp = "本次超声检查仅对上述检查项目提供诊断信息，没有描述的胎儿结构不在此检查范围内，胎儿四腔心未见异常，只能排除50%～70%胎儿先心病。胎儿耳、指、趾、甲状腺等众多结构及胎儿性别与生殖器有关的问题不在超声常规检查范围内。本提示仅作为临床诊断的参考依据之一！";

                // The wrapped disclaimer is drawn with the small bold font and no extra string in
                // the last argument.
                clsPrintXmlText ptText = new clsPrintXmlText(objFontNormaler, System.Drawing.Color.Black, m_strTemp, "");
                // The first line is indented by the measured width of a two-character string in
                // the normal font.
                ptText.m_intRowIndent = (int)intFirstRowIndent;

                // The text is painted into a box starting at the left margin, 88% of the page wide
                // and 45 units tall.
                Rectangle objRecPrintXml = new Rectangle((int)m_intLeftX, (int)m_intY, (int)(e.PageBounds.Width * 0.88f), 45);
                ptText.m_mthToPaint(e.Graphics, objRecPrintXml, true);

                // Skips 60 units past the disclaimer box before printing the doctor's name.
                m_intY += 60;

                // The check doctor is printed on the right at 75% of the page width.
                e.Graphics.DrawString("检查医师:" + m_objBultraSoundVo.m_strCheckDoctor, objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.75f, m_intY);
                m_intY = m_intY + 20;

            }
            else
            {
                // The short footer sits lower, at 90% of the page height.
                m_intY = e.PageBounds.Height * 0.9f;

                e.Graphics.DrawLine(System.Drawing.Pens.Black, m_intLeftX, m_intY, e.PageBounds.Width * 0.93f, m_intY);
               
                m_intY = m_intY + 15;
               
                // Greeting, disclaimer and check doctor's name share a single line, separated by
                // spaces only.
                m_strTemp = " 祝您身体健康！ 此报告单仅供临床参考！                           检查医师:" + m_objBultraSoundVo.m_strCheckDoctor;
                e.Graphics.DrawString(m_strTemp, objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.06f, m_intY);

                m_intY = m_intY + 20;

            }

            // Page numbering reads current page over total, both taken from fields set by the
            // printing code; it is drawn 20 units below the last footer line at 45% of the page
            // width in either branch.
            m_strTemp = "第" + m_intCurrentpage + "页" + "/共" + m_intTotalPage + "页";
            e.Graphics.DrawString(m_strTemp, objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.45f, m_intY);

        }




    }
}
