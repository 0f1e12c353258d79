namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    partial class ctlReportManager_AI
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.panel_Cond = new System.Windows.Forms.Panel();
            this.m_cboAudited = new System.Windows.Forms.CheckBox();
            this.m_cboCommited = new System.Windows.Forms.CheckBox();
            this.m_cboSaved = new System.Windows.Forms.CheckBox();
            this.txtBox_otherID = new System.Windows.Forms.TextBox();
            this.btn_Export = new jalmeBex.Base.Control.UCButtonEx();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_GenerateReport = new jalmeBex.Base.Control.UCButtonEx();
            this.btn_Find = new jalmeBex.Base.Control.UCButtonEx();
            this.dtpEndDateCheck = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpBeginDateCheck = new System.Windows.Forms.DateTimePicker();
            this.dtpBeginDate = new System.Windows.Forms.DateTimePicker();
            this.txtBox_patientname = new System.Windows.Forms.TextBox();
            this.ckb_ckeckDate = new System.Windows.Forms.CheckBox();
            this.txtBox_reportID = new System.Windows.Forms.TextBox();
            this.ckb_applayDate = new System.Windows.Forms.CheckBox();
            this.txtBox_PhoneNumber = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkFilter_BIRADS6 = new System.Windows.Forms.CheckBox();
            this.chkFilter_BIRADS5 = new System.Windows.Forms.CheckBox();
            this.chkFilter_BIRADS4 = new System.Windows.Forms.CheckBox();
            this.chkFilter_BIRADS3 = new System.Windows.Forms.CheckBox();
            this.chkFilter_BIRADS2 = new System.Windows.Forms.CheckBox();
            this.chkFilter_BIRADS1 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkFilter_M = new System.Windows.Forms.CheckBox();
            this.chkFilter_AI = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkFilter_Right = new System.Windows.Forms.CheckBox();
            this.chkFilter_Left = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listView_AIRecord = new System.Windows.Forms.ListView();
            this.colm_No = new System.Windows.Forms.ColumnHeader();
            this.colm_OtherID = new System.Windows.Forms.ColumnHeader();
            this.colm_ReportID = new System.Windows.Forms.ColumnHeader();
            this.colm_PatientID = new System.Windows.Forms.ColumnHeader();
            this.colm_Name = new System.Windows.Forms.ColumnHeader();
            this.colm_Phone = new System.Windows.Forms.ColumnHeader();
            this.colm_Age = new System.Windows.Forms.ColumnHeader();
            this.colm_CheckDate = new System.Windows.Forms.ColumnHeader();
            this.colm_LBIRADS = new System.Windows.Forms.ColumnHeader();
            this.colm_RBIRADS = new System.Windows.Forms.ColumnHeader();
            this.colm_LBIRADSAI = new System.Windows.Forms.ColumnHeader();
            this.colm_RBIRADSAI = new System.Windows.Forms.ColumnHeader();
            this.colm_LBIRADSM = new System.Windows.Forms.ColumnHeader();
            this.colm_RBIRADSM = new System.Windows.Forms.ColumnHeader();
            this.colm_ImageNum = new System.Windows.Forms.ColumnHeader();
            this.colm_LesionNum = new System.Windows.Forms.ColumnHeader();
            this.colm_Lesions = new System.Windows.Forms.ColumnHeader();
            this.colm_Audit = new System.Windows.Forms.ColumnHeader();
            this.colm_Saw = new System.Windows.Forms.ColumnHeader();
            this.colm_Ts = new System.Windows.Forms.ColumnHeader();
            this.panel_Cond.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Cond
            // 
            this.panel_Cond.AutoScroll = true;
            this.panel_Cond.Controls.Add(this.m_cboAudited);
            this.panel_Cond.Controls.Add(this.m_cboCommited);
            this.panel_Cond.Controls.Add(this.m_cboSaved);
            this.panel_Cond.Controls.Add(this.txtBox_otherID);
            this.panel_Cond.Controls.Add(this.btn_Export);
            this.panel_Cond.Controls.Add(this.label6);
            this.panel_Cond.Controls.Add(this.label5);
            this.panel_Cond.Controls.Add(this.label7);
            this.panel_Cond.Controls.Add(this.label4);
            this.panel_Cond.Controls.Add(this.label3);
            this.panel_Cond.Controls.Add(this.btn_GenerateReport);
            this.panel_Cond.Controls.Add(this.btn_Find);
            this.panel_Cond.Controls.Add(this.dtpEndDateCheck);
            this.panel_Cond.Controls.Add(this.dtpEndDate);
            this.panel_Cond.Controls.Add(this.label2);
            this.panel_Cond.Controls.Add(this.label1);
            this.panel_Cond.Controls.Add(this.dtpBeginDateCheck);
            this.panel_Cond.Controls.Add(this.dtpBeginDate);
            this.panel_Cond.Controls.Add(this.txtBox_patientname);
            this.panel_Cond.Controls.Add(this.ckb_ckeckDate);
            this.panel_Cond.Controls.Add(this.txtBox_reportID);
            this.panel_Cond.Controls.Add(this.ckb_applayDate);
            this.panel_Cond.Controls.Add(this.txtBox_PhoneNumber);
            this.panel_Cond.Controls.Add(this.groupBox2);
            this.panel_Cond.Controls.Add(this.groupBox3);
            this.panel_Cond.Controls.Add(this.groupBox1);
            this.panel_Cond.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Cond.Location = new System.Drawing.Point(0, 0);
            this.panel_Cond.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_Cond.Name = "panel_Cond";
            this.panel_Cond.Size = new System.Drawing.Size(1400, 110);
            this.panel_Cond.TabIndex = 0;
            // 
            // m_cboAudited
            // 
            this.m_cboAudited.AutoSize = true;
            this.m_cboAudited.Checked = true;
            this.m_cboAudited.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cboAudited.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboAudited.Location = new System.Drawing.Point(951, 2);
            this.m_cboAudited.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_cboAudited.Name = "m_cboAudited";
            this.m_cboAudited.Size = new System.Drawing.Size(70, 24);
            this.m_cboAudited.TabIndex = 149;
            this.m_cboAudited.Text = "已审核";
            // 
            // m_cboCommited
            // 
            this.m_cboCommited.AutoSize = true;
            this.m_cboCommited.Checked = true;
            this.m_cboCommited.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cboCommited.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboCommited.Location = new System.Drawing.Point(877, 2);
            this.m_cboCommited.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_cboCommited.Name = "m_cboCommited";
            this.m_cboCommited.Size = new System.Drawing.Size(70, 24);
            this.m_cboCommited.TabIndex = 148;
            this.m_cboCommited.Text = "已提交";
            // 
            // m_cboSaved
            // 
            this.m_cboSaved.AutoSize = true;
            this.m_cboSaved.Checked = true;
            this.m_cboSaved.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cboSaved.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboSaved.Location = new System.Drawing.Point(803, 2);
            this.m_cboSaved.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_cboSaved.Name = "m_cboSaved";
            this.m_cboSaved.Size = new System.Drawing.Size(70, 24);
            this.m_cboSaved.TabIndex = 147;
            this.m_cboSaved.Text = "已保存";
            // 
            // txtBox_otherID
            // 
            this.txtBox_otherID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox_otherID.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBox_otherID.Location = new System.Drawing.Point(96, 35);
            this.txtBox_otherID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBox_otherID.Name = "txtBox_otherID";
            this.txtBox_otherID.Size = new System.Drawing.Size(115, 25);
            this.txtBox_otherID.TabIndex = 1;
            // 
            // btn_Export
            // 
            this.btn_Export.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btn_Export.ButtonStyle = default(jalmeBex.Base.Control.UCButtonEx.ButtonStyleMenu);
            this.btn_Export.ConerRadius = 8;
            this.btn_Export.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(129)))), ((int)(((byte)(219)))));
            this.btn_Export.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_Export.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Export.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Export.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(90)))), ((int)(((byte)(118)))));
            this.btn_Export.ImageNameDefalut = "";
            this.btn_Export.ImageNameMouseMove = "";
            this.btn_Export.IsRadius = true;
            this.btn_Export.IsShowRect = true;
            this.btn_Export.Location = new System.Drawing.Point(916, 32);
            this.btn_Export.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_Export.MouthMoveColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_Export.Name = "btn_Export";
            this.btn_Export.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_Export.RectWidth = 1;
            this.btn_Export.Size = new System.Drawing.Size(90, 31);
            this.btn_Export.TabIndex = 11;
            this.btn_Export.Text = "导 出";
            this.btn_Export.UseVisualStyleBackColor = true;
            this.btn_Export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(235, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 19);
            this.label6.TabIndex = 14;
            this.label6.Text = "报告ID";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 19);
            this.label5.TabIndex = 14;
            this.label5.Text = "超声号";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(248, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 19);
            this.label7.TabIndex = 14;
            this.label7.Text = "姓名";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 19);
            this.label4.TabIndex = 14;
            this.label4.Text = "手机号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 19);
            this.label3.TabIndex = 14;
            this.label3.Text = "查询结果筛选";
            // 
            // btn_GenerateReport
            // 
            this.btn_GenerateReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btn_GenerateReport.ButtonStyle = default(jalmeBex.Base.Control.UCButtonEx.ButtonStyleMenu);
            this.btn_GenerateReport.ConerRadius = 8;
            this.btn_GenerateReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(129)))), ((int)(((byte)(219)))));
            this.btn_GenerateReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_GenerateReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_GenerateReport.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_GenerateReport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(90)))), ((int)(((byte)(118)))));
            this.btn_GenerateReport.ImageNameDefalut = "";
            this.btn_GenerateReport.ImageNameMouseMove = "";
            this.btn_GenerateReport.IsRadius = true;
            this.btn_GenerateReport.IsShowRect = true;
            this.btn_GenerateReport.Location = new System.Drawing.Point(1015, 32);
            this.btn_GenerateReport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_GenerateReport.MouthMoveColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_GenerateReport.Name = "btn_GenerateReport";
            this.btn_GenerateReport.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_GenerateReport.RectWidth = 1;
            this.btn_GenerateReport.Size = new System.Drawing.Size(90, 31);
            this.btn_GenerateReport.TabIndex = 11;
            this.btn_GenerateReport.Text = "保存报告";
            this.btn_GenerateReport.UseVisualStyleBackColor = true;
            this.btn_GenerateReport.Visible = false;
            this.btn_GenerateReport.Click += new System.EventHandler(this.btn_GenerateReport_Click);
            // 
            // btn_Find
            // 
            this.btn_Find.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btn_Find.ButtonStyle = default(jalmeBex.Base.Control.UCButtonEx.ButtonStyleMenu);
            this.btn_Find.ConerRadius = 8;
            this.btn_Find.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(129)))), ((int)(((byte)(219)))));
            this.btn_Find.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_Find.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Find.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Find.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(90)))), ((int)(((byte)(118)))));
            this.btn_Find.ImageNameDefalut = "";
            this.btn_Find.ImageNameMouseMove = "";
            this.btn_Find.IsRadius = true;
            this.btn_Find.IsShowRect = true;
            this.btn_Find.Location = new System.Drawing.Point(817, 32);
            this.btn_Find.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_Find.MouthMoveColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_Find.Name = "btn_Find";
            this.btn_Find.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_Find.RectWidth = 1;
            this.btn_Find.Size = new System.Drawing.Size(90, 31);
            this.btn_Find.TabIndex = 11;
            this.btn_Find.Text = "统 计";
            this.btn_Find.UseVisualStyleBackColor = true;
            this.btn_Find.Click += new System.EventHandler(this.btn_Find_Click);
            // 
            // dtpEndDateCheck
            // 
            this.dtpEndDateCheck.CustomFormat = "yyyy年MM月dd日";
            this.dtpEndDateCheck.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpEndDateCheck.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDateCheck.Location = new System.Drawing.Point(657, 38);
            this.dtpEndDateCheck.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.dtpEndDateCheck.Name = "dtpEndDateCheck";
            this.dtpEndDateCheck.Size = new System.Drawing.Size(128, 25);
            this.dtpEndDateCheck.TabIndex = 10;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(657, 4);
            this.dtpEndDate.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(128, 25);
            this.dtpEndDate.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(633, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 19);
            this.label2.TabIndex = 9;
            this.label2.Text = "到";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(633, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 19);
            this.label1.TabIndex = 9;
            this.label1.Text = "到";
            // 
            // dtpBeginDateCheck
            // 
            this.dtpBeginDateCheck.CustomFormat = "yyyy年MM月dd日";
            this.dtpBeginDateCheck.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpBeginDateCheck.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBeginDateCheck.Location = new System.Drawing.Point(503, 38);
            this.dtpBeginDateCheck.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.dtpBeginDateCheck.Name = "dtpBeginDateCheck";
            this.dtpBeginDateCheck.Size = new System.Drawing.Size(128, 25);
            this.dtpBeginDateCheck.TabIndex = 8;
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpBeginDate.Enabled = false;
            this.dtpBeginDate.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBeginDate.Location = new System.Drawing.Point(503, 4);
            this.dtpBeginDate.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new System.Drawing.Size(128, 25);
            this.dtpBeginDate.TabIndex = 8;
            // 
            // txtBox_patientname
            // 
            this.txtBox_patientname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox_patientname.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBox_patientname.Location = new System.Drawing.Point(289, 3);
            this.txtBox_patientname.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBox_patientname.Name = "txtBox_patientname";
            this.txtBox_patientname.Size = new System.Drawing.Size(115, 25);
            this.txtBox_patientname.TabIndex = 1;
            // 
            // ckb_ckeckDate
            // 
            this.ckb_ckeckDate.AutoSize = true;
            this.ckb_ckeckDate.Checked = true;
            this.ckb_ckeckDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb_ckeckDate.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckb_ckeckDate.Location = new System.Drawing.Point(426, 39);
            this.ckb_ckeckDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckb_ckeckDate.Name = "ckb_ckeckDate";
            this.ckb_ckeckDate.Size = new System.Drawing.Size(80, 23);
            this.ckb_ckeckDate.TabIndex = 0;
            this.ckb_ckeckDate.Text = "检查时间";
            this.ckb_ckeckDate.UseVisualStyleBackColor = true;
            this.ckb_ckeckDate.CheckedChanged += new System.EventHandler(this.ckb_CheckedChanged);
            // 
            // txtBox_reportID
            // 
            this.txtBox_reportID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox_reportID.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBox_reportID.Location = new System.Drawing.Point(289, 35);
            this.txtBox_reportID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBox_reportID.Name = "txtBox_reportID";
            this.txtBox_reportID.Size = new System.Drawing.Size(115, 25);
            this.txtBox_reportID.TabIndex = 1;
            // 
            // ckb_applayDate
            // 
            this.ckb_applayDate.AutoSize = true;
            this.ckb_applayDate.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckb_applayDate.Location = new System.Drawing.Point(426, 5);
            this.ckb_applayDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckb_applayDate.Name = "ckb_applayDate";
            this.ckb_applayDate.Size = new System.Drawing.Size(80, 23);
            this.ckb_applayDate.TabIndex = 0;
            this.ckb_applayDate.Text = "申请时间";
            this.ckb_applayDate.UseVisualStyleBackColor = true;
            this.ckb_applayDate.CheckedChanged += new System.EventHandler(this.ckb_CheckedChanged);
            // 
            // txtBox_PhoneNumber
            // 
            this.txtBox_PhoneNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox_PhoneNumber.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBox_PhoneNumber.Location = new System.Drawing.Point(96, 3);
            this.txtBox_PhoneNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBox_PhoneNumber.Name = "txtBox_PhoneNumber";
            this.txtBox_PhoneNumber.Size = new System.Drawing.Size(115, 25);
            this.txtBox_PhoneNumber.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkFilter_BIRADS6);
            this.groupBox2.Controls.Add(this.chkFilter_BIRADS5);
            this.groupBox2.Controls.Add(this.chkFilter_BIRADS4);
            this.groupBox2.Controls.Add(this.chkFilter_BIRADS3);
            this.groupBox2.Controls.Add(this.chkFilter_BIRADS2);
            this.groupBox2.Controls.Add(this.chkFilter_BIRADS1);
            this.groupBox2.Location = new System.Drawing.Point(375, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(572, 47);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            // 
            // chkFilter_BIRADS6
            // 
            this.chkFilter_BIRADS6.AutoSize = true;
            this.chkFilter_BIRADS6.Checked = true;
            this.chkFilter_BIRADS6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_BIRADS6.Location = new System.Drawing.Point(472, 16);
            this.chkFilter_BIRADS6.Name = "chkFilter_BIRADS6";
            this.chkFilter_BIRADS6.Size = new System.Drawing.Size(93, 23);
            this.chkFilter_BIRADS6.TabIndex = 0;
            this.chkFilter_BIRADS6.Text = "BI-RADS 6";
            this.chkFilter_BIRADS6.UseVisualStyleBackColor = true;
            this.chkFilter_BIRADS6.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // chkFilter_BIRADS5
            // 
            this.chkFilter_BIRADS5.AutoSize = true;
            this.chkFilter_BIRADS5.Checked = true;
            this.chkFilter_BIRADS5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_BIRADS5.Location = new System.Drawing.Point(379, 16);
            this.chkFilter_BIRADS5.Name = "chkFilter_BIRADS5";
            this.chkFilter_BIRADS5.Size = new System.Drawing.Size(93, 23);
            this.chkFilter_BIRADS5.TabIndex = 0;
            this.chkFilter_BIRADS5.Text = "BI-RADS 5";
            this.chkFilter_BIRADS5.UseVisualStyleBackColor = true;
            this.chkFilter_BIRADS5.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // chkFilter_BIRADS4
            // 
            this.chkFilter_BIRADS4.AutoSize = true;
            this.chkFilter_BIRADS4.Checked = true;
            this.chkFilter_BIRADS4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_BIRADS4.Location = new System.Drawing.Point(286, 16);
            this.chkFilter_BIRADS4.Name = "chkFilter_BIRADS4";
            this.chkFilter_BIRADS4.Size = new System.Drawing.Size(93, 23);
            this.chkFilter_BIRADS4.TabIndex = 0;
            this.chkFilter_BIRADS4.Text = "BI-RADS 4";
            this.chkFilter_BIRADS4.UseVisualStyleBackColor = true;
            this.chkFilter_BIRADS4.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // chkFilter_BIRADS3
            // 
            this.chkFilter_BIRADS3.AutoSize = true;
            this.chkFilter_BIRADS3.Checked = true;
            this.chkFilter_BIRADS3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_BIRADS3.Location = new System.Drawing.Point(193, 16);
            this.chkFilter_BIRADS3.Name = "chkFilter_BIRADS3";
            this.chkFilter_BIRADS3.Size = new System.Drawing.Size(93, 23);
            this.chkFilter_BIRADS3.TabIndex = 0;
            this.chkFilter_BIRADS3.Text = "BI-RADS 3";
            this.chkFilter_BIRADS3.UseVisualStyleBackColor = true;
            this.chkFilter_BIRADS3.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // chkFilter_BIRADS2
            // 
            this.chkFilter_BIRADS2.AutoSize = true;
            this.chkFilter_BIRADS2.Checked = true;
            this.chkFilter_BIRADS2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_BIRADS2.Location = new System.Drawing.Point(100, 16);
            this.chkFilter_BIRADS2.Name = "chkFilter_BIRADS2";
            this.chkFilter_BIRADS2.Size = new System.Drawing.Size(93, 23);
            this.chkFilter_BIRADS2.TabIndex = 0;
            this.chkFilter_BIRADS2.Text = "BI-RADS 2";
            this.chkFilter_BIRADS2.UseVisualStyleBackColor = true;
            this.chkFilter_BIRADS2.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // chkFilter_BIRADS1
            // 
            this.chkFilter_BIRADS1.AutoSize = true;
            this.chkFilter_BIRADS1.Checked = true;
            this.chkFilter_BIRADS1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_BIRADS1.Location = new System.Drawing.Point(7, 16);
            this.chkFilter_BIRADS1.Name = "chkFilter_BIRADS1";
            this.chkFilter_BIRADS1.Size = new System.Drawing.Size(93, 23);
            this.chkFilter_BIRADS1.TabIndex = 0;
            this.chkFilter_BIRADS1.Text = "BI-RADS 1";
            this.chkFilter_BIRADS1.UseVisualStyleBackColor = true;
            this.chkFilter_BIRADS1.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkFilter_M);
            this.groupBox3.Controls.Add(this.chkFilter_AI);
            this.groupBox3.Location = new System.Drawing.Point(96, 57);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(160, 47);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            // 
            // chkFilter_M
            // 
            this.chkFilter_M.AutoSize = true;
            this.chkFilter_M.Checked = true;
            this.chkFilter_M.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_M.Location = new System.Drawing.Point(75, 16);
            this.chkFilter_M.Name = "chkFilter_M";
            this.chkFilter_M.Size = new System.Drawing.Size(80, 23);
            this.chkFilter_M.TabIndex = 0;
            this.chkFilter_M.Text = "专家分类";
            this.chkFilter_M.UseVisualStyleBackColor = true;
            this.chkFilter_M.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // chkFilter_AI
            // 
            this.chkFilter_AI.AutoSize = true;
            this.chkFilter_AI.Checked = true;
            this.chkFilter_AI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_AI.Location = new System.Drawing.Point(6, 16);
            this.chkFilter_AI.Name = "chkFilter_AI";
            this.chkFilter_AI.Size = new System.Drawing.Size(67, 23);
            this.chkFilter_AI.TabIndex = 0;
            this.chkFilter_AI.Text = "AI分类";
            this.chkFilter_AI.UseVisualStyleBackColor = true;
            this.chkFilter_AI.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkFilter_Right);
            this.groupBox1.Controls.Add(this.chkFilter_Left);
            this.groupBox1.Location = new System.Drawing.Point(258, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(115, 47);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // chkFilter_Right
            // 
            this.chkFilter_Right.AutoSize = true;
            this.chkFilter_Right.Checked = true;
            this.chkFilter_Right.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_Right.Location = new System.Drawing.Point(60, 16);
            this.chkFilter_Right.Name = "chkFilter_Right";
            this.chkFilter_Right.Size = new System.Drawing.Size(54, 23);
            this.chkFilter_Right.TabIndex = 0;
            this.chkFilter_Right.Text = "右乳";
            this.chkFilter_Right.UseVisualStyleBackColor = true;
            this.chkFilter_Right.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // chkFilter_Left
            // 
            this.chkFilter_Left.AutoSize = true;
            this.chkFilter_Left.Checked = true;
            this.chkFilter_Left.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilter_Left.Location = new System.Drawing.Point(6, 16);
            this.chkFilter_Left.Name = "chkFilter_Left";
            this.chkFilter_Left.Size = new System.Drawing.Size(54, 23);
            this.chkFilter_Left.TabIndex = 0;
            this.chkFilter_Left.Text = "左乳";
            this.chkFilter_Left.UseVisualStyleBackColor = true;
            this.chkFilter_Left.CheckedChanged += new System.EventHandler(this.chkFilter_Left_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listView_AIRecord);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 110);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(7, 0, 7, 7);
            this.panel2.Size = new System.Drawing.Size(1400, 590);
            this.panel2.TabIndex = 0;
            // 
            // listView_AIRecord
            // 
            this.listView_AIRecord.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView_AIRecord.CheckBoxes = true;
            this.listView_AIRecord.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colm_No,
            this.colm_OtherID,
            this.colm_ReportID,
            this.colm_PatientID,
            this.colm_Name,
            this.colm_Phone,
            this.colm_Age,
            this.colm_CheckDate,
            this.colm_LBIRADS,
            this.colm_RBIRADS,
            this.colm_LBIRADSAI,
            this.colm_RBIRADSAI,
            this.colm_LBIRADSM,
            this.colm_RBIRADSM,
            this.colm_ImageNum,
            this.colm_LesionNum,
            this.colm_Lesions,
            this.colm_Audit,
            this.colm_Saw,
            this.colm_Ts});
            this.listView_AIRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_AIRecord.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listView_AIRecord.FullRowSelect = true;
            this.listView_AIRecord.GridLines = true;
            this.listView_AIRecord.HideSelection = false;
            this.listView_AIRecord.Location = new System.Drawing.Point(7, 0);
            this.listView_AIRecord.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listView_AIRecord.MultiSelect = false;
            this.listView_AIRecord.Name = "listView_AIRecord";
            this.listView_AIRecord.Size = new System.Drawing.Size(1386, 583);
            this.listView_AIRecord.TabIndex = 0;
            this.listView_AIRecord.UseCompatibleStateImageBehavior = false;
            this.listView_AIRecord.View = System.Windows.Forms.View.Details;
            this.listView_AIRecord.DoubleClick += new System.EventHandler(this.listView_AIRecord_DoubleClick);
            // 
            // colm_No
            // 
            this.colm_No.Text = "序号";
            // 
            // colm_OtherID
            // 
            this.colm_OtherID.Text = "超声号";
            this.colm_OtherID.Width = 115;
            // 
            // colm_ReportID
            // 
            this.colm_ReportID.Text = "报告ID";
            this.colm_ReportID.Width = 0;
            // 
            // colm_PatientID
            // 
            this.colm_PatientID.Text = "PatientID";
            this.colm_PatientID.Width = 0;
            // 
            // colm_Name
            // 
            this.colm_Name.Text = "姓名";
            this.colm_Name.Width = 85;
            // 
            // colm_Phone
            // 
            this.colm_Phone.Text = "手机号码";
            this.colm_Phone.Width = 110;
            // 
            // colm_Age
            // 
            this.colm_Age.Text = "年龄";
            this.colm_Age.Width = 55;
            // 
            // colm_CheckDate
            // 
            this.colm_CheckDate.Text = "检查时间";
            this.colm_CheckDate.Width = 110;
            // 
            // colm_LBIRADS
            // 
            this.colm_LBIRADS.Text = "AI质控后左乳BI-RADS";
            this.colm_LBIRADS.Width = 150;
            // 
            // colm_RBIRADS
            // 
            this.colm_RBIRADS.Text = "AI质控后右乳BI-RADS";
            this.colm_RBIRADS.Width = 150;
            // 
            // colm_LBIRADSAI
            // 
            this.colm_LBIRADSAI.Text = "AI现场-左乳";
            this.colm_LBIRADSAI.Width = 100;
            // 
            // colm_RBIRADSAI
            // 
            this.colm_RBIRADSAI.Text = "AI现场-右乳";
            this.colm_RBIRADSAI.Width = 100;
            // 
            // colm_LBIRADSM
            // 
            this.colm_LBIRADSM.Text = "专家-左乳";
            this.colm_LBIRADSM.Width = 100;
            // 
            // colm_RBIRADSM
            // 
            this.colm_RBIRADSM.Text = "专家-右乳";
            this.colm_RBIRADSM.Width = 100;
            // 
            // colm_ImageNum
            // 
            this.colm_ImageNum.Text = "图片数量";
            this.colm_ImageNum.Width = 0;
            // 
            // colm_LesionNum
            // 
            this.colm_LesionNum.Text = "病灶数量";
            this.colm_LesionNum.Width = 0;
            // 
            // colm_Lesions
            // 
            this.colm_Lesions.Text = "病灶类型";
            this.colm_Lesions.Width = 120;
            // 
            // colm_Audit
            // 
            this.colm_Audit.Text = "审核状态";
            this.colm_Audit.Width = 80;
            // 
            // colm_Saw
            // 
            this.colm_Saw.Text = "超声所见";
            this.colm_Saw.Width = 120;
            // 
            // colm_Ts
            // 
            this.colm_Ts.Text = "超声提示";
            this.colm_Ts.Width = 120;
            // 
            // ctlReportManager_AI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel_Cond);
            this.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximumSize = new System.Drawing.Size(1500, 1400);
            this.MinimumSize = new System.Drawing.Size(1000, 600);
            this.Name = "ctlReportManager_AI";
            this.Size = new System.Drawing.Size(1400, 700);
            this.panel_Cond.ResumeLayout(false);
            this.panel_Cond.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Cond;
        private System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.DateTimePicker dtpBeginDate;
        private System.Windows.Forms.ColumnHeader colm_No;
        private System.Windows.Forms.ColumnHeader colm_OtherID;
        private System.Windows.Forms.ColumnHeader colm_Name;
        private System.Windows.Forms.ColumnHeader colm_Phone;
        private System.Windows.Forms.ColumnHeader colm_Age;
        private System.Windows.Forms.ColumnHeader colm_CheckDate;
        private System.Windows.Forms.ColumnHeader colm_ImageNum;
        private System.Windows.Forms.ColumnHeader colm_LesionNum;
        private System.Windows.Forms.ColumnHeader colm_ReportID;
        private System.Windows.Forms.ColumnHeader colm_PatientID;
        private System.Windows.Forms.ColumnHeader colm_LBIRADSAI;
        private System.Windows.Forms.ColumnHeader colm_RBIRADSAI;
        private System.Windows.Forms.ColumnHeader colm_Audit;
        private System.Windows.Forms.ColumnHeader colm_Lesions;
        internal System.Windows.Forms.CheckBox ckb_applayDate;
        internal jalmeBex.Base.Control.UCButtonEx btn_Find;
        internal jalmeBex.Base.Control.UCButtonEx btn_Export;
        internal jalmeBex.Base.Control.UCButtonEx btn_GenerateReport;
        internal System.Windows.Forms.TextBox txtBox_PhoneNumber;
        internal System.Windows.Forms.TextBox txtBox_reportID;
        internal System.Windows.Forms.TextBox txtBox_otherID;
        internal System.Windows.Forms.TextBox txtBox_patientname;
        internal System.Windows.Forms.ListView listView_AIRecord;
        internal System.Windows.Forms.DateTimePicker dtpEndDateCheck;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.DateTimePicker dtpBeginDateCheck;
        internal System.Windows.Forms.CheckBox ckb_ckeckDate;
        private System.Windows.Forms.ColumnHeader colm_LBIRADSM;
        private System.Windows.Forms.ColumnHeader colm_RBIRADSM;
        private System.Windows.Forms.ColumnHeader colm_LBIRADS;
        private System.Windows.Forms.ColumnHeader colm_RBIRADS;
        private System.Windows.Forms.ColumnHeader colm_Saw;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkFilter_Right;
        private System.Windows.Forms.CheckBox chkFilter_Left;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkFilter_BIRADS6;
        private System.Windows.Forms.CheckBox chkFilter_BIRADS5;
        private System.Windows.Forms.CheckBox chkFilter_BIRADS4;
        private System.Windows.Forms.CheckBox chkFilter_BIRADS3;
        private System.Windows.Forms.CheckBox chkFilter_BIRADS2;
        private System.Windows.Forms.CheckBox chkFilter_BIRADS1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkFilter_M;
        private System.Windows.Forms.CheckBox chkFilter_AI;
        private System.Windows.Forms.ColumnHeader colm_Ts;
        internal System.Windows.Forms.CheckBox m_cboAudited;
        internal System.Windows.Forms.CheckBox m_cboCommited;
        internal System.Windows.Forms.CheckBox m_cboSaved;
    }
}
