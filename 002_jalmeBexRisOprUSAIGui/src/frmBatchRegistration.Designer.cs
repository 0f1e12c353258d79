namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    partial class frmBatchRegistration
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBatchRegistration));
            this.panel_l = new System.Windows.Forms.Panel();
            this.label_BUID = new System.Windows.Forms.Label();
            this.label_ReportID = new System.Windows.Forms.Label();
            this.richTxtBox_Info = new System.Windows.Forms.RichTextBox();
            this.btn_BatchReg = new System.Windows.Forms.Button();
            this.btn_OpenExcel = new System.Windows.Forms.Button();
            this.panel_R = new System.Windows.Forms.Panel();
            this.dgv_roster = new System.Windows.Forms.DataGridView();
            this.colm_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colm_Phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colm_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colm_age = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colm_Registion = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_title = new System.Windows.Forms.Panel();
            this.panel_logo = new System.Windows.Forms.Panel();
            this.label_title = new System.Windows.Forms.Label();
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.panel_tool = new System.Windows.Forms.Panel();
            this.button_max = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.button_min = new System.Windows.Forms.Button();
            this.panel_main = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel_l.SuspendLayout();
            this.panel_R.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_roster)).BeginInit();
            this.panel_title.SuspendLayout();
            this.panel_logo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            this.panel_tool.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_l
            // 
            this.panel_l.Controls.Add(this.progressBar1);
            this.panel_l.Controls.Add(this.label_BUID);
            this.panel_l.Controls.Add(this.label_ReportID);
            this.panel_l.Controls.Add(this.richTxtBox_Info);
            this.panel_l.Controls.Add(this.btn_BatchReg);
            this.panel_l.Controls.Add(this.btn_OpenExcel);
            this.panel_l.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_l.Location = new System.Drawing.Point(8, 12);
            this.panel_l.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel_l.Name = "panel_l";
            this.panel_l.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panel_l.Size = new System.Drawing.Size(135, 510);
            this.panel_l.TabIndex = 0;
            // 
            // label_BUID
            // 
            this.label_BUID.AutoSize = true;
            this.label_BUID.BackColor = System.Drawing.Color.Snow;
            this.label_BUID.Location = new System.Drawing.Point(11, 473);
            this.label_BUID.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_BUID.Name = "label_BUID";
            this.label_BUID.Size = new System.Drawing.Size(41, 12);
            this.label_BUID.TabIndex = 2;
            this.label_BUID.Text = "超声号";
            this.label_BUID.Visible = false;
            // 
            // label_ReportID
            // 
            this.label_ReportID.AutoSize = true;
            this.label_ReportID.BackColor = System.Drawing.Color.Snow;
            this.label_ReportID.Location = new System.Drawing.Point(11, 494);
            this.label_ReportID.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_ReportID.Name = "label_ReportID";
            this.label_ReportID.Size = new System.Drawing.Size(41, 12);
            this.label_ReportID.TabIndex = 2;
            this.label_ReportID.Text = "报告号";
            this.label_ReportID.Visible = false;
            // 
            // richTxtBox_Info
            // 
            this.richTxtBox_Info.BackColor = System.Drawing.Color.Snow;
            this.richTxtBox_Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTxtBox_Info.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTxtBox_Info.Location = new System.Drawing.Point(6, 297);
            this.richTxtBox_Info.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.richTxtBox_Info.Name = "richTxtBox_Info";
            this.richTxtBox_Info.Size = new System.Drawing.Size(123, 144);
            this.richTxtBox_Info.TabIndex = 1;
            this.richTxtBox_Info.Text = "";
            this.richTxtBox_Info.Visible = false;
            // 
            // btn_BatchReg
            // 
            this.btn_BatchReg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.btn_BatchReg.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btn_BatchReg.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btn_BatchReg.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btn_BatchReg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_BatchReg.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_BatchReg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(227)))));
            this.btn_BatchReg.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.register;
            this.btn_BatchReg.Location = new System.Drawing.Point(11, 66);
            this.btn_BatchReg.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btn_BatchReg.Name = "btn_BatchReg";
            this.btn_BatchReg.Padding = new System.Windows.Forms.Padding(11, 0, 0, 0);
            this.btn_BatchReg.Size = new System.Drawing.Size(112, 50);
            this.btn_BatchReg.TabIndex = 0;
            this.btn_BatchReg.Text = "批量登记";
            this.btn_BatchReg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_BatchReg.UseVisualStyleBackColor = false;
            this.btn_BatchReg.Click += new System.EventHandler(this.btn_BatchReg_Click);
            // 
            // btn_OpenExcel
            // 
            this.btn_OpenExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.btn_OpenExcel.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btn_OpenExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btn_OpenExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btn_OpenExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_OpenExcel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_OpenExcel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(227)))));
            this.btn_OpenExcel.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.openexcel;
            this.btn_OpenExcel.Location = new System.Drawing.Point(11, 0);
            this.btn_OpenExcel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btn_OpenExcel.Name = "btn_OpenExcel";
            this.btn_OpenExcel.Padding = new System.Windows.Forms.Padding(11, 0, 0, 0);
            this.btn_OpenExcel.Size = new System.Drawing.Size(112, 50);
            this.btn_OpenExcel.TabIndex = 0;
            this.btn_OpenExcel.Text = "打开名单";
            this.btn_OpenExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_OpenExcel.UseVisualStyleBackColor = false;
            this.btn_OpenExcel.Click += new System.EventHandler(this.btn_OpenExcel_Click);
            // 
            // panel_R
            // 
            this.panel_R.Controls.Add(this.dgv_roster);
            this.panel_R.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_R.Location = new System.Drawing.Point(143, 12);
            this.panel_R.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel_R.Name = "panel_R";
            this.panel_R.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panel_R.Size = new System.Drawing.Size(819, 510);
            this.panel_R.TabIndex = 0;
            // 
            // dgv_roster
            // 
            this.dgv_roster.AllowUserToAddRows = false;
            this.dgv_roster.AllowUserToDeleteRows = false;
            this.dgv_roster.AllowUserToResizeColumns = false;
            this.dgv_roster.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.dgv_roster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_roster.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dgv_roster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_roster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_roster.ColumnHeadersHeight = 40;
            this.dgv_roster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_roster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colm_Name,
            this.colm_Phone,
            this.colm_ID,
            this.colm_age,
            this.colm_Registion,
            this.colm});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 10F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_roster.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_roster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_roster.EnableHeadersVisualStyles = false;
            this.dgv_roster.GridColor = System.Drawing.SystemColors.Control;
            this.dgv_roster.Location = new System.Drawing.Point(8, 0);
            this.dgv_roster.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.dgv_roster.MultiSelect = false;
            this.dgv_roster.Name = "dgv_roster";
            this.dgv_roster.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 10F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_roster.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_roster.RowHeadersWidth = 50;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 10F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.DarkSlateGray;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.DarkSlateGray;
            this.dgv_roster.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgv_roster.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dgv_roster.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.dgv_roster.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgv_roster.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkSlateGray;
            this.dgv_roster.RowTemplate.Height = 50;
            this.dgv_roster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_roster.Size = new System.Drawing.Size(811, 510);
            this.dgv_roster.TabIndex = 0;
            this.dgv_roster.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_roster_CellClick);
            this.dgv_roster.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgv_roster_RowStateChanged);
            this.dgv_roster.Click += new System.EventHandler(this.dgv_roster_Click);
            // 
            // colm_Name
            // 
            this.colm_Name.HeaderText = "姓名";
            this.colm_Name.Name = "colm_Name";
            this.colm_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colm_Phone
            // 
            this.colm_Phone.HeaderText = "电话";
            this.colm_Phone.Name = "colm_Phone";
            this.colm_Phone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colm_Phone.Width = 150;
            // 
            // colm_ID
            // 
            this.colm_ID.HeaderText = "身份证号";
            this.colm_ID.Name = "colm_ID";
            this.colm_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colm_ID.Width = 250;
            // 
            // colm_age
            // 
            this.colm_age.HeaderText = "年龄";
            this.colm_age.Name = "colm_age";
            this.colm_age.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colm_Registion
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.colm_Registion.DefaultCellStyle = dataGridViewCellStyle6;
            this.colm_Registion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colm_Registion.HeaderText = "登记";
            this.colm_Registion.Name = "colm_Registion";
            this.colm_Registion.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colm_Registion.Text = "登记";
            // 
            // colm
            // 
            this.colm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colm.HeaderText = " ";
            this.colm.Name = "colm";
            // 
            // panel_title
            // 
            this.panel_title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_title.Controls.Add(this.panel_logo);
            this.panel_title.Controls.Add(this.panel_tool);
            this.panel_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_title.Location = new System.Drawing.Point(0, 0);
            this.panel_title.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel_title.Name = "panel_title";
            this.panel_title.Size = new System.Drawing.Size(970, 40);
            this.panel_title.TabIndex = 1;
            this.panel_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_title_MouseDown);
            // 
            // panel_logo
            // 
            this.panel_logo.Controls.Add(this.label_title);
            this.panel_logo.Controls.Add(this.pictureBox_logo);
            this.panel_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_logo.Location = new System.Drawing.Point(0, 0);
            this.panel_logo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel_logo.Name = "panel_logo";
            this.panel_logo.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panel_logo.Size = new System.Drawing.Size(225, 38);
            this.panel_logo.TabIndex = 1;
            // 
            // label_title
            // 
            this.label_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_title.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Location = new System.Drawing.Point(41, 0);
            this.label_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_title.Name = "label_title";
            this.label_title.Padding = new System.Windows.Forms.Padding(11, 10, 0, 0);
            this.label_title.Size = new System.Drawing.Size(188, 38);
            this.label_title.TabIndex = 1;
            this.label_title.Text = "Excel 表导入名单并注册";
            // 
            // pictureBox_logo
            // 
            this.pictureBox_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox_logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_logo.Image")));
            this.pictureBox_logo.Location = new System.Drawing.Point(8, 0);
            this.pictureBox_logo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pictureBox_logo.Name = "pictureBox_logo";
            this.pictureBox_logo.Size = new System.Drawing.Size(33, 38);
            this.pictureBox_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_logo.TabIndex = 0;
            this.pictureBox_logo.TabStop = false;
            // 
            // panel_tool
            // 
            this.panel_tool.Controls.Add(this.button_max);
            this.panel_tool.Controls.Add(this.button_close);
            this.panel_tool.Controls.Add(this.button_min);
            this.panel_tool.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_tool.Location = new System.Drawing.Point(854, 0);
            this.panel_tool.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel_tool.Name = "panel_tool";
            this.panel_tool.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.panel_tool.Size = new System.Drawing.Size(114, 38);
            this.panel_tool.TabIndex = 0;
            // 
            // button_max
            // 
            this.button_max.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_max.FlatAppearance.BorderSize = 0;
            this.button_max.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.button_max.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.button_max.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_max.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.zoommax;
            this.button_max.Location = new System.Drawing.Point(38, 0);
            this.button_max.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button_max.Name = "button_max";
            this.button_max.Size = new System.Drawing.Size(36, 38);
            this.button_max.TabIndex = 0;
            this.button_max.UseVisualStyleBackColor = true;
            this.button_max.Click += new System.EventHandler(this.button_max_Click);
            this.button_max.MouseEnter += new System.EventHandler(this.m_btn_MouseEnter);
            this.button_max.MouseLeave += new System.EventHandler(this.m_btn_MouseLeave);
            // 
            // button_close
            // 
            this.button_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(17)))), ((int)(((byte)(35)))));
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(17)))), ((int)(((byte)(35)))));
            this.button_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_close.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.close;
            this.button_close.Location = new System.Drawing.Point(74, 0);
            this.button_close.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(38, 38);
            this.button_close.TabIndex = 0;
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // button_min
            // 
            this.button_min.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_min.FlatAppearance.BorderSize = 0;
            this.button_min.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.button_min.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.button_min.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_min.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.zooout;
            this.button_min.Location = new System.Drawing.Point(0, 0);
            this.button_min.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button_min.Name = "button_min";
            this.button_min.Size = new System.Drawing.Size(38, 38);
            this.button_min.TabIndex = 0;
            this.button_min.UseVisualStyleBackColor = true;
            this.button_min.Click += new System.EventHandler(this.button_min_Click);
            this.button_min.MouseEnter += new System.EventHandler(this.m_btn_MouseEnter);
            this.button_min.MouseLeave += new System.EventHandler(this.m_btn_MouseLeave);
            // 
            // panel_main
            // 
            this.panel_main.Controls.Add(this.panel_R);
            this.panel_main.Controls.Add(this.panel_l);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.Location = new System.Drawing.Point(0, 40);
            this.panel_main.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel_main.Name = "panel_main";
            this.panel_main.Padding = new System.Windows.Forms.Padding(8, 12, 8, 8);
            this.panel_main.Size = new System.Drawing.Size(970, 530);
            this.panel_main.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(11, 121);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(112, 14);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Visible = false;
            // 
            // frmBatchRegistration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.ClientSize = new System.Drawing.Size(970, 570);
            this.Controls.Add(this.panel_main);
            this.Controls.Add(this.panel_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "frmBatchRegistration";
            this.Text = "Excel表导入名单并注册";
            this.panel_l.ResumeLayout(false);
            this.panel_l.PerformLayout();
            this.panel_R.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_roster)).EndInit();
            this.panel_title.ResumeLayout(false);
            this.panel_logo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            this.panel_tool.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_l;
        private System.Windows.Forms.Panel panel_R;
        private System.Windows.Forms.DataGridView dgv_roster;
        private System.Windows.Forms.Button btn_OpenExcel;
        private System.Windows.Forms.Button btn_BatchReg;
        private System.Windows.Forms.RichTextBox richTxtBox_Info;
        private System.Windows.Forms.Label label_ReportID;
        private System.Windows.Forms.Label label_BUID;
        private System.Windows.Forms.Panel panel_title;
        private System.Windows.Forms.Panel panel_main;
        private System.Windows.Forms.Panel panel_tool;
        private System.Windows.Forms.Button button_min;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.Button button_max;
        private System.Windows.Forms.Panel panel_logo;
        private System.Windows.Forms.PictureBox pictureBox_logo;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.DataGridViewTextBoxColumn colm_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colm_Phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colm_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colm_age;
        private System.Windows.Forms.DataGridViewButtonColumn colm_Registion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colm;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
