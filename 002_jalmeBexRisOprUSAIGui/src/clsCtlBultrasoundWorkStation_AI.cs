/*
 * Controller behind the ultrasound report workstation form: it keeps the form's report and image
 * state, clears its controls, and saves registrations and reports through service proxies.
 * Set_GUI_Apperance binds the viewer form, and it must run first, because nearly every other
 * method reads m_objViewer without a null check. Both m_mthSaveApply (registration) and m_mthSave
 * (full report) send the report through m_lngSaveRecord, which calls add or modify according to
 * m_strAddOrEdit. After a successful add, the mode switches to "Edit" so later saves modify the
 * same report. m_mthClearAllInfo switches back to "Add" and walks the control tree, clearing only
 * controls flagged through AccessibleName. Small helpers redraw indexed-format images as 32bpp
 * ARGB bitmaps and copy images through temporary files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using jalmeBex;
using System.Windows.Forms;
using System.Drawing;
using jalmeBex.Base.Gui;
using jalmeBex.Base.ValueObject;
using jalmeBex.Base.Control;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Ris.ValueObject;
using System.Data;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Pub.Utility;
using System.Threading;
using System.Runtime.InteropServices;
using jalmeBex.Opd.Register.Gui;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Pub.Template.Gui;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.IO;
using System.Drawing.Imaging;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        /// <summary>
        /// Domain object used by m_blnCheckPatientInfo to look up a patient by patient ID and card
        /// number.
        /// </summary>
        private clsDomain_BultrasoundWorkStation m_objMainDomain;

        /// <summary>
        ///获取强制执行科室ID 
        /// </summary>
        private string _strExecDeptID = null;

        /// <summary>
        /// Null until Set_GUI_Apperance runs; the save, clear and check methods dereference it
        /// directly.
        /// </summary>
        private frmBultrasoundWorkStation_sz m_objViewer;

        public frmSelectedTitle frmTitle;//用于库米多普勒图像统一选择

        internal System.Windows.Forms.PictureBox[] PicBox;

        private System.Windows.Forms.CheckBox[] ChkBox;

        private System.Windows.Forms.Label[] Lbl;

        /// <summary>
        /// Only the link label array is read in this code: m_mthClearControlData stamps each
        /// label's index into its Tag, and when the array is null that method stops before the
        /// tagging and the image-list reset.
        /// </summary>
        private System.Windows.Forms.LinkLabel[] Llbl;

        internal LinkLabel lblCapture;//捕捉卡Link

        internal List<string> m_lstPath = null;

        /// <summary>
        /// UIS通过XXX路径传入我们UIS
        /// 需要我们找到这些文件
        /// </summary>
        internal List<string> m_lstRptPath = null;

        private int m_intOpenImageFlag = 0; //查看图片标记 0阴性 1阳性

        /// <summary>
        /// Both dates are formatted as yyyy-MM-dd once, when the controller is constructed, and
        /// keep that value afterwards.
        /// </summary>
        private string m_strBeginDate = DateTime.Now.ToString("yyyy-MM-dd");//开窗日期 开始 

        private string m_strEndDate = DateTime.Now.ToString("yyyy-MM-dd");//开窗日期 结尾


        /// <summary>
        /// When true, a registration must carry an apply ID, and a successful add removes the
        /// current item from the apply list.
        /// </summary>
        private bool m_blnApply = false;//判断是否是申请转正式

        private string m_strHospitalName;

        private string m_strReportTitle;

        private ArrayList ImageIDArr_DB = new ArrayList();

        private ArrayList ImageIDArr_Pacs = new ArrayList();

        protected string m_strGls = "c:\\Gls.Bmp";

        /// <summary>
        /// Either "Add" or "Edit"; m_lngSaveRecord calls the add service only for "Add" and the
        /// modify service only for "Edit", and returns 0 for any other value.
        /// </summary>
        public string m_strAddOrEdit = "Add";

        private string m_strSetID = "8001";

        private string m_strTableName = "ar_content";

        private string m_strColName = "pathologyid";



        private bool m_blnSaveToDisk = true;

        // Hospital ID //
        internal string m_strHospitalID = null;

        private string m_strRecordID_P = string.Empty;

        /// <summary>
        /// 诊疗卡
        /// </summary>
        private string m_strPatientCardID = string.Empty;

        /// <summary>
        /// 保存日期
        /// </summary>
        private string m_strSaveDate = string.Empty;

        /// <summary>
        /// 报告ID
        /// </summary>
        private string m_strPathologyID = string.Empty;

        /// <summary>
        /// 检验参数类型,US表示普超工作站 ECG表示心电工作站
        /// </summary>
        private string m_strModality = "US";

        /// <summary>
        /// 报告完成时间
        /// </summary>
        public DateTime finishDate = System.DateTime.Now;

        /// <summary>
        /// 编辑记录ID
        /// </summary>
        public string m_strEditRecodid = string.Empty;

        /// <summary>
        /// 获取配置信息的XML路径
        /// </summary>
        private string XMLFile = Application.StartupPath + "\\XmlConfig\\SpecialSetting.xml";

        /// <summary>
        /// 扫描仪型号配置
        /// </summary>
        private string m_strCaptureCardType = "0";

        /// <summary>
        /// 保存3d报告条码号的table
        /// </summary>
        public DataTable dtRecords = new DataTable();

        /// <summary>
        /// 分享报告图片用到之前id
        /// </summary>
        private string oldReportID = "";

        /// <summary>
        /// 同时图片的最大数量
        /// </summary>
        private int m_intPicMaxQuantity = 4;

        private clsBultraSoundVO m_objBultraSoundVo = null;
        private Font objFontHospitalTitle = null;  //医院标题字体
        private Font objFontNormal = null; //正体字
        private Font objFontNormaler = null;
        private Font objFontBold = null;
        private Font objFontBoldReportTitle = null;
        private Image objImage = null;

        public bool m_blnSeePrinted = false;  //是否已经预览
        public bool m_blnTipPrinted = false;  //打印提示

        private string m_strTemp = "";
        public int m_intCurrentpage = 1;  //当前页
        public int m_intTotalPage = 1;    //总页数

        private float m_intY = 0;
        private float m_intLeftX = 0;
        private float m_intX = 0;

        private string m_strDefaultArchiveFolder = "DcmImageArchive\\";
        public List<AIclsRISImageInfo> m_lstImage = null;
        public List<AIclsRISImageInfo> m_lstImageTemp = null;

        /// <summary>
        /// Reset to 0 together with the viewer's current page whenever the image lists are cleared.
        /// </summary>
        public int m_intDocImgIndex = 0;//图片数组的索引

        // 在图像工作站预览PNP的图像
        private string strFile4ShowBig = "";
        #region 图像加载
        //此处定义一个List用于取得图像信息写到报告XML节点
        internal List<clsRISImageInfo> m_lstManualImgeInfo = new List<clsRISImageInfo>();
        //暂存全部原图信息
        public Dictionary<string, clsRISImageInfo> OriImageDict = new Dictionary<string, clsRISImageInfo>();
        //暂存全部标注图片信息信息
        public Dictionary<string, clsRISImageInfo> LesImageDict = new Dictionary<string, clsRISImageInfo>();
        //暂存全部缩略图信息
        public Dictionary<string, clsRISImageInfo> traImageDict = new Dictionary<string, clsRISImageInfo>();
        //暂存全部key 有序状态
        public List<string> imageKeysOrder = new List<string>();

        List<AIclsRISImageInfo> downloadImageList = new List<AIclsRISImageInfo>();

        CancellationToken downloadImageToken;
        CancellationToken downloadCurrentToken;

        /// <summary>
        /// 影像病灶数量下载标记
        /// </summary>
        public Dictionary<string, int> downloadImageLesionsDetailDict = new Dictionary<string, int>();


        /// <summary>
        /// Flag values for the second argument of the Win32 _lopen call declared below; together
        /// they request read-write access without denying sharing to other openers.
        /// </summary>
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        //DLL导入(锁定文件)*//
        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Formats that GetImage redraws into a new 32bpp ARGB bitmap, because Graphics.FromImage
        /// cannot draw onto indexed formats. Values are matched by exact equality, so
        /// Format8bppIndexed matches, while Format24bppRgb and composite values not listed here do
        /// not.
        /// </summary>
        private static PixelFormat[] indexedPixelFormats =
        {
             PixelFormat.Undefined,
             PixelFormat.DontCare,
             PixelFormat.Format1bppIndexed,
             PixelFormat.Format4bppIndexed,
             PixelFormat.Format8bppIndexed,
             PixelFormat.Format16bppGrayScale,
             PixelFormat.Format16bppArgb1555,
             PixelFormat.Indexed, PixelFormat.Gdi,
             PixelFormat.Alpha,
             PixelFormat.PAlpha,
             PixelFormat.Extended
         };
        private int realDownloadImageCount = 0;
        #endregion
        System.Threading.Tasks.Task downLoadImageTask = null;
        System.Threading.Tasks.Task downLoadCurrentImageTask = null;

        // 是否挂起下载
        private bool waitToDownload = false;

        /// <summary>
        /// 用于检验图像文件大小和上载大小是否一致
        /// </summary>
        public Dictionary<string, string> serverImageHashDict = new Dictionary<string, string>();

        /// <summary>
        /// 用于检验图像文件大小和上载大小是否一致
        /// </summary>
        public Dictionary<string, string> localImageHashDict = new Dictionary<string, string>();

        public int IsDownloadIng = 0;

        public clsFilePreprocessor _filePreprocessor = null;
        public Thread _ThreadPrepare = null;
        public Thread _ThreadDownload = null;
        public Thread _ThreadUnzip = null;
        public int _ThreadNum = 5;
        public System.Collections.Concurrent.ConcurrentQueue<AIclsRISImageInfo> _queueAIImage = null;
        public List<clsRISImageInfo> _lstImageInfo = null;
        private bool m_blnIsAIReport = false;
        private bool m_blnIsHealthy = false;
        private Dictionary<string, string> lstPath = null;
        private Dictionary<string, string> lstPath_Healthy = null;

        /// <summary>
        /// 是否准备新增图片出新的PRINT页面
        /// </summary>
        private bool m_blnAddPage = false;
        /// <summary>
        /// 当前报告是否有图片
        /// </summary>
        private bool m_blnHasImage = false;

        /// <summary>
        /// 分页附加图片的文字提示模块中 图片的最大张数 
        /// </summary>
        private int m_intPagesAddTips = 1;
        /// <summary>
        /// 当前最终打印的图片索引 分页提示的时候用
        /// </summary>
        private int m_idxPages = 0;
        /// <summary>
        /// 从报告单中一共几页 当前为第几页
        /// </summary>
        private int m_intPages = 1;
        #region 打印功能增加
        //打印相关暂存属性
        /// <summary>
        /// 科室配置的用以打印的控件
        /// </summary>
        List<string> m_lstPrintImage = new List<string>();

        /// <summary>
        /// 需要打印出病灶统计 
        /// </summary>
        private List<clsRISImageInfo> m_lstObjPrintImage = new List<clsRISImageInfo>();

        /// <summary>
        /// 当前病例须打印的病灶数量信息列表
        /// </summary>
        private List<string> m_lstLesionsInfo = new List<string>();


        #endregion

        public List<AIclsRISImageInfo> reportImageList = new List<AIclsRISImageInfo>();

        public bool NeedRefreshReportImageList = true;

        /// <summary>
        /// Sets up the domain object, the hospital ID from the global hospital settings and empty
        /// path lists, so m_lstPath and m_lstRptPath are never null after construction.
        /// </summary>
        public clsCtlBultrasoundWorkStation_AI()
        {
            m_objMainDomain = new clsDomain_BultrasoundWorkStation();
            m_mthGetCardType();

            Thread thrClear = new Thread(m_mthClearDisc);
            m_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            m_lstPath = new System.Collections.Generic.List<string>();
            m_lstRptPath = new System.Collections.Generic.List<string>();

            _filePreprocessor = new clsFilePreprocessor();
        }

        //清空光盘空间
        private void m_mthClearDisc()
        {
            // Any exception from the image file manager is logged and swallowed here, so a caller
            // never sees a failure from this method.
            try
            {
                clsImageFileManager objImgFileManager = new clsImageFileManager();
                objImgFileManager.m_mthClearDisc();
            }
            catch (Exception ex)
            {
                clsLogText objlog = new clsLogText();
                objlog.LogError(ex.Message);
            }
        }

        private enum PrintSituation
        {
            Situation0 = 0,
            Situation1,
            Situation2
        }

        private PrintSituation printSituation = PrintSituation.Situation0;


        /// <summary>
        /// 设置GUI风格
        /// </summary>
        /// <param name="frmMDI_Child_Base_in"></param>
        public override void Set_GUI_Apperance(frmMDI_Child_Base frmMDI_Child_Base_in)
        {
            // The base setup runs first; the cast throws InvalidCastException if the form is not a
            // frmBultrasoundWorkStation_sz.
            base.Set_GUI_Apperance(frmMDI_Child_Base_in);
            m_objViewer = (frmBultrasoundWorkStation_sz)frmMDI_Child_Base_in;
        }

        public void m_mthInitOutLookBar()
        {
            // Reparents each band's child control to the outlook bar; bands that have no child
            // control are skipped.
            for (int i = 0; i < m_objViewer.outlookBar.Bands.Count; i++)
            {
                if (m_objViewer.outlookBar.Bands[i].ChildControl != null)
                {
                    m_objViewer.outlookBar.Bands[i].ChildControl.Parent = m_objViewer.outlookBar;
                }
            }
        }


        public string m_StrAddOrEdit
        {
            get { return m_strAddOrEdit; }
        }
        /// <summary>
        /// 获取报告单标题列表
        /// </summary>
        public long m_lngGetReportTitleList(string p_strSqlCase, List<object> p_lstParam, out List<clsUltraSoundReport> p_lstReport)
        {
            // The out list is set to null first, so it is assigned even when the proxy cannot be
            // created and the method returns 0 after showing a message.
            p_lstReport = null;
            // 中间件调用类 //
            Inf_clsBultrasoundWorkStationQuerySvc m_objQueryService = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            if (m_objQueryService == null)
            {
                System.Windows.Forms.MessageBox.Show("获取中间件失败，请联系管理员重新注册中间件");
                return 0;
            }

            long m_lngRes = 0;
            // The hospital ID here comes from the global hospital settings, while m_lngSaveRecord
            // stamps reports with the viewer's hospital ID.
            m_lngRes = m_objQueryService.m_lngGetReportTitleList(p_strSqlCase, p_lstParam, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_lstReport);

            return m_lngRes;
        }

        /// <summary>
        /// 清除界面数据
        /// </summary>
        public void m_mthClearAllInfo()
        {
            // The whole viewer tree is cleared first; in status "1" the viewer's m_objForm is
            // cleared as well.
            m_mthClearControlData(this.m_objViewer);
            if (m_objViewer.m_strStatus == "1")
            {
                m_mthClearControlData(this.m_objViewer.m_objForm);
            }

            this.m_objViewer.m_lblNewInfo.Visible = true;
            //阴性、门诊 设置为默认选项
            m_objViewer.m_cboInType.Text = "门诊";
            m_objViewer.m_cboNegative.Text = "阴性";

            // 新增普超报告，取消跳转到新增报告基本信息页面 //
            this.m_objViewer.outlookBar.SetCurrentBand(1);


            // An empty pathology ID together with "Add" mode makes the next save create a new
            // report instead of modifying the last one.
            m_strPathologyID = "";
            m_strAddOrEdit = "Add";


            m_objViewer.m_objNumPositive.Value = 0;

            m_objViewer.m_objNumHeart.Value = 0;

            m_blnApply = false;

            m_objViewer.m_txtBultraSoundID.Clear();

            m_objViewer.m_txtCardID.Focus();

            m_strEditRecodid = string.Empty;  //编辑的数据ID清空
            /* 
             * 加载图片的时候清空图片信息
             */
            m_objViewer.m_mthClearViewBoxListView();
            // New lists are built here because the tree walk above resets the old lists only when
            // they and the link label array already exist.
            m_lstImage = null;//获取的图片重置为空
            m_lstImage = new List<AIclsRISImageInfo>();

            m_lstImageTemp = null;//获取的图片重置为空
            m_lstImageTemp = new List<AIclsRISImageInfo>();

            m_intDocImgIndex = 0;

            m_objViewer.m_intCurrentPage = 0;
            //清空图片Viewer.
            m_objViewer.m_objCurrentItem = null;

            // 按钮控制
            m_objViewer.m_btnSave.Enabled = true;
            m_objViewer.m_btnCommit.Enabled = true;
            m_objViewer.m_btnAudit.Enabled = false;
        }

        /// <summary>
        /// Recursive clear. A control is reset only when its AccessibleName, after trimming, starts
        /// with "0": " 0a" matches, but "10" and a null name do not, and their children are still
        /// walked. Types are matched by exact runtime full name, so subclasses of the listed
        /// controls are never reset. The link label tagging and the image-list reset at the end run
        /// once for every control visited.
        /// </summary>
        public void m_mthClearControlData(Control p_ctlControl)
        {
            String objcType = p_ctlControl.GetType().FullName;

            if (p_ctlControl.AccessibleName != null)
            {
                if (p_ctlControl.AccessibleName.Trim().StartsWith("0"))
                {
                    if (objcType == "jalmeBex.Base.Control.ctlRichTextBox")
                    {
                        ((jalmeBex.Base.Control.ctlRichTextBox)p_ctlControl).m_mthClearText();
                    }
                    else if (objcType == "jalmeBex.Base.Control.ctlRichTextBox")
                    {
                        ((jalmeBex.Base.Control.ctlRichTextBox)p_ctlControl).m_mthClearText();
                    }
                    else if (objcType == "System.Windows.Forms.TreeView")
                    {
                        //AccessibleName = 0则清除数据、1则保留数据
                        if (((TreeView)p_ctlControl).Nodes.Count > 0)
                        {
                            ((TreeView)p_ctlControl).Nodes[0].Nodes.Clear();
                        }
                    }
                    else if (objcType == "System.Windows.Forms.ListView")
                    {
                        if (((System.Windows.Forms.ListView)p_ctlControl).Items != null)
                        {
                            ((System.Windows.Forms.ListView)p_ctlControl).Items.Clear();
                        }
                    }

                    else if (objcType == "System.Windows.Forms.DateTimePicker")
                    {
                        ((System.Windows.Forms.DateTimePicker)p_ctlControl).Value = DateTime.Now;
                        // A cleared date picker is also re-enabled, so a picker disabled for an
                        // earlier report becomes editable again.
                        p_ctlControl.Enabled = true;
                    }
                    else if (objcType == "System.Windows.Forms.TextBox")
                        ((System.Windows.Forms.TextBox)p_ctlControl).Text = "";
                    else if (objcType == "jalmeBex.Base.Control.ctlComboBox")
                        ((jalmeBex.Base.Control.ctlComboBox)p_ctlControl).Text = "";
                    else if (objcType == "System.Windows.Forms.CheckBox")
                    {
                        ((System.Windows.Forms.CheckBox)p_ctlControl).Checked = false;

                    }
                    else if (objcType == "System.Windows.Forms.RadioButton")
                        ((System.Windows.Forms.RadioButton)p_ctlControl).Checked = false;
                    else if (objcType == "jalmeBex.Base.Control.ctlPaintContainer")
                        ((jalmeBex.Base.Control.ctlPaintContainer)p_ctlControl).m_mthClear(true);

                    else if (objcType == "System.Windows.Forms.ComboBox")
                    {
                        // Returning on the filter combo ends the whole call for that control, so
                        // its children, the link label tagging and the image-list reset are
                        // skipped at this level. The "qhyfx" and "MV" combos must hold at least
                        // one item, because setting SelectedIndex to 0 on an empty combo throws.
                        // Other combos get a single space, not an empty string.
                        if (((System.Windows.Forms.ComboBox)p_ctlControl).Name == "m_cboFilter")
                        {
                            // 3D报告listview列表条目，下拉框筛选不用清空
                            return;
                        }
                        else if (((System.Windows.Forms.ComboBox)p_ctlControl).Name == "qhyfx" || ((System.Windows.Forms.ComboBox)p_ctlControl).Name == "MV")
                        {
                            ((System.Windows.Forms.ComboBox)p_ctlControl).SelectedIndex = 0;
                        }
                        else
                        {
                            ((System.Windows.Forms.ComboBox)p_ctlControl).Text = " ";
                        }
                    }
                    else if (objcType == "System.Windows.Forms.PictureBox")
                    {
                        ((System.Windows.Forms.PictureBox)p_ctlControl).Image = null;
                        ((System.Windows.Forms.PictureBox)p_ctlControl).Tag = null;
                    }
                    else if (objcType == "jalmeBex.Base.Control.ctlTextBoxItemSelected")
                        ((jalmeBex.Base.Control.ctlTextBoxItemSelected)p_ctlControl).Clear();
                    else if (objcType == "System.Windows.Forms.Label")
                        ((System.Windows.Forms.Label)p_ctlControl).Text = "";
                    else if (objcType == "System.Windows.Forms.NumericUpDown")
                        ((System.Windows.Forms.NumericUpDown)p_ctlControl).Value = 0;
                }

            }
            // Date pickers and data grids are not descended into, so their internal child controls
            // are never touched.
            if (p_ctlControl.HasChildren && objcType != "System.Windows.Forms.DataGrid" && objcType != "System.Windows.Forms.DateTimePicker")
            {
                foreach (Control ctlTemp in p_ctlControl.Controls)
                {
                    m_mthClearControlData(ctlTemp);
                }
            }
            // Without link labels the walk ends here and the image lists are not reset.
            if (Llbl == null)
            {
                return;
            }
            for (int i = 0; i < Llbl.Length; i++)
            {

                // Each link label's Tag becomes its array position, for example 0, 1, 2 and 3 for
                // four labels.
                Llbl[i].Tag = i;

            }
            // The lists are cleared in place, so any other holder of these references also sees
            // them empty.
            if (m_objViewer != null && m_lstImage != null && m_lstImageTemp != null)
            {
                m_intDocImgIndex = 0;
                m_objViewer.m_intCurrentPage = 0;
                m_lstImage.Clear();
                m_lstImageTemp.Clear();
            }
        }
        /// <summary>
        /// Saves a registration. With blnFromWechat, the name, apply ID and card checks are skipped
        /// and only a fresh ID is generated, whatever the current mode. Otherwise, the apply ID
        /// (when converting an application) and the name must be present, and in "Add" mode the
        /// counters are zeroed, a new ID is drawn and the card is validated. The record is saved
        /// with p_blnRegister set, so its check date is cleared.
        /// </summary>
        public bool m_mthSaveApply(bool blnFromWechat = false)
        {
            bool blnRes = true;
            if (!blnFromWechat)
            {

                if (m_blnApply)
                {
                    if (m_objViewer.m_txtApplyID.Text.Trim() == string.Empty)
                    {
                        System.Windows.Forms.MessageBox.Show("申请单转为正式登记资料时，申请单号不能为空。", "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                }
                if (m_objViewer.m_txtName.Text.Trim() == string.Empty)
                {
                    System.Windows.Forms.MessageBox.Show("姓名不能为空。", "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    m_objViewer.m_txtName.Focus();
                    return false;
                }
                if (m_strAddOrEdit == "Add")
                {
                    m_objViewer.m_objNumHeart.Value = 0;
                    m_objViewer.m_objNumPositive.Value = 0;
                    // The new ID is written before the card check, so when the check fails the
                    // method returns false with that ID left in the text box.
                    m_objViewer.m_txtBultraSoundID.Text = this.m_mthGetBultraSoundID();
                    //检测诊疗卡有效性问题
                    if (!m_blnCheckPatientInfo())
                    {
                        return false;
                    }
                }
            }
            else
            {
                m_objViewer.m_txtBultraSoundID.Text = this.m_mthGetBultraSoundID();
            }

            jalmeBex.Ris.ValueObject.clsUltraSoundReport objReport = null;
            if (m_lngSaveRecord(m_strAddOrEdit, out objReport, true) > 0)
            {
                if (m_strAddOrEdit.Equals("Add"))
                {
                    // 关联终止
                    if (m_blnApply)
                    {
                        m_mthRemoveApplyListSelectedItem();
                    }


                    m_objViewer.m_lblNewInfo.Visible = false;

                    m_strPathologyID = m_objViewer.m_txtBultraSoundID.Text.Trim();
                    m_strAddOrEdit = "Edit";
                    m_objViewer.m_btnSave.Tag = m_objViewer.m_strReportID;
                    // The new row is numbered one past the current count, so a list of 5 rows gets
                    // "6".
                    int lngRegNum = m_objViewer.lsvRegisterList.Items.Count + 1;
                    ListViewItem objItem = new ListViewItem(System.Convert.ToString(lngRegNum), 0);
                    objItem.SubItems.Add(m_objViewer.m_cboInType.Text);
                    objItem.SubItems.Add(m_objViewer.m_txtBultraSoundID.Text);
                    objItem.SubItems.Add(m_objViewer.m_txtName.Text);
                    objItem.SubItems.Add(m_objViewer.m_cboSex.Text);
                    objItem.SubItems.Add(m_objViewer.m_txtAge.Text);
                    objItem.Tag = objReport;
                    m_objViewer.lsvRegisterList.Items.Add(objItem);
                    m_objViewer.lsvRegisterList.Refresh();
                    // Sorting on column 2 orders the rows by the ultrasound ID sub-item; column 0
                    // holds the row number and column 1 the in-type.
                    m_objViewer.m_mthSort(m_objViewer.lsvRegisterList, 2);

                    // For the WeChat path the added row becomes the current item, so later actions
                    // work on the new registration.
                    if (blnFromWechat)
                    {
                        m_objViewer.m_objCurrentItem = objItem;
                        m_objViewer.m_objCurrentItem.Tag = objReport;
                    }
                }
            }
            else
            {
                blnRes = false;
            }
            // The highlight runs on success and on failure; after a failed add, m_strPathologyID
            // still holds its earlier value.
            m_mthHighShowPatient(m_strPathologyID);
            return blnRes;
        }


        /// <summary>
        /// An empty card number opens the add-card handler and re-reads the box; if it is still
        /// empty, the check fails without a message. On a successful lookup, the patient ID and
        /// card number are replaced by the stored values. Any exception is logged and the method
        /// returns false.
        /// </summary>
        private bool m_blnCheckPatientInfo()
        {
            DateTime BeginTime = DateTime.Now;
            try
            {
                //检测诊疗卡有效性
                string strCardID = m_objViewer.m_txtCardID.Text.Trim();
                string strPatientID = m_objViewer.m_strPatientID;
                if (string.IsNullOrWhiteSpace(strCardID))
                {
                    m_objViewer.AddPatientCardToolStripMenuItem_Click(null, null);
                    strCardID = m_objViewer.m_txtCardID.Text.Trim();
                    if (string.IsNullOrWhiteSpace(strCardID))
                    {
                        return false;
                    }
                }
                clsPatientInfo_Value objTemp = null;
                m_objMainDomain.m_lngGetPatientInfo(strPatientID, strCardID, out objTemp);
                if (objTemp != null)
                {
                    m_objViewer.m_strPatientID = objTemp.m_StrPatientID;
                    m_objViewer.m_txtCardID.Text = objTemp.m_StrPatientCardID;
                    return true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("当前诊疗卡有效性检测失败，请确认!");
                    return false;
                }

            }
            catch (Exception e)
            {
                clsLogText clfs = new clsLogText();
                clfs.LogError(e);
            }
            return false;
        }

        //该函数用于判断PixelFormat是否是已建索引的
        private static bool IsPixelFormatIndexed(System.Drawing.Imaging.PixelFormat imgPixelFormat)
        {
            // A linear scan over the small table of indexed formats above.
            foreach (System.Drawing.Imaging.PixelFormat pf in indexedPixelFormats)
                if (pf.Equals(imgPixelFormat)) return true;
            return false;
        }

        //将已建立索引的PixelFormat的图片转化为Format32bppArgb的
        private System.Drawing.Image GetImage(System.Drawing.Image img)
        {
            // Indexed images come back as a new 32bpp ARGB bitmap of the same width and height,
            // for example 100x80 8bpp to 100x80 ARGB. The caller then owns two images. Any other
            // image is returned as the same instance.
            if (IsPixelFormatIndexed(img.PixelFormat))
            {
                Bitmap bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        g.DrawImage(img, 0, 0);
                    }
                }
                System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(bmp);
                return (bmp);
            }
            else
                return (img);
        }


        // 复制 图像
        private System.Drawing.Image GetImageCopy(System.Drawing.Image p_img)
        {
            // The copy keeps the source pixel format, so the source must not be indexed:
            // Graphics.FromImage throws for indexed bitmaps. Pass images through GetImage first if
            // needed.
            Bitmap tempBitmap = new Bitmap(p_img.Width, p_img.Height, p_img.PixelFormat);
            Graphics g = Graphics.FromImage(tempBitmap);
            g.DrawImage(p_img, 0, 0);
            g.Dispose();
            return tempBitmap;
        }

        /// <summary>
        /// Reads the image from a copy of the file at a path derived by m_strGetFileName, not from
        /// the file itself. The bytes are loaded fully into memory before the image is built, so
        /// the copy can be deleted afterwards.
        /// </summary>
        public System.Drawing.Image GetImg(string str)
        {


            string Name = m_strGetFileName(str);
            // The overwrite flag lets a copy left over from an earlier call be replaced instead of
            // throwing.
            System.IO.File.Copy(str, Name, true);
            System.IO.FileStream fs = System.IO.File.Open(Name, System.IO.FileMode.Open);
            byte[] fileByteArray = new byte[fs.Length];
            fs.Read(fileByteArray, 0, fileByteArray.Length);


            fs.Close();
            Image newImage = m_imgBinaryToImage(fileByteArray);
            if (System.IO.File.Exists(Name))
            {
                System.IO.File.Delete(Name);
            }


            return newImage;
        }

        /// <summary>
        /// 保存报告以及图像信息。
        /// </summary>
        /// <returns></returns>
        public bool m_mthSave(bool blnReuse)
        {
            // Full report save: base info is checked, the record is added or modified, the list
            // and buttons are updated, and after a first save the configured image capture may
            // start.
            DateTime begintime = DateTime.Now;
            DateTime begintimeA = System.DateTime.Now;
            bool blnRes = false;
            // The mode is captured before saving, because a successful add switches m_strAddOrEdit
            // to "Edit" before the tab and capture step below.
            bool IsFirst = false;
            if (m_strAddOrEdit.Equals("Add"))
            {
                IsFirst = true;
            }
            // Set again below only when this save adds a report.
            m_objViewer.m_blnNewAdd = false;
            try
            {
                // 检测基本信息是否正确
                if (!m_blnCheckBaseInfo(blnReuse))
                {
                    return false;
                }
                // 结构测报告数据
                jalmeBex.Ris.ValueObject.clsUltraSoundReport reportvo = null;
                if (m_lngSaveRecord(m_strAddOrEdit, out reportvo) > 0)
                {
                    blnRes = true;
                    this.finishDate = reportvo.m_dtmReportDate;

                    if (m_strAddOrEdit.Equals("Add"))
                    {
                        m_objViewer.m_blnNewAdd = true;
                        begintime = System.DateTime.Now;
                        // 关联终止
                        if (m_blnApply)
                        {
                            m_mthRemoveApplyListSelectedItem();
                        }

                        if (reportvo != null)
                        {
                            ListViewItem objItem = new ListViewItem("0", 0);
                            objItem.SubItems.Add(reportvo.m_strSourceType);
                            objItem.SubItems.Add(reportvo.m_strOtherID);
                            objItem.SubItems.Add(reportvo.m_strPatientName);
                            objItem.SubItems.Add(reportvo.m_strSex);
                            objItem.SubItems.Add(reportvo.m_strAge);
                            objItem.Tag = reportvo;
                            m_objViewer.m_objCurrentItem = objItem;
                            // The patient info box holds name, patient ID and report ID joined by
                            // "#", for example "Name#P001#R123".
                            m_objViewer.textBox_PatientInfo.Text = reportvo.m_strPatientName + "#" + reportvo.m_strPatientID + "#" + reportvo.m_strReportID;

                        }

                        m_objViewer.m_lblNewInfo.Visible = false;

                        m_strPathologyID = m_objViewer.m_txtBultraSoundID.Text.Trim();
                        m_strAddOrEdit = "Edit";
                        //刷新登记列表
                        if (m_objViewer.m_bgwRegAndFinishList != null && !m_objViewer.m_bgwRegAndFinishList.IsBusy)
                        {
                            // The list refresh runs in the background only when the worker is
                            // idle; if a refresh is already running, this one is skipped.
                            m_objViewer.m_bgwRegAndFinishList.RunWorkerAsync();
                        }

                        m_objViewer.outlookBar.SetCurrentBand(1);
                        m_objViewer.m_mthSort(m_objViewer.lsvRegisterList, 2);

                    }
                    else
                    {
                        // In edit mode only the current row's Tag is replaced, so the row's
                        // visible sub-items keep their old text.
                        m_objViewer.m_objCurrentItem.Tag = reportvo;
                    }
                    // The save button's Tag follows the report ID set by m_lngSaveRecord, and the
                    // changed flag is cleared so the form counts as saved.
                    m_objViewer.m_btnSave.Tag = m_objViewer.m_strReportID;
                    m_objViewer.m_blnIsChanged = false;

                    // 新增保存后按配置切换到图像处理页并启动采集
                    if (IsFirst)
                    {
                        // The image-processing tab is opened only when the viewer's auto-switch
                        // box is checked; capture start depends separately on parameter 6047.
                        if (m_objViewer.ckb_AutoSwitched.Checked)
                            m_objViewer.m_ctcMain.SelectTab("m_tbpImageProcess");
                        int tbpIdx = 0;
                        try
                        {
                            // A missing or non-numeric parameter value falls back to 0, so capture
                            // starts only when the parameter parses to exactly 1.
                            tbpIdx = Int32.Parse(jalmeBex.Base.Global.Info.clsGlobalParameterSettingTool.s_strGetSysParameterValue("6047", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR));
                        }
                        catch { tbpIdx = 0; }
                        if (tbpIdx == 1)
                        {
                            // If no model is selected, SelectedItem is null and this throws; the
                            // outer catch then logs the error and the method returns true, because
                            // the save has already succeeded.
                            string cbousDeviceModel = m_objViewer.m_cboBSModel.SelectedItem.ToString();

                            // Convex-probe models start capture through whichever image view is
                            // currently in the panel, and only when _analysisMT is false. OK Image
                            // Card and Capture Card models use the OK image view instead.
                            if (cbousDeviceModel == "USB Convex Probe" || cbousDeviceModel.Contains("手持探头"))
                            {
                                if (!m_objViewer._analysisMT && m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objUSBConvexProbeView))
                                    m_objViewer.m_objUSBConvexProbeView.m_pboImgBox_DoubleClick(null, null);
                                else if (!m_objViewer._analysisMT && m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objAIImageBox))
                                    m_objViewer.m_objAIImageBox.m_pboImgBox_DoubleClick(null, null);
                            }
                            else if (cbousDeviceModel == "OK Image Card" || cbousDeviceModel == "Capture Card")
                            {
                                if (m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objOKImgView))
                                    m_objViewer.m_objOKImgView.m_pboImgBox_DoubleClick(null, null);
                            }
                        }
                    }
                }
                else
                {
                    // The report object is still filled from the viewer when the save fails, so
                    // the highlight and the button states below still run.
                    blnRes = false;
                }

                //按高亮显示
                m_mthHighShowPatient(m_strPathologyID);
                //设置按钮状态
                if (reportvo.m_intStatus == 1)
                {
                    // Status 1 disables save and commit, and audit follows m_blnIsAudit. Status 2
                    // disables all three buttons. Status 3 re-enables save only, with audit again
                    // following m_blnIsAudit. Any other status enables commit and disables audit,
                    // leaving save as it was.
                    m_objViewer.m_btnSave.Enabled = false;
                    m_objViewer.m_btnCommit.Enabled = false;
                    if (m_objViewer.m_blnIsAudit)
                    {
                        m_objViewer.m_btnAudit.Enabled = true;
                    }
                    else
                    {
                        m_objViewer.m_btnAudit.Enabled = false;
                    }
                }
                else if (reportvo.m_intStatus == 2)
                {
                    m_objViewer.m_btnSave.Enabled = false;
                    m_objViewer.m_btnCommit.Enabled = false;
                    m_objViewer.m_btnAudit.Enabled = false;
                }
                else if (reportvo.m_intStatus == 3)
                {
                    m_objViewer.m_btnSave.Enabled = true;
                    m_objViewer.m_btnCommit.Enabled = false;
                    if (m_objViewer.m_blnIsAudit)
                    {
                        m_objViewer.m_btnAudit.Enabled = true;
                    }
                    else
                    {
                        m_objViewer.m_btnAudit.Enabled = false;
                    }
                }
                else
                {
                    m_objViewer.m_btnCommit.Enabled = true;
                    m_objViewer.m_btnAudit.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; blnRes is true only once the save result was
                // positive, so an exception after a successful save still returns true.
                jalmeBex.Pub.Utility.clsLogText log = new jalmeBex.Pub.Utility.clsLogText();
                log.LogError("[SaveRpt]" + ex.Message);
            }
            return blnRes;
        }

        //关联申请窗口得数据被关联后移除
        public void m_mthRemoveApplyListSelectedItem()
        {
            // Without a current item, nothing is removed.
            if (m_objViewer.m_objCurrentItem != null)
            {
                m_objViewer.lsvApplyList.Items.Remove(m_objViewer.m_objCurrentItem);
                m_objViewer.lsvApplyList.Refresh();
            }
        }

        /// <summary>
        /// 保存报告数据
        /// </summary>
        /// <param name="p_strAddOrEdit"></param>
        /// <param name="p_objReport"></param>
        /// <returns></returns>
        private long m_lngSaveRecord(string p_strAddOrEdit, out jalmeBex.Ris.ValueObject.clsUltraSoundReport p_objReport, bool p_blnRegister = false)
        {
            // 中间件调用类 //
            Inf_clsBultrasoundWorkStationSvc m_objInfServcie = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
            // When the proxy cannot be created, a message is shown, but the report is still filled
            // from the viewer so the out value is set, and the method returns 0.
            if (m_objInfServcie == null)
            {
                System.Windows.Forms.MessageBox.Show("获取中间件失败，请联系管理员重新注册中间件");
            }
            // The report is built fresh from the viewer's fields on every call, so anything not
            // yet in the form is not saved.
            p_objReport = m_objViewer.m_objGetReport();
            // A registration alone is not a check: the report gets its check date at its first save.
            if (p_blnRegister) p_objReport.m_dtmCheckDate = DateTime.MinValue;
            // The hospital ID comes from the viewer, and the execution department comes from
            // _strExecDeptID, which may be null.
            p_objReport.m_strHospitalID = this.m_objViewer.m_strHospitalID;
            p_objReport.m_strExecDeptID = this._strExecDeptID;
            long m_lngRes = 0;      
            if (m_objInfServcie == null)
                return m_lngRes;
            if (p_strAddOrEdit == "Add")
            {
                string strReportID = string.Empty;

                bool _isCheck = true;
                // A free version installation passes false for the check flag to the add service;
                // all other installations pass true.
                if (jalmeBex.Base.Global.Info.clsGlobalValueTool.m_blnDeriveVersionChecking(jalmeBex.Base.Global.Data.enmDeriveVersion.FreeVersion))
                {
                    _isCheck = false;
                }




                m_lngRes = m_objInfServcie.m_lngAddNew(p_objReport, out strReportID, _isCheck);

                // The new report ID is written to the report, the viewer's field and its text box,
                // so later edits and m_mthSave's button Tag use the same ID.
                p_objReport.m_strReportID = strReportID;
                m_objViewer.m_strReportID = strReportID;
                m_objViewer.m_txtReportID.Text = strReportID;
            }
            else if (p_strAddOrEdit == "Edit")
            {
                m_lngRes = m_objInfServcie.m_lngModify(p_objReport);
            }
            return m_lngRes;
        }
    }
}
