/*
 * Draws ultrasound report pages with GDI+ for each PrintPageEventArgs it is given, in two layouts.
 * The multi-page layout lets the findings and conclusion text run onto further pages. The fixed
 * single-page layout has a header, patient details, up to four images and a signature line. The
 * multi-page path keeps its progress in controller fields: m_intY as the running vertical cursor,
 * the page counters and two printed flags. Each page call therefore resumes where the previous one
 * stopped, using m_mthGetTextHegiht to size each text block and m_mthPrintTable for a measurement
 * table on page one. m_mthEndPrint resets that state and disposes the shared fonts once printing
 * ends.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

using jalmeBex;

using jalmeBex.Ris.ValueObject;
using jalmeBex.Base.Control;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ValueObject;
using jalmeBex.Base.Gui;
using jalmeBex.Ris.Base.Utility_AI.Gui;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// Controller Desc  : 三维超声工作站控制器<br></br>
    /// </summary>
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        #region 奥林匹斯打印
        /// <summary>
        /// 打印表格
        /// </summary>
        /// <param name="e">e</param>
        private void m_mthPrintTable(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Column headers sit at 7%, 25%, 44% and 65% of the page width. Every following row
            // reuses those x positions and moves m_intY down 20, so the table starts wherever the
            // caller left m_intY and leaves the cursor below its last row.
            e.Graphics.DrawString("M型(mm)", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("B型(mm)", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.25f, m_intY);
            e.Graphics.DrawString("多普勒(cm/s)", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            e.Graphics.DrawString("心功能", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.65f, m_intY);
            m_intY += 20;

            // Numeric cells print the control's Value through ToString. Only the fourth column
            // appends a unit per cell; the other columns show theirs in the header row.
            e.Graphics.DrawString("AO:" + m_objViewer.m_objForm.AO.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("LV:" + m_objViewer.m_objForm.LV.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.25f, m_intY);
            e.Graphics.DrawString("AO:" + m_objViewer.m_objForm.AO1.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            e.Graphics.DrawString("EDV:" + m_objViewer.m_objForm.EDV.Value.ToString() + " (ml)", objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.65f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("RV:" + m_objViewer.m_objForm.RV.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("LA:" + m_objViewer.m_objForm.LA1.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.25f, m_intY);
            e.Graphics.DrawString("返流:" + m_objViewer.m_objForm.fl1.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            e.Graphics.DrawString("ESV:" + m_objViewer.m_objForm.ESV.Value.ToString() + " (ml)", objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.65f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("RVOT:" + m_objViewer.m_objForm.RVOT.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("RV:" + m_objViewer.m_objForm.RV1.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.25f, m_intY);
            e.Graphics.DrawString("PA:" + m_objViewer.m_objForm.PA1.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            e.Graphics.DrawString("SV:" + m_objViewer.m_objForm.SV.Value.ToString() + " (ml)", objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.65f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("LA:" + m_objViewer.m_objForm.LA.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("RA:" + m_objViewer.m_objForm.RA.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.25f, m_intY);
            e.Graphics.DrawString("返流:" + m_objViewer.m_objForm.fl2.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            e.Graphics.DrawString("EF:" + m_objViewer.m_objForm.EF.Value.ToString() + " (%)", objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.65f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("LVIDd:" + m_objViewer.m_objForm.LVIDd.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("PA:" + m_objViewer.m_objForm.PA.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.25f, m_intY);
            e.Graphics.DrawString("MVe:" + m_objViewer.m_objForm.MVe.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            e.Graphics.DrawString("LVMW:" + m_objViewer.m_objForm.LVMW.Value.ToString() + " (g)", objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.65f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("LVIDs:" + m_objViewer.m_objForm.LVIDs.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            // From this row on the second column stays empty and the rows fill only the first and
            // third columns, yet each row still advances by 20.
            e.Graphics.DrawString("MVa:" + m_objViewer.m_objForm.MVa.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("IVS搏辐:" + m_objViewer.m_objForm.IVS.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("返流:" + m_objViewer.m_objForm.fl3.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("IVSd:" + m_objViewer.m_objForm.IVSd.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("TVe:" + m_objViewer.m_objForm.TVe.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("LVPW搏辐:" + m_objViewer.m_objForm.LVPW.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("TVa:" + m_objViewer.m_objForm.TVa.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("LVPWd:" + m_objViewer.m_objForm.LVPWd.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            e.Graphics.DrawString("返流:" + m_objViewer.m_objForm.fl4.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.44f, m_intY);
            m_intY += 20;

            // These two rows print the control's Text rather than a numeric Value.
            e.Graphics.DrawString("MV形态:" + m_objViewer.m_objForm.MV.Text, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("前后叶方向:" + m_objViewer.m_objForm.qhyfx.Text, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            m_intY += 20;

            e.Graphics.DrawString("EPSS:" + m_objViewer.m_objForm.EPSS.Value.ToString(), objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.07f, m_intY);
            // The last step is 30 instead of 20, leaving a wider gap before the text blocks that
            // follow.
            m_intY += 30;

        }

        /// <summary>
        /// 打印报告单
        /// </summary>
        /// <param name="e"></param>
        public void m_mthPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // With no report data nothing is drawn, not even the title or footer, and HasMorePages
            // stays unset, so no further page is requested.
            if (m_objBultraSoundVo != null)
            {
                //打印标题
                m_mthPrintTitle(e);

                // Pictures and the optional table appear only on the first page. Later pages carry
                // the title and whichever text blocks are still pending.
                if (m_intCurrentpage == 1)
                {
                    //打印图形
                    m_mthPrintPicture(e);

                    if (m_objViewer.m_objForm.m_chkprint.Checked == true)
                    {
                        //打印表格
                        m_mthPrintTable(e);
                    }
                }

                //缩进
                float lenth = e.Graphics.MeasureString("缩进", objFontNormal, e.PageBounds.Width - 30).Width;
                // On page 1 the pictures already take space, so a block there may be pushed on. On
                // later pages this starts false, so the first pending block is drawn
                // unconditionally; otherwise a block taller than a whole page would break again on
                // every page and never print.
                bool blnPageHasContent = m_intCurrentpage == 1;

                if (!m_blnSeePrinted)////如果超声所见没打印
                {
                    //留文字的高度
                    int textLenth = m_mthGetTextHegiht(m_objBultraSoundVo.m_strBultraSoundSee, e.PageBounds.Width - 30, objFontNormal, e.Graphics);
                    // A block is never split across pages. If its measured height plus 20 would
                    // pass 92% of the page height, the whole block moves to the next page. A
                    // block on a page holding only the title is drawn there even if it is taller.
                    if (blnPageHasContent && textLenth + m_intY + 20 > e.PageBounds.Height * 0.92)//如果超出诊断那行则换页
                    {
                        // Page break: HasMorePages makes the print document raise another page
                        // call, the total grows by one, and the footer closes this page while
                        // m_intCurrentpage still names it. Because m_blnSeePrinted stays false,
                        // the next call retries this block first.
                        e.HasMorePages = true;
                        m_intTotalPage++;
                        m_mthPrintEnd(e);
                        m_intCurrentpage++;
                        return;
                    }

                    m_strTemp = "超声所见:";
                    // The findings caption is drawn 8 above the cursor, and the body starts 20
                    // below it at the left margin.
                    e.Graphics.DrawString(m_strTemp, objFontBold, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045F, m_intY - 8);

                    m_intY = m_intY + 20;
                    m_intX = m_intLeftX + 10;

                    clsPrintXmlText Text = new clsPrintXmlText(objFontNormal, System.Drawing.Color.Black, m_objBultraSoundVo.m_strBultraSoundSee, "");
                    // The box is 88% of the page width from m_intLeftX, while its height was
                    // measured at page width minus 30. For example, a page width of 827 gives a
                    // 727-wide box and a height measured at 797.
                    System.Drawing.Rectangle DiaRec = new System.Drawing.Rectangle(Convert.ToInt32(m_intLeftX), Convert.ToInt32(m_intY), Convert.ToInt32(e.PageBounds.Width * 0.88f), textLenth);
                    // The first-row indent equals the measured width of the two-character sample
                    // string in objFontNormal, so the indent follows that font's size.
                    Text.m_intRowIndent = (int)lenth;
                    Text.m_mthToPaint(e.Graphics, DiaRec, true);

                    // The cursor moves past the whole reserved height, which includes the 60
                    // margin added by m_mthGetTextHegiht, plus 10 more.
                    m_intY += textLenth + 10;

                    // Once marked, later page calls skip the findings. Setting the page as
                    // non-empty subjects the tip block to the page-break check below.
                    m_blnSeePrinted = true;
                    blnPageHasContent = true;
                }

                if (!m_blnTipPrinted)//如果超声的提示没打印
                {
                    //留文字的高度
                    int textLenth = m_mthGetTextHegiht(m_objBultraSoundVo.m_strBultraSoundTip, e.PageBounds.Width - 30, objFontNormal, e.Graphics);
                    // Same test as for the findings. If only the tip moves on, the findings stay
                    // on this page, and the next call goes straight to the tip because the
                    // findings flag is already set.
                    if (blnPageHasContent && textLenth + m_intY + 20 > e.PageBounds.Height * 0.92)//如果超出诊断那行则换页
                    {
                        e.HasMorePages = true;
                        m_intTotalPage++;
                        m_mthPrintEnd(e);
                        m_intCurrentpage++;
                        return;
                    }

                    m_strTemp = "超声提示:";
                    // Unlike the findings caption, this one is drawn at the cursor itself, and its
                    // body starts 30 below rather than 20.
                    e.Graphics.DrawString(m_strTemp, objFontBold, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045F, m_intY);

                    m_intY = m_intY + 30;
                    m_intX = m_intLeftX + 10;


                    clsPrintXmlText Text = new clsPrintXmlText(objFontNormal, System.Drawing.Color.Black, m_objBultraSoundVo.m_strBultraSoundTip, "");
                    System.Drawing.Rectangle DiaRec = new System.Drawing.Rectangle(Convert.ToInt32(m_intLeftX), Convert.ToInt32(m_intY), Convert.ToInt32(e.PageBounds.Width * 0.88f), textLenth);

                    Text.m_intRowIndent = (int)lenth;
                    Text.m_mthToPaint(e.Graphics, DiaRec, true);
                    m_intY += (textLenth + 10);

                    m_blnTipPrinted = true;
                }

                //补充打印完后的签字
                m_mthPrintEnd(e);
            }
        }

        /// <summary>
        /// 得到多个文字的高度
        /// </summary>
        /// <param name="m_strText">文字</param>
        /// <param name="m_intWidth">宽</param>
        /// <param name="m_objFont">字体</param>
        /// <returns></returns>
        public int m_mthGetTextHegiht(string m_strText, int m_intWidth, System.Drawing.Font m_objFont, System.Drawing.Graphics g)
        {
            // objWidth holds a height, not a width. The result is at least one font line, or the
            // wrapped height when that is larger, plus 60 in the units of g.
            int objWidth = 0;

            //得到文本的大小。    
            System.Drawing.Rectangle l_objRect = new System.Drawing.Rectangle(0, 0, m_intWidth, 1);
            System.Drawing.StringFormat l_objSF = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.FitBlackBox);

            float l_intH = m_objFont.GetHeight();
            // The starting box is 1 unit high, so for any font taller than 1 unit this yields one
            // line. For example, a font height of 18.4 gives 1 line and a box height of (int)18.4
            // + 1 = 19.
            int l_intLine = (int)(l_objRect.Height / l_intH) + 1;
            l_objRect.Height = (int)(l_intLine * l_intH) + 1;
            objWidth = l_objRect.Height;

            // The text is wrapped at m_intWidth and measured with the FitBlackBox flag; only the
            // height of the result is used.
            System.Drawing.SizeF drawSize = g.MeasureString(m_strText, m_objFont, l_objRect.Width, l_objSF);

            //高度不够则调整高度。    
            if (l_objRect.Bottom < (l_objRect.Top + drawSize.Height))
                objWidth = (int)drawSize.Height;

            // Example: text measuring 55.2 high exceeds the 19-unit box, so 55 is kept and 115 is
            // returned. A one-line text measuring 18.4 keeps 19 and returns 79.
            return objWidth + 60;
        }

        #endregion

        #region 常规

        /// <summary>
        /// 打印报告单
        /// </summary>
        /// <param name="e"></param>
        public void m_mthPrintPageFS(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Here textLenth is not a measured height. The picture branches set it to 0 or 200,
            // and that amount is taken off the findings box height and off the tip's vertical
            // position.
            int textLenth = 0;//缩高

            if (m_objBultraSoundVo != null)
            {
                #region 打印标题

                // This layout sets its own starting cursor and margins instead of relying on
                // earlier calls. It never sets HasMorePages, so everything is drawn on a single
                // page.
                m_intY = e.PageBounds.Height * (0.03f);
                m_intLeftX = e.PageBounds.Width * 0.045f;
                m_intX = e.PageBounds.Width * 0.1f;
                // PG_Height is the fixed height of the findings box, so longer findings never push
                // the tip section down.
                int PG_Height = 400;
                string strText = string.Empty;

                //添加医院Logo图片
                try
                {
                    // Any exception while drawing the logo is swallowed, including a division by
                    // zero from an image height of 0, and the report prints without the logo.
                    if (objImage != null)
                    {
                        int PAR_Height = 100;
                        // The logo is scaled to 100 high with its aspect ratio kept, using integer
                        // math. For example, a 300x150 image becomes 300*100/150 = 200 wide.
                        // Afterwards the cursor moves down only 30 (100 - 70).
                        int PAR_Width = objImage.Width * PAR_Height / objImage.Height;
                        e.Graphics.DrawImage(objImage, m_intX - 10, m_intY - 25, PAR_Width, PAR_Height);
                        m_intY += PAR_Height - 70;
                    }
                }
                catch { }

                #region 字体调整
                int intFontSize = 12;
                if (!string.IsNullOrEmpty(m_objViewer.m_cboFontSize.Text))
                {
                    try
                    {
                        // A non-numeric entry lands in the catch and falls back to 12, the same
                        // value used when the box is empty.
                        intFontSize = int.Parse(m_objViewer.m_cboFontSize.Text);
                    }
                    catch { intFontSize = 12; }
                }
                // This offset is added to each patient value's x position. Sizes below 12 move
                // values right and sizes above 12 move them left; for example, 10 gives (12-10)*5
                // = 10, 14 gives -10 and 12 gives 0.
                int FontSizeWidth = (12 - intFontSize) * 5;
                #endregion

                System.Drawing.SizeF lenth;


                #region 表头
                //打印医院名称
                lenth = e.Graphics.MeasureString(m_strHospitalName, objFontHospitalTitle);
                // Centred by measuring the text in its own font and halving the width left over on
                // the page.
                e.Graphics.DrawString(m_strHospitalName, objFontHospitalTitle, System.Drawing.Brushes.Black, (e.PageBounds.Width - lenth.Width) / 2, m_intY - 20);
                m_intY += 20;

                lenth = e.Graphics.MeasureString(m_strReportTitle, objFontBoldReportTitle);
                e.Graphics.DrawString(m_strReportTitle, objFontBoldReportTitle, System.Drawing.Brushes.Black, (e.PageBounds.Width - lenth.Width) / 2, m_intY);
                m_intY += 10;

                //打印日期
                e.Graphics.DrawString("检查时间:" + m_objBultraSoundVo.m_strCheckTime, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.75f - 40, m_intY + 5);
                m_intY += 23;


                //线
                e.Graphics.DrawLine(System.Drawing.Pens.Black, m_intLeftX, m_intY, e.PageBounds.Width * 0.93f, m_intY);
                m_intY += 10;
                #endregion


                #region 患者基本信息打印

                //姓名                                                 
                e.Graphics.DrawString("姓名:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.045f), m_intY);
                // The gap after each label is measured in objFontNormal, although the label itself
                // is drawn in objFontNormaler. FontSizeWidth is then added to that gap.
                lenth = e.Graphics.MeasureString("姓名:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strPatientName, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045f + lenth.Width + FontSizeWidth, m_intY);

                //性别
                e.Graphics.DrawString("性别:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.31f), m_intY);
                lenth = e.Graphics.MeasureString("性别:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strSex, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.31f + lenth.Width + FontSizeWidth, m_intY);

                //年龄
                e.Graphics.DrawString("年龄:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.51f), m_intY);
                lenth = e.Graphics.MeasureString("年龄:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strAge, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.51f + lenth.Width + FontSizeWidth, m_intY);

                //编号
                e.Graphics.DrawString("超声号:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.65f) + 10, m_intY);
                lenth = e.Graphics.MeasureString("超声号:", objFontNormal);
                // The fourth column's label is drawn 10 to the right of 65%, while its value is
                // positioned from 65% without that 10.
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundNo, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.65f + lenth.Width + FontSizeWidth, m_intY);

                m_intY += 30;

                //科室
                e.Graphics.DrawString("申请科室:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.045f), m_intY);
                lenth = e.Graphics.MeasureString("申请科室:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strDepName, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045f + lenth.Width + FontSizeWidth, m_intY);

                //申请医生
                e.Graphics.DrawString("送检者:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.31f), m_intY);
                lenth = e.Graphics.MeasureString("送检者:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strApplyDoctor, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.31f + lenth.Width + FontSizeWidth, m_intY);

                //床号
                e.Graphics.DrawString("床号:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.51f), m_intY);
                lenth = e.Graphics.MeasureString("床号:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBedNo, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.51f + lenth.Width + FontSizeWidth, m_intY);

                //住院号
                e.Graphics.DrawString("住院号:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.65f) + 10, m_intY);
                lenth = e.Graphics.MeasureString("住院号:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBihNo, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.65f + lenth.Width + FontSizeWidth, m_intY);


                // In these two configurations only the examined part is printed. Otherwise the
                // clinical diagnosis comes first, so the separator, pictures and text below all
                // sit 30 lower in the else branch.
                if (clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital == enmHospital.欧阳学强医院 ||
                    clsGlobalValueTool.m_blnDeriveVersionChecking(enmDeriveVersion.儿童医院_外检解读))
                {
                    m_intY += 30;
                    //检查部位
                    e.Graphics.DrawString("检查部位:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.045f), m_intY);
                    lenth = e.Graphics.MeasureString("检查部位:", objFontNormal);
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045f + lenth.Width + FontSizeWidth, m_intY);
                }
                else
                { 
                    m_intY += 30;
                    //临床诊断
                    e.Graphics.DrawString("临床诊断:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.045f), m_intY);
                    lenth = e.Graphics.MeasureString("临床诊断:", objFontNormal);
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strClinicalDiano, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045f + lenth.Width + FontSizeWidth, m_intY);

                    m_intY += 30;
                    //检查部位
                    e.Graphics.DrawString("检查部位:", objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * (0.045f), m_intY);
                    lenth = e.Graphics.MeasureString("检查部位:", objFontNormal);
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart, objFontNormal, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045f + lenth.Width + FontSizeWidth, m_intY);
                }
                #endregion

                //线
                m_intY += 23;
                // The separator is drawn 2 below the cursor, and then 30 more space is left for
                // the picture caption drawn 22 above the new cursor.
                e.Graphics.DrawLine(System.Drawing.Pens.Black, m_intLeftX, m_intY + 2f, e.PageBounds.Width * 0.93f, m_intY + 2f);
                m_intY += 30;

                #region 图像所见诊断打印

                // With no pictures the findings follow the separator directly. m_intLeftX keeps
                // its 4.5% value only with zero or one picture; the other branches overwrite it,
                // and the findings, tip and footer line then start from that new left edge.
                if (m_objBultraSoundVo.m_objPictrueArr.Count > 0)//如果有图片
                {
                    strText = "超声图像:";
                    e.Graphics.DrawString(strText, objFontBold, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045F, m_intY - 22);

                    //图像拉伸
                    System.Drawing.Image imgTemp = null;//缓存的图像
                    System.Drawing.Image imgSource = null;//原图-防止重复的拉伸

                    #region
                    //第一张
                    System.Drawing.Size siz = new System.Drawing.Size(200, 150);
                    int picWidth = 400;
                    int picHeight = 230;
                    // Integer arithmetic: 400 * 2 / 3 is 266 before conversion to float, so the
                    // stretched pictures are drawn 266 wide by 230 high.
                    float width = picWidth * 2 / 3;//图片宽度
                    #endregion

                    // Only counts of one to four have a layout. With more pictures, just the
                    // caption is drawn and the cursor does not move.
                    if (m_objBultraSoundVo.m_objPictrueArr.Count == 1)
                    {
                        #region
                        imgTemp = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[0];
                        // A single picture is centred horizontally: (W - 266) / 2.
                        e.Graphics.DrawImage(imgTemp, (e.PageBounds.Width - width) / 2, m_intY, width, picHeight);//绘制第一张图像
                        m_intY += 30 + picHeight;
                        textLenth = 0;
                        #endregion
                    }
                    else if (m_objBultraSoundVo.m_objPictrueArr.Count == 2)
                    {
                        #region
                        imgTemp = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[0];
                        System.Drawing.Size siz2 = new System.Drawing.Size(350, 200);

                        //第一张
                        imgTemp = new System.Drawing.Bitmap(imgTemp, siz2);
                        // Two pictures sit side by side with a 20 gap, centred as a pair. For
                        // example, W = 827 gives a left edge of (827 - 532 - 20) / 2 = 137.5 and
                        // the second picture at 423.5.
                        m_intLeftX = (e.PageBounds.Width - width * 2 - 20) / 2;//居中靠左
                        e.Graphics.DrawImage(imgTemp, m_intLeftX, m_intY, width, picHeight);//绘制第一张图像

                        //第二张
                        imgTemp = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[1];
                        // Each picture is first copied into a 350x200 Bitmap, and DrawImage then
                        // stretches that copy to 266x230.
                        imgTemp = new System.Drawing.Bitmap(imgTemp, siz2);
                        e.Graphics.DrawImage(imgTemp, m_intLeftX + width + 20, m_intY, width, picHeight);//绘制第二张图像

                        m_intY += 30 + picHeight;
                        textLenth = 0;
                        #endregion
                    }
                    else if (m_objBultraSoundVo.m_objPictrueArr.Count == 3)
                    {
                        #region

                        //第一行的坐标
                        m_intLeftX = (e.PageBounds.Width - siz.Width * 3 - 24) / 2;//居中靠左

                        //第一张
                        imgSource = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[0];
                        // Three pictures are resampled to 200x150 and drawn at that native size
                        // with 12 gaps, centred as (W - 600 - 24) / 2. For example, W = 827 gives
                        // 101.5.
                        imgTemp = new System.Drawing.Bitmap(imgSource, siz);
                        e.Graphics.DrawImage(imgTemp, m_intLeftX, m_intY);

                        //第二张
                        m_intX = m_intLeftX + siz.Width + 12;
                        imgSource = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[1];
                        imgTemp = new System.Drawing.Bitmap(imgSource, siz);
                        e.Graphics.DrawImage(imgTemp, m_intX, m_intY);

                        //第三张
                        m_intX = m_intX + siz.Width + 12;
                        imgSource = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[2];
                        imgTemp = new System.Drawing.Bitmap(imgSource, siz);
                        e.Graphics.DrawImage(imgTemp, m_intX, m_intY);

                        // The advance uses the resampled height of 150, so the cursor moves 175.
                        m_intY += 25 + imgTemp.Height;
                        textLenth = 0;

                        #endregion
                    }
                    else if (m_objBultraSoundVo.m_objPictrueArr.Count == 4)
                    {
                        #region

                        // Four pictures form a 2x2 grid using the same centring as the two-picture
                        // case, with a 15 gap between rows.
                        m_intLeftX = (e.PageBounds.Width - width * 2 - 20) / 2;//居中靠左

                        //第一张
                        imgTemp = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[0];
                        e.Graphics.DrawImage(imgTemp, m_intLeftX, m_intY, width, picHeight);


                        //第二张
                        m_intX = m_intLeftX + width + 20;

                        imgTemp = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[1];
                        e.Graphics.DrawImage(imgTemp, m_intX, m_intY, width, picHeight);

                        m_intY += picHeight + 15;

                        //第三张
                        imgTemp = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[2];
                        e.Graphics.DrawImage(imgTemp, m_intLeftX, m_intY, width, picHeight);

                        //第四张
                        m_intX = m_intLeftX + width + 20;

                        imgTemp = (System.Drawing.Image)m_objBultraSoundVo.m_objPictrueArr[3];
                        e.Graphics.DrawImage(imgTemp, m_intX, m_intY, width, picHeight);


                        m_intY += 25 + picHeight;
                        // Two rows of pictures (230 + 15 + 230) take extra space. Setting 200 here
                        // shrinks the findings box to 400 - 200 = 200 and draws the tip caption
                        // and text 200 higher.
                        textLenth = 200;

                        #endregion
                    }
                }

                #region 超声所见

                strText = "超声所见:";
                e.Graphics.DrawString(strText, objFontBold, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045F, m_intY - 8);

                m_intY += 20;
                m_intX = m_intLeftX + 10;

                // Findings are drawn into a fixed box: its height is PG_Height - textLenth, and
                // its width is the page width minus m_intLeftX minus 30. Longer text does not move
                // anything after it.
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundSee, objFontNormal, System.Drawing.Brushes.Black,
                    new System.Drawing.RectangleF(m_intLeftX, m_intY, e.PageBounds.Width - m_intX - 20, PG_Height - textLenth));
                #endregion

                #region 诊断
                strText = "超声提示:";
                // The cursor still advances the full 410, and the caption's y then subtracts
                // textLenth. With four pictures the tip caption therefore lands 210 below where
                // the findings start.
                m_intY += PG_Height + 10;
                e.Graphics.DrawString(strText, objFontBold, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.045F, m_intY - textLenth);

                m_intY = m_intY + 30;
                m_intX = m_intLeftX + 10;

                // The tip text goes into a 95-high box at the same raised position, starting 30
                // below its caption.
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundTip, objFontNormal, System.Drawing.Brushes.Black,
                    new System.Drawing.RectangleF(m_intLeftX, m_intY - textLenth, e.PageBounds.Width - m_intX - 20, 95));
                #endregion

                #endregion

                #region 尾部报告签名
                //线
                m_intY = (e.PageBounds.Height * 0.92f);
                // The footer line is anchored at 92% of the page height regardless of how far the
                // content reached. The same 92% is the threshold m_mthPrintPage uses for its page
                // breaks.
                e.Graphics.DrawLine(System.Drawing.Pens.Black, m_intLeftX, m_intY, e.PageBounds.Width * 0.93f, m_intY);
                m_intY += 18;

                #region 签名栏
                //签名栏数据
                strText = " " + "祝您身体健康！" +
                          " " + "此报告单仅供临床参考！" +
                          "     " + "检查医师:" + m_objBultraSoundVo.m_strCheckDoctor + "     " +
                          "医生确认：";
                #endregion

                // A single line carries the closing remarks, the checking doctor's name and a
                // confirmation label, starting at 6% of the page width.
                e.Graphics.DrawString(strText, objFontNormaler, System.Drawing.Brushes.Black, e.PageBounds.Width * 0.06f, m_intY);

                #endregion
            }
        }

        #endregion

        /// <summary>
        /// 结束打印
        /// </summary>
        public void m_mthEndPrint()
        {
            // Without this reset, a later print run would start with the old page counts, and it
            // would skip the findings and tip blocks still marked as printed.
            m_intTotalPage = 1;
            m_intCurrentpage = 1;

            m_blnSeePrinted = false;//超声所见内容是否打印
            m_blnTipPrinted = false;//超声提示内容是否打印

            m_objViewer.blnOnlyPrintPic = false;
            m_objViewer.intPrintPage = 0;

            // The fonts are disposed but the fields keep their references. They must be given new
            // Font objects before any later drawing uses them.
            if (objFontBoldReportTitle != null) objFontBoldReportTitle.Dispose();
            if (objFontHospitalTitle != null) objFontHospitalTitle.Dispose();
            if (objFontNormal != null) objFontNormal.Dispose();
            if (objFontBold != null) objFontBold.Dispose();
            if (objFontNormaler != null) objFontNormaler.Dispose();
        }

        #endregion
    }
}
