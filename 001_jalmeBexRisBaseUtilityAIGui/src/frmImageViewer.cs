/*
 * Shows a chosen PNG in a borderless viewer. It also fills a thumbnail strip with the other PNGs
 * in the same folder whose names contain ".9." and an '@' tag that matches part of the chosen
 * file's name. m_mthSetImagePath builds m_lstVideoFrames, the thumbnails and the main image. When
 * more than one frame matches, it starts m_timer so the frames cycle every 100 ms. The step
 * buttons and the timer handler share m_idx and m_cnt, and Stop hands control back to the step
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public partial class frmImageViewer : Form
    {
        /// <summary>
        /// Stays empty unless the constructor's culture string contains "en"; later checks read it
        /// to choose English message text.
        /// </summary>
        string _language = string.Empty;
        /// <summary>
        /// Current position in m_lstVideoFrames, shared by the step buttons and the timer handler.
        /// </summary>
        int m_idx;
        /// <summary>
        /// Frame count cached when a path is loaded; the step and timer handlers compare m_idx
        /// against it.
        /// </summary>
        int m_cnt;
        public frmImageViewer()
        {
            InitializeComponent();
            m_mthInitWindows();
        }
        public frmImageViewer(string strLanguage)
        {
            InitializeComponent();
            m_mthInitWindows();
            // Only the title label is switched to English; other designer text stays as set.
            if (strLanguage.Contains("en"))
            {
                _language = strLanguage;
                label_Title.Text = "Image Browser";
            }
        }

        public void m_mthInitWindows()
        {
            StartPosition = FormStartPosition.CenterParent;
            // The window takes 80% of the primary screen's working area, so a 1920x1040 area gives
            // a 1536x832 form.
            double dWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width * 0.8;
            double dHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height * 0.8;
            this.Size = new Size((int)dWidth, (int)dHeight);

            double dHalfWidth = dWidth / 2;
            // Y and width are read from btn_PreImage before it moves, so all four buttons keep its
            // designer row.
            int locationY = btn_PreImage.Location.Y;
            int width = btn_PreImage.Width;
            // Buttons sit in 80 px slots (width 70 plus 10) around half the form width: Play
            // starts 160 px left of centre, Stop 80 px left, Previous at centre and Next 80 px
            // right.
            btn_Play.Location = new Point((int)(dHalfWidth - (2 * (width + 10))), locationY);
            btn_Stop.Location = new Point((int)(dHalfWidth - (1 * (width + 10))), locationY);
            btn_PreImage.Location = new Point((int)(dHalfWidth + 0), locationY);
            btn_NextImage.Location = new Point((int)(dHalfWidth + (1 * (width + 10))), locationY);
        }

        /// <summary>
        /// ReleaseCapture and SendMessage are used together by panel_Title_MouseDown to start a
        /// window drag.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        List<string> m_lstVideoFrames = new List<string>();
        System.Timers.Timer m_timer = new System.Timers.Timer();

        /// <summary>
        /// Uses the same filename match as m_mthSetImagePath but only counts the files, returning
        /// true when two or more match.
        /// </summary>
        public static bool m_mthHasFramesAfterLesion(string strFileName)
        {
            bool result = false;
            string[] files = System.IO.Directory.GetFiles(Path.GetDirectoryName(strFileName), "*.png").OrderBy(f => f, StringComparer.Ordinal).ToArray();
            // The fifth dot-separated part of the chosen name is the text each tag is searched in,
            // so the name needs at least five parts.
            string strName = Path.GetFileName(strFileName).Split('.')[4];
            int nCount = 0;
            foreach (var f in files)
            {
                string fileName = System.IO.Path.GetFileName(f);
                if (fileName.Contains(".9.") && fileName.Contains('@'))
                {
                    string angle = fileName.Substring(fileName.IndexOf('@') + 1);
                    angle = angle.Split('.')[0];
                    if (strName.Contains(angle))
                    {
                        nCount++;
                    }
                }
            }
            if (nCount > 1)
            {
                result = true;
            }
            return result;
        }

        public void m_mthSetImagePath(string strFileName)
        {
            m_lstVideoFrames.Clear();

            string[] files = System.IO.Directory.GetFiles(Path.GetDirectoryName(strFileName), "*.png").OrderBy(f => f, StringComparer.Ordinal).ToArray();
            string strName = Path.GetFileName(strFileName).Split('.')[4];
            Point startPoint = new Point(4, 1);
            // Thumbnails are squares sized to the panel height minus 2, placed left to right with
            // 4 px gaps from x=4; with height 68 the third one sits at 4 + 2*72 = 148.
            int height = panel_up.Height - 2;
            int nCount = 0;
            foreach (var f in files)
            {
                string fileName = System.IO.Path.GetFileName(f);
                if (fileName.Contains(".9.") && fileName.Contains("@"))
                {
                    string angle = fileName.Substring(fileName.IndexOf('@') + 1);
                    angle = angle.Split('.')[0];
                    if (strName.Contains(angle))
                    {
                        m_lstVideoFrames.Add(f);
                        PictureBox pbox = new PictureBox();
                        pbox.Tag = f;
                        pbox.MouseClick += new MouseEventHandler(PictureBox_MouseClick);
                        pbox.MouseEnter += new EventHandler(PictureBox_MouseEnter);
                        pbox.MouseLeave += new EventHandler(PictureBox_MouseLeave);
                        pbox.SizeMode = PictureBoxSizeMode.Zoom;
                        pbox.Size = new Size(height, height);
                        int offsetX = nCount * (4 + height);
                        nCount++;
                        pbox.Location = new Point(startPoint.X + offsetX, startPoint.Y);
                        pbox.Image = new clsPublic().GetImageCopy(f);
                        panel_up.Controls.Add(pbox);
                    }
                }
            }

            // The main box shows the chosen file itself. m_idx is reset to 0, so stepping and
            // playback start from the first match in ordinal order, not from that file.
            pictureBox1.Image = new clsPublic().GetImageCopy(strFileName);
            m_idx = 0;
            m_cnt = m_lstVideoFrames.Count;
            // Playback starts on its own only with two or more frames; otherwise a message is
            // shown, and an empty list makes the step handlers return early.
            if(m_cnt > 1)
            {
                m_timer.Interval = 100;
                m_timer.AutoReset = true;
                m_timer.Enabled = true;
                btn_Play_Click(null, null);
            }
            else
            {
                if (_language.Contains("en"))
                {
                    MessageBox.Show("There is no other Angle frame on the current image. Try to view the next one");
                }
                else
                {
                    MessageBox.Show("当前病灶图没有其他角度图像，可尝试查看下一张病灶图");
                }
            }
        }

        void PictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Shows the file stored in the thumbnail's Tag without changing m_idx, so stepping
            // carries on from the earlier position.
            pictureBox1.Image = new clsPublic().GetImageCopy((sender as PictureBox).Tag as string);
        }

        void PictureBox_MouseLeave(object sender, EventArgs e)
        {
            (sender as PictureBox).BackColor = Color.FromKnownColor(KnownColor.Transparent);
        }

        void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            (sender as PictureBox).BackColor = Color.FromArgb(133, 215, 228);
        }

        void btn_PreImage_Click(object sender, EventArgs e)
        {
            if (m_lstVideoFrames.Count == 0)
            {
                return;
            }
            m_idx--;
            // Clamps at the first frame instead of wrapping around.
            m_idx = m_idx < 0 ? 0 : m_idx;
            pictureBox1.Image = new clsPublic().GetImageCopy(m_lstVideoFrames[m_idx]);
            this.Invalidate();
        }

        void btn_NextImage_Click(object sender, EventArgs e)
        {
            if (m_lstVideoFrames.Count == 0)
            {
                return;
            }
            m_idx++;
            // Clamps at the last index, m_cnt - 1, instead of wrapping around.
            m_idx = (m_idx == m_cnt) ? (m_idx - 1) : m_idx;

            pictureBox1.Image = new clsPublic().GetImageCopy(m_lstVideoFrames[m_idx]);
            this.Invalidate();
        }

        void btn_Play_Click(object sender, EventArgs e)
        {
            // Removing the handler before adding it keeps a single subscription however often Play
            // is pressed. The step buttons stay disabled until Stop is pressed.
            m_timer.Elapsed -= m_timer_Elapsed;
            m_timer.Elapsed += m_timer_Elapsed;
            m_timer.Start();
            btn_PreImage.Enabled = false;
            btn_NextImage.Enabled = false;
        }

        void m_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            m_idx++;
            // Wraps back to the first frame, so with three frames the order is 0, 1, 2, 0.
            m_idx = (m_idx == m_cnt) ? 0 : m_idx;
            pictureBox1.Image = new clsPublic().GetImageCopy(m_lstVideoFrames[m_idx]);
        }

        void btn_Stop_Click(object sender, EventArgs e)
        {
            m_timer.Stop();
            btn_PreImage.Enabled = true;
            btn_NextImage.Enabled = true;
        }

        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat the press as a click on a
        /// caption, so the borderless form can be dragged by panel_Title.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 161;
        const int HTCAPTION = 2;
        /// <summary>
        /// Stops and disposes the timer so no tick runs once the form is closing.
        /// </summary>
        void frmImageViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_timer.Stop();
            m_timer.Dispose();
        }

        void panel_Title_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }

        /// <summary>
        /// Shared hover handler for the four bottom buttons; btn_MouseLeave restores the designer's
        /// colour of 38,38,38.
        /// </summary>
        void btn_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(76, 76, 76);
        }

        void btn_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(38, 38, 38);
        }

        void btn_Close_Click(object sender, EventArgs e)
        {
            // The timer is stopped and disposed here, and Close then raises FormClosing, which
            // does the same again.
            m_timer.Stop();
            m_timer.Dispose();
            Close();
        }

        void btn_Close_MouseEnter(object sender, EventArgs e)
        {
            btn_Close.BackColor = Color.FromArgb(76, 76, 76);
            btn_Close.ForeColor = Color.FromKnownColor(KnownColor.Red);
        }

        void btn_Close_MouseLeave(object sender, EventArgs e)
        {
            btn_Close.BackColor = Color.FromKnownColor(KnownColor.Transparent);
            btn_Close.ForeColor = Color.FromKnownColor(KnownColor.White);
        }
    }
}
