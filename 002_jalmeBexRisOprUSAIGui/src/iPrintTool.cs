/*
 * Picks the report print tool for a workstation form by its class name, and holds the fixed page
 * coordinates that the print tools share.
 */
using System;
using System.Drawing.Printing;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 报告打印工厂
    /// </summary>
    public class clsGetPrintToolFactory
    {
        #region 构造函数
        /*************************************************
         *函数名:clsGetPrintToolFactory()                   
         *功能:构造函数
         *参数:无
         *返回值:无    
         **************************************************/
        public clsGetPrintToolFactory()
        {
        }
        #endregion

        #region 根据窗体名称返回相应打印工具

        /// <summary>
        /// Exact, case-sensitive match on the form's full class name. Any other name, including
        /// null, returns null, so callers must check before printing.
        /// </summary>
        public clsApplyReportPrintBase m_objGetARPrintTool(String p_strFormCLSName)
        {
            switch (p_strFormCLSName)
            {
                case "jalmeBex.frmBultrasoundWorkStation":
                    return new clsBultraSoundReportPrintTool();
                case "jalmeBex.frmESWorkStation":          //内镜工作站打印
                    return new clsESReportPrintTool();
                default:
                    return null;
            }
        }
        #endregion
    }

    #region 打印定位
    /// <summary>
    /// 打印位置
    /// </summary>
    public abstract class clsPrintPosition
    {
        /// <summary>
        /// Page coordinates in print units. The right-line X of 790 is where the fixed-layout rules
        /// and text boxes end.
        /// </summary>
        public const int c_intLeftX = 40;//左边开始
        public const int c_intRightX = 775 - 8;//右边结束
        public const int c_intHospitalTitleY = 30;//医院标题Y坐标
        public const int c_intFormTitleY = 70;//单据标题Y坐标
        public const int c_intTopLineY = 130;//顶部线坐标
        public const int c_intRightLineX = 790;//右内侧边线坐标
        public const int c_intBottomY = 1080;//底端Y坐标
        public const int c_intRowStep = 25;//每行间隔

        public clsPrintPosition()
        {
        }
    }
    #endregion
}
