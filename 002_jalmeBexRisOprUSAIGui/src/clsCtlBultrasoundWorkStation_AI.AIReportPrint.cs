using jalmeBex.Base.Gui;
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Base.Global.Info;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 乳腺超声工作站控制器
    /// </summary>
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        #region 影像打印
        /// <summary>
        /// 初始化AI打印数据-对应clsCtlBultrasoundWorkStation_AI.m_mthInitialPrintData
        /// </summary>
        /// <param name="lstPrintImageInfo"></param>
        public void m_mthInitialPrintDataAI(List<clsRISImageInfo> lstPrintImageInfo)
        {
            // The list is rebuilt from scratch below; without this clear, a second print would
            // append to the previous run's images and inflate the page count computed from its
            // Count.
            m_lstObjPrintImage.Clear();

            // Reset here and recomputed after the image loop from whether any left/right breast
            // image was found.
            m_blnIsHealthy = false;

            objImage = null;
            clsPublic objPublic = new clsPublic();

            // Shared with both print-page methods, which draw every header field with this font.
            objFontNormal = new Font("幼圆", 12);

            #region 超声打印报告单固定模板图片，部分项目有HOSPITALID
            // Template choice starts with a hospital-specific "<HospitalID>AI.png" under RisImages
            // and falls back to the generic AI template when that file is missing.
            string strFileURL = Application.StartupPath + @"//RisImages//" + m_strHospitalID + "AI.png";
            if (!File.Exists(strFileURL))
            {
                strFileURL = Application.StartupPath + "//RisImages//超声检查报告单AI.png";
            }

            // With AI29 on, the AI template family is kept and AI37 swaps in its no-logo variant;
            // with AI29 off the choice restarts from the non-AI family (hospital-specific
            // "<HospitalID>.png", then the generic file) and AI37 swaps in that family's no-logo
            // variant. No-logo paths are not checked for existence.
            if (m_objViewer.m_dicAIReportorParams["AI29"])
            {
                if (m_objViewer.m_dicAIReportorParams["AI37"])
                {
                    // This overrides even a hospital-specific template found above.
                    strFileURL = Application.StartupPath + "//RisImages//超声检查报告单AI-NoLogo.png";
                }
            }
            else
            {
                strFileURL = Application.StartupPath + @"//RisImages//" + m_strHospitalID + ".png";
                if (!File.Exists(strFileURL))
                {
                    strFileURL = Application.StartupPath + "//RisImages//超声检查报告单.png";
                }
                if (m_objViewer.m_dicAIReportorParams["AI37"])
                {
                    strFileURL = Application.StartupPath + "//RisImages//超声检查报告单-NoLogo.png";
                }
            }

            // File.OpenRead throws when the chosen path does not exist, so a missing template
            // aborts this method before m_objBultraSoundVo and the conclusion text are rebuilt.
            FileStream objFileStream = File.OpenRead(strFileURL);
            int intStreamLength = (int)objFileStream.Length;
            byte[] objImage_Byte = new byte[intStreamLength];
            objFileStream.Read(objImage_Byte, 0, intStreamLength);
            // The bytes are copied into a MemoryStream so the Image no longer depends on the file
            // stream closed on the next line; the MemoryStream is left open for the image's
            // lifetime, which GDI+ images loaded from a stream need.
            objImage = Image.FromStream(new MemoryStream(objImage_Byte));
            objFileStream.Close();
            #endregion

            #region  赋值Vo
            // A new VO on every call; both print-page methods skip all drawing while it is null.
            this.m_objBultraSoundVo = new clsBultraSoundVO();
            m_objBultraSoundVo.m_strPatientName = m_objViewer.m_txtName.Text;
            m_objBultraSoundVo.m_strSex = m_objViewer.m_cboSex.Text;
            m_objBultraSoundVo.m_strBultraSoundNo = m_objViewer.m_txtBultraSoundID.Text;
            m_objBultraSoundVo.m_strBihNo = m_objViewer.m_txtInPatientID.Text;
            m_objBultraSoundVo.m_strCheckPart = m_objViewer.m_txtCheckPart.Text;
            // Only the date part is printed, in yyyy-MM-dd form.
            m_objBultraSoundVo.m_strCheckTime = m_objViewer.m_dtpRecordDate.Value.ToString("yyyy-MM-dd");
            // Takes the selected text of the report-doctor control, trimmed, rather than its whole
            // Text.
            m_objBultraSoundVo.m_strCheckDoctor = m_objViewer.m_txtReportDoctor.SelectedText.Trim();
            m_objBultraSoundVo.m_strAge = m_objViewer.m_txtAge.Text;
            //动态数组（图片数组）m_objPictrueArr
            m_objBultraSoundVo.m_objPictrueArr = new ArrayList();
            #endregion

            // Fixed fallback image appended after a left/right image when AI30 is on and no
            // ".3.png" sibling exists beside it.
            var strAILocationFile = Application.StartupPath + @"//RisImages//1.0000000.000000.0000000000.000000000000000000_Location.png";
            bool blnHasRightOrLeftImage = false;

            #region 打印图片，增加AI筛查报告单对图片的处理
            // Each entry is classified by file name: names containing "Healthy4Report", "Similar"
            // or a two-digit suffix such as ".11.png", ".14.png", ".21.png" or ".24.png" print
            // unchanged; every other name counts as a left/right breast image.
            foreach (var objRISImage in lstPrintImageInfo)
            {
                var strFileName = objRISImage.m_strFileName;
                if (strFileName.Contains("Healthy4Report") ||
                    strFileName.Contains(".11.png") || strFileName.Contains(".12.png") ||
                    strFileName.Contains(".21.png") || strFileName.Contains(".22.png") ||
                    strFileName.Contains("Similar") || strFileName.Contains(".13.png") || strFileName.Contains(".14.png") || strFileName.Contains(".23.png") || strFileName.Contains(".24.png"))
                {
                    m_lstObjPrintImage.Add(objRISImage);
                }
                else
                {
                    // Any such image marks the report as not healthy once the loop ends.
                    blnHasRightOrLeftImage = true;
                    var strLocationFile = strFileName;
                    // A ".1.png" image is swapped for its ".2.png" sibling, e.g. "a.1.png" becomes
                    // "a.2.png". The new name is written into the caller's clsRISImageInfo object,
                    // so the list passed in is changed as well; two-digit names such as "a.11.png"
                    // were already routed to the branch above.
                    if (strLocationFile.Contains(".1.png"))
                        strLocationFile = strLocationFile.Replace(".1.png", ".2.png");
                    objRISImage.m_strFileName = strLocationFile;
                    m_lstObjPrintImage.Add(objRISImage);

                    // With AI30 each left/right image is followed by one extra entry and so takes
                    // two grid slots: the ".3.png" sibling when that file exists on disk,
                    // otherwise the fixed location image. Example: "a.2.png" adds "a.3.png" if
                    // present.
                    if (m_objViewer.m_dicAIReportorParams["AI30"])
                    {
                        clsRISImageInfo objRISImageInfo = new clsRISImageInfo();
                        string strAILocationFile3 = strLocationFile.Replace(".2.png", ".3.png");
                        if (File.Exists(strAILocationFile3))
                            objRISImageInfo.m_strFileName = strAILocationFile3;
                        else
                            objRISImageInfo.m_strFileName = strAILocationFile;
                        m_lstObjPrintImage.Add(objRISImageInfo);
                    }
                }
            }
            #endregion

            // An empty input list leaves no left/right image, so the report counts as healthy.
            m_blnIsHealthy = !blnHasRightOrLeftImage;

            // Four images per page, rounded up by integer division: 1 to 4 images give 1 page, 5
            // give 2, 9 give 3. With no images (-1)/4 truncates to 0 in C#, so the result is still
            // 1 and the header page prints.
            m_intPages = (m_lstObjPrintImage.Count - 1) / 4 + 1;
            // Reset so the per-page methods, which increment it before drawing, start at page 1.
            m_idxPages = 0;

            // Baseline total for the dynamic-page method, which raises it by one when the
            // explanation boxes need an extra page.
            m_intPagesAddTips = m_intPages;

            //初始化信号
            printSituation = PrintSituation.Situation0;

            #region 初始化BI-RADS建议文本
            var strCheckSuggestion = "";
            var strNoAbnormalStr = "未见明显异常";

            // Split drops empty parts, so a value like "a;;1" yields only two parts and is ignored
            // entirely; positions shift whenever a part is empty.
            if (m_objViewer.m_strBultraSoundTipFromAI10 != "")
            {
                //提示语;100.00%;1
                var arrTemp = m_objViewer.m_strBultraSoundTipFromAI10.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                //安全访问数组
                if (arrTemp.Length > 2)
                {
                    var strIsTip = arrTemp[2]; //是否有AI建议标志位
                    // Only an exact "1" in the third part enables the AI text: the first part
                    // becomes the suggestion and the second replaces the default no-abnormality
                    // wording.
                    if (strIsTip == "1")
                    {
                        strCheckSuggestion = arrTemp[0];
                        strNoAbnormalStr = arrTemp[1];
                    }
                }
            }

            var objBiRads = "";
            // The conclusion depends on whether anything will print. With images it is an AI
            // report, worded on the old single-grade scale, else with left/right grades for a
            // non-healthy case, else with the no-abnormality text.
            if (m_lstObjPrintImage != null && m_lstObjPrintImage.Count > 0)
            {
                m_blnIsAIReport = true;

                if (m_objViewer.IsOldBIRADS)
                {
                    #region 旧BI-RADS
                    // A blank or one-character suggestion is ignored, leaving only the grade
                    // sentence. Example: OldBIRADSLevel 3 with suggestion "结节" gives "结节。乳房BI-RADS
                    // 3级。".
                    if (string.IsNullOrWhiteSpace(strCheckSuggestion) || strCheckSuggestion.Length < 2)
                        objBiRads = $"乳房BI-RADS {m_objViewer.OldBIRADSLevel}级。";
                    else
                        objBiRads = $"{strCheckSuggestion}。乳房BI-RADS {m_objViewer.OldBIRADSLevel}级。";
                    #endregion
                }
                else if (!m_blnIsHealthy)
                {
                    // Same two-character rule, with separate left and right grades read from the
                    // viewer.
                    if (string.IsNullOrWhiteSpace(strCheckSuggestion) || strCheckSuggestion.Length < 2)
                        objBiRads = $"左乳BI-RADS {m_objViewer.LeftBreastBIRADS}级, 右乳BI-RADS {m_objViewer.RightBreastBIRADS}级。";
                    else
                        objBiRads = $"{strCheckSuggestion}。左乳BI-RADS {m_objViewer.LeftBreastBIRADS}级, 右乳BI-RADS {m_objViewer.RightBreastBIRADS}级。";
                }
                else
                {
                    // Healthy means only report images such as Healthy4Report were found; both
                    // sides get grade 1 and any AI suggestion text is not used, only the
                    // no-abnormality wording.
                    objBiRads = strNoAbnormalStr + "。左乳BI-RADS 1级, 右乳BI-RADS 1级。";
                }
            }
            else
            {
                // No printable images: not an AI report, and the default or AI-provided
                // no-abnormality wording with grade 1 on both sides.
                m_blnIsAIReport = false;
                objBiRads = strNoAbnormalStr + "。左乳BI-RADS 1级, 右乳BI-RADS 1级。";
            }

            // When either side's BI-RADS combo box is hidden, only the text up to and including
            // the first "。" is kept. Example: "结节。左乳BI-RADS 3级, 右乳BI-RADS 2级。" prints as "结节。".
            // Every string built above contains "。", so IndexOf does not return -1 here.
            if (!m_objViewer.m_cboLeftBI_RADS.Visible || !m_objViewer.m_cboRightBI_RADS.Visible)
            {
                var strTemp = objBiRads;
                strTemp = strTemp.Substring(0, strTemp.IndexOf("。") + 1);
                m_objBultraSoundVo.m_strBultraSoundTip = strTemp;
            }
            else
            {
                m_objBultraSoundVo.m_strBultraSoundTip = objBiRads ?? "";
            }
            #endregion
        }

        /// <summary>
        /// 绘制每页内容---AI报告
        /// </summary>
        /// <param name="e"></param>
        public void m_mthPrintPageAI(PrintPageEventArgs e)
        {
            // Nothing is drawn, and HasMorePages is not touched, until the init method has built
            // the VO.
            if (m_objBultraSoundVo != null)
            {
                #region 打印头部文字描述
                // Requests another page on every call of a multi-page job; the check at the end of
                // the method clears it on the last page.
                if (m_intPages > 1)
                    e.HasMorePages = true;
                // After this increment m_idxPages is the 1-based number of the page being drawn;
                // as a field it carries over between PrintPage calls and only the init method
                // resets it.
                m_idxPages++;

                m_intY = e.PageBounds.Height * 0.03f;
                m_intLeftX = e.PageBounds.Width * 0.045f;
                m_intX = e.PageBounds.Width * 0.1f;
                // The template is stretched over the whole page, so the fixed header coordinates
                // below assume it fills PageBounds.
                e.Graphics.DrawImage(objImage, 0, 0, e.PageBounds.Width, e.PageBounds.Height);

                #region 行1
                //行1，检查日期,筛查档案编号
                m_intY = 215f;

                //检查日期
                e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckTime,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.788f,
                                      m_intY);

                // Header y values (215, 282, 325, 442) are absolute page units while x values are
                // fractions of page width, so only horizontal positions follow the paper width.
                // AI26 adds the screening archive number from the apply-ID box on the date row.
                if (m_objViewer.m_dicAIReportorParams["AI26"])
                {
                    var arrApplyID = m_objViewer.m_txtApplyID.Text.Trim();
                    arrApplyID = "筛查档案编号: " + arrApplyID;
                    e.Graphics.DrawString(arrApplyID,
                                          objFontNormal,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.3f,
                                          m_intY);
                }
                #endregion

                #region 行2，患者姓名，性别，年龄
                // Row 2 puts name, sex and age at 25.8%, 48.8% and 73.1% of page width; row 3
                // reuses the 25.8% and 73.1% columns.
                m_intY = 282f;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strPatientName,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.258f,
                                      m_intY);

                e.Graphics.DrawString(m_objBultraSoundVo.m_strSex,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.488f,
                                      m_intY);

                e.Graphics.DrawString(m_objBultraSoundVo.m_strAge,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.731f,
                                      m_intY);
                #endregion

                #region 行3，检查部位，检查编号
                //行3，检查部位，检查编号
                m_intY = 325f;

                e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.258f,
                                      m_intY);

                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundNo,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.731f,
                                      m_intY);
                #endregion

                #region BI-RADS提示text位置
                //行5，提示
                m_intY = 442f;

                // Drawn from a point with no layout rectangle, so GDI+ does not wrap it; long
                // conclusion text runs on one line.
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundTip,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.138f,
                                      m_intY);
                #endregion

                #region 备注
                //行6，备注
                if (m_objViewer.m_dicAIReportorParams["AI31"])
                {
                    // The remark prints only with AI31, in a smaller 8-point font.
                    Font objFontTemp = new Font("微软雅黑", 8);

                    var arrRemark = "备注：" + m_objViewer.m_txtRemark.Text;

                    // AI32 puts the remark on the conclusion row at 52% of page width.
                    if (m_objViewer.m_dicAIReportorParams["AI32"])
                    {
                        e.Graphics.DrawString(arrRemark,
                                              objFontTemp,
                                              Brushes.Black,
                                              e.PageBounds.Width * 0.52f,
                                              m_intY);
                    }
                    else
                    {
                        // Otherwise the remark goes near the page bottom: y 960 when AI29 is off,
                        // 900 when it is on.
                        int intY = !m_objViewer.m_dicAIReportorParams["AI29"] ? 960 : 900;

                        e.Graphics.DrawString(arrRemark,
                                              objFontTemp,
                                              Brushes.Black,
                                              e.PageBounds.Width * 0.138f, intY);
                    }
                }
                #endregion
                #endregion

                #region 绘制图片
                // Grid images here come from m_lstPrintImage, while the page count m_intPages was
                // computed from m_lstObjPrintImage in the init method.
                if (m_lstPrintImage != null && m_lstPrintImage.Count > 0)
                {
                    #region 获取打印影像图片要求
                    //初始化、设置影像打印位置
                    string strAI16 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI16", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                    if (string.IsNullOrWhiteSpace(strAI16))
                        strAI16 = "1#0";
                    string[] arrAI16 = strAI16.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    bool blnMiss = arrAI16[0] == "1" ? true : false;
                    // The second flag is handed to SetPrintImageAndUID as blnAutoGet.
                    bool blnAutoGet = arrAI16[1] == "1" ? true : false;

                    //等效直径
                    float flEquivalent = m_objViewer.m_flEquivalent;//tag
                                                                    //报告ID，显示检查单在时间倒排的第几行
                    string strReportID;
                    // The report ID on the current item's tag is preferred, falling back to the
                    // viewer's m_strReportID. The tag must be a clsUltraSoundReport, since
                    // objControl is dereferenced here and its patient ID is passed with every
                    // image.
                    clsUltraSoundReport objControl = m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport;
                    if (!string.IsNullOrWhiteSpace(objControl.m_strReportID))
                        strReportID = objControl.m_strReportID;
                    else
                        strReportID = m_objViewer.m_strReportID;

                    //用来缓存要显示的图片
                    Image objImage1 = null;

                    //获取打印的图片尺寸
                    //影像图片宽度
                    int intImgWidth = 323;
                    //影像图片高度
                    int intImgHeight = 183;

                    // The grid starts 35 units below the conclusion row (442 + 35 = 477) at 9.32%
                    // of page width.
                    m_intY += 35f;
                    m_intX = e.PageBounds.Width * 0.0932f;

                    //从m_nFoot_Image声明的空间中选择
                    int intPagePrintNum = m_lstPrintImage.Count;

                    //当前页最大打印影像数量
                    int arrRow = 4;
                    // arrRow becomes the exclusive end index for this page: 4, 8, 12 or 16 on
                    // pages 1 to 4, or the total image count on the final page. Example: 6 images
                    // over 2 pages draw indexes 0 to 3, then 4 and 5. Pages after the fourth draw
                    // no images.
                    if (m_idxPages == 1)
                    {
                        #region 第一页
                        arrRow = arrRow;

                        //如果当前打印的只有一页，就只打印第一页的影像
                        if (m_intPages == 1)
                        {
                            arrRow = intPagePrintNum;
                        }
                        #endregion
                    }
                    if (m_idxPages == 2)
                    {
                        #region 第二页
                        //索引页超过一页时1的时候已经打印了两行
                        arrRow += 4;
                        //如果当前只打印了两页
                        if (m_intPages == 2)
                        {
                            arrRow = intPagePrintNum;
                        }
                        #endregion
                    }
                    if (m_idxPages == 3)
                    {
                        #region 第三页
                        //当前打印了四行
                        arrRow += 8;
                        if (m_intPages == 3)
                        {
                            arrRow = intPagePrintNum;
                        }
                        #endregion
                    }
                    if (m_idxPages == 4)
                    {
                        #region 第四页
                        //当前打印了六行
                        arrRow += 12;
                        if (m_intPages == 4)
                        {
                            arrRow = intPagePrintNum;
                        }
                        #endregion
                    }

                    #region 正式打印在PDF
                    // Each page walks a 2x2 grid: first image at the origin, second one column
                    // right (width 323 + gap 30 = 353), third back at the left edge one row down
                    // (height 183 + gap 30 = 213), fourth one column right. Example: on a page 827
                    // units wide the origin x is about 77.1, so columns sit near 77.1 and 430.1
                    // and rows at 477 and 690.
                    if (m_idxPages == 1)
                    {
                        #region 打印第一页影像
                        //一页最多两行
                        for (int i = 0; i < arrRow; i++)
                        {
                            //如果是第二行++i
                            if (i == 1)
                            {
                                //X坐标宽度一定是0.0931
                                m_intX += intImgWidth + 30;
                            }
                            //当大于0时当前不属于第二行,但空余位置在变化是Y轴的位置会超过353
                            if (i == 2)
                            {
                                //开头上边界
                                m_intX = e.PageBounds.Width * 0.0932f;
                                //上一行的Y坐标+183（上一行图片的高度）+30（打印位置间隔）
                                m_intY += intImgHeight + 30;
                            }
                            //检查是否第三行有图片
                            if (i == 3)
                            {
                                //当只有在第三行有图片的时候才开始切换
                                m_intX += intImgWidth + 30;
                            }

                            #region 当前影像打印至PDF
                            var strFileName = m_lstPrintImage[i];

                            // An image that cannot be read (null) is skipped and its slot stays
                            // empty; the next index still moves to its own slot because each move
                            // is keyed on the index.
                            objImage1 = m_mthGetImageObjRead(strFileName);
                            if (objImage1 != null)
                            {
                                string strPrintMsg;

                                // SetPrintImageAndUID returns the image to draw and a caption. The
                                // drawn box is always 323x183, but the caption sits under the
                                // returned image's own pixel height, so it lines up with the box
                                // bottom only when that height is 183.
                                objImage1 = SetPrintImageAndUID(objImage1, strFileName, intImgWidth, intImgHeight, flEquivalent, strReportID, objControl.m_strPatientID, blnAutoGet,
                                    out strPrintMsg);

                                e.Graphics.DrawImage(objImage1,       //影像
                                                     m_intX,          //影像放置起始位置
                                                     m_intY,          //影像放置起始位置
                                                     intImgWidth,     //影像width
                                                     intImgHeight);   //影像height

                                e.Graphics.DrawString(strPrintMsg,
                                                      new Font("微软雅黑", 9),
                                                      Brushes.Black,
                                                      m_intX,
                                                      m_intY + objImage1.Height);
                            }
                            #endregion
                        }
                        #endregion
                    }

                    if (m_idxPages == 2)
                    {
                        #region 打印第二页影像
                        // Same walk as page 1 shifted by four indexes: 4 at the origin, 5 to the
                        // right, 6 on the next row at the left, 7 to its right. m_intX and m_intY
                        // were reset above, so the walk restarts at the grid origin.
                        for (int i = 4; i < arrRow; i++)
                        {
                            //如果是第二行++i
                            if (i == 5)
                            {
                                //X坐标宽度一定是0.0931
                                m_intX += intImgWidth + 30;
                            }
                            //当大于0时当前不属于第二行,但空余位置在变化是Y轴的位置会超过353
                            if (i == 6)
                            {
                                //开头上边界
                                m_intX = e.PageBounds.Width * 0.0932f;
                                //上一行的Y坐标+183（上一行图片的高度）+30（打印位置间隔）
                                m_intY += intImgHeight + 30;
                            }
                            //检查是否第三行有图片
                            if (i == 7)
                            {
                                //当只有在第三行有图片的时候才开始切换
                                m_intX += intImgWidth + 30;
                            }

                            #region 当前影像打印至PDF
                            var strFileName = m_lstPrintImage[i];

                            objImage1 = m_mthGetImageObjRead(strFileName);

                            if (objImage1 != null)
                            {
                                string strPrintMsg;
                                objImage1 = SetPrintImageAndUID(objImage1, strFileName, intImgWidth, intImgHeight, flEquivalent, strReportID, objControl.m_strPatientID, blnAutoGet,
                                    out strPrintMsg);

                                e.Graphics.DrawImage(objImage1,       //影像
                                                     m_intX,          //影像放置起始位置
                                                     m_intY,          //影像放置起始位置
                                                     intImgWidth,     //影像width
                                                     intImgHeight);   //影像height

                                e.Graphics.DrawString(strPrintMsg,
                                                      new Font("微软雅黑", 9),
                                                      Brushes.Black,
                                                      m_intX,
                                                      m_intY + objImage1.Height);
                            }
                            #endregion
                        }
                        #endregion
                    }
                    if (m_idxPages == 3)
                    {
                        #region 打印第三页影像
                        // Same walk for indexes 8 to 11 on page 3.
                        for (int i = 8; i < arrRow; i++)
                        {
                            //如果是第二行++i
                            if (i == 9)
                            {
                                //X坐标宽度一定是0.0931
                                m_intX += intImgWidth + 30;
                            }
                            //当大于0时当前不属于第二行,但空余位置在变化是Y轴的位置会超过353
                            if (i == 10)
                            {
                                //开头上边界
                                m_intX = e.PageBounds.Width * 0.0932f;
                                //上一行的Y坐标+183（上一行图片的高度）+30（打印位置间隔）
                                m_intY += intImgHeight + 30;
                            }
                            //检查是否第三行有图片
                            if (i == 11)
                            {
                                //当只有在第三行有图片的时候才开始切换
                                m_intX += intImgWidth + 30;
                            }

                            #region 当前影像打印至PDF
                            var strFileName = m_lstPrintImage[i];

                            objImage1 = m_mthGetImageObjRead(strFileName);
                            if (objImage1 != null)
                            {
                                string strPrintMsg;
                                objImage1 = SetPrintImageAndUID(objImage1, strFileName, intImgWidth, intImgHeight, flEquivalent, strReportID, objControl.m_strPatientID, blnAutoGet,
                                   out strPrintMsg);

                                e.Graphics.DrawImage(objImage1,       //影像
                                                     m_intX,          //影像放置起始位置
                                                     m_intY,          //影像放置起始位置
                                                     intImgWidth,     //影像width
                                                     intImgHeight);   //影像height

                                e.Graphics.DrawString(strPrintMsg,
                                                      new Font("微软雅黑", 9),
                                                      Brushes.Black,
                                                      m_intX,
                                                      m_intY + objImage1.Height);
                            }
                            #endregion
                        }
                        #endregion
                    }
                    if (m_idxPages == 4)
                    {
                        #region 打印第四页影像
                        // Same walk for indexes 12 to 15 on page 4.
                        for (int i = 12; i < arrRow; i++)
                        {
                            //如果是第二行++i
                            if (i == 13)
                            {
                                //X坐标宽度一定是0.0931
                                m_intX += intImgWidth + 30;
                            }
                            //当大于0时当前不属于第二行,但空余位置在变化是Y轴的位置会超过353
                            if (i == 14)
                            {
                                //开头上边界
                                m_intX = e.PageBounds.Width * 0.0932f;
                                //上一行的Y坐标+183（上一行图片的高度）+30（打印位置间隔）
                                m_intY += intImgHeight + 30;
                            }
                            //检查是否第三行有图片
                            if (i == 15)
                            {
                                //当只有在第三行有图片的时候才开始切换
                                m_intX += intImgWidth + 30;
                            }

                            #region 当前影像打印至PDF
                            var strFileName = m_lstPrintImage[i];

                            objImage1 = m_mthGetImageObjRead(strFileName);

                            if (objImage1 != null)
                            {
                                string strPrintMsg;
                                objImage1 = SetPrintImageAndUID(objImage1, strFileName, intImgWidth, intImgHeight, flEquivalent, strReportID, objControl.m_strPatientID, blnAutoGet,
                                   out strPrintMsg);

                                e.Graphics.DrawImage(objImage1,       //影像
                                                     m_intX,          //影像放置起始位置
                                                     m_intY,          //影像放置起始位置
                                                     intImgWidth,     //影像width
                                                     intImgHeight);   //影像height

                                e.Graphics.DrawString(strPrintMsg,
                                                      new Font("微软雅黑", 9),
                                                      Brushes.Black,
                                                      m_intX,
                                                      m_intY + objImage1.Height);
                            }
                            #endregion
                        }
                        #endregion
                    }
                    #endregion
                    #endregion
                }

                // Last page ends the job; otherwise HasMorePages stays true from the start of this
                // call.
                if (m_idxPages >= m_intPages)
                    e.HasMorePages = false;
                #endregion
            }
        }

        /// <summary>
        /// 绘制每页内容---AI报告
        /// 动态页数
        /// </summary>
        /// <param name="e"></param>
        public void m_mthPrintPageAI_DynamicPages(PrintPageEventArgs e)
        {
            // Draws the same header as m_mthPrintPageAI, then adds a signature block and the
            // BI-RADS and prevention boxes, which may spill onto one extra page.
            if (m_objBultraSoundVo != null)
            {
                string strReportID;
                // The tag must be a clsUltraSoundReport, as objControl is dereferenced without a
                // check here and for the patient ID of each image.
                clsUltraSoundReport objControl = m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport;
                if (!string.IsNullOrWhiteSpace(objControl.m_strReportID))
                    strReportID = objControl.m_strReportID;
                else
                    strReportID = m_objViewer.m_strReportID;
                DataTable objTable = null;
                // The report row is queried through the service proxy again on every page. A
                // failed call or empty result shows a warning and returns before m_idxPages
                // advances; this call then draws nothing and does not set HasMorePages.
                Inf_clsBultrasoundWorkStationQuerySvc objService = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                long lngRes = objService.m_lngGetReport(strReportID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out objTable);
                if (lngRes <= 0 || objTable.Rows.Count == 0)
                {
                    MessageBox.Show("获取报告内容出错，报告ID=" + strReportID, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //BI-RADS分类简要说明
                var objRightInfo = new[] { "BI-RADS分类简要说明：",
                    "      BI-RADS 0：超声获得的诊断信息不完整，无法评价，需召回患者，建议其行其他影像学检查如乳腺核磁、乳腺X线后再评估。",
                    "      BI-RADS 1：阴性，超声上无异常发现。恶性可能性0%。",
                    "      BI-RADS 2：良性病变，存在明确的良性改变，无恶性征象。恶性可能性0%。6-12个月复查。",
                    "      BI-RADS 3：良性可能大的病灶。恶性可能性大于0%但不大于2%。3-6个月复查。",
                    "      BI-RADS 4：可疑恶性的病灶，恶性可能性大于2%但小于95%。需组织活检。",
                    "      BI-RADS 5：高度提示恶性的病灶，有典型乳腺癌的影像学特征。恶性可能性不小于95%。需组织活检。",
                    "      BI-RADS 6：病理证实为恶性病变。",
                    "  备注：BI-RADS评估分类参照美国国家综合癌症网络（National Comprehensive Cancer Network，NCCN）筛查及美国放射学会（ACR）提出的BI-RADS分类标准。" };

                #region 预防乳腺癌温馨建议
                // The BI-RADS array has nine lines (title, grades 0 to 6, note) and this one seven
                // (title and six tips); the box drawing picks fonts and vertical offsets by line
                // position, so adding or removing lines changes the layout.
                var objLeftInfo = new[] { "预防乳腺癌温馨建议：",
                    "      饮食：低脂肪、高纤维，多吃新鲜蔬菜、水果。",
                    "      不吸烟、不喝酒。",
                    "      加强锻炼：每天锻炼45-60分钟。",
                    "      良好的生活环境。",
                    "      乐观豁达，保持心情愉快。",
                    "      母乳喂养。" };
                #endregion

                // Same page bookkeeping as m_mthPrintPageAI, but the final test compares against
                // m_intPagesAddTips, which may be one more than m_intPages.
                if (m_intPages > 1)
                    e.HasMorePages = true;
                m_idxPages++;

                m_intY = e.PageBounds.Height * 0.03f;
                m_intLeftX = e.PageBounds.Width * 0.045f;
                m_intX = e.PageBounds.Width * 0.1f;
                e.Graphics.DrawImage(objImage, 0, 0, e.PageBounds.Width, e.PageBounds.Height);

                #region 行1
                //行1，检查日期,筛查档案编号
                m_intY = 215f;

                //检查日期
                e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckTime,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.788f,
                                      m_intY);

                if (m_objViewer.m_dicAIReportorParams["AI26"])
                {
                    var arrApplyID = m_objViewer.m_txtApplyID.Text.Trim();
                    arrApplyID = "筛查档案编号: " + arrApplyID;
                    e.Graphics.DrawString(arrApplyID,
                                          objFontNormal,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.3f,
                                          m_intY);
                }

                //增加签名处理
                Font objFontSign = new Font("微软雅黑", objFontNormal.Size);

                // AI43 picks the signature style: "0" uses 微软雅黑 at the normal size and shows the
                // parent hospital name on the third line; "1" uses the normal font and repeats the
                // hospital name there; any other value draws no signature block. Lines sit at y
                // 973, 1003, 1033 and 1063, all at 38% width.
                if (m_objViewer.m_strParamAI43 == "0")
                {
                    int intY = 973;

                    e.Graphics.DrawString(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR ?? "",
                                          objFontSign,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.38f,
                                          intY);

                    // The operator name comes from the first row of the freshly queried report.
                    e.Graphics.DrawString(objTable.Rows[0]["operate_empname"].ToString() ?? "",
                                          objFontSign,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.38f,
                                          intY + 30);

                    string strUnitName = String.Empty;
                    // The parent hospital name arrives through the out parameter; the call's
                    // status result is not checked.
                    m_objMainDomain.m_lngGetParentHospitalName(out strUnitName);
                    e.Graphics.DrawString(strUnitName,
                                          objFontSign,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.38f,
                                          intY + 60);

                    // The auditor name shows only when status_int is 2; otherwise an empty string
                    // leaves the fourth line blank.
                    e.Graphics.DrawString(Convert.ToInt32(objTable.Rows[0]["status_int"]) == 2
                                              ? objTable.Rows[0]["auditempname_chr"].ToString()
                                              : "",
                                          objFontSign,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.38f,
                                          intY + 90);
                }
                else if (m_objViewer.m_strParamAI43 == "1")
                {
                    int intY = 973;

                    e.Graphics.DrawString(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR ?? "",
                                          objFontNormal,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.38f,
                                          intY);

                    e.Graphics.DrawString(objTable.Rows[0]["operate_empname"].ToString() ?? "",
                                          objFontNormal,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.38f,
                                          intY + 30);

                    e.Graphics.DrawString(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR ?? "",
                                          objFontNormal,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.38f,
                                          intY + 60);

                    e.Graphics.DrawString(Convert.ToInt32(objTable.Rows[0]["status_int"]) == 2
                                              ? objTable.Rows[0]["auditempname_chr"].ToString()
                                              : "",
                                          objFontNormal,
                                          Brushes.Black,
                                          e.PageBounds.Width * 0.38f,
                                          intY + 90);
                }
                #endregion

                // AI37, the same key that selects the no-logo template, turns on three-probe mode,
                // which enlarges grid images and changes caption placement and the height limit
                // for the BI-RADS box.
                bool blnThreeProbe = false;
                //检查模式是三探头
                if (m_objViewer.m_dicAIReportorParams["AI37"]) blnThreeProbe = true;

                #region 行2，患者姓名，性别，年龄
                m_intY = 282f;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strPatientName,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.258f,
                                      m_intY);

                e.Graphics.DrawString(m_objBultraSoundVo.m_strSex,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.488f,
                                      m_intY);

                e.Graphics.DrawString(m_objBultraSoundVo.m_strAge,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.731f,
                                      m_intY);
                #endregion

                #region 行3，检查部位，检查编号
                m_intY = 325f;

                e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.258f,
                                      m_intY);

                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundNo,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.731f,
                                      m_intY);
                #endregion

                #region BI-RADS提示text位置
                //行5，提示
                m_intY = 442f;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundTip,
                                      objFontNormal,
                                      Brushes.Black,
                                      e.PageBounds.Width * 0.138f,
                                      m_intY);
                #endregion

                #region 备注
                //行6，备注
                if (m_objViewer.m_dicAIReportorParams["AI31"])
                {
                    Font objFontTemp = new Font("微软雅黑", 8);

                    var arrRemark = "备注：" + m_objViewer.m_txtRemark.Text;


                    // With AI32 the remark sits on the conclusion row at 72% of page width,
                    // further right than in m_mthPrintPageAI.
                    if (m_objViewer.m_dicAIReportorParams["AI32"])
                    {
                        e.Graphics.DrawString(arrRemark,
                                              objFontTemp,
                                              Brushes.Black,
                                              e.PageBounds.Width * 0.72f,
                                              m_intY);
                    }
                    else
                    {
                        int intY = !m_objViewer.m_dicAIReportorParams["AI29"] ? 960 : 900;

                        e.Graphics.DrawString(arrRemark,
                                              objFontTemp,
                                              Brushes.Black,
                                              e.PageBounds.Width * 0.138f, intY);
                    }
                }
                #endregion

                // Box geometry defaults (top 445, width 675, height 180) apply when no image is
                // drawn on this page; each drawn image replaces them with values taken from that
                // image. m_height1 is the fixed height of the prevention box.
                float m_left = e.PageBounds.Width * 0.0932f;//指定左空白区域
                float m_top = 445f;//指定首行位置
                float m_width = 675f;
                float m_height = 180f;
                float m_height1 = 140f; //左侧健康建档和AI诊断建议提示框大小
                m_blnHasImage = false;

                // printSituation is reset only when the previous page did not request an extra
                // page. On the extra page the situation chosen one page earlier is kept so the
                // last-page block draws the right boxes; m_blnAddPage is not cleared in this
                // method.
                if (!m_blnAddPage)
                    printSituation = PrintSituation.Situation0;

                #region 绘制图片
                if (m_lstObjPrintImage != null && m_lstObjPrintImage.Count > 0)
                {
                    #region 获取打印影像图片要求
                    //初始化、设置影像打印位置
                    string strAI16 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI16", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                    if (string.IsNullOrWhiteSpace(strAI16))
                        strAI16 = "1#0";
                    var arrAI16 = strAI16.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    bool blnMiss = arrAI16[0] == "1" ? true : false;
                    bool blnAutoGet = arrAI16[1] == "1" ? true : false;

                    //到时候直接输出当前功能从机器获取的值
                    float flEquivalent = m_objViewer.m_flEquivalent;//tag

                    clsRISImageInfo objImageInfo;

                    //用来缓存要显示的图片
                    Image objImage1 = null;

                    //获取打印的图片尺寸
                    //影像图片宽度
                    int intImgWidth = 323;
                    //影像图片高度
                    int intImgHeight = 183;

                    //三探头模式下调整影像高度
                    if (m_objViewer.m_dicAIReportorParams["AI29"])
                    {
                        if (blnThreeProbe)
                            intImgHeight = 250;
                    }
                    else
                    {
                        if (blnThreeProbe)
                            intImgHeight = 280;
                    }


                    // Grid origin at 477 units down and 9.32% of page width, as in the fixed-page
                    // method.
                    m_intY += 35f;
                    m_intX = e.PageBounds.Width * 0.0932f;
                    //从m_nFoot_Image声明的空间中选择
                    int intPagePrintNum = m_lstObjPrintImage.Count;

                    //当前页最大打印影像数量
                    int intImgRon = 4;

                    #region 打印乳腺图片
                    #region 正式打印在PDF

                    // The loop acts only when i equals the current page, so images are drawn just
                    // for pages 1 to m_intPages; on an extra tips page (m_idxPages = m_intPages +
                    // 1) nothing is drawn and m_top stays 445.
                    for (int i = 1; i < m_intPages + 1; i++)
                    {
                        if (i == m_idxPages)
                        {
                            //打印的行数
                            intImgRon += (m_idxPages - 1) * 4;
                            //有四张图片每行2张
                            //如果行数大于实际图片数量则以图片数量为准
                            if (intImgRon > intPagePrintNum)
                                intImgRon = intPagePrintNum;
                            // Same 2x2 walk as the fixed-page method, with moves at offsets 1, 2
                            // and 3 from the page's first index; the row step uses the possibly
                            // enlarged intImgHeight.
                            for (int j = (m_idxPages - 1) * 4; j < intImgRon; j++)
                            {
                                //如果是第二行++i
                                if (j == (m_idxPages - 1) * 4 + 1)
                                {
                                    //X坐标宽度一定是0.0931
                                    m_intX += intImgWidth + 30;
                                }
                                //当大于0时当前不属于第二行,但空余位置在变化是Y轴的位置会超过353
                                if (j == (m_idxPages - 1) * 4 + 2)
                                {
                                    //开头上边界
                                    m_intX = e.PageBounds.Width * 0.0932f;
                                    //上一行的Y坐标+上一行图片的高度+30（打印位置间隔）
                                    m_intY += intImgHeight + 30;
                                }
                                //检查是否第三行有图片
                                if (j == (m_idxPages - 1) * 4 + 3)
                                {
                                    //当只有在第三行有图片的时候才开始切换
                                    m_intX += intImgWidth + 30;
                                }

                                #region 乳腺影像打印

                                objImageInfo = m_lstObjPrintImage[j];
                                var strFileName = objImageInfo.m_strFileName;

                                objImage1 = m_mthGetImageObjRead(strFileName);
                                if (objImage1 != null)
                                {
                                    string strPrintMsg;
                                    bool blnIsLocation;
                                    // This overload takes the whole clsRISImageInfo instead of a
                                    // file name and report ID, and also returns blnIsLocation.
                                    objImage1 = SetPrintImageAndUID(objImageInfo, intImgWidth, intImgHeight, flEquivalent, objControl.m_strPatientID, blnAutoGet,
                                        out strPrintMsg, out blnIsLocation);

                                    e.Graphics.DrawImage(objImage1,       //影像
                                                         m_intX,          //影像放置起始位置
                                                         m_intY,          //影像放置起始位置
                                                         intImgWidth,     //影像width
                                                         intImgHeight);   //影像height

                                    // In three-probe mode the caption goes under the drawn box
                                    // (m_intY + intImgHeight); otherwise under the returned
                                    // image's pixel height, as in m_mthPrintPageAI.
                                    if (blnThreeProbe)
                                        e.Graphics.DrawString(strPrintMsg,
                                                              new Font("微软雅黑", 7.5f),
                                                              Brushes.Black,
                                                              m_intX,
                                                              m_intY + intImgHeight);
                                    else
                                        e.Graphics.DrawString(strPrintMsg,
                                                              new Font("微软雅黑", 7.5f),
                                                              Brushes.Black,
                                                              m_intX,
                                                              m_intY + objImage1.Height);

                                    #region 计算建议层位置
                                    // Keeps the last drawn image's bottom edge, a width spanning
                                    // two columns plus the gap, and its height, all from the
                                    // returned image's pixel size. Example: a returned 323x183
                                    // image at y 477 gives m_top 660, width 676 and height 183.
                                    m_top = m_intY + objImage1.Height;
                                    m_width = 2 * objImage1.Width + 30;
                                    m_height = objImage1.Height;
                                    #endregion
                                }
                                #endregion
                            }
                        }
                    }

                    // 预留打印结论建议文本的最大可用高度
                    int intBirads1 = 700;
                    // 如果不是三探头检查模式
                    if (!blnThreeProbe) intBirads1 = 760;

                    //增加判断是否需要打印在下页
                    if (m_top > intBirads1)
                    {
                        // Images end too low: one extra page is requested and marked Situation2,
                        // so that page, which draws no images, gets both boxes from the last-page
                        // block at default geometry.
                        m_blnAddPage = true;
                        m_intPagesAddTips = m_intPages + 1;
                        e.HasMorePages = true;
                        printSituation = PrintSituation.Situation2;
                    }
                    // m_top differing from 445 means at least one image was drawn here. A value
                    // exactly equal to the limit matches neither branch and leaves printSituation
                    // unchanged.
                    if (m_top != 445f && m_top < intBirads1)
                    {
                        // With AI28 the prevention box needs its own page, so one is requested;
                        // Situation1 tells that page to draw only the prevention box.
                        if (m_objViewer.m_dicAIReportorParams["AI28"])
                        {
                            m_blnAddPage = true;
                            m_intPagesAddTips = m_intPages + 1;
                            e.HasMorePages = true;
                        }
                        printSituation = PrintSituation.Situation1;

                        if (m_objViewer.m_dicAIReportorParams["AI27"])
                        {
                            // The BI-RADS box starts 40 units below the last image, with a pink
                            // one-unit border and the image-derived width and height.
                            m_top += 40f;
                            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(249, 101, 150), 1f), m_left, m_top, m_width, m_height);

                            //填充BI-RADS分析推荐提示文字
                            int intTempY = 0;
                            foreach (var str in objRightInfo)
                            {
                                Font font = new Font("微软雅黑", 8);//标题行字体
                                if (intTempY == 0) font = new Font("微软雅黑", 10);
                                if (intTempY == 8) font = new Font("微软雅黑", 6);//9个段落，最后一段落内容样式不同于其他段落

                                // Offsets are 18 x index, plus 10 after the title and another 5
                                // for the last line: the title at 0, grade 0 at 28, grade 6 at
                                // 136, the note at 144 + 10 + 5 = 159.
                                int intTempTextTopY = 18 * intTempY++;
                                if (intTempY > 1) intTempTextTopY += 10;
                                if (intTempY == 9) intTempTextTopY += 5;

                                e.Graphics.DrawString(str, font, Brushes.Black, m_left, m_top + intTempTextTopY);
                            }
                        }
                    }
                    #endregion
                    #endregion
                    #endregion
                }
                #endregion

                //打印页数控制，以所有文字为准

                #region 打印页面控制-情形2
                if (m_idxPages >= m_intPagesAddTips)
                {
                    // This is the last page, counting any extra tips page, so the job ends here.
                    e.HasMorePages = false;

                    //在最后一页短情况下打印固定位置文字
                    if (printSituation == PrintSituation.Situation0 ||
                        printSituation == PrintSituation.Situation2)
                    {
                        // lastPosition1 ends as the offset of the last BI-RADS line (159 for the
                        // nine-line array) and places the prevention box below it; lastPosition2
                        // counts lines.
                        int lastPosition1 = 0;
                        int lastPosition2 = 0;

                        // Situation0 (no image drawn, or m_top exactly at the limit) and
                        // Situation2 (extra page) stack both boxes here. On an extra page m_top is
                        // 445, so the BI-RADS box starts at 485 with the default 675x180 size.
                        if (m_objViewer.m_dicAIReportorParams["AI27"])
                        {
                            //打印固定位置文字-1
                            m_top += 40f;
                            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(249, 101, 150), 1f), m_left, m_top, m_width, m_height);

                            //填充BI-RADS分析推荐提示文字
                            foreach (var str in objRightInfo)
                            {
                                Font font = new Font("微软雅黑", 8);//标题行字体
                                if (lastPosition2 == 0) font = new Font("微软雅黑", 10);
                                if (lastPosition2 == 8) font = new Font("微软雅黑", 6);//9个段落，最后一段落内容样式不同于其他段落

                                int intTempTextTopY = 18 * lastPosition2++;
                                if (lastPosition2 > 1) intTempTextTopY += 10;
                                if (lastPosition2 == 9) intTempTextTopY += 5;

                                lastPosition1 = intTempTextTopY;
                                e.Graphics.DrawString(str, font, Brushes.Black, m_left, m_top + intTempTextTopY);
                            }
                        }

                        // The prevention box goes 40 units below the last BI-RADS line, e.g. 485 +
                        // 159 + 40 = 684 when AI27 also ran; with AI27 off lastPosition1 stays 0
                        // and the box sits at m_top + 40.
                        if (m_objViewer.m_dicAIReportorParams["AI28"])
                        {
                            //打印固定位置文字-2
                            m_top += lastPosition1 + 40f;
                            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(249, 101, 150), 1f), m_left, m_top, m_width, m_height1);

                            //填充AI预防宣教
                            lastPosition2 = 0;
                            foreach (var str in objLeftInfo)
                            {
                                // Title in 11 points, tips in 10; offsets are 0 for the title,
                                // then 18 x index + 10 (28, 46, up to 118 for the sixth tip),
                                // inside the 140-unit box.
                                Font font = new Font("微软雅黑", 10);
                                if (lastPosition2 == 0) font = new Font("微软雅黑", 11);
                                int intTempTextTopY = 18 * lastPosition2++;
                                if (lastPosition2 > 1) intTempTextTopY += 10;
                                e.Graphics.DrawString(str, font, Brushes.Black, m_left, m_top + intTempTextTopY);
                            }
                        }
                    }

                    // Situation1 means the BI-RADS box was already drawn under the images, so only
                    // the prevention box is added here; on the extra page requested for AI28,
                    // m_top is 445 and the box starts at 485.
                    if (printSituation == PrintSituation.Situation1)
                    {
                        if (m_objViewer.m_dicAIReportorParams["AI28"])
                        {
                            //打印固定位置文字
                            m_top += 40f;
                            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(249, 101, 150), 1f), m_left, m_top, m_width, m_height1);

                            //填充AI预防宣教
                            int lastPosition = 0;
                            foreach (var str in objLeftInfo)
                            {
                                Font font = new Font("微软雅黑", 10);
                                if (lastPosition == 0) font = new Font("微软雅黑", 11);
                                int intTempTextTopY = 18 * lastPosition++;
                                if (lastPosition > 1) intTempTextTopY += 10;

                                e.Graphics.DrawString(str, font, Brushes.Black, m_left, m_top + intTempTextTopY);
                            }
                        }
                    }
                }
                #endregion
            }
        }
        #endregion
    }
}
