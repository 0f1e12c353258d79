namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    partial class frmFullScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFullScreen));
            this.m_btnFS_Exit = new System.Windows.Forms.Button();
            this.m_btnFS_OpenVideo = new System.Windows.Forms.Button();
            this.m_btnFS_OpenImage = new System.Windows.Forms.Button();
            this.m_btnFS_Acquire = new System.Windows.Forms.Button();
            this.m_btnFS_Analysis = new System.Windows.Forms.Button();
            this.m_btnFS_Captrue = new System.Windows.Forms.Button();
            this.m_pboImgFullScreen = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_lblInfo = new System.Windows.Forms.Label();
            this.m_btnFS_Track = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboImgFullScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnFS_Exit
            // 
            this.m_btnFS_Exit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_btnFS_Exit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnFS_Exit.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.m_btnFS_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnFS_Exit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnFS_Exit.ForeColor = System.Drawing.Color.White;
            this.m_btnFS_Exit.Location = new System.Drawing.Point(670, 7);
            this.m_btnFS_Exit.Name = "m_btnFS_Exit";
            this.m_btnFS_Exit.Size = new System.Drawing.Size(125, 32);
            this.m_btnFS_Exit.TabIndex = 427;
            this.m_btnFS_Exit.Text = "关闭全屏";
            this.m_btnFS_Exit.UseVisualStyleBackColor = false;
            this.m_btnFS_Exit.Click += new System.EventHandler(this.m_btnFS_Exit_Click);
            this.m_btnFS_Exit.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnFS_Exit.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_btnFS_OpenVideo
            // 
            this.m_btnFS_OpenVideo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_btnFS_OpenVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnFS_OpenVideo.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.m_btnFS_OpenVideo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnFS_OpenVideo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnFS_OpenVideo.ForeColor = System.Drawing.Color.White;
            this.m_btnFS_OpenVideo.Location = new System.Drawing.Point(271, 7);
            this.m_btnFS_OpenVideo.Name = "m_btnFS_OpenVideo";
            this.m_btnFS_OpenVideo.Size = new System.Drawing.Size(125, 32);
            this.m_btnFS_OpenVideo.TabIndex = 426;
            this.m_btnFS_OpenVideo.Text = "打开视频";
            this.m_btnFS_OpenVideo.UseVisualStyleBackColor = false;
            this.m_btnFS_OpenVideo.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnFS_OpenVideo.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_btnFS_OpenImage
            // 
            this.m_btnFS_OpenImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_btnFS_OpenImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnFS_OpenImage.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.m_btnFS_OpenImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnFS_OpenImage.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnFS_OpenImage.ForeColor = System.Drawing.Color.White;
            this.m_btnFS_OpenImage.Location = new System.Drawing.Point(138, 7);
            this.m_btnFS_OpenImage.Name = "m_btnFS_OpenImage";
            this.m_btnFS_OpenImage.Size = new System.Drawing.Size(125, 32);
            this.m_btnFS_OpenImage.TabIndex = 425;
            this.m_btnFS_OpenImage.Text = "打开图片";
            this.m_btnFS_OpenImage.UseVisualStyleBackColor = false;
            this.m_btnFS_OpenImage.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnFS_OpenImage.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_btnFS_Acquire
            // 
            this.m_btnFS_Acquire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_btnFS_Acquire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnFS_Acquire.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.m_btnFS_Acquire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnFS_Acquire.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnFS_Acquire.ForeColor = System.Drawing.Color.White;
            this.m_btnFS_Acquire.Location = new System.Drawing.Point(537, 7);
            this.m_btnFS_Acquire.Name = "m_btnFS_Acquire";
            this.m_btnFS_Acquire.Size = new System.Drawing.Size(125, 32);
            this.m_btnFS_Acquire.TabIndex = 424;
            this.m_btnFS_Acquire.Text = "采集图像";
            this.m_btnFS_Acquire.UseVisualStyleBackColor = false;
            this.m_btnFS_Acquire.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnFS_Acquire.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_btnFS_Analysis
            // 
            this.m_btnFS_Analysis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_btnFS_Analysis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnFS_Analysis.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.m_btnFS_Analysis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnFS_Analysis.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnFS_Analysis.ForeColor = System.Drawing.Color.White;
            this.m_btnFS_Analysis.Location = new System.Drawing.Point(404, 7);
            this.m_btnFS_Analysis.Name = "m_btnFS_Analysis";
            this.m_btnFS_Analysis.Size = new System.Drawing.Size(125, 32);
            this.m_btnFS_Analysis.TabIndex = 423;
            this.m_btnFS_Analysis.Text = "AI分析";
            this.m_btnFS_Analysis.UseVisualStyleBackColor = false;
            this.m_btnFS_Analysis.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnFS_Analysis.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_btnFS_Captrue
            // 
            this.m_btnFS_Captrue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_btnFS_Captrue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnFS_Captrue.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.m_btnFS_Captrue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnFS_Captrue.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnFS_Captrue.ForeColor = System.Drawing.Color.White;
            this.m_btnFS_Captrue.Location = new System.Drawing.Point(5, 7);
            this.m_btnFS_Captrue.Name = "m_btnFS_Captrue";
            this.m_btnFS_Captrue.Size = new System.Drawing.Size(125, 32);
            this.m_btnFS_Captrue.TabIndex = 422;
            this.m_btnFS_Captrue.Text = "显示实时图像";
            this.m_btnFS_Captrue.UseVisualStyleBackColor = false;
            this.m_btnFS_Captrue.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnFS_Captrue.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_pboImgFullScreen
            // 
            this.m_pboImgFullScreen.BackColor = System.Drawing.Color.Black;
            this.m_pboImgFullScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pboImgFullScreen.Location = new System.Drawing.Point(3, 3);
            this.m_pboImgFullScreen.Name = "m_pboImgFullScreen";
            this.m_pboImgFullScreen.Padding = new System.Windows.Forms.Padding(3);
            this.m_pboImgFullScreen.Size = new System.Drawing.Size(1274, 712);
            this.m_pboImgFullScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_pboImgFullScreen.TabIndex = 2;
            this.m_pboImgFullScreen.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.splitContainer1.Panel1.Controls.Add(this.m_pboImgFullScreen);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.splitContainer1.Panel2.Controls.Add(this.m_lblInfo);
            this.splitContainer1.Panel2.Controls.Add(this.m_btnFS_Track);
            this.splitContainer1.Panel2.Controls.Add(this.m_btnFS_Captrue);
            this.splitContainer1.Panel2.Controls.Add(this.m_btnFS_Acquire);
            this.splitContainer1.Panel2.Controls.Add(this.m_btnFS_Exit);
            this.splitContainer1.Panel2.Controls.Add(this.m_btnFS_Analysis);
            this.splitContainer1.Panel2.Controls.Add(this.m_btnFS_OpenImage);
            this.splitContainer1.Panel2.Controls.Add(this.m_btnFS_OpenVideo);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer1.Panel2MinSize = 40;
            this.splitContainer1.Size = new System.Drawing.Size(1280, 768);
            this.splitContainer1.SplitterDistance = 718;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 5;
            // 
            // m_lblInfo
            // 
            this.m_lblInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_lblInfo.Location = new System.Drawing.Point(944, 3);
            this.m_lblInfo.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblInfo.Name = "m_lblInfo";
            this.m_lblInfo.Size = new System.Drawing.Size(333, 43);
            this.m_lblInfo.TabIndex = 429;
            // 
            // m_btnFS_Track
            // 
            this.m_btnFS_Track.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_btnFS_Track.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnFS_Track.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.m_btnFS_Track.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnFS_Track.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnFS_Track.ForeColor = System.Drawing.Color.White;
            this.m_btnFS_Track.Location = new System.Drawing.Point(803, 7);
            this.m_btnFS_Track.Name = "m_btnFS_Track";
            this.m_btnFS_Track.Size = new System.Drawing.Size(125, 32);
            this.m_btnFS_Track.TabIndex = 428;
            this.m_btnFS_Track.Text = "轨迹跟踪";
            this.m_btnFS_Track.UseVisualStyleBackColor = false;
            this.m_btnFS_Track.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnFS_Track.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // frmFullScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1280, 768);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmFullScreen";
            this.Text = "全屏显示";
            this.Activated += new System.EventHandler(this.frmFullScreen_Activated);
            this.Load += new System.EventHandler(this.frmFullScreen_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFullScreen_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmFullScreen_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.m_pboImgFullScreen)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.PictureBox m_pboImgFullScreen;
        public System.Windows.Forms.Button m_btnFS_Exit;
        public System.Windows.Forms.Button m_btnFS_OpenVideo;
        public System.Windows.Forms.Button m_btnFS_OpenImage;
        public System.Windows.Forms.Button m_btnFS_Acquire;
        public System.Windows.Forms.Button m_btnFS_Analysis;
        public System.Windows.Forms.Button m_btnFS_Captrue;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.Button m_btnFS_Track;
        public System.Windows.Forms.Label m_lblInfo;
    }
}
