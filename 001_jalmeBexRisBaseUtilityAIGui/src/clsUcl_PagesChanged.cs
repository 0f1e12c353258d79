/*
 * A paging strip: a label between two image buttons shows whatever page text the caller sets, and
 * clicks are relayed as the control's own events. Each handler passes on the clicked button as
 * sender but a new EventArgs, so subscribers can tell which button fired but get none of the
 * original click data.
 */
using System;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public partial class clsUcl_PagesChanged : UserControl
    {

        #region Property

        /// <summary>
        /// Reads and writes the label text directly, with no parsing or checks, so the caller keeps
        /// track of the page number.
        /// </summary>
        public string strText
        {
            get { return m_lblNum.Text; }
            set { m_lblNum.Text = value; }
        }


        #endregion

        #region 构造函数-析构


        /// <summary>
        /// 初始化类
        /// </summary>
        public clsUcl_PagesChanged()
        {
            // Must run first because it creates the label and buttons used by strText and hooks
            // the two button Click handlers.
            InitializeComponent();
        }


        #endregion

        #region 事件声明

        /// <summary>
        /// 按钮点击代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ButtonClick(object sender, EventArgs e);

        /// <summary>
        /// 到第一页按钮点击代理
        /// </summary>
        public event ButtonClick UserControlToFirstButtonClick;

        /// <summary>
        /// 到上一页按钮点击代理
        /// </summary>
        public event ButtonClick UserControlToLastButtonClick;

        /// <summary>
        /// 到下一页按钮点击代理
        /// </summary>
        public event ButtonClick UserControlToNextButtonClick;

        /// <summary>
        /// 到尾页按钮点击代理
        /// </summary>
        public event ButtonClick UserControlToEndButtonClick;
        #endregion


        #region 按钮点击事件

        /// <summary>
        /// 按钮点击代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnToFirst_Click(object sender, EventArgs e)
        {
            // An event with no subscribers is null, so the click is then ignored.
            if (UserControlToFirstButtonClick != null)
            {
                UserControlToFirstButtonClick(sender, new EventArgs());
            }
        }


        /// <summary>
        /// Hooked in InitializeComponent to the left button in column 0.
        /// </summary>
        private void m_btnToLast_Click(object sender, EventArgs e)
        {
            if (UserControlToLastButtonClick != null)
            {
                UserControlToLastButtonClick(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Hooked in InitializeComponent to the right button in column 2.
        /// </summary>
        private void m_btnToNext_Click(object sender, EventArgs e)
        {
            if (UserControlToNextButtonClick != null)
            {
                UserControlToNextButtonClick(sender, new EventArgs());
            }
        }

        private void m_btnToEnd_Click(object sender, EventArgs e)
        {
            if (UserControlToEndButtonClick != null)
            {
                UserControlToEndButtonClick(sender, new EventArgs());
            }
        }

        #endregion

    }
}
