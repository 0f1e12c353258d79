/*
 * Shows report images: each added file is read from disk into memory, given a 96×72 thumbnail and
 * shown large in the nested image panel. The file list, the image list and the list-view items are
 * kept in the same order, so a thumbnail's index is also the index of its file. The one image in
 * the big view is disposed whenever another image replaces it or the view is cleared. Tool-bar
 * actions do no work here themselves: they raise events that carry a mark value, a file path, a
 * save path or CurrentInfo to the host.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace jalmeBex.Pacs.Control.Dicom.Gui
{
    /// <summary>
    /// The report-image viewer: a strip of thumbnails of the images added to it and a big view
    /// of the chosen one, with a tool bar to mark an AI image valid or invalid, save the
    /// original, export, send the image to the report and clear the view.
    /// </summary>
    public class ctlViewBox : UserControl
    {
        /// <summary>
        /// Receives 1 when the image is marked valid and 2 when it is marked invalid; see
        /// m_mthPositiveChanged.
        /// </summary>
        public delegate void dlgPositiveChanged(int p_intPositive);
        public delegate void dlgExportClick();
        /// <summary>
        /// When a handler is set, its return value becomes the suggested name in the save dialog.
        /// </summary>
        public delegate string dlgGetImageName();
        /// <summary>
        /// Receives the path chosen in the save dialog; the control itself writes no file.
        /// </summary>
        public delegate void dlgSaveOriginalImage(string p_strSavePath);
        public delegate void GarrotraSendImageToReportHandler(object p_objInfo);
        /// <summary>
        /// Receives the path of the image that was shown before the view was cleared.
        /// </summary>
        public delegate void dlgClear(string p_strFilePath);

        /// <summary>1 when the image is marked valid, 2 when marked invalid.</summary>
        public event dlgPositiveChanged m_eventPositiveChanged;
        public event dlgExportClick m_eventExportClick;
        public event dlgGetImageName m_eventGetImageName;
        public event dlgSaveOriginalImage m_eventSaveOriginalImage;
        public event GarrotraSendImageToReportHandler UserControlGarrotraSendImageToReport;
        public event dlgClear m_eventClear;

        /// <summary>
        /// The big view: paints the image fitted to its size, the index text at the bottom
        /// left and the image UID at the top left.
        /// </summary>
        public class ctlImageView : Panel
        {
            /// <summary>
            /// The view owns this image: replacing or clearing it in the outer control disposes the
            /// old one.
            /// </summary>
            private Image m_imgShow;
            private string m_strIndex = "";
            internal string m_strUID = "";
            internal bool m_blnShowText = true;
            /// <summary>
            /// A value of 0 or less means fit to the panel; any positive value is used as a fixed
            /// zoom factor.
            /// </summary>
            internal float m_fltScale = 0F;

            public ctlImageView()
            {
                // Double buffering keeps the image from flickering on every Invalidate.
                DoubleBuffered = true;
                BackColor = Color.Black;
            }

            public Image Image
            {
                get { return m_imgShow; }
                set { m_imgShow = value; Invalidate(); }
            }

            public void SetIndexString(string p_strIndex)
            {
                m_strIndex = p_strIndex ?? "";
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (m_imgShow != null)
                {
                    // Fitting takes the smaller of the two ratios so the whole image stays
                    // visible: an 800×600 image in a 400×400 panel gives min(0.5, 0.667) = 0.5.
                    float fltScale = m_fltScale > 0 ? m_fltScale : Math.Min((float)Width / m_imgShow.Width, (float)Height / m_imgShow.Height);
                    int w = (int)(m_imgShow.Width * fltScale), h = (int)(m_imgShow.Height * fltScale);
                    // The scaled image is centred; at scale 0.5 that 400×300 image is drawn at (0,
                    // 50).
                    e.Graphics.DrawImage(m_imgShow, (Width - w) / 2, (Height - h) / 2, w, h);
                }
                if (m_blnShowText)
                {
                    TextRenderer.DrawText(e.Graphics, m_strUID, Font, new Point(4, 4), ForeColor);
                    // The index text sits one font height plus 4 pixels above the bottom edge.
                    TextRenderer.DrawText(e.Graphics, m_strIndex, Font, new Point(4, Height - Font.Height - 4), ForeColor);
                }
            }
        }

        /// <summary>
        /// The big view, filled by m_mthShow and emptied by m_mthClearCurrentData.
        /// </summary>
        private readonly ctlImageView m_objView = new ctlImageView();
        private readonly ListView m_lsvThumb = new ListView();
        private readonly ImageList m_imlThumb = new ImageList();
        private readonly FlowLayoutPanel m_pnlTool = new FlowLayoutPanel();
        private readonly RadioButton m_rdoValid = new RadioButton();
        private readonly RadioButton m_rdoInvalid = new RadioButton();
        private readonly Button m_btnSave = new Button();
        private readonly Button m_btnExport = new Button();
        private readonly Button m_btnClear = new Button();
        public readonly Label m_lblSendToReport = new Label();
        /// <summary>
        /// The file of each thumbnail, at the same index as its image-list entry and list-view
        /// item; AddDibFile adds to all three, and clearing empties all three.
        /// </summary>
        private readonly List<string> m_lstFiles = new List<string>();
        /// <summary>
        /// The file now shown large; the empty string means nothing is shown, which Clear, Save and
        /// ExportBmp rely on.
        /// </summary>
        private string m_strCurrentFile = "";
        /// <summary>
        /// True while setEnableInAIMarkType changes the radio buttons, so those changes raise no
        /// m_eventPositiveChanged.
        /// </summary>
        private bool m_blnSetting = false;

        public object DicomData { get; set; }
        public object FilmType { get; set; }
        public object LeftButton { get; set; }
        public object MiddleButton { get; set; }
        public object PatientInfo { get; set; }
        public object WinWidthData { get; set; }
        public bool IsAlt { get; set; }
        public bool IsCtrl { get; set; }
        public bool IsDisplayDicomInfo { get; set; }
        public bool IsDisplayMarkObject { get; set; }
        public bool IsSelectAll { get; set; }
        public bool m_blnBcOrPaces { get; set; }

        /// <summary>Draws the index and UID over the image.</summary>
        public bool IsDisplayAnnotationText
        {
            get { return m_objView.m_blnShowText; }
            set { m_objView.m_blnShowText = value; m_objView.Invalidate(); }
        }

        /// <summary>Zoom of the big view; 0 fits the image to the view.</summary>
        public float ScaleRate
        {
            get { return m_objView.m_fltScale; }
            set { m_objView.m_fltScale = value; m_objView.Invalidate(); }
        }

        public ctlImageView ViewBox
        {
            get { return m_objView; }
        }

        /// <summary>The value object of the image shown (what "send to report" hands on).</summary>
        public object CurrentInfo { get; set; }

        public ctlViewBox()
        {
            m_pnlTool.Dock = DockStyle.Top;
            m_pnlTool.Height = 30;
            m_pnlTool.BackColor = Color.FromArgb(45, 45, 45);
            m_rdoValid.Text = "有效";
            m_rdoInvalid.Text = "无效";
            m_btnSave.Text = "保存原图";
            m_btnExport.Text = "导出";
            m_btnClear.Text = "清除";
            m_lblSendToReport.Text = "发送到报告";
            m_lblSendToReport.Cursor = Cursors.Hand;
            m_lblSendToReport.TextAlign = ContentAlignment.MiddleCenter;
            // Every tool-bar control gets the same white text, auto size and margin, in this
            // left-to-right order.
            foreach (System.Windows.Forms.Control ctl in new System.Windows.Forms.Control[] { m_rdoValid, m_rdoInvalid, m_btnSave, m_btnExport, m_lblSendToReport, m_btnClear })
            {
                ctl.ForeColor = Color.White;
                ctl.AutoSize = true;
                ctl.Margin = new Padding(4, 3, 4, 0);
                m_pnlTool.Controls.Add(ctl);
            }
            // CheckedChanged fires both on check and on uncheck, so m_mthPositiveChanged passes
            // only the button that became checked.
            m_rdoValid.CheckedChanged += (s, e) => m_mthPositiveChanged(m_rdoValid, 1);
            m_rdoInvalid.CheckedChanged += (s, e) => m_mthPositiveChanged(m_rdoInvalid, 2);
            m_btnSave.Click += m_btnSave_Click;
            m_btnExport.Click += (s, e) => { if (m_eventExportClick != null) m_eventExportClick(); };
            m_btnClear.Click += (s, e) =>
            {
                // The path is taken before clearing, because clearing resets m_strCurrentFile to
                // empty.
                string strFile = m_strCurrentFile;
                m_mthClearCurrentData();
                if (m_eventClear != null) m_eventClear(strFile);
            };
            m_lblSendToReport.Click += (s, e) =>
            {
                if (UserControlGarrotraSendImageToReport != null) UserControlGarrotraSendImageToReport(CurrentInfo);
            };

            m_imlThumb.ImageSize = new Size(96, 72);
            m_imlThumb.ColorDepth = ColorDepth.Depth24Bit;
            m_lsvThumb.LargeImageList = m_imlThumb;
            m_lsvThumb.View = View.LargeIcon;
            m_lsvThumb.Dock = DockStyle.Bottom;
            m_lsvThumb.Height = 110;
            m_lsvThumb.MultiSelect = false;
            m_lsvThumb.SelectedIndexChanged += (s, e) =>
            {
                // SelectedIndexChanged also fires when the selection is removed, so an empty
                // selection is ignored.
                if (m_lsvThumb.SelectedIndices.Count > 0) m_mthShow(m_lstFiles[m_lsvThumb.SelectedIndices[0]]);
            };
            m_objView.Dock = DockStyle.Fill;
            // Fill is added first and Top last; in WinForms the control added last is docked
            // first, which gives the tool bar and thumbnails their edges before the view fills the
            // rest.
            Controls.Add(m_objView);
            Controls.Add(m_lsvThumb);
            Controls.Add(m_pnlTool);
            // The control starts with both marks disabled and unchecked.
            setEnableInAIMarkType(false, 0);
        }

        /// <summary>Enables the tool bar.</summary>
        public void setEnable()
        {
            m_pnlTool.Enabled = true;
        }

        /// <summary>
        /// The valid/invalid marks apply to AI-marked images only; p_intValidStatus 2 shows the
        /// image as invalid, any other value as valid. Setting them raises no event.
        /// </summary>
        public void setEnableInAIMarkType(bool p_blnAIMarkType, int p_intValidStatus)
        {
            // Checking one radio button of the pair unchecks the other, which would raise
            // CheckedChanged; the flag mutes it.
            m_blnSetting = true;
            m_rdoValid.Enabled = m_rdoInvalid.Enabled = p_blnAIMarkType;
            // When p_blnAIMarkType is false, both buttons end unchecked whatever the status value.
            m_rdoValid.Checked = p_blnAIMarkType && p_intValidStatus != 2;
            m_rdoInvalid.Checked = p_blnAIMarkType && p_intValidStatus == 2;
            m_blnSetting = false;
        }

        public void m_mthSetImageUId(string p_strUID)
        {
            m_objView.m_strUID = p_strUID ?? "";
            m_objView.Invalidate();
        }

        /// <summary>Adds an image file to the thumbnails and shows it big.</summary>
        public void AddDibFile(string p_strFile)
        {
            // Missing or unreadable files are skipped silently, so no thumbnail is added for them.
            if (string.IsNullOrEmpty(p_strFile) || !File.Exists(p_strFile)) return;
            Image img = m_imgLoad(p_strFile);
            if (img == null) return;
            m_lstFiles.Add(p_strFile);
            // The thumbnail is scaled to 96×72 regardless of the image's aspect ratio.
            m_imlThumb.Images.Add(img.GetThumbnailImage(m_imlThumb.ImageSize.Width, m_imlThumb.ImageSize.Height, null, IntPtr.Zero));
            m_lsvThumb.Items.Add(new ListViewItem(Path.GetFileName(p_strFile), m_imlThumb.Images.Count - 1));
            // The already loaded image is passed on, so the file is read only once.
            m_mthShow(p_strFile, img);
        }

        public void m_mthShowBigImage(string p_strFile)
        {
            m_mthShowBigImage(p_strFile, -1);
        }

        /// <summary>Shows the file big; p_intIndex, when it names a thumbnail, selects it.</summary>
        public void m_mthShowBigImage(string p_strFile, int p_intIndex)
        {
            // The thumbnail is selected only when the index is in range and names the same file.
            // Selecting it raises SelectedIndexChanged, which already shows that file; m_mthShow
            // below runs in any case.
            if (p_intIndex >= 0 && p_intIndex < m_lsvThumb.Items.Count && m_lstFiles[p_intIndex] == p_strFile)
            {
                m_lsvThumb.Items[p_intIndex].Selected = true;
            }
            m_mthShow(p_strFile);
        }

        /// <summary>Shows the file as the only image of the viewer.</summary>
        public void m_mthShowBigImageEx(string p_strFile)
        {
            // Clears all thumbnails first, so the file becomes the only entry, at index 0.
            m_mthClearCurrentData();
            AddDibFile(p_strFile);
        }

        /// <summary>A copy of the p_intFrame-th image added (the one shown when out of range).</summary>
        public Image ExportBmp(int p_intFrame)
        {
            // A negative or too-large index falls back to the image now shown; when nothing is
            // shown, null is returned.
            string strFile = p_intFrame >= 0 && p_intFrame < m_lstFiles.Count ? m_lstFiles[p_intFrame] : m_strCurrentFile;
            // The image is read fresh from disk, so it is independent of the view and the caller
            // has to dispose it.
            return string.IsNullOrEmpty(strFile) ? null : m_imgLoad(strFile);
        }

        public void m_mthClearCurrentData()
        {
            m_lstFiles.Clear();
            m_lsvThumb.Items.Clear();
            m_imlThumb.Images.Clear();
            m_strCurrentFile = "";
            // The image is detached from the view before it is disposed, so the panel never paints
            // a disposed image.
            Image img = m_objView.Image;
            m_objView.Image = null;
            if (img != null) img.Dispose();
            m_objView.SetIndexString("");
        }

        private void m_mthShow(string p_strFile, Image p_img = null)
        {
            // With no image passed, the file is read again; if it cannot be read, the view and the
            // current file stay unchanged.
            Image img = p_img ?? m_imgLoad(p_strFile);
            if (img == null) return;
            Image imgOld = m_objView.Image;
            m_objView.Image = img;
            // The old image is disposed only when it is a different object, so showing the same
            // instance twice does not dispose it.
            if (imgOld != null && imgOld != img) imgOld.Dispose();
            m_strCurrentFile = p_strFile;
        }

        /// <summary>The file's image, read without holding the file open.</summary>
        private static Image m_imgLoad(string p_strFile)
        {
            try
            {
                // Reading all bytes first means the file is not kept open or locked after loading.
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(p_strFile)))
                using (Image img = Image.FromStream(ms))
                {
                    // GDI+ needs an image's stream for as long as the image lives, so a Bitmap
                    // copy is returned and the stream and source image can be closed.
                    return new Bitmap(img);
                }
            }
            catch (Exception)
            {
                // Any read or decode error is returned as null, and callers then skip the file.
                return null;
            }
        }

        private void m_mthPositiveChanged(RadioButton p_rdo, int p_intPositive)
        {
            // Only the button that became checked reports, and only for clicks by the user.
            if (!m_blnSetting && p_rdo.Checked && m_eventPositiveChanged != null) m_eventPositiveChanged(p_intPositive);
        }

        private void m_btnSave_Click(object sender, EventArgs e)
        {
            // Without a save handler, no dialog is shown at all.
            if (m_eventSaveOriginalImage == null) return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "图像|*.jpg;*.png;*.bmp";
                string strName = m_eventGetImageName != null ? m_eventGetImageName() : Path.GetFileNameWithoutExtension(m_strCurrentFile);
                // The suggested name keeps the current file's extension, or ".jpg" when it has
                // none: with a current file of "b.png" and no name handler, the dialog offers
                // "b.png".
                dlg.FileName = (strName ?? "") + (Path.GetExtension(m_strCurrentFile) == "" ? ".jpg" : Path.GetExtension(m_strCurrentFile));
                if (dlg.ShowDialog(this) == DialogResult.OK) m_eventSaveOriginalImage(dlg.FileName);
            }
        }
    }
}
