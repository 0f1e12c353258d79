namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    partial class frmDictBI_RADS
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDictBI_RADS));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_dgvBI_RADS = new System.Windows.Forms.DataGridView();
            this.index_int = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.level_vchr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnDel = new System.Windows.Forms.Button();
            this.m_btnEdit = new System.Windows.Forms.Button();
            this.m_txtEdit = new System.Windows.Forms.TextBox();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_dgvDataFalse = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblRemoveRecord = new System.Windows.Forms.Label();
            this.m_lblAddRecord = new System.Windows.Forms.Label();
            this.partid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assistcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.partname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pycode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wbcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.biradsstatus_int = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_dgvDataTure = new System.Windows.Forms.DataGridView();
            this.partid_bi_rads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assistcode_bi_rads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.partname_bi_rads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeid_bi_rads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pycode_bi_rads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wbcode_bi_rads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.biradsstatus_bi_rads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvBI_RADS)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvDataFalse)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvDataTure)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_dgvBI_RADS);
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(269, 455);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "乳腺癌BI-RADS分级";
            // 
            // m_dgvBI_RADS
            // 
            this.m_dgvBI_RADS.AllowUserToAddRows = false;
            this.m_dgvBI_RADS.AllowUserToDeleteRows = false;
            this.m_dgvBI_RADS.AllowUserToResizeColumns = false;
            this.m_dgvBI_RADS.AllowUserToResizeRows = false;
            this.m_dgvBI_RADS.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvBI_RADS.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.m_dgvBI_RADS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvBI_RADS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.index_int,
            this.level_vchr});
            this.m_dgvBI_RADS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgvBI_RADS.Location = new System.Drawing.Point(3, 22);
            this.m_dgvBI_RADS.Name = "m_dgvBI_RADS";
            this.m_dgvBI_RADS.ReadOnly = true;
            this.m_dgvBI_RADS.RowHeadersVisible = false;
            this.m_dgvBI_RADS.RowTemplate.Height = 23;
            this.m_dgvBI_RADS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dgvBI_RADS.Size = new System.Drawing.Size(263, 352);
            this.m_dgvBI_RADS.TabIndex = 1;
            this.m_dgvBI_RADS.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgvBI_RADS_CellClick);
            // 
            // index_int
            // 
            this.index_int.DataPropertyName = "index_int";
            this.index_int.HeaderText = "序号";
            this.index_int.Name = "index_int";
            this.index_int.ReadOnly = true;
            // 
            // level_vchr
            // 
            this.level_vchr.DataPropertyName = "level_vchr";
            this.level_vchr.HeaderText = "BI-RADS分级";
            this.level_vchr.Name = "level_vchr";
            this.level_vchr.ReadOnly = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.Controls.Add(this.m_btnDel, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_btnEdit, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_txtEdit, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_btnAdd, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 374);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(263, 78);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // m_btnDel
            // 
            this.m_btnDel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnDel.Location = new System.Drawing.Point(176, 38);
            this.m_btnDel.Name = "m_btnDel";
            this.m_btnDel.Size = new System.Drawing.Size(81, 34);
            this.m_btnDel.TabIndex = 3;
            this.m_btnDel.Text = "删除";
            this.m_btnDel.UseVisualStyleBackColor = true;
            this.m_btnDel.Click += new System.EventHandler(this.m_btnDel_Click);
            // 
            // m_btnEdit
            // 
            this.m_btnEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnEdit.Location = new System.Drawing.Point(91, 38);
            this.m_btnEdit.Name = "m_btnEdit";
            this.m_btnEdit.Size = new System.Drawing.Size(79, 34);
            this.m_btnEdit.TabIndex = 2;
            this.m_btnEdit.Text = "修改";
            this.m_btnEdit.UseVisualStyleBackColor = true;
            this.m_btnEdit.Click += new System.EventHandler(this.m_btnEdit_Click);
            // 
            // m_txtEdit
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.m_txtEdit, 3);
            this.m_txtEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtEdit.Location = new System.Drawing.Point(6, 6);
            this.m_txtEdit.Name = "m_txtEdit";
            this.m_txtEdit.Size = new System.Drawing.Size(251, 26);
            this.m_txtEdit.TabIndex = 0;
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnAdd.Location = new System.Drawing.Point(6, 38);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(79, 34);
            this.m_btnAdd.TabIndex = 1;
            this.m_btnAdd.Text = "新增";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(272, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(593, 455);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "部位设置(可带出BI-RADS分级)";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.m_dgvDataTure, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_dgvDataFalse, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 22);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(587, 430);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_dgvDataFalse
            // 
            this.m_dgvDataFalse.AllowUserToAddRows = false;
            this.m_dgvDataFalse.AllowUserToDeleteRows = false;
            this.m_dgvDataFalse.AllowUserToResizeRows = false;
            this.m_dgvDataFalse.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvDataFalse.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.m_dgvDataFalse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvDataFalse.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.partid,
            this.assistcode,
            this.partname,
            this.typeid,
            this.pycode,
            this.wbcode,
            this.biradsstatus_int});
            this.m_dgvDataFalse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgvDataFalse.Location = new System.Drawing.Point(3, 3);
            this.m_dgvDataFalse.MultiSelect = false;
            this.m_dgvDataFalse.Name = "m_dgvDataFalse";
            this.m_dgvDataFalse.RowHeadersVisible = false;
            this.m_dgvDataFalse.RowTemplate.Height = 23;
            this.m_dgvDataFalse.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dgvDataFalse.Size = new System.Drawing.Size(267, 424);
            this.m_dgvDataFalse.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.m_lblRemoveRecord, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_lblAddRecord, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(276, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(34, 424);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // m_lblRemoveRecord
            // 
            this.m_lblRemoveRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblRemoveRecord.Image = ((System.Drawing.Image)(resources.GetObject("m_lblRemoveRecord.Image")));
            this.m_lblRemoveRecord.Location = new System.Drawing.Point(3, 225);
            this.m_lblRemoveRecord.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblRemoveRecord.Name = "m_lblRemoveRecord";
            this.m_lblRemoveRecord.Padding = new System.Windows.Forms.Padding(2);
            this.m_lblRemoveRecord.Size = new System.Drawing.Size(28, 26);
            this.m_lblRemoveRecord.TabIndex = 1;
            this.m_lblRemoveRecord.Click += new System.EventHandler(this.m_lblRemoveRecord_Click);
            // 
            // m_lblAddRecord
            // 
            this.m_lblAddRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAddRecord.Image = ((System.Drawing.Image)(resources.GetObject("m_lblAddRecord.Image")));
            this.m_lblAddRecord.Location = new System.Drawing.Point(3, 173);
            this.m_lblAddRecord.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblAddRecord.Name = "m_lblAddRecord";
            this.m_lblAddRecord.Padding = new System.Windows.Forms.Padding(2);
            this.m_lblAddRecord.Size = new System.Drawing.Size(28, 26);
            this.m_lblAddRecord.TabIndex = 0;
            this.m_lblAddRecord.Click += new System.EventHandler(this.m_lblAddRecord_Click);
            // 
            // partid
            // 
            this.partid.DataPropertyName = "partid";
            this.partid.FillWeight = 30F;
            this.partid.HeaderText = "编码";
            this.partid.Name = "partid";
            this.partid.ReadOnly = true;
            this.partid.Visible = false;
            // 
            // assistcode
            // 
            this.assistcode.DataPropertyName = "assistcode_chr";
            this.assistcode.FillWeight = 30F;
            this.assistcode.HeaderText = "助记码";
            this.assistcode.Name = "assistcode";
            this.assistcode.ReadOnly = true;
            // 
            // partname
            // 
            this.partname.DataPropertyName = "partname";
            this.partname.FillWeight = 70F;
            this.partname.HeaderText = "检查部位";
            this.partname.Name = "partname";
            this.partname.ReadOnly = true;
            // 
            // typeid
            // 
            this.typeid.DataPropertyName = "typeid";
            this.typeid.HeaderText = "检查类型ID";
            this.typeid.Name = "typeid";
            this.typeid.ReadOnly = true;
            this.typeid.Visible = false;
            // 
            // pycode
            // 
            this.pycode.DataPropertyName = "pycode_vchr";
            this.pycode.HeaderText = "拼音码";
            this.pycode.Name = "pycode";
            this.pycode.ReadOnly = true;
            this.pycode.Visible = false;
            // 
            // wbcode
            // 
            this.wbcode.DataPropertyName = "wbcode_vchr";
            this.wbcode.HeaderText = "五笔码";
            this.wbcode.Name = "wbcode";
            this.wbcode.ReadOnly = true;
            this.wbcode.Visible = false;
            // 
            // biradsstatus_int
            // 
            this.biradsstatus_int.DataPropertyName = "biradsstatus_int";
            this.biradsstatus_int.HeaderText = "关联";
            this.biradsstatus_int.Name = "biradsstatus_int";
            this.biradsstatus_int.Visible = false;
            // 
            // m_dgvDataTure
            // 
            this.m_dgvDataTure.AllowUserToAddRows = false;
            this.m_dgvDataTure.AllowUserToDeleteRows = false;
            this.m_dgvDataTure.AllowUserToResizeRows = false;
            this.m_dgvDataTure.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvDataTure.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.m_dgvDataTure.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvDataTure.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.partid_bi_rads,
            this.assistcode_bi_rads,
            this.partname_bi_rads,
            this.typeid_bi_rads,
            this.pycode_bi_rads,
            this.wbcode_bi_rads,
            this.biradsstatus_bi_rads});
            this.m_dgvDataTure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgvDataTure.Location = new System.Drawing.Point(316, 3);
            this.m_dgvDataTure.MultiSelect = false;
            this.m_dgvDataTure.Name = "m_dgvDataTure";
            this.m_dgvDataTure.RowHeadersVisible = false;
            this.m_dgvDataTure.RowTemplate.Height = 23;
            this.m_dgvDataTure.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dgvDataTure.Size = new System.Drawing.Size(268, 424);
            this.m_dgvDataTure.TabIndex = 5;
            // 
            // partid_bi_rads
            // 
            this.partid_bi_rads.DataPropertyName = "partid";
            this.partid_bi_rads.FillWeight = 30F;
            this.partid_bi_rads.HeaderText = "编码";
            this.partid_bi_rads.Name = "partid_bi_rads";
            this.partid_bi_rads.ReadOnly = true;
            this.partid_bi_rads.Visible = false;
            // 
            // assistcode_bi_rads
            // 
            this.assistcode_bi_rads.DataPropertyName = "assistcode_chr";
            this.assistcode_bi_rads.FillWeight = 30F;
            this.assistcode_bi_rads.HeaderText = "助记码";
            this.assistcode_bi_rads.Name = "assistcode_bi_rads";
            this.assistcode_bi_rads.ReadOnly = true;
            // 
            // partname_bi_rads
            // 
            this.partname_bi_rads.DataPropertyName = "partname";
            this.partname_bi_rads.FillWeight = 70F;
            this.partname_bi_rads.HeaderText = "检查部位(BI-RADS分级)";
            this.partname_bi_rads.Name = "partname_bi_rads";
            this.partname_bi_rads.ReadOnly = true;
            // 
            // typeid_bi_rads
            // 
            this.typeid_bi_rads.DataPropertyName = "typeid";
            this.typeid_bi_rads.HeaderText = "检查类型ID";
            this.typeid_bi_rads.Name = "typeid_bi_rads";
            this.typeid_bi_rads.ReadOnly = true;
            this.typeid_bi_rads.Visible = false;
            // 
            // pycode_bi_rads
            // 
            this.pycode_bi_rads.DataPropertyName = "pycode_vchr";
            this.pycode_bi_rads.HeaderText = "拼音码";
            this.pycode_bi_rads.Name = "pycode_bi_rads";
            this.pycode_bi_rads.ReadOnly = true;
            this.pycode_bi_rads.Visible = false;
            // 
            // wbcode_bi_rads
            // 
            this.wbcode_bi_rads.DataPropertyName = "wbcode_vchr";
            this.wbcode_bi_rads.HeaderText = "五笔码";
            this.wbcode_bi_rads.Name = "wbcode_bi_rads";
            this.wbcode_bi_rads.ReadOnly = true;
            this.wbcode_bi_rads.Visible = false;
            // 
            // biradsstatus_bi_rads
            // 
            this.biradsstatus_bi_rads.DataPropertyName = "biradsstatus_int";
            this.biradsstatus_bi_rads.HeaderText = "关联";
            this.biradsstatus_bi_rads.Name = "biradsstatus_bi_rads";
            this.biradsstatus_bi_rads.Visible = false;
            // 
            // frmDictBI_RADS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(868, 461);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmDictBI_RADS";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "乳腺癌BI-RADS分级";
            this.Load += new System.EventHandler(this.frmDictBI_RADS_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvBI_RADS)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvDataFalse)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvDataTure)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        internal System.Windows.Forms.DataGridView m_dgvBI_RADS;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        internal System.Windows.Forms.DataGridView m_dgvDataFalse;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        internal System.Windows.Forms.Label m_lblRemoveRecord;
        internal System.Windows.Forms.Label m_lblAddRecord;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        internal System.Windows.Forms.Button m_btnDel;
        internal System.Windows.Forms.Button m_btnEdit;
        internal System.Windows.Forms.TextBox m_txtEdit;
        internal System.Windows.Forms.Button m_btnAdd;
        private System.Windows.Forms.DataGridViewTextBoxColumn index_int;
        private System.Windows.Forms.DataGridViewTextBoxColumn level_vchr;
        internal System.Windows.Forms.DataGridView m_dgvDataTure;
        private System.Windows.Forms.DataGridViewTextBoxColumn partid;
        private System.Windows.Forms.DataGridViewTextBoxColumn assistcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn partname;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeid;
        private System.Windows.Forms.DataGridViewTextBoxColumn pycode;
        private System.Windows.Forms.DataGridViewTextBoxColumn wbcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn biradsstatus_int;
        private System.Windows.Forms.DataGridViewTextBoxColumn partid_bi_rads;
        private System.Windows.Forms.DataGridViewTextBoxColumn assistcode_bi_rads;
        private System.Windows.Forms.DataGridViewTextBoxColumn partname_bi_rads;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeid_bi_rads;
        private System.Windows.Forms.DataGridViewTextBoxColumn pycode_bi_rads;
        private System.Windows.Forms.DataGridViewTextBoxColumn wbcode_bi_rads;
        private System.Windows.Forms.DataGridViewTextBoxColumn biradsstatus_bi_rads;
    }
}
