/*
 * Base class for print tools that lay out a report page by page during PrintDocument events.
 * m_mthBeginprint creates the fonts, format and pen, and m_mthEndPrint disposes them. In between,
 * the overridable page hooks draw text through m_intGetHeight and pictures through the
 * m_blnPrintImage overloads. Those overloads keep the next picture index, the horizontal cursor
 * and the first-print flag from one page to the next, so a long run of pictures continues where
 * the last page stopped. m_mthEndPrint then resets that state so the next job starts from the
 * first picture. Setting m_DtbRecord stores the table and at once builds m_obj_T_VO through the
 * overridable m_objGetDataStream.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Xml.Schema;
using System.Management;
using System.Runtime.Serialization.Json;
using jalmeBex;
using jalmeBex.Base.ValueObject;
using jalmeBex.Pub.Utility;
using jalmeBex.Opd.Register;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public class clsApplyReportPrintBase
    {
        protected DataTable m_dtbRecord;
        protected clsPatientInfo_Value m_objPatientInfo;
        protected clsPictureBoxValue[] m_objPicArr;
        protected string m_strPatientID;
        protected string m_strChecPart;
        public List<string> m_LstPrintImageID { get; set; }
        protected Font m_fntTitle_L;
        protected Font m_fntTitle_M;
        protected Font m_fntContent;
        protected StringFormat m_sfmPrint;
        protected Pen m_penDash;
        protected jalmeBex.Ris.ValueObject.clsApplyReport_T_VO m_obj_T_VO;

        /// <summary>
        /// Stays true until one picture has been drawn; while it is true the image methods first
        /// test whether the opening row fits below p_intPosY at all, and if not they request a new
        /// page without drawing.
        /// </summary>
        protected bool m_blnIsFirstPrint = true;
        protected bool m_blnIsSelectTitle = false;
        /// <summary>
        /// Index of the first picture still to print; set when a page break falls inside the
        /// picture run, and reset to 0 by m_mthEndPrint.
        /// </summary>
        protected int m_intCurrentPic = 0;
        protected int m_intIndex = 0;//记录companent
        protected bool m_blnIsPrinted = false;
        public bool m_blnHasMorePage = false;
        /// <summary>
        /// 130 is the bottom edge of m_rtfFormTitle (70 + 60); m_mthEndPrint restores this value.
        /// </summary>
        protected int m_intPosY = 130;

        /// <summary>
        /// Hospital title spans y 30 to 70 and form title y 70 to 130, both 750 wide from x 40, in
        /// the page's units.
        /// </summary>
        protected RectangleF m_rtfHosTitle = new RectangleF(40, 30, 750, 40);
        protected RectangleF m_rtfFormTitle = new RectangleF(40, 70, 750, 60);
        /// <summary>
        /// Horizontal cursor shared by both m_blnPrintImage overloads; it carries over between
        /// calls and pages and is reset to 50 at the end of each job.
        /// </summary>
        private int m_intLeft = 50;//记录打印位置
        /// <summary>
        /// Draws the text and returns its height rounded to an int (a measured 37.6 gives 38), so
        /// the caller can advance its y cursor; any exception returns 0 and the cursor does not
        /// move.
        /// </summary>
        protected int m_intGetHeight(PrintPageEventArgs e, string p_strContent, RectangleF p_rtgContent, Font p_fntContent)
        {
            try
            {
                SizeF czfContent;
                // Measuring at the rectangle's width makes the wrapping here match the wrapping
                // DrawString uses below; the height is set on the parameter copy only, because
                // RectangleF is a struct.
                czfContent = e.Graphics.MeasureString(p_strContent, p_fntContent, Convert.ToInt32(p_rtgContent.Width));
                p_rtgContent.Height = czfContent.Height;
                e.Graphics.DrawString(p_strContent, p_fntContent, Brushes.Black, p_rtgContent);
                return Convert.ToInt32(czfContent.Height);
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Must run before any page is drawn, since the drawing code uses these fields directly;
        /// m_mthBeginprint calls it at the start of every job.
        /// </summary>
        protected void m_mthInitPrintTool()
        {
            m_fntTitle_L = new Font("SimSun", 20, FontStyle.Bold);
            m_fntTitle_M = new Font("SimSun", 14);
            m_fntContent = new Font("SimSun", 12);
            m_sfmPrint = new StringFormat(StringFormatFlags.FitBlackBox);
            m_sfmPrint.Alignment = StringAlignment.Near;
            m_penDash = new Pen(Color.Black);
        }

        /// <summary>
        /// The null checks let this run even when m_mthInitPrintTool did not; the fields keep their
        /// disposed objects, so they must be recreated before the next job.
        /// </summary>
        protected void m_mthDisposePrintTools()
        {
            if (m_fntTitle_L != null) m_fntTitle_L.Dispose();
            if (m_fntTitle_M != null) m_fntTitle_M.Dispose();
            if (m_fntContent != null) m_fntContent.Dispose();
            if (m_sfmPrint != null) m_sfmPrint.Dispose();
            if (m_penDash != null) m_penDash.Dispose();
        }

        /// <summary>
        /// Fixed-size grid from m_intCurrentPic on, with no page break: with p_intPosX 50 and width
        /// 200, x goes 50, 260, 470, and a new row starts once c_intRightLineX minus x drops below
        /// 200; returns the y below the last row.
        /// </summary>
        protected virtual int m_intPrintImage(PrintPageEventArgs e, int p_intPosX, int p_intPosY, int p_intWidth, int p_intHeight)
        {
            // Nothing to draw returns 0 rather than a y position.
            if (m_objPicArr == null || m_objPicArr.Length == 0) return 0;
            int czfWidthX = p_intPosX;
            for (int i = m_intCurrentPic; i < m_objPicArr.Length; i++)
            {
                try
                {
                    System.Drawing.Image czfImage = m_objPicArr[i].m_imgBack;
                    e.Graphics.DrawImage(czfImage, new Rectangle(czfWidthX + 5, p_intPosY, p_intWidth, p_intHeight));
                }
                catch { continue; }
                czfWidthX += p_intWidth + 10;
                if (i + 1 < m_objPicArr.Length)
                {
                    if (clsPrintPosition.c_intRightLineX - czfWidthX < p_intWidth)
                    {
                        czfWidthX = p_intPosX;
                        p_intPosY += p_intHeight + 5;
                    }
                }
            }
            p_intPosY += p_intHeight + 10;
            return p_intPosY;
        }

        /// <summary>
        /// 打印并计算图片所占页数（图片原本的大小）
        /// </summary>
        /// <param name="e"></param>
        /// <param name="p_intPosY"></param>
        /// <param name="p_intPosX"></param>
        /// <param name="m_blnPagesMore"></param>
        /// <returns></returns>
        protected virtual bool m_blnPrintImage(PrintPageEventArgs e, ref int p_intPosY, int p_intPosX, bool m_blnPagesMore)
        {
            // Returns true when the caller must end the page and continue on the next; p_intPosY
            // is moved by reference either way.
            if (m_objPicArr == null || m_objPicArr.Length == 0) return false;
            int intHeight = 0;//记录最大高度
            int intWidth = 0;

            #region 横坐标是否从0开始
            // Only a positive x replaces the cursor; passing 0 keeps m_intLeft from the previous
            // call or page.
            if (p_intPosX > 0) m_intLeft = p_intPosX;
            #endregion

            #region 计算行的最大高度，判断是否换页
            // Index 0 is right here because m_intCurrentPic only moves after a picture has been
            // drawn; pushing y past the bottom makes the caller treat the page as full.
            if (m_blnIsFirstPrint)
            {
                intHeight = m_intGetMaxHeight(0);
                if (p_intPosY + intHeight > clsPrintPosition.c_intBottomY)
                {
                    p_intPosY = p_intPosY + intHeight;
                    return true;
                }
            }
            for (int i = m_intCurrentPic; i < m_objPicArr.Length; i++)
            {
                // A row's height is the tallest picture placed in it so far.
                intHeight = Math.Max(intHeight, m_objPicArr[i].intHeight);//每行图片的最大高度
                intWidth = m_objPicArr[i].intWidth;
                try
                {
                    System.Drawing.Image czfImage = m_objPicArr[i].m_imgBack;
                    e.Graphics.DrawImage(czfImage, new Rectangle(m_intLeft + 5, p_intPosY, intWidth, m_objPicArr[i].intHeight));
                }
                catch { continue; }

                m_intLeft += intWidth + 10;//横向坐标增加
                m_blnIsFirstPrint = false;
                // Wrapping and page breaks happen only when m_blnPagesMore is true; otherwise
                // every remaining picture goes on the same line, whatever its width.
                if (i + 1 < m_objPicArr.Length && m_blnPagesMore)
                {
                    // A new row starts when the space left before c_intRightLineX is narrower than
                    // the next picture.
                    if (clsPrintPosition.c_intRightLineX - m_intLeft < m_objPicArr[i + 1].intWidth)//横坐标增加小于长度需换行
                    {
                        // Wrapped rows in this overload restart at 40, not at p_intPosX.
                        m_intLeft = 40;
                        // The test adds the current row, a 5 gap and the height of the row the
                        // next picture would begin; if that passes c_intBottomY, the page ends and
                        // m_intCurrentPic records where to resume.
                        if (p_intPosY + intHeight + 5 + m_intGetMaxHeight(i + 1) > clsPrintPosition.c_intBottomY)//新行的高度加上原来的高度超过换页标准
                        {
                            p_intPosY += intHeight;
                            m_intCurrentPic = i + 1;//下一页图片的起始图
                            return true;
                        }
                        p_intPosY += intHeight + 5;//每行图片纵向坐标增加
                        // Starts the height maximum afresh for the new row.
                        intHeight = 0;
                    }

                }
            }
            #endregion
            // Leaves a 10 gap below the last row for whatever the caller prints next.
            p_intPosY = p_intPosY + intHeight + 10;//下一行开始打印地址
            return false;

        }
        /// <summary>
        /// 打印并计算图片所占页数（图片重置大小,通常是相等）
        /// </summary>
        /// <param name="e"></param>
        /// <param name="p_intPosY"></param>
        /// <param name="p_intPosX"></param>
        /// <param name="p_intWidth"></param>
        /// <param name="p_intHeight"></param>
        /// <returns></returns>
        protected virtual bool m_blnPrintImage(PrintPageEventArgs e, ref int p_intPosY, int p_intPosX, int p_intWidth, int p_intHeight, bool m_blnPagesMore)
        {
            // Same paging as the overload above, but every picture is drawn at p_intWidth by
            // p_intHeight; a zero size returns false and draws nothing.
            if (m_objPicArr == null || m_objPicArr.Length == 0)
                return false;
            else if (p_intHeight == 0 || p_intWidth == 0)
                return false;
            int intHeight = p_intHeight;//记录最大高度
            int intWidth = p_intWidth;

            #region 横坐标是否从0开始
            if (p_intPosX > 0) m_intLeft = p_intPosX;
            #endregion

            #region 计算行的最大高度，判断是否换页
            if (m_blnIsFirstPrint)
            {
                // With one fixed height, the first row needs no m_intGetMaxHeight lookup.
                if (p_intPosY + intHeight > clsPrintPosition.c_intBottomY)//原来的高度超过换页标准
                {
                    p_intPosY = p_intPosY + intHeight;
                    return true;
                }
            }
            for (int i = m_intCurrentPic; i < m_objPicArr.Length; i++)
            {
                try
                {
                    System.Drawing.Image czfImage = m_objPicArr[i].m_imgBack;
                    e.Graphics.DrawImage(czfImage, new Rectangle(m_intLeft + 5, p_intPosY, intWidth, intHeight));
                }
                catch { continue; }

                m_intLeft += intWidth + 10;//横向坐标增加
                m_blnIsFirstPrint = false;
                if (i + 1 < m_objPicArr.Length && m_blnPagesMore)
                {

                    if (clsPrintPosition.c_intRightLineX - m_intLeft < intWidth)//横坐标增加小于长度需换行
                    {
                        // Wrapped rows in this overload restart at p_intPosX.
                        m_intLeft = p_intPosX;
                        // Two cell heights plus the gap: at y 800 with height 150, 800 + 150 + 5 +
                        // 150 = 1105 is compared with c_intBottomY.
                        if (p_intPosY + intHeight + 5 + intHeight > clsPrintPosition.c_intBottomY)//新行的高度加上原来的高度超过换页标准
                        {
                            p_intPosY += intHeight;
                            m_intCurrentPic = i + 1;//下一页图片的起始图
                            return true;
                        }
                        p_intPosY += intHeight + 5;//每行图片纵向坐标增加
                    }
                }
            }
            #endregion
            p_intPosY = p_intPosY + intHeight + 10;//下一行开始打印地址
            return false;
        }
        /// <summary>
        /// 便于图片的显示不会接近下边
        /// </summary>
        /// <param name="p_intPosY"></param>
        /// <param name="p_intHeight"></param>
        /// <returns></returns>
        protected bool m_blnCheckBottom(int p_intPosY,int p_intHeight)
        {
            // Uses a fixed bottom of 1070 plus a 20 margin: y 900 with height 160 gives 1080, so
            // true.
            if (p_intPosY + p_intHeight + 20 >1070) { return true; }
            return false;
        }
        /// <summary>
        /// 获取从p_intIndex位置往后的图片组成的行的最大高度
        /// </summary>
        /// <param name="p_intIndex">从哪个位置开始计算</param>
        /// <returns></returns>
        private int m_intGetMaxHeight(int p_intIndex)
        {
            // Adds widths from p_intIndex while the running total stays below c_intRightLineX and
            // returns the tallest of those pictures; the 10 gaps and the left offset are not
            // counted, and an index at or past the end gives 0.
            int intLength = 0;
            int intHeight = 0;
            if (p_intIndex >= m_objPicArr.Length||m_objPicArr==null) return 0;
            for (int i = p_intIndex; i < m_objPicArr.Length; i++)
            {
                intLength += m_objPicArr[i].intWidth;
                if (intLength < clsPrintPosition.c_intRightLineX)
                    intHeight = Math.Max(intHeight, m_objPicArr[i].intHeight);
                else
                {
                    break;
                }
            }
            return intHeight;
        }
        /// <summary>
        /// The setter builds m_obj_T_VO at once, so every field that m_objGetDataStream reads must
        /// be set before the table; clsApplyReportPrintServ sets m_StrPatientID first.
        /// </summary>
        public DataTable m_DtbRecord
        {
            set
            {
                m_dtbRecord = value;
                m_obj_T_VO = m_objGetDataStream();
            }
        }
        public clsPatientInfo_Value m_ObjPatientInfo
        {
            set { m_objPatientInfo = value; }
        }
        public jalmeBex.Base.ValueObject.clsPictureBoxValue[] m_ObjPicArr
        {
            set { m_objPicArr = value; }
        }
        public string m_StrPatientID
        {
            get { return m_strPatientID; }
            set { m_strPatientID = value; }
        }
        public string m_StrCheckPart
        {
            get { return m_strChecPart; }
            set { m_strChecPart = value; }
        }
        /// <summary>
        /// 返回当前对象的T值（超声单密）
        /// </summary>
        public jalmeBex.Ris.ValueObject.clsApplyReport_T_VO m_Obj_T_VO
        {
            get { return m_obj_T_VO; }
        }
        public bool m_BlnIsSelectTitle
        {
            set { m_blnIsSelectTitle = value; }
            get { return m_blnIsSelectTitle; }
        }
        /// <summary>
        /// Hooked to BeginPrint so the print tools exist before the first page.
        /// </summary>
        public virtual void m_mthBeginprint(object sender, PrintEventArgs e)
        {
            m_mthInitPrintTool();
        }
        /// <summary>
        /// Besides disposing, resets every piece of paging state so a second run, such as printing
        /// after a preview, starts again at the first picture, at x 50 and y 130.
        /// </summary>
        public virtual void m_mthEndPrint(object sender, PrintEventArgs e)
        {
            m_mthDisposePrintTools();
            m_intCurrentPic = 0;
            m_blnIsFirstPrint = true;
            m_intIndex = 0;
            m_intLeft = 50;
            m_intPosY = 130;
            m_blnIsPrinted = false;
        }

        /// <summary>
        /// Both page hooks draw nothing here; a derived tool supplies the page content and frame.
        /// </summary>
        public virtual void m_mthPrintContent(object sender, PrintPageEventArgs e)
        { }
        public virtual void m_mthPrintFrame(object sender, PrintPageEventArgs e)
        { }

        /// <summary>
        /// Every print job calls this first on each page. Mono's printer page (libgdiplus) draws
        /// in points and places text without the page unit, so a layout in 1/100 inch, as
        /// PageBounds is, would lose its right quarter: the page is set to points scaled by 0.72.
        /// Other pages (Windows, previews) keep their 1/100 inch; Mono's printer page alone has
        /// no visible clip.
        /// </summary>
        public static void m_mthScalePrintPage(PrintPageEventArgs e)
        {
            // Type.GetType("Mono.Runtime") is non-null only when running on Mono.
            if (Type.GetType("Mono.Runtime") == null || !e.Graphics.VisibleClipBounds.IsEmpty) return;
            e.Graphics.PageUnit = GraphicsUnit.Point;
            // Resetting first applies the 0.72 factor once per page, so it is not compounded; 100
            // units of 1/100 inch become 72 points, one inch.
            e.Graphics.ResetTransform();
            e.Graphics.ScaleTransform(0.72f, 0.72f);
        }

        /// <summary>
        /// Returns null here, so m_Obj_T_VO stays null unless a derived tool overrides this.
        /// </summary>
        protected virtual jalmeBex.Ris.ValueObject.clsApplyReport_T_VO m_objGetDataStream()
        {
            return null;
        }

        /// <summary>
        /// Builds p_intCount ideographic (full-width) spaces, for example 3 gives three; zero or a
        /// negative count gives an empty string.
        /// </summary>
        protected string m_strBlankString(int p_intCount)
        {
            string czfReturn = "";
            for (int i = 0; i < p_intCount; i++)
            {
                czfReturn += "　";
            }
            return czfReturn;
        }
    }
}
