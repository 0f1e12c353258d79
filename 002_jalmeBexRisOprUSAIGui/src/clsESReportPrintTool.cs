/*
 * Lays out and draws an endoscopy report page through System.Drawing printing, on top of the
 * apply-report print base class. m_objGetDataStream first runs m_mthInitialPrintData, which reads
 * the title, picks fonts and loads the logo. When a report object is set, m_mthInitialPrintData
 * also creates the internal VO, and m_objGetDataStream then copies the report's fields into both
 * the returned base VO and that internal VO. The public m_mthPrintFrame override draws from the
 * internal VO: first the header and patient grid through m_mthPrintTitle, then findings,
 * diagnosis, pathology and advice, then the footer through m_mthPrintEnd. The drawing methods
 * share the m_intY cursor and the m_intLeftX margin, so each one starts from the position the
 * previous one left.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 内镜报告单打印
    /// </summary>
    class clsESReportPrintTool : clsApplyReportPrintBase
    {
        //医院名称
        private string m_strHospitalName;
        //医院标题
        private string m_strReportTitle = "";
        //诊断
        private string m_strDiagTitle = "";
        //医院logo
        private Image m_objImageHospitalFlag = null;
        //内镜报告vo
        private Ris.ValueObject.clsEleMicVO m_objBultraSoundVo = null;

        //字体设置
        //医院名称字体
        Font objFontHospitalTitle = null;
        //正常字体
        Font objFontNormal = null;
        //报告html正文字体
        Font objFontNormaler = null;
        //标题字体
        Font objFontBold = null;
        //医院标题字体
        Font objFontBoldReportTitle = null;

        //当前打印位置
        float m_intY = 0;
        //左边界
        float m_intLeftX = 0;
        //当前X位置
        float m_intX = 0;
        //标记打印
        public bool m_blnSeePrinted = false;
        public bool m_blnTipPrinted = false;
        //临时打印文本
        private string m_strTemp = "";
        //当前页
        public int m_intCurrentpage = 1;
        //总页数
        public int m_intTotalPage = 1;

        /// <summary>
        /// Logo loaded by m_mthInitialPrintData. m_mthPrintTitle uses only its height, to push the
        /// hospital title down.
        /// </summary>
        private Image objImage = null;//logo图片
        /// <summary>
        /// 传入内镜报告vo
        /// </summary>
        private Ris.ValueObject.clsEndoscopyReport m_objReport = null;
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public clsESReportPrintTool()
        {

        }
        #endregion

        #region 打印框架        
        /// <summary>
        /// Draws a fixed-coordinate layout from the base VO m_obj_T_VO. It shares m_blnIsPrinted
        /// with the base class, so the patient block appears only on the first page of a run.
        /// </summary>
        private void m_mthPrintFrame(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Absolute page units. The start Y of 130 equals clsPrintPosition.c_intTopLineY, and
            // intX returns to 40 at the start of each row.
            int intX = 40;
            int intY = 130;
            int conRowStep = 30;//每项高度
            int intInfoXStep = 50;
            int intPicWeight = 105;

            //首次打印时
            if (!this.m_blnIsPrinted)
            {
                //打印报告内容
                #region 打印信息
                intY += 20;
                // The first rule runs from (40,150) to (790,147), so it slopes up 3 units. The
                // info row is drawn 5 units below it, at y 155.
                e.Graphics.DrawLine(this.m_penDash, intX, intY, clsPrintPosition.c_intRightLineX, intY - 3);
                intY += 5;
                e.Graphics.DrawString("姓名:", this.m_fntContent, Brushes.Black, intX, intY);
                // Labels and values step along one row. Traced: name value at 90, sex label at 170
                // and value at 215, age at 250/290, department at 320/365, bed at 460/500,
                // ultrasound number at 550, inpatient label at 665 and value at 725.
                intX += intInfoXStep;
                e.Graphics.DrawString(((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrPatientName, this.m_fntContent, Brushes.Black, intX, intY);
                intX += intPicWeight - 15;
                e.Graphics.DrawString("性别:", this.m_fntContent, Brushes.Black, intX - 10, intY);
                intX += intInfoXStep - 15;
                e.Graphics.DrawString(((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrPatientSex, this.m_fntContent, Brushes.Black, intX, intY);
                intX += intPicWeight - 40;
                e.Graphics.DrawString("年龄:", this.m_fntContent, Brushes.Black, intX - 30, intY);
                intX += intInfoXStep - 40;
                e.Graphics.DrawString(((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrPatientAge, this.m_fntContent, Brushes.Black, intX, intY);
                intX += intPicWeight - 40;
                e.Graphics.DrawString("科别:", this.m_fntContent, Brushes.Black, intX - 35, intY);
                intX += intInfoXStep - 40;
                e.Graphics.DrawString(((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrDeptName, this.m_fntContent, Brushes.Black, intX, intY);
                intX += intPicWeight - 10;
                e.Graphics.DrawString("床号:", this.m_fntContent, Brushes.Black, intX, intY);
                intX += intInfoXStep - 10;
                e.Graphics.DrawString(((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrBedName, this.m_fntContent, Brushes.Black, intX, intY);
                intX += intInfoXStep;
                // Label and value are joined into one string, so the next label is placed a fixed
                // 115 units further on rather than after the measured text.
                e.Graphics.DrawString("超声号: " + ((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrPathologyID, this.m_fntContent, Brushes.Black, intX, intY);
                intX += intPicWeight + 10;
                e.Graphics.DrawString("住院号:", this.m_fntContent, Brushes.Black, intX, intY);
                intX += intInfoXStep + 10;
                e.Graphics.DrawString(((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrInPatientID, this.m_fntContent, Brushes.Black, intX, intY);
                intY += conRowStep;
                // The second row sits at y 185. Each value is drawn 80 units after its label, for
                // example check part at 220 and 300, and clinical diagnosis at 420 and 500.
                intX = 40;           
                e.Graphics.DrawString("申请医师:", this.m_fntContent, Brushes.Black, intX, intY);
                intX += intInfoXStep + 30;
                e.Graphics.DrawString(this.m_obj_T_VO.m_StrDeliverDoctorName, this.m_fntContent, Brushes.Black, intX, intY);
                intX += intInfoXStep + 50;
                e.Graphics.DrawString("检查部位:", this.m_fntContent, Brushes.Black, intX, intY);
                e.Graphics.DrawString(this.m_obj_T_VO.m_StrDeliverOrganism, this.m_fntContent, Brushes.Black, intX + 80, intY);
                intX += intInfoXStep + 150;
                e.Graphics.DrawString("临床诊断:", this.m_fntContent, Brushes.Black, intX, intY);
                e.Graphics.DrawString(((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrClinicDiagnose, this.m_fntContent, Brushes.Black, intX + 80, intY);

                // Divider at y 210. The findings title goes at 245, and its text box starts at
                // (80, 270).
                intY += conRowStep - 5;
                e.Graphics.DrawLine(this.m_penDash, 40, intY, clsPrintPosition.c_intRightLineX, intY);
                intX = 40;
                intY += 30;
                e.Graphics.DrawString("超声所见:", new Font("宋体", 15, FontStyle.Bold), Brushes.Black, intX, intY + 5);
                // The box is 710 wide, reaching the right line at 790, and 250 high. The cursor
                // below advances a fixed 130, to 370, whatever the text length.
                e.Graphics.DrawString(m_obj_T_VO.m_StrEyesSaw, this.m_fntContent, Brushes.Black, new RectangleF(intX + 40, intY + 30, clsPrintPosition.c_intRightLineX - (intX + 40), 250));
                
                intY += conRowStep * 4;               
                intY += 10;
                this.m_blnIsPrinted = true;

                #endregion
            }

            //计算图片文字部分
            if (m_blnPrintImage(e, ref intY, 80, true))
            {
                // A true result from m_blnPrintImage ends this page and asks for another.
                // Diagnosis and footer are drawn only on the page where it returns false, and only
                // that page clears m_blnIsPrinted.
                e.HasMorePages = true;
            }
            else
            {
                //写报告信息
                intY = System.Convert.ToInt32(e.PageBounds.Height * 0.65f);
                //内镜诊断                
                e.Graphics.DrawString(m_strDiagTitle + ":", new Font("宋体", 15, FontStyle.Bold), Brushes.Black, intX, intY + 10);
                // The diagnosis title was placed at 65% of page height, for example 1169 × 0.65 =
                // 759.85, which Convert.ToInt32 rounds to 760, with the title at 770. The text box
                // then starts at 760 + 35 + 5 = 800.
                intY += conRowStep + 5;
                e.Graphics.DrawString(m_obj_T_VO.m_StrPathologyDiag, this.m_fntContent, Brushes.Black, new RectangleF(intX + 40, intY + 5, clsPrintPosition.c_intRightLineX - (intX + 40), 250));

                //最后
                intY = System.Convert.ToInt32(e.PageBounds.Height * 0.93f);
                // The footer sits at 93% of page height, for example 1087 on a 1169-high page. Its
                // texts are drawn 9 lower, with the doctor label at x 540 and the name at x 620.
                e.Graphics.DrawLine(this.m_penDash, intX, intY, clsPrintPosition.c_intRightLineX, intY);
                e.Graphics.DrawString("  此报告单仅供临床参考！", this.m_fntContent, Brushes.Black, intX, intY + 9);
                e.Graphics.DrawString("检查医师:", this.m_fntContent, Brushes.Black, intX + 500, intY + 9);
                e.Graphics.DrawString(((jalmeBex.Ris.ValueObject.clsApplyReportBase_VO)this.m_obj_T_VO).m_StrDoctor, this.m_fntContent, Brushes.Black, intX + 580, intY + 9);
                //最后
                this.m_blnIsPrinted = false;
            }

        }
        #endregion

        #region 文本打印
        private void m_mthPrintContent(System.Drawing.Printing.PrintPageEventArgs e)
        {
            int intX = 40;
            int intY = 130;
        }
        #endregion



        #region 重载方法 聚合
        /// <summary>
        /// All of this tool's drawing is done in m_mthPrintFrame; this override draws nothing.
        /// </summary>
        public override void m_mthPrintContent(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }
        /// <summary>
        /// Draws only when m_objBultraSoundVo exists. That object is created by
        /// m_mthInitialPrintData with a report set and is filled by m_objGetDataStream, so without
        /// them the page stays blank.
        /// </summary>
        public override void m_mthPrintFrame(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (m_objBultraSoundVo != null)
            {
                m_mthPrintTitle(e);
                float x = e.Graphics.MeasureString("缩进", this.objFontNormal, e.PageBounds.Width - 30).Width;
                if (!m_blnSeePrinted)//打印内镜所见
                {
                    // Section labels sit at 4.5% of page width, the same X as m_intLeftX from
                    // m_mthPrintTitle. This first label is raised 8 units above the cursor.
                    m_strTemp = "内镜所见:"; e.Graphics.DrawString(m_strTemp, objFontBold, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY - 8);
                    m_intY += 20;
                    m_intX = m_intLeftX  + 10;
                    // Findings get a fixed box 88% of page width wide and 250 high, starting 15
                    // right of the margin. m_intY then moves by the full 250, so long text never
                    // pushes later sections down.
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundSee,
                        objFontNormal, Brushes.Black, new RectangleF(m_intLeftX  + 15, m_intY, (int)(e.PageBounds.Width * 0.88f), 250));                   
                    m_intY += 250;
                }
                // m_blnTipPrinted is set once the diagnosis is printed and cleared at the end of a
                // page that asks for no more pages, so each record printed on the same instance
                // gets its diagnosis.
                if (!m_blnTipPrinted)
                {
                    m_strTemp = "内镜诊断:";
                    e.Graphics.DrawString(m_strTemp, objFontBold, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                    m_intY += 20;
                    m_intX = m_intLeftX + 10;                    
                    // The diagnosis box is 150 high, and the cursor advances by exactly that
                    // amount.
                    e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundTip,
                         objFontNormal, Brushes.Black, new RectangleF(m_intLeftX + 15, m_intY, (int)(e.PageBounds.Width * 0.88f), 150));
                    m_intY += 150;
                    m_blnTipPrinted = true;
                }
                
                // Pathology number and biopsy site share one row, with labels at 4.5% and 51% of
                // width. Each value starts right after its label's measured width.
                m_strTemp = "病理编号:"; e.Graphics.DrawString(m_strTemp, objFontBold, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                SizeF sizeID = e.Graphics.MeasureString("病理编号:", objFontNormal);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strPathologyICD,
                       objFontNormal, Brushes.Black, e.PageBounds.Width * 0.045f + sizeID.Width, m_intY);
                
                m_strTemp = "活检部位:"; e.Graphics.DrawString(m_strTemp, objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.51f, m_intY);
                SizeF sizeSite = e.Graphics.MeasureString("活检部位:", objFontNormal);             
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBiopsyPart,
                       objFontNormal, Brushes.Black, e.PageBounds.Width * 0.51f + sizeSite.Width, m_intY);
                
                // Pathology diagnosis and advice follow in 40-high and 60-high boxes, each below a
                // 20-unit label line.
                m_intY += 20;             
                m_strTemp = "病理诊断:"; e.Graphics.DrawString(m_strTemp, objFontBold, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                m_intY += 20;
                m_intX = m_intLeftX + 10;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strPathologyDia,
                       objFontNormal, Brushes.Black, new RectangleF(m_intLeftX + 15, m_intY, (int)(e.PageBounds.Width * 0.88f), 40));
                m_intY += 40;
                m_strTemp = "建    议:"; e.Graphics.DrawString(m_strTemp, objFontBold, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
                m_intY += 20;
                m_intX = m_intLeftX + 10;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strAddvise,
                       objFontNormal, Brushes.Black, new RectangleF(m_intLeftX + 15, m_intY, (int)(e.PageBounds.Width * 0.88f), 60));
                m_intY += 60;
                // m_mthPrintEnd moves m_intY to 90% of page height, so the footer does not depend
                // on how far the sections above reached.
                m_mthPrintEnd(e);
                if (!e.HasMorePages)
                {
                    m_blnTipPrinted = false;
                }
            }
        }

        //计算文本长度
        public int m_mthGetTextHegiht(String m_strText, int m_intWidth, Font m_objFont, Graphics g)
        {
            // Returns the wrapped height of the text at the given width plus 60. It starts from
            // one font line: rows is (int)(1/h)+1, which is 1 for any h above 1, so r.Height =
            // (int)h + 1. With h = 18.5 that gives 19. If the text measures 55.5, height becomes
            // 55 and the method returns 115.
            int height;
            Rectangle r = new Rectangle(0, 0, m_intWidth, 1);
            StringFormat strFormat = new StringFormat(StringFormatFlags.FitBlackBox);
            float h = m_objFont.GetHeight();
            int rows = (int)(r.Height / h) + 1;
            r.Height = (int)(rows * h) + 1;
            height = r.Height;
            SizeF size = g.MeasureString(m_strText, m_objFont, r.Width, strFormat);
            // Only a measured height taller than the one-line rectangle replaces it, so short text
            // still reports one line.
            if (r.Bottom < (r.Top + size.Height))
                height = (int)(size.Height);
            // Fixed 60-unit margin added to every result.
            return height + 60;
        }
        #endregion

        #region 打印报告头
        /// <summary>
        /// Resets the shared cursor for a new page. On an 827 × 1169 page, m_intY = 35.07,
        /// m_intLeftX = 37.2 and m_intX = 82.7.
        /// </summary>
        public void m_mthPrintTitle(System.Drawing.Printing.PrintPageEventArgs e)
        {
            m_intY = e.PageBounds.Height * 0.03f;
            m_intLeftX = e.PageBounds.Width * 0.045f;
            this.m_intX = e.PageBounds.Width * 0.1f;
            int px = 400;
            String pxType = String.Empty;
            try
            {
                // The logo height minus 25 pushes the title down, for example 35.07 + 55 for an
                // 80-high logo. If objImage is null, the exception is caught and the title starts
                // at 3% alone.
                m_intY += objImage.Height - 25;
            }
            catch
            {
            }
            SizeF size = e.Graphics.MeasureString(m_strHospitalName, objFontHospitalTitle);
            // Centered by subtracting the measured width from the page width and halving it. It is
            // drawn 20 above the cursor.
            e.Graphics.DrawString(m_strHospitalName, objFontHospitalTitle, Brushes.Black, (e.PageBounds.Width - size.Width) / 2, m_intY - 20);
            m_intY += 20;
            size = e.Graphics.MeasureString(m_strReportTitle, objFontBoldReportTitle);
            e.Graphics.DrawString(m_strReportTitle, objFontBoldReportTitle, Brushes.Black, (e.PageBounds.Width - size.Width) / 2,
                    m_intY);
            m_intY += 10;
            // Check time is right-aligned roughly, at 75% of width minus 40, and 5 below the
            // report title line.
            e.Graphics.DrawString("检查时间:" + m_objBultraSoundVo.m_strCheckTime,
               objFontNormal, Brushes.Black, e.PageBounds.Width * 0.75f - 40, m_intY + 5);
            m_intY += 23;
            // The rule spans from the left margin to 93% of width, which is also the right edge
            // used for the lower rules.
            e.Graphics.DrawLine(Pens.Black, m_intLeftX , m_intY, e.PageBounds.Width * 0.93f, m_intY);
            m_intY += 10;
            // The patient grid uses four columns at 4.5%, 35%, 54% and 73% of page width, with
            // rows 30 apart. Each value is offset by its label width measured with objFontNormal.
            e.Graphics.DrawString("姓    名:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
            size = e.Graphics.MeasureString("姓    名:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strPatientName,
                objFontNormal, Brushes.Black, e.PageBounds.Width * 0.045f + size.Width + 2, m_intY);

            e.Graphics.DrawString("性    别:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.35f, m_intY);
            size = e.Graphics.MeasureString("性    别:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strSex,
              objFontNormal, Brushes.Black, e.PageBounds.Width * 0.35f + size.Width + 2, m_intY);

            e.Graphics.DrawString("年    龄:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.54f, m_intY);
            size = e.Graphics.MeasureString("年    龄:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strAge,
               objFontNormal, Brushes.Black, e.PageBounds.Width * 0.54f + size.Width, m_intY);

            e.Graphics.DrawString("内镜号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.73f, m_intY);
            size = e.Graphics.MeasureString("超声号:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundNo,
               objFontNormal, Brushes.Black, e.PageBounds.Width * 0.73f + size.Width, m_intY);

            m_intY += 30;
            e.Graphics.DrawString("申请科室:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
            size = e.Graphics.MeasureString("申请科室:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strDepName, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.045f + size.Width, m_intY);

            e.Graphics.DrawString("申请医生:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.35f, m_intY);
            size = e.Graphics.MeasureString("申请医生:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strApplyDoctor,
                  objFontNormal, Brushes.Black, e.PageBounds.Width * 0.35f + size.Width, m_intY);
            e.Graphics.DrawString("床    号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.54f, m_intY);
            size = e.Graphics.MeasureString("床    号:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strBedNo,
                   objFontNormal, Brushes.Black, e.PageBounds.Width * 0.54f + size.Width, m_intY);

            e.Graphics.DrawString("住院号:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.73f, m_intY);
            size = e.Graphics.MeasureString("住院号:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strBihNo,
                   objFontNormal, Brushes.Black, e.PageBounds.Width * 0.73f + size.Width, m_intY);

            m_intY += 30;
            e.Graphics.DrawString("检查部位:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.045f, m_intY);
            size = e.Graphics.MeasureString("检查部位:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart,
                objFontNormal, Brushes.Black, e.PageBounds.Width * 0.045f + size.Width, m_intY);
            // The third row leaves the 35% column empty.
            e.Graphics.DrawString("(HP)实验:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.54f, m_intY);
            size = e.Graphics.MeasureString("(HP)实验:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strHPTest,
                   objFontNormal, Brushes.Black, e.PageBounds.Width * 0.54f + size.Width, m_intY);
            e.Graphics.DrawString("机  型:", objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.73f, m_intY);
            size = e.Graphics.MeasureString("机  型:", objFontNormal);
            e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckMachine,
                objFontNormal, Brushes.Black, e.PageBounds.Width * 0.73f + size.Width, m_intY);
            m_intY += 23;
            // The closing rule is drawn 2 below the cursor. The sections in m_mthPrintFrame then
            // start 30 further down.
            e.Graphics.DrawLine(Pens.Black, m_intLeftX, m_intY + 2, e.PageBounds.Width * 0.93f, m_intY + 2);
            m_intY += 30;
        }
        #endregion
        #region 打印图片
        /// <summary>
        /// Lays out the VO's pictures by count and advances m_intY past them. An empty list draws
        /// nothing and leaves the cursor unchanged.
        /// </summary>
        private void m_mthPrintPicture(System.Drawing.Printing.PrintPageEventArgs e)
        {
            int width = 180;
            int height = 180;
            Image image = null;
            if (m_objBultraSoundVo.m_objPictrueArr.Count > 0)
            {
                Image imageN = null;
                // Pulls the pictures 22 units up into the space left above them.
                m_intY -= 22;
                Image tmpImage = null;
                if (m_objBultraSoundVo.m_objPictrueArr.Count == 1)
                {
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    // A single picture is drawn 180 × 180 at the fixed x 308.
                    image = tmpImage; e.Graphics.DrawImage(image, 308, m_intY, width, height);
                    m_intY += 30 + height;
                }
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 2)
                {
                    int left = 120;

                    this.m_intX = 38 + left;
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    // Two pictures: the first at m_intLeftX + 130, the second at 38 + 120 + 120 +
                    // 180 = 458.
                    image = tmpImage; e.Graphics.DrawImage(image, this.m_intLeftX + 130, m_intY, width, height);
                    this.m_intX += 120 + width;
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    image = tmpImage; e.Graphics.DrawImage(image, this.m_intX, m_intY, width, height);
                    m_intY += 30 + height;
                }
                else if (m_objBultraSoundVo.m_objPictrueArr.Count == 3)
                {
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    // Three pictures are copied into new 200 × 150 bitmaps and drawn at natural
                    // size at x 74, 290 and 506, which is 216 apart. The cursor then advances 25 +
                    // 150 = 175.
                    image = new Bitmap(tmpImage, new Size(200, 150));
                    this.m_intX = 74; e.Graphics.DrawImage(image, this.m_intX, m_intY);
                    this.m_intX += width + 36;
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    image = new Bitmap(tmpImage, new Size(200, 150));
                    e.Graphics.DrawImage(image, this.m_intX, m_intY);
                    this.m_intX += width + 36;
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                    image = new Bitmap(tmpImage, new Size(200, 150));
                    e.Graphics.DrawImage(image, this.m_intX, m_intY);
                    m_intY += 25 + image.Height;
                }
                else
                {
                    // Four or more: only the first four are drawn, 180 × 180 at x 38, 221, 404 and
                    // 587. The last one ends at 767, the value of clsPrintPosition.c_intRightX.
                    this.m_intX = 38;
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[0];
                    image = tmpImage; e.Graphics.DrawImage(image, this.m_intX, m_intY, width, height);
                    this.m_intX += width + 3;
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[1];
                    image = tmpImage; e.Graphics.DrawImage(image, this.m_intX, m_intY, width, height);
                    this.m_intX += width + 3;
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[2];
                    image = tmpImage; e.Graphics.DrawImage(image, this.m_intX, m_intY, width, height);
                    this.m_intX += width + 3;
                    tmpImage = (Image)m_objBultraSoundVo.m_objPictrueArr[3];
                    image = tmpImage; e.Graphics.DrawImage(image, this.m_intX, m_intY, width, height);
                    m_intY += 30 + height;
                }
            }
        }
        #endregion
        #region 打印尾
        /// <summary>
        /// 打印报告单结尾
        /// </summary>
        /// <param name="e"></param>
        private void m_mthPrintEnd(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The footer is pinned at 90% of page height, for example 1052.1 on a 1169-high page,
            // whatever the cursor was before.
            m_intY = e.PageBounds.Height * 0.9f;
            e.Graphics.DrawLine(Pens.Black, m_intLeftX , m_intY, e.PageBounds.Width * 0.93f, m_intY);
            m_intY += 15;
            // The checking doctor's name is embedded in one line, and the signature label is left
            // with nothing after it.
            m_strTemp = " 祝您身体健康！ 此报告单仅供临床参考！      检查医师:" + this.m_objBultraSoundVo.m_strCheckDoctor + "         医生签字:";
            e.Graphics.DrawString(m_strTemp,
              objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.06f, m_intY);
            // An extra contact line is drawn 15 lower only when the global derive-version check
            // for that enum value passes.
            if (jalmeBex.Base.Global.Info.clsGlobalValueTool.m_blnDeriveVersionChecking(jalmeBex.Base.Global.Data.enmDeriveVersion.遂宁))
            {
                m_intY += 15;
                m_strTemp = " 联系电话:023-55501234";
                e.Graphics.DrawString(m_strTemp,
                              objFontNormaler, Brushes.Black, e.PageBounds.Width * 0.06f, m_intY);
            }
        }
        #endregion
        #region 打印框架所用数据
        /// <summary>
        /// 初始化打印框架所使用数据
        /// </summary>
        public void m_mthInitialPrintData()
        {
            // The default report title comes from XML configuration through
            // clsPublic.m_strReadXML.
            Ris.Base.Utility_AI.Gui.clsPublic m_objPublic = new Ris.Base.Utility_AI.Gui.clsPublic();
            m_strReportTitle = m_objPublic.m_strReadXML("Pathology", "BUltraSoundHtmlPrintTitle", "AnyOne");
            m_strHospitalName = "";//医院名称
            String m_strHospital = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR;

            //按医院选择字体
            if (m_strHospital.IndexOf("tordevik") > -1)
            {
                // Fonts are chosen by whether the global hospital name contains a given substring.
                // The hospital-title font is the same in both branches.
                this.objFontBoldReportTitle = new Font("楷体_GB2312", 20, FontStyle.Bold);
                this.objFontHospitalTitle = new Font("楷体_GB2312", 25);
                this.objFontNormal = new Font("楷体_GB2312", 12);
                this.objFontBold = new Font("楷体_GB2312", 12, FontStyle.Bold);
                this.objFontNormaler = new Font("楷体_GB2312", 11, FontStyle.Bold);
            }
            else
            {
                this.objFontBoldReportTitle = new Font("宋体", 20, FontStyle.Bold);
                this.objFontHospitalTitle = new Font("楷体_GB2312", 25);
                this.objFontNormal = new Font("宋体", 12);
                this.objFontBold = new Font("宋体", 12, FontStyle.Bold);
                this.objFontNormaler = new Font("宋体", 11, FontStyle.Bold);                    
            }


            // Names of six characters or fewer get a full-width space after each character, so a
            // four-character name prints as eight wide-spaced characters. Longer names are kept as
            // they are.
            if (m_strHospital.Length <= 6)
            {
                for (int i = 0; i < m_strHospital.Length; i++)
                {
                    m_strHospitalName += m_strHospital.Substring(i, 1) + "　";
                }
            }
            else
            {
                m_strHospitalName = m_strHospital;
            }

            String pxType = default(String);
            // The logo is loaded from the Logo path under the application start folder. pxType is
            // filled by reference but not read afterwards.
            objImage = jalmeBex.Pub.Utility.clsCommon.m_mthGetLogo(System.Windows.Forms.Application.StartupPath + @"\Logo", ref pxType);

            // Without a report, the method returns before creating the VO. On a fresh instance
            // m_objBultraSoundVo then stays null, and m_mthPrintFrame draws nothing.
            if (m_objReport == null) return;

            // Each call builds a new VO with an empty picture list, replacing the one from the
            // previous call.
            m_objBultraSoundVo = new Ris.ValueObject.clsEleMicVO();
            m_objBultraSoundVo.m_objPictrueArr = new System.Collections.ArrayList();
            Ris.Base.Utility_AI.Gui.clsImageFileManager m_objImageFileManager = new Ris.Base.Utility_AI.Gui.clsImageFileManager();
            List<Image> listImage = null;
            List<Ris.ValueObject.clsRISImageInfo> imageInfos = null;
            // Type IDs "7" and "8" replace the configured title. Any other ID keeps the title read
            // from XML.
            switch (m_objReport.m_strTypeID)
            {
                case "7": //胃镜
                    this.m_strReportTitle = "胃镜检查报告书";
                    break;
                case "8":
                    this.m_strReportTitle = "肠镜检查报告书";
                    break;
            }
        }
        #endregion
        /// <summary>
        /// 取得数据,并转换为clsApplyReport_T_VO
        /// 如果没取得数据,返回clsApplyReport_T_VO.New
        /// </summary>
        /// <returns></returns>
        protected override jalmeBex.Ris.ValueObject.clsApplyReport_T_VO m_objGetDataStream()
        {
            // Must run first, because it creates m_objBultraSoundVo, which the copying below
            // writes into. A null report yields an empty base VO.
            this.m_mthInitialPrintData();
            jalmeBex.Ris.ValueObject.clsApplyReport_T_VO tmp_VO = new Ris.ValueObject.clsApplyReport_T_VO();
            //检查数据是否为空
            if (m_objReport == null)
            {
                return tmp_VO;
            }

            #region 取得数据
            tmp_VO.m_StrPatientID = m_objReport.m_strPatientID;
            tmp_VO.m_StrInPatientID = m_objReport.m_strInPatientID;
            tmp_VO.m_StrPatientCardID = m_objReport.m_strPatientCardID;
            tmp_VO.m_StrPatientName = m_objReport.m_strPatientName;
            tmp_VO.m_StrPatientAge = m_objReport.m_strAge;
            tmp_VO.m_StrPatientSex = m_objReport.m_strSex;
            tmp_VO.m_StrBedName = m_objReport.m_strBedNo;
            tmp_VO.m_StrDeptName = m_objReport.m_strDepName;
            // m_strOtherID goes into the pathology ID slot. It is later shown as
            // m_strBultraSoundNo after the endoscopy-number label.
            tmp_VO.m_StrPathologyID = m_objReport.m_strOtherID;
            tmp_VO.m_StrDeliverOrganism = m_objReport.m_strCheckPart;
            tmp_VO.m_StrDeliverDoctorName = m_objReport.m_strApplyDoctor;
            tmp_VO.m_DtmDeliverDate = m_objReport.m_dtmApplyDate;
            tmp_VO.m_StrDoctor = m_objReport.m_strReportDoctor;
            tmp_VO.m_DtmReportDate = m_objReport.m_dtmReportDate;
            tmp_VO.m_StrPathologyDiag = m_objReport.m_strEndoscopyDiagnose;
            tmp_VO.m_StrClinicDiagnose = m_objReport.m_strClinicalDiano;
            tmp_VO.m_StrEyesSaw = m_objReport.m_strEndoscopyFindings;
            #endregion

            #region 传递内镜报告信息
            //病理编号 活检部位 建议
            m_objBultraSoundVo.m_strPatientName = tmp_VO.m_StrPatientName;
            m_objBultraSoundVo.m_strSex = tmp_VO.m_StrPatientSex;
            m_objBultraSoundVo.m_strDepName = tmp_VO.m_StrDeptName;
            m_objBultraSoundVo.m_strBedNo = tmp_VO.m_StrBedName;
            m_objBultraSoundVo.m_strBultraSoundNo = tmp_VO.m_StrPathologyID;
            m_objBultraSoundVo.m_strBihNo = tmp_VO.m_StrInPatientID;
            m_objBultraSoundVo.m_strApplyDoctor = tmp_VO.m_StrDeliverDoctorName;
            m_objBultraSoundVo.m_strCheckPart = tmp_VO.m_StrDeliverOrganism;
            m_objBultraSoundVo.m_strClinicalDiano = tmp_VO.m_StrClinicDiagnose;
            m_objBultraSoundVo.m_strBultraSoundSee = tmp_VO.m_StrEyesSaw;
            m_objBultraSoundVo.m_strBultraSoundTip = tmp_VO.m_StrPathologyDiag;
            // The header's check time is the apply date formatted yyyy-MM-dd, not the report date.
            m_objBultraSoundVo.m_strCheckTime = tmp_VO.m_DtmDeliverDate.ToString("yyyy-MM-dd");
            m_objBultraSoundVo.m_strCheckDoctor = tmp_VO.m_StrDoctor;
            m_objBultraSoundVo.m_strAge = tmp_VO.m_StrPatientAge;
            // Advice, pathology number, pathology diagnosis and biopsy site have no base VO field,
            // so they are read straight from the report.
            m_objBultraSoundVo.m_strAddvise = m_objReport.m_strAdvise;
           
            m_objBultraSoundVo.m_strPathologyICD = m_objReport.m_strPathologyID;
            m_objBultraSoundVo.m_strPathologyDia = m_objReport.m_strPathologyDiagnosis;
            m_objBultraSoundVo.m_strBiopsyPart = m_objReport.m_strBiopsyPart;
            #endregion
            return tmp_VO;
        }
    }
}
