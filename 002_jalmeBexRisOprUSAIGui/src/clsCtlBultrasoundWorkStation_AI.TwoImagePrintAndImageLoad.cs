/*
 * Builds and paints a printed ultrasound report whose pictures go on a second page, and adds
 * helpers for loading images and for the workstation's controls. m_mthInitialPrintDataByTwo must
 * run first: it picks the fonts and the spaced hospital name, loads the logo, copies the viewer's
 * fields into m_objBultraSoundVo, and loads up to eight checked image files, resized according to
 * how many there are. m_mthPrintPageByTwo is then called once per page. On every call it draws the
 * shared header and footer, and it uses the m_intCurrentpage counter to draw the findings text on
 * page 1 or the image grid on page 2. m_mthGetImageObj and m_mthGetImageObjRead turn files into
 * in-memory bitmaps, m_mthRebuildPath maps an archived path to a local file, zip and unzip folder,
 * and the last methods switch viewer controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Control;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Base.Global.Info;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Pub.Utility;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ValueObject;
using System.Net;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        /// <summary>
        /// 打印报告页
        /// </summary>
        /// <param name="e"></param>
        public void m_mthPrintPageByTwo(PrintPageEventArgs e)
        {
            // Nothing at all is drawn until m_mthInitialPrintDataByTwo has filled the report
            // object, so a print started before it gives a blank page.
            if (m_objBultraSoundVo != null)
            {
                // Header positions scale with the page; on an A4 page of 827 by 1169 units the
                // first line starts at about 35.07, and the logo goes at 0.1 × 827 − 10 ≈ 72.7.
                m_intY = e.PageBounds.Height * 0.03f;
                m_intLeftX = e.PageBounds.Width * 0.045f;
                m_intX = e.PageBounds.Width * 0.1f;
                // Height of the two text boxes on page 1. The 230 assignments further down run
                // only in the page-2 branch, so page 1 always uses 400 here.
                int intJGBG =400;
                string strOut = string.Empty;

                // When no logo was loaded, drawing it throws and the catch swallows the error. The
                // height step is then skipped as well, so the header starts higher on the page.
                try
                {
                    e.Graphics.DrawImage(objImage, m_intX - 10, m_intY + 10);
                    m_intY += objImage.Height - 25;
                }
                catch { }

                // This is the same parse as in m_mthInitialPrintDataByTwo, so the offset below
                // matches the size of objFontNormal; empty or non-numeric text falls back to 12.
                int intFontSize = 12;
                if (!string.IsNullOrEmpty(m_objViewer.m_cboFontSize.Text))
                {
                    try
                    {
                        intFontSize = int.Parse(m_objViewer.m_cboFontSize.Text);
                    }
                    catch { intFontSize = 12; }
                }

                // Shifts each value to the right for smaller fonts and to the left for larger
                // ones: size 10 gives +10, 12 gives 0, and 14 gives −10.
                float intFontPosition = (12 - intFontSize) * 5;

                //----增加机构的名称全名打印的问题
                SizeF sizef = e.Graphics.MeasureString(m_strHospitalName, objFontHospitalTitle);
                // Centred by measuring first: the x value is half of the page width minus the text
                // width. It is drawn 20 units above m_intY, and the next step adds those 20 back.
                e.Graphics.DrawString(this.m_strHospitalName, objFontHospitalTitle, Brushes.Black, (e.PageBounds.Width - sizef.Width) / 2, m_intY - 20);

                m_intY += 20.0f;

                sizef = e.Graphics.MeasureString(this.m_strReportTitle, objFontBoldReportTitle);
                e.Graphics.DrawString(this.m_strReportTitle, objFontBoldReportTitle, Brushes.Black, (e.PageBounds.Width - sizef.Width) / 2, m_intY);
                m_intY += 10.0f;
                //功能改为检查时间
                e.Graphics.DrawString("检查时间:" + m_objBultraSoundVo.m_strCheckTime, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.75f - 40.0f, m_intY + 5);
                m_intY += 23.0f;
                e.Graphics.DrawLine(Pens.Black, 30.0f, m_intY, e.PageBounds.Width - 30.0f, m_intY);
                m_intY += 10.0f;
                // Patient fields form four columns at 4.5%, 31%, 51% and 65% of the page width.
                // Each value starts after its label's width, measured with objFontNormal, plus the
                // font-size offset.
                e.Graphics.DrawString("姓名:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                SizeF sizeText = e.Graphics.MeasureString("姓名:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strPatientName, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.045f) + sizeText.Width + intFontPosition, m_intY);
                e.Graphics.DrawString("性别:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.31f, m_intY);
                sizeText = e.Graphics.MeasureString("性别:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strSex, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.31f) + sizeText.Width + intFontPosition, m_intY);
                e.Graphics.DrawString("年龄:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.51f, m_intY);
                sizeText = e.Graphics.MeasureString("年龄:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strAge, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.51f) + sizeText.Width + intFontPosition, m_intY);
                e.Graphics.DrawString("超声号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.65f, m_intY);
                sizeText = e.Graphics.MeasureString("超声号:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundNo, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.65f) + sizeText.Width + intFontPosition, m_intY);

                m_intY += 30.0f;
                e.Graphics.DrawString("申请科室:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                sizeText = e.Graphics.MeasureString("申请科室:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strDepName, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.045f) + sizeText.Width + intFontPosition, m_intY);
                e.Graphics.DrawString("申请医生:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.31f, m_intY);
                sizeText = e.Graphics.MeasureString("申请医生:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strApplyDoctor, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.31f) + sizeText.Width + intFontPosition, m_intY);
                e.Graphics.DrawString("床号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.51f, m_intY);
                sizeText = e.Graphics.MeasureString("床号:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBedNo, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.51f) + sizeText.Width + intFontPosition, m_intY);
                e.Graphics.DrawString("住院号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.65f, m_intY);
                sizeText = e.Graphics.MeasureString("住院号:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBihNo, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.65f) + sizeText.Width + intFontPosition, m_intY);
                // For the 河源市 site, or when derive version 1 is active, only the check part is
                // printed. Everyone else gets an extra line for the clinical diagnosis first,
                // which pushes the rest down by 30.
                if (clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital == enmHospital.河源市 ||
                    clsGlobalValueTool.m_blnDeriveVersionChecking(enmDeriveVersion.Version_1))
                {
                    m_intY += 30.0f;
                    e.Graphics.DrawString("检查部位:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                    sizeText = e.Graphics.MeasureString("检查部位:", objFontNormal);
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.045f) + sizeText.Width + intFontPosition, m_intY);
                }
                else
                {
                    m_intY += 30.0f;
                    e.Graphics.DrawString("临床诊断:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                    sizeText = e.Graphics.MeasureString("临床诊断:", objFontNormal);
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strClinicalDiano, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.045f) + sizeText.Width + intFontPosition, m_intY);
                    m_intY += 30.0f;
                    e.Graphics.DrawString("检查部位:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                    sizeText = e.Graphics.MeasureString("检查部位:", objFontNormal);
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart, objFontNormal, Brushes.Black, (e.PageBounds.Width * 0.045f) + sizeText.Width + intFontPosition, m_intY);
                }
                // This second rule closes the patient block, and the body starts 30 units below
                // it.
                m_intY += 23.0f;
                e.Graphics.DrawLine(Pens.Black, 30.0f, m_intY + 2.0f, e.PageBounds.Width - 30.0f, m_intY + 2.0f);
                m_intY += 30.0f;

                // In picture-only mode the page number is taken from the viewer on every call and
                // replaces the running counter. For example, intPrintPage 1 gives 2, so only the
                // image block is drawn, and because page 2 never asks for more pages the job ends
                // there.
                if (m_objViewer.blnOnlyPrintPic)
                {
                    m_intCurrentpage = m_objViewer.intPrintPage + 1;
                }

                // Page 2 draws only images. The layout branches below cover counts 1 to 8; 7 or 8
                // images are laid out in rows of two.
                if (m_intCurrentpage == 2)
                {
                    // The image sizes were chosen in m_mthInitialPrintDataByTwo according to the
                    // number of readable files. The layout here follows the count actually loaded,
                    // which can be lower when a file failed to read.
                    if (m_objBultraSoundVo.m_objPictrueArr.Count > 0)
                    {
                        // This local hides the logo field of the same name: inside this block
                        // objImage is the current report picture.
                        Image objImage = null;

                        if (m_objBultraSoundVo.m_objPictrueArr.Count == 1)
                        {
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                            // Horizontal centring uses integer division: on an 827-wide page a
                            // 300-wide picture starts at (827 − 300) / 2 = 263.
                            e.Graphics.DrawImage(objImage, (e.PageBounds.Width - objImage.Width) / 2, ((float)m_intY));
                            m_intY += 30 + objImage.Height;
                            intJGBG = 230;
                        }
                        else if (m_objBultraSoundVo.m_objPictrueArr.Count == 2)
                        {
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                            m_intLeftX = (e.PageBounds.Width - objImage.Width) / 2;
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            m_intY = ((float)m_intY + 30 + objImage.Height);
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            m_intY += 30 + objImage.Height;
                            intJGBG = 230;
                        }
                        else if (m_objBultraSoundVo.m_objPictrueArr.Count == 3)
                        {
                            // The first picture goes on its own centred row. The next two share a
                            // row with a 30-unit gap, and that row is centred by taking off both
                            // widths plus the gap before halving.
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                            m_intLeftX = (e.PageBounds.Width - objImage.Width) / 2;
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            m_intLeftX = (e.PageBounds.Width - (objImage.Width * 2) - 30) / 2;
                            m_intY = ((float)m_intY + 30 + objImage.Height);

                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            m_intLeftX += objImage.Width + 30;
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            m_intY += 30 + objImage.Height;
                            intJGBG = 230;
                        }
                        else if (m_objBultraSoundVo.m_objPictrueArr.Count == 4)
                        {
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                            // A 2×2 grid with a 50-unit gap. For 260-wide pictures on an 827 page
                            // the left edge is (827 − 520 − 50) / 2 = 128 and the right column
                            // starts at 438.
                            m_intLeftX = (e.PageBounds.Width - (objImage.Width * 2) - 50) / 2;
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);

                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                            e.Graphics.DrawImage(objImage, m_intLeftX + objImage.Width + 50, m_intY);
                            m_intY += 30 + objImage.Height;

                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);

                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                            e.Graphics.DrawImage(objImage, m_intLeftX + objImage.Width + 50, m_intY);

                            m_intY = ((float)m_intY + 30 + objImage.Height);

                        }
                        else if (m_objBultraSoundVo.m_objPictrueArr.Count == 5)
                        {

                            // Five pictures go as one centred picture and then two centred pairs,
                            // each pair with a 30-unit gap, and each row is placed 30 units below
                            // the previous picture's height.
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                            m_intLeftX = (e.PageBounds.Width - objImage.Width) / 2;
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            m_intLeftX = (e.PageBounds.Width - (objImage.Width * 2) - 30) / 2;
                            m_intY = ((float)m_intY + 30 + objImage.Height);

                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                            e.Graphics.DrawImage(objImage, m_intLeftX + objImage.Width + 30, m_intY);
                            m_intY = ((float)m_intY + 30 + objImage.Height);

                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[4];
                            e.Graphics.DrawImage(objImage, m_intLeftX + objImage.Width + 30, m_intY);

                            m_intY += 30 + objImage.Height;
                            intJGBG = 230;

                        }
                        else if (m_objBultraSoundVo.m_objPictrueArr.Count == 6)
                        {
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                            // Six pictures fill three rows of two with a 60-unit gap. The row
                            // height comes from the right-hand picture, since all pictures of one
                            // count share one size.
                            m_intLeftX = (e.PageBounds.Width - (objImage.Width * 2) - 60) / 2;
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);

                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                            e.Graphics.DrawImage(objImage, m_intLeftX + objImage.Width + 60, m_intY);
                            m_intY += objImage.Height + 30;
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);

                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                            e.Graphics.DrawImage(objImage, m_intLeftX + objImage.Width + 60, m_intY);
                            m_intY += objImage.Height + 30;
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[4];
                            e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[5];
                            e.Graphics.DrawImage(objImage, m_intLeftX + objImage.Width + 60, m_intY);
                            m_intY += objImage.Height + 30;

                        }
                        else
                        {
                            objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                            m_intLeftX = (e.PageBounds.Width - (objImage.Width * 2) - 60) / 2;
                            // The step of two places index i on the left and i + 1 on the right.
                            // With 7 pictures the last row holds only index 6, and the row advance
                            // then uses that picture's height.
                            for (int i = 0; i < m_objBultraSoundVo.m_objPictrueArr.Count; i += 2)
                            {
                                objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[i];
                                e.Graphics.DrawImage(objImage, m_intLeftX, m_intY);
                                if (i + 1 < m_objBultraSoundVo.m_objPictrueArr.Count)
                                {
                                    objImage = (Image)m_objBultraSoundVo.m_objPictrueArr[i + 1];
                                    e.Graphics.DrawImage(objImage, m_intLeftX + objImage.Width + 60, m_intY);
                                }
                                m_intY += objImage.Height + 30;
                            }
                        }
                    }

                }
                // Only page 1 draws the findings text, and page 2 draws only pictures, so each
                // call draws exactly one of these two bodies.
                if (m_intCurrentpage == 1)
                {
                    strOut = "超声所见:";
                    e.Graphics.DrawString(strOut, objFontBold, Brushes.Black, e.PageBounds.Width * 0.05f, m_intY);

                    m_intY += 20.0f;

                    m_intX = m_intLeftX + 10;
                    // DrawString with a layout rectangle wraps the text inside it and cuts off
                    // lines beyond its height. On an 827 page the box starts at 52.2 with width
                    // 827 − 47.2 − 50 = 729.8.
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundSee, objFontNormal, Brushes.Black, new RectangleF(m_intLeftX + 15, m_intY, e.PageBounds.Width - m_intX - 50, intJGBG));
                    strOut = "超声提示:";

                    // The tip heading is placed 410 below the top of the findings box, whether or
                    // not the findings text filled it.
                    m_intY += intJGBG + 10;
                    e.Graphics.DrawString(strOut, objFontBold, Brushes.Black, e.PageBounds.Width * 0.05f, m_intY);
                    m_intY += 30f;

                    m_intX = m_intLeftX + 10;
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundTip, objFontNormal, Brushes.Black, new RectangleF(m_intLeftX + 15, m_intY, e.PageBounds.Width - m_intX - 50, intJGBG));

                    // A second page is requested only when pictures were loaded, and the counter
                    // moves on so that the next call draws the image grid. Page 2 never sets
                    // HasMorePages, so the job always stops after it.
                    if (m_objBultraSoundVo.m_objPictrueArr.Count > 0)
                    {
                        e.HasMorePages = true;
                        m_intCurrentpage++;
                    }
                }


                #region
                // The footer is placed at a fixed 92% of the page height on every page (≈1075 on a
                // 1169-high page), regardless of how far the body reached.
                m_intY = e.PageBounds.Height * 0.92f;
                e.Graphics.DrawLine(Pens.Black, 30.0f, m_intY, e.PageBounds.Width - 30.0f, m_intY);
                m_intY += 18f;
                strOut = " 祝您身体健康！ 此报告单仅供临床参考！   检查医师:" + m_objBultraSoundVo.m_strCheckDoctor + "      医生确认：";
                e.Graphics.DrawString(strOut, objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.06f, m_intY);
                #endregion
            }
        }

        /// <summary>
        /// 初始打印数据
        /// </summary>
        public void m_mthInitialPrintDataByTwo()
        {
            // This must run before printing: it sets the fonts, the hospital name, the logo and
            // the report object that m_mthPrintPageByTwo reads.
            clsPublic objPublic = new clsPublic();

            m_strReportTitle = objPublic.m_strReadXML("Pathology", "BUltraSoundHtmlPrintTitle", "AnyOne");
            // The name is reset here because the loop below appends to it; without the reset,
            // repeated calls would pile up the letters.
            m_strHospitalName = "";

            int intFontSize = 12;
            if (!string.IsNullOrEmpty(m_objViewer.m_cboFontSize.Text))
            {
                try
                {
                    intFontSize = int.Parse(m_objViewer.m_cboFontSize.Text);
                }
                catch { intFontSize = 12; }
            }

            string strHospital = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR;
            // Sites whose name contains 茶山 get 楷体 for all text. The others use 宋体, except for the
            // hospital title, which stays 楷体 25 in both cases.
            if (strHospital.IndexOf("茶山") > -1)
            {
                objFontBoldReportTitle = new Font("楷体_GB2312", 20.0f, FontStyle.Bold);
                objFontHospitalTitle = new Font("楷体_GB2312", 25.0f);
                objFontNormal = new Font("楷体_GB2312", intFontSize);
                objFontBold = new Font("楷体_GB2312", 12.0f, FontStyle.Bold);
                objFontNormaler = new Font("楷体_GB2312", 11.0f, FontStyle.Bold);

            }
            else
            {
                objFontBoldReportTitle = new Font("宋体", 20.0f, FontStyle.Bold);
                objFontHospitalTitle = new Font("楷体_GB2312", 25.0f);
                objFontNormal = new Font("宋体", intFontSize);
                objFontBold = new Font("宋体", 12.0f, FontStyle.Bold);
                objFontNormaler = new Font("宋体", 11.0f, FontStyle.Bold);

            }
            string strLOGO_Path = null;

            // Short names of up to six characters are spread out with a full-width space after
            // each character, so a four-character name becomes eight characters and looks wider
            // when centred.
            if (strHospital.Length <= 6)
            {
                for (int i = 0; i < strHospital.Length; i++)
                {
                    m_strHospitalName += strHospital.Substring(i, 1) + "　";

                }
            }
            else m_strHospitalName = strHospital;

            // The result may be null when no logo is found, and the page handler's try/catch
            // around the logo copes with that.
            objImage = jalmeBex.Pub.Utility.clsCommon.m_mthGetLogo(Application.StartupPath + "\\" + "Logo", ref strLOGO_Path);

            //信息
            m_objBultraSoundVo = new clsBultraSoundVO();
            m_objBultraSoundVo.m_strPatientName = m_objViewer.m_txtName.Text;
            m_objBultraSoundVo.m_strSex = m_objViewer.m_cboSex.Text;
            m_objBultraSoundVo.m_strDepName = m_objViewer.m_txtDept.Text;
            m_objBultraSoundVo.m_strBedNo = m_objViewer.m_txtBedNO.Text;
            m_objBultraSoundVo.m_strBultraSoundNo = m_objViewer.m_txtBultraSoundID.Text;
            m_objBultraSoundVo.m_strBihNo = m_objViewer.m_txtInPatientID.Text;
            m_objBultraSoundVo.m_strApplyDoctor = m_objViewer.m_txtApplyDoctor.SelectedText;
            m_objBultraSoundVo.m_strCheckPart = m_objViewer.m_txtCheckPart.Text;
            m_objBultraSoundVo.m_strClinicalDiano = m_objViewer.m_txtDeliverOrganism.Text;
            m_objBultraSoundVo.m_strBultraSoundSee = m_objViewer.m_txtPatholoySaw.Text;
            m_objBultraSoundVo.m_strBultraSoundTip = m_objViewer.m_txtPatholoyDiagnoses.Text;
            // The check date is printed as year-month-day only, and the time of day is dropped.
            m_objBultraSoundVo.m_strCheckTime = m_objViewer.m_dtpRecordDate.Value.ToString("yyyy-MM-dd");
            m_objBultraSoundVo.m_strCheckDoctor = m_objViewer.m_txtReportDoctor.SelectedText.Trim();
            m_objBultraSoundVo.m_strAge = m_objViewer.m_txtAge.Text;


            //超声图
            m_objBultraSoundVo.m_objPictrueArr = new ArrayList();


            // This collects, in list order, the paths of checked entries whose file name is
            // non-empty and exists on disk; unchecked, null and missing entries are skipped.
            if (m_lstImage != null && m_lstImage.Count > 0)
            {
                List<string> lstVideoPath = new List<string>();
                for (int i = 0; i < m_lstImage.Count; i++)
                {
                    AIclsRISImageInfo dcm = m_lstImage[i];

                    if (dcm != null && dcm.m_blnIsChecked)
                    {
                        if (!string.IsNullOrEmpty(dcm.m_strFileName) && File.Exists(dcm.m_strFileName))
                        {
                            lstVideoPath.Add(dcm.m_strFileName);
                        }
                    }
                }

                Image objImage = null;
                // Target sizes shrink as the count grows so that the page-2 layouts fit: 300×260
                // for one, 260×220 for two stacked, 205×205 for three, and 260×160 for four to
                // eight.
                if (lstVideoPath.Count == 1)
                {
                    objImage = null;
                    objImage = m_mthGetImageObjRead(lstVideoPath[0].ToString());

                    // A file that cannot be decoded comes back as null and is left out, so the
                    // array can end up shorter than the path list.
                    if (objImage != null)
                    {
                        objImage = jalmeBex.Pub.Utility.clsResizeImage.Apply((Bitmap)objImage, 300, 260);
                        m_objBultraSoundVo.m_objPictrueArr.Add(objImage);
                    }
                }
                else if (lstVideoPath.Count == 2)
                {
                    objImage = null;
                    objImage = m_mthGetImageObjRead(lstVideoPath[0].ToString());

                    if (objImage != null)
                    {
                        objImage = jalmeBex.Pub.Utility.clsResizeImage.Apply((Bitmap)objImage, 260, 220);
                        m_objBultraSoundVo.m_objPictrueArr.Add(objImage);
                    }

                    objImage = null;
                    objImage = m_mthGetImageObjRead(lstVideoPath[1].ToString());

                    if (objImage != null)
                    {
                        objImage = jalmeBex.Pub.Utility.clsResizeImage.Apply((Bitmap)objImage, 260, 220);
                        m_objBultraSoundVo.m_objPictrueArr.Add(objImage);
                    }

                }
                else if (lstVideoPath.Count == 3)
                {
                    objImage = null;
                    objImage = m_mthGetImageObjRead(lstVideoPath[0].ToString());

                    if (objImage != null)
                    {
                        objImage = jalmeBex.Pub.Utility.clsResizeImage.Apply((Bitmap)objImage, 205, 205);
                        m_objBultraSoundVo.m_objPictrueArr.Add(objImage);
                    }

                    objImage = null;
                    objImage = m_mthGetImageObjRead(lstVideoPath[1].ToString());

                    if (objImage != null)
                    {
                        objImage = jalmeBex.Pub.Utility.clsResizeImage.Apply((Bitmap)objImage, 205, 205);
                        m_objBultraSoundVo.m_objPictrueArr.Add(objImage);
                    }

                    objImage = null;
                    objImage = m_mthGetImageObjRead(lstVideoPath[2].ToString());

                    if (objImage != null)
                    {
                        objImage = jalmeBex.Pub.Utility.clsResizeImage.Apply((Bitmap)objImage, 205, 205);
                        m_objBultraSoundVo.m_objPictrueArr.Add(objImage);
                    }

                }
                else if (lstVideoPath.Count >= 4)
                {
                    // More than eight checked files are cut to the first eight in list order. A
                    // failed read is not replaced by a ninth file.
                    int count = lstVideoPath.Count;
                    //最多只能打印8张图片
                    if (lstVideoPath.Count > 8)
                    {
                        count = 8;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        objImage = null;
                        objImage = m_mthGetImageObjRead(lstVideoPath[i].ToString());

                        if (objImage != null)
                        {
                            // The cast is valid because m_mthGetImageObjRead returns a new Bitmap
                            // copy.
                            objImage = jalmeBex.Pub.Utility.clsResizeImage.Apply((Bitmap)objImage, 260, 160);
                            m_objBultraSoundVo.m_objPictrueArr.Add(objImage);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 获取当前计算机名称
        /// </summary>
        private string m_strGetHostName()
        {
            // Returns the local machine's name as reported by the DNS class.
            string strHostName = Dns.GetHostName();

            return strHostName;
        }

        /// <summary>
        /// zip解压值图像下载根路径
        /// </summary>
        private void m_mthRebuildPath(string p_strFileName, out string p_strRebuildFileName, out string p_strZipPath, out string p_strUnZipPath)
        {
            // All three outputs start empty, so a null or empty input returns three empty strings.
            p_strRebuildFileName = "";
            p_strZipPath = "";
            p_strUnZipPath = "";

            if (string.IsNullOrEmpty(p_strFileName))
            {
                return;
            }

            bool blnSuccess = false;

            // A path containing the archive folder is re-rooted under the application's start-up
            // folder. Any other path is used as it is by the fallback below.
            if (!string.IsNullOrEmpty(p_strFileName) && p_strFileName.Contains(this.m_strDefaultArchiveFolder))
            {
                // Empty pieces are removed, so a path that begins with the folder name yields only
                // one piece and goes to the fallback.
                string[] arr = p_strFileName.Split(new string[] { this.m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);

                if (arr != null && arr.Length > 1)
                {
                    blnSuccess = true;

                    // If the folder were "Archive", the path \\srv\Archive\p1\a.jpg splits into
                    // \\srv\ and \p1\a.jpg. It becomes {StartupPath}\Archive\p1\a.jpg, with zip
                    // a.jpg.zip beside it and unzip folder {StartupPath}\Archive\p1\.
                    p_strRebuildFileName = string.Format("{0}\\{1}{2}", System.Windows.Forms.Application.StartupPath, this.m_strDefaultArchiveFolder, arr[1].ToString().Trim());
                    p_strZipPath = string.Format("{0}.zip", p_strRebuildFileName, arr[1].ToString().Trim());

                    //设置解压路径
                    p_strUnZipPath = p_strRebuildFileName.Substring(0, p_strRebuildFileName.LastIndexOf("\\") + 1);
                }
            }

            // The fallback keeps the original path, appends .zip, and takes everything up to and
            // including the last backslash as the unzip folder; a name with no backslash gives an
            // empty folder.
            if (!blnSuccess)
            {
                p_strRebuildFileName = p_strFileName;
                p_strZipPath = string.Format("{0}.zip", p_strFileName);

                //设置解压路径
                p_strUnZipPath = p_strFileName.Substring(0, p_strFileName.LastIndexOf("\\") + 1);
            }

        }

        /// <summary>
        /// 根据路径得到图像对象
        /// </summary>
        internal Image m_mthGetImageObj(string path)
        {
            FileStream fs = null;
            try
            {

                // For .dcm paths the file is not opened at all: the bitmap is exported from the
                // viewer's first view box, so the result depends on what that control is showing.
                if (path.EndsWith(".dcm"))
                {
                    return this.m_objViewer.ctlViewBox1.ExportBmp(0);
                }
                else
                {
                    // FileMode.Open without an access argument asks for read-write access, so a
                    // read-only file, or one held open by another writer, fails here and goes to
                    // the catch.
                    fs = new FileStream(path, System.IO.FileMode.Open);
                    Image img = null;
                    if (fs != null)
                    {
                        // The stream is closed in finally, so the image is copied off it first.
                        using (Image imgTmp = Image.FromStream(fs)) img = new Bitmap(imgTmp);
                    }
                    return img;
                }

            }
            catch (Exception ex)
            {
                // Errors are shown to the user in a dialog with the full exception and are also
                // logged; the method then returns null.
                MessageBox.Show(ex.ToString());

                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex);
            }
            finally
            {
                // The stream is closed on every path, including the early return of a bitmap,
                // because finally runs after the return value has been taken.
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return null;
        }

        /// <summary>
        /// 根据路径得到图像对象
        /// </summary>
        internal Image m_mthGetImageObjRead(string path)
        {
            FileStream fs = null;
            try
            {
                // Opening with read access and read sharing lets files be loaded while other
                // readers have them open. Errors are only logged, with no dialog, which suits the
                // loop over many files.
                fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                Image img = null;
                if (fs != null)
                {
                    // The copy is a plain Bitmap, which is the type m_mthInitialPrintDataByTwo
                    // casts the result to before resizing.
                    using (Image imgTmp = Image.FromStream(fs)) img = new Bitmap(imgTmp);
                }
                return img;
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[m_mthGetImageObjRead]" + ex.Message);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }

            return null;
        }
        /// <summary>
        /// 字节转换成图像
        /// </summary>
        private Image m_mthConvertByte2Image(byte[] p_bytImage)
        {
            Image objImage = null;

            // A null array gives null. Bytes that are not a valid image make the Bitmap
            // constructor throw, and nothing here catches that.
            if (p_bytImage != null)
            {
                // The MemoryStream is left open because a Bitmap built from a stream reads from
                // that stream for as long as it lives.
                MemoryStream ms = new MemoryStream(p_bytImage);
                objImage = new Bitmap(ms);
            }

            return objImage;
        }

        public void m_mthCheckProcess()
        {
            try
            {
                // The normal ID-card label is always shown. The 64-bit flag and button group are
                // only switched on, and a 32-bit process leaves the flag as it was.
                m_objViewer.m_lblIDCard_Normal.Visible = true;

                if (Environment.Is64BitProcess == true)
                {
                    m_objViewer.m_blnIs64Process = true;
                    m_objViewer.m_tlpBtnG_64.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // On any error the flag is forced to false, so the viewer treats the process as
                // not 64-bit.
                clsLogText objError = new clsLogText();
                objError.LogError(ex.Message);

                m_objViewer.m_blnIs64Process = false;
            }
        }

        private void SetControlsEnabled(bool bStatus)
        {
            // One flag enables or disables all these checkboxes, buttons and the interval combo
            // box together. The list includes the exit button, so passing false also blocks
            // leaving through it until the method is called again with true.
            m_objViewer.checkBox_switch.Enabled = bStatus;
            m_objViewer.checkBox_cls1.Enabled = bStatus;
            m_objViewer.checkBox_cls2.Enabled = bStatus;
            m_objViewer.checkBox_cls3.Enabled = bStatus;
            m_objViewer.checkBox_cls4.Enabled = bStatus;
            m_objViewer.checkBox_cls5.Enabled = bStatus;
            m_objViewer.checkBox_cls6.Enabled = bStatus;
            m_objViewer.checkBox_track.Enabled = bStatus;
            m_objViewer.ckb_Breast.Enabled = bStatus;
            m_objViewer.ckb_Color.Enabled = bStatus;
            m_objViewer.ckb_Double.Enabled = bStatus;
            m_objViewer.ckb_Similar.Enabled = bStatus;
            m_objViewer.m_btnDel.Enabled = bStatus;
            m_objViewer.m_btnNew.Enabled = bStatus;
            m_objViewer.m_btnSave.Enabled = bStatus;
            m_objViewer.m_btnCommit.Enabled = bStatus;
            m_objViewer.btn_Ex.Enabled = bStatus;
            m_objViewer.m_btnPreview.Enabled = bStatus;
            m_objViewer.m_btnPrint.Enabled = bStatus;
            m_objViewer.m_btnFind.Enabled = bStatus;
            m_objViewer.m_cmdSet.Enabled = bStatus;
            m_objViewer.m_btnReUse.Enabled = bStatus;
            m_objViewer.m_btnExit.Enabled = bStatus;
            m_objViewer.m_cboAnalysisInterval.Enabled = bStatus;
            m_objViewer.btn_SaveIntervalInfo.Enabled = bStatus;
        }
    }

}
