namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    partial class frmRisWorkStationDefault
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
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("");
            this.m_gboDocMsg = new System.Windows.Forms.GroupBox();
            this.clsUclCheckPart = new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart();
            this.m_tlpBtnG = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnEdit = new System.Windows.Forms.Button();
            this.m_btnClean = new System.Windows.Forms.Button();
            this.m_btnRefresh = new System.Windows.Forms.Button();
            this.m_cboSex = new System.Windows.Forms.ComboBox();
            this.m_cboCaptureModel = new System.Windows.Forms.ComboBox();
            this.m_txtCheckPart = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_txtDept = new jalmeBex.Base.Control.ctlTextBoxItemSelected();
            this.label3 = new System.Windows.Forms.Label();
            this.m_txtDocName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_txtEmpNO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_gboDocSelect = new System.Windows.Forms.GroupBox();
            this.m_dgvSelect = new System.Windows.Forms.DataGridView();
            this.empid_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.empno_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.empname_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.default_deptid_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.default_deptname_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deptid_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deptname_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.defaultpart_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.defaultsex_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.videocardindex_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.videocardname_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modifydate_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtSelect = new System.Windows.Forms.TextBox();
            this.m_btnSelect = new System.Windows.Forms.Button();
            this.m_pnlLeft = new System.Windows.Forms.Panel();
            this.m_dgvData = new System.Windows.Forms.DataGridView();
            this.empid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.empno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.empname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.default_deptid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.default_deptname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deptid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deptname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.defaultpart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.defaultsex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.videocardindex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.videocardname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modifydate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_gboDocMsg.SuspendLayout();
            this.m_tlpBtnG.SuspendLayout();
            this.m_gboDocSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvSelect)).BeginInit();
            this.m_tlpBottom.SuspendLayout();
            this.m_pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gboDocMsg
            // 
            this.m_gboDocMsg.Controls.Add(this.clsUclCheckPart);
            this.m_gboDocMsg.Controls.Add(this.m_tlpBtnG);
            this.m_gboDocMsg.Controls.Add(this.m_cboSex);
            this.m_gboDocMsg.Controls.Add(this.m_cboCaptureModel);
            this.m_gboDocMsg.Controls.Add(this.m_txtCheckPart);
            this.m_gboDocMsg.Controls.Add(this.label6);
            this.m_gboDocMsg.Controls.Add(this.label5);
            this.m_gboDocMsg.Controls.Add(this.label4);
            this.m_gboDocMsg.Controls.Add(this.m_txtDept);
            this.m_gboDocMsg.Controls.Add(this.label3);
            this.m_gboDocMsg.Controls.Add(this.m_txtDocName);
            this.m_gboDocMsg.Controls.Add(this.label2);
            this.m_gboDocMsg.Controls.Add(this.m_txtEmpNO);
            this.m_gboDocMsg.Controls.Add(this.label1);
            this.m_gboDocMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gboDocMsg.Location = new System.Drawing.Point(270, 0);
            this.m_gboDocMsg.Name = "m_gboDocMsg";
            this.m_gboDocMsg.Size = new System.Drawing.Size(738, 501);
            this.m_gboDocMsg.TabIndex = 1;
            this.m_gboDocMsg.TabStop = false;
            this.m_gboDocMsg.Text = "医生信息";
            // 
            // clsUclCheckPart
            // 
            this.clsUclCheckPart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.clsUclCheckPart.DataSource = null;
            this.clsUclCheckPart.FilterColumn = "";
            this.clsUclCheckPart.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.clsUclCheckPart.Location = new System.Drawing.Point(141, 299);
            this.clsUclCheckPart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.clsUclCheckPart.Name = "clsUclCheckPart";
            this.clsUclCheckPart.Padding = new System.Windows.Forms.Padding(3);
            this.clsUclCheckPart.Size = new System.Drawing.Size(373, 158);
            this.clsUclCheckPart.TabIndex = 14;
            this.clsUclCheckPart.UserControlKeyPress += new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart.KeyPressHandle(this.clsUclCheckPart_UserControlKeyPress);
            this.clsUclCheckPart.UserControlDoubleClick += new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart.DoubleClickHandle(this.clsUclCheckPart_UserControlDoubleClick);
            this.clsUclCheckPart.UserControlButtomClick += new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart.ButtomClickHandle(this.clsUclCheckPart_UserControlButtomClick);
            // 
            // m_tlpBtnG
            // 
            this.m_tlpBtnG.ColumnCount = 4;
            this.m_tlpBtnG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.m_tlpBtnG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.m_tlpBtnG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.m_tlpBtnG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpBtnG.Controls.Add(this.m_btnEdit, 2, 0);
            this.m_tlpBtnG.Controls.Add(this.m_btnClean, 0, 0);
            this.m_tlpBtnG.Controls.Add(this.m_btnRefresh, 1, 0);
            this.m_tlpBtnG.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpBtnG.Location = new System.Drawing.Point(3, 465);
            this.m_tlpBtnG.Name = "m_tlpBtnG";
            this.m_tlpBtnG.RowCount = 1;
            this.m_tlpBtnG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpBtnG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.m_tlpBtnG.Size = new System.Drawing.Size(732, 33);
            this.m_tlpBtnG.TabIndex = 16;
            // 
            // m_btnEdit
            // 
            this.m_btnEdit.Location = new System.Drawing.Point(251, 1);
            this.m_btnEdit.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnEdit.Name = "m_btnEdit";
            this.m_btnEdit.Size = new System.Drawing.Size(123, 31);
            this.m_btnEdit.TabIndex = 5;
            this.m_btnEdit.Text = "修改";
            this.m_btnEdit.UseVisualStyleBackColor = true;
            this.m_btnEdit.Click += new System.EventHandler(this.m_btnEdit_Click);
            // 
            // m_btnClean
            // 
            this.m_btnClean.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnClean.Location = new System.Drawing.Point(1, 1);
            this.m_btnClean.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnClean.Name = "m_btnClean";
            this.m_btnClean.Size = new System.Drawing.Size(123, 31);
            this.m_btnClean.TabIndex = 4;
            this.m_btnClean.Text = "清空";
            this.m_btnClean.UseVisualStyleBackColor = true;
            this.m_btnClean.Click += new System.EventHandler(this.m_btnClean_Click);
            // 
            // m_btnRefresh
            // 
            this.m_btnRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnRefresh.Location = new System.Drawing.Point(126, 1);
            this.m_btnRefresh.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnRefresh.Name = "m_btnRefresh";
            this.m_btnRefresh.Size = new System.Drawing.Size(123, 31);
            this.m_btnRefresh.TabIndex = 3;
            this.m_btnRefresh.Text = "刷新列表";
            this.m_btnRefresh.UseVisualStyleBackColor = true;
            this.m_btnRefresh.Click += new System.EventHandler(this.m_btnRefresh_Click);
            // 
            // m_cboSex
            // 
            this.m_cboSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboSex.FormattingEnabled = true;
            this.m_cboSex.Location = new System.Drawing.Point(141, 267);
            this.m_cboSex.Name = "m_cboSex";
            this.m_cboSex.Size = new System.Drawing.Size(303, 31);
            this.m_cboSex.TabIndex = 13;
            // 
            // m_cboCaptureModel
            // 
            this.m_cboCaptureModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboCaptureModel.FormattingEnabled = true;
            this.m_cboCaptureModel.Location = new System.Drawing.Point(141, 218);
            this.m_cboCaptureModel.Name = "m_cboCaptureModel";
            this.m_cboCaptureModel.Size = new System.Drawing.Size(303, 31);
            this.m_cboCaptureModel.TabIndex = 12;
            // 
            // m_txtCheckPart
            // 
            this.m_txtCheckPart.Location = new System.Drawing.Point(141, 171);
            this.m_txtCheckPart.Name = "m_txtCheckPart";
            this.m_txtCheckPart.Size = new System.Drawing.Size(303, 31);
            this.m_txtCheckPart.TabIndex = 11;
            this.m_txtCheckPart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtCheckPart_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 174);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 24);
            this.label6.TabIndex = 10;
            this.label6.Text = "默认检查部位：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 268);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 24);
            this.label5.TabIndex = 8;
            this.label5.Text = "默认病人性别：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 221);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(136, 24);
            this.label4.TabIndex = 6;
            this.label4.Text = "默认采集模式：";
            // 
            // m_txtDept
            // 
            this.m_txtDept.blEmptyDefaultString = true;
            this.m_txtDept.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_txtDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtDept.BorderWidth = 1;
            this.m_txtDept.DisplayMember = "";
            this.m_txtDept.EmptyTextTip = null;
            this.m_txtDept.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.m_txtDept.IsEnterShow = true;
            this.m_txtDept.Location = new System.Drawing.Point(141, 124);
            this.m_txtDept.m_objTag = listViewItem9;
            this.m_txtDept.Name = "m_txtDept";
            this.m_txtDept.SelectedValue = "";
            this.m_txtDept.Size = new System.Drawing.Size(303, 29);
            this.m_txtDept.TabIndex = 5;
            this.m_txtDept.Tag = listViewItem9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(50, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "默认科室：";
            // 
            // m_txtDocName
            // 
            this.m_txtDocName.BackColor = System.Drawing.Color.White;
            this.m_txtDocName.Location = new System.Drawing.Point(141, 77);
            this.m_txtDocName.Name = "m_txtDocName";
            this.m_txtDocName.ReadOnly = true;
            this.m_txtDocName.Size = new System.Drawing.Size(303, 31);
            this.m_txtDocName.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(50, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "医生姓名：";
            // 
            // m_txtEmpNO
            // 
            this.m_txtEmpNO.BackColor = System.Drawing.Color.White;
            this.m_txtEmpNO.Location = new System.Drawing.Point(141, 30);
            this.m_txtEmpNO.Name = "m_txtEmpNO";
            this.m_txtEmpNO.ReadOnly = true;
            this.m_txtEmpNO.Size = new System.Drawing.Size(303, 31);
            this.m_txtEmpNO.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(50, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "医生工号：";
            // 
            // m_gboDocSelect
            // 
            this.m_gboDocSelect.Controls.Add(this.m_dgvSelect);
            this.m_gboDocSelect.Controls.Add(this.m_tlpBottom);
            this.m_gboDocSelect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_gboDocSelect.Location = new System.Drawing.Point(270, 501);
            this.m_gboDocSelect.Name = "m_gboDocSelect";
            this.m_gboDocSelect.Size = new System.Drawing.Size(738, 228);
            this.m_gboDocSelect.TabIndex = 2;
            this.m_gboDocSelect.TabStop = false;
            this.m_gboDocSelect.Text = "医生查询";
            // 
            // m_dgvSelect
            // 
            this.m_dgvSelect.AllowUserToAddRows = false;
            this.m_dgvSelect.AllowUserToDeleteRows = false;
            this.m_dgvSelect.AllowUserToResizeColumns = false;
            this.m_dgvSelect.AllowUserToResizeRows = false;
            this.m_dgvSelect.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvSelect.BackgroundColor = System.Drawing.Color.White;
            this.m_dgvSelect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvSelect.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.empid_s,
            this.empno_s,
            this.empname_s,
            this.default_deptid_s,
            this.default_deptname_s,
            this.deptid_s,
            this.deptname_s,
            this.defaultpart_s,
            this.defaultsex_s,
            this.videocardindex_s,
            this.videocardname_s,
            this.modifydate_s});
            this.m_dgvSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgvSelect.Location = new System.Drawing.Point(3, 60);
            this.m_dgvSelect.Name = "m_dgvSelect";
            this.m_dgvSelect.ReadOnly = true;
            this.m_dgvSelect.RowHeadersVisible = false;
            this.m_dgvSelect.RowTemplate.Height = 23;
            this.m_dgvSelect.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dgvSelect.Size = new System.Drawing.Size(732, 165);
            this.m_dgvSelect.TabIndex = 1;
            this.m_dgvSelect.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgvSelect_CellClick);
            // 
            // empid_s
            // 
            this.empid_s.DataPropertyName = "empid";
            this.empid_s.HeaderText = "员工ID";
            this.empid_s.Name = "empid_s";
            this.empid_s.ReadOnly = true;
            this.empid_s.Visible = false;
            // 
            // empno_s
            // 
            this.empno_s.DataPropertyName = "empno";
            this.empno_s.HeaderText = "员工工号";
            this.empno_s.Name = "empno_s";
            this.empno_s.ReadOnly = true;
            // 
            // empname_s
            // 
            this.empname_s.DataPropertyName = "empname";
            this.empname_s.HeaderText = "员工姓名";
            this.empname_s.Name = "empname_s";
            this.empname_s.ReadOnly = true;
            // 
            // default_deptid_s
            // 
            this.default_deptid_s.DataPropertyName = "default_deptid";
            this.default_deptid_s.HeaderText = "登录默认科室ID";
            this.default_deptid_s.Name = "default_deptid_s";
            this.default_deptid_s.ReadOnly = true;
            this.default_deptid_s.Visible = false;
            // 
            // default_deptname_s
            // 
            this.default_deptname_s.DataPropertyName = "default_deptname";
            this.default_deptname_s.HeaderText = "登录默认科室";
            this.default_deptname_s.Name = "default_deptname_s";
            this.default_deptname_s.ReadOnly = true;
            this.default_deptname_s.Visible = false;
            // 
            // deptid_s
            // 
            this.deptid_s.DataPropertyName = "deptid";
            this.deptid_s.HeaderText = "默认科室ID";
            this.deptid_s.Name = "deptid_s";
            this.deptid_s.ReadOnly = true;
            this.deptid_s.Visible = false;
            // 
            // deptname_s
            // 
            this.deptname_s.DataPropertyName = "deptname";
            this.deptname_s.HeaderText = "默认科室名称";
            this.deptname_s.Name = "deptname_s";
            this.deptname_s.ReadOnly = true;
            // 
            // defaultpart_s
            // 
            this.defaultpart_s.DataPropertyName = "defaultpart";
            this.defaultpart_s.HeaderText = "默认检查部位";
            this.defaultpart_s.Name = "defaultpart_s";
            this.defaultpart_s.ReadOnly = true;
            this.defaultpart_s.Visible = false;
            // 
            // defaultsex_s
            // 
            this.defaultsex_s.DataPropertyName = "defaultsex";
            this.defaultsex_s.HeaderText = "默认性别";
            this.defaultsex_s.Name = "defaultsex_s";
            this.defaultsex_s.ReadOnly = true;
            this.defaultsex_s.Visible = false;
            // 
            // videocardindex_s
            // 
            this.videocardindex_s.DataPropertyName = "videocardindex";
            this.videocardindex_s.HeaderText = "默认采集模式索引";
            this.videocardindex_s.Name = "videocardindex_s";
            this.videocardindex_s.ReadOnly = true;
            this.videocardindex_s.Visible = false;
            // 
            // videocardname_s
            // 
            this.videocardname_s.DataPropertyName = "videocardname";
            this.videocardname_s.HeaderText = "默认采集模式";
            this.videocardname_s.Name = "videocardname_s";
            this.videocardname_s.ReadOnly = true;
            this.videocardname_s.Visible = false;
            // 
            // modifydate_s
            // 
            this.modifydate_s.DataPropertyName = "modifydate";
            this.modifydate_s.HeaderText = "修改时间";
            this.modifydate_s.Name = "modifydate_s";
            this.modifydate_s.ReadOnly = true;
            this.modifydate_s.Visible = false;
            // 
            // m_tlpBottom
            // 
            this.m_tlpBottom.ColumnCount = 3;
            this.m_tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.m_tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.m_tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpBottom.Controls.Add(this.m_txtSelect, 0, 0);
            this.m_tlpBottom.Controls.Add(this.m_btnSelect, 1, 0);
            this.m_tlpBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tlpBottom.Location = new System.Drawing.Point(3, 27);
            this.m_tlpBottom.Name = "m_tlpBottom";
            this.m_tlpBottom.RowCount = 1;
            this.m_tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpBottom.Size = new System.Drawing.Size(732, 33);
            this.m_tlpBottom.TabIndex = 0;
            // 
            // m_txtSelect
            // 
            this.m_txtSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtSelect.Location = new System.Drawing.Point(3, 3);
            this.m_txtSelect.Name = "m_txtSelect";
            this.m_txtSelect.Size = new System.Drawing.Size(244, 31);
            this.m_txtSelect.TabIndex = 0;
            // 
            // m_btnSelect
            // 
            this.m_btnSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnSelect.Location = new System.Drawing.Point(251, 1);
            this.m_btnSelect.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnSelect.Name = "m_btnSelect";
            this.m_btnSelect.Size = new System.Drawing.Size(123, 31);
            this.m_btnSelect.TabIndex = 2;
            this.m_btnSelect.Text = "查询";
            this.m_btnSelect.UseVisualStyleBackColor = true;
            this.m_btnSelect.Click += new System.EventHandler(this.m_btnSelect_Click);
            // 
            // m_pnlLeft
            // 
            this.m_pnlLeft.Controls.Add(this.m_dgvData);
            this.m_pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.m_pnlLeft.Name = "m_pnlLeft";
            this.m_pnlLeft.Size = new System.Drawing.Size(270, 729);
            this.m_pnlLeft.TabIndex = 3;
            // 
            // m_dgvData
            // 
            this.m_dgvData.AllowUserToAddRows = false;
            this.m_dgvData.AllowUserToDeleteRows = false;
            this.m_dgvData.AllowUserToResizeColumns = false;
            this.m_dgvData.AllowUserToResizeRows = false;
            this.m_dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvData.BackgroundColor = System.Drawing.Color.White;
            this.m_dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.empid,
            this.empno,
            this.empname,
            this.default_deptid,
            this.default_deptname,
            this.deptid,
            this.deptname,
            this.defaultpart,
            this.defaultsex,
            this.videocardindex,
            this.videocardname,
            this.modifydate});
            this.m_dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgvData.Location = new System.Drawing.Point(0, 0);
            this.m_dgvData.Name = "m_dgvData";
            this.m_dgvData.ReadOnly = true;
            this.m_dgvData.RowHeadersVisible = false;
            this.m_dgvData.RowTemplate.Height = 23;
            this.m_dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dgvData.Size = new System.Drawing.Size(270, 729);
            this.m_dgvData.TabIndex = 0;
            this.m_dgvData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgvData_CellClick);
            // 
            // empid
            // 
            this.empid.DataPropertyName = "empid";
            this.empid.HeaderText = "员工ID";
            this.empid.Name = "empid";
            this.empid.ReadOnly = true;
            this.empid.Visible = false;
            // 
            // empno
            // 
            this.empno.DataPropertyName = "empno";
            this.empno.HeaderText = "员工工号";
            this.empno.Name = "empno";
            this.empno.ReadOnly = true;
            // 
            // empname
            // 
            this.empname.DataPropertyName = "empname";
            this.empname.HeaderText = "员工姓名";
            this.empname.Name = "empname";
            this.empname.ReadOnly = true;
            // 
            // default_deptid
            // 
            this.default_deptid.DataPropertyName = "default_deptid";
            this.default_deptid.HeaderText = "登录默认科室ID";
            this.default_deptid.Name = "default_deptid";
            this.default_deptid.ReadOnly = true;
            this.default_deptid.Visible = false;
            // 
            // default_deptname
            // 
            this.default_deptname.DataPropertyName = "default_deptname";
            this.default_deptname.HeaderText = "登录默认科室";
            this.default_deptname.Name = "default_deptname";
            this.default_deptname.ReadOnly = true;
            this.default_deptname.Visible = false;
            // 
            // deptid
            // 
            this.deptid.DataPropertyName = "deptid";
            this.deptid.HeaderText = "默认科室ID";
            this.deptid.Name = "deptid";
            this.deptid.ReadOnly = true;
            this.deptid.Visible = false;
            // 
            // deptname
            // 
            this.deptname.DataPropertyName = "deptname";
            this.deptname.HeaderText = "默认科室名称";
            this.deptname.Name = "deptname";
            this.deptname.ReadOnly = true;
            this.deptname.Visible = false;
            // 
            // defaultpart
            // 
            this.defaultpart.DataPropertyName = "defaultpart";
            this.defaultpart.HeaderText = "默认检查部位";
            this.defaultpart.Name = "defaultpart";
            this.defaultpart.ReadOnly = true;
            this.defaultpart.Visible = false;
            // 
            // defaultsex
            // 
            this.defaultsex.DataPropertyName = "defaultsex";
            this.defaultsex.HeaderText = "默认性别";
            this.defaultsex.Name = "defaultsex";
            this.defaultsex.ReadOnly = true;
            this.defaultsex.Visible = false;
            // 
            // videocardindex
            // 
            this.videocardindex.DataPropertyName = "videocardindex";
            this.videocardindex.HeaderText = "默认采集模式索引";
            this.videocardindex.Name = "videocardindex";
            this.videocardindex.ReadOnly = true;
            this.videocardindex.Visible = false;
            // 
            // videocardname
            // 
            this.videocardname.DataPropertyName = "videocardname";
            this.videocardname.HeaderText = "默认采集模式";
            this.videocardname.Name = "videocardname";
            this.videocardname.ReadOnly = true;
            this.videocardname.Visible = false;
            // 
            // modifydate
            // 
            this.modifydate.DataPropertyName = "modifydate";
            this.modifydate.HeaderText = "修改时间";
            this.modifydate.Name = "modifydate";
            this.modifydate.ReadOnly = true;
            this.modifydate.Visible = false;
            // 
            // frmRisWorkStationDefault
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.m_gboDocMsg);
            this.Controls.Add(this.m_gboDocSelect);
            this.Controls.Add(this.m_pnlLeft);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frmRisWorkStationDefault";
            this.Text = "B超工作站用户默认设置";
            this.Load += new System.EventHandler(this.frmRisWorkStationDefault_Load);
            this.m_gboDocMsg.ResumeLayout(false);
            this.m_gboDocMsg.PerformLayout();
            this.m_tlpBtnG.ResumeLayout(false);
            this.m_gboDocSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvSelect)).EndInit();
            this.m_tlpBottom.ResumeLayout(false);
            this.m_tlpBottom.PerformLayout();
            this.m_pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox m_gboDocMsg;
        private System.Windows.Forms.GroupBox m_gboDocSelect;
        private System.Windows.Forms.Panel m_pnlLeft;
        private System.Windows.Forms.TableLayoutPanel m_tlpBottom;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.DataGridView m_dgvData;
        internal System.Windows.Forms.TextBox m_txtSelect;
        internal System.Windows.Forms.Button m_btnSelect;
        internal System.Windows.Forms.TextBox m_txtCheckPart;
        internal jalmeBex.Base.Control.ctlTextBoxItemSelected m_txtDept;
        internal System.Windows.Forms.TextBox m_txtDocName;
        internal System.Windows.Forms.TextBox m_txtEmpNO;
        internal System.Windows.Forms.Button m_btnRefresh;
        internal System.Windows.Forms.Button m_btnClean;
        internal System.Windows.Forms.ComboBox m_cboCaptureModel;
        internal System.Windows.Forms.ComboBox m_cboSex;
        internal Ris.Base.Utility_AI.Gui.clsUcl_CheckPart clsUclCheckPart;
        internal System.Windows.Forms.Button m_btnEdit;
        private System.Windows.Forms.TableLayoutPanel m_tlpBtnG;
        internal System.Windows.Forms.DataGridView m_dgvSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn empid_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn empno_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn empname_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn default_deptid_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn default_deptname_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn deptid_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn deptname_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn defaultpart_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn defaultsex_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn videocardindex_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn videocardname_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn modifydate_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn empid;
        private System.Windows.Forms.DataGridViewTextBoxColumn empno;
        private System.Windows.Forms.DataGridViewTextBoxColumn empname;
        private System.Windows.Forms.DataGridViewTextBoxColumn default_deptid;
        private System.Windows.Forms.DataGridViewTextBoxColumn default_deptname;
        private System.Windows.Forms.DataGridViewTextBoxColumn deptid;
        private System.Windows.Forms.DataGridViewTextBoxColumn deptname;
        private System.Windows.Forms.DataGridViewTextBoxColumn defaultpart;
        private System.Windows.Forms.DataGridViewTextBoxColumn defaultsex;
        private System.Windows.Forms.DataGridViewTextBoxColumn videocardindex;
        private System.Windows.Forms.DataGridViewTextBoxColumn videocardname;
        private System.Windows.Forms.DataGridViewTextBoxColumn modifydate;
    }
}
