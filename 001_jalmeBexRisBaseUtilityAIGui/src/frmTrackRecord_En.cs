/*
 * Shows live frames from the TrackRecord_SDK camera library and passes the user's settings to it:
 * scan mode, mirror mode, scan radius and offsets, saturation and value ranges, and a region drawn
 * with the mouse. Opening the camera starts a background thread that polls frames about every 33
 * ms, copies each into a Bitmap and hands it to the picture box on the UI thread. Closing only
 * clears m_blnCameraOpened; the thread's finally block then closes the device and shows the error
 * image. Most setting handlers call the SDK only while CameraOpen is true, so m_mthCameraOpen
 * re-applies scan and mirror mode after the thread starts. Frames to save are fetched separately
 * with GetFrameToSave, together with the probe's x, y, z position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Data;
using System.Linq;
using jalmeBex.Base.Global.Info;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public partial class frmTrackRecord : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        #region - 变量字段 -
        //HSV红色上限
        private const int SATURATION_UPPER = 255;
        //HSV红色下限
        private const int SATURATION_LOWER = 141;
        //HSV红色最大值
        private const int SATURATION_MAX = 255;
        //HSV红色最小值
        private const int SATURATION_MIN = 0;
        /// <summary>
        /// Bounds and defaults for the value (luminance) range control, applied by m_mthInitHSV in
        /// the same way as the saturation constants above.
        /// </summary>
        private const int VALUE_UPPER = 255;
        private const int VALUE_LOWER = 46;
        private const int VALUE_MAX = 255;
        private const int VALUE_MIN = 0;

        /// <summary>
        /// The capture thread uses this as its loop condition, and clearing it is the only stop
        /// signal. The UI thread writes it through CameraOpen, and the thread's finally block
        /// writes it as well.
        /// </summary>
        private bool m_blnCameraOpened = false;
        /// <summary>
        /// While true the capture loop fetches no frames, so the picture box keeps its last frame.
        /// The CameraOpen setter clears it on both open and close.
        /// </summary>
        private bool m_blnCameraPaused = false;
        /// <summary>
        /// Backing field of ParamSet; true while the tool panel is shown.
        /// </summary>
        private bool m_blnParamSet = false;
        /// <summary>
        /// Pointer to the native frame returned by GetRealTimeFrame, reused for every frame;
        /// IntPtr.Zero means no frame was delivered.
        /// </summary>
        IntPtr hCameraHandle = IntPtr.Zero;

        /// <summary>
        /// True from a left MouseDown to the left MouseUp while the camera is open. It gates the
        /// rectangle drawn in Paint and the ROI updates sent from MouseMove.
        /// </summary>
        private bool m_blnDraw = false;
        /// <summary>
        /// The latest frame copied by the capture thread. Once it is passed to m_objControlInvoke
        /// the picture box owns it, and the next frame's arrival disposes it.
        /// </summary>
        private Image m_objImage = null;
        /// <summary>
        /// Drag start in picture box client coordinates. ptS_CV and ptC_CV are the start and
        /// current cursor points mapped to image pixels by ScalePt2UnScalePt. rect is the
        /// normalized selection, in client coordinates, that Paint draws.
        /// </summary>
        private Point ptS;
        private Point ptS_CV;
        private Point ptC_CV;
        private Rectangle rect;

        /// <summary>
        /// Width-to-height ratios of the image and the picture box, recomputed on every
        /// ScalePt2UnScalePt call to choose its letterbox branch.
        /// </summary>
        private double _ratio_img;
        private double _ratio_picbox;

        //读取线程句柄
        private Thread m_objCameraThread = null;

        /// <summary>
        /// Maps the device index parsed by m_mthSetCameraList to the device name. m_mthCameraOpen
        /// looks it up by CameraPort, and m_mthInitComboBoxs walks its values in order to pick a
        /// free device.
        /// </summary>
        public Dictionary<int, string> dicCaptureDevice = new Dictionary<int, string>();

        #endregion

        #region - Enums -

        /// <summary>
        /// When m_mthBindEnumToCombo binds this enum, each member's Description becomes its display
        /// text and the member itself becomes the item value.
        /// </summary>
        public enum CAMERA
        {
            [Description("Default")]
            CAMERA_D = 0,
            [Description("USB Camera")]
            CAMERA_U = 1,
        }

        /// <summary>
        /// The member chosen in the mirror combo is converted to its number by MirrorMode and sent
        /// to SetMirrorModel. Index 3, MIRROR_A, is selected by default.
        /// </summary>
        public enum MIRROR
        {
            [Description("No mirror")]
            MIRROR_N = 0,
            [Description("Horizontal mirror")]
            MIRROR_H = 1,
            [Description("Vertical mirror")]
            MIRROR_V = 2,
            [Description("Full mirror")]
            MIRROR_A = 3
        }



        /// <summary>
        /// The member chosen in the scan combo is converted to its number by ScanMethod and sent to
        /// SetTrackModel. Index 3, TRACK_M, is selected by default.
        /// </summary>
        public enum TRACK
        {
            [Description("Radial scan")]
            TRACK_R = 0,
            [Description("Horizontal scan")]
            TRACK_H = 1,
            [Description("Vertical scan")]
            TRACK_V = 2,
            [Description("Mixed scan")]
            TRACK_M = 3
        }

        /// <summary>
        /// The leading digit of each description equals the member's numeric value.
        /// </summary>
        public enum SAVE_TYPE
        {
            [Description("0-Original")]
            SAVE_SRC = 0,
            [Description("1-Processing")]
            SAVE_PRO = 1,
            [Description("2-Do Not Save")]
            SAVE_NONE = 2
        }

        #endregion

        #region - 属性 -

        /// <summary>
        /// The setter resets the paused flag and the switch button text, and touches the device in
        /// no other way. Setting it false is how the capture thread is told to stop and release the
        /// camera.
        /// </summary>
        public bool CameraOpen
        {
            get { return this.m_blnCameraOpened; }
            set
            {
                if (value)
                {
                    this.m_blnCameraOpened = true;
                    this.m_blnCameraPaused = false;
                    this.m_btnCameraSwitch.Text = "Turn off camera";
                }
                else
                {
                    this.m_blnCameraOpened = false;
                    this.m_blnCameraPaused = false;
                    this.m_btnCameraSwitch.Text = "Turn on camera";
                }
            }
        }

        /// <summary>
        /// Plain flag setter. Unlike m_btnPause_Click it does not change the pause button's text.
        /// </summary>
        public bool CameraPause
        {
            get { return this.m_blnCameraPaused; }
            set
            {
                this.m_blnCameraPaused = value;

            }
        }

        /// <summary>
        /// Shows or hides the tool panel and resizes the form so the picture area stays square.
        /// Width becomes Height minus 39 plus the visible side panels. The form is then placed at
        /// the top-right of the MDI parent, or of the primary screen, with x clamped to 0 when the
        /// form is wider.
        /// </summary>
        public bool ParamSet
        {
            get { return this.m_blnParamSet; }
            set
            {
                // Enforces a minimum height, so the picture area is at least 489 - 39 = 450
                // pixels.
                if (this.Height < 489)
                {
                    this.Height = 489;
                }
                if (value)
                {
                    this.m_blnParamSet = true;
                    this.m_pnlParamExpand.Visible = false;
                    this.m_pnlParamContract.Visible = true;
                    this.m_tlpTool.Visible = true;
                    if (this.WindowState == FormWindowState.Normal)
                    {
                        // Expanded width, for example at height 489: 450 + 28 (Hide strip) + 400
                        // (tool panel) = 878.
                        this.Width = this.Height - 39 + this.m_pnlParamContract.Width + this.m_tlpTool.Width;

                        if (this.MdiParent != null)
                        {
                            // Right-aligns inside the MDI parent with a 14-pixel inset; when the
                            // parent is narrower than the form, x is 0.
                            this.Location = new Point(this.MdiParent.Width - this.Width > 0 ? this.MdiParent.Width - this.Width - 14 : 0, 0);
                        }
                        else
                        {
                            // Without an MDI parent the form is right-aligned against the primary
                            // screen's working area, shifted 8 pixels right.
                            this.Location = new Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width > 0 ? System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width + 8 : 0, 0);
                        }
                    }
                }
                else
                {
                    this.m_blnParamSet = false;
                    this.m_pnlParamExpand.Visible = true;
                    this.m_pnlParamContract.Visible = false;
                    this.m_tlpTool.Visible = false;

                    if (this.WindowState == FormWindowState.Normal)
                    {
                        // Collapsed width, for example at height 489: 450 + 28 (Expand strip) =
                        // 478.
                        this.Width = this.Height - 39 + this.m_pnlParamExpand.Width;

                        if (this.MdiParent != null)
                        {
                            this.Location = new Point(this.MdiParent.Width - this.Width > 0 ? this.MdiParent.Width - this.Width - 14 : 0, 0);
                        }
                        else
                        {
                            this.Location = new Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width > 0 ? System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width + 8 : 0, 0);
                        }
                    }
                }
            }
        }





        /// <summary>
        /// SelectedValue is the "value" column that m_mthSetCameraList parsed from the SDK device
        /// string, which is also the key of dicCaptureDevice. The setter selects by list position,
        /// not by that value. With nothing selected SelectedValue is null and the getter throws;
        /// m_mthCameraOpen catches this.
        /// </summary>
        private int CameraPort
        {
            get
            {
                return Convert.ToInt32(this.m_cboVideoSource.SelectedValue.ToString());
            }
            set
            {
                this.m_cboVideoSource.SelectedIndex = value;
            }
        }

        /// <summary>
        /// SelectedValue holds the boxed TRACK member. ToString gives its name and Enum.Parse turns
        /// it back into the member, so "Mixed scan" gives TRACK_M, which is 3. The setter can use
        /// an index because the list is sorted by value, so index equals value.
        /// </summary>
        private int ScanMethod
        {
            get
            {
                return Convert.ToInt32(Enum.Parse(typeof(TRACK), this.m_cboScanningMethod.SelectedValue.ToString()));
            }
            set
            {
                this.m_cboScanningMethod.SelectedIndex = value;
            }
        }
        /// <summary>
        /// Same round trip as ScanMethod, using MIRROR: "Full mirror" gives MIRROR_A, which is 3.
        /// </summary>
        private int MirrorMode
        {
            get
            {
                return Convert.ToInt32(Enum.Parse(typeof(MIRROR), this.m_cboMirrorMode.SelectedValue.ToString()));
            }
            set
            {
                this.m_cboMirrorMode.SelectedIndex = value;
            }
        }
        /// <summary>
        /// Can return the error image after the camera closes. The object belongs to the picture
        /// box, and m_objControlInvoke disposes it when the next frame replaces it.
        /// </summary>
        public Image CurrentImage
        {
            get
            {
                if (this.m_pboImage != null && this.m_pboImage.Image != null)
                    return this.m_pboImage.Image;
                return null;
            }
        }

        /// <summary>
        /// Pass-throughs to the designer trackbars, whose default ranges are -100 to 40 for the
        /// radius and -50 to 50 for the offsets. TrackBar throws ArgumentOutOfRangeException for a
        /// value outside Minimum..Maximum. Setting Value in code raises no Scroll event, so the SDK
        /// is not updated until the next user scroll.
        /// </summary>
        public int ScanningRadiusValue
        {
            get
            {
                return this.m_tbaScanningRadius.Value;
            }
            set
            {
                this.m_tbaScanningRadius.Value = value;
            }
        }

        public int ScanningRadiusMax
        {
            get
            {
                return this.m_tbaScanningRadius.Maximum;
            }
            set
            {
                this.m_tbaScanningRadius.Maximum = value;
            }
        }

        public int ScanningRadiusMin
        {
            get
            {
                return this.m_tbaScanningRadius.Minimum;
            }
            set
            {
                this.m_tbaScanningRadius.Minimum = value;
            }
        }

        public int HorizontalMigrationValue
        {
            get
            {
                return this.m_tbaHorizontalMigration.Value;
            }
            set
            {
                this.m_tbaHorizontalMigration.Value = value;
            }
        }

        public int HorizontalMigrationMax
        {
            get
            {
                return this.m_tbaHorizontalMigration.Maximum;
            }
            set
            {
                this.m_tbaHorizontalMigration.Maximum = value;
            }
        }

        public int HorizontalMigrationMin
        {
            get
            {
                return this.m_tbaHorizontalMigration.Minimum;
            }
            set
            {
                this.m_tbaHorizontalMigration.Minimum = value;
            }
        }

        public int VerticalMigrationValue
        {
            get
            {
                return this.m_tbaVerticalMigration.Value;
            }
            set
            {
                this.m_tbaVerticalMigration.Value = value;
            }
        }

        public int VerticalMigrationMax
        {
            get
            {
                return this.m_tbaVerticalMigration.Maximum;
            }
            set
            {
                this.m_tbaVerticalMigration.Maximum = value;
            }
        }

        public int VerticalMigrationMin
        {
            get
            {
                return this.m_tbaVerticalMigration.Minimum;
            }
            set
            {
                this.m_tbaVerticalMigration.Minimum = value;
            }
        }
        /// <summary>
        /// Pass-throughs to the saturation range control, converted to int. These are the numbers
        /// that SetLabelHSV receives and m_mthTextChanged displays.
        /// </summary>
        public int SaturationUpper
        {
            get
            {
                return Convert.ToInt32(this.m_rtbSaturationRange.UpperValue);
            }
            set
            {
                this.m_rtbSaturationRange.UpperValue = value;
            }
        }

        public int SaturationLower
        {
            get
            {
                return Convert.ToInt32(this.m_rtbSaturationRange.LowerValue);
            }
            set
            {
                this.m_rtbSaturationRange.LowerValue = value;
            }
        }

        public int SaturationMax
        {
            get
            {
                return Convert.ToInt32(this.m_rtbSaturationRange.Maximum);
            }
            set
            {
                this.m_rtbSaturationRange.Maximum = value;
            }
        }

        public int SaturationMin
        {
            get
            {
                return Convert.ToInt32(this.m_rtbSaturationRange.Minimum);
            }
            set
            {
                this.m_rtbSaturationRange.Minimum = value;
            }
        }

        /// <summary>
        /// Same pass-throughs for the value range control, which the labels call "Pureness range".
        /// </summary>
        public int ValueUpper
        {
            get
            {
                return Convert.ToInt32(this.m_rtbLuminanceRange.UpperValue);
            }
            set
            {
                this.m_rtbLuminanceRange.UpperValue = value;
            }
        }

        public int ValueLower
        {
            get
            {
                return Convert.ToInt32(this.m_rtbLuminanceRange.LowerValue);
            }
            set
            {
                this.m_rtbLuminanceRange.LowerValue = value;
            }
        }

        public int ValueMax
        {
            get
            {
                return Convert.ToInt32(this.m_rtbLuminanceRange.Maximum);
            }
            set
            {
                this.m_rtbLuminanceRange.Maximum = value;
            }
        }

        public int ValueMin
        {
            get
            {
                return Convert.ToInt32(this.m_rtbLuminanceRange.Minimum);
            }
            set
            {
                this.m_rtbLuminanceRange.Minimum = value;
            }
        }
        #endregion

        #region - 构造函数 -

        /// <summary>
        /// InitializeComponent must run first, because m_mthInit uses the designer's controls.
        /// </summary>
        public frmTrackRecord()
        {
            InitializeComponent();
            m_mthInit();
        }

        #endregion

        #region - 初始化控件 -

        /// <summary>
        /// Subscribes to both range controls, fills the combos, applies the default HSV ranges,
        /// then collapses the tool panel, which also sizes and places the form. While the camera is
        /// closed, the selection changes made here only uncheck m_chkTrack.
        /// </summary>
        private void m_mthInit()
        {
            //控件数值变化后
            this.m_rtbSaturationRange.UserControlRangeTrackBarValueChanged += new clsUcl_RangeTrackBar.SyyRangeTrackBarValueChangedHandler(this.m_mthUserControlRangeTrackBarValueChanged);
            // Both controls share one handler; it reads both ranges, so it does not need to know
            // which one fired.
            this.m_rtbLuminanceRange.UserControlRangeTrackBarValueChanged += new clsUcl_RangeTrackBar.SyyRangeTrackBarValueChangedHandler(this.m_mthUserControlRangeTrackBarValueChanged);

            //控件数值变化时
            this.m_rtbSaturationRange.UserControlRangeTrackBarDragDelta += new clsUcl_RangeTrackBar.SyyRangeTrackBarDragDeltaHandler(this.m_mthUserControlRangeTrackBarDragDelta);
            // During a drag only the labels are refreshed; the SDK is updated once ValueChanged
            // fires.
            this.m_rtbLuminanceRange.UserControlRangeTrackBarDragDelta += new clsUcl_RangeTrackBar.SyyRangeTrackBarDragDeltaHandler(this.m_mthUserControlRangeTrackBarDragDelta);

            m_mthInitComboBoxs();
            m_mthInitHSV();
            // Starts collapsed, which for example gives a 478-wide form at the minimum height of
            // 489.
            this.ParamSet = false;
        }

        /// <summary>
        /// Rebuilds the three combos. The video source list comes from the SDK device list, and the
        /// first device that IsDeviceBeUsed reports as free is selected. Scan and mirror come from
        /// their enums, with index 3 preselected.
        /// </summary>
        private void m_mthInitComboBoxs()
        {
            clsLogText objLogText = new clsLogText();
            // Records entry into this method through the error log.
            objLogText.LogError("轨迹跟踪：frmTrackRecord->m_mthInitComboBoxs");
            if (this.m_cboVideoSource != null)
            {
                if (this.m_cboVideoSource.Items != null)
                {
                    this.m_cboVideoSource.Items.Clear();
                    // Fills both the combo's data source and dicCaptureDevice, in the same loop
                    // and the same order.
                    m_mthSetCameraList();
                    if (this.m_cboVideoSource.Items != null && this.m_cboVideoSource.Items.Count > 0)
                    {
                        // intIndex counts entries of dicCaptureDevice and is used as the combo
                        // position, which relies on both having been filled in the same order. If
                        // every device is in use, the selection stays as binding left it.
                        int intIndex = 0;
                        //判断下摄像头是否被占用，没有被占用的设备，选中
                        foreach (string item in this.dicCaptureDevice.Values)
                        {
                            // 0 means free here; m_mthCameraOpen treats 1 as occupied.
                            if (TrackRecord_SDK.IsDeviceBeUsed(item) == 0)
                            {
                                this.m_cboVideoSource.SelectedIndex = intIndex;
                                break;
                            }
                            intIndex++;
                        }
                    }
                }
            }
            if (this.m_cboScanningMethod != null)
            {
                if (this.m_cboScanningMethod.Items != null)
                {
                    this.m_cboScanningMethod.Items.Clear();
                    this.m_mthBindEnumToCombo(1);
                    // Index 3 is TRACK_M, "Mixed scan", because the bound list is ordered by enum
                    // value.
                    this.m_cboScanningMethod.SelectedIndex = 3;
                }
            }
            if (this.m_cboMirrorMode != null)
            {
                if (this.m_cboMirrorMode.Items != null)
                {
                    this.m_cboMirrorMode.Items.Clear();
                    this.m_mthBindEnumToCombo(2);
                    // Index 3 is MIRROR_A, "Full mirror".
                    this.m_cboMirrorMode.SelectedIndex = 3;
                }
            }

        }

        /// <summary>
        /// Binds an enum to a combo as anonymous {Description, value} items sorted by value: 0 for
        /// CAMERA, 1 for TRACK, 2 for MIRROR; any other number does nothing. The property names
        /// must match DisplayMember and ValueMember. A member without a Description attribute
        /// throws a NullReferenceException, which is logged, and the combo is left unbound.
        /// </summary>
        public void m_mthBindEnumToCombo(int p_intIndex)
        {
            try
            {
                switch (p_intIndex)
                {
                    case 0:
                        // OrderBy can compare Enum objects because Enum implements IComparable, so
                        // each item's position equals its numeric value.
                        this.m_cboVideoSource.DataSource = Enum.GetValues(typeof(CAMERA)).Cast<Enum>().Select(value =>
                                         new
                                         {
                                             (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute).Description,
                                             value
                                         })
                                         .OrderBy(item => item.value)
                                         .ToList();
                        //DataBinding
                        this.m_cboVideoSource.DisplayMember = "Description";
                        this.m_cboVideoSource.ValueMember = "value";
                        break;

                    case 1:
                        this.m_cboScanningMethod.DataSource = Enum.GetValues(typeof(TRACK)).Cast<Enum>().Select(value =>
                                         new
                                         {
                                             (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute).Description,
                                             value
                                         })
                                         .OrderBy(item => item.value)
                                         .ToList();
                        //DataBinding
                        this.m_cboScanningMethod.DisplayMember = "Description";
                        this.m_cboScanningMethod.ValueMember = "value";
                        break;


                    case 2:
                        this.m_cboMirrorMode.DataSource = Enum.GetValues(typeof(MIRROR)).Cast<Enum>().Select(value =>
                                         new
                                         {
                                             (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute).Description,
                                             value
                                         })
                                         .OrderBy(item => item.value)
                                         .ToList();
                        //DataBinding
                        this.m_cboMirrorMode.DisplayMember = "Description";
                        this.m_cboMirrorMode.ValueMember = "value";
                        break;
                }
            }
            catch (Exception objE)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(objE);
            }
        }

        /// <summary>
        /// Sets each control's bounds before its thumbs, so the upper and lower values are placed
        /// inside an already-set 0..255 range.
        /// </summary>
        public void m_mthInitHSV()
        {
            // Defaults: saturation 141–255 and value 46–255, both on a 0–255 scale.
            this.m_rtbSaturationRange.Maximum = SATURATION_MAX;
            this.m_rtbSaturationRange.Minimum = SATURATION_MIN;
            this.m_rtbSaturationRange.UpperValue = SATURATION_UPPER;
            this.m_rtbSaturationRange.LowerValue = SATURATION_LOWER;

            this.m_rtbLuminanceRange.Maximum = VALUE_MAX;
            this.m_rtbLuminanceRange.Minimum = VALUE_MIN;
            this.m_rtbLuminanceRange.UpperValue = VALUE_UPPER;
            this.m_rtbLuminanceRange.LowerValue = VALUE_LOWER;
        }




        #endregion

        #region - 控件设定相关 -

        /// <summary>
        /// Raised by m_mthSaveTrackImage with the timestamp string, the type number 3 and the
        /// encoded image bytes. When a handler is attached, no save dialog appears.
        /// </summary>
        public delegate void SyyTrackRecordImageSaveHandler(string p_strDateUTC, int p_intType, byte[] p_objData);
        public event SyyTrackRecordImageSaveHandler UserControlSyyTrackRecordImageSave;

        /// <summary>
        /// Puts an image into a PictureBox from any thread; other controls are ignored. From the
        /// capture thread, BeginInvoke queues the call so the thread does not wait, and the method
        /// runs again on the UI thread.
        /// </summary>
        public void m_objControlInvoke(Control p_objControl, Image p_objImage)
        {
            if (p_objControl is PictureBox)
            {
                if (p_objControl.InvokeRequired && p_objControl.IsHandleCreated)
                {
                    p_objControl.BeginInvoke(new Action<Control, Image>(m_objControlInvoke), new object[] { p_objControl, p_objImage });
                }
                else
                {
                    // The frame it replaces is released here, on the UI thread, once nothing paints it.
                    Image objOld = ((PictureBox)p_objControl).Image;
                    ((PictureBox)p_objControl).Image = p_objImage;
                    ((PictureBox)p_objControl).SizeMode = PictureBoxSizeMode.Zoom;
                    // The old frame is disposed only when it differs from the new one and is not
                    // the ErrorImage, which the picture box keeps reusing.
                    if (objOld != null && objOld != p_objImage && objOld != ((PictureBox)p_objControl).ErrorImage)
                        objOld.Dispose();
                }
            }
        }

        /// <summary>
        /// Rebuilds all five setting labels from the current values. For example, radius 10 gives
        /// "Scan radius[10]", and saturation 141..255 gives "Saturation range[141,255]". Errors are
        /// logged and leave the labels as they were.
        /// </summary>
        private void m_mthTextChanged()
        {
            try
            {
                this.m_lblScanningRadius.Text = string.Format("{0}[{1}]", "Scan radius", this.ScanningRadiusValue.ToString());
                this.m_lblHorizontalMigration.Text = string.Format("{0}[{1}]", "Horizontal offset", this.HorizontalMigrationValue.ToString());
                this.m_lblVerticalMigration.Text = string.Format("{0}[{1}]", "Vertical offset", this.VerticalMigrationValue.ToString());
                this.m_lblSaturationRange.Text = string.Format("{0}[{1},{2}]", "Saturation range", this.SaturationLower.ToString(), this.SaturationUpper.ToString());
                this.m_lblLuminanceRange.Text = string.Format("{0}[{1},{2}]", "Pureness range", this.ValueLower.ToString(), this.ValueUpper.ToString());
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        /// <summary>
        /// Disables both range hosts during the SDK call and re-enables them in finally. The ranges
        /// are sent only when the camera is open and Dim light is checked; otherwise only the
        /// labels change. Checking Dim light later sends the then-current ranges.
        /// </summary>
        private void m_mthUserControlRangeTrackBarValueChanged()
        {
            this.m_uclSaturationRange.Enabled = false;
            this.m_uclLuminanceRange.Enabled = false;
            try
            {
                if (this.CameraOpen)
                {
                    if (m_chkDark.Checked)
                        TrackRecord_SDK.SetLabelHSV(this.SaturationLower, this.SaturationUpper, this.ValueLower, this.ValueUpper);
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
            finally
            {
                this.m_uclSaturationRange.Enabled = true;
                this.m_uclLuminanceRange.Enabled = true;
                this.m_mthTextChanged();
            }
        }


        private void m_mthUserControlRangeTrackBarDragDelta()
        {
            this.m_mthTextChanged();

        }

        /// <summary>
        /// Sends the radius and both offsets only while the camera is open and Track is unchecked.
        /// Moves made while Track is checked update only the labels, and unchecking Track does not
        /// resend them; the next scroll does.
        /// </summary>
        private void m_mthScanningRangeValueChanged()
        {
            try
            {
                if (this.CameraOpen)
                {
                    if (!m_chkTrack.Checked)
                        TrackRecord_SDK.SetDeltaValue(this.ScanningRadiusValue, this.HorizontalMigrationValue, this.VerticalMigrationValue);
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
            finally
            {
                this.m_mthTextChanged();
            }
        }
        #endregion

        #region - 控件Check/Value_Changed事件 -

        //暗光模式
        private void m_chkDark_CheckedChanged(object sender, EventArgs e)
        {
            // Checked sends the current saturation and value ranges with SetLabelHSV; unchecked
            // calls SetHSVFinished. Nothing happens while the camera is closed, and
            // m_mthCameraOpen does not re-apply this checkbox.
            try
            {
                if (this.CameraOpen)
                {
                    if (m_chkDark.Checked)
                    {
                        //开启暗光模式，并进行颜色识别，画方框，获取数据
                        TrackRecord_SDK.SetLabelHSV(this.SaturationLower, this.SaturationUpper, this.ValueLower, this.ValueUpper);
                    }
                    else
                    {
                        //开启其它模式，并进行颜色识别，画方框，获取数据
                        TrackRecord_SDK.SetHSVFinished();
                    }
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        //锁图
        private void m_chkTrack_CheckedChanged(object sender, EventArgs e)
        {
            // Maps the checkbox to CalcCovered(1) or CalcCovered(0). Holding the right mouse
            // button over the image calls the same SDK function, and any change of scan mode
            // unchecks this box.
            try
            {
                if (this.CameraOpen)
                {
                    if (m_chkTrack.Checked)
                    {
                        //开启
                        TrackRecord_SDK.CalcCovered(1);
                    }
                    else
                    {
                        //关闭
                        TrackRecord_SDK.CalcCovered(0);
                    }
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        #endregion

        #region - 控件Click事件 -

        /// <summary>
        /// Toggles the camera based on CameraOpen.
        /// </summary>
        private void m_btnCameraSwitch_Click(object sender, EventArgs e)
        {
            if (this.CameraOpen)
            {
                m_mthCameraClose();
            }
            else
            {
                m_mthCameraOpen();
            }
        }

        #region - 摄像头操作 -

        //打开摄像头
        private void m_mthCameraOpen()
        {
            // Resets the state, refuses an occupied device, opens it, sets the image type, marks
            // it open, starts the capture thread, then pushes the scan and mirror modes. A device
            // index missing from dicCaptureDevice throws KeyNotFoundException, which the catch
            // turns into a closed state.
            try
            {
                this.CameraOpen = false;
                if (TrackRecord_SDK.IsDeviceBeUsed(this.dicCaptureDevice[CameraPort]) == 1)
                {
                    System.Windows.Forms.MessageBox.Show("The camera is occupied");
                    return;
                }
                //绑定了摄像头设备
                if (TrackRecord_SDK.OpenCamera(CameraPort) == 1)
                {
                    // The image type comes from the system parameter "AI05" for the current
                    // hospital, trimmed and parsed as int. A missing or non-numeric value throws
                    // into the catch, which clears CameraOpen.
                    TrackRecord_SDK.TrackImageType(int.Parse(clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI05", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR).Trim()));
                    // Must be set before the thread starts, because the thread's loop exits at
                    // once while the flag is false.
                    this.CameraOpen = true;
                    //开启接收图像数据
                    m_objCameraThread = new Thread(new ThreadStart(m_mthGetImageByCameraThread));
                    // A background thread does not keep the process alive after the last
                    // foreground thread ends.
                    m_objCameraThread.IsBackground = true;
                    m_objCameraThread.Start();
                    // The handlers ignore their arguments. They are called directly because the
                    // combos did not change; the scan handler also unchecks Track.
                    this.m_cboScanningMethod_SelectedIndexChanged(null, null);
                    this.m_cboMirrorMode_SelectedIndexChanged(null, null);
                    this.m_mthTextChanged();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Failed to turn on camera");
                }
            }
            catch (Exception objE)
            {
                this.CameraOpen = false;
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        //关闭摄像头
        private void m_mthCameraClose()
        {
            // Only clears the flag. The device is closed later by the capture thread's finally
            // block, after its current frame and a 50 ms pause, which is why
            // m_cboVideoSource_SelectedIndexChanged waits for the error image.
            try
            {
                if (this.CameraOpen)
                {
                    this.CameraOpen = false;
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        /// <summary>
        /// Runs until m_blnCameraOpened is cleared. Each pass fetches a frame with width, height
        /// and stride, copies it, hands it to the picture box, and sleeps. The finally block runs
        /// on normal exit and after an exception; it resets both flags, closes the camera and shows
        /// the error image.
        /// </summary>
        private void m_mthGetImageByCameraThread()
        {
            int intW = 0;
            int intH = 0;
            int intN = 0;
            try
            {
                while (this.m_blnCameraOpened)
                {
                    if (!this.m_blnCameraPaused)
                    {
                        this.hCameraHandle = TrackRecord_SDK.GetRealTimeFrame(out intW, out intH, out intN);

                        //区域内采集到有问题图片时不会返回图片句柄值，且m_im_w=0
                        if (this.hCameraHandle != IntPtr.Zero && intW != 0)
                        {
                            // The third out value is passed as the row stride, and the layout is
                            // fixed at 24 bits per pixel. The frame is copied out of the native
                            // buffer at hCameraHandle, which the camera reuses for the next frame.
                            using (Bitmap objFrame = new Bitmap(intW, intH, intN, System.Drawing.Imaging.PixelFormat.Format24bppRgb, this.hCameraHandle))
                                this.m_objImage = objFrame.Clone(new Rectangle(0, 0, intW, intH), System.Drawing.Imaging.PixelFormat.Format32bppRgb);

                            if (this.m_objImage != null)
                            {

                                m_objControlInvoke(this.m_pboImage, this.m_objImage);
                            }
                        }
                        // About 33 ms between frames caps display at roughly 30 frames per second,
                        // less the fetch and copy time.
                        Thread.Sleep(33);
                    }
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
            finally
            {
                // Resetting here also covers the exception path, so CameraOpen reads false
                // afterwards.
                this.m_blnCameraOpened = false;
                this.m_blnCameraPaused = false;
                Thread.Sleep(50);
                //执行线程为开启状态时候，不执行到这里面来
                TrackRecord_SDK.CloseCamera();
                // BeginInvoke needs a window handle; without one the button text is left as it is.
                if (this.m_btnCameraSwitch.IsHandleCreated)
                    this.m_btnCameraSwitch.BeginInvoke(new Action(() => { if (!this.m_blnCameraOpened) this.m_btnCameraSwitch.Text = "Turn on camera"; }));
                // The error image is the signal that m_cboVideoSource_SelectedIndexChanged polls
                // for before reopening.
                m_objControlInvoke(this.m_pboImage, this.m_pboImage.ErrorImage);
            }
        }
        #endregion

        /// <summary>
        /// Calls only the SDK's ResetAll. Sliders, ranges, combos and checkboxes in this form keep
        /// their values.
        /// </summary>
        private void m_btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CameraOpen)
                {
                    TrackRecord_SDK.ResetAll();
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        /// <summary>
        /// Toggles the paused flag and the button text; the capture loop reads the flag. Clicks
        /// while the camera is closed are ignored.
        /// </summary>
        private void m_btnPause_Click(object sender, EventArgs e)
        {
            if (this.CameraOpen)
            {
                if (!m_blnCameraPaused)
                {
                    this.m_blnCameraPaused = true;

                    this.m_btnPause.Text = "Unfreeze frame";
                }
                else
                {
                    this.m_blnCameraPaused = false;
                    this.m_btnPause.Text = "Freeze frame";
                }
            }
        }
        #endregion

        #region - 下拉框SelectedIndexChanged事件 -
        //选择视频源
        private void m_cboVideoSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only when the camera is open, showing an image, and the user confirms. It
            // closes the camera, then pumps messages with DoEvents until the picture box shows
            // ErrorImage, and reopens on the newly selected port. The pumping lets the capture
            // thread's queued BeginInvoke run; a plain wait would block it.
            bool flgWhileFlag = true;
            try
            {
                //摄像头开启且有画面，提示图像来源有变化
                if (this.CameraOpen && (this.m_pboImage.Image != null) && MessageBox.Show("图像来源改变，是否重新连接?", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    //关闭此时的摄像头
                    m_mthCameraClose();

                    //重新打开选择的摄像头
                    while (flgWhileFlag)
                    {
                        Application.DoEvents();
                        //当摄像头关闭后，重新打开摄像头
                        if (this.m_pboImage.Image == this.m_pboImage.ErrorImage)
                        {
                            flgWhileFlag = false;
                            m_mthCameraOpen();
                        }
                    }
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
            finally
            {
                flgWhileFlag = false;
            }
        }

        private void m_cboScanningMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.CameraOpen) TrackRecord_SDK.SetTrackModel((uint)this.ScanMethod);
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
            finally
            {
                // Every scan mode change unchecks Track, even while the camera is closed and when
                // called from m_mthCameraOpen. When the camera is open, that also calls
                // CalcCovered(0).
                m_chkTrack.Checked = false;
            }
        }

        private void m_cboMirrorMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Sends the mirror mode number, 0 to 3, only while the camera is open.
                if (this.CameraOpen) TrackRecord_SDK.SetMirrorModel((uint)this.MirrorMode);
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }
        #endregion

        #region - Scroll事件 -

        /// <summary>
        /// TrackBar raises Scroll only for user moves, so the three sliders reach the SDK only
        /// through these handlers.
        /// </summary>
        private void m_tbaScanningRadius_Scroll(object sender, EventArgs e)
        {
            m_mthScanningRangeValueChanged();
        }

        private void m_tbaHorizontalMigration_Scroll(object sender, EventArgs e)
        {
            m_mthScanningRangeValueChanged();
        }

        private void m_tbaVerticalMigration_Scroll(object sender, EventArgs e)
        {
            m_mthScanningRangeValueChanged();
        }

        //画取一下震慑区域
        private void m_pboImage_MouseUp(object sender, MouseEventArgs e)
        {
            // A left release ends the drag, restores the cursor and calls LBRelease. A right
            // release calls CalcCovered(0), pairing with MouseDown's CalcCovered(1), without
            // changing the Track checkbox.
            try
            {
                if (this.CameraOpen)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        this.m_blnDraw = false;
                        this.Cursor = Cursors.Default;
                        TrackRecord_SDK.LBRelease();
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        TrackRecord_SDK.CalcCovered(0);
                    }
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        //选择震慑区域
        private void m_pboImage_MouseMove(object sender, MouseEventArgs e)
        {
            // While dragging, normalizes the rectangle from the start point and the current point.
            // For example, start (100,80) and now (60,120) give location (60,80) and size 40x40.
            // The current point is then mapped to image pixels and both corners are sent to
            // SetROIRect, unnormalized.
            try
            {
                if (this.m_blnDraw)
                {
                    Point _ptE = e.Location;
                    rect.Location = new Point(Math.Min(this.ptS.X, _ptE.X), Math.Min(this.ptS.Y, _ptE.Y));//设置矩形的起点
                    rect.Size = new Size(Math.Abs(this.ptS.X - _ptE.X), Math.Abs(this.ptS.Y - _ptE.Y));//设置矩形的宽度和高度
                    this.m_pboImage.Invalidate();//重新绘制窗体   
                    #region 和窗体大小起关系的临时
                    // Size.IsEmpty is true only when both width and height are 0, that is, with
                    // the cursor back on the start point. A zero-width or zero-height line is
                    // still sent.
                    if (rect.Size.IsEmpty)
                    {
                        return;
                    }

                    // The mapping reads Cursor.Position, not e.Location, so it uses where the
                    // cursor is now.
                    this.ptC_CV = this.ScalePt2UnScalePt();
                    TrackRecord_SDK.SetROIRect(ptS_CV.X, ptS_CV.Y, ptC_CV.X, ptC_CV.Y);
                    #endregion
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        /// <summary>
        /// A left press clears the selection, records the start point in both coordinate systems,
        /// starts the drag and calls LBPress. A right press calls CalcCovered(1) until the matching
        /// release. ScalePt2UnScalePt needs an image in the picture box; any exception is logged.
        /// </summary>
        private void m_pboImage_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.CameraOpen)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        //初始化选择框
                        this.rect.Location = new Point(0, 0);
                        this.rect.Size = new Size(0, 0);
                        this.ptS = e.Location;
                        this.m_blnDraw = true;
                        this.ptS_CV = this.ScalePt2UnScalePt();
                        TrackRecord_SDK.LBPress();
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        TrackRecord_SDK.CalcCovered(1);
                    }
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        /// <summary>
        /// During a drag, draws the selection as a 3-pixel red rectangle once both sides are above
        /// 0, and switches to the cross cursor.
        /// </summary>
        private void m_pboImage_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (this.m_blnDraw)
                {
                    #region 和窗体大小起关系的临时
                    if (this.m_pboImage.Image != null)
                    {
                        Rectangle rect_image = this.rect;
                        if (rect_image.Width > 0 && rect_image.Height > 0)
                        {
                            this.Cursor = Cursors.Cross;
                            e.Graphics.DrawRectangle(new Pen(Color.Red, 3), rect_image);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception objE)
            {
                //错误日志写入
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE);
            }
        }

        private void frmTrackRecord_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always cancelled and the form is hidden instead, so the instance and its
            // settings survive for reuse. Clearing CameraOpen makes the capture thread release the
            // device. The form leaves the MDI parent hidden and without its window: under Mono the
            // new window of a form that leaves it is shown, as a top-level one, and Mono waits for
            // ever for its activation. Mono's MDI manager of the form throws at the size change that
            // leaving makes, once MdiParent is null: the form has left the MDI parent by then.
            e.Cancel = true;
            this.Hide();
            if (this.MdiParent != null)
            {
                this.DestroyHandle();
                try
                {
                    this.MdiParent = null;
                }
                catch (NullReferenceException)
                {
                }
            }
            this.CameraOpen = false;
        }

        /// <summary>
        /// Maps the cursor from picture box client coordinates to image pixels for Zoom layout.
        /// Example: a 640x480 image in a 450x450 box has ratio 1.33 &gt;= 1.0, so the scale is
        /// 0.703125, the shown height is 337.5 and each bar is 56.25. Client point (225,225) then
        /// maps to (320,240). Results truncate toward zero; points on the bars map to negative or
        /// too-large values.
        /// </summary>
        private Point ScalePt2UnScalePt()
        {
            Point picPoint = this.m_pboImage.PointToClient(Cursor.Position);
            Point p = new Point();
            int originalImage_W = this.m_pboImage.Image.Width;
            int originalImage_H = this.m_pboImage.Image.Height;
            int picBox_W = this.m_pboImage.Width;
            int picBox_H = this.m_pboImage.Height;
            this._ratio_img = originalImage_W * 1.0 / originalImage_H;
            this._ratio_picbox = picBox_W * 1.0 / picBox_H;
            if (this._ratio_img >= this._ratio_picbox)
            {
                float _ratio_t = (float)picBox_W / (float)originalImage_W;
                float unionImage_H = (float)originalImage_H * _ratio_t;
                float _h = Math.Abs(picBox_H - unionImage_H) / 2;
                p.X = (int)((float)picPoint.X / _ratio_t);
                p.Y = (int)(((float)picPoint.Y - _h) / _ratio_t);
            }
            else
            {
                // Here the image is relatively taller, so the scale comes from the heights and the
                // empty bars are left and right.
                float _ratio_t = (float)picBox_H / (float)originalImage_H;
                float unionImage_W = (float)originalImage_W * _ratio_t;
                float _w = Math.Abs(picBox_W - unionImage_W) / 2;
                p.X = (int)(((float)picPoint.X - _w) / _ratio_t);
                p.Y = (int)((float)picPoint.Y / _ratio_t);
            }
            return p;
        }
        #endregion

        #region - 扩张/收缩功能区 -

        /// <summary>
        /// Both strip buttons only flip ParamSet, whose setter does all the layout.
        /// </summary>
        private void m_btnParamContract_Click(object sender, EventArgs e)
        {
            this.ParamSet = false;
        }

        private void m_btnParamExpand_Click(object sender, EventArgs e)
        {
            this.ParamSet = true;
        }

        /// <summary>
        /// The timestamp is the Windows file time in UTC, counted in 100-nanosecond intervals, as a
        /// decimal string; it serves both as the record key and as the default file name.
        /// </summary>
        private void m_btnSaveImage_Click(object sender, EventArgs e)
        {
            this.m_mthSaveTrackImage(Convert.ToString(DateTime.Now.ToFileTimeUtc()));
        }

        #endregion

        #region - 获取摄像头设备 -
        /// <summary>
        /// Parses the SDK device string, whose entries are separated by "|" and have the form
        /// name*index. For example, "Cam A*0|Cam B*1" gives rows (Cam A,0) and (Cam B,1) and the
        /// dictionary {0: Cam A, 1: Cam B}. Entries with fewer than two parts are skipped, and
        /// parts after the second are ignored. Binding the table raises SelectedIndexChanged, which
        /// does nothing while the camera is closed.
        /// </summary>
        public void m_mthSetCameraList()
        {
            DataTable dataTableSource = null;
            DataRow dataRowSource = null;
            StringBuilder strbDeviceInfo = null;
            string[] strDevices = null;
            string[] strDevice = null;

            clsLogText objLogT = new clsLogText();

            try
            {
                strbDeviceInfo = new StringBuilder(1024);
                // The StringBuilder is created with a capacity of 1024 before the SDK fills it.
                TrackRecord_SDK.GetCameraDevice(ref strbDeviceInfo);
                if (strbDeviceInfo != null && !string.IsNullOrWhiteSpace(strbDeviceInfo.ToString()))
                {
                    strDevices = strbDeviceInfo.ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);


                    if (strDevices != null && strDevices.Length > 0)
                    {
                        dataTableSource = new DataTable();
                        dataTableSource.Columns.Add("Description", typeof(string));
                        dataTableSource.Columns.Add("value", typeof(int));
                        foreach (string str in strDevices)
                        {
                            if (!string.IsNullOrWhiteSpace(str))
                            {
                                strDevice = null;
                                strDevice = str.Split(new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries);
                                if (strDevice != null && strDevice.Length > 1)
                                {
                                    try
                                    {
                                        dataRowSource = dataTableSource.NewRow();
                                        dataRowSource["Description"] = strDevice[0].ToString();
                                        // A non-numeric index throws before Rows.Add, so neither
                                        // the row nor the dictionary entry is added. A duplicate
                                        // index adds the row, but the dictionary Add throws; both
                                        // cases are logged per entry.
                                        dataRowSource["value"] = Convert.ToInt32(strDevice[1].ToString());
                                        dataTableSource.Rows.Add(dataRowSource);
                                        this.dicCaptureDevice.Add(Convert.ToInt32(strDevice[1].ToString()), strDevice[0].ToString());
                                    }
                                    catch (Exception objE)
                                    {
                                        objLogT.LogError(objE);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no devices the combo stays empty and unbound, so a later open fails
                    // inside CameraPort and is logged.
                    objLogT.LogError("获取不到视频[摄像头]设备");
                    this.m_cboVideoSource.Items.Clear();
                }
                if (dataTableSource != null && dataTableSource.Rows.Count > 0)
                {
                    this.m_cboVideoSource.DataSource = dataTableSource;
                    this.m_cboVideoSource.DisplayMember = "Description";
                    this.m_cboVideoSource.ValueMember = "value";

                }
            }
            catch (Exception objE)
            {
                objLogT.LogError(objE);
            }
        }
        #endregion


        /// <summary>
        /// Saves the current SDK frame through a save dialog after a camera status check; status 0
        /// shows a message instead. The third out value is used as the row stride, as in the
        /// capture thread. The Bitmap constructor used here wraps the memory at the SDK pointer
        /// instead of copying it.
        /// </summary>
        public void m_mthSaveCurrentImage()
        {
            try
            {
                if (TrackRecord_SDK.GetCameraStatus() == 0)
                {
                    MessageBox.Show("摄像头没打开");
                    return;
                }
                int intWidth = 0, intHeight = 0, intChannels = 0;
                IntPtr intptrImage = TrackRecord_SDK.GetFrameToSave(out intWidth, out intHeight, out intChannels, 0);
                if (intWidth != 0)
                {
                    Bitmap objImg = new Bitmap(intWidth, intHeight, intChannels
                         , System.Drawing.Imaging.PixelFormat.Format24bppRgb
                         , intptrImage);
                    if (objImg != null)
                    {
                        SaveFileDialog objSaveFileDialog = new SaveFileDialog();
                        objSaveFileDialog.Filter = "JPG|*.jpg|PNG|*.png|BMP|*.bmp";//设置文件类型
                        objSaveFileDialog.FilterIndex = 1;//设置默认文件类型显示顺序
                        objSaveFileDialog.RestoreDirectory = true;//保存对话框是否记忆上次打开的目录
                        objSaveFileDialog.FileName = Convert.ToString(DateTime.Now.ToFileTimeUtc());
                        if (objSaveFileDialog.ShowDialog() == DialogResult.OK)//点了保存按钮进入
                        {
                            if (objSaveFileDialog.FileName.Length > 0)
                            {
                                string strSavePath = objSaveFileDialog.FileName.ToString();
                                if (!string.IsNullOrWhiteSpace(strSavePath))
                                {
                                    string[] strFileFix = strSavePath.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                    if (strFileFix != null && strFileFix.Length > 1)
                                    {
                                        // The format is picked from the text after the last "."
                                        // with an exact, case-sensitive match. "scan.JPG" or a
                                        // name without an extension matches nothing, and no file
                                        // is written.
                                        switch (strFileFix[strFileFix.Length - 1])
                                        {
                                            case "jpg":
                                                objImg.Save(strSavePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                                                break;
                                            case "png":
                                                objImg.Save(strSavePath, System.Drawing.Imaging.ImageFormat.Png);
                                                break;
                                            case "bmp":
                                                objImg.Save(strSavePath, System.Drawing.Imaging.ImageFormat.Bmp);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception objE)
            {
                clsLogText objLogT = new clsLogText();
                objLogT.LogError(objE);
            }
        }


        /// <summary>
        /// Writes the probe's x, y, z to the database under the current report ID and the
        /// timestamp, then fetches the frame. So the position row is saved even when the frame
        /// comes back empty. With a handler attached to UserControlSyyTrackRecordImageSave, the
        /// encoded bytes go there; otherwise a save dialog writes a file as in
        /// m_mthSaveCurrentImage. Camera status 0 returns silently.
        /// </summary>
        public void m_mthSaveTrackImage(string p_strDateUTC)
        {
            clsLogText objLogT = new clsLogText();
            try
            {
                if (TrackRecord_SDK.GetCameraStatus() == 0)
                {
                    return;
                }
                #region - 存储探头影像信息到数据库 -
                int _x = 0, _y = 0, _z = 0;
                TrackRecord_SDK.GetProbeSituation(out _x, out _y, out _z);
                clsImageFileManager.m_lngSaveProbeSituationToDB(clsImageFileManager.m_mthGetReportID(), p_strDateUTC, _x, _y, _z);
                #endregion
                int intWidth = 0, intHeight = 0, intChannels = 0;
                IntPtr intptrImage = TrackRecord_SDK.GetFrameToSave(out intWidth, out intHeight, out intChannels, 0);
                // Unlike m_mthSaveCurrentImage, all three values must be positive before a Bitmap
                // is built.
                if (intWidth >0 && intHeight > 0 && intChannels > 0)
                {
                    Bitmap objImg = new Bitmap(intWidth, intHeight, intChannels
                         , System.Drawing.Imaging.PixelFormat.Format24bppRgb
                         , intptrImage);
                    if (objImg != null)
                    {
                        byte[] objData = FileSystem.BitmapToBytes(objImg);
                        if (objData != null && objData.Length > 0)
                        {
                            if (this.UserControlSyyTrackRecordImageSave != null)
                            {
                                // The type number passed to subscribers is always 3 from this
                                // method.
                                this.UserControlSyyTrackRecordImageSave(p_strDateUTC, 3, objData);
                            }
                            else
                            {
                                SaveFileDialog objSaveFileDialog = new SaveFileDialog();
                                objSaveFileDialog.Filter = "JPG|*.jpg|PNG|*.png|BMP|*.bmp";//设置文件类型
                                objSaveFileDialog.FilterIndex = 1;//设置默认文件类型显示顺序
                                objSaveFileDialog.RestoreDirectory = true;//保存对话框是否记忆上次打开的目录
                                objSaveFileDialog.FileName = p_strDateUTC;
                                if (objSaveFileDialog.ShowDialog() == DialogResult.OK)//点了保存按钮进入
                                {
                                    if (objSaveFileDialog.FileName.Length > 0)
                                    {
                                        string strSavePath = objSaveFileDialog.FileName.ToString();
                                        if (!string.IsNullOrWhiteSpace(strSavePath))
                                        {
                                            string[] strFileFix = strSavePath.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                            if (strFileFix != null && strFileFix.Length > 1)
                                            {
                                                switch (strFileFix[strFileFix.Length - 1])
                                                {
                                                    case "jpg":
                                                        objImg.Save(strSavePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                                                        break;
                                                    case "png":
                                                        objImg.Save(strSavePath, System.Drawing.Imaging.ImageFormat.Png);
                                                        break;
                                                    case "bmp":
                                                        objImg.Save(strSavePath, System.Drawing.Imaging.ImageFormat.Bmp);
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception objE)
            {
                objLogT.LogError(objE);
            }
        }

        /// <summary>
        /// Like m_mthSaveTrackImage it records the probe position in the database, but it returns
        /// the frame instead of saving it. The result is null when the camera is closed, the frame
        /// is empty or anything throws. The returned Bitmap wraps the SDK's memory at the returned
        /// pointer.
        /// </summary>
        public Image m_mthGetTrackImage(string p_strDateUTC)
        {
            Image img = null;
            clsLogText objLogT = new clsLogText();
            try
            {
                if (TrackRecord_SDK.GetCameraStatus() == 0)
                {
                    return img;
                }
                #region - 存储探头影像信息到数据库 -
                int _x = 0, _y = 0, _z = 0;
                TrackRecord_SDK.GetProbeSituation(out _x, out _y, out _z);
                clsImageFileManager.m_lngSaveProbeSituationToDB(clsImageFileManager.m_mthGetReportID(), p_strDateUTC, _x, _y, _z);
                #endregion
                int intWidth = 0, intHeight = 0, intChannels = 0;
                IntPtr intptrImage = TrackRecord_SDK.GetFrameToSave(out intWidth, out intHeight, out intChannels, 0);
                if (intWidth > 0 && intHeight > 0 && intChannels > 0)
                {
                    Bitmap objImg = new Bitmap(intWidth, intHeight, intChannels
                         , System.Drawing.Imaging.PixelFormat.Format24bppRgb
                         , intptrImage);
                    if (objImg != null)
                    {
                        img = objImg;
                    }
                }
            }
            catch (Exception objE)
            {
                objLogT.LogError(objE);
            }
            return img;
        }

        /// <summary>
        /// Writes nothing to the database; the probe position is returned through location, built
        /// from the given report ID and UID. location is null when the camera is closed, and is set
        /// once the position is read, even if the image then comes back null.
        /// </summary>
        public Image m_mthGetTrackImage(string p_strReportID ,string p_strUID, out clsProbeLocation location)
        {
            location = null;
            Image img = null;
            clsLogText objLogT = new clsLogText();
            try
            {
                if (TrackRecord_SDK.GetCameraStatus() == 0)
                {
                    return img;
                }
                #region - 存储探头影像信息到数据库 -
                int _x = 0, _y = 0, _z = 0;
                TrackRecord_SDK.GetProbeSituation(out _x, out _y, out _z);
                location = new clsProbeLocation(
                    p_strReportID                    
                    , p_strUID
                    , _x
                    , _y
                    , _z);
                #endregion
                int intWidth = 0, intHeight = 0, intChannels = 0;
                IntPtr intptrImage = TrackRecord_SDK.GetFrameToSave(out intWidth, out intHeight, out intChannels, 0);
                if (intWidth > 0 && intHeight > 0 && intChannels > 0)
                {
                    Bitmap objImg = new Bitmap(intWidth, intHeight, intChannels
                         , System.Drawing.Imaging.PixelFormat.Format24bppRgb
                         , intptrImage);
                    if (objImg != null)
                    {
                        img = objImg;
                    }
                }
            }
            catch (Exception objE)
            {
                objLogT.LogError(objE);
            }
            return img;
        }


    }
}
