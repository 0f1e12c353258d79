/*
 * Sets layout, appearance and event wiring for the controls on the five tab pages of the form's
 * left panel: image capture, lesion information, probe position, report templates and settings.
 * InitializeLeftPanelTabs only assigns properties to controls held in the form's fields, so every
 * one of them must already be constructed when it runs. Three helpers handle the repeated setups:
 * one styles a quadrant button, one a capture button and one a filter check box. The first two
 * also attach shared mouse handlers, so each must run once per control. The order of children in
 * each Controls collection decides docking and stacking, and initial Checked values are set before
 * CheckedChanged handlers are attached, so the setup itself never triggers them.
 */
using System;
using System.Windows.Forms;

using jalmeBex.Base.Gui;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        /// <summary>
        /// Lays out the left panel's tabs: capture buttons and quadrant buttons, lesion list and
        /// filters, probe track, templates and the first properties of the settings tab.
        /// </summary>
        private void InitializeLeftPanelTabs()
        {
            // The resource manager reads the serialized image strips for the two image lists below
            // from the resources bound to this form type; it is used only for those two
            // ImageStream assignments.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBultrasoundWorkStation_sz));
            // All five tab pages get the same bounds, 511 by 404 at (4, 30), and TabIndex 0 to 4
            // sets their keyboard order.
            this.m_tbpImageBtnGroup.Location = new System.Drawing.Point(4, 30);
            this.m_tbpImageBtnGroup.Name = "m_tbpImageBtnGroup";
            this.m_tbpImageBtnGroup.Size = new System.Drawing.Size(511, 404);
            this.m_tbpImageBtnGroup.TabIndex = 0;
            this.m_tbpImageBtnGroup.Text = "图像采集";
            // 
            // m_pnlBtnG
            // 
            this.m_pnlBtnG.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // WinForms docks children in reverse order of addition. m_tlpBtnG_64, added last with
            // Dock Top, claims the top 170 pixels first, and panel_track, docked Fill, gets the
            // rest: 404 minus 170 leaves the 234-pixel height it is given below at y 170. Swapping
            // the two Add calls would let the fill panel dock first and cover the table. Because
            // m_tlpBtnG_64 starts hidden, panel_track fills all 404 pixels until the table is
            // shown.
            this.m_pnlBtnG.Controls.Add(this.panel_track);
            this.m_pnlBtnG.Controls.Add(this.m_tlpBtnG_64);
            this.m_pnlBtnG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlBtnG.Location = new System.Drawing.Point(0, 0);
            this.m_pnlBtnG.Name = "m_pnlBtnG";
            this.m_pnlBtnG.Size = new System.Drawing.Size(511, 404);
            this.m_pnlBtnG.TabIndex = 0;
            // 
            // panel_track
            // 
            this.panel_track.Controls.Add(this.btn_R4);
            this.panel_track.Controls.Add(this.btn_L4);
            this.panel_track.Controls.Add(this.btn_R3);
            this.panel_track.Controls.Add(this.btn_R1);
            this.panel_track.Controls.Add(this.btn_L1);
            this.panel_track.Controls.Add(this.btn_L3);
            this.panel_track.Controls.Add(this.btn_R2);
            this.panel_track.Controls.Add(this.btn_L2);
            this.panel_track.Controls.Add(this.panel6);
            this.panel_track.Controls.Add(this.m_lblModelVersion);
            this.panel_track.Controls.Add(this.label_Save);
            this.panel_track.Controls.Add(this.m_pnlProgressBar);
            // panel_track holds the eight quadrant buttons, the divider, two labels and the
            // progress strip; only the strip docks, and the rest keep the absolute positions set
            // below.
            this.panel_track.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_track.Location = new System.Drawing.Point(0, 170);
            this.panel_track.Name = "panel_track";
            this.panel_track.Size = new System.Drawing.Size(511, 234);
            this.panel_track.TabIndex = 1;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(133, 215, 228);
            // panel6 is a 2-pixel vertical rule at x 254, between the left column, which ends at
            // 245 (10 plus 235), and the right column, which starts at 266. Its 150-pixel height
            // from y 8 reaches 158, just past the last button row's bottom at 154.
            this.panel6.Location = new System.Drawing.Point(254, 8);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(2, 150);
            this.panel6.TabIndex = 8;
            // 
            // btn_L1 … btn_R4: one button per breast quadrant, left column for the left breast
            // 
            this.m_mthInitQuadrantButton(this.btn_L1, "btn_L1", "左乳 L1", 10, 8, 0);
            // Rows step 38 pixels down (32 high plus a 6-pixel gap): y 8, 46, 84 and 122. The left
            // column sits at x 10 and the right at x 266; tab indexes run 0 to 3 down the left
            // column, then 4 to 7 down the right.
            this.m_mthInitQuadrantButton(this.btn_L2, "btn_L2", "左乳 L2", 10, 46, 1);
            this.m_mthInitQuadrantButton(this.btn_L3, "btn_L3", "左乳 L3", 10, 84, 2);
            this.m_mthInitQuadrantButton(this.btn_L4, "btn_L4", "左乳 L4", 10, 122, 3);
            this.m_mthInitQuadrantButton(this.btn_R1, "btn_R1", "右乳 R1", 266, 8, 4);
            this.m_mthInitQuadrantButton(this.btn_R2, "btn_R2", "右乳 R2", 266, 46, 5);
            this.m_mthInitQuadrantButton(this.btn_R3, "btn_R3", "右乳 R3", 266, 84, 6);
            this.m_mthInitQuadrantButton(this.btn_R4, "btn_R4", "右乳 R4", 266, 122, 7);
            // 
            // m_lblModelVersion
            // 
            this.m_lblModelVersion.ForeColor = System.Drawing.Color.White;
            // Both labels share one row at y 164, six pixels under the divider's bottom; neither
            // gets Text here.
            this.m_lblModelVersion.Location = new System.Drawing.Point(10, 164);
            this.m_lblModelVersion.Name = "m_lblModelVersion";
            this.m_lblModelVersion.Size = new System.Drawing.Size(240, 24);
            this.m_lblModelVersion.TabIndex = 9;
            // 
            // label_Save
            // 
            this.label_Save.ForeColor = System.Drawing.Color.White;
            // label_Save is right-aligned within its 235-pixel width, so its text ends near x 501,
            // the right edge of the right-column buttons.
            this.label_Save.Location = new System.Drawing.Point(266, 164);
            this.label_Save.Name = "label_Save";
            this.label_Save.Size = new System.Drawing.Size(235, 24);
            this.label_Save.TabIndex = 10;
            this.label_Save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_pnlProgressBar
            // 
            this.m_pnlProgressBar.Controls.Add(this.m_lblProgressMsg);
            // Docked to the bottom, the 30-pixel strip sits at y 204 of panel_track's 234-pixel
            // height, and its only child, m_lblProgressMsg, fills it.
            this.m_pnlProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_pnlProgressBar.Location = new System.Drawing.Point(0, 204);
            this.m_pnlProgressBar.Name = "m_pnlProgressBar";
            this.m_pnlProgressBar.Size = new System.Drawing.Size(511, 30);
            this.m_pnlProgressBar.TabIndex = 11;
            // 
            // m_lblProgressMsg
            // 
            this.m_lblProgressMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            // The message uses the same highlight colour as the divider and the quadrant buttons'
            // hover state.
            this.m_lblProgressMsg.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.m_lblProgressMsg.Location = new System.Drawing.Point(0, 0);
            this.m_lblProgressMsg.Name = "m_lblProgressMsg";
            this.m_lblProgressMsg.Size = new System.Drawing.Size(511, 30);
            this.m_lblProgressMsg.TabIndex = 0;
            this.m_lblProgressMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tlpBtnG_64
            // 
            this.m_tlpBtnG_64.ColumnCount = 4;
            // Four 25 percent columns split the 511-pixel width into cells of about 128 pixels,
            // and the two 50 percent rows split 170 into 85 each.
            this.m_tlpBtnG_64.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpBtnG_64.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpBtnG_64.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpBtnG_64.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            // The first row holds connect, analysis, capture and open picture; the second holds
            // open video, record, play and the panel carrying the toggle switch.
            this.m_tlpBtnG_64.Controls.Add(this.m_btnConnect, 0, 0);
            this.m_tlpBtnG_64.Controls.Add(this.m_btnAnalysis, 1, 0);
            this.m_tlpBtnG_64.Controls.Add(this.m_btnCaptrue_64, 2, 0);
            this.m_tlpBtnG_64.Controls.Add(this.m_btnOpenPicture, 3, 0);
            this.m_tlpBtnG_64.Controls.Add(this.m_btnOpenVideo, 0, 1);
            this.m_tlpBtnG_64.Controls.Add(this.btn_RecordVideo, 1, 1);
            this.m_tlpBtnG_64.Controls.Add(this.btn_PlayVideo, 2, 1);
            this.m_tlpBtnG_64.Controls.Add(this.panel8, 3, 1);
            this.m_tlpBtnG_64.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tlpBtnG_64.Location = new System.Drawing.Point(0, 0);
            this.m_tlpBtnG_64.Name = "m_tlpBtnG_64";
            this.m_tlpBtnG_64.RowCount = 2;
            this.m_tlpBtnG_64.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpBtnG_64.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpBtnG_64.Size = new System.Drawing.Size(511, 170);
            this.m_tlpBtnG_64.TabIndex = 0;
            // The table starts hidden, so none of these buttons can be reached and panel_track
            // occupies the whole tab until Visible is set to true.
            this.m_tlpBtnG_64.Visible = false;
            // 
            // m_lstBtnViewG
            // 
            this.m_lstBtnViewG.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_lstBtnViewG.ImageStream")));
            // Images are addressed by the key names assigned below, in the order they sit in the
            // stream. Pairs share a stem, with the bright variant at even indexes and the dark at
            // odd. m_mthInitCaptureButton selects images by these keys, so renaming an entry
            // leaves the matching button without an image.
            this.m_lstBtnViewG.TransparentColor = System.Drawing.Color.Transparent;
            this.m_lstBtnViewG.Images.SetKeyName(0, "source_set_bright.png");
            this.m_lstBtnViewG.Images.SetKeyName(1, "source_set_dark.png");
            this.m_lstBtnViewG.Images.SetKeyName(2, "model_set_bright.png");
            this.m_lstBtnViewG.Images.SetKeyName(3, "model_set_dark.png");
            this.m_lstBtnViewG.Images.SetKeyName(4, "video_bright.png");
            this.m_lstBtnViewG.Images.SetKeyName(5, "video_dark.png");
            this.m_lstBtnViewG.Images.SetKeyName(6, "picture_bright.png");
            this.m_lstBtnViewG.Images.SetKeyName(7, "picture_dark.png");
            this.m_lstBtnViewG.Images.SetKeyName(8, "captrue_bright.png");
            this.m_lstBtnViewG.Images.SetKeyName(9, "captrue_dark.png");
            // 
            // m_lstCircle
            // 
            this.m_lstCircle.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_lstCircle.ImageStream")));
            // This list uses the same scheme with enter and leave variants; only the two leave
            // images are chosen as the initial images, for the connect and analysis buttons.
            this.m_lstCircle.TransparentColor = System.Drawing.Color.Transparent;
            this.m_lstCircle.Images.SetKeyName(0, "circle_get_enter.png");
            this.m_lstCircle.Images.SetKeyName(1, "circle_get_leave.png");
            this.m_lstCircle.Images.SetKeyName(2, "circle_stop_enter.png");
            this.m_lstCircle.Images.SetKeyName(3, "circle_stop_leave.png");
            this.m_lstCircle.Images.SetKeyName(4, "circle_ana_enter.png");
            this.m_lstCircle.Images.SetKeyName(5, "circle_ana_leave.png");
            // 
            // m_btnConnect … btn_PlayVideo
            // 
            this.m_mthInitCaptureButton(this.m_btnConnect, "m_btnConnect", "连接仪器", this.m_lstCircle, "circle_get_leave.png", 0);
            // Each Click handler is attached right after its button's setup, by which point the
            // helper has already hooked the group's shared MouseEnter and MouseLeave handlers.
            this.m_btnConnect.Click += new System.EventHandler(this.m_btnConnect_Click);
            this.m_mthInitCaptureButton(this.m_btnAnalysis, "m_btnAnalysis", "开始分析", this.m_lstCircle, "circle_ana_leave.png", 1);
            this.m_btnAnalysis.Click += new System.EventHandler(this.m_btnAnalysis_Click);
            this.m_mthInitCaptureButton(this.m_btnCaptrue_64, "m_btnCaptrue_64", "采集图像", this.m_lstBtnViewG, "captrue_bright.png", 2);
            // m_btnCaptrue_64 is wired to m_btnCapture_Click, whose name is spelled differently
            // from the button's.
            this.m_btnCaptrue_64.Click += new System.EventHandler(this.m_btnCapture_Click);
            this.m_mthInitCaptureButton(this.m_btnOpenPicture, "m_btnOpenPicture", "打开图片", this.m_lstBtnViewG, "picture_bright.png", 3);
            this.m_btnOpenPicture.Click += new System.EventHandler(this.m_btnOpenPicture_Click);
            this.m_mthInitCaptureButton(this.m_btnOpenVideo, "m_btnOpenVideo", "打开视频", this.m_lstBtnViewG, "video_bright.png", 4);
            this.m_btnOpenVideo.Click += new System.EventHandler(this.m_btnOpenVideo_Click);
            // Passing null for the image list skips the helper's image branch, so the record and
            // play buttons show text only and the key argument goes unused.
            this.m_mthInitCaptureButton(this.btn_RecordVideo, "btn_RecordVideo", "录制视频", null, null, 5);
            this.btn_RecordVideo.Click += new System.EventHandler(this.btn_RecordVideo_Click);
            this.m_mthInitCaptureButton(this.btn_PlayVideo, "btn_PlayVideo", "播放视频", null, null, 6);
            this.btn_PlayVideo.Click += new System.EventHandler(this.btn_PlayVideo_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.LRToggleSwitch);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            // panel8 fills the last cell of the second row; its stored location (384, 88) is
            // roughly that cell's origin, and the table recomputes it during layout.
            this.panel8.Location = new System.Drawing.Point(384, 88);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(124, 79);
            this.panel8.TabIndex = 7;
            // 
            // LRToggleSwitch
            // 
            this.LRToggleSwitch.Checked = true;
            this.LRToggleSwitch.Location = new System.Drawing.Point(12, 25);
            this.LRToggleSwitch.Name = "LRToggleSwitch";
            this.LRToggleSwitch.Size = new System.Drawing.Size(100, 28);
            this.LRToggleSwitch.TabIndex = 0;
            // Checked is set to true before CheckedChanged is hooked, so the initial assignment
            // does not invoke LRToggleSwitch_CheckedChanged.
            this.LRToggleSwitch.CheckedChanged += new System.EventHandler(this.LRToggleSwitch_CheckedChanged);
            // 
            // m_tbpLesion
            // 
            this.m_tbpLesion.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_tbpLesion.Controls.Add(this.tblLayoutPanel_setting);
            this.m_tbpLesion.Location = new System.Drawing.Point(4, 30);
            this.m_tbpLesion.Name = "m_tbpLesion";
            this.m_tbpLesion.Size = new System.Drawing.Size(511, 404);
            this.m_tbpLesion.TabIndex = 1;
            this.m_tbpLesion.Text = "病灶信息";
            // 
            // tblLayoutPanel_setting
            // 
            this.tblLayoutPanel_setting.ColumnCount = 1;
            this.tblLayoutPanel_setting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPanel_setting.Controls.Add(this.panel_filter, 0, 0);
            this.tblLayoutPanel_setting.Controls.Add(this.panel_LesionInfo, 0, 1);
            this.tblLayoutPanel_setting.Controls.Add(this.panel_statistic, 0, 2);
            this.tblLayoutPanel_setting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPanel_setting.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPanel_setting.Name = "tblLayoutPanel_setting";
            this.tblLayoutPanel_setting.RowCount = 3;
            // There are three rows: a fixed 76 pixels for the filter panel, a fixed 110 for the
            // statistics panel, and a 100 percent row that takes the remainder. That remainder is
            // 404 minus 76 minus 110, the 218-pixel height given to panel_LesionInfo at y 76.
            // Resizing the tab therefore stretches only the lesion list.
            this.tblLayoutPanel_setting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tblLayoutPanel_setting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPanel_setting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tblLayoutPanel_setting.Size = new System.Drawing.Size(511, 404);
            this.tblLayoutPanel_setting.TabIndex = 0;
            // 
            // panel_filter
            // 
            this.panel_filter.Controls.Add(this.btn_RefreshReport);
            this.panel_filter.Controls.Add(this.checkBox_switch);
            this.panel_filter.Controls.Add(this.checkBox_track);
            this.panel_filter.Controls.Add(this.FilterDisableCheckedbox);
            this.panel_filter.Controls.Add(this.InvalidCheckedBox);
            this.panel_filter.Controls.Add(this.FalsePositiveCheckedBox);
            this.panel_filter.Controls.Add(this.TruePositiveCheckedBox);
            this.panel_filter.Controls.Add(this.ckb_Similar);
            this.panel_filter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_filter.ForeColor = System.Drawing.Color.White;
            this.panel_filter.Location = new System.Drawing.Point(0, 0);
            // Zero margin lets each panel fill its table cell exactly, so the locations 0, 76 and
            // 294 line up with the row boundaries.
            this.panel_filter.Margin = new System.Windows.Forms.Padding(0);
            this.panel_filter.Name = "panel_filter";
            this.panel_filter.Size = new System.Drawing.Size(511, 76);
            this.panel_filter.TabIndex = 0;
            // 
            // btn_RefreshReport
            // 
            this.btn_RefreshReport.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this.btn_RefreshReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_RefreshReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_RefreshReport.ForeColor = System.Drawing.Color.White;
            // The button sits at the right end of the first filter row, spanning x 401 to 505.
            this.btn_RefreshReport.Location = new System.Drawing.Point(401, 4);
            this.btn_RefreshReport.Name = "btn_RefreshReport";
            this.btn_RefreshReport.Size = new System.Drawing.Size(104, 30);
            this.btn_RefreshReport.TabIndex = 7;
            this.btn_RefreshReport.Text = "重新审核";
            this.btn_RefreshReport.UseVisualStyleBackColor = false;
            this.btn_RefreshReport.Click += new System.EventHandler(this.btn_RefreshReport_Click);
            // 
            // checkBox_switch, checkBox_track, ckb_Similar: first row; the four filters: second row
            // 
            this.m_mthInitFilterCheckBox(this.checkBox_switch, "checkBox_switch", "显示类型", 6, 8, true, 0);
            // First-row boxes start checked and second-row filters start unchecked. The x
            // positions step by 124 (6, 130, 254, 378), and the rows sit at y 8 and 42. The helper
            // attaches no handlers, so checkBox_switch gets only MouseEnter and ckb_Similar gets
            // none here.
            this.checkBox_switch.MouseEnter += new System.EventHandler(this.checkBox_switch_MouseEnter);
            this.m_mthInitFilterCheckBox(this.checkBox_track, "checkBox_track", "病灶图", 130, 8, true, 1);
            this.checkBox_track.CheckedChanged += new System.EventHandler(this.checkBox_track_CheckedChanged);
            this.m_mthInitFilterCheckBox(this.ckb_Similar, "ckb_Similar", "过滤相似图", 254, 8, true, 2);
            this.m_mthInitFilterCheckBox(this.TruePositiveCheckedBox, "TruePositiveCheckedBox", "阳性", 6, 42, false, 3);
            // Each of the four filters gets both CheckedChanged, which also fires when code
            // changes Checked, and MouseUp, which fires only for mouse input. Because the helper
            // sets the initial state first, neither runs during this setup.
            this.TruePositiveCheckedBox.CheckedChanged += new System.EventHandler(this.TruePositiveCheckedBox_CheckedChanged);
            this.TruePositiveCheckedBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TruePositiveCheckedBox_MouseUp);
            this.m_mthInitFilterCheckBox(this.FalsePositiveCheckedBox, "FalsePositiveCheckedBox", "假阳性", 130, 42, false, 4);
            this.FalsePositiveCheckedBox.CheckedChanged += new System.EventHandler(this.FalsePositiveCheckedBox_CheckedChanged);
            this.FalsePositiveCheckedBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FalsePositiveCheckedBox_MouseUp);
            this.m_mthInitFilterCheckBox(this.InvalidCheckedBox, "InvalidCheckedBox", "无效", 254, 42, false, 5);
            this.InvalidCheckedBox.CheckedChanged += new System.EventHandler(this.InvalidCheckedBox_CheckedChanged);
            this.InvalidCheckedBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InvalidCheckedBox_MouseUp);
            this.m_mthInitFilterCheckBox(this.FilterDisableCheckedbox, "FilterDisableCheckedbox", "启用过滤", 378, 42, false, 6);
            this.FilterDisableCheckedbox.CheckedChanged += new System.EventHandler(this.FilterDisableCheckedbox_CheckedChanged);
            this.FilterDisableCheckedbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FilterDisableCheckedbox_MouseUp);
            // 
            // panel_LesionInfo
            // 
            this.panel_LesionInfo.Controls.Add(this.comboBox_alter);
            // Controls added earlier sit higher in the z-order, so comboBox_alter, added before
            // listView_LesionInfo, is drawn over the list where the two overlap once it is shown.
            this.panel_LesionInfo.Controls.Add(this.listView_LesionInfo);
            this.panel_LesionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_LesionInfo.Location = new System.Drawing.Point(0, 76);
            this.panel_LesionInfo.Margin = new System.Windows.Forms.Padding(0);
            this.panel_LesionInfo.Name = "panel_LesionInfo";
            this.panel_LesionInfo.Size = new System.Drawing.Size(511, 218);
            this.panel_LesionInfo.TabIndex = 1;
            // 
            // comboBox_alter
            // 
            this.comboBox_alter.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.comboBox_alter.ForeColor = System.Drawing.Color.White;
            this.comboBox_alter.FormattingEnabled = true;
            this.comboBox_alter.Location = new System.Drawing.Point(380, 30);
            this.comboBox_alter.Name = "comboBox_alter";
            this.comboBox_alter.Size = new System.Drawing.Size(120, 27);
            this.comboBox_alter.TabIndex = 1;
            // The combo box starts hidden at (380, 30), inside the list's area; besides
            // SelectedIndexChanged it also handles MouseLeave.
            this.comboBox_alter.Visible = false;
            this.comboBox_alter.SelectedIndexChanged += new System.EventHandler(this.comboBox_alter_SelectedIndexChanged);
            this.comboBox_alter.MouseLeave += new System.EventHandler(this.comboBox_alter_MouseLeave);
            // 
            // panel_statistic
            // 
            this.panel_statistic.Controls.Add(this.textBox_Info);
            // Reverse-order docking applies here too: textBox_PatientInfo, added last with Dock
            // Top, takes the top 28 pixels, and textBox_Info fills the remaining 82 from y 28.
            this.panel_statistic.Controls.Add(this.textBox_PatientInfo);
            this.panel_statistic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_statistic.Location = new System.Drawing.Point(0, 294);
            this.panel_statistic.Margin = new System.Windows.Forms.Padding(0);
            this.panel_statistic.Name = "panel_statistic";
            this.panel_statistic.Size = new System.Drawing.Size(511, 110);
            this.panel_statistic.TabIndex = 2;
            // 
            // textBox_Info
            // 
            this.textBox_Info.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.textBox_Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Info.ForeColor = System.Drawing.Color.White;
            this.textBox_Info.Location = new System.Drawing.Point(0, 28);
            // Multiline with a vertical scroll bar and read-only, so text that code places here
            // can be scrolled but not edited.
            this.textBox_Info.Multiline = true;
            this.textBox_Info.Name = "textBox_Info";
            this.textBox_Info.ReadOnly = true;
            this.textBox_Info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Info.Size = new System.Drawing.Size(511, 82);
            this.textBox_Info.TabIndex = 1;
            // 
            // textBox_PatientInfo
            // 
            this.textBox_PatientInfo.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.textBox_PatientInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_PatientInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox_PatientInfo.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.textBox_PatientInfo.Location = new System.Drawing.Point(0, 0);
            this.textBox_PatientInfo.Name = "textBox_PatientInfo";
            this.textBox_PatientInfo.ReadOnly = true;
            this.textBox_PatientInfo.Size = new System.Drawing.Size(511, 28);
            this.textBox_PatientInfo.TabIndex = 0;
            // 
            // m_tbpTrack
            // 
            this.m_tbpTrack.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // The three children dock in reverse order of addition. panel5 takes the top 40
            // pixels, textBox_ImageUID takes the bottom 28 from y 376, and picBox_Track fills 40
            // to 376, which gives its 336-pixel height. Adding picBox_Track last would let it dock
            // first and cover the other two.
            this.m_tbpTrack.Controls.Add(this.picBox_Track);
            this.m_tbpTrack.Controls.Add(this.textBox_ImageUID);
            this.m_tbpTrack.Controls.Add(this.panel5);
            this.m_tbpTrack.Location = new System.Drawing.Point(4, 30);
            this.m_tbpTrack.Name = "m_tbpTrack";
            this.m_tbpTrack.Size = new System.Drawing.Size(511, 404);
            this.m_tbpTrack.TabIndex = 2;
            this.m_tbpTrack.Text = "探头位置";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label_Track);
            // The buttons are 104 wide at x 291 and 401, leaving a 6-pixel gap. btn_SaveTrack ends
            // at 505, the same right edge as btn_RefreshReport on the lesion tab.
            this.panel5.Controls.Add(this.btn_RefreshImgLst);
            this.panel5.Controls.Add(this.btn_SaveTrack);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(511, 40);
            this.panel5.TabIndex = 0;
            // 
            // label_Track
            // 
            this.label_Track.ForeColor = System.Drawing.Color.White;
            this.label_Track.Location = new System.Drawing.Point(6, 8);
            this.label_Track.Name = "label_Track";
            this.label_Track.Size = new System.Drawing.Size(180, 24);
            this.label_Track.TabIndex = 0;
            // 
            // btn_RefreshImgLst
            // 
            this.btn_RefreshImgLst.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this.btn_RefreshImgLst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_RefreshImgLst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_RefreshImgLst.ForeColor = System.Drawing.Color.White;
            this.btn_RefreshImgLst.Location = new System.Drawing.Point(291, 5);
            this.btn_RefreshImgLst.Name = "btn_RefreshImgLst";
            this.btn_RefreshImgLst.Size = new System.Drawing.Size(104, 30);
            this.btn_RefreshImgLst.TabIndex = 1;
            this.btn_RefreshImgLst.Text = "刷新图像";
            this.btn_RefreshImgLst.UseVisualStyleBackColor = false;
            this.btn_RefreshImgLst.Click += new System.EventHandler(this.btn_RefreshImgLst_Click);
            // 
            // btn_SaveTrack
            // 
            this.btn_SaveTrack.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this.btn_SaveTrack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_SaveTrack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_SaveTrack.ForeColor = System.Drawing.Color.White;
            this.btn_SaveTrack.Location = new System.Drawing.Point(401, 5);
            this.btn_SaveTrack.Name = "btn_SaveTrack";
            this.btn_SaveTrack.Size = new System.Drawing.Size(104, 30);
            this.btn_SaveTrack.TabIndex = 2;
            this.btn_SaveTrack.Text = "保存位置";
            this.btn_SaveTrack.UseVisualStyleBackColor = false;
            this.btn_SaveTrack.Click += new System.EventHandler(this.btn_SaveTrack_Click);
            // 
            // picBox_Track
            // 
            this.picBox_Track.BackColor = System.Drawing.Color.FromArgb(1, 16, 45);
            // The cross cursor and the MouseClick handler make the picture itself the click
            // target; TabStop is false, so keyboard navigation skips it.
            this.picBox_Track.Cursor = System.Windows.Forms.Cursors.Cross;
            this.picBox_Track.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBox_Track.Location = new System.Drawing.Point(0, 40);
            this.picBox_Track.Name = "picBox_Track";
            this.picBox_Track.Size = new System.Drawing.Size(511, 336);
            this.picBox_Track.TabIndex = 3;
            this.picBox_Track.TabStop = false;
            this.picBox_Track.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBox_Track_MouseClick);
            // 
            // textBox_ImageUID
            // 
            this.textBox_ImageUID.Dock = System.Windows.Forms.DockStyle.Bottom;
            // Read-only, so the displayed UID can be selected and copied but not changed.
            this.textBox_ImageUID.Location = new System.Drawing.Point(0, 376);
            this.textBox_ImageUID.Name = "textBox_ImageUID";
            this.textBox_ImageUID.ReadOnly = true;
            this.textBox_ImageUID.Size = new System.Drawing.Size(511, 28);
            this.textBox_ImageUID.TabIndex = 4;
            // 
            // m_tbpModel
            // 
            this.m_tbpModel.Controls.Add(this.m_trvTemplate);
            this.m_tbpModel.Location = new System.Drawing.Point(4, 30);
            this.m_tbpModel.Name = "m_tbpModel";
            this.m_tbpModel.Size = new System.Drawing.Size(511, 404);
            this.m_tbpModel.TabIndex = 3;
            this.m_tbpModel.Text = "报告模板";
            // 
            // m_trvTemplate
            // 
            this.m_trvTemplate.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_trvTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_trvTemplate.ForeColor = System.Drawing.Color.White;
            this.m_trvTemplate.Location = new System.Drawing.Point(0, 0);
            this.m_trvTemplate.Name = "m_trvTemplate";
            this.m_trvTemplate.Size = new System.Drawing.Size(511, 404);
            this.m_trvTemplate.TabIndex = 0;
            // Double-clicking a template node calls treeView1_NodeMouseDoubleClick; no other tree
            // events are wired here.
            this.m_trvTemplate.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            // 
            // m_tbpSetting
            // 
            this.m_tbpSetting.Controls.Add(this.panel_tbpSetting);
            // The settings tab holds a single panel, which in turn holds the check-box grid docked
            // to its top.
            this.m_tbpSetting.Location = new System.Drawing.Point(4, 30);
            this.m_tbpSetting.Name = "m_tbpSetting";
            this.m_tbpSetting.Size = new System.Drawing.Size(511, 404);
            this.m_tbpSetting.TabIndex = 4;
            this.m_tbpSetting.Text = "设置";
            // 
            // panel_tbpSetting
            // 
            this.panel_tbpSetting.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.panel_tbpSetting.Controls.Add(this.tableLayoutPanel_setting1);
            this.panel_tbpSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_tbpSetting.Location = new System.Drawing.Point(0, 0);
            this.panel_tbpSetting.Name = "panel_tbpSetting";
            this.panel_tbpSetting.Size = new System.Drawing.Size(511, 404);
            this.panel_tbpSetting.TabIndex = 0;
            // 
            // tableLayoutPanel_setting1
            // 
            this.tableLayoutPanel_setting1.ColumnCount = 3;
            this.tableLayoutPanel_setting1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_setting1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_setting1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            // checkBox_cls3 goes in the middle column of the first row and checkBox_cls2 in the
            // right one. The third row holds ckb_Breast, ckb_Color and ckb_Double.
            this.tableLayoutPanel_setting1.Controls.Add(this.checkBox_cls1, 0, 0);
            this.tableLayoutPanel_setting1.Controls.Add(this.checkBox_cls3, 1, 0);
            this.tableLayoutPanel_setting1.Controls.Add(this.checkBox_cls2, 2, 0);
            this.tableLayoutPanel_setting1.Controls.Add(this.checkBox_cls4, 0, 1);
            this.tableLayoutPanel_setting1.Controls.Add(this.checkBox_cls5, 1, 1);
            this.tableLayoutPanel_setting1.Controls.Add(this.checkBox_cls6, 2, 1);
            this.tableLayoutPanel_setting1.Controls.Add(this.ckb_Breast, 0, 2);
            this.tableLayoutPanel_setting1.Controls.Add(this.ckb_Color, 1, 2);
            this.tableLayoutPanel_setting1.Controls.Add(this.ckb_Double, 2, 2);
            this.tableLayoutPanel_setting1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel_setting1.ForeColor = System.Drawing.Color.White;
            this.tableLayoutPanel_setting1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_setting1.Name = "tableLayoutPanel_setting1";
            this.tableLayoutPanel_setting1.RowCount = 3;
            // Three fixed 37-pixel rows sum to the table's 111-pixel height, and each column takes
            // a third of the width, about 170 pixels.
            this.tableLayoutPanel_setting1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel_setting1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel_setting1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel_setting1.Size = new System.Drawing.Size(511, 111);
            this.tableLayoutPanel_setting1.TabIndex = 0;
            // 
            // checkBox_cls1
            // 
            this.checkBox_cls1.AutoSize = true;
            this.checkBox_cls1.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // checkBox_cls1 starts checked, with Checked and CheckState both set to the same
            // state.
            this.checkBox_cls1.Checked = true;
            this.checkBox_cls1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_cls1.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>One quadrant button of the left panel, wired to btn_MouseClick.</summary>
        private void m_mthInitQuadrantButton(Button p_btn, string p_strName, string p_strText, int p_intX, int p_intY, int p_intTabIndex)
        {
            // With FlatStyle Flat and UseVisualStyleBackColor false, the grey BackColor is drawn
            // as set. FlatAppearance.MouseOverBackColor supplies the hover highlight, in the same
            // colour as the divider.
            p_btn.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            p_btn.Cursor = System.Windows.Forms.Cursors.Hand;
            p_btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(133, 215, 228);
            p_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            p_btn.ForeColor = System.Drawing.Color.White;
            p_btn.Location = new System.Drawing.Point(p_intX, p_intY);
            p_btn.Name = p_strName;
            // The size is fixed at 235 by 32 for every quadrant button, and the caller supplies
            // only the top-left corner; together these give the grid its 38-pixel row step.
            p_btn.Size = new System.Drawing.Size(235, 32);
            p_btn.TabIndex = p_intTabIndex;
            p_btn.Text = p_strText;
            p_btn.UseVisualStyleBackColor = false;
            // Every quadrant button shares btn_MouseClick, so any per-button behaviour must come
            // from the sender argument. Because of the +=, a second call on the same button would
            // attach the handler twice and run it twice per click.
            p_btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btn_MouseClick);
        }

        /// <summary>One button of the capture group, with the group's hover handlers.</summary>
        private void m_mthInitCaptureButton(Button p_btn, string p_strName, string p_strText, ImageList p_imgList, string p_strImageKey, int p_intTabIndex)
        {
            p_btn.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            p_btn.Cursor = System.Windows.Forms.Cursors.Hand;
            // Dock Fill lets the table cell decide size and position, so no Location or Size is
            // set here.
            p_btn.Dock = System.Windows.Forms.DockStyle.Fill;
            p_btn.FlatAppearance.BorderSize = 0;
            p_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            p_btn.ForeColor = System.Drawing.Color.White;
            // A null list leaves ImageList and ImageKey untouched and ignores p_strImageKey;
            // otherwise the key must match a name set on that list.
            if (p_imgList != null)
            {
                p_btn.ImageList = p_imgList;
                p_btn.ImageKey = p_strImageKey;
            }
            p_btn.Name = p_strName;
            p_btn.TabIndex = p_intTabIndex;
            p_btn.Text = p_strText;
            // ImageAboveText stacks the image over the caption; buttons without an image show only
            // the caption.
            p_btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            p_btn.UseVisualStyleBackColor = false;
            // Every capture button gets the same two group handlers, and calling this helper twice
            // for one button would hook each of them twice.
            p_btn.MouseEnter += new System.EventHandler(this.m_btnMouseEnter_BtnGroup);
            p_btn.MouseLeave += new System.EventHandler(this.m_btnMouseLeave_BtnGroup);
        }

        /// <summary>One check box of the lesion tab's filter row.</summary>
        private void m_mthInitFilterCheckBox(CheckBox p_chk, string p_strName, string p_strText, int p_intX, int p_intY, bool p_blnChecked, int p_intTabIndex)
        {
            // AutoSize makes each box's width follow its caption, so only its location is given.
            p_chk.AutoSize = true;
            p_chk.Checked = p_blnChecked;
            // CheckState is derived from the same flag as Checked, so the two never disagree. The
            // caller attaches handlers after this returns, so setting the initial state here
            // raises nothing in the form's own handlers.
            p_chk.CheckState = p_blnChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            p_chk.Location = new System.Drawing.Point(p_intX, p_intY);
            p_chk.Name = p_strName;
            p_chk.TabIndex = p_intTabIndex;
            p_chk.Text = p_strText;
            p_chk.UseVisualStyleBackColor = false;
        }
    }
}
