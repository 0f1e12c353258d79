using System.Windows.Forms;
using System.Drawing;
namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    partial class frmImageViewer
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
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button btn_NextImage;
        private System.Windows.Forms.Button btn_PreImage;
        private System.Windows.Forms.Panel panel_up;
        private System.Windows.Forms.Button btn_Play;
        private System.Windows.Forms.Button btn_Stop;
        private System.Windows.Forms.Panel panel_Title;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Label label_Logo;
        private System.Windows.Forms.Label label_Title;
        private void InitializeComponent()
        {
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.btn_NextImage = new System.Windows.Forms.Button();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.btn_PreImage = new System.Windows.Forms.Button();
            this.btn_Play = new System.Windows.Forms.Button();
            this.panel_up = new System.Windows.Forms.Panel();
            this.panel_Title = new System.Windows.Forms.Panel();
            this.label_Title = new System.Windows.Forms.Label();
            this.label_Logo = new System.Windows.Forms.Label();
            this.btn_Close = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel_Bottom.SuspendLayout();
            this.panel_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.btn_NextImage);
            this.panel_Bottom.Controls.Add(this.btn_Stop);
            this.panel_Bottom.Controls.Add(this.btn_PreImage);
            this.panel_Bottom.Controls.Add(this.btn_Play);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 708);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(1280, 60);
            this.panel_Bottom.TabIndex = 2;
            // 
            // btn_NextImage
            // 
            this.btn_NextImage.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.btn_NextImage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(82, 82, 82);
            this.btn_NextImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_NextImage.Image = global::jalmeBex.Ris.Base.Utility_AI.Gui.Properties.Resources.NextImage;
            this.btn_NextImage.Location = new System.Drawing.Point(495, 15);
            this.btn_NextImage.Name = "btn_NextImage";
            this.btn_NextImage.Size = new System.Drawing.Size(70, 34);
            this.btn_NextImage.TabIndex = 0;
            this.btn_NextImage.UseVisualStyleBackColor = false;
            this.btn_NextImage.Click += new System.EventHandler(this.btn_NextImage_Click);
            this.btn_NextImage.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_NextImage.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btn_Stop
            // 
            this.btn_Stop.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.btn_Stop.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(82, 82, 82);
            this.btn_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Stop.Image = global::jalmeBex.Ris.Base.Utility_AI.Gui.Properties.Resources.Stop;
            this.btn_Stop.Location = new System.Drawing.Point(315, 15);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(70, 34);
            this.btn_Stop.TabIndex = 0;
            this.btn_Stop.UseVisualStyleBackColor = false;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            this.btn_Stop.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_Stop.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btn_PreImage
            // 
            this.btn_PreImage.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.btn_PreImage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(82, 82, 82);
            this.btn_PreImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PreImage.Image = global::jalmeBex.Ris.Base.Utility_AI.Gui.Properties.Resources.PreImage;
            this.btn_PreImage.Location = new System.Drawing.Point(405, 15);
            this.btn_PreImage.Name = "btn_PreImage";
            this.btn_PreImage.Size = new System.Drawing.Size(70, 34);
            this.btn_PreImage.TabIndex = 0;
            this.btn_PreImage.UseVisualStyleBackColor = false;
            this.btn_PreImage.Click += new System.EventHandler(this.btn_PreImage_Click);
            this.btn_PreImage.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_PreImage.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btn_Play
            // 
            this.btn_Play.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.btn_Play.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(82, 82, 82);
            this.btn_Play.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Play.Image = global::jalmeBex.Ris.Base.Utility_AI.Gui.Properties.Resources.Play;
            this.btn_Play.Location = new System.Drawing.Point(225, 15);
            this.btn_Play.Name = "btn_Play";
            this.btn_Play.Size = new System.Drawing.Size(70, 34);
            this.btn_Play.TabIndex = 0;
            this.btn_Play.UseVisualStyleBackColor = false;
            this.btn_Play.Click += new System.EventHandler(this.btn_Play_Click);
            this.btn_Play.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_Play.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // panel_up
            // 
            this.panel_up.AutoScroll = true;
            this.panel_up.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_up.Location = new System.Drawing.Point(0, 50);
            this.panel_up.Name = "panel_up";
            this.panel_up.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.panel_up.Size = new System.Drawing.Size(1280, 70);
            this.panel_up.TabIndex = 3;
            // 
            // panel_Title
            // 
            this.panel_Title.AutoScroll = true;
            this.panel_Title.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.panel_Title.Controls.Add(this.label_Title);
            this.panel_Title.Controls.Add(this.label_Logo);
            this.panel_Title.Controls.Add(this.btn_Close);
            this.panel_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Title.Location = new System.Drawing.Point(0, 0);
            this.panel_Title.Name = "panel_Title";
            this.panel_Title.Padding = new System.Windows.Forms.Padding(2);
            this.panel_Title.Size = new System.Drawing.Size(1280, 50);
            this.panel_Title.TabIndex = 3;
            this.panel_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_Title_MouseDown);
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_Title.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(48, 2);
            this.label_Title.Name = "label_Title";
            this.label_Title.Padding = new System.Windows.Forms.Padding(5, 8, 0, 0);
            this.label_Title.Size = new System.Drawing.Size(196, 33);
            this.label_Title.TabIndex = 2;
            this.label_Title.Text = "小济医生-图片浏览器";
            // 
            // label_Logo
            // 
            this.label_Logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_Logo.Image = global::jalmeBex.Ris.Base.Utility_AI.Gui.Properties.Resources.logo32;
            this.label_Logo.Location = new System.Drawing.Point(2, 2);
            this.label_Logo.Name = "label_Logo";
            this.label_Logo.Size = new System.Drawing.Size(46, 46);
            this.label_Logo.TabIndex = 2;
            // 
            // btn_Close
            // 
            this.btn_Close.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.btn_Close.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_Close.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.btn_Close.FlatAppearance.BorderSize = 0;
            this.btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Close.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Close.ForeColor = System.Drawing.Color.White;
            this.btn_Close.Location = new System.Drawing.Point(1228, 2);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(50, 46);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "×";
            this.btn_Close.UseVisualStyleBackColor = false;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            this.btn_Close.MouseEnter += new System.EventHandler(this.btn_Close_MouseEnter);
            this.btn_Close.MouseLeave += new System.EventHandler(this.btn_Close_MouseLeave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 120);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1280, 588);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // frmImageViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.ClientSize = new System.Drawing.Size(1280, 768);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel_up);
            this.Controls.Add(this.panel_Title);
            this.Controls.Add(this.panel_Bottom);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmImageViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图片浏览器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImageViewer_FormClosing);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
