/*
 * Builds and prints an ultrasound examination report one page at a time. m_objGetDataStream runs
 * first: it calls m_mthInitialPrintData, which picks fonts, the hospital name and the logo, loads
 * the report through a service proxy, and downloads the selected images through
 * m_mthZipToDownload. It then copies the report fields into both the returned clsApplyReport_T_VO
 * and m_objBultraSoundVo. Each PrintPage call then enters the public m_mthPrintFrame. That method
 * redraws the header and, on page one only, the images, then the findings and prompts blocks. The
 * m_intY cursor, the printed flags and the page counters carry layout state from one call to the
 * next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Pub.Utility;
using jalmeBex.Base.ObjectGenerator;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 超声报告打印类。
    /// </summary>
    public class clsBultraSoundReportPrintTool : clsApplyReportPrintBase
    {
        /// <summary>
        /// 医院名称
        /// </summary>
        string m_strHospitalName;

        /// <summary>
        /// Filled from the XML settings in m_mthInitialPrintData and drawn centred under the
        /// hospital name by m_mthPrintTitle.
        /// </summary>
        private string m_strReportTitle = "";

        /// <summary>
        /// Heading of the diagnosis block in the private m_mthPrintFrame, printed with a colon
        /// appended; in this class it is only assigned at its declaration.
        /// </summary>
        private string m_strDiagTitle = "";

        Image m_objImageHospitalFlag = null;

        /// <summary>
        /// Display strings and the picture list for the public print path. It stays null until
        /// m_mthInitialPrintData replaces it, and while it is null the public m_mthPrintFrame draws
        /// nothing.
        /// </summary>
        private clsBultraSoundVO m_objBultraSoundVo = null;

        /// <summary>
        /// The five fonts below stay null until m_mthInitialPrintData creates them from one of two
        /// font families.
        /// </summary>
        private Font objFontHospitalTitle = null;

        private Font objFontNormal = null;

        /// <summary>
        /// The 11 pt bold font used for field labels and footer lines, while values use the 12 pt
        /// objFontNormal.
        /// </summary>
        private Font objFontNormaler = null;

        private Font objFontBold = null;

        private Font objFontBoldReportTitle = null;

        /// <summary>
        /// Vertical drawing cursor in page units. m_mthPrintTitle resets it near the top of every
        /// page, each block advances it, and m_mthPrintEnd moves it to the footer.
        /// </summary>
        private float m_intY = 0;

        /// <summary>
        /// Left margin, set by m_mthPrintTitle to 4.5% of the page width.
        /// </summary>
        private float m_intLeftX = 0;

        /// <summary>
        /// Scratch x position, reused for the second image column and for the width of the text
        /// rectangles.
        /// </summary>
        private float m_intX = 0;

        /// <summary>
        /// Set once the findings block is drawn and kept across PrintPage calls, so later pages
        /// skip it; the shown code never sets it back to false.
        /// </summary>
        public bool m_blnSeePrinted = false;

        /// <summary>
        /// The same flag for the prompts block; it is checked only after the findings flag is set.
        /// </summary>
        public bool m_blnTipPrinted = false;

        private string m_strTemp = "";

        /// <summary>
        /// One-based number of the page being drawn, raised each time a block overflows onto a new
        /// page. Images print only while it is 1.
        /// </summary>
        public int m_intCurrentpage = 1;

        /// <summary>
        /// Grows when an overflow is found, before the footer is drawn. For example, an overflow on
        /// page 1 turns the footer's total from 1 to 2, and page 1 prints "第1页/共2页".
        /// </summary>
        public int m_intTotalPage = 1;

        /// <summary>
        /// Logo image loaded in m_mthInitialPrintData and drawn by m_mthPrintLogo.
        /// </summary>
        private Image objImage = null;

        /// <summary>
        /// 超声检查报告
        /// </summary>
        clsUltraSoundReport m_objReport = null;

        /// <summary>
        /// 默认压缩文件夹名
        /// </summary>
        private string m_strDefaultArchiveFolder = @"DcmImageArchive\";


        #region public Methods
        /// <summary>
        /// 构造方法
        /// </summary>
        public clsBultraSoundReportPrintTool()
        {
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Alternative layout driven by base-class members (m_obj_T_VO, m_fntContent, m_penDash,
        /// m_blnIsPrinted, m_blnPrintImage). It draws the patient header and findings once per
        /// document, then images page by page, and on the last page the diagnosis and footer.
        /// </summary>
        private void m_mthPrintFrame(PrintPageEventArgs e)
        {
            // Fixed coordinates: the left margin is 40, the header starts at y 130, a row is 30
            // high, a label step is 50 and a value step is 105.
            int intX = 40;
            int intY = 130;
            int intY1 = 30;
            int intX1 = 50;
            int intX2 = 105;
            // m_blnIsPrinted keeps continuation pages from redrawing the header, so those pages go
            // straight to images starting at y 130.
            if (!m_blnIsPrinted)
            {
                intY += 20;
                e.Graphics.DrawLine(m_penDash, intX, intY, clsPrintPosition.c_intRightLineX, intY - 3);
                e.Graphics.DrawString("姓名:", m_fntContent, Brushes.Black, intX, intY + 5);
                // Worked cursor trace: the name value sits at 90, the sex label at 170 and its
                // value at 215, the age label at 250 and its value at 290, and the department
                // label at 320 and its value at 365. The bed label is at 460 and its value at 500,
                // the ultrasound number at 550, and the inpatient label at 665 with its value at
                // 725.
                intX = intX + intX1;
                e.Graphics.DrawString(m_obj_T_VO.m_StrPatientName, m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX2 - 15;
                e.Graphics.DrawString("性别:", m_fntContent, Brushes.Black, intX - 10, intY + 5);
                intX = intX + intX1 - 15;
                e.Graphics.DrawString(m_obj_T_VO.m_StrPatientSex, m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX2 - 40;
                e.Graphics.DrawString("年龄:", m_fntContent, Brushes.Black, intX - 30, intY + 5);
                intX = intX + intX1 - 40;
                e.Graphics.DrawString(m_obj_T_VO.m_StrPatientAge, m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX2 - 40;
                e.Graphics.DrawString("科别:", m_fntContent, Brushes.Black, intX - 35, intY + 5);
                intX = intX + intX1 - 40;
                e.Graphics.DrawString(m_obj_T_VO.m_StrDeptName, m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX2 - 10;
                e.Graphics.DrawString("床号:", m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX1 - 10;
                e.Graphics.DrawString(m_obj_T_VO.m_StrBedName, m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX1;
                e.Graphics.DrawString("超声号: " + m_obj_T_VO.m_StrPathologyID, m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX2 + 10;
                e.Graphics.DrawString("住院号:", m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX1 + 10;
                e.Graphics.DrawString(m_obj_T_VO.m_StrInPatientID, m_fntContent, Brushes.Black, intX, intY + 5);
                intY += intY1;
                intX = 40;
                // Second row: sender, examined part and clinical diagnosis. Each value sits 80 to
                // the right of its label.
                e.Graphics.DrawString("送检者:", m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX1 + 30;
                e.Graphics.DrawString(m_obj_T_VO.m_StrDeliverDoctorName, m_fntContent, Brushes.Black, intX, intY + 5);
                intX = intX + intX1 + 50;
                e.Graphics.DrawString("检查部位:", m_fntContent, Brushes.Black, intX, intY + 5);
                e.Graphics.DrawString(m_obj_T_VO.m_StrDeliverOrganism, m_fntContent, Brushes.Black, intX + 80, intY + 5);
                intX = intX + intX1 + 150;
                e.Graphics.DrawString("临床诊断:", m_fntContent, Brushes.Black, intX, intY + 5);
                e.Graphics.DrawString(m_obj_T_VO.m_StrClinicDiagnose, m_fntContent, Brushes.Black, intX + 80, intY + 5);
                intY += intY1;
                e.Graphics.DrawLine(m_penDash, 40, intY, clsPrintPosition.c_intRightLineX, intY);
                intX = 40;
                intY = intY + 30;
                e.Graphics.DrawString("超声所见:", new Font("宋体", 15, FontStyle.Bold), Brushes.Black, intX, intY + 5);
                // The findings wrap inside a rectangle 250 high that starts 40 right of the margin
                // and runs to the shared right line X.
                e.Graphics.DrawString(m_obj_T_VO.m_StrEyesSaw, m_fntContent, Brushes.Black, new RectangleF(intX + 40, intY + 30, clsPrintPosition.c_intRightLineX - (intX + 40), 250));
                // The cursor moves a fixed 130 below the findings heading, whatever the length of
                // the text.
                intY += 120;
                intY += 10;
                m_blnIsPrinted = true;
            }

            // m_blnPrintImage takes the cursor by reference. A true result is handled as images
            // still pending, so another page is requested and the flag stays set.
            if (m_blnPrintImage(e, ref intY, 80, true))
            {
                e.HasMorePages = true;
            }
            else
            {
                // The diagnosis is pinned to 65% of the page height and the footer rule to 93%.
                // For a page 1100 units high these are y 715 and y 1023.
                intY = Convert.ToInt32(e.PageBounds.Height * 0.65);
                e.Graphics.DrawString(m_strDiagTitle + ":", new Font("宋体", 15, FontStyle.Bold), Brushes.Black, intX, intY + 10);
                intY = intY + intY1 + 5;
                e.Graphics.DrawString(m_obj_T_VO.m_StrPathologyDiag, m_fntContent, Brushes.Black, new RectangleF(intX + 40, intY + 5, clsPrintPosition.c_intRightLineX - (intX + 40), 250));
                intY = Convert.ToInt32(e.PageBounds.Height * 0.93);
                e.Graphics.DrawLine(m_penDash, intX, intY, clsPrintPosition.c_intRightLineX, intY);
                e.Graphics.DrawString("  此报告单仅供临床参考！", m_fntContent, Brushes.Black, intX, intY + 9);
                e.Graphics.DrawString("检查医师:", m_fntContent, Brushes.Black, intX + 500, intY + 9);
                e.Graphics.DrawString(m_obj_T_VO.m_StrDoctor, m_fntContent, Brushes.Black, intX + 580, intY + 9);
                // Clearing the flag makes the next document start again with the header.
                m_blnIsPrinted = false;
            }
        }

        private void m_mthPrintContent(PrintPageEventArgs e)
        {
            int intX = 40;
            int intY = 130;
        }

        /// <summary>
        /// The base content hook draws nothing for this report; the public output comes from the
        /// m_mthPrintFrame override.
        /// </summary>
        public override void m_mthPrintContent(object sender, PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// Draws the logo at (70, 20), scaled to 100 high with its aspect ratio kept. For example,
        /// a 300×200 logo is drawn 150 wide.
        /// </summary>
        protected void m_mthPrintLogo(PrintPageEventArgs e)
        {
            string strLocal = "";
            // The freshly loaded local image only decides whether to draw; the image actually
            // drawn is the objImage field loaded in m_mthInitialPrintData.
            Image objImage = clsCommon.m_mthGetLogo(Application.StartupPath + @"\Logo", ref strLocal);
            if (objImage == null)
            {
                return;
            }
            int intHeight = 100;
            int intWidth = (this.objImage.Width * intHeight) / this.objImage.Height;
            e.Graphics.DrawImage(this.objImage, 70, 20, intWidth, intHeight);
        }

        /// <summary>
        /// 报告单框架。
        /// </summary>
        /// <param name="sender">引发方法的对象。</param>
        /// <param name="e">打印页面的事件参数。</param>
        public override void m_mthPrintFrame(object sender, PrintPageEventArgs e)
        {

            // Nothing is printed until m_mthInitialPrintData has created the value object.
            if (m_objBultraSoundVo != null)
            {
                // The header is redrawn on every page, and this resets m_intY to the top region.
                m_mthPrintTitle(e);

                // The cursor just below the header. The overflow checks compare against it so that
                // a block that is first on a page is always printed.
                float fltTopY = m_intY;

                m_mthPrintLogo(e);

                if (m_intCurrentpage == 1)
                {
                    m_mthPrintPicture(e);
                }

                //打印超声所见

                if (!m_blnSeePrinted)
                {
                    // The height includes the 45-unit padding added by m_mthGetTextHegiht.
                    int m_intTextHegiht = m_mthGetTextHegiht(m_objBultraSoundVo.m_strBultraSoundSee.Trim(), e.PageBounds.Width - 30, objFontNormal, e.Graphics);

                    // The 0.92 limit matches the footer rule drawn at 92% of the page height in
                    // m_mthPrintEnd, so a block that would reach the footer goes to the next page
                    // instead, unless nothing is printed below the header yet.
                    if ((m_intY + m_intTextHegiht + 20) > (e.PageBounds.Height * 0.92) && m_intY > fltTopY)
                    {
                        // Overflow path: request another page, count it, draw this page's footer
                        // with the new total, move to the next page number and stop. The next call
                        // redraws the header and reaches this block again because its flag is
                        // still false.
                        e.HasMorePages = true;
                        m_intTotalPage = m_intTotalPage + 1;
                        m_mthPrintEnd(e);
                        m_intCurrentpage = m_intCurrentpage + 1;
                        return;
                    }

                    m_strTemp = "超声所见:";

                    // The label is drawn 8 units above the cursor, and the text starts 20 below
                    // it.
                    e.Graphics.DrawString(m_strTemp, objFontBold, Brushes.Black, e.PageBounds.Width * 0.045F, m_intY - 8);

                    m_intY = m_intY + 20;

                    m_intX = m_intLeftX + 10;

                    // The text rectangle is exactly the measured height, and its width is the page
                    // width minus m_intX minus 20.
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundSee.Trim(), objFontNormal, Brushes.Black, new RectangleF(m_intLeftX, m_intY, e.PageBounds.Width - m_intX - 20, m_intTextHegiht));

                    m_intY = m_intY + m_intTextHegiht + 10;

                    m_blnSeePrinted = true;
                }

                //打印超声提示

                if (!m_blnTipPrinted)
                {
                    int m_intTextHegiht = m_mthGetTextHegiht(m_objBultraSoundVo.m_strBultraSoundTip.Trim(), e.PageBounds.Width - 30, objFontNormal, e.Graphics);

                    // Removes most of the 45 padding from taller prompts text. If a one-line
                    // measure came back as 19, the method returns 64, which is over 60, so 19 is
                    // used here.
                    if (m_intTextHegiht > 60)
                    {
                        m_intTextHegiht = m_intTextHegiht - 45;
                    }

                    // The findings block is checked against the same 92% limit. Because it may
                    // have moved the pages on, the prompts block can be the only content on a
                    // later page, and is then printed there.
                    if ((m_intY + m_intTextHegiht + 20) > (e.PageBounds.Height * 0.92) && m_intY > fltTopY)
                    {
                        e.HasMorePages = true;
                        m_intTotalPage = m_intTotalPage + 1;
                        m_mthPrintEnd(e);
                        m_intCurrentpage = m_intCurrentpage + 1;
                        return;
                    }

                    m_strTemp = "超声提示:";

                    // Unlike the findings label, this label is drawn at the cursor with no upward
                    // offset.
                    e.Graphics.DrawString(m_strTemp, objFontBold, Brushes.Black, e.PageBounds.Width * 0.045F, m_intY);

                    m_intY = m_intY + 20;

                    m_intX = m_intLeftX + 10;

                    e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundTip.Trim(), objFontNormal, Brushes.Black, new RectangleF(m_intLeftX, m_intY, e.PageBounds.Width - m_intX - 20, m_intTextHegiht));

                    m_intY = m_intY + m_intTextHegiht + 10;

                    m_blnTipPrinted = true;
                }

                // Footer for the page on which both blocks have finished.
                m_mthPrintEnd(e);
            }
        }

        /// <summary>
        /// 去的文本打印占的实际行数
        /// </summary>
        /// <param name="m_strText">打印文本</param>
        /// <param name="m_intWidth">打印文本宽度</param>
        /// <param name="m_objFont">打印字体</param>
        /// <returns></returns>
        public int m_mthGetTextHegiht(string m_strText, int m_intWidth, Font m_objFont, Graphics g)
        {
            // Returns the drawn height of text wrapped to the given width, plus a fixed 45 of
            // padding.
            int height;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, m_intWidth, 1);

            StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox);
            float myFontHeight = m_objFont.GetHeight();
            // The starting rectangle is 1 high, so for any font taller than one unit this gives
            // one line, and the default height is one font line plus 1.
            int lines = (int)(rect.Height / myFontHeight) + 1;
            rect.Height = (int)(lines * myFontHeight) + 1;
            height = rect.Height;
            // MeasureString wraps at rect.Width. A measured height larger than the one-line
            // default replaces it; for example, a measured 74 gives 74 + 45 = 119.
            SizeF fSize = g.MeasureString(m_strText, m_objFont, rect.Width, format);
            if (rect.Bottom < rect.Top + fSize.Height)
                height = (int)fSize.Height;
            return height + 45;
        }

        /// <summary>
        /// 打印报告星
        /// </summary>
        /// <param name="e"></param>
        public void m_mthPrintTitle(PrintPageEventArgs e)
        {
            // Header cursor trace for a page 1100 high: it starts at 33 and moves to 73, with the
            // hospital name at 53 and the report title at 93. The check time is at 108 and the
            // rule at 126. The four label rows sit at 136, 166, 196 and 226, the second rule at
            // 251, and the method ends at 279.
            m_intY = e.PageBounds.Height * 0.03F;
            m_intLeftX = e.PageBounds.Width * 0.045F;
            m_intX = e.PageBounds.Width * 0.100F;
            int intWidth = 400;

            string strLocal = string.Empty;

            m_intY = m_intY + 40;
            SizeF size = e.Graphics.MeasureString(m_strHospitalName, objFontHospitalTitle);
            // Centred horizontally as (page width − text width) / 2; the report title below uses
            // the same rule.
            e.Graphics.DrawString(m_strHospitalName, objFontHospitalTitle, System.Drawing.Brushes.Black, (e.PageBounds.Width - size.Width) / 2, m_intY - 20);
            m_intY = m_intY + 20;

            size = e.Graphics.MeasureString(m_strReportTitle, objFontBoldReportTitle);

            e.Graphics.DrawString(m_strReportTitle, objFontBoldReportTitle, System.Drawing.Brushes.Black, (e.PageBounds.Width - size.Width) / 2, m_intY);
            m_intY = m_intY + 10;
            // The check time sits right of centre, at 75% of the page width minus 40.
            e.Graphics.DrawString("检查时间:" + m_objBultraSoundVo.m_strCheckTime, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.75F - 40, m_intY + 5);

            m_intY = m_intY + 23;
            e.Graphics.DrawLine(System.Drawing.Pens.Black, m_intLeftX, m_intY, e.PageBounds.Width * 0.93F, m_intY);
            //姓名，性别，年龄，单位，床号，住院号
            m_intY = m_intY + 10;

            // Label columns sit at 4.5%, 31%, 51% and 65% of the page width. Each value is placed
            // after the width of its label as measured in objFontNormal.
            e.Graphics.DrawString("姓名:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045F, m_intY);

            size = e.Graphics.MeasureString("姓名:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strPatientName, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.045F + size.Width + 2, m_intY);


            e.Graphics.DrawString("性别:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.31F, m_intY);

            size = e.Graphics.MeasureString("性别:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strSex, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.31F + size.Width + 2, m_intY);


            e.Graphics.DrawString("年龄:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.51F, m_intY);

            size = e.Graphics.MeasureString("年龄:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strAge, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.51F + size.Width, m_intY);

            e.Graphics.DrawString("超声号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.65F, m_intY);

            size = e.Graphics.MeasureString("超声号:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundNo, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.65F + size.Width, m_intY);

            m_intY = m_intY + 30;

            e.Graphics.DrawString("申请科室:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045F, m_intY);

            size = e.Graphics.MeasureString("申请科室:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strDepName, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.045F + size.Width, m_intY);


            e.Graphics.DrawString("送检者:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.31F, m_intY);

            size = e.Graphics.MeasureString("送检者:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strApplyDoctor, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.31F + size.Width, m_intY);


            e.Graphics.DrawString("床号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.51F, m_intY);

            size = e.Graphics.MeasureString("床号:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strBedNo, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.51F + size.Width, m_intY);


            e.Graphics.DrawString("住院号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.65F, m_intY);

            size = e.Graphics.MeasureString("住院号:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strBihNo, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.65F + size.Width, m_intY);


            m_intY = m_intY + 30;

            e.Graphics.DrawString("临床诊断:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045F, m_intY);

            size = e.Graphics.MeasureString("临床诊断:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strClinicalDiano, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.045F + size.Width, m_intY);


            m_intY = m_intY + 30;

            e.Graphics.DrawString("检查部位:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045F, m_intY);

            size = e.Graphics.MeasureString("检查部位:", objFontNormal);

            e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.045F + size.Width, m_intY);


            m_intY = m_intY + 23;

            // The closing rule sits 2 below the cursor, and the following 30-unit gap leaves room
            // for the "超声图像" heading drawn 22 above the cursor.
            e.Graphics.DrawLine(System.Drawing.Pens.Black, m_intLeftX, m_intY + 2, e.PageBounds.Width * 0.93F, m_intY + 2);

            m_intY = m_intY + 30;
        }

        /// <summary>
        /// 打印超声图像
        /// </summary>
        /// <param name="e"></param>
        private void m_mthPrintPicture(PrintPageEventArgs e)
        {
            // Only runs when pictures were collected; the images share the page with the header.
            if (m_objBultraSoundVo.m_objPictrueArr.Count > 0)
            {
                m_strTemp = "超声图像:";
                e.Graphics.DrawString(m_strTemp, objFontBold, Brushes.Black, e.PageBounds.Width * 0.045F, m_intY - 22);

                Image objImage = null;

                try
                {
                    Image wImg = null;

                    // Each image is stretched to a fixed 360×220 box, whatever its aspect ratio.
                    Size size = new Size(200, 150);

                    int width = 360;

                    int height = 220;

                    // One image is placed at 30% of the page width, and the cursor advances 250.
                    if (m_objBultraSoundVo.m_objPictrueArr.Count == 1)
                    {
                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                        e.Graphics.DrawImage(objImage, e.PageBounds.Width * 0.3F, m_intY, width, height);

                        m_intY += 30 + height;
                    }
                    else if (m_objBultraSoundVo.m_objPictrueArr.Count == 2)
                    {
                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                        e.Graphics.DrawImage(objImage, m_intLeftX, m_intY, width, height);

                        m_intX = m_intLeftX + width + 10;

                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                        e.Graphics.DrawImage(objImage, m_intX, m_intY, width, height);

                        m_intY += 30 + height;

                    }
                    else if (m_objBultraSoundVo.m_objPictrueArr.Count == 3)
                    {
                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                        e.Graphics.DrawImage(objImage, m_intLeftX, m_intY, width, height);

                        m_intX = m_intLeftX + width + 10;

                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                        e.Graphics.DrawImage(objImage, m_intX, m_intY, width, height);

                        m_intY = m_intY + height + 15;

                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                        e.Graphics.DrawImage(objImage, m_intLeftX, m_intY, width, height);

                        m_intY += 25 + height;

                    }
                    else if (m_objBultraSoundVo.m_objPictrueArr.Count == 4)
                    {
                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                        e.Graphics.DrawImage(objImage, m_intLeftX, m_intY, width, height);

                        m_intX = m_intLeftX + width + 10;

                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                        e.Graphics.DrawImage(objImage, m_intX, m_intY, width, height);

                        m_intY = m_intY + height + 15;

                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                        e.Graphics.DrawImage(objImage, m_intLeftX, m_intY, width, height);

                        m_intX = m_intLeftX + width + 10;

                        objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                        e.Graphics.DrawImage(objImage, m_intX, m_intY, width, height);

                        m_intY += 25 + height;

                    }
                }
                catch (Exception err)
                {
                    // Drawing errors appear in a message box with the picture count, message and
                    // stack trace, and the page carries on.
                    MessageBox.Show(m_objBultraSoundVo.m_objPictrueArr.Count.ToString() + err.Message + err.StackTrace.ToString());
                }
            }
        }
        /// <summary>
        /// Draws the footer at fixed fractions of the page. For a height of 1100 the rule is at
        /// 1012, the text line at 1027 and the page number at 1047.
        /// </summary>
        private void m_mthPrintEnd(PrintPageEventArgs e)
        {

            m_intY = e.PageBounds.Height * 0.92F;

            e.Graphics.DrawLine(System.Drawing.Pens.Black, m_intLeftX, m_intY, e.PageBounds.Width * 0.93F, m_intY);

            m_intY = m_intY + 15;

            // The footer text joins fixed phrases with the checking doctor's name, followed by the
            // review-doctor label.
            m_strTemp = " 祝您身体健康！ 此报告单仅供临床参考！     检查医师:" + m_objBultraSoundVo.m_strCheckDoctor
            + "     审核医生："
            ;

            e.Graphics.DrawString(m_strTemp, objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.06F, m_intY);

            m_intY = m_intY + 20;

            // Builds the page counter text, such as "第2页/共3页", from the current and total
            // counters.
            m_strTemp = "第" + m_intCurrentpage + "页/共" + m_intTotalPage + "页";

            e.Graphics.DrawString(m_strTemp, objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.42F, m_intY);

        }

        #endregion Override Methods

        #region Private Methods

        /// <summary>
        /// 初始化打印数据
        /// </summary>
        public void m_mthInitialPrintData()
        {
            string strLocal = null;

            // The report title is read from the XML settings with section, key and scope
            // arguments.
            m_strReportTitle = new clsPublic().m_strReadXML("Pathology", "BUltraSoundHtmlPrintTitle", "AnyOne");

            m_strHospitalName = "";

            #region 字体设置
            // The global hospital name decides both the font family and the printed hospital
            // title.
            string strVersion = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR;
            // When the name contains the fixed marker every font is 楷体_GB2312. Otherwise the body
            // fonts are 宋体 and only the hospital title stays 楷体_GB2312.
            if (strVersion.IndexOf("tordevik") > -1)
            {
                objFontBoldReportTitle = new Font("楷体_GB2312", 20, FontStyle.Bold);
                objFontHospitalTitle = new Font("楷体_GB2312", 25);
                objFontNormal = new Font("楷体_GB2312", 12);
                objFontBold = new Font("楷体_GB2312", 12, FontStyle.Bold);
                objFontNormaler = new Font("楷体_GB2312", 11, FontStyle.Bold);
            }
            else
            {
                objFontBoldReportTitle = new Font("宋体", 20, FontStyle.Bold);
                objFontHospitalTitle = new Font("楷体_GB2312", 25);
                objFontNormal = new Font("宋体", 12);
                objFontBold = new Font("宋体", 12, FontStyle.Bold);
                objFontNormaler = new Font("宋体", 11, FontStyle.Bold);
            }
            #endregion

            // Names of up to six characters get a full-width space after each character. For
            // example, a four-character name becomes eight characters. Longer names are used
            // unchanged.
            if (strVersion.Length <= 6)
            {
                for (int i = 0; i < strVersion.Length; i++)
                {
                    m_strHospitalName += (strVersion.Substring(i, 1) + "　");
                }
            }
            else
            {
                m_strHospitalName = strVersion;
            }

            // The logo goes into the objImage field, which m_mthPrintLogo draws.
            objImage = clsCommon.m_mthGetLogo(Application.StartupPath + @"\Logo", ref strLocal);

            // A new value object and picture list on every call, so pictures from an earlier run
            // are discarded.
            m_objBultraSoundVo = new clsBultraSoundVO();

            m_objBultraSoundVo.m_objPictrueArr = new System.Collections.ArrayList();

            #region 获取超声检查报告
            Inf_clsBultrasoundWorkStationQuerySvc queryService = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();

            // The report is looked up by the base-class patient ID and the global hospital ID and
            // comes back through the out parameter.
            long m_lngRes = queryService.m_lngGetReport(m_StrPatientID, jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out m_objReport);
            #endregion

            // Without a report the method stops early, leaving the value object with an empty
            // picture list and no text fields.
            if (m_objReport == null)
                return;


            #region 获取图像
            clsImageFileManager objImageFileManager = new clsImageFileManager();
            List<Image> m_lstImage = null;
            List<clsRISImageInfo> m_lisImageInfo = null;


            // Image records are requested for the report ID under the "US" category, and only the
            // returned image info list is used below.
            long lngRes = objImageFileManager.m_lngGetImage(m_objReport.m_strReportID, "US", out m_lstImage, out m_lisImageInfo);
            if (m_lisImageInfo != null && m_lisImageInfo.Count > 0)
            {
                for (int i = 0; i < m_lisImageInfo.Count; i++)
                {
                    // Only images whose UID is in the base-class m_LstPrintImageID are printed. A
                    // null list selects none, and images that fail to download are skipped.
                    if (m_LstPrintImageID != null && m_LstPrintImageID.Contains(m_lisImageInfo[i].m_strImageUID))
                    {
                        Image m_objTempImage = m_mthZipToDownload(m_lisImageInfo[i]);

                        if (m_objTempImage == null)
                        {
                            continue;
                        }

                        m_objBultraSoundVo.m_objPictrueArr.Add(m_objTempImage);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Base-class data hook. It must run before printing because it fills both the base VO and
        /// m_objBultraSoundVo; with no report it returns an empty VO.
        /// </summary>
        protected override clsApplyReport_T_VO m_objGetDataStream()
        {
            m_mthInitialPrintData();

            clsApplyReport_T_VO objZW = new clsApplyReport_T_VO();

            if (m_objReport == null)
            {
                return objZW;
            }

            objZW.m_StrPatientID = m_objReport.m_strPatientID;

            objZW.m_StrInPatientID = m_objReport.m_strInPatientID;

            objZW.m_StrPatientCardID = m_objReport.m_strPatientCardID;

            objZW.m_StrPatientName = m_objReport.m_strPatientName;

            objZW.m_StrPatientAge = m_objReport.m_strAge;

            objZW.m_StrPatientSex = m_objReport.m_strSex;

            objZW.m_StrBedName = m_objReport.m_strBedNo;

            // The department ID, the other ID, the prompts and the findings fill the base VO's
            // department name, pathology ID, pathology diagnosis and eyes-saw fields.
            objZW.m_StrDeptName = m_objReport.m_strDeptID;

            objZW.m_StrPathologyID = m_objReport.m_strOtherID;

            objZW.m_StrDeliverOrganism = m_objReport.m_strCheckPart;

            objZW.m_StrDeliverDoctorName = m_objReport.m_strApplyDoctor;

            objZW.m_DtmDeliverDate = m_objReport.m_dtmApplyDate;

            objZW.m_StrDoctor = m_objReport.m_strReportDoctor;

            objZW.m_DtmReportDate = m_objReport.m_dtmReportDate;

            objZW.m_StrPathologyDiag = m_objReport.m_strUltrasoundPrompts;

            objZW.m_StrClinicDiagnose = m_objReport.m_strClinicalDiano;

            objZW.m_StrEyesSaw = m_objReport.m_strUltrasoundFindings;

            // The same values are copied into the display object used by the public print path.
            m_objBultraSoundVo.m_strPatientName = objZW.m_StrPatientName;

            m_objBultraSoundVo.m_strSex = objZW.m_StrPatientSex;

            m_objBultraSoundVo.m_strDepName = objZW.m_StrDeptName;

            m_objBultraSoundVo.m_strBedNo = objZW.m_StrBedName;

            m_objBultraSoundVo.m_strBultraSoundNo = objZW.m_StrPathologyID;

            m_objBultraSoundVo.m_strBihNo = objZW.m_StrInPatientID;

            m_objBultraSoundVo.m_strApplyDoctor = objZW.m_StrDeliverDoctorName;

            m_objBultraSoundVo.m_strCheckPart = objZW.m_StrDeliverOrganism;

            m_objBultraSoundVo.m_strClinicalDiano = objZW.m_StrClinicDiagnose;

            m_objBultraSoundVo.m_strBultraSoundSee = objZW.m_StrEyesSaw;

            m_objBultraSoundVo.m_strBultraSoundTip = objZW.m_StrPathologyDiag;

            // The printed check time is the apply date formatted as yyyy-MM-dd.
            m_objBultraSoundVo.m_strCheckTime = objZW.m_DtmDeliverDate.ToString("yyyy-MM-dd");

            m_objBultraSoundVo.m_strCheckDoctor = objZW.m_StrDoctor;

            m_objBultraSoundVo.m_strAge = objZW.m_StrPatientAge;

            return objZW;
        }

        #region 图片读取操作

        /// <summary>
        /// 读取缩略图
        /// </summary>
        /// <param name="p_objItem"></param>
        public Image m_mthZipToDownload(clsRISImageInfo p_objItem)
        {
            // Returns the image for one record or null. Every failure is logged and none is
            // thrown.
            Image m_objTmepImage = null;
            clsLogText objLog = new clsLogText();
            try
            {
                FileManager.FileServiceClient objFileServiceClient = new FileManager.FileServiceClient();
                // The server base URL is taken from the authority of the configured file service
                // client endpoint.
                string strServerIP = "http://" + objFileServiceClient.Endpoint.Address.Uri.Authority + "/";
                //检测Web服务器状态
                if (!DownFileHelper.CheckWebStatus(strServerIP + "FileService.svc"))
                {
                    objLog.LogError("[ReportPrint][ZipToDownload]图像服务异常，请稍后再试");
                    return null;
                }

                if (string.IsNullOrEmpty(p_objItem.m_strFileServerRelativePath))
                {
                    objLog.LogError("[ReportPrint][ZipToDownload]数据库上没有保存服务器文件路径");
                    return null;
                }

                //得到源文件的hash码
                string strServer_hash_value = objFileServiceClient.CompareFileHashValue(p_objItem.m_strFileServerRelativePath, "");
                if (string.IsNullOrEmpty(strServer_hash_value))
                {
                    objLog.LogError("[ReportPrint][ZipToDownload]数据库上没有保存服务器文件路径");
                    return null;
                }

                string strPath = "";    //实际目标文件
                string strPath_ZipFile = "";    //压缩包
                string strUnZipPath = "";    //解压文件路径
                m_mthRebuildPath(p_objItem.m_strFileName, out strPath, out strPath_ZipFile, out strUnZipPath);

                //当文件名不存在 或者 文件存在但hash码不同，下载文件
                bool blnDownload = false;
                // A cached zip is downloaded again when it is missing or when its local hash
                // string differs, and a stale zip is deleted first. The comparison is exact string
                // equality against m_strGetHashValue's decimal format.
                if (File.Exists(strPath_ZipFile) && !strServer_hash_value.Equals(m_strGetHashValue(strPath_ZipFile)))
                {
                    File.Delete(strPath_ZipFile);
                    blnDownload = true;
                }
                else if (!File.Exists(strPath_ZipFile))
                    blnDownload = true;

                if (blnDownload)
                {
                    // Downloads from the server base URL plus the relative path into the local zip
                    // path.
                    DownFileHelper.DownloadFile(strServerIP + p_objItem.m_strFileServerRelativePath, strPath_ZipFile, "", new System.Windows.Forms.Control(), null);
                }

                System.Threading.Thread.Sleep(500);

                //文件已经下载到本地并且目标文件不存在
                if (File.Exists(strPath_ZipFile) && !File.Exists(strPath))
                {
                    try
                    {
                        ZipHelper.UnZip(strPath_ZipFile, strUnZipPath, "", true);
                    }
                    catch (Exception ex)
                    {
                        string strInfo = string.Format("图片压缩包损坏，请重新下载或上传该图片，路径：{0}", strPath);
                        objLog.LogError("[ReportPrint][ZipToDownload][" + strInfo + "] : " + ex.Message);
                        // A damaged zip deletes both the zip and the target so the next attempt
                        // downloads them again.
                        File.Delete(strPath_ZipFile);
                        File.Delete(strPath);
                        return null;
                    }
                }

                if (!string.IsNullOrEmpty(strPath) && File.Exists(strPath))
                {
                    string thumbnailFileName = m_strGetNameofThumbnail(strPath);
                    // When the thumbnail file exists, the full-size target file is loaded.
                    // Otherwise a 100×100 "Cut" thumbnail is made, saved beside the target and
                    // returned.
                    if (File.Exists(thumbnailFileName))
                    {
                        m_objTmepImage = Image.FromFile(strPath);
                    }
                    else
                    {
                        clsThumbnailImage thumbnailImg = new clsThumbnailImage();
                        m_objTmepImage = thumbnailImg.MakeThumbnail(strPath, 100, 100, "Cut");
                        if (m_objTmepImage != null)
                        {
                            m_objTmepImage.Save(thumbnailFileName);
                        }
                    }
                }
                else
                {
                    objLog.LogError("[ReportPrint][ZipToDownload][文件不存在]" + strPath);
                }
            }
            catch (Exception ex)
            {
                objLog.LogError("[ReportPrint][ZipToDownload][Download]" + ex.Message);
            }
            return m_objTmepImage;
        }

        /// <summary>
        /// 设置打印压缩包路径
        /// </summary>
        /// <param name="p_strRebuildFileName">重新编辑的文件名</param>
        /// <param name="p_strZipPath">就压缩包路径</param>
        /// <param name="p_strUnZipPath">解压缩文件路径</param>
        /// <returns></returns>
        private void m_mthRebuildPath(string p_strFileName, out string p_strRebuildFileName,
        out string p_strZipPath, out string p_strUnZipPath)
        {
            // Maps a stored file name to the local target path, its ".zip" path and its extraction
            // folder.
            p_strRebuildFileName = "";
            p_strZipPath = "";
            p_strUnZipPath = "";

            bool blnIsRebuswed = false;

            // For a name containing DcmImageArchive\, the part after the first occurrence is
            // rebased under the application folder. For example, "D:\srv\DcmImageArchive\US\a.jpg"
            // becomes "<startup>\DcmImageArchive\US\a.jpg", with zip "…\a.jpg.zip" and folder
            // "<startup>\DcmImageArchive\US\".
            if (!string.IsNullOrEmpty(p_strFileName) && p_strFileName.Contains(m_strDefaultArchiveFolder))
            {
                string[] arrPath = p_strFileName.Split
                    (new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                // A name that begins with the folder leaves one entry after empty entries are
                // removed, so it takes the fallback below.
                if (arrPath != null && arrPath.Length > 1)
                {
                    blnIsRebuswed = true;

                    p_strRebuildFileName = string.Format(@"{0}\{1}{2}",
                        Application.StartupPath, m_strDefaultArchiveFolder, arrPath[1].ToString().Trim());

                    p_strZipPath = string.Format(@"{0}.zip",
                        p_strRebuildFileName, arrPath[1].ToString().Trim());

                    p_strUnZipPath = p_strRebuildFileName.Substring(0, p_strRebuildFileName.LastIndexOf(@"\") + 1);
                }
            }

            // Fallback: the path is kept as is and ".zip" is appended. The folder runs up to the
            // last backslash, and is empty when there is no backslash.
            if (!blnIsRebuswed)
            {
                p_strRebuildFileName = p_strFileName;

                p_strZipPath = string.Format(@"{0}.zip", p_strFileName);

                p_strUnZipPath = p_strFileName.Substring(0, p_strFileName.LastIndexOf(@"\") + 1);
            }
        }

        /// <summary>
        /// 根据文件路径来获取打开文件流中的全部二进制文件流，然后根据MD5得到一个对应uniqueKey的hashValue；
        /// </summary>
        /// <param name="p_strSource_File_Path">文件路径</param>
        private string m_strGetHashValue(string p_strSource_File_Path)
        {
            // Returns null when the file does not exist. Otherwise the whole file is read into
            // memory and hashed with MD5.
            string strResult = null;
            if (File.Exists(p_strSource_File_Path))
            {
                byte[] Bytes = null;
                byte[] hashBytes = null;
                FileStream objFileStream = null;
                System.Text.StringBuilder objStringBuilder = null;
                try
                {
                    objFileStream = new FileStream(p_strSource_File_Path, FileMode.Open, FileAccess.Read);
                    // Parsing the length into an int limits the file to int range; a larger length
                    // throws and is rethrown.
                    int intFileStreamLength = int.Parse(objFileStream.Length.ToString());
                    Bytes = new byte[intFileStreamLength];
                    int blnRead = objFileStream.Read(Bytes, 0, intFileStreamLength);
                    objFileStream.Close();
                    objFileStream.Dispose();
                    objFileStream = null;

                    //根据二进制文件流获取MD5的hash值。
                    hashBytes = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(Bytes);
                    objStringBuilder = new System.Text.StringBuilder(hashBytes.Length * 3);
                    for (int j = 0; j < hashBytes.Length; j++)
                    {
                        // Each hash byte is appended in decimal with no padding or separator, so
                        // the bytes 0x0A and 0xFF give "10255".
                        objStringBuilder.Append(hashBytes[j]);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (objFileStream != null)
                    {
                        objFileStream.Close();
                        objFileStream.Dispose();
                        objFileStream = null;
                    }
                    hashBytes = null;
                    if (objStringBuilder != null)
                    {
                        // The result string is taken in the finally block, after the stream has
                        // been released.
                        strResult = objStringBuilder.ToString().Trim();
                        objStringBuilder = null;
                    }
                    Bytes = null;
                }
            }
            return strResult;
        }

        /// <summary>
        /// 根据文件路径返回缩略文件的后缀
        /// </summary>
        internal string m_strGetNameofThumbnail(string p_strFilePath)
        {
            // Inserts "_t" before the last dot, so "C:\img\a.jpg" becomes "C:\img\a_t.jpg". An
            // empty path, or a last dot at position 0 or absent, gives "".
            if (string.IsNullOrEmpty(p_strFilePath))
            {
                return "";
            }
            int intPos = p_strFilePath.LastIndexOf(".");
            if (intPos <= 0)
            {
                return "";
            }
            string strDest1 = p_strFilePath.Substring(0, intPos);
            string strDest2 = p_strFilePath.Substring(intPos);
            return strDest1 + "_t" + strDest2;
        }

        #endregion

        #endregion
    }
}
