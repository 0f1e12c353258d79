/*
 * Shows a borderless, maximized window with an image pane above a row of buttons, and moves it in
 * and out of view through the FullScreen property. Setting FullScreen to true shows the form and
 * marks it completed. Setting it to false, clicking the Exit button or pressing Escape hides the
 * form and clears both flags. While the form is shown, every KeyDown is passed to subscribers of
 * UserControlSyyKeyDown before Escape is handled. Callers read the shown picture through ImageView
 * and blank it with m_mthClear.
 */
using System;
using System.Windows.Forms;
using jalmeBex.Pub.Utility;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public partial class frmFullScreen : Form
    {
        private bool m_blnIsFullScreen;
        /// <summary>
        /// Only the FullScreen setter changes this: it is true after the setter has shown the form
        /// and false after it has hidden it.
        /// </summary>
        private bool m_blnIsCompleted;
        private bool m_blnIsAnalysis;

        public bool IsCompleted
        {
            get { return m_blnIsCompleted; }
        }
        public bool FullScreen
        {
            get
            {
                //获取全屏或者恢复
                return m_blnIsFullScreen;
            }
            set
            {
                // Because the setter hides first, a repeated true still runs Hide and then Show,
                // and the flag stays false until Show returns.
                Hide();
                m_blnIsFullScreen = false;
                if (value)
                {
                    Show();
                    m_blnIsFullScreen = true;
                    m_blnIsCompleted = true;
                }
                else
                {
                    Hide();
                    m_blnIsFullScreen = false;
                    m_blnIsCompleted = false;
                }
            }
        }
        public bool IsAnalysis
        {
            get {
                return m_blnIsAnalysis;
            }
            set {
                m_blnIsAnalysis = value;
            }
        }
      
        /// <summary>
        /// Returns a new Bitmap built from the shown image, so the caller owns it and can keep it
        /// after the picture box changes or is cleared; null when nothing is shown.
        /// </summary>
        public System.Drawing.Bitmap ImageView
        {
            get
            {
                if (m_pboImgFullScreen.Image != null)
                {
                    return new System.Drawing.Bitmap(m_pboImgFullScreen.Image);
                }
                return null;
            }
        }

        public frmFullScreen()
        {
            InitializeComponent();
            m_mthInit();
        }



        //添加这部分可以减少控件闪动，重画
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams paras = base.CreateParams;
                // Adds the Win32 WS_EX_COMPOSITED extended style, which paints the form and its
                // child controls bottom to top with double buffering.
                paras.ExStyle |= 0x02000000;
                return paras;
            }
        }
        private void frmFullScreen_Load(object sender, EventArgs e)
        {
          
        }

        public void m_mthInit()
        {
            try
            {
                //全屏设置
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
                // Limits the maximized window to the primary screen's working area, so the form
                // does not cover the taskbar.
                this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
                this.KeyPreview = true;
                this.ShowInTaskbar = false;
            }
            catch (System.Exception ex)
            {
                // A failure here is logged rather than thrown, so the constructor still finishes.
                clsLogText objLog = new clsLogText();
                objLog.LogError("[全屏控件初始化失败]" + ex.Message);
            }

        }


        public delegate void SyyKeyDownHandler(object sender, KeyEventArgs e);
        public event SyyKeyDownHandler UserControlSyyKeyDown;
        private void frmFullScreen_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the ASCII Escape character.
            if (e.KeyChar == 27)
            {
                FullScreen = false;
            }
        }
        private void frmFullScreen_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before KeyPress, so an Escape is still forwarded to the host before
            // full screen is left. Mono raises no KeyPress for Escape, so KeyDown leaves it too.
            if (this.FullScreen)
            {
                // Keys pressed while the form is hidden are not passed on.
                if (UserControlSyyKeyDown != null)
                {
                    UserControlSyyKeyDown(sender, e);
                }
                if (e.KeyCode == Keys.Escape) FullScreen = false;
            }
        }
        private void m_btnFS_Exit_Click(object sender, EventArgs e)
        {
            FullScreen = false;
        }

        public void m_mthClear()
        {
            m_pboImgFullScreen.Image = null;
        }

        private void frmFullScreen_Activated(object sender, EventArgs e)
        {
            try
            {
                // Forces an immediate repaint of the button panel whenever the form is activated.
                splitContainer1.Panel2.Update();
            }
            catch (System.Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex);
            }
        }

        private void m_btnMouseEnter(object sender, EventArgs e)
        {
            // Disabled buttons keep their colors; enabled ones take a light cyan hover color.
            if (sender is Button && ((Button)sender).Enabled)
            {
                ((Button)sender).BackColor = System.Drawing.Color.FromArgb(133, 215, 228);
                ((Button)sender).ForeColor = System.Drawing.Color.White;
            }
        }
        private void m_btnMouseLeave(object sender, EventArgs e)
        {
            // Sets the dark gray background back when the pointer leaves an enabled button.
            if (sender is Button && ((Button)sender).Enabled)
            {
                ((Button)sender).BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
                ((Button)sender).ForeColor = System.Drawing.Color.White;
            }
        }
    }
}
