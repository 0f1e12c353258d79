using jalmeBex.Ris.Base.Utility_AI.Gui;
namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    partial class frmBultrasoundWorkStation_sz
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBultrasoundWorkStation_sz));
            this.lsvApplyList = new System.Windows.Forms.ListView();
            this.序号1 = new System.Windows.Forms.ColumnHeader();
            this.类别1 = new System.Windows.Forms.ColumnHeader();
            this.申请号1 = new System.Windows.Forms.ColumnHeader();
            this.姓名1 = new System.Windows.Forms.ColumnHeader();
            this.性别1 = new System.Windows.Forms.ColumnHeader();
            this.年龄1 = new System.Windows.Forms.ColumnHeader();
            this.检查部位1 = new System.Windows.Forms.ColumnHeader();
            this.申请日期 = new System.Windows.Forms.ColumnHeader();
            this.检查时间 = new System.Windows.Forms.ColumnHeader();
            this.诊疗卡号 = new System.Windows.Forms.ColumnHeader();
            this.住院号 = new System.Windows.Forms.ColumnHeader();
            this.电话 = new System.Windows.Forms.ColumnHeader();
            this.家庭地址 = new System.Windows.Forms.ColumnHeader();
            this.m_conMenuAllergic = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemQuery = new System.Windows.Forms.MenuItem();
            this.lsvRegisterList = new System.Windows.Forms.ListView();
            this.Index2 = new System.Windows.Forms.ColumnHeader();
            this.类别2 = new System.Windows.Forms.ColumnHeader();
            this.超声号2 = new System.Windows.Forms.ColumnHeader();
            this.姓名2 = new System.Windows.Forms.ColumnHeader();
            this.性别2 = new System.Windows.Forms.ColumnHeader();
            this.年龄2 = new System.Windows.Forms.ColumnHeader();
            this.检查部位2 = new System.Windows.Forms.ColumnHeader();
            this.登记时间2 = new System.Windows.Forms.ColumnHeader();
            this.检查时间2 = new System.Windows.Forms.ColumnHeader();
            this.缴费明细2 = new System.Windows.Forms.ColumnHeader();
            this.lsvFinishList = new System.Windows.Forms.ListView();
            this.Index3 = new System.Windows.Forms.ColumnHeader();
            this.类别3 = new System.Windows.Forms.ColumnHeader();
            this.超声号3 = new System.Windows.Forms.ColumnHeader();
            this.姓名3 = new System.Windows.Forms.ColumnHeader();
            this.性别3 = new System.Windows.Forms.ColumnHeader();
            this.年龄3 = new System.Windows.Forms.ColumnHeader();
            this.检查部位3 = new System.Windows.Forms.ColumnHeader();
            this.登记时间3 = new System.Windows.Forms.ColumnHeader();
            this.检查时间3 = new System.Windows.Forms.ColumnHeader();
            this.缴费明细3 = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_btnPrint = new System.Windows.Forms.Button();
            this.ckb_AutoSwitched = new System.Windows.Forms.CheckBox();
            this.ckb_AutoSave = new System.Windows.Forms.CheckBox();
            this.m_dtpBirth = new System.Windows.Forms.DateTimePicker();
            this.listView_LesionInfo = new System.Windows.Forms.ListView();
            this.Index = new System.Windows.Forms.ColumnHeader();
            this.LesionCLS = new System.Windows.Forms.ColumnHeader();
            this.LesionRegion = new System.Windows.Forms.ColumnHeader();
            this.AlterCLS = new System.Windows.Forms.ColumnHeader();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menu_MinColTemplate = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menu_Template = new System.Windows.Forms.MenuItem();
            this.menuItemusetemp = new System.Windows.Forms.MenuItem();
            this.menu_CreatTemplate = new System.Windows.Forms.MenuItem();
            this.menu_changeTemplate = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.menuItemundodeleete = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItemup = new System.Windows.Forms.MenuItem();
            this.menuItemdown = new System.Windows.Forms.MenuItem();
            this.menuItemnormoal = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menu_Cut = new System.Windows.Forms.MenuItem();
            this.menu_Copy = new System.Windows.Forms.MenuItem();
            this.menuI_Paste = new System.Windows.Forms.MenuItem();
            this.menuI_Undo = new System.Windows.Forms.MenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.m_pnlMain = new System.Windows.Forms.Panel();
            this.m_pnlFill = new System.Windows.Forms.Panel();
            this.m_ctcMain = new jalmeBex.Base.Control.ctlTabControls();
            this.m_tbpList = new System.Windows.Forms.TabPage();
            this.outlookBar = new UtilityLibrary.WinControls.OutlookBar();
            this.m_pnlListBtn = new System.Windows.Forms.Panel();
            this.m_lblRetrialTips = new System.Windows.Forms.Label();
            this.m_btnRefresh = new System.Windows.Forms.Button();
            this.m_btnRegFinish = new System.Windows.Forms.Button();
            this.m_btnQueryApplyList = new System.Windows.Forms.Button();
            this.m_tbpImageProcess = new System.Windows.Forms.TabPage();
            this.panelVbox = new System.Windows.Forms.Panel();
            this.ctlViewBox1 = new jalmeBex.Pacs.Control.Dicom.Gui.ctlViewBox();
            this.panel_Thumbnail = new System.Windows.Forms.Panel();
            this.panel_Image = new System.Windows.Forms.Panel();
            this.label_Display = new System.Windows.Forms.Label();
            this.panel_Tools = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Image = new System.Windows.Forms.TableLayoutPanel();
            this.btn_Next = new System.Windows.Forms.Button();
            this.btn_Prior = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.ckb_rightBreast = new System.Windows.Forms.CheckBox();
            this.nud_PageIndex = new System.Windows.Forms.NumericUpDown();
            this.ckb_leftBreast = new System.Windows.Forms.CheckBox();
            this.btn_gotoPage = new System.Windows.Forms.Button();
            this.m_tbpPatientInfo = new System.Windows.Forms.TabPage();
            this.m_pnlPatInfo = new System.Windows.Forms.Panel();
            this.m_pnlDocTool = new System.Windows.Forms.Panel();
            this.m_txtReportDate = new System.Windows.Forms.TextBox();
            this.m_dtpReportDate = new System.Windows.Forms.DateTimePicker();
            this.label35 = new System.Windows.Forms.Label();
            this.m_txtReportDoctor = new jalmeBex.Base.Control.ctlTextBoxItemSelected();
            this.label34 = new System.Windows.Forms.Label();
            this.m_txtCheckPart = new System.Windows.Forms.TextBox();
            this.groupBox_analysis = new System.Windows.Forms.GroupBox();
            this.textBox_anaSpend = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.textBox_anaStop = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.textBox_anaStart = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.m_txtCardID = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_txtTel = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_tlpResult = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.m_txtPatholoySaw = new jalmeBex.Base.Control.ctlRichTextBox();
            this.m_txtPatholoyDiagnoses = new jalmeBex.Base.Control.ctlRichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listView_Healthy = new System.Windows.Forms.ListView();
            this.btn_LoadHealthyImage = new System.Windows.Forms.Button();
            this.groupBox_Quadrant = new System.Windows.Forms.GroupBox();
            this.listView_Quadrant = new System.Windows.Forms.ListView();
            this.btn_LoadQuadrantImage = new System.Windows.Forms.Button();
            this.clsUclPatientInfo = new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_PatientInfoSearch();
            this.clsUclCheckPart = new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart();
            this.label18 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_txtDeliverDate = new System.Windows.Forms.TextBox();
            this.m_txtRecordDate = new System.Windows.Forms.TextBox();
            this.m_txtAge = new System.Windows.Forms.TextBox();
            this.m_cboSex = new System.Windows.Forms.ComboBox();
            this.m_txtApplyDoctor = new jalmeBex.Base.Control.ctlTextBoxItemSelected();
            this.m_txtAddress = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.m_txtDept = new jalmeBex.Base.Control.ctlTextBoxItemSelected();
            this.label16 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_ID = new System.Windows.Forms.Label();
            this.groupBox_birads = new System.Windows.Forms.GroupBox();
            this.btn_SaveReportImage = new System.Windows.Forms.Button();
            this.btn_GetReportImage = new System.Windows.Forms.Button();
            this.panel_Manual_BIRADS = new System.Windows.Forms.Panel();
            this.m_cboLeftBI_RADS_Manual = new System.Windows.Forms.ComboBox();
            this.m_cboRightBI_RADS_Manual = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.m_pnlBI_RADS = new System.Windows.Forms.Panel();
            this.m_cboLeftBI_RADS = new System.Windows.Forms.ComboBox();
            this.m_cboRightBI_RADS = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label_AI_BIRADS = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_MR = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_ML = new System.Windows.Forms.FlowLayoutPanel();
            this.m_txtInPatientID = new System.Windows.Forms.TextBox();
            this.m_txtBedNO = new System.Windows.Forms.TextBox();
            this.m_txtArea = new System.Windows.Forms.TextBox();
            this.m_txtBinTime = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.m_txtIDCard = new System.Windows.Forms.TextBox();
            this.m_txtReportID = new System.Windows.Forms.TextBox();
            this.m_txtName = new System.Windows.Forms.TextBox();
            this.m_txtApplyID = new System.Windows.Forms.TextBox();
            this.m_txtBultraSoundID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_lblIDCard_Normal = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.m_lblNewInfo = new System.Windows.Forms.Label();
            this.btn_OpenDependForm = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.btn_AlterPhone = new System.Windows.Forms.Button();
            this.btn_ImageSaveAs = new System.Windows.Forms.Button();
            this.m_dtpDeliverDate = new System.Windows.Forms.DateTimePicker();
            this.m_cboCheckRoomList = new System.Windows.Forms.ComboBox();
            this.m_btnCall = new System.Windows.Forms.Button();
            this.label_Age = new System.Windows.Forms.Label();
            this.m_dtpRecordDate = new System.Windows.Forms.DateTimePicker();
            this.panel10 = new System.Windows.Forms.Panel();
            this.m_txtRemark = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.m_tbpUltrasonicResults = new System.Windows.Forms.TabPage();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_other = new System.Windows.Forms.TableLayoutPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.ctlTextBoxItemSelected1 = new jalmeBex.Base.Control.ctlTextBoxItemSelected();
            this.m_cboInType = new System.Windows.Forms.ComboBox();
            this.ctlTextBoxItemSelected2 = new jalmeBex.Base.Control.ctlTextBoxItemSelected();
            this.label42 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.m_txtChargeDetail = new System.Windows.Forms.TextBox();
            this.m_txtEyesSaw = new System.Windows.Forms.TextBox();
            this.m_txtDiagnoseAim = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.m_txtMedicalRecord = new System.Windows.Forms.TextBox();
            this.m_txtDeliverOrganism = new System.Windows.Forms.TextBox();
            this.m_pnlResultInfo = new System.Windows.Forms.Panel();
            this.m_cboFilter = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.m_cboShowSize = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_chkSet = new System.Windows.Forms.CheckBox();
            this.m_objNumHeart = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cboNegative = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.m_cboFontSize = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.m_objNumPositive = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblCapture7 = new System.Windows.Forms.LinkLabel();
            this.lblCapture6 = new System.Windows.Forms.LinkLabel();
            this.lblCapture5 = new System.Windows.Forms.LinkLabel();
            this.lblCapture4 = new System.Windows.Forms.LinkLabel();
            this.lblCapture3 = new System.Windows.Forms.LinkLabel();
            this.lblCapture2 = new System.Windows.Forms.LinkLabel();
            this.lblCapture1 = new System.Windows.Forms.LinkLabel();
            this.lblCapture0 = new System.Windows.Forms.LinkLabel();
            this.llbl7 = new System.Windows.Forms.LinkLabel();
            this.chk7 = new System.Windows.Forms.CheckBox();
            this.pic7 = new System.Windows.Forms.PictureBox();
            this.llbl6 = new System.Windows.Forms.LinkLabel();
            this.chk6 = new System.Windows.Forms.CheckBox();
            this.pic6 = new System.Windows.Forms.PictureBox();
            this.llbl5 = new System.Windows.Forms.LinkLabel();
            this.chk5 = new System.Windows.Forms.CheckBox();
            this.pic5 = new System.Windows.Forms.PictureBox();
            this.llbl4 = new System.Windows.Forms.LinkLabel();
            this.chk4 = new System.Windows.Forms.CheckBox();
            this.pic4 = new System.Windows.Forms.PictureBox();
            this.llbl3 = new System.Windows.Forms.LinkLabel();
            this.llbl2 = new System.Windows.Forms.LinkLabel();
            this.llbl1 = new System.Windows.Forms.LinkLabel();
            this.llbl0 = new System.Windows.Forms.LinkLabel();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chk2 = new System.Windows.Forms.CheckBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.chk0 = new System.Windows.Forms.CheckBox();
            this.pic3 = new System.Windows.Forms.PictureBox();
            this.pic2 = new System.Windows.Forms.PictureBox();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.pic0 = new System.Windows.Forms.PictureBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.lbl0 = new System.Windows.Forms.Label();
            this.m_tbpStatistics = new System.Windows.Forms.TabPage();
            this.panel_AIStatistics = new System.Windows.Forms.Panel();
            this.m_pnlLeft = new System.Windows.Forms.Panel();
            this.m_ctcSupport = new jalmeBex.Base.Control.ctlTabControls();
            this.m_tbpImageBtnGroup = new System.Windows.Forms.TabPage();
            this.m_pnlBtnG = new System.Windows.Forms.Panel();
            this.panel_track = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btn_R4 = new System.Windows.Forms.Button();
            this.btn_L4 = new System.Windows.Forms.Button();
            this.btn_R3 = new System.Windows.Forms.Button();
            this.btn_R1 = new System.Windows.Forms.Button();
            this.btn_L1 = new System.Windows.Forms.Button();
            this.btn_L3 = new System.Windows.Forms.Button();
            this.btn_R2 = new System.Windows.Forms.Button();
            this.btn_L2 = new System.Windows.Forms.Button();
            this.m_pnlProgressBar = new System.Windows.Forms.Panel();
            this.m_lblProgressMsg = new System.Windows.Forms.Label();
            this.label_Save = new System.Windows.Forms.Label();
            this.m_lblModelVersion = new System.Windows.Forms.Label();
            this.m_tlpBtnG_64 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnOpenPicture = new System.Windows.Forms.Button();
            this.m_lstBtnViewG = new System.Windows.Forms.ImageList(this.components);
            this.m_btnCaptrue_64 = new System.Windows.Forms.Button();
            this.m_btnOpenVideo = new System.Windows.Forms.Button();
            this.m_btnAnalysis = new System.Windows.Forms.Button();
            this.m_lstCircle = new System.Windows.Forms.ImageList(this.components);
            this.m_btnConnect = new System.Windows.Forms.Button();
            this.btn_RecordVideo = new System.Windows.Forms.Button();
            this.btn_PlayVideo = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.LRToggleSwitch = new JCS.ToggleSwitch();
            this.m_tbpLesion = new System.Windows.Forms.TabPage();
            this.tblLayoutPanel_setting = new System.Windows.Forms.TableLayoutPanel();
            this.panel_filter = new System.Windows.Forms.Panel();
            this.btn_RefreshReport = new System.Windows.Forms.Button();
            this.checkBox_switch = new System.Windows.Forms.CheckBox();
            this.checkBox_track = new System.Windows.Forms.CheckBox();
            this.FilterDisableCheckedbox = new System.Windows.Forms.CheckBox();
            this.InvalidCheckedBox = new System.Windows.Forms.CheckBox();
            this.FalsePositiveCheckedBox = new System.Windows.Forms.CheckBox();
            this.TruePositiveCheckedBox = new System.Windows.Forms.CheckBox();
            this.ckb_Similar = new System.Windows.Forms.CheckBox();
            this.panel_LesionInfo = new System.Windows.Forms.Panel();
            this.comboBox_alter = new System.Windows.Forms.ComboBox();
            this.panel_statistic = new System.Windows.Forms.Panel();
            this.textBox_PatientInfo = new System.Windows.Forms.TextBox();
            this.textBox_Info = new System.Windows.Forms.TextBox();
            this.m_tbpTrack = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label_Track = new System.Windows.Forms.Label();
            this.btn_RefreshImgLst = new System.Windows.Forms.Button();
            this.btn_SaveTrack = new System.Windows.Forms.Button();
            this.picBox_Track = new System.Windows.Forms.PictureBox();
            this.textBox_ImageUID = new System.Windows.Forms.TextBox();
            this.m_tbpModel = new System.Windows.Forms.TabPage();
            this.m_trvTemplate = new System.Windows.Forms.TreeView();
            this.m_tbpSetting = new System.Windows.Forms.TabPage();
            this.panel_tbpSetting = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_setting1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_cls1 = new System.Windows.Forms.CheckBox();
            this.checkBox_cls3 = new System.Windows.Forms.CheckBox();
            this.checkBox_cls2 = new System.Windows.Forms.CheckBox();
            this.checkBox_cls5 = new System.Windows.Forms.CheckBox();
            this.checkBox_cls6 = new System.Windows.Forms.CheckBox();
            this.checkBox_cls4 = new System.Windows.Forms.CheckBox();
            this.ckb_Breast = new System.Windows.Forms.CheckBox();
            this.ckb_Color = new System.Windows.Forms.CheckBox();
            this.ckb_Double = new System.Windows.Forms.CheckBox();
            this.m_pnlImgView = new System.Windows.Forms.Panel();
            this.m_pnlTool = new System.Windows.Forms.Panel();
            this.m_linkSetPath = new System.Windows.Forms.LinkLabel();
            this.m_btnTrackRecord = new System.Windows.Forms.Button();
            this.m_btnExit = new System.Windows.Forms.Button();
            this.m_btnExcel = new System.Windows.Forms.Button();
            this.m_btnReUse = new System.Windows.Forms.Button();
            this.m_btnFind = new System.Windows.Forms.Button();
            this.m_cmdSet = new System.Windows.Forms.Button();
            this.btn_Freeze = new System.Windows.Forms.Button();
            this.btn_SaveIntervalInfo = new System.Windows.Forms.Button();
            this.m_cboAnalysisInterval = new System.Windows.Forms.ComboBox();
            this.m_cboImageRegion = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.m_cboPlayInterval = new System.Windows.Forms.ComboBox();
            this.btn_ScreeningPrint = new System.Windows.Forms.Button();
            this.btn_Ex = new System.Windows.Forms.Button();
            this.m_btnAudit = new System.Windows.Forms.Button();
            this.m_cboBSModel = new System.Windows.Forms.ComboBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.m_btnPreview = new System.Windows.Forms.Button();
            this.m_btnCommit = new System.Windows.Forms.Button();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.m_btnDel = new System.Windows.Forms.Button();
            this.m_btnNew = new System.Windows.Forms.Button();
            this.m_cmdApplyForm = new System.Windows.Forms.Button();
            this.m_btnSpitPrintPre = new System.Windows.Forms.Button();
            this.m_btnSpitPrint = new System.Windows.Forms.Button();
            this.imageListSuolt = new System.Windows.Forms.ImageList(this.components);
            this.m_cboDeptType = new System.Windows.Forms.ComboBox();
            this.printDocument2 = new System.Drawing.Printing.PrintDocument();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.前后帧toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重新测距ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.发动到报告ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查看大图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_cmsMenuNew = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新建报告单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddPatientCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_bgwTemplate = new System.ComponentModel.BackgroundWorker();
            this.m_bgwApplyList = new System.ComponentModel.BackgroundWorker();
            this.m_bgwRegAndFinishList = new System.ComponentModel.BackgroundWorker();
            this.printDocument_AI = new System.Drawing.Printing.PrintDocument();
            this.m_timCheck = new System.Windows.Forms.Timer(this.components);
            this.printDocument_Screening = new System.Drawing.Printing.PrintDocument();
            this.timer_DisplayThumbnail = new System.Windows.Forms.Timer(this.components);
            this.timer_GetImageInfo = new System.Windows.Forms.Timer(this.components);
            this.timer_SaveData = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip_Q = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pnlMain.SuspendLayout();
            this.m_pnlFill.SuspendLayout();
            this.m_ctcMain.SuspendLayout();
            this.m_tbpList.SuspendLayout();
            this.m_pnlListBtn.SuspendLayout();
            this.m_tbpImageProcess.SuspendLayout();
            this.panelVbox.SuspendLayout();
            this.panel_Thumbnail.SuspendLayout();
            this.panel_Tools.SuspendLayout();
            this.tableLayoutPanel_Image.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_PageIndex)).BeginInit();
            this.m_tbpPatientInfo.SuspendLayout();
            this.m_pnlPatInfo.SuspendLayout();
            this.m_pnlDocTool.SuspendLayout();
            this.groupBox_analysis.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.m_tlpResult.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_Quadrant.SuspendLayout();
            this.groupBox_birads.SuspendLayout();
            this.panel_Manual_BIRADS.SuspendLayout();
            this.m_pnlBI_RADS.SuspendLayout();
            this.panel10.SuspendLayout();
            this.m_tbpUltrasonicResults.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tableLayoutPanel_other.SuspendLayout();
            this.panel9.SuspendLayout();
            this.m_pnlResultInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_objNumHeart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_objNumPositive)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic0)).BeginInit();
            this.m_tbpStatistics.SuspendLayout();
            this.m_pnlLeft.SuspendLayout();
            this.m_ctcSupport.SuspendLayout();
            this.m_tbpImageBtnGroup.SuspendLayout();
            this.m_pnlBtnG.SuspendLayout();
            this.panel_track.SuspendLayout();
            this.m_pnlProgressBar.SuspendLayout();
            this.m_tlpBtnG_64.SuspendLayout();
            this.panel8.SuspendLayout();
            this.m_tbpLesion.SuspendLayout();
            this.tblLayoutPanel_setting.SuspendLayout();
            this.panel_filter.SuspendLayout();
            this.panel_LesionInfo.SuspendLayout();
            this.panel_statistic.SuspendLayout();
            this.m_tbpTrack.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Track)).BeginInit();
            this.m_tbpModel.SuspendLayout();
            this.m_tbpSetting.SuspendLayout();
            this.panel_tbpSetting.SuspendLayout();
            this.tableLayoutPanel_setting1.SuspendLayout();
            this.m_pnlTool.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.m_cmsMenuNew.SuspendLayout();
            this.contextMenuStrip_Q.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsvApplyList
            // 
            this.lsvApplyList.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lsvApplyList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lsvApplyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.序号1,
            this.类别1,
            this.申请号1,
            this.姓名1,
            this.性别1,
            this.年龄1,
            this.检查部位1,
            this.申请日期,
            this.检查时间,
            this.诊疗卡号,
            this.住院号,
            this.电话,
            this.家庭地址});
            this.lsvApplyList.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lsvApplyList.ForeColor = System.Drawing.Color.White;
            this.lsvApplyList.FullRowSelect = true;
            this.lsvApplyList.GridLines = true;
            this.lsvApplyList.HideSelection = false;
            this.lsvApplyList.Location = new System.Drawing.Point(0, 23);
            this.lsvApplyList.Margin = new System.Windows.Forms.Padding(4);
            this.lsvApplyList.MultiSelect = false;
            this.lsvApplyList.Name = "lsvApplyList";
            this.lsvApplyList.Size = new System.Drawing.Size(1302, 646);
            this.lsvApplyList.TabIndex = 3;
            this.lsvApplyList.UseCompatibleStateImageBehavior = false;
            this.lsvApplyList.View = System.Windows.Forms.View.Details;
            // 
            // 序号1
            // 
            this.序号1.Text = "序号";
            // 
            // 类别1
            // 
            this.类别1.Text = "类别";
            this.类别1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.类别1.Width = 0;
            // 
            // 申请号1
            // 
            this.申请号1.Text = "申请号";
            this.申请号1.Width = 100;
            // 
            // 姓名1
            // 
            this.姓名1.Text = "姓名";
            this.姓名1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.姓名1.Width = 90;
            // 
            // 性别1
            // 
            this.性别1.Text = "性别";
            this.性别1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // 年龄1
            // 
            this.年龄1.Text = "年龄";
            this.年龄1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // 检查部位1
            // 
            this.检查部位1.Text = "检查部位";
            this.检查部位1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.检查部位1.Width = 120;
            // 
            // 申请日期
            // 
            this.申请日期.Text = "申请日期";
            this.申请日期.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.申请日期.Width = 120;
            // 
            // 检查时间
            // 
            this.检查时间.Text = "检查时间";
            this.检查时间.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.检查时间.Width = 0;
            // 
            // 诊疗卡号
            // 
            this.诊疗卡号.Width = 0;
            // 
            // 住院号
            // 
            this.住院号.Width = 0;
            // 
            // 电话
            // 
            this.电话.Width = 0;
            // 
            // 家庭地址
            // 
            this.家庭地址.Width = 0;
            // 
            // m_conMenuAllergic
            // 
            this.m_conMenuAllergic.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItemQuery});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "过敏信息";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // menuItemQuery
            // 
            this.menuItemQuery.Index = 2;
            this.menuItemQuery.Text = "查找申请单";
            this.menuItemQuery.Click += new System.EventHandler(this.menuItemQuery_Click);
            // 
            // lsvRegisterList
            // 
            this.lsvRegisterList.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lsvRegisterList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lsvRegisterList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Index2,
            this.类别2,
            this.超声号2,
            this.姓名2,
            this.性别2,
            this.年龄2,
            this.检查部位2,
            this.登记时间2,
            this.检查时间2,
            this.缴费明细2});
            this.lsvRegisterList.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lsvRegisterList.ForeColor = System.Drawing.Color.White;
            this.lsvRegisterList.FullRowSelect = true;
            this.lsvRegisterList.GridLines = true;
            this.lsvRegisterList.HideSelection = false;
            this.lsvRegisterList.Location = new System.Drawing.Point(32, 255);
            this.lsvRegisterList.Margin = new System.Windows.Forms.Padding(4);
            this.lsvRegisterList.MultiSelect = false;
            this.lsvRegisterList.Name = "lsvRegisterList";
            this.lsvRegisterList.Size = new System.Drawing.Size(161, 121);
            this.lsvRegisterList.TabIndex = 4;
            this.lsvRegisterList.UseCompatibleStateImageBehavior = false;
            this.lsvRegisterList.View = System.Windows.Forms.View.Details;
            this.lsvRegisterList.Visible = false;
            // 
            // Index2
            // 
            this.Index2.Text = "序号";
            // 
            // 类别2
            // 
            this.类别2.Text = "类别";
            this.类别2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.类别2.Width = 0;
            // 
            // 超声号2
            // 
            this.超声号2.Text = "超声号";
            this.超声号2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.超声号2.Width = 100;
            // 
            // 姓名2
            // 
            this.姓名2.Text = "姓名";
            this.姓名2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.姓名2.Width = 90;
            // 
            // 性别2
            // 
            this.性别2.Text = "性别";
            this.性别2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // 年龄2
            // 
            this.年龄2.Text = "年龄";
            this.年龄2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // 检查部位2
            // 
            this.检查部位2.Text = "检查部位";
            this.检查部位2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.检查部位2.Width = 120;
            // 
            // 登记时间2
            // 
            this.登记时间2.Text = "登记时间";
            this.登记时间2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.登记时间2.Width = 120;
            // 
            // 检查时间2
            // 
            this.检查时间2.Text = "检查时间";
            this.检查时间2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.检查时间2.Width = 180;
            // 
            // 缴费明细2
            // 
            this.缴费明细2.Text = "缴费明细";
            this.缴费明细2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.缴费明细2.Width = 150;
            // 
            // lsvFinishList
            // 
            this.lsvFinishList.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lsvFinishList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lsvFinishList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Index3,
            this.类别3,
            this.超声号3,
            this.姓名3,
            this.性别3,
            this.年龄3,
            this.检查部位3,
            this.登记时间3,
            this.检查时间3,
            this.缴费明细3});
            this.lsvFinishList.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lsvFinishList.ForeColor = System.Drawing.Color.White;
            this.lsvFinishList.FullRowSelect = true;
            this.lsvFinishList.GridLines = true;
            this.lsvFinishList.HideSelection = false;
            this.lsvFinishList.Location = new System.Drawing.Point(37, 350);
            this.lsvFinishList.Margin = new System.Windows.Forms.Padding(4);
            this.lsvFinishList.MultiSelect = false;
            this.lsvFinishList.Name = "lsvFinishList";
            this.lsvFinishList.Size = new System.Drawing.Size(161, 121);
            this.lsvFinishList.TabIndex = 5;
            this.lsvFinishList.UseCompatibleStateImageBehavior = false;
            this.lsvFinishList.View = System.Windows.Forms.View.Details;
            this.lsvFinishList.Visible = false;
            // 
            // Index3
            // 
            this.Index3.Text = "序号";
            // 
            // 类别3
            // 
            this.类别3.Text = "类别";
            this.类别3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.类别3.Width = 0;
            // 
            // 超声号3
            // 
            this.超声号3.Text = "超声号";
            this.超声号3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.超声号3.Width = 100;
            // 
            // 姓名3
            // 
            this.姓名3.Text = "姓名";
            this.姓名3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.姓名3.Width = 90;
            // 
            // 性别3
            // 
            this.性别3.Text = "性别";
            this.性别3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // 年龄3
            // 
            this.年龄3.Text = "年龄";
            this.年龄3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // 检查部位3
            // 
            this.检查部位3.Text = "检查部位";
            this.检查部位3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.检查部位3.Width = 120;
            // 
            // 登记时间3
            // 
            this.登记时间3.Text = "登记时间";
            this.登记时间3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.登记时间3.Width = 120;
            // 
            // 检查时间3
            // 
            this.检查时间3.Text = "检查时间";
            this.检查时间3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.检查时间3.Width = 180;
            // 
            // 缴费明细3
            // 
            this.缴费明细3.Text = "缴费明细";
            this.缴费明细3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.缴费明细3.Width = 150;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            // 
            // m_btnPrint
            // 
            this.m_btnPrint.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnPrint.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnPrint.FlatAppearance.BorderSize = 0;
            this.m_btnPrint.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnPrint.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnPrint.ForeColor = System.Drawing.Color.White;
            this.m_btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("m_btnPrint.Image")));
            this.m_btnPrint.Location = new System.Drawing.Point(809, 8);
            this.m_btnPrint.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnPrint.Name = "m_btnPrint";
            this.m_btnPrint.Size = new System.Drawing.Size(80, 40);
            this.m_btnPrint.TabIndex = 6;
            this.m_btnPrint.Text = "打印";
            this.m_btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.m_btnPrint, "非专业B超医生，请打印初筛报告");
            this.m_btnPrint.UseVisualStyleBackColor = false;
            this.m_btnPrint.Click += new System.EventHandler(this.m_btnPrint_Click);
            this.m_btnPrint.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnPrint.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // ckb_AutoSwitched
            // 
            this.ckb_AutoSwitched.AutoSize = true;
            this.ckb_AutoSwitched.ForeColor = System.Drawing.Color.White;
            this.ckb_AutoSwitched.Location = new System.Drawing.Point(1117, 222);
            this.ckb_AutoSwitched.Margin = new System.Windows.Forms.Padding(4);
            this.ckb_AutoSwitched.Name = "ckb_AutoSwitched";
            this.ckb_AutoSwitched.Size = new System.Drawing.Size(100, 27);
            this.ckb_AutoSwitched.TabIndex = 93;
            this.ckb_AutoSwitched.Tag = "";
            this.ckb_AutoSwitched.Text = "自动切换";
            this.toolTip.SetToolTip(this.ckb_AutoSwitched, "保存完人员资料后自动切换到图像处理界面");
            this.ckb_AutoSwitched.UseVisualStyleBackColor = true;
            this.ckb_AutoSwitched.Visible = false;
            // 
            // ckb_AutoSave
            // 
            this.ckb_AutoSave.AutoSize = true;
            this.ckb_AutoSave.ForeColor = System.Drawing.Color.White;
            this.ckb_AutoSave.Location = new System.Drawing.Point(1117, 252);
            this.ckb_AutoSave.Margin = new System.Windows.Forms.Padding(4);
            this.ckb_AutoSave.Name = "ckb_AutoSave";
            this.ckb_AutoSave.Size = new System.Drawing.Size(100, 27);
            this.ckb_AutoSave.TabIndex = 94;
            this.ckb_AutoSave.Tag = "";
            this.ckb_AutoSave.Text = "自动保存";
            this.toolTip.SetToolTip(this.ckb_AutoSave, "按F1识别身份证后自动保存人员资料");
            this.ckb_AutoSave.UseVisualStyleBackColor = true;
            this.ckb_AutoSave.Visible = false;
            // 
            // m_dtpBirth
            // 
            this.m_dtpBirth.CalendarForeColor = System.Drawing.Color.White;
            this.m_dtpBirth.CalendarMonthBackground = System.Drawing.Color.FromArgb(50, 50, 50);
            this.m_dtpBirth.CalendarTitleBackColor = System.Drawing.Color.White;
            this.m_dtpBirth.CalendarTitleForeColor = System.Drawing.Color.White;
            this.m_dtpBirth.CalendarTrailingForeColor = System.Drawing.Color.White;
            this.m_dtpBirth.CustomFormat = "yyyy-MM-dd";
            this.m_dtpBirth.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_dtpBirth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_dtpBirth.Location = new System.Drawing.Point(856, 44);
            this.m_dtpBirth.Margin = new System.Windows.Forms.Padding(4);
            this.m_dtpBirth.Name = "m_dtpBirth";
            this.m_dtpBirth.Size = new System.Drawing.Size(160, 31);
            this.m_dtpBirth.TabIndex = 78;
            this.toolTip.SetToolTip(this.m_dtpBirth, "出生日期");
            this.m_dtpBirth.ValueChanged += new System.EventHandler(this.m_dtpBirth_ValueChanged);
            this.m_dtpBirth.Leave += new System.EventHandler(this.m_dtpBirth_Leave);
            // 
            // listView_LesionInfo
            // 
            this.listView_LesionInfo.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.listView_LesionInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView_LesionInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Index,
            this.LesionCLS,
            this.LesionRegion,
            this.AlterCLS});
            this.listView_LesionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_LesionInfo.FullRowSelect = true;
            this.listView_LesionInfo.GridLines = true;
            this.listView_LesionInfo.HideSelection = false;
            this.listView_LesionInfo.Location = new System.Drawing.Point(0, 0);
            this.listView_LesionInfo.Margin = new System.Windows.Forms.Padding(0);
            this.listView_LesionInfo.Name = "listView_LesionInfo";
            this.listView_LesionInfo.Size = new System.Drawing.Size(517, 156);
            this.listView_LesionInfo.TabIndex = 0;
            this.toolTip.SetToolTip(this.listView_LesionInfo, "双击“更改类型”展开类型列表，鼠标滑过收起列表");
            this.listView_LesionInfo.UseCompatibleStateImageBehavior = false;
            this.listView_LesionInfo.View = System.Windows.Forms.View.Details;
            this.listView_LesionInfo.SelectedIndexChanged += new System.EventHandler(this.listView_LesionInfo_SelectedIndexChanged);
            this.listView_LesionInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_LesionInfo_MouseClick);
            // 
            // Index
            // 
            this.Index.Text = "No.";
            this.Index.Width = 45;
            // 
            // LesionCLS
            // 
            this.LesionCLS.Text = "类型";
            this.LesionCLS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LesionCLS.Width = 75;
            // 
            // LesionRegion
            // 
            this.LesionRegion.Text = "区域[x,y,w,h]";
            this.LesionRegion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LesionRegion.Width = 140;
            // 
            // AlterCLS
            // 
            this.AlterCLS.Text = "更改类型[需要权限]";
            this.AlterCLS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AlterCLS.Width = 160;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flowLayoutPanel1.Location = new System.Drawing.Point(11, 66);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1160, 180);
            this.flowLayoutPanel1.TabIndex = 131;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "saveHS.bmp");
            this.imageList1.Images.SetKeyName(10, "SaveFormDesignHS.bmp");
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menu_MinColTemplate,
            this.menuItem5,
            this.menu_Template,
            this.menuItem3,
            this.menuItemDelete,
            this.menuItemundodeleete,
            this.menuItem8,
            this.menuItem9,
            this.menuItem13,
            this.menu_Cut,
            this.menu_Copy,
            this.menuI_Paste,
            this.menuI_Undo});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // menu_MinColTemplate
            // 
            this.menu_MinColTemplate.Index = 0;
            this.menu_MinColTemplate.Text = "最小元素集模板";
            this.menu_MinColTemplate.Click += new System.EventHandler(this.menu_MinColTemplate_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "常用值模板";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menu_Template
            // 
            this.menu_Template.Index = 2;
            this.menu_Template.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemusetemp,
            this.menu_CreatTemplate,
            this.menu_changeTemplate});
            this.menu_Template.Text = "模板";
            // 
            // menuItemusetemp
            // 
            this.menuItemusetemp.Index = 0;
            this.menuItemusetemp.Text = "应用模板";
            this.menuItemusetemp.Click += new System.EventHandler(this.m_mniUsedTemp_Click);
            // 
            // menu_CreatTemplate
            // 
            this.menu_CreatTemplate.Index = 1;
            this.menu_CreatTemplate.Text = "生成模板";
            this.menu_CreatTemplate.Click += new System.EventHandler(this.m_mniCreatedTemp_Click);
            // 
            // menu_changeTemplate
            // 
            this.menu_changeTemplate.Index = 2;
            this.menu_changeTemplate.Text = "模板维护";
            this.menu_changeTemplate.Click += new System.EventHandler(this.m_mniMaintentemp_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 3;
            this.menuItem3.Text = "-";
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Index = 4;
            this.menuItemDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.menuItemDelete.Text = "双划线删除";
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
            // 
            // menuItemundodeleete
            // 
            this.menuItemundodeleete.Index = 5;
            this.menuItemundodeleete.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            this.menuItemundodeleete.Text = "撤消双划线删除";
            this.menuItemundodeleete.Click += new System.EventHandler(this.menuItemundodeleete_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 6;
            this.menuItem8.Text = "-";
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 7;
            this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemup,
            this.menuItemdown,
            this.menuItemnormoal});
            this.menuItem9.Text = "上下标";
            // 
            // menuItemup
            // 
            this.menuItemup.Index = 0;
            this.menuItemup.Text = "上标";
            this.menuItemup.Click += new System.EventHandler(this.menuItemup_Click);
            // 
            // menuItemdown
            // 
            this.menuItemdown.DefaultItem = true;
            this.menuItemdown.Index = 1;
            this.menuItemdown.Text = "下标";
            this.menuItemdown.Click += new System.EventHandler(this.menuItemdown_Click);
            // 
            // menuItemnormoal
            // 
            this.menuItemnormoal.Index = 2;
            this.menuItemnormoal.Text = "正常";
            this.menuItemnormoal.Click += new System.EventHandler(this.menuItemnormoal_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 8;
            this.menuItem13.Text = "-";
            // 
            // menu_Cut
            // 
            this.menu_Cut.Index = 9;
            this.menu_Cut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.menu_Cut.Text = "剪切";
            this.menu_Cut.Click += new System.EventHandler(this.menu_Cut_Click);
            // 
            // menu_Copy
            // 
            this.menu_Copy.Index = 10;
            this.menu_Copy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menu_Copy.Text = "复制";
            this.menu_Copy.Click += new System.EventHandler(this.menu_Copy_Click);
            // 
            // menuI_Paste
            // 
            this.menuI_Paste.Index = 11;
            this.menuI_Paste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.menuI_Paste.Text = "粘贴";
            this.menuI_Paste.Click += new System.EventHandler(this.menuI_Paste_Click);
            // 
            // menuI_Undo
            // 
            this.menuI_Undo.Index = 12;
            this.menuI_Undo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.menuI_Undo.Text = "撤消";
            this.menuI_Undo.Click += new System.EventHandler(this.menuI_Undo_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Controls.Add(this.m_pnlFill);
            this.m_pnlMain.Controls.Add(this.m_pnlLeft);
            this.m_pnlMain.Controls.Add(this.m_pnlTool);
            this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlMain.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_pnlMain.Location = new System.Drawing.Point(0, 0);
            this.m_pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Size = new System.Drawing.Size(1845, 878);
            this.m_pnlMain.TabIndex = 8;
            // 
            // m_pnlFill
            // 
            this.m_pnlFill.AutoScroll = true;
            this.m_pnlFill.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.m_pnlFill.Controls.Add(this.m_ctcMain);
            this.m_pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlFill.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_pnlFill.Location = new System.Drawing.Point(525, 56);
            this.m_pnlFill.Margin = new System.Windows.Forms.Padding(4);
            this.m_pnlFill.Name = "m_pnlFill";
            this.m_pnlFill.Padding = new System.Windows.Forms.Padding(5);
            this.m_pnlFill.Size = new System.Drawing.Size(1320, 822);
            this.m_pnlFill.TabIndex = 73;
            // 
            // m_ctcMain
            // 
            this.m_ctcMain.BackBolor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.m_ctcMain.Controls.Add(this.m_tbpList);
            this.m_ctcMain.Controls.Add(this.m_tbpImageProcess);
            this.m_ctcMain.Controls.Add(this.m_tbpPatientInfo);
            this.m_ctcMain.Controls.Add(this.m_tbpUltrasonicResults);
            this.m_ctcMain.Controls.Add(this.m_tbpStatistics);
            this.m_ctcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctcMain.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.m_ctcMain.ItemSize = new System.Drawing.Size(180, 26);
            this.m_ctcMain.LineColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.m_ctcMain.Location = new System.Drawing.Point(5, 5);
            this.m_ctcMain.Margin = new System.Windows.Forms.Padding(4);
            this.m_ctcMain.Name = "m_ctcMain";
            this.m_ctcMain.SelectedIndex = 0;
            this.m_ctcMain.SelectItemBackColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.m_ctcMain.SelectItemFontColor = System.Drawing.Color.Black;
            this.m_ctcMain.Size = new System.Drawing.Size(1310, 812);
            this.m_ctcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.m_ctcMain.TabIndex = 0;
            this.m_ctcMain.UnSelectItemBackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.m_ctcMain.UnSelectItemFontColor = System.Drawing.Color.White;
            this.m_ctcMain.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.m_ctcMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.m_ctcMain_Selecting);
            // 
            // m_tbpList
            // 
            this.m_tbpList.BackColor = System.Drawing.Color.White;
            this.m_tbpList.Controls.Add(this.outlookBar);
            this.m_tbpList.Controls.Add(this.m_pnlListBtn);
            this.m_tbpList.ForeColor = System.Drawing.Color.White;
            this.m_tbpList.Location = new System.Drawing.Point(4, 30);
            this.m_tbpList.Margin = new System.Windows.Forms.Padding(4);
            this.m_tbpList.Name = "m_tbpList";
            this.m_tbpList.Size = new System.Drawing.Size(1302, 778);
            this.m_tbpList.TabIndex = 0;
            this.m_tbpList.Text = "患者列表";
            // 
            // outlookBar
            // 
            this.outlookBar.AnimationSpeed = 1;
            this.outlookBar.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.outlookBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outlookBar.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.outlookBar.ForeColor = System.Drawing.Color.White;
            this.outlookBar.LeftTopColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.outlookBar.Location = new System.Drawing.Point(0, 64);
            this.outlookBar.Margin = new System.Windows.Forms.Padding(4);
            this.outlookBar.Name = "outlookBar";
            this.outlookBar.RightBottomColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.outlookBar.Size = new System.Drawing.Size(1302, 714);
            this.outlookBar.TabIndex = 1;
            // 
            // m_pnlListBtn
            // 
            this.m_pnlListBtn.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_pnlListBtn.Controls.Add(this.m_lblRetrialTips);
            this.m_pnlListBtn.Controls.Add(this.m_btnRefresh);
            this.m_pnlListBtn.Controls.Add(this.m_btnRegFinish);
            this.m_pnlListBtn.Controls.Add(this.m_btnQueryApplyList);
            this.m_pnlListBtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlListBtn.Location = new System.Drawing.Point(0, 0);
            this.m_pnlListBtn.Margin = new System.Windows.Forms.Padding(4);
            this.m_pnlListBtn.Name = "m_pnlListBtn";
            this.m_pnlListBtn.Padding = new System.Windows.Forms.Padding(4);
            this.m_pnlListBtn.Size = new System.Drawing.Size(1302, 64);
            this.m_pnlListBtn.TabIndex = 0;
            // 
            // m_lblRetrialTips
            // 
            this.m_lblRetrialTips.AutoSize = true;
            this.m_lblRetrialTips.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblRetrialTips.ForeColor = System.Drawing.Color.Red;
            this.m_lblRetrialTips.Location = new System.Drawing.Point(840, 20);
            this.m_lblRetrialTips.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_lblRetrialTips.Name = "m_lblRetrialTips";
            this.m_lblRetrialTips.Size = new System.Drawing.Size(145, 26);
            this.m_lblRetrialTips.TabIndex = 17;
            this.m_lblRetrialTips.Text = "有退审报告！！";
            this.m_lblRetrialTips.Visible = false;
            // 
            // m_btnRefresh
            // 
            this.m_btnRefresh.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnRefresh.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_btnRefresh.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnRefresh.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnRefresh.ForeColor = System.Drawing.Color.White;
            this.m_btnRefresh.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.fresh2;
            this.m_btnRefresh.Location = new System.Drawing.Point(468, 8);
            this.m_btnRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnRefresh.Name = "m_btnRefresh";
            this.m_btnRefresh.Size = new System.Drawing.Size(220, 49);
            this.m_btnRefresh.TabIndex = 16;
            this.m_btnRefresh.Text = "刷新申请列表";
            this.m_btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnRefresh.UseVisualStyleBackColor = false;
            this.m_btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.m_btnRefresh.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnRefresh.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_btnRegFinish
            // 
            this.m_btnRegFinish.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_btnRegFinish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnRegFinish.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_btnRegFinish.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_btnRegFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnRegFinish.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnRegFinish.ForeColor = System.Drawing.Color.White;
            this.m_btnRegFinish.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.fresh2;
            this.m_btnRegFinish.Location = new System.Drawing.Point(238, 8);
            this.m_btnRegFinish.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnRegFinish.Name = "m_btnRegFinish";
            this.m_btnRegFinish.Size = new System.Drawing.Size(220, 49);
            this.m_btnRegFinish.TabIndex = 15;
            this.m_btnRegFinish.Text = "刷新登记及完成";
            this.m_btnRegFinish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnRegFinish.UseVisualStyleBackColor = false;
            this.m_btnRegFinish.Click += new System.EventHandler(this.m_cmdRefresh_Click);
            this.m_btnRegFinish.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnRegFinish.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_btnQueryApplyList
            // 
            this.m_btnQueryApplyList.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
InitializeImageAndPatientTabs();
InitializePatientFields();
InitializeRequestAndCaptureSlots();
InitializeLeftPanelTabs();
InitializeFiltersAndToolbar();
InitializeTrailingComponents();
        }

        #endregion

        internal System.Windows.Forms.ColumnHeader 序号1;
        internal System.Windows.Forms.ColumnHeader 类别1;
        internal System.Windows.Forms.ColumnHeader 申请号1;
        internal System.Windows.Forms.ColumnHeader 姓名1;
        internal System.Windows.Forms.ColumnHeader 性别1;
        internal System.Windows.Forms.ColumnHeader 年龄1;
        internal System.Windows.Forms.ColumnHeader 检查部位1;
        internal System.Windows.Forms.ColumnHeader 申请日期;
        internal System.Windows.Forms.ColumnHeader 检查时间;
        internal System.Windows.Forms.ColumnHeader 诊疗卡号;
        internal System.Windows.Forms.ColumnHeader 住院号;
        internal System.Windows.Forms.ColumnHeader 电话;
        internal System.Windows.Forms.ColumnHeader 家庭地址;
        internal System.Windows.Forms.ContextMenu m_conMenuAllergic;
        internal System.Windows.Forms.MenuItem menuItem1;
        internal System.Windows.Forms.MenuItem menuItem2;
        internal System.Windows.Forms.MenuItem menuItemQuery;
        internal System.Windows.Forms.ColumnHeader Index2;
        internal System.Windows.Forms.ColumnHeader 类别2;
        internal System.Windows.Forms.ColumnHeader 超声号2;
        internal System.Windows.Forms.ColumnHeader 姓名2;
        internal System.Windows.Forms.ColumnHeader 性别2;
        internal System.Windows.Forms.ColumnHeader 年龄2;
        internal System.Windows.Forms.ColumnHeader 检查部位2;
        internal System.Windows.Forms.ColumnHeader 登记时间2;
        internal System.Windows.Forms.ColumnHeader 检查时间2;
        internal System.Windows.Forms.ColumnHeader 缴费明细2;
        internal System.Windows.Forms.ColumnHeader Index3;
        internal System.Windows.Forms.ColumnHeader 类别3;
        internal System.Windows.Forms.ColumnHeader 超声号3;
        internal System.Windows.Forms.ColumnHeader 姓名3;
        internal System.Windows.Forms.ColumnHeader 性别3;
        internal System.Windows.Forms.ColumnHeader 年龄3;
        internal System.Windows.Forms.ColumnHeader 检查部位3;
        internal System.Windows.Forms.ColumnHeader 登记时间3;
        internal System.Windows.Forms.ColumnHeader 检查时间3;
        internal System.Windows.Forms.ColumnHeader 缴费明细3;
        internal System.Windows.Forms.ImageList imageList;
        internal System.Windows.Forms.ToolTip toolTip;
        internal System.Windows.Forms.Button m_btnPrint;
        internal System.Windows.Forms.CheckBox ckb_AutoSwitched;
        internal System.Windows.Forms.CheckBox ckb_AutoSave;
        internal System.Windows.Forms.DateTimePicker m_dtpBirth;
        internal System.Windows.Forms.ListView listView_LesionInfo;
        internal System.Windows.Forms.ColumnHeader LesionCLS;
        internal System.Windows.Forms.ColumnHeader LesionRegion;
        internal System.Windows.Forms.ColumnHeader AlterCLS;
        internal System.Windows.Forms.ImageList imageList1;
        internal System.Windows.Forms.SaveFileDialog saveFileDialog1;
        internal System.Windows.Forms.ContextMenu contextMenu1;
        internal System.Windows.Forms.MenuItem menu_MinColTemplate;
        internal System.Windows.Forms.MenuItem menuItem5;
        internal System.Windows.Forms.MenuItem menu_Template;
        internal System.Windows.Forms.MenuItem menuItemusetemp;
        internal System.Windows.Forms.MenuItem menu_CreatTemplate;
        internal System.Windows.Forms.MenuItem menu_changeTemplate;
        internal System.Windows.Forms.MenuItem menuItem3;
        internal System.Windows.Forms.MenuItem menuItemDelete;
        internal System.Windows.Forms.MenuItem menuItemundodeleete;
        internal System.Windows.Forms.MenuItem menuItem8;
        internal System.Windows.Forms.MenuItem menuItem9;
        internal System.Windows.Forms.MenuItem menuItemup;
        internal System.Windows.Forms.MenuItem menuItemdown;
        internal System.Windows.Forms.MenuItem menuItemnormoal;
        internal System.Windows.Forms.MenuItem menuItem13;
        internal System.Windows.Forms.MenuItem menu_Cut;
        internal System.Windows.Forms.MenuItem menu_Copy;
        internal System.Windows.Forms.MenuItem menuI_Paste;
        internal System.Windows.Forms.MenuItem menuI_Undo;
        internal System.Drawing.Printing.PrintDocument printDocument1;
        internal System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        internal System.Windows.Forms.PrintDialog printDialog1;
        internal System.Windows.Forms.Panel m_pnlMain;
        internal System.Windows.Forms.Panel m_pnlFill;
        internal jalmeBex.Base.Control.ctlTabControls m_ctcMain;
        internal System.Windows.Forms.TabPage m_tbpList;
        internal System.Windows.Forms.Panel m_pnlListBtn;
        internal System.Windows.Forms.Label m_lblRetrialTips;
        internal System.Windows.Forms.TabPage m_tbpImageProcess;
        internal System.Windows.Forms.Panel panelVbox;
        internal System.Windows.Forms.Panel panel_Thumbnail;
        internal System.Windows.Forms.Panel panel_Image;
        internal System.Windows.Forms.Label label_Display;
        internal System.Windows.Forms.Panel panel_Tools;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Image;
        internal System.Windows.Forms.Button btn_Next;
        internal System.Windows.Forms.Button btn_Prior;
        internal System.Windows.Forms.Label lblCount;
        internal System.Windows.Forms.CheckBox ckb_rightBreast;
        internal System.Windows.Forms.NumericUpDown nud_PageIndex;
        internal System.Windows.Forms.CheckBox ckb_leftBreast;
        internal System.Windows.Forms.Button btn_gotoPage;
        internal System.Windows.Forms.TabPage m_tbpPatientInfo;
        internal System.Windows.Forms.Panel m_pnlPatInfo;
        internal System.Windows.Forms.Panel m_pnlDocTool;
        internal System.Windows.Forms.Label label35;
        internal jalmeBex.Base.Control.ctlTextBoxItemSelected m_txtReportDoctor;
        internal System.Windows.Forms.Label label34;
        internal System.Windows.Forms.TextBox m_txtCheckPart;
        internal System.Windows.Forms.GroupBox groupBox_analysis;
        internal System.Windows.Forms.TextBox textBox_anaSpend;
        internal System.Windows.Forms.Label label47;
        internal System.Windows.Forms.TextBox textBox_anaStop;
        internal System.Windows.Forms.Label label46;
        internal System.Windows.Forms.TextBox textBox_anaStart;
        internal System.Windows.Forms.Label label45;
        internal System.Windows.Forms.TextBox m_txtCardID;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.TextBox m_txtTel;
        internal System.Windows.Forms.Label label20;
        internal System.Windows.Forms.Label label17;
        internal System.Windows.Forms.GroupBox groupBox1;
        internal System.Windows.Forms.TableLayoutPanel m_tlpResult;
        internal System.Windows.Forms.Panel panel3;
        internal System.Windows.Forms.Label label29;
        internal System.Windows.Forms.Label label27;
        internal jalmeBex.Base.Control.ctlRichTextBox m_txtPatholoySaw;
        internal jalmeBex.Base.Control.ctlRichTextBox m_txtPatholoyDiagnoses;
        internal System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Label label32;
        internal System.Windows.Forms.Label label21;
        internal System.Windows.Forms.GroupBox groupBox2;
        internal System.Windows.Forms.Button btn_LoadHealthyImage;
        internal System.Windows.Forms.Button btn_LoadQuadrantImage;
        internal jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_PatientInfoSearch clsUclPatientInfo;
        internal jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart clsUclCheckPart;
        internal System.Windows.Forms.Label label18;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.TextBox m_txtAge;
        internal System.Windows.Forms.ComboBox m_cboSex;
        internal jalmeBex.Base.Control.ctlTextBoxItemSelected m_txtApplyDoctor;
        internal System.Windows.Forms.TextBox m_txtAddress;
        internal System.Windows.Forms.Label label15;
        internal jalmeBex.Base.Control.ctlTextBoxItemSelected m_txtDept;
        internal System.Windows.Forms.Label label16;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label_ID;
        internal System.Windows.Forms.GroupBox groupBox_birads;
        internal System.Windows.Forms.Button btn_SaveReportImage;
        internal System.Windows.Forms.Button btn_GetReportImage;
        internal System.Windows.Forms.Panel panel_Manual_BIRADS;
        internal System.Windows.Forms.ComboBox m_cboLeftBI_RADS_Manual;
        internal System.Windows.Forms.ComboBox m_cboRightBI_RADS_Manual;
        internal System.Windows.Forms.Label label52;
        internal System.Windows.Forms.Label label51;
        internal System.Windows.Forms.Label label50;
        internal System.Windows.Forms.Panel m_pnlBI_RADS;
        internal System.Windows.Forms.ComboBox m_cboLeftBI_RADS;
        internal System.Windows.Forms.ComboBox m_cboRightBI_RADS;
        internal System.Windows.Forms.Label label43;
        internal System.Windows.Forms.Label label36;
        internal System.Windows.Forms.Label label_AI_BIRADS;
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_MR;
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_ML;
        internal System.Windows.Forms.TextBox m_txtInPatientID;
        internal System.Windows.Forms.TextBox m_txtBedNO;
        internal System.Windows.Forms.TextBox m_txtArea;
        internal System.Windows.Forms.TextBox m_txtBinTime;
        internal System.Windows.Forms.Label label13;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.TextBox m_txtIDCard;
        internal System.Windows.Forms.TextBox m_txtApplyID;
        internal System.Windows.Forms.TextBox m_txtBultraSoundID;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label m_lblIDCard_Normal;
        internal System.Windows.Forms.Label label48;
        internal System.Windows.Forms.Label m_lblNewInfo;
        internal System.Windows.Forms.Button btn_OpenDependForm;
        internal System.Windows.Forms.Label label30;
        internal System.Windows.Forms.Button btn_AlterPhone;
        internal System.Windows.Forms.Button btn_ImageSaveAs;
        internal System.Windows.Forms.ComboBox m_cboCheckRoomList;
        internal System.Windows.Forms.Button m_btnCall;
        internal System.Windows.Forms.Label label_Age;
        internal System.Windows.Forms.Panel panel10;
        internal System.Windows.Forms.TextBox m_txtRemark;
        internal System.Windows.Forms.Label label19;
        internal System.Windows.Forms.TabPage m_tbpUltrasonicResults;
        internal System.Windows.Forms.Panel panel7;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel_other;
        internal System.Windows.Forms.Panel panel9;
        internal System.Windows.Forms.Label label26;
        internal jalmeBex.Base.Control.ctlTextBoxItemSelected ctlTextBoxItemSelected1;
        internal System.Windows.Forms.ComboBox m_cboInType;
        internal jalmeBex.Base.Control.ctlTextBoxItemSelected ctlTextBoxItemSelected2;
        internal System.Windows.Forms.Label label42;
        internal System.Windows.Forms.Label label40;
        internal System.Windows.Forms.Label label24;
        internal System.Windows.Forms.TextBox m_txtChargeDetail;
        internal System.Windows.Forms.TextBox m_txtEyesSaw;
        internal System.Windows.Forms.TextBox m_txtDiagnoseAim;
        internal System.Windows.Forms.Label label25;
        internal System.Windows.Forms.Label label41;
        internal System.Windows.Forms.Label label23;
        internal System.Windows.Forms.Label label22;
        internal System.Windows.Forms.TextBox m_txtMedicalRecord;
        internal System.Windows.Forms.TextBox m_txtDeliverOrganism;
        internal System.Windows.Forms.Panel m_pnlResultInfo;
        internal System.Windows.Forms.ComboBox m_cboFilter;
        internal System.Windows.Forms.Label label28;
        internal System.Windows.Forms.ComboBox m_cboShowSize;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.CheckBox m_chkSet;
        internal System.Windows.Forms.NumericUpDown m_objNumHeart;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox m_cboNegative;
        internal System.Windows.Forms.Label label37;
        internal System.Windows.Forms.ComboBox m_cboFontSize;
        internal System.Windows.Forms.Label label38;
        internal System.Windows.Forms.NumericUpDown m_objNumPositive;
        internal System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.LinkLabel lblCapture7;
        internal System.Windows.Forms.LinkLabel lblCapture6;
        internal System.Windows.Forms.LinkLabel lblCapture5;
        internal System.Windows.Forms.LinkLabel lblCapture4;
        internal System.Windows.Forms.LinkLabel lblCapture3;
        internal System.Windows.Forms.LinkLabel lblCapture2;
        internal System.Windows.Forms.LinkLabel lblCapture1;
        internal System.Windows.Forms.LinkLabel lblCapture0;
        internal System.Windows.Forms.LinkLabel llbl7;
        internal System.Windows.Forms.CheckBox chk7;
        internal System.Windows.Forms.PictureBox pic7;
        internal System.Windows.Forms.LinkLabel llbl6;
        internal System.Windows.Forms.CheckBox chk6;
        internal System.Windows.Forms.PictureBox pic6;
        internal System.Windows.Forms.LinkLabel llbl5;
        internal System.Windows.Forms.CheckBox chk5;
        internal System.Windows.Forms.PictureBox pic5;
        internal System.Windows.Forms.LinkLabel llbl4;
        internal System.Windows.Forms.CheckBox chk4;
        internal System.Windows.Forms.PictureBox pic4;
        internal System.Windows.Forms.LinkLabel llbl3;
        internal System.Windows.Forms.LinkLabel llbl2;
        internal System.Windows.Forms.LinkLabel llbl1;
        internal System.Windows.Forms.LinkLabel llbl0;
        internal System.Windows.Forms.CheckBox chk3;
        internal System.Windows.Forms.CheckBox chk2;
        internal System.Windows.Forms.CheckBox chk1;
        internal System.Windows.Forms.CheckBox chk0;
        internal System.Windows.Forms.PictureBox pic3;
        internal System.Windows.Forms.PictureBox pic2;
        internal System.Windows.Forms.PictureBox pic1;
        internal System.Windows.Forms.PictureBox pic0;
        internal System.Windows.Forms.Label lbl7;
        internal System.Windows.Forms.Label lbl6;
        internal System.Windows.Forms.Label lbl5;
        internal System.Windows.Forms.Label lbl4;
        internal System.Windows.Forms.Label lbl3;
        internal System.Windows.Forms.Label lbl2;
        internal System.Windows.Forms.Label lbl1;
        internal System.Windows.Forms.Label lbl0;
        internal System.Windows.Forms.TabPage m_tbpStatistics;
        internal System.Windows.Forms.Panel panel_AIStatistics;
        internal System.Windows.Forms.Panel m_pnlLeft;
        internal jalmeBex.Base.Control.ctlTabControls m_ctcSupport;
        internal System.Windows.Forms.TabPage m_tbpImageBtnGroup;
        internal System.Windows.Forms.Panel m_pnlBtnG;
        internal System.Windows.Forms.Panel panel_track;
        internal System.Windows.Forms.Panel panel6;
        internal System.Windows.Forms.Panel m_pnlProgressBar;
        internal System.Windows.Forms.Label label_Save;
        internal System.Windows.Forms.Label m_lblModelVersion;
        internal System.Windows.Forms.TableLayoutPanel m_tlpBtnG_64;
        internal System.Windows.Forms.Button m_btnOpenPicture;
        internal System.Windows.Forms.ImageList m_lstBtnViewG;
        internal System.Windows.Forms.Button m_btnCaptrue_64;
        internal System.Windows.Forms.Button m_btnOpenVideo;
        internal System.Windows.Forms.Button m_btnAnalysis;
        internal System.Windows.Forms.ImageList m_lstCircle;
        internal System.Windows.Forms.Button m_btnConnect;
        internal System.Windows.Forms.Button btn_RecordVideo;
        internal System.Windows.Forms.Button btn_PlayVideo;
        internal System.Windows.Forms.Panel panel8;
        internal JCS.ToggleSwitch LRToggleSwitch;
        internal System.Windows.Forms.TabPage m_tbpLesion;
        internal System.Windows.Forms.TableLayoutPanel tblLayoutPanel_setting;
        internal System.Windows.Forms.Panel panel_filter;
        internal System.Windows.Forms.Button btn_RefreshReport;
        internal System.Windows.Forms.CheckBox checkBox_switch;
        internal System.Windows.Forms.CheckBox checkBox_track;
        internal System.Windows.Forms.CheckBox FilterDisableCheckedbox;
        internal System.Windows.Forms.CheckBox InvalidCheckedBox;
        internal System.Windows.Forms.CheckBox FalsePositiveCheckedBox;
        internal System.Windows.Forms.CheckBox TruePositiveCheckedBox;
        internal System.Windows.Forms.CheckBox ckb_Similar;
        internal System.Windows.Forms.Panel panel_LesionInfo;
        internal System.Windows.Forms.ComboBox comboBox_alter;
        internal System.Windows.Forms.Panel panel_statistic;
        internal System.Windows.Forms.TextBox textBox_PatientInfo;
        internal System.Windows.Forms.TextBox textBox_Info;
        internal System.Windows.Forms.TabPage m_tbpTrack;
        internal System.Windows.Forms.Panel panel5;
        internal System.Windows.Forms.Label label_Track;
        internal System.Windows.Forms.Button btn_RefreshImgLst;
        internal System.Windows.Forms.Button btn_SaveTrack;
        internal System.Windows.Forms.PictureBox picBox_Track;
        internal System.Windows.Forms.TextBox textBox_ImageUID;
        internal System.Windows.Forms.TabPage m_tbpModel;
        internal System.Windows.Forms.TabPage m_tbpSetting;
        internal System.Windows.Forms.Panel panel_tbpSetting;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel_setting1;
        internal System.Windows.Forms.CheckBox checkBox_cls1;
        internal System.Windows.Forms.CheckBox checkBox_cls3;
        internal System.Windows.Forms.CheckBox checkBox_cls2;
        internal System.Windows.Forms.CheckBox checkBox_cls5;
        internal System.Windows.Forms.CheckBox checkBox_cls6;
        internal System.Windows.Forms.CheckBox checkBox_cls4;
        internal System.Windows.Forms.CheckBox ckb_Breast;
        internal System.Windows.Forms.CheckBox ckb_Color;
        internal System.Windows.Forms.CheckBox ckb_Double;
        internal System.Windows.Forms.Panel m_pnlTool;
        internal System.Windows.Forms.LinkLabel m_linkSetPath;
        internal System.Windows.Forms.Button m_btnTrackRecord;
        internal System.Windows.Forms.Button m_btnExit;
        internal System.Windows.Forms.Button m_btnExcel;
        internal System.Windows.Forms.Button m_btnReUse;
        internal System.Windows.Forms.Button m_btnFind;
        internal System.Windows.Forms.Button m_cmdSet;
        internal System.Windows.Forms.Button btn_Freeze;
        internal System.Windows.Forms.Button btn_SaveIntervalInfo;
        internal System.Windows.Forms.ComboBox m_cboAnalysisInterval;
        internal System.Windows.Forms.ComboBox m_cboImageRegion;
        internal System.Windows.Forms.Label label44;
        internal System.Windows.Forms.Label label39;
        internal System.Windows.Forms.ComboBox m_cboPlayInterval;
        internal System.Windows.Forms.Button btn_ScreeningPrint;
        internal System.Windows.Forms.Button btn_Ex;
        internal System.Windows.Forms.Button m_btnAudit;
        internal System.Windows.Forms.ComboBox m_cboBSModel;
        internal System.Windows.Forms.RadioButton radioButton2;
        internal System.Windows.Forms.RadioButton radioButton1;
        internal System.Windows.Forms.Button m_btnPreview;
        internal System.Windows.Forms.Button m_btnCommit;
        internal System.Windows.Forms.Button m_btnSave;
        internal System.Windows.Forms.Button m_btnDel;
        internal System.Windows.Forms.Button m_btnNew;
        internal System.Windows.Forms.Button m_cmdApplyForm;
        internal System.Windows.Forms.Button m_btnSpitPrintPre;
        internal System.Windows.Forms.Button m_btnSpitPrint;
        internal System.Windows.Forms.ImageList imageListSuolt;
        internal System.Windows.Forms.ComboBox m_cboDeptType;
        internal System.Drawing.Printing.PrintDocument printDocument2;
        internal System.Windows.Forms.ImageList imageList2;
        internal System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem 前后帧toolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 重新测距ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 发动到报告ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 查看大图ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        internal System.Windows.Forms.ContextMenuStrip m_cmsMenuNew;
        internal System.Windows.Forms.ToolStripMenuItem 新建报告单ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem AddPatientCardToolStripMenuItem;
        internal System.ComponentModel.BackgroundWorker m_bgwTemplate;
        internal System.ComponentModel.BackgroundWorker m_bgwApplyList;
        internal System.ComponentModel.BackgroundWorker m_bgwRegAndFinishList;
        internal System.Drawing.Printing.PrintDocument printDocument_AI;
        internal System.Windows.Forms.Timer m_timCheck;
        internal System.Drawing.Printing.PrintDocument printDocument_Screening;
        internal System.Windows.Forms.Timer timer_DisplayThumbnail;
        internal System.Windows.Forms.Timer timer_GetImageInfo;
        internal System.Windows.Forms.Timer timer_SaveData;
        internal System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Delete;
    }
}
