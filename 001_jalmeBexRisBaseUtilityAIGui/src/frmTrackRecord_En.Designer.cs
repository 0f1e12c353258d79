namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    partial class frmTrackRecord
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
            this.m_tlpTool = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_chkTrack = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_lblLuminanceRange = new System.Windows.Forms.Label();
            this.m_lblSaturationRange = new System.Windows.Forms.Label();
            this.m_lblVerticalMigration = new System.Windows.Forms.Label();
            this.m_lblHorizontalMigration = new System.Windows.Forms.Label();
            this.m_lblScanningRadius = new System.Windows.Forms.Label();
            this.m_cboMirrorMode = new System.Windows.Forms.ComboBox();
            this.m_cboScanningMethod = new System.Windows.Forms.ComboBox();
            this.m_cboVideoSource = new System.Windows.Forms.ComboBox();
            this.m_lblVideoSource = new System.Windows.Forms.Label();
            this.m_lblScanningMethod = new System.Windows.Forms.Label();
            this.m_lblMirrorMode = new System.Windows.Forms.Label();
            this.m_tbaScanningRadius = new System.Windows.Forms.TrackBar();
            this.m_tbaHorizontalMigration = new System.Windows.Forms.TrackBar();
            this.m_tbaVerticalMigration = new System.Windows.Forms.TrackBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_chkDark = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_uclSaturationRange = new System.Windows.Forms.Integration.ElementHost();
            this.m_rtbSaturationRange = new clsUcl_RangeTrackBar();
            this.m_uclLuminanceRange = new System.Windows.Forms.Integration.ElementHost();
            this.m_rtbLuminanceRange = new clsUcl_RangeTrackBar();
            this.m_tlpBtnG = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnSaveImage = new System.Windows.Forms.Button();
            this.m_btnPause = new System.Windows.Forms.Button();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_btnCameraSwitch = new System.Windows.Forms.Button();
            this.m_pnlParamExpand = new System.Windows.Forms.Panel();
            this.m_btnParamExpand = new System.Windows.Forms.Button();
            this.m_pnlParamContract = new System.Windows.Forms.Panel();
            this.m_btnParamContract = new System.Windows.Forms.Button();
            this.m_pboImage = new clsUcl_PictureEx();
            this.m_tlpTool.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbaScanningRadius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbaHorizontalMigration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbaVerticalMigration)).BeginInit();
            this.panel1.SuspendLayout();
            this.m_tlpBtnG.SuspendLayout();
            this.m_pnlParamExpand.SuspendLayout();
            this.m_pnlParamContract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboImage)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpTool
            // 
            this.m_tlpTool.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.m_tlpTool.ColumnCount = 2;
            this.m_tlpTool.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpTool.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpTool.Controls.Add(this.panel3, 0, 6);
            this.m_tlpTool.Controls.Add(this.panel2, 0, 0);
            this.m_tlpTool.Controls.Add(this.label3, 0, 2);
            this.m_tlpTool.Controls.Add(this.m_lblLuminanceRange, 0, 12);
            this.m_tlpTool.Controls.Add(this.m_lblSaturationRange, 0, 11);
            this.m_tlpTool.Controls.Add(this.m_lblVerticalMigration, 0, 9);
            this.m_tlpTool.Controls.Add(this.m_lblHorizontalMigration, 0, 8);
            this.m_tlpTool.Controls.Add(this.m_lblScanningRadius, 0, 7);
            this.m_tlpTool.Controls.Add(this.m_cboMirrorMode, 1, 5);
            this.m_tlpTool.Controls.Add(this.m_cboScanningMethod, 1, 4);
            this.m_tlpTool.Controls.Add(this.m_cboVideoSource, 1, 3);
            this.m_tlpTool.Controls.Add(this.m_lblVideoSource, 0, 3);
            this.m_tlpTool.Controls.Add(this.m_lblScanningMethod, 0, 4);
            this.m_tlpTool.Controls.Add(this.m_lblMirrorMode, 0, 5);
            this.m_tlpTool.Controls.Add(this.m_tbaScanningRadius, 1, 7);
            this.m_tlpTool.Controls.Add(this.m_tbaHorizontalMigration, 1, 8);
            this.m_tlpTool.Controls.Add(this.m_tbaVerticalMigration, 1, 9);
            this.m_tlpTool.Controls.Add(this.panel1, 0, 10);
            this.m_tlpTool.Controls.Add(this.m_uclSaturationRange, 1, 11);
            this.m_tlpTool.Controls.Add(this.m_uclLuminanceRange, 1, 12);
            this.m_tlpTool.Controls.Add(this.m_tlpBtnG, 0, 1);
            this.m_tlpTool.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_tlpTool.Location = new System.Drawing.Point(506, 0);
            this.m_tlpTool.Name = "m_tlpTool";
            this.m_tlpTool.RowCount = 14;
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.m_tlpTool.Size = new System.Drawing.Size(400, 450);
            this.m_tlpTool.TabIndex = 0;
            this.m_tlpTool.Visible = false;
            // 
            // panel3
            // 
            this.m_tlpTool.SetColumnSpan(this.panel3, 2);
            this.panel3.Controls.Add(this.m_chkTrack);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 210);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(3);
            this.panel3.Size = new System.Drawing.Size(400, 34);
            this.panel3.TabIndex = 26;
            // 
            // m_chkTrack
            // 
            this.m_chkTrack.AutoSize = true;
            this.m_chkTrack.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this.m_chkTrack.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_chkTrack.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_chkTrack.ForeColor = System.Drawing.Color.White;
            this.m_chkTrack.Location = new System.Drawing.Point(324, 3);
            this.m_chkTrack.Name = "m_chkTrack";
            this.m_chkTrack.Size = new System.Drawing.Size(73, 28);
            this.m_chkTrack.TabIndex = 18;
            this.m_chkTrack.Text = "Track";
            this.m_chkTrack.UseVisualStyleBackColor = false;
            this.m_chkTrack.CheckedChanged += new System.EventHandler(this.m_chkTrack_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(394, 28);
            this.label1.TabIndex = 17;
            this.label1.Text = "Scan settings";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.m_tlpTool.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3);
            this.panel2.Size = new System.Drawing.Size(400, 34);
            this.panel2.TabIndex = 24;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(394, 28);
            this.label4.TabIndex = 17;
            this.label4.Text = "Function menu";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this.m_tlpTool.SetColumnSpan(this.label3, 2);
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 77);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(394, 28);
            this.label3.TabIndex = 23;
            this.label3.Text = "Mode settings";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLuminanceRange
            // 
            this.m_lblLuminanceRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLuminanceRange.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblLuminanceRange.ForeColor = System.Drawing.Color.White;
            this.m_lblLuminanceRange.Location = new System.Drawing.Point(3, 417);
            this.m_lblLuminanceRange.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblLuminanceRange.Name = "m_lblLuminanceRange";
            this.m_lblLuminanceRange.Size = new System.Drawing.Size(194, 28);
            this.m_lblLuminanceRange.TabIndex = 21;
            this.m_lblLuminanceRange.Text = "Pureness range[0,255]";
            this.m_lblLuminanceRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblSaturationRange
            // 
            this.m_lblSaturationRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSaturationRange.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblSaturationRange.ForeColor = System.Drawing.Color.White;
            this.m_lblSaturationRange.Location = new System.Drawing.Point(3, 383);
            this.m_lblSaturationRange.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblSaturationRange.Name = "m_lblSaturationRange";
            this.m_lblSaturationRange.Size = new System.Drawing.Size(194, 28);
            this.m_lblSaturationRange.TabIndex = 18;
            this.m_lblSaturationRange.Text = "Saturation range[0,255]";
            this.m_lblSaturationRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblVerticalMigration
            // 
            this.m_lblVerticalMigration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblVerticalMigration.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblVerticalMigration.ForeColor = System.Drawing.Color.White;
            this.m_lblVerticalMigration.Location = new System.Drawing.Point(3, 315);
            this.m_lblVerticalMigration.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblVerticalMigration.Name = "m_lblVerticalMigration";
            this.m_lblVerticalMigration.Size = new System.Drawing.Size(194, 28);
            this.m_lblVerticalMigration.TabIndex = 15;
            this.m_lblVerticalMigration.Text = "Vertical offset[0]";
            this.m_lblVerticalMigration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblHorizontalMigration
            // 
            this.m_lblHorizontalMigration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblHorizontalMigration.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblHorizontalMigration.ForeColor = System.Drawing.Color.White;
            this.m_lblHorizontalMigration.Location = new System.Drawing.Point(3, 281);
            this.m_lblHorizontalMigration.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblHorizontalMigration.Name = "m_lblHorizontalMigration";
            this.m_lblHorizontalMigration.Size = new System.Drawing.Size(194, 28);
            this.m_lblHorizontalMigration.TabIndex = 14;
            this.m_lblHorizontalMigration.Text = "Horizontal offset[0]";
            this.m_lblHorizontalMigration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblScanningRadius
            // 
            this.m_lblScanningRadius.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblScanningRadius.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblScanningRadius.ForeColor = System.Drawing.Color.White;
            this.m_lblScanningRadius.Location = new System.Drawing.Point(3, 247);
            this.m_lblScanningRadius.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblScanningRadius.Name = "m_lblScanningRadius";
            this.m_lblScanningRadius.Size = new System.Drawing.Size(194, 28);
            this.m_lblScanningRadius.TabIndex = 13;
            this.m_lblScanningRadius.Text = "Scan radius[0]";
            this.m_lblScanningRadius.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_cboMirrorMode
            // 
            this.m_cboMirrorMode.BackColor = System.Drawing.Color.White;
            this.m_cboMirrorMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cboMirrorMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboMirrorMode.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.m_cboMirrorMode.FormattingEnabled = true;
            this.m_cboMirrorMode.Location = new System.Drawing.Point(203, 179);
            this.m_cboMirrorMode.Name = "m_cboMirrorMode";
            this.m_cboMirrorMode.Size = new System.Drawing.Size(194, 29);
            this.m_cboMirrorMode.TabIndex = 2;
            this.m_cboMirrorMode.SelectedIndexChanged += new System.EventHandler(this.m_cboMirrorMode_SelectedIndexChanged);
            // 
            // m_cboScanningMethod
            // 
            this.m_cboScanningMethod.BackColor = System.Drawing.Color.White;
            this.m_cboScanningMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cboScanningMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboScanningMethod.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.m_cboScanningMethod.FormattingEnabled = true;
            this.m_cboScanningMethod.Location = new System.Drawing.Point(203, 145);
            this.m_cboScanningMethod.Name = "m_cboScanningMethod";
            this.m_cboScanningMethod.Size = new System.Drawing.Size(194, 29);
            this.m_cboScanningMethod.TabIndex = 1;
            this.m_cboScanningMethod.SelectedIndexChanged += new System.EventHandler(this.m_cboScanningMethod_SelectedIndexChanged);
            // 
            // m_cboVideoSource
            // 
            this.m_cboVideoSource.BackColor = System.Drawing.Color.White;
            this.m_cboVideoSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cboVideoSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboVideoSource.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.m_cboVideoSource.FormattingEnabled = true;
            this.m_cboVideoSource.Location = new System.Drawing.Point(203, 111);
            this.m_cboVideoSource.Name = "m_cboVideoSource";
            this.m_cboVideoSource.Size = new System.Drawing.Size(194, 29);
            this.m_cboVideoSource.TabIndex = 0;
            this.m_cboVideoSource.SelectedIndexChanged += new System.EventHandler(this.m_cboVideoSource_SelectedIndexChanged);
            // 
            // m_lblVideoSource
            // 
            this.m_lblVideoSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblVideoSource.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblVideoSource.ForeColor = System.Drawing.Color.White;
            this.m_lblVideoSource.Location = new System.Drawing.Point(3, 111);
            this.m_lblVideoSource.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblVideoSource.Name = "m_lblVideoSource";
            this.m_lblVideoSource.Size = new System.Drawing.Size(194, 28);
            this.m_lblVideoSource.TabIndex = 3;
            this.m_lblVideoSource.Text = "Select source";
            this.m_lblVideoSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblScanningMethod
            // 
            this.m_lblScanningMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblScanningMethod.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblScanningMethod.ForeColor = System.Drawing.Color.White;
            this.m_lblScanningMethod.Location = new System.Drawing.Point(3, 145);
            this.m_lblScanningMethod.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblScanningMethod.Name = "m_lblScanningMethod";
            this.m_lblScanningMethod.Size = new System.Drawing.Size(194, 28);
            this.m_lblScanningMethod.TabIndex = 4;
            this.m_lblScanningMethod.Text = "Scan mode";
            this.m_lblScanningMethod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblMirrorMode
            // 
            this.m_lblMirrorMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblMirrorMode.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblMirrorMode.ForeColor = System.Drawing.Color.White;
            this.m_lblMirrorMode.Location = new System.Drawing.Point(3, 179);
            this.m_lblMirrorMode.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblMirrorMode.Name = "m_lblMirrorMode";
            this.m_lblMirrorMode.Size = new System.Drawing.Size(194, 28);
            this.m_lblMirrorMode.TabIndex = 5;
            this.m_lblMirrorMode.Text = "Mirroring mode";
            this.m_lblMirrorMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_tbaScanningRadius
            // 
            this.m_tbaScanningRadius.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbaScanningRadius.Location = new System.Drawing.Point(203, 247);
            this.m_tbaScanningRadius.Maximum = 40;
            this.m_tbaScanningRadius.Minimum = -100;
            this.m_tbaScanningRadius.Name = "m_tbaScanningRadius";
            this.m_tbaScanningRadius.Size = new System.Drawing.Size(194, 28);
            this.m_tbaScanningRadius.SmallChange = 5;
            this.m_tbaScanningRadius.TabIndex = 8;
            this.m_tbaScanningRadius.TickFrequency = 10;
            this.m_tbaScanningRadius.Scroll += new System.EventHandler(this.m_tbaScanningRadius_Scroll);
            // 
            // m_tbaHorizontalMigration
            // 
            this.m_tbaHorizontalMigration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbaHorizontalMigration.Location = new System.Drawing.Point(203, 281);
            this.m_tbaHorizontalMigration.Maximum = 50;
            this.m_tbaHorizontalMigration.Minimum = -50;
            this.m_tbaHorizontalMigration.Name = "m_tbaHorizontalMigration";
            this.m_tbaHorizontalMigration.Size = new System.Drawing.Size(194, 28);
            this.m_tbaHorizontalMigration.SmallChange = 5;
            this.m_tbaHorizontalMigration.TabIndex = 9;
            this.m_tbaHorizontalMigration.TickFrequency = 10;
            this.m_tbaHorizontalMigration.Scroll += new System.EventHandler(this.m_tbaHorizontalMigration_Scroll);
            // 
            // m_tbaVerticalMigration
            // 
            this.m_tbaVerticalMigration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbaVerticalMigration.Location = new System.Drawing.Point(203, 315);
            this.m_tbaVerticalMigration.Maximum = 50;
            this.m_tbaVerticalMigration.Minimum = -50;
            this.m_tbaVerticalMigration.Name = "m_tbaVerticalMigration";
            this.m_tbaVerticalMigration.Size = new System.Drawing.Size(194, 28);
            this.m_tbaVerticalMigration.SmallChange = 5;
            this.m_tbaVerticalMigration.TabIndex = 10;
            this.m_tbaVerticalMigration.TickFrequency = 10;
            this.m_tbaVerticalMigration.Scroll += new System.EventHandler(this.m_tbaVerticalMigration_Scroll);
            // 
            // panel1
            // 
            this.m_tlpTool.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.m_chkDark);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 346);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(400, 34);
            this.panel1.TabIndex = 17;
            // 
            // m_chkDark
            // 
            this.m_chkDark.AutoSize = true;
            this.m_chkDark.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this.m_chkDark.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_chkDark.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_chkDark.ForeColor = System.Drawing.Color.White;
            this.m_chkDark.Location = new System.Drawing.Point(295, 3);
            this.m_chkDark.Name = "m_chkDark";
            this.m_chkDark.Size = new System.Drawing.Size(102, 28);
            this.m_chkDark.TabIndex = 18;
            this.m_chkDark.Text = "Dim light";
            this.m_chkDark.UseVisualStyleBackColor = false;
            this.m_chkDark.CheckedChanged += new System.EventHandler(this.m_chkDark_CheckedChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(394, 28);
            this.label6.TabIndex = 17;
            this.label6.Text = "Tracking settings";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_uclSaturationRange
            // 
            this.m_uclSaturationRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_uclSaturationRange.Location = new System.Drawing.Point(203, 383);
            this.m_uclSaturationRange.Name = "m_uclSaturationRange";
            this.m_uclSaturationRange.Size = new System.Drawing.Size(194, 28);
            this.m_uclSaturationRange.TabIndex = 19;
            this.m_uclSaturationRange.Text = "elementHost1";
            this.m_uclSaturationRange.Child = this.m_rtbSaturationRange;
            // 
            // m_uclLuminanceRange
            // 
            this.m_uclLuminanceRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_uclLuminanceRange.Location = new System.Drawing.Point(203, 417);
            this.m_uclLuminanceRange.Name = "m_uclLuminanceRange";
            this.m_uclLuminanceRange.Size = new System.Drawing.Size(194, 28);
            this.m_uclLuminanceRange.TabIndex = 22;
            this.m_uclLuminanceRange.Text = "elementHost2";
            this.m_uclLuminanceRange.Child = this.m_rtbLuminanceRange;
            // 
            // m_tlpBtnG
            // 
            this.m_tlpBtnG.ColumnCount = 4;
            this.m_tlpTool.SetColumnSpan(this.m_tlpBtnG, 2);
            this.m_tlpBtnG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpBtnG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpBtnG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpBtnG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpBtnG.Controls.Add(this.m_btnSaveImage, 3, 0);
            this.m_tlpBtnG.Controls.Add(this.m_btnPause, 2, 0);
            this.m_tlpBtnG.Controls.Add(this.m_btnReset, 1, 0);
            this.m_tlpBtnG.Controls.Add(this.m_btnCameraSwitch, 0, 0);
            this.m_tlpBtnG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpBtnG.ForeColor = System.Drawing.Color.White;
            this.m_tlpBtnG.Location = new System.Drawing.Point(3, 37);
            this.m_tlpBtnG.Name = "m_tlpBtnG";
            this.m_tlpBtnG.RowCount = 1;
            this.m_tlpBtnG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpBtnG.Size = new System.Drawing.Size(394, 34);
            this.m_tlpBtnG.TabIndex = 25;
            // 
            // m_btnSaveImage
            // 
            this.m_btnSaveImage.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btnSaveImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnSaveImage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.m_btnSaveImage.FlatAppearance.BorderSize = 0;
            this.m_btnSaveImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSaveImage.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnSaveImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnSaveImage.ImageKey = "(无)";
            this.m_btnSaveImage.Location = new System.Drawing.Point(297, 3);
            this.m_btnSaveImage.Name = "m_btnSaveImage";
            this.m_btnSaveImage.Size = new System.Drawing.Size(94, 28);
            this.m_btnSaveImage.TabIndex = 55;
            this.m_btnSaveImage.Text = "Gather frame";
            this.m_btnSaveImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnSaveImage.UseVisualStyleBackColor = false;
            this.m_btnSaveImage.Click += new System.EventHandler(this.m_btnSaveImage_Click);
            // 
            // m_btnPause
            // 
            this.m_btnPause.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btnPause.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnPause.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.m_btnPause.FlatAppearance.BorderSize = 0;
            this.m_btnPause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnPause.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnPause.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnPause.ImageKey = "(无)";
            this.m_btnPause.Location = new System.Drawing.Point(199, 3);
            this.m_btnPause.Name = "m_btnPause";
            this.m_btnPause.Size = new System.Drawing.Size(92, 28);
            this.m_btnPause.TabIndex = 54;
            this.m_btnPause.Text = "Freeze frame";
            this.m_btnPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnPause.UseVisualStyleBackColor = false;
            this.m_btnPause.Click += new System.EventHandler(this.m_btnPause_Click);
            // 
            // m_btnReset
            // 
            this.m_btnReset.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btnReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnReset.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.m_btnReset.FlatAppearance.BorderSize = 0;
            this.m_btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnReset.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnReset.ImageKey = "(无)";
            this.m_btnReset.Location = new System.Drawing.Point(101, 3);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(92, 28);
            this.m_btnReset.TabIndex = 53;
            this.m_btnReset.Text = "Reset Parm";
            this.m_btnReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnReset.UseVisualStyleBackColor = false;
            this.m_btnReset.Click += new System.EventHandler(this.m_btnReset_Click);
            // 
            // m_btnCameraSwitch
            // 
            this.m_btnCameraSwitch.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btnCameraSwitch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnCameraSwitch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.m_btnCameraSwitch.FlatAppearance.BorderSize = 0;
            this.m_btnCameraSwitch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnCameraSwitch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnCameraSwitch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnCameraSwitch.ImageKey = "(无)";
            this.m_btnCameraSwitch.Location = new System.Drawing.Point(3, 3);
            this.m_btnCameraSwitch.Name = "m_btnCameraSwitch";
            this.m_btnCameraSwitch.Size = new System.Drawing.Size(92, 28);
            this.m_btnCameraSwitch.TabIndex = 52;
            this.m_btnCameraSwitch.Text = "Turn on Camera";
            this.m_btnCameraSwitch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnCameraSwitch.UseVisualStyleBackColor = false;
            this.m_btnCameraSwitch.Click += new System.EventHandler(this.m_btnCameraSwitch_Click);
            // 
            // m_pnlParamExpand
            // 
            this.m_pnlParamExpand.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.m_pnlParamExpand.Controls.Add(this.m_btnParamExpand);
            this.m_pnlParamExpand.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_pnlParamExpand.Location = new System.Drawing.Point(478, 0);
            this.m_pnlParamExpand.Name = "m_pnlParamExpand";
            this.m_pnlParamExpand.Size = new System.Drawing.Size(28, 450);
            this.m_pnlParamExpand.TabIndex = 2;
            // 
            // m_btnParamExpand
            // 
            this.m_btnParamExpand.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btnParamExpand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnParamExpand.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.m_btnParamExpand.FlatAppearance.BorderSize = 0;
            this.m_btnParamExpand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnParamExpand.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnParamExpand.ForeColor = System.Drawing.Color.White;
            this.m_btnParamExpand.ImageKey = "(无)";
            this.m_btnParamExpand.Location = new System.Drawing.Point(0, 0);
            this.m_btnParamExpand.Name = "m_btnParamExpand";
            this.m_btnParamExpand.Size = new System.Drawing.Size(28, 450);
            this.m_btnParamExpand.TabIndex = 53;
            this.m_btnParamExpand.Text = "Expand";
            this.m_btnParamExpand.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnParamExpand.UseVisualStyleBackColor = false;
            this.m_btnParamExpand.Click += new System.EventHandler(this.m_btnParamExpand_Click);
            // 
            // m_pnlParamContract
            // 
            this.m_pnlParamContract.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.m_pnlParamContract.Controls.Add(this.m_btnParamContract);
            this.m_pnlParamContract.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_pnlParamContract.Location = new System.Drawing.Point(450, 0);
            this.m_pnlParamContract.Name = "m_pnlParamContract";
            this.m_pnlParamContract.Size = new System.Drawing.Size(28, 450);
            this.m_pnlParamContract.TabIndex = 3;
            // 
            // m_btnParamContract
            // 
            this.m_btnParamContract.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btnParamContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnParamContract.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.m_btnParamContract.FlatAppearance.BorderSize = 0;
            this.m_btnParamContract.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnParamContract.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnParamContract.ForeColor = System.Drawing.Color.White;
            this.m_btnParamContract.ImageKey = "(无)";
            this.m_btnParamContract.Location = new System.Drawing.Point(0, 0);
            this.m_btnParamContract.Name = "m_btnParamContract";
            this.m_btnParamContract.Size = new System.Drawing.Size(28, 450);
            this.m_btnParamContract.TabIndex = 53;
            this.m_btnParamContract.Text = "Hide";
            this.m_btnParamContract.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnParamContract.UseVisualStyleBackColor = false;
            this.m_btnParamContract.Click += new System.EventHandler(this.m_btnParamContract_Click);
            // 
            // m_pboImage
            // 
            this.m_pboImage.BackColor = System.Drawing.Color.Black;
            this.m_pboImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pboImage.Location = new System.Drawing.Point(0, 0);
            this.m_pboImage.Name = "m_pboImage";
            this.m_pboImage.Size = new System.Drawing.Size(450, 450);
            this.m_pboImage.TabIndex = 1;
            this.m_pboImage.TabStop = false;
            this.m_pboImage.Paint += new System.Windows.Forms.PaintEventHandler(this.m_pboImage_Paint);
            this.m_pboImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_pboImage_MouseDown);
            this.m_pboImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_pboImage_MouseMove);
            this.m_pboImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_pboImage_MouseUp);
            // 
            // frmTrackRecord_en
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 450);
            this.Controls.Add(this.m_pboImage);
            this.Controls.Add(this.m_pnlParamContract);
            this.Controls.Add(this.m_pnlParamExpand);
            this.Controls.Add(this.m_tlpTool);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmTrackRecord_en";
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTrackRecord_FormClosing);
            this.m_tlpTool.ResumeLayout(false);
            this.m_tlpTool.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbaScanningRadius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbaHorizontalMigration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbaVerticalMigration)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_tlpBtnG.ResumeLayout(false);
            this.m_pnlParamExpand.ResumeLayout(false);
            this.m_pnlParamContract.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pboImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.TableLayoutPanel m_tlpTool;
        private System.Windows.Forms.ComboBox m_cboMirrorMode;
        private System.Windows.Forms.ComboBox m_cboScanningMethod;
        private System.Windows.Forms.ComboBox m_cboVideoSource;
        private System.Windows.Forms.Label m_lblVideoSource;
        private System.Windows.Forms.Label m_lblScanningMethod;
        private System.Windows.Forms.Label m_lblMirrorMode;
        private System.Windows.Forms.Label m_lblLuminanceRange;
        private System.Windows.Forms.Label m_lblSaturationRange;
        private System.Windows.Forms.Label m_lblVerticalMigration;
        private System.Windows.Forms.Label m_lblHorizontalMigration;
        private System.Windows.Forms.Label m_lblScanningRadius;
        internal System.Windows.Forms.TrackBar m_tbaScanningRadius;
        internal System.Windows.Forms.TrackBar m_tbaHorizontalMigration;
        internal System.Windows.Forms.TrackBar m_tbaVerticalMigration;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox m_chkDark;
        private System.Windows.Forms.Label label6;
        private clsUcl_PictureEx m_pboImage;
        internal System.Windows.Forms.Integration.ElementHost m_uclSaturationRange;
        internal clsUcl_RangeTrackBar m_rtbSaturationRange;
        internal System.Windows.Forms.Integration.ElementHost m_uclLuminanceRange;
        internal clsUcl_RangeTrackBar m_rtbLuminanceRange;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel m_tlpBtnG;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox m_chkTrack;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Button m_btnPause;
        internal System.Windows.Forms.Button m_btnReset;
        internal System.Windows.Forms.Button m_btnCameraSwitch;
        private System.Windows.Forms.Panel m_pnlParamExpand;
        internal System.Windows.Forms.Button m_btnParamExpand;
        private System.Windows.Forms.Panel m_pnlParamContract;
        internal System.Windows.Forms.Button m_btnParamContract;
        internal System.Windows.Forms.Button m_btnSaveImage;
    }
}
