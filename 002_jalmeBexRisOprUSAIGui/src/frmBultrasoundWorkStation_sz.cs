/*
 * Sets up the AI breast-ultrasound screening workstation, an MDI child form whose fields hold
 * patient, image, print, BI-RADS and AI-inference state for the rest of the form. The constructor
 * builds the designer controls, adds three outlook-bar bands wrapping the apply, register and
 * finished list views, and creates a hidden settings form. CreateController installs the
 * controller that Load calls into at almost every step. Load chooses the inference mode from
 * parameter AI42 and a GPU probe, applies role and doctor settings, wires view-box and
 * print-preview events, sizes the input boxes, loads check parts and lists in the background, and
 * then configures the left/right toggle and AI parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using JCS;

using jalmeBex;

using jalmeBex.Base.Global.Info;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using Emr.EditorModule;
using jalmeBex.Base.Control;
using jalmeBex.Pacs.Control.Dicom.Gui;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Base.ObjectGenerator;


using System.Linq;


using System.ServiceModel;
using static jalmeBex.Ris.Opr.US_AI.Gui.Controller.BIRADSController;
using System.ComponentModel;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        #region 成员属性
        /// <summary>
        /// Load reads this right after m_mthCheckProcess. While it stays false, a warning to use
        /// the 64-bit executable is shown, but loading continues.
        /// </summary>
        public bool m_blnIs64Process = false;
        public bool m_blnIsAudit = false;

        /// <summary>
        /// Read in Load after the AI role check. When true, checkBox_switch is forced checked and
        /// locked, and the manual BI-RADS panel is shown with both grade combos reset to their
        /// first entry.
        /// </summary>
        public bool m_blnIsAllowTag = false;
        public double UltrasoundPixel2mm { get; set; } = -1;
        public bool m_blnIsAIReview = false;
        public bool m_blnIsAISuper = false;

        public bool m_blnIsShowRole = false;
        public int m_intShowTrack = 1;
        public bool m_blnIsNull = false;
        /// <summary>
        /// When set, its m_intDefaultVideoCardIndex picks the initial model-combo entry in Load,
        /// but only if that index is below the item count; otherwise entry 0 is chosen.
        /// </summary>
        public clsRis_DefaultItemVO m_objDefaultVO = null;
        public string m_strDefault = "";
        public int m_intSelectIndex = -1;

        internal System.Windows.Forms.Control m_ctlFocusedControl = null;
        internal readonly DateTime m_dtmEmptyDate = new DateTime(1900, 1, 1);
        internal bool m_blnNeedContextMenu = true;
        public string m_strPatientID = "";
        public string m_strPatientCardID = "";
        public bool m_blnIsInterface = false;//是否接口调用

        internal string m_strHospitalID = null;
        #endregion

        #region 影像管理器对象

        internal clsUcl_USBConvexProbeImageBox m_objUSBConvexProbeView = null;
        internal clsUcl_OKCardImageBox m_objOKImgView = null;
        internal clsUcl_AIAnalysisImageBox m_objAIImageBox = null;

        public jalmeBex.Ris.Opr.US_AI.Gui.Controller.BIRADSController sorter = new jalmeBex.Ris.Opr.US_AI.Gui.Controller.BIRADSController();
        public bool IsEnabledFilter = false;
        #endregion

        #region BI_RADS相关

        public List<string> m_lstPartWithBI_RADS = null;
        private bool m_blnBI_RADS = false;
        private bool m_blnVideoCardDetection = false;
        public List<clsVideoCardInfo> m_lstVideoCard = null;
        public string m_strDeptidFilter = null;
        public bool m_blnHasModifyReportRole = false;
        /// <summary>
        /// These three defaults are replaced in Load by system settings 8015, 8018 and 8020. A
        /// status of "1" shows panel3.
        /// </summary>
        public string m_strStatus = "0";
        public string m_strReportStyle = "0";
        /// <summary>
        /// Overwritten by Convert.ToInt32 of setting 8020, so 48 only lasts until Load. A null
        /// setting string converts to 0, and a non-numeric one throws FormatException.
        /// </summary>
        public int m_intModifyReport = 48;
        internal bool m_blnIsChanged = false;

        #endregion

        #region 
        private List<LinkLabel> m_lstLabel = new List<LinkLabel>();
        public string m_strBSTypeID = string.Empty;
        public int intPrintPage = 0;
        public bool blnOnlyPrintPic = false;
        #endregion

        #region AI
        //AI建议描述
        internal string m_strBultraSoundTipFromAI10 = "";
        internal bool m_blnAutoCalc = false;
        internal bool m_blnCalcRpt = false;
        internal string m_strRptTips = "";
        internal int m_intTipsTimes = 10;
        //充值次数已用完：连接仪器与AI分析一直禁用
        internal bool m_blnNoPrepaidTimes = false;
        internal bool m_blnModifyBIRADS = false;
        internal bool m_blnUseManualBIRADS = false;
        #endregion
        internal Label tipLabel = new Label();
        internal bool m_blnNewPushType = false;
        #region AI判读参数
        internal Dictionary<string, bool> m_dicAIReportorParams = new Dictionary<string, bool>();

        /// <summary>
        /// All three are assigned once in Load: _analysisMT from parameter AI42, narrowed by the
        /// GPU probe. _gpuMemory is the probe's memory value divided by 1000. _useOpenVINO comes
        /// from the OpenVINO probe.
        /// </summary>
        public bool _analysisMT = false;
        public bool _useOpenVINO = false;
        public double _gpuMemory = 0.0;
        public bool m_blnShowFalsePositive = true;

        #endregion

        string strRetrialReportID = "";
        public bool NewPatient = false;
        bool blnNewAdd = false;
        #region 成员变量的属性
        internal string m_strReportID = "";
        public bool m_blnFlag = false;

        int m_intCurrentList = -1;
        #endregion

        #region 内部窗体对象
        //查询界面
        internal frmBultraSoundFind_AI frmFind = null;

        internal ListViewItem m_objCurrentItem = null;
        private ArrayList m_arlMinElementColValue = new ArrayList();
        public bool blnInitialed = false;
        private int m_idxFrom = -1;
        private string strAI12 = "0";
        private ctlReportManager_AI m_ctlAIReport = null;
        private bool m_blnAgeCal = false;
        private bool blnAdd2VBoxDirectly = false;
        private bool m_blnChangePositiveFlag = true;
        public string m_strRecordPicPath = "";
        public string m_strRecordVideoPath = "";
        private bool m_lbnAnalyze = false;
        private List<System.Windows.Forms.Button> lstBeforAnalyaeBtns = new List<System.Windows.Forms.Button>();
        private int isSelecting = 0;
        private string selectedDevice = "";
        private bool isOKCard = false;
        private bool m_blnAdded = false;
        public int m_intCurrentPage = 0;
        public int m_intCurrentPageItems = 0;
        public clsImageThreadPool m_objThreadPool = null;
        public clsImageFileManager m_objManager = null;
        public frmTrackRecord m_objFrmTR = null;
        public int PositiveStatus = 0;
        private Dictionary<string, string> LesionsInformationDictionary = new Dictionary<string, string>();
        private bool blnPrinting = false;
        private List<string> m_lstPrintImageAI = new List<string>();
        private List<clsRISImageInfo> m_lstPrintImageInfoAI = new List<clsRISImageInfo>();
        private string m_strDefaultArchiveFolder = "DcmImageArchive\\";
        public List<clsRISImageInfo> m_lstPrintImages = null;
        private bool m_isQueryed = false;
        private bool m_blnIsClosing = false;
        private string m_strCurrentImagePath = string.Empty;
        private List<string> m_lstLesionsInfo = new List<string>();
        private int m_intHighlightIndex = 0;
        private ListViewItem m_lvi = new ListViewItem();
        private string m_strCurrentLesionsInfo = string.Empty;
        internal int m_intMinCT_W = 0;
        internal int m_intMinCT_H = 0;
        internal string m_strAI00 = "&&";
        /// <summary>
        /// Load passes this as an out argument to m_lngGetEquivalentFromDB, so 20f is always
        /// replaced once Load reaches that call.
        /// </summary>
        internal float m_flEquivalent = 20f;
        private List<string> m_lstLesionCategory = new List<string>();
        private bool m_bReduction = false;
        /// <summary>
        /// The 7 is only an initial capacity. The list starts with zero items, so indexing it
        /// before values are added throws ArgumentOutOfRangeException.
        /// </summary>
        private List<bool> m_blnCheckboxsStatus = new List<bool>(7);
        private string m_strVideoRoot = "";
        private jalmeBex.Ris.VideoTool.RisVideoTool risVideo = null;
        public bool CanGetLesionsInformationsFromDB = false;
        /// <summary>
        /// Created signaled, so the first WaitOne returns at once. After that, each Set releases
        /// exactly one waiter and the event resets itself.
        /// </summary>
        public System.Threading.AutoResetEvent _FinishLoadm_lstImage = new System.Threading.AutoResetEvent(true);
        public List<string> m_lstHealthyImage = new List<string>();
        public List<string> m_lstQuadrantImage = new List<string>();
        public List<string> m_lstManualSelectImage = new List<string>();
        private bool m_blnSaveTrack = false;
        private Color m_pColor = Color.FromArgb(65, 255, 255);
        public bool m_blnShowHP = false;
        public bool m_blnReportImageSaved = false;
        public List<clsRISImageInfo> m_lstReportImageInfo = new List<clsRISImageInfo>();
        public List<clsRISImageInfo> m_lstImageInfo = new List<clsRISImageInfo>();
        internal List<clsRISImageInfo> m_lstImageInfo_ManualLeft = new List<clsRISImageInfo>();
        internal List<clsRISImageInfo> m_lstImageInfo_ManualRight = new List<clsRISImageInfo>();
        private bool m_blnGetQuadrantImage = false;
        private bool m_blnGetHealthyImage = false;
        private System.Threading.Thread threadDownLoadQuadrantImage = null;
        private List<string> m_lstPrintImage = new List<string>();
        private List<clsRISImageInfo> m_lstObjPrintImageInfo = new List<clsRISImageInfo>();
        private bool m_blnManualSelect = false;
        private clsFilePreprocessor _filePreprocessor = null;
        public int _numPerPage = 4;
        private int _pageIdx = 1;
        public int _numFile = 0;
        private System.Threading.Thread _ThreadSaveData = null;
        internal bool _stopAutoShow = false;
        internal bool _AutoSave = true;
        internal AIclsRISImageInfo _activatedImageInfo = null;
        private List<AIclsRISImageInfo> _lstImageInfo = null;
        private List<AIclsRISImageInfo> _lstImageInfo_L = null;
        private List<AIclsRISImageInfo> _lstImageInfo_R = null;
        public bool bShowLeftBreast = true;
        public bool bShowRightBreast = true;
        private System.ComponentModel.IContainer components = null;
        private UtilityLibrary.WinControls.OutlookBarBand obbApplyList;
        private UtilityLibrary.WinControls.OutlookBarBand obbRegisterList;
        private UtilityLibrary.WinControls.OutlookBarBand obbFinishList;
        private ContextMenu contextMenuStrip2;
        internal frmBultraSoundSetting_AI m_objForm = null;
        private frmQueryApplyList_AI m_objAppliyListQuery = null;
        internal jalmeBex.Pub.Template.Gui.clsTemplateClient m_objTemplate = null;
        private IDisposable objFootSwitch = null;
        internal string m_strParamAI43 = "";
        internal string m_strDefalutPatholoyDiagnoses = "";
        private int _usingResource = 0;
        private ListViewItem.ListViewSubItem sub_LSVContent = null;
        private Bitmap m_imgTrack = null;
        private Graphics m_gCanvas = null;
        private Point m_ptPos = Point.Empty;
        private BU_ImageValidRegion m_BUInfo;
        internal Stack<jalmeBex.Ris.Opr.US_AI.Gui.Controller.ImageWorstLesion> LeftBIRADSImagePathStack = null;
        internal Stack<jalmeBex.Ris.Opr.US_AI.Gui.Controller.ImageWorstLesion> RightBIRADSImagePathStack = null;
        internal Stack<jalmeBex.Ris.Opr.US_AI.Gui.Controller.ImageWorstLesion> OldBIRADSImagePathStack = null;
        /// <summary>The side new captures belong to; the toggle switch starts on the left.</summary>
        internal bool IsLeftBreast { get; set; } = true;
        /// <summary>Whether the image boxes detect the video card; OpenVINO forces it on.</summary>
        public bool VideoCardDetection { get { return m_blnVideoCardDetection; } set { m_blnVideoCardDetection = value; } }
        /// <summary>Whether a checked part takes BI-RADS grading, so that its grades are saved.</summary>
        public bool BI_RADS_Visible { get { return m_blnBI_RADS; } set { m_blnBI_RADS = value; } }

        /// <summary>
        /// InitializeComponent must run first, because m_mthOutlookbarItemsInit wraps the
        /// designer-created list views and adds bands to outlookBar; before it, those references
        /// are null. The settings form is built here once, hidden and kept out of the taskbar, with
        /// this form as its parent.
        /// </summary>
        public frmBultrasoundWorkStation_sz() {

            this.InitializeComponent();
            this.m_mthOutlookbarItemsInit();

            m_objForm = new frmBultraSoundSetting_AI();
            m_objForm.m_mthSetParentForm(this);
            m_objForm.ShowInTaskbar = false;
            m_objForm.Visible = false;
        }

        /// <summary>
        /// The bands are added in the order apply, register, finished, so band indexes 0, 1 and 2
        /// map to those lists. Load relies on this when it later calls SetCurrentBand(1) to show
        /// the register list.
        /// </summary>
        private void m_mthOutlookbarItemsInit() {
            this.obbApplyList = new UtilityLibrary.WinControls.OutlookBarBand("申请人员列表", this.lsvApplyList);
            this.obbRegisterList = new UtilityLibrary.WinControls.OutlookBarBand("登记人员列表", this.lsvRegisterList);
            this.obbFinishList = new UtilityLibrary.WinControls.OutlookBarBand("完成检查名单", this.lsvFinishList);

            // 
            // obbApplyList
            // 
            this.obbApplyList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));

            this.obbApplyList.Background = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.obbApplyList.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obbApplyList.ForeColor = System.Drawing.Color.White;
            this.obbApplyList.Location = new System.Drawing.Point(0, 0);
            this.obbApplyList.Name = "obbApplyList";
            this.obbApplyList.Size = new System.Drawing.Size(0, 0);
            this.obbApplyList.TabIndex = 0;
            this.obbApplyList.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            // 
            // obbRegisterList
            // 
            this.obbRegisterList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));

            this.obbRegisterList.Background = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.obbRegisterList.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obbRegisterList.ForeColor = System.Drawing.Color.White;
            this.obbRegisterList.Location = new System.Drawing.Point(0, 0);
            this.obbRegisterList.Name = "obbRegisterList";
            this.obbRegisterList.Size = new System.Drawing.Size(0, 0);
            this.obbRegisterList.TabIndex = 0;
            this.obbRegisterList.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            // 
            // obbFinishList
            // 
            this.obbFinishList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));

            this.obbFinishList.Background = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.obbFinishList.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obbFinishList.ForeColor = System.Drawing.Color.White;
            this.obbFinishList.Location = new System.Drawing.Point(0, 0);
            this.obbFinishList.Name = "obbFinishList";
            this.obbFinishList.Size = new System.Drawing.Size(0, 0);
            this.obbFinishList.TabIndex = 0;
            this.obbFinishList.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            // 
            // Outlookbar
            // 
            this.outlookBar.Bands.Add(this.obbApplyList);
            this.outlookBar.Bands.Add(this.obbRegisterList);
            this.outlookBar.Bands.Add(this.obbFinishList);
            this.outlookBar.SetCurrentBand(0);
        }


        /// <summary>
        /// Every step in Load reaches the controller through an 'as' cast to
        /// clsCtlBultrasoundWorkStation_AI. If objController held another type, the cast would
        /// yield null and those calls would throw NullReferenceException.
        /// </summary>
        public override void CreateController() {
            objController = new clsCtlBultrasoundWorkStation_AI();
            objController.Set_GUI_Apperance(this);
        }

        #endregion

        #region Load

        public List<clsAIEquipmentInfo> m_lstEquipmant = new List<clsAIEquipmentInfo>();
        /// <summary>
        /// The progress form's Add(5) is called at five checkpoints, and the form is closed near
        /// the end of Load, just before the menu, registration and thumbnail setup.
        /// </summary>
        private void frmBultrasoundWorkStation_sz_Load(object sender, EventArgs e) {

            (objController as clsCtlBultrasoundWorkStation_AI).m_mthCheckProcess();

            if (!m_blnIs64Process) {
                MessageBox.Show("请使用64位[ixlavex.exe]登录和使用AI乳腺筛查工作站", "温馨提示", MessageBoxButtons.OK);
            }

            // The progress form takes a third of the workstation width and a twentieth of its
            // height. For example, a 1920×1080 form gives 640×54, and the bar and label each get
            // 54/2+1 = 28 pixels of height.
            var pro = new AITool.frmProgressbar() { Width = this.Width / 3, Height = this.Height / 20 };

            pro.MinimumSize = new System.Drawing.Size(this.Width / 3, this.Height / 20);
            pro.SYYprogressbar1.Height = (pro.Height / 2) + 1;
            pro.SYYprogressbar1.Width = pro.Width;

            pro.label2.MaximumSize = new System.Drawing.Size(pro.Width, (pro.Height / 2));
            pro.label2.Height = (pro.Height / 2) + 1;
            pro.label2.Width = pro.Width;

            pro.SYYprogressbar1.Value = 0;
            pro.Show();
            // Setting the wait cursor and pumping messages lets the progress form paint before the
            // long synchronous calls that follow on the UI thread.
            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();
            // The two handheld-probe entries are removed before the default model index is applied
            // below, so that index counts against the reduced list. Items.Remove does nothing if
            // an entry is absent.
            if (!m_mthJudgeHasHealsonProbe()) {
                this.m_cboBSModel.Items.Remove("手持探头[专用]");
                this.m_cboBSModel.Items.Remove("手持探头[通用]");
            }
            this.m_mthCheckboxStatusProcessing(frmBultrasoundWorkStation_sz.ProcessingType.ProcRead);
            pro.Add(5);
            (objController as clsCtlBultrasoundWorkStation_AI).m_mthCheckViedoCard();

            //工作端设置CPU推理引擎工作模式（单线程/多线程模式）
            string analysisMsg = jalmeBex.Base.Global.Info.clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI42", jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // Only the exact, case-sensitive value "MT" turns on multithreaded CPU inference.
            // Null, empty or any other value gives single-threaded mode.
            _analysisMT = (analysisMsg == "MT") ? true : false;

            //工作端扫描并选择GPU模式(GPU都要大于4G)(or显卡低于4GB则采用CPU模式)
            GPUInfo gpu = new GPUInfo();
            jalmeBex.Ris.Base.Utility_AI.Gui.TRTAnalysis_SDK.GetGPUInfo(ref gpu);

            // Decision trace: memory 3000 gives 3.0, which lies in (0, 4), so multithreading is
            // switched off and the OpenVINO probe is skipped. Memory 8000 with video-card
            // detection on changes nothing. Memory 0, or detection off with memory of 4.0 or more,
            // runs the OpenVINO probe.
            _gpuMemory = gpu.memory / 1000.0;
            if (_gpuMemory > 0.0 && _gpuMemory < 4.0)
                _analysisMT = false;
            else if (_gpuMemory == 0.0 || !VideoCardDetection) {
                // Reset first, so the flag ends true only when the second probe, which reuses and
                // overwrites the same gpu struct, reports memory above 95.
                _useOpenVINO = false;
                jalmeBex.Ris.Base.Utility_AI.Gui.OpenVINOPredict_SDK.GetGPUInfo(ref gpu);
                if (gpu.memory > 95) _useOpenVINO = true;
            }

            pro.Add(5);
            (objController as clsCtlBultrasoundWorkStation_AI).m_mthCheckUserRoleForAI();

            if (this.m_blnIsAllowTag) {
                this.checkBox_switch.Checked = true;
                this.checkBox_switch.Enabled = false;
            } else {
                this.checkBox_switch.Checked = false;
                this.checkBox_switch.Enabled = true;
            }
            pro.Add(5);
            // --读取设置
            (objController as clsCtlBultrasoundWorkStation_AI).m_mthSetDoctorDefaultConfig();
            pro.Add(5);


            // All three date pickers start at the same value, m_datCurrentDate, so the birth,
            // delivery and report dates agree until they are edited.
            DateTime now = (DateTime)m_datCurrentDate;
            this.m_dtpBirth.Value = now;
            this.m_dtpDeliverDate.Value = now;
            this.m_dtpReportDate.Value = now;
            /*
             * 检查主界面到指示数据页面
             */
            this.m_ctcMain.SelectedIndex = 0;
            this.ctlViewBox1.setEnable();
            this.ctlViewBox1.m_eventPositiveChanged += new ctlViewBox.dlgPositiveChanged(this.ctlViewBox_PositiveChanged);
            this.ctlViewBox1.m_eventExportClick += new ctlViewBox.dlgExportClick(this.ctlViewBox_ExportClick);
            this.ctlViewBox1.m_eventGetImageName += new ctlViewBox.dlgGetImageName(this.ctl_ViewBox_GetImageName);
            this.ctlViewBox1.m_eventSaveOriginalImage += new ctlViewBox.dlgSaveOriginalImage(this.ctl_ViewBox_SaveOriginalImage);
            this.ctlViewBox1.UserControlGarrotraSendImageToReport += new ctlViewBox.GarrotraSendImageToReportHandler(this.m_mthSendToReport);
            this.m_strHospitalID = this.LoginInfo.m_strHospitalId;
            // Example: width 1600, left panel 300 and text-box X 120 give 1600-300-120-60 = 1120.
            // With check boxes 80 and 90 wide, the check-part box gets 1120-80-90-10 = 940, and
            // each check box is placed 5 pixels right of its neighbour. A result of 0 or less
            // keeps the designer widths.
            int tempWidth = this.Width - this.m_pnlLeft.Width - this.m_txtDiagnoseAim.Location.X - 60;
            if (tempWidth > 0) {
                this.m_txtDiagnoseAim.Width = tempWidth;
                m_txtCheckPart.Width = tempWidth - this.ckb_AutoSave.Width - this.ckb_AutoSwitched.Width - 10;
                this.ckb_AutoSwitched.Location = new System.Drawing.Point(m_txtCheckPart.Location.X + m_txtCheckPart.Width + 5, this.ckb_AutoSwitched.Location.Y);
                this.ckb_AutoSave.Location = new System.Drawing.Point(this.ckb_AutoSwitched.Location.X + this.ckb_AutoSwitched.Width + 5, this.ckb_AutoSave.Location.Y);
                m_txtMedicalRecord.Width = tempWidth;
                m_txtDeliverOrganism.Width = tempWidth;
                m_txtEyesSaw.Width = tempWidth;
                m_txtRemark.Width = tempWidth;
                m_txtChargeDetail.Width = tempWidth;
                m_txtDiagnoseAim.Width = tempWidth;
            }

            // A service failure only shows a network message. The fallback below then gives
            // m_mthSetCheckPart a non-empty type list, so Load continues.
            try {
                Inf_clsBultrasoundWorkStationQuerySvc bsQuerySvc = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
                bsQuerySvc.m_lngGetBSTypeID("US", jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out m_strBSTypeID);
            } catch (System.Exception e2) {
                MessageBox.Show("网络异常，请稍后再试");

            }

            if (string.IsNullOrEmpty(m_strBSTypeID)) {
                m_strBSTypeID = "3, 4";
            }
            (objController as clsCtlBultrasoundWorkStation_AI).m_mthSetCheckPart(m_strBSTypeID);
            //检查指示选项列出现在留白地方

            this.clsUclCheckPart.Location = new System.Drawing.Point(this.m_txtCheckPart.Location.X, this.m_txtCheckPart.Location.Y + this.m_txtCheckPart.Height);

            this.clsUclCheckPart.Visible = false;


            this.m_cboBSModel.Visible = true;
            this.m_btnExit.Visible = true;
            //查找现在采用的视频卡类型
            if (m_cboBSModel.Items.Count > 0) {
                if (this.m_objDefaultVO != null && this.m_objDefaultVO.m_intDefaultVideoCardIndex < this.m_cboBSModel.Items.Count) {
                    this.m_cboBSModel.SelectedIndex = this.m_objDefaultVO.m_intDefaultVideoCardIndex;
                } else {
                    this.m_cboBSModel.SelectedIndex = 0;
                }
            }
            string strEmployeeID = this.LoginInfo.m_strEmpID.Trim();
            jalmeBex.Base.Global.Data.clsGlobalDeptVO[] tempArrDept = null;

            (objController as clsCtlBultrasoundWorkStation_AI).m_mthJudgeModifyBultraReport(strEmployeeID, "B超科室主任", out m_blnHasModifyReportRole);

            // Departments are merged in the order outpatient, inpatient, lab. Only the first
            // entry's ID goes to the template client, and with no departments the fixed ID "001"
            // is used.
            List<jalmeBex.Base.Global.Data.clsGlobalDeptVO> tempDeptVO = new List<jalmeBex.Base.Global.Data.clsGlobalDeptVO>();

            if (jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objOutDept != null) {
                tempDeptVO.AddRange(jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objOutDept);
            }
            if (jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objInDept != null) {
                tempDeptVO.AddRange(jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objInDept);
            }
            if (jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objLabDept != null) {
                tempDeptVO.AddRange(jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_objLabDept);
            }
            tempArrDept = tempDeptVO.ToArray();

            (objController as clsCtlBultrasoundWorkStation_AI).m_mthInitOutLookBar();
            // The IsBusy guards matter because RunWorkerAsync throws InvalidOperationException on
            // a worker that is still running.
            if (this.m_bgwApplyList != null && !this.m_bgwApplyList.IsBusy) {
                this.m_bgwApplyList.RunWorkerAsync();
            }
            if (this.m_bgwRegAndFinishList != null && !this.m_bgwRegAndFinishList.IsBusy) {
                this.m_bgwRegAndFinishList.RunWorkerAsync();
            }
            // After this, the form's Name lacks the _sz suffix, so anything that looks the form up
            // by name sees frmBultrasoundWorkStation.
            this.Name = "frmBultrasoundWorkStation";
            if (tempArrDept != null && tempArrDept.Length > 0) {
                this.m_objTemplate = new jalmeBex.Pub.Template.Gui.clsTemplateClient(this, strEmployeeID, tempArrDept[0].m_strDEPTID_CHR);
            } else {
                this.m_objTemplate = new jalmeBex.Pub.Template.Gui.clsTemplateClient(this, strEmployeeID, "001");
            }

            pro.Add(5);
            // Band 1 is the register list, following the band order set in
            // m_mthOutlookbarItemsInit.
            this.outlookBar.SetCurrentBand(1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_txtCardID.Focus();
            this.m_txtBultraSoundID.Enabled = true;
            // The chained assignment makes the default and inserted-text colours of both pathology
            // boxes white.
            m_txtPatholoySaw.m_clrDefaultForeColor = m_txtPatholoySaw.m_ClrOldPartInsertText = m_txtPatholoyDiagnoses.m_clrDefaultForeColor = m_txtPatholoyDiagnoses.m_ClrOldPartInsertText = Color.White;
            // If either box has no ContextMenu, the NullReferenceException lands in the catch
            // block. Both boxes then get fresh menus with contextMenu1 merged in. Only
            // m_txtPatholoySaw gets the Popup handler.
            try {
                this.m_txtPatholoySaw.ContextMenu.MergeMenu(contextMenu1);
                this.m_txtPatholoyDiagnoses.ContextMenu.MergeMenu(contextMenu1);

            } catch {
                this.m_txtPatholoySaw.ContextMenu = new ContextMenu();
                this.m_txtPatholoySaw.ContextMenu.MergeMenu(contextMenu1);
                this.m_txtPatholoyDiagnoses.ContextMenu = new ContextMenu();
                this.m_txtPatholoyDiagnoses.ContextMenu.MergeMenu(contextMenu1);

            }
            this.m_txtPatholoySaw.ContextMenu.Popup += new EventHandler(ContextMenu_Popup);
            m_strStatus = (objController as clsCtlBultrasoundWorkStation_AI).m_mthGetSysSetting("8015");
            m_strReportStyle = (objController as clsCtlBultrasoundWorkStation_AI).m_mthGetSysSetting("8018");
            m_intModifyReport = Convert.ToInt32((objController as clsCtlBultrasoundWorkStation_AI).m_mthGetSysSetting("8020"));
            if (m_strStatus == "1") {
                panel3.Visible = true;
                this.m_chkSet.Visible = true;
            } else {
                panel3.Visible = false;
                this.m_chkSet.Visible = false;
            }
            this.m_mthWireEvent();
            // Clears the PicTemp folder through the static helper and deletes the BSTemp folder
            // through the controller instance, both under the startup path.
            clsCtlBultrasoundWorkStation_AI.m_mthClearTempDir(Application.StartupPath + "\\PicTemp\\");
            (objController as clsCtlBultrasoundWorkStation_AI).m_mthDeleteDir(string.Format("{0}\\{1}", Application.StartupPath, "BSTemp"));
            this.m_cboNegative.Text = "阴性";
            if (m_cboInType.Items.Count > 0) {
                m_cboInType.SelectedIndex = 0;
            }

            //检查申请医生与报告医生赋值

            System.Threading.Tasks.Task.Factory.StartNew(() => {
                if (objController != null) {
                    (objController as clsCtlBultrasoundWorkStation_AI).m_mthInitDept();
                }
            });

            System.Threading.Tasks.Task.Factory.StartNew(() => {
                if (objController != null) {
                    (objController as clsCtlBultrasoundWorkStation_AI).m_mthInitDoctorData(this.m_txtApplyDoctor, "", true);
                }
            });

            System.Threading.Tasks.Task.Factory.StartNew(() => {
                if (objController != null) {
                    (objController as clsCtlBultrasoundWorkStation_AI).m_mthInitDoctorData(this.m_txtReportDoctor, this.LoginInfo.m_strDepartmentID, false);
                }
            });
            // The report doctor is preset to the logged-in user on the UI thread right after the
            // tasks are started, without waiting for the doctor list to load.
            this.m_txtReportDoctor.SelectedText = this.LoginInfo.m_strEmpName;
            m_txtReportDoctor.SelectedValue = this.LoginInfo.m_strEmpID;


            if (this.m_cboFilter != null && this.m_cboFilter.Items != null) {
                this.m_cboFilter.Items.Clear();
            }
            // The filter combo is emptied and switched to Simple style, so it acts as a plain text
            // box with an always-visible list.
            this.m_cboFilter.DropDownStyle = ComboBoxStyle.Simple;
            if (this.m_trvTemplate != null && this.m_trvTemplate.Nodes != null) {
                this.m_trvTemplate.Nodes.Clear();
            }
            this.m_cboFontSize.Visible = false;

            this.m_btnTrackRecord.Visible = true;
            this.label2.Visible = false;
            // Hides m_chkSet whatever setting 8015 chose above; panel3 keeps that choice.
            this.m_chkSet.Visible = false;

            // Viewing page 0 in the preview means a full print. Moving to any later page sets
            // blnOnlyPrintPic, so printing then covers pictures only; intPrintPage mirrors the
            // page shown.
            printPreviewDialog1.PrintPreviewControl.StartPageChanged += new EventHandler((Send, Evr) => {
                if (printPreviewDialog1.PrintPreviewControl.StartPage == 0)
                    blnOnlyPrintPic = false;
                else
                    blnOnlyPrintPic = true;
                intPrintPage = printPreviewDialog1.PrintPreviewControl.StartPage;
            });
            // Closing the preview resets the page and both flags, so the next preview starts from
            // page 0 in full-print mode.
            printPreviewDialog1.FormClosed += new FormClosedEventHandler((SendKeys, Evr) => {
                printPreviewDialog1.PrintPreviewControl.StartPage = 0;
                intPrintPage = 0;
                blnOnlyPrintPic = false;
            });
            if (this.m_bgwTemplate != null && !this.m_bgwTemplate.IsBusy) {
                this.m_bgwTemplate.RunWorkerAsync();
            }

            //创建线程池来进行上传图像操作
            if (m_objThreadPool != null) {
                m_objThreadPool = null;
            }
            // A fresh upload pool is created on each Load, and its progress messages are routed to
            // m_mthThreadSyyUploadProgressMsg.
            m_objThreadPool = new clsImageThreadPool();
            m_objThreadPool.UserControlSyyUploadProgressMsg += new clsImageThreadPool.SyyUploadProgressMessageHandler(this.m_mthThreadSyyUploadProgressMsg);

            string OKImageIP = "";
            OKImageIP = jalmeBex.Base.Global.Info.clsGlobalParameterSettingTool.s_strGetSysParameterValue("9500", jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // When parameter 9500 is "1", the five class check boxes, the tag switch, two buttons
            // and the positive and heart counters with their labels are all hidden.
            if (OKImageIP == "1") {
                checkBox_cls1.Visible = false;
                checkBox_cls2.Visible = false;
                checkBox_cls3.Visible = false;
                checkBox_cls4.Visible = false;
                checkBox_cls5.Visible = false;
                checkBox_switch.Visible = false;
                btn_OpenDependForm.Visible = false;

                btn_Ex.Visible = false;
                this.label37.Visible = false;
                this.m_objNumPositive.Visible = false;
                this.label38.Visible = false;
                this.m_objNumHeart.Visible = false;
            }

            // Disabled here regardless of parameter 9500, so the button starts unusable even when
            // it is visible.
            btn_OpenDependForm.Enabled = false;

            clsImageFileManager.m_lngGetEquivalentFromDB(out this.m_flEquivalent);

            this.m_btnConnect.Enabled = true;
            this.m_btnAnalysis.Enabled = true;
            panel_Manual_BIRADS.Visible = this.m_blnIsAllowTag;
            if (this.m_blnIsAllowTag) {
                m_cboLeftBI_RADS_Manual.SelectedIndex = 0;
                m_cboRightBI_RADS_Manual.SelectedIndex = 0;
            }
            // Unless a query has already run, no image region is preselected.
            if (!this.m_isQueryed) {
                m_cboImageRegion.SelectedIndex = -1;
            }
            // On means left breast (左乳) and Off means right breast (右乳). The static
            // CurrentImageLRFlags is set to Left to match IsLeftBreast's default; because it is
            // static, every instance sees the value.
            this.LRToggleSwitch.Style = JCS.ToggleSwitch.ToggleSwitchStyle.Iphone;
            this.LRToggleSwitch.Size = new Size(100, 28);
            this.LRToggleSwitch.OnText = "左乳";
            this.LRToggleSwitch.OnFont = new Font("微软雅黑", 10, FontStyle.Bold);
            this.LRToggleSwitch.OnForeColor = Color.FromArgb(255, 0, 0, 0);
            this.LRToggleSwitch.OffText = "右乳";
            this.LRToggleSwitch.OffFont = new Font("微软雅黑", 10, FontStyle.Bold);
            this.LRToggleSwitch.OffForeColor = Color.FromArgb(255, 0, 0, 0);
            clsImageFileManager.CurrentImageLRFlags = (int)LRAffiliation.Left;


            // The check timer starts before the AI system and reporter parameters are read, and
            // both run before the wait cursor is cleared and the progress form closes.
            this.m_timCheck.Start();
            this.GetAISystemParams();
            this.GetAIReportorParams();

            System.Windows.Forms.Application.UseWaitCursor = false;
            pro.Close();

            InitMenuButtonsLocation();

            RegistrationCertificateUse();

            //initialize the size of Thumbnail images box
            InitThumbnailControls(2);

        }// method()

        #endregion


    }// class
}// namespace
