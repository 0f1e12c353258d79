namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    partial class frmImageInfoViewer
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTools = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_Info = new System.Windows.Forms.Label();
            this.label_ImageUID = new System.Windows.Forms.Label();
            this.dataGridView_ImageInfo = new System.Windows.Forms.DataGridView();
            this.colum_ImageUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.panelTools.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ImageInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTools
            // 
            this.panelTools.Controls.Add(this.panel1);
            this.panelTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTools.Location = new System.Drawing.Point(800, 0);
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(431, 639);
            this.panelTools.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_Info);
            this.panel1.Controls.Add(this.label_ImageUID);
            this.panel1.Controls.Add(this.dataGridView_ImageInfo);
            this.panel1.Controls.Add(this.btn_Cancel);
            this.panel1.Controls.Add(this.btn_Confirm);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(431, 639);
            this.panel1.TabIndex = 1;
            // 
            // label_Info
            // 
            this.label_Info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Info.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Info.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label_Info.ForeColor = System.Drawing.Color.Aqua;
            this.label_Info.Location = new System.Drawing.Point(0, 455);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(431, 72);
            this.label_Info.TabIndex = 3;
            this.label_Info.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_ImageUID
            // 
            this.label_ImageUID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_ImageUID.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_ImageUID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label_ImageUID.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ImageUID.ForeColor = System.Drawing.Color.Aqua;
            this.label_ImageUID.Location = new System.Drawing.Point(0, 408);
            this.label_ImageUID.Name = "label_ImageUID";
            this.label_ImageUID.Size = new System.Drawing.Size(431, 47);
            this.label_ImageUID.TabIndex = 3;
            this.label_ImageUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridView_ImageInfo
            // 
            this.dataGridView_ImageInfo.AllowUserToAddRows = false;
            this.dataGridView_ImageInfo.AllowUserToDeleteRows = false;
            this.dataGridView_ImageInfo.AllowUserToResizeColumns = false;
            this.dataGridView_ImageInfo.AllowUserToResizeRows = false;
            this.dataGridView_ImageInfo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.dataGridView_ImageInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_ImageInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colum_ImageUID});
            this.dataGridView_ImageInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView_ImageInfo.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_ImageInfo.MultiSelect = false;
            this.dataGridView_ImageInfo.Name = "dataGridView_ImageInfo";
            this.dataGridView_ImageInfo.ReadOnly = true;
            this.dataGridView_ImageInfo.RowHeadersWidth = 60;
            this.dataGridView_ImageInfo.RowTemplate.Height = 27;
            this.dataGridView_ImageInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_ImageInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_ImageInfo.Size = new System.Drawing.Size(431, 408);
            this.dataGridView_ImageInfo.TabIndex = 4;
            this.dataGridView_ImageInfo.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGridView_ImageInfo_RowStateChanged);
            this.dataGridView_ImageInfo.Click += new System.EventHandler(this.dataGridView_ImageInfo_Click);
            // 
            // colum_ImageUID
            // 
            this.colum_ImageUID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colum_ImageUID.HeaderText = "ImageUID";
            this.colum_ImageUID.Name = "colum_ImageUID";
            this.colum_ImageUID.ReadOnly = true;
            this.colum_ImageUID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Cancel.ForeColor = System.Drawing.Color.Red;
            this.btn_Cancel.Location = new System.Drawing.Point(217, 553);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(135, 60);
            this.btn_Cancel.TabIndex = 0;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Confirm.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btn_Confirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Confirm.ForeColor = System.Drawing.Color.Red;
            this.btn_Confirm.Location = new System.Drawing.Point(73, 553);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(135, 60);
            this.btn_Confirm.TabIndex = 0;
            this.btn_Confirm.Text = "确认";
            this.btn_Confirm.UseVisualStyleBackColor = true;
            this.btn_Confirm.Click += new System.EventHandler(this.btn_Confirm_Click);
            // 
            // picBox
            // 
            this.picBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.picBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.picBox.Location = new System.Drawing.Point(0, 0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(800, 639);
            this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBox.TabIndex = 1;
            this.picBox.TabStop = false;
            // 
            // frmImageInfoViewer
            // 
            this.AcceptButton = this.btn_Confirm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(1231, 639);
            this.Controls.Add(this.panelTools);
            this.Controls.Add(this.picBox);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "frmImageInfoViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报告图浏览器";
            this.Load += new System.EventHandler(this.frmImageManager_Load);
            this.panelTools.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ImageInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTools;
        private System.Windows.Forms.PictureBox picBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_ImageUID;
        private System.Windows.Forms.DataGridView dataGridView_ImageInfo;
        private System.Windows.Forms.Label label_Info;
        private System.Windows.Forms.Button btn_Confirm;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colum_ImageUID;
    }
}
