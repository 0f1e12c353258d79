/*
 * Builds the form's analysis-filter grid, its image view panel and its top toolbar. It does this
 * by assigning position, size, colours, fonts, captions and images to controls that already exist,
 * then attaching their events to handlers in the same form class. The method creates none of these
 * controls, so each field must already hold an instance; a null one makes the first assignment to
 * it throw a NullReferenceException. Images come from two sources: the form's own resource set,
 * opened once at the top, and the strongly typed project resources. Toolbar controls sit at
 * absolute coordinates inside one docked panel, and the order in which they are added to that
 * panel decides which one is drawn in front where their bounds overlap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

using jalmeBex.Base.Gui;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Pub.Utility;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        /// <summary>
        /// Sets up layout; all focus and filter boxes start checked, several toolbar controls
        /// hidden.
        /// </summary>
        private void InitializeFiltersAndToolbar()
        {
            // Opens the resources stored under this form's type. Every resources.GetObject call
            // below looks up a key shaped like "controlName.Image" in that set. A key that is
            // absent returns null, and the cast passes null through, so the button simply shows no
            // image. Renaming a control without renaming its resource key therefore drops its icon
            // without any error.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBultrasoundWorkStation_sz));
            // Unlike the other five focus boxes, this one gets no AutoSize, BackColor, Checked,
            // CheckState or Dock assignment here, so those keep whatever values the control had
            // before this method ran. Its position (3,2) is the top-left cell of the grid that the
            // other boxes fill. Columns step by 172 pixels, which is the 166-pixel width plus
            // 3-pixel left and right margins. Rows step by 37, which is the 33-pixel height plus
            // 2-pixel top and bottom margins.
            this.checkBox_cls1.Location = new System.Drawing.Point(3, 2);
            this.checkBox_cls1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBox_cls1.Name = "checkBox_cls1";
            this.checkBox_cls1.Size = new System.Drawing.Size(166, 33);
            // Tab order runs through the grid row by row: 5, 7, 8 on the top row, 9, 10, 11 on the
            // second, and 12, 13, 14 on the filter row. The number in a box's name does not follow
            // its position; checkBox_cls3 sits in the middle of the top row and checkBox_cls2 on
            // its right. Map a name to its cell by Location, not by its suffix.
            this.checkBox_cls1.TabIndex = 5;
            // The six captions name the focus categories: malignant, mass, lymph node, cyst,
            // nodule and hyperplasia, one per box. Each box sends CheckedChanged and MouseEnter to
            // handlers of its own, so changing the category a box stands for means editing its
            // caption and its pair of handlers together.
            this.checkBox_cls1.Text = "关注 恶性";
            this.checkBox_cls1.UseVisualStyleBackColor = false;
            this.checkBox_cls1.CheckedChanged += new System.EventHandler(this.checkBox_cls1_CheckedChanged);
            // Every focus box routes MouseEnter to its own handler rather than to the shared
            // toolbar hover handlers used further down, so hover behaviour on the grid can differ
            // per box.
            this.checkBox_cls1.MouseEnter += new System.EventHandler(this.checkBox_cls1_MouseEnter);
            // 
            // checkBox_cls3
            // 
            this.checkBox_cls3.AutoSize = true;
            // The same dark grey (65,65,65) backs every box in the grid and both device combo
            // boxes in the toolbar. UseVisualStyleBackColor is turned off on each box, so this
            // colour is actually painted instead of the theme's default face.
            this.checkBox_cls3.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // Checked and CheckState express the same value for a two-state box. If a box is ever
            // made three-state, CheckState is the property that can also hold Indeterminate, so
            // keep both in step when editing by hand.
            this.checkBox_cls3.Checked = true;
            this.checkBox_cls3.CheckState = System.Windows.Forms.CheckState.Checked;
            // With Dock set to Fill, the parent's layout sets the final bounds. Changing Location
            // or Size alone may therefore not move or resize a box; the coordinates written here
            // mainly record which grid cell it occupies.
            this.checkBox_cls3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_cls3.Location = new System.Drawing.Point(175, 2);
            this.checkBox_cls3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBox_cls3.Name = "checkBox_cls3";
            this.checkBox_cls3.Size = new System.Drawing.Size(166, 33);
            this.checkBox_cls3.TabIndex = 7;
            this.checkBox_cls3.Text = "关注 肿块";
            this.checkBox_cls3.UseVisualStyleBackColor = false;
            // The handler is attached after Checked has already been set to true. A box starts
            // unchecked, so if the subscription were moved above the Checked assignment, that
            // change would raise CheckedChanged and run the handler once during initialisation.
            this.checkBox_cls3.CheckedChanged += new System.EventHandler(this.checkBox_cls3_CheckedChanged);
            this.checkBox_cls3.MouseEnter += new System.EventHandler(this.checkBox_cls3_MouseEnter);
            // 
            // checkBox_cls2
            // 
            this.checkBox_cls2.AutoSize = true;
            this.checkBox_cls2.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.checkBox_cls2.Checked = true;
            this.checkBox_cls2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_cls2.Dock = System.Windows.Forms.DockStyle.Fill;
            // Third column of the top row: 3 + 172 + 172 = 347. The tab index of 8 follows
            // checkBox_cls3's 7, so the keyboard still moves left to right along the row.
            this.checkBox_cls2.Location = new System.Drawing.Point(347, 2);
            this.checkBox_cls2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBox_cls2.Name = "checkBox_cls2";
            this.checkBox_cls2.Size = new System.Drawing.Size(166, 33);
            this.checkBox_cls2.TabIndex = 8;
            this.checkBox_cls2.Text = "关注 淋巴结";
            this.checkBox_cls2.UseVisualStyleBackColor = false;
            this.checkBox_cls2.CheckedChanged += new System.EventHandler(this.checkBox_cls2_CheckedChanged);
            this.checkBox_cls2.MouseEnter += new System.EventHandler(this.checkBox_cls2_MouseEnter);
            // 
            // checkBox_cls5
            // 
            this.checkBox_cls5.AutoSize = true;
            this.checkBox_cls5.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.checkBox_cls5.Checked = true;
            this.checkBox_cls5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_cls5.Dock = System.Windows.Forms.DockStyle.Fill;
            // Middle cell of the second row. Its y value of 39 is the first row's 2 plus the
            // 37-pixel row pitch.
            this.checkBox_cls5.Location = new System.Drawing.Point(175, 39);
            this.checkBox_cls5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBox_cls5.Name = "checkBox_cls5";
            this.checkBox_cls5.Size = new System.Drawing.Size(166, 33);
            this.checkBox_cls5.TabIndex = 10;
            this.checkBox_cls5.Text = "关注 结节";
            this.checkBox_cls5.UseVisualStyleBackColor = false;
            this.checkBox_cls5.CheckedChanged += new System.EventHandler(this.checkBox_cls5_CheckedChanged);
            this.checkBox_cls5.MouseEnter += new System.EventHandler(this.checkBox_cls5_MouseEnter);
            // 
            // checkBox_cls6
            // 
            this.checkBox_cls6.AutoSize = true;
            this.checkBox_cls6.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.checkBox_cls6.Checked = true;
            this.checkBox_cls6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_cls6.Dock = System.Windows.Forms.DockStyle.Fill;
            // Right-hand cell of the second row, at x 347 and y 39. It holds the highest focus tab
            // index, 11, so tabbing leaves the focus boxes here before reaching the filter row.
            this.checkBox_cls6.Location = new System.Drawing.Point(347, 39);
            this.checkBox_cls6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBox_cls6.Name = "checkBox_cls6";
            this.checkBox_cls6.Size = new System.Drawing.Size(166, 33);
            this.checkBox_cls6.TabIndex = 11;
            this.checkBox_cls6.Text = "关注 增生";
            this.checkBox_cls6.UseVisualStyleBackColor = false;
            this.checkBox_cls6.CheckedChanged += new System.EventHandler(this.checkBox_cls6_CheckedChanged);
            this.checkBox_cls6.MouseEnter += new System.EventHandler(this.checkBox_cls6_MouseEnter);
            // 
            // checkBox_cls4
            // 
            this.checkBox_cls4.AutoSize = true;
            this.checkBox_cls4.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.checkBox_cls4.Checked = true;
            this.checkBox_cls4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_cls4.Dock = System.Windows.Forms.DockStyle.Fill;
            // Although it is declared last among the focus boxes, this box occupies the first cell
            // of the second row. TabIndex 9 keeps it first in tab order along that row.
            this.checkBox_cls4.Location = new System.Drawing.Point(3, 39);
            this.checkBox_cls4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBox_cls4.Name = "checkBox_cls4";
            this.checkBox_cls4.Size = new System.Drawing.Size(166, 33);
            this.checkBox_cls4.TabIndex = 9;
            this.checkBox_cls4.Text = "关注 囊肿";
            this.checkBox_cls4.UseVisualStyleBackColor = false;
            this.checkBox_cls4.CheckedChanged += new System.EventHandler(this.checkBox_cls4_CheckedChanged);
            this.checkBox_cls4.MouseEnter += new System.EventHandler(this.checkBox_cls4_MouseEnter);
            // 
            // ckb_Breast
            // 
            this.ckb_Breast.AutoSize = true;
            // The three filter boxes form the third row at y = 76 (2 + 37 + 37). Besides that,
            // they differ from the focus boxes by setting an explicit white ForeColor.
            this.ckb_Breast.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ckb_Breast.Checked = true;
            this.ckb_Breast.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb_Breast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckb_Breast.ForeColor = System.Drawing.Color.White;
            this.ckb_Breast.Location = new System.Drawing.Point(3, 76);
            this.ckb_Breast.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ckb_Breast.Name = "ckb_Breast";
            this.ckb_Breast.Size = new System.Drawing.Size(166, 33);
            this.ckb_Breast.TabIndex = 12;
            // The filter captions read as: filter out non-breast images, filter power-mode images,
            // and filter double images.
            this.ckb_Breast.Text = "过滤非乳腺图";
            // No event handler is attached to any of the three filter boxes, so toggling one does
            // nothing on its own. Their effect can only come from code that reads Checked at the
            // moment it runs.
            this.ckb_Breast.UseVisualStyleBackColor = false;
            // 
            // ckb_Color
            // 
            this.ckb_Color.AutoSize = true;
            this.ckb_Color.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ckb_Color.Checked = true;
            this.ckb_Color.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb_Color.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckb_Color.ForeColor = System.Drawing.Color.White;
            this.ckb_Color.Location = new System.Drawing.Point(175, 76);
            this.ckb_Color.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ckb_Color.Name = "ckb_Color";
            this.ckb_Color.Size = new System.Drawing.Size(166, 33);
            this.ckb_Color.TabIndex = 13;
            this.ckb_Color.Text = "过滤能量图";
            this.ckb_Color.UseVisualStyleBackColor = false;
            // 
            // ckb_Double
            // 
            this.ckb_Double.AutoSize = true;
            this.ckb_Double.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ckb_Double.Checked = true;
            this.ckb_Double.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb_Double.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckb_Double.ForeColor = System.Drawing.Color.White;
            this.ckb_Double.Location = new System.Drawing.Point(347, 76);
            this.ckb_Double.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ckb_Double.Name = "ckb_Double";
            this.ckb_Double.Size = new System.Drawing.Size(166, 33);
            this.ckb_Double.TabIndex = 14;
            this.ckb_Double.Text = "过滤双图";
            this.ckb_Double.UseVisualStyleBackColor = false;
            // 
            // m_pnlImgView
            // 
            this.m_pnlImgView.BackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.m_pnlImgView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_pnlImgView.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlImgView.Location = new System.Drawing.Point(3, 2);
            this.m_pnlImgView.Margin = new System.Windows.Forms.Padding(4);
            this.m_pnlImgView.Name = "m_pnlImgView";
            this.m_pnlImgView.Size = new System.Drawing.Size(519, 380);
            this.m_pnlImgView.TabIndex = 71;
            // All drawing on this panel goes through m_pnlImgView_Paint, which runs whenever the
            // panel is invalidated or uncovered. Anything drawn on it outside that handler is
            // erased by the next repaint.
            this.m_pnlImgView.Paint += new System.Windows.Forms.PaintEventHandler(this.m_pnlImgView_Paint);
            // 
            // m_pnlTool
            // 
            this.m_pnlTool.BackColor = System.Drawing.Color.FromArgb(25, 25, 25);
            // The order of these Add calls sets stacking: a control added earlier is drawn in
            // front of one added later. For example, m_btnFind is added before m_cmdSet, so it
            // covers m_cmdSet where they overlap between x = 915 and 964. Likewise, btn_Freeze
            // covers btn_SaveIntervalInfo and m_btnExcel covers m_btnSpitPrintPre. The lower
            // control in each of those pairs is hidden, so the visible result only changes if one
            // of them is shown.
            this.m_pnlTool.Controls.Add(this.m_linkSetPath);
            this.m_pnlTool.Controls.Add(this.m_btnTrackRecord);
            this.m_pnlTool.Controls.Add(this.m_btnExit);
            this.m_pnlTool.Controls.Add(this.m_btnExcel);
            this.m_pnlTool.Controls.Add(this.m_btnReUse);
            this.m_pnlTool.Controls.Add(this.m_btnFind);
            this.m_pnlTool.Controls.Add(this.m_cmdSet);
            this.m_pnlTool.Controls.Add(this.btn_Freeze);
            this.m_pnlTool.Controls.Add(this.btn_SaveIntervalInfo);
            this.m_pnlTool.Controls.Add(this.m_cboAnalysisInterval);
            this.m_pnlTool.Controls.Add(this.m_cboImageRegion);
            this.m_pnlTool.Controls.Add(this.label44);
            this.m_pnlTool.Controls.Add(this.label39);
            this.m_pnlTool.Controls.Add(this.m_cboPlayInterval);
            // btn_ScreeningPrint is added before btn_Ex and m_btnPreview, so it is drawn over
            // both. btn_Ex spans x 415 to 575 and this button starts at 568, a 7-pixel overlap.
            // This button ends at 730, one pixel past m_btnPreview's left edge at 729.
            this.m_pnlTool.Controls.Add(this.btn_ScreeningPrint);
            this.m_pnlTool.Controls.Add(this.btn_Ex);
            this.m_pnlTool.Controls.Add(this.m_btnAudit);
            this.m_pnlTool.Controls.Add(this.m_cboBSModel);
            this.m_pnlTool.Controls.Add(this.radioButton2);
            this.m_pnlTool.Controls.Add(this.radioButton1);
            this.m_pnlTool.Controls.Add(this.m_btnPrint);
            this.m_pnlTool.Controls.Add(this.m_btnPreview);
            this.m_pnlTool.Controls.Add(this.m_btnCommit);
            this.m_pnlTool.Controls.Add(this.m_btnSave);
            this.m_pnlTool.Controls.Add(this.m_btnDel);
            this.m_pnlTool.Controls.Add(this.m_btnNew);
            this.m_pnlTool.Controls.Add(this.m_cmdApplyForm);
            this.m_pnlTool.Controls.Add(this.m_btnSpitPrintPre);
            this.m_pnlTool.Controls.Add(this.m_btnSpitPrint);
            // Docked to the top at a height of 56 with 4 pixels of padding. The 40-pixel buttons
            // sit at y = 8, so they end at 48, inside the 52-pixel limit left by the bottom
            // padding. Children are placed at fixed x positions up to about 1846, so a narrower
            // window clips the right-hand controls instead of wrapping them.
            this.m_pnlTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlTool.ForeColor = System.Drawing.Color.White;
            this.m_pnlTool.Location = new System.Drawing.Point(0, 0);
            this.m_pnlTool.Margin = new System.Windows.Forms.Padding(4);
            this.m_pnlTool.Name = "m_pnlTool";
            this.m_pnlTool.Padding = new System.Windows.Forms.Padding(4);
            this.m_pnlTool.Size = new System.Drawing.Size(1845, 56);
            this.m_pnlTool.TabIndex = 0;
            // 
            // m_linkSetPath
            // 
            this.m_linkSetPath.AutoSize = true;
            // The trailing byte 134 is the GDI character-set argument of the Font constructor. It
            // is repeated on every font in this method that passes one, so copy it along with the
            // face name when adding a control.
            this.m_linkSetPath.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_linkSetPath.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.setPath;
            this.m_linkSetPath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_linkSetPath.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkSetPath.LinkColor = System.Drawing.Color.Transparent;
            this.m_linkSetPath.Location = new System.Drawing.Point(1637, 18);
            this.m_linkSetPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_linkSetPath.Name = "m_linkSetPath";
            this.m_linkSetPath.Size = new System.Drawing.Size(93, 20);
            this.m_linkSetPath.TabIndex = 15;
            this.m_linkSetPath.TabStop = true;
            // The leading spaces push the caption to the right. That leaves room for the image,
            // which is aligned MiddleLeft while TextAlign is MiddleRight, and AutoSize measures
            // the padded text when it computes the 93-pixel width.
            this.m_linkSetPath.Text = "      设置路径";
            this.m_linkSetPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // The link starts hidden, so m_linkSetPath_LinkClicked can only run after other code
            // sets Visible to true.
            this.m_linkSetPath.Visible = false;
            this.m_linkSetPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkSetPath_LinkClicked);
            // 
            // m_btnTrackRecord
            // 
            this.m_btnTrackRecord.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnTrackRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            // The teal border shows because BorderSize stays at its default of one pixel here.
            // Most other toolbar buttons set BorderSize to 0, which hides whatever BorderColor
            // they carry. The two report-print buttons follow this button's pattern and so also
            // show a coloured outline.
            this.m_btnTrackRecord.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.m_btnTrackRecord.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_btnTrackRecord.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnTrackRecord.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnTrackRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnTrackRecord.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.m_btnTrackRecord.ForeColor = System.Drawing.Color.White;
            // The image comes from a strongly typed project resource. Unlike the GetObject
            // lookups, a missing entry here fails the build, because the property would not exist.
            this.m_btnTrackRecord.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.tracking;
            this.m_btnTrackRecord.Location = new System.Drawing.Point(1217, 8);
            this.m_btnTrackRecord.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnTrackRecord.Name = "m_btnTrackRecord";
            this.m_btnTrackRecord.Size = new System.Drawing.Size(120, 40);
            this.m_btnTrackRecord.TabIndex = 13;
            this.m_btnTrackRecord.Text = "轨迹跟踪";
            this.m_btnTrackRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnTrackRecord.UseVisualStyleBackColor = false;
            // The button is placed at x 1217, right after the exit button, but starts hidden. Its
            // Click and hover handlers stay inert until other code shows it.
            this.m_btnTrackRecord.Visible = false;
            this.m_btnTrackRecord.Click += new System.EventHandler(this.m_btnTrackRecord_Click);
            // Every flat toolbar button shares m_btnToolBtnMouseEnter and m_btnToolBtnMouseLeave,
            // so those handlers receive whichever button raised the event as sender.
            // m_btnSpitPrintPre alone uses the m_btnMouseEnter and m_btnMouseLeave pair, and
            // btn_Freeze has no hover handlers at all.
            this.m_btnTrackRecord.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnTrackRecord.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnExit
            // 
            this.m_btnExit.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnExit.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnExit.FlatAppearance.BorderSize = 0;
            this.m_btnExit.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            // The hover and pressed fills are near white or white, while ForeColor is white. Any
            // change to these fills should be checked against the white caption and against what
            // the shared hover handlers do to the button.
            this.m_btnExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnExit.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnExit.ForeColor = System.Drawing.Color.White;
            // The lookup key must match the control name followed by ".Image". As noted at the
            // resource manager above, a missed key leaves the button without an icon rather than
            // raising an error.
            this.m_btnExit.Image = ((System.Drawing.Image)(resources.GetObject("m_btnExit.Image")));
            // The exit button spans x 1134 to 1214. The two hidden radio buttons at x 1144 lie
            // inside that span, so showing them would place them over this button.
            this.m_btnExit.Location = new System.Drawing.Point(1134, 8);
            this.m_btnExit.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnExit.Name = "m_btnExit";
            this.m_btnExit.Size = new System.Drawing.Size(80, 40);
            this.m_btnExit.TabIndex = 10;
            this.m_btnExit.Text = "退出";
            this.m_btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnExit.UseVisualStyleBackColor = false;
            this.m_btnExit.Click += new System.EventHandler(this.m_btnExit_Click);
            this.m_btnExit.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnExit.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnExcel
            // 
            this.m_btnExcel.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnExcel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnExcel.FlatAppearance.BorderSize = 0;
            this.m_btnExcel.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnExcel.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnExcel.ForeColor = System.Drawing.Color.White;
            this.m_btnExcel.Image = ((System.Drawing.Image)(resources.GetObject("m_btnExcel.Image")));
            // The list button spans x 968 to 1048. Hidden m_btnSpitPrintPre at x 1000 overlaps its
            // right half and is drawn behind it.
            this.m_btnExcel.Location = new System.Drawing.Point(968, 8);
            this.m_btnExcel.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnExcel.Name = "m_btnExcel";
            this.m_btnExcel.Size = new System.Drawing.Size(80, 40);
            this.m_btnExcel.TabIndex = 9;
            // The caption starts with a space, which widens the gap after the image because the
            // image is placed before the text.
            this.m_btnExcel.Text = " 名单";
            this.m_btnExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnExcel.UseVisualStyleBackColor = false;
            this.m_btnExcel.Click += new System.EventHandler(this.m_btnExcel_Click);
            this.m_btnExcel.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnExcel.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnReUse
            // 
            this.m_btnReUse.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnReUse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnReUse.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnReUse.FlatAppearance.BorderSize = 0;
            this.m_btnReUse.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnReUse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnReUse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnReUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnReUse.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnReUse.ForeColor = System.Drawing.Color.White;
            this.m_btnReUse.Image = ((System.Drawing.Image)(resources.GetObject("m_btnReUse.Image")));
            this.m_btnReUse.Location = new System.Drawing.Point(1053, 8);
            this.m_btnReUse.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnReUse.Name = "m_btnReUse";
            this.m_btnReUse.Size = new System.Drawing.Size(80, 40);
            // This button shares TabIndex 9 with m_btnExcel and m_cmdApplyForm. With equal
            // indices, the tab order among them is decided by their order in the parent's control
            // collection rather than by these numbers.
            this.m_btnReUse.TabIndex = 9;
            this.m_btnReUse.Text = "复用";
            this.m_btnReUse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnReUse.UseVisualStyleBackColor = false;
            this.m_btnReUse.Click += new System.EventHandler(this.m_btnReUse_Click);
            this.m_btnReUse.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnReUse.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnFind
            // 
            this.m_btnFind.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnFind.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnFind.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnFind.FlatAppearance.BorderSize = 0;
            this.m_btnFind.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnFind.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnFind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnFind.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnFind.ForeColor = System.Drawing.Color.White;
            this.m_btnFind.Image = ((System.Drawing.Image)(resources.GetObject("m_btnFind.Image")));
            this.m_btnFind.Location = new System.Drawing.Point(884, 8);
            this.m_btnFind.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnFind.Name = "m_btnFind";
            this.m_btnFind.Size = new System.Drawing.Size(80, 40);
            this.m_btnFind.TabIndex = 7;
            this.m_btnFind.Text = "查找";
            this.m_btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnFind.UseVisualStyleBackColor = false;
            this.m_btnFind.Click += new System.EventHandler(this.m_btnFind_Click);
            this.m_btnFind.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnFind.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_cmdSet
            // 
            this.m_cmdSet.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_cmdSet.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_cmdSet.FlatAppearance.BorderSize = 0;
            this.m_cmdSet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_cmdSet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_cmdSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cmdSet.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cmdSet.ForeColor = System.Drawing.Color.White;
            this.m_cmdSet.Image = ((System.Drawing.Image)(resources.GetObject("m_cmdSet.Image")));
            // Positioned over part of m_btnFind and hidden below. Its Click and hover handlers are
            // wired, but they only take effect once it is made visible, and even then m_btnFind
            // stays in front where the two overlap.
            this.m_cmdSet.Location = new System.Drawing.Point(915, 8);
            this.m_cmdSet.Margin = new System.Windows.Forms.Padding(4);
            this.m_cmdSet.Name = "m_cmdSet";
            this.m_cmdSet.Size = new System.Drawing.Size(80, 40);
            this.m_cmdSet.TabIndex = 8;
            this.m_cmdSet.Text = "设置";
            this.m_cmdSet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_cmdSet.UseVisualStyleBackColor = false;
            this.m_cmdSet.Visible = false;
            this.m_cmdSet.Click += new System.EventHandler(this.m_cmdSet_Click);
            this.m_cmdSet.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_cmdSet.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // btn_Freeze
            // 
            this.btn_Freeze.Cursor = System.Windows.Forms.Cursors.Hand;
            // Unlike the flat dark toolbar buttons, this one keeps the standard visual style, uses
            // a smaller 8-point font and red text, and wires only Click.
            this.btn_Freeze.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Freeze.ForeColor = System.Drawing.Color.Red;
            // Its bounds, x 1729 to 1804, overlap the hidden btn_SaveIntervalInfo, label39 and
            // m_cboPlayInterval. This is the only visible control in that stretch of the toolbar.
            this.btn_Freeze.Location = new System.Drawing.Point(1729, 12);
            this.btn_Freeze.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_Freeze.Name = "btn_Freeze";
            this.btn_Freeze.Size = new System.Drawing.Size(75, 30);
            this.btn_Freeze.TabIndex = 28;
            this.btn_Freeze.Text = "冻结探头";
            this.btn_Freeze.UseVisualStyleBackColor = true;
            this.btn_Freeze.Click += new System.EventHandler(this.btn_Freeze_Click);
            // 
            // btn_SaveIntervalInfo
            // 
            this.btn_SaveIntervalInfo.BackColor = System.Drawing.Color.White;
            this.btn_SaveIntervalInfo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_SaveIntervalInfo.FlatAppearance.BorderSize = 0;
            this.btn_SaveIntervalInfo.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.btn_SaveIntervalInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btn_SaveIntervalInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.btn_SaveIntervalInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_SaveIntervalInfo.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_SaveIntervalInfo.ForeColor = System.Drawing.Color.Black;
            this.btn_SaveIntervalInfo.Image = ((System.Drawing.Image)(resources.GetObject("btn_SaveIntervalInfo.Image")));
            this.btn_SaveIntervalInfo.Location = new System.Drawing.Point(1727, 9);
            this.btn_SaveIntervalInfo.Margin = new System.Windows.Forms.Padding(4);
            this.btn_SaveIntervalInfo.Name = "btn_SaveIntervalInfo";
            this.btn_SaveIntervalInfo.Size = new System.Drawing.Size(75, 40);
            this.btn_SaveIntervalInfo.TabIndex = 18;
            this.btn_SaveIntervalInfo.Text = "应用";
            this.btn_SaveIntervalInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_SaveIntervalInfo.UseVisualStyleBackColor = false;
            // No Click handler is attached to this button in this method, and it starts hidden, so
            // pressing it does nothing unless other code both shows it and subscribes a handler.
            this.btn_SaveIntervalInfo.Visible = false;
            // 
            // m_cboAnalysisInterval
            // 
            this.m_cboAnalysisInterval.BackColor = System.Drawing.Color.White;
            // DropDownList limits the choice to the listed strings, so no free text reaches the
            // code that reads the selection. Nothing is selected here, so SelectedIndex starts at
            // -1 and SelectedItem at null until code or the user picks a value.
            this.m_cboAnalysisInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboAnalysisInterval.FormattingEnabled = true;
            // The items are strings, read as milliseconds according to the hidden interval
            // captions. A consumer has to parse them; selecting "300" gives the text "300", which
            // means 300 ms.
            this.m_cboAnalysisInterval.Items.AddRange(new object[] {
            "1",
            "5",
            "30",
            "100",
            "300",
            "500",
            "1000",
            "5000"});
            this.m_cboAnalysisInterval.Location = new System.Drawing.Point(1683, 12);
            this.m_cboAnalysisInterval.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboAnalysisInterval.Name = "m_cboAnalysisInterval";
            this.m_cboAnalysisInterval.Size = new System.Drawing.Size(45, 31);
            this.m_cboAnalysisInterval.TabIndex = 17;
            this.m_cboAnalysisInterval.Visible = false;
            // 
            // m_cboImageRegion
            // 
            this.m_cboImageRegion.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboImageRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboImageRegion.DropDownWidth = 160;
            this.m_cboImageRegion.ForeColor = System.Drawing.SystemColors.Highlight;
            this.m_cboImageRegion.FormattingEnabled = true;
            // The only item is a prompt asking the user to select a B-mode ultrasound device. Any
            // real entries must be added by other code. Because nothing is selected here,
            // SelectedIndexChanged does not fire during setup.
            this.m_cboImageRegion.Items.AddRange(new object[] {
            "请选择B超设备"});
            this.m_cboImageRegion.Location = new System.Drawing.Point(1487, 12);
            this.m_cboImageRegion.Margin = new System.Windows.Forms.Padding(0);
            this.m_cboImageRegion.Name = "m_cboImageRegion";
            this.m_cboImageRegion.Size = new System.Drawing.Size(150, 31);
            this.m_cboImageRegion.TabIndex = 26;
            this.m_cboImageRegion.SelectedIndexChanged += new System.EventHandler(this.m_cboImageRegion_SelectedIndexChanged);
            // MouseEnter goes to a handler of its own rather than to the shared toolbar hover
            // pair, matching the per-control MouseEnter wiring used on the focus boxes.
            this.m_cboImageRegion.MouseEnter += new System.EventHandler(this.m_cboImageRegion_MouseEnter);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(1611, 16);
            this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(83, 24);
            this.label44.TabIndex = 25;
            this.label44.Text = "间隔(ms)";
            // Both interval captions start hidden along with their combo boxes. Each caption is
            // positioned next to its list, so show the two together to keep them aligned.
            this.label44.Visible = false;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(1680, 15);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(119, 24);
            this.label39.TabIndex = 24;
            this.label39.Text = "播放间隔(ms)";
            this.label39.Visible = false;
            // 
            // m_cboPlayInterval
            // 
            this.m_cboPlayInterval.BackColor = System.Drawing.Color.White;
            this.m_cboPlayInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboPlayInterval.FormattingEnabled = true;
            // These are the same choices as m_cboAnalysisInterval minus "300", so an index in one
            // list does not name the same value in the other. Index 4 is "300" there but "500"
            // here.
            this.m_cboPlayInterval.Items.AddRange(new object[] {
            "1",
            "5",
            "30",
            "100",
            "500",
            "1000",
            "5000"});
            this.m_cboPlayInterval.Location = new System.Drawing.Point(1781, 12);
            this.m_cboPlayInterval.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboPlayInterval.Name = "m_cboPlayInterval";
            this.m_cboPlayInterval.Size = new System.Drawing.Size(65, 31);
            this.m_cboPlayInterval.TabIndex = 21;
            // The list spans x 1781 to 1846, one pixel past the panel's 1845 width, and starts
            // hidden.
            this.m_cboPlayInterval.Visible = false;
            // 
            // btn_ScreeningPrint
            // 
            this.btn_ScreeningPrint.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.btn_ScreeningPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ScreeningPrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_ScreeningPrint.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.btn_ScreeningPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btn_ScreeningPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.btn_ScreeningPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ScreeningPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_ScreeningPrint.ForeColor = System.Drawing.Color.White;
            this.btn_ScreeningPrint.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.prtG;
            this.btn_ScreeningPrint.Location = new System.Drawing.Point(568, 8);
            this.btn_ScreeningPrint.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ScreeningPrint.Name = "btn_ScreeningPrint";
            this.btn_ScreeningPrint.Size = new System.Drawing.Size(162, 40);
            this.btn_ScreeningPrint.TabIndex = 16;
            // The caption reads "print government screening report". The 162-pixel width is about
            // twice the standard 80 to fit the longer caption.
            this.btn_ScreeningPrint.Text = "打印政府筛查报告";
            this.btn_ScreeningPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_ScreeningPrint.UseVisualStyleBackColor = false;
            this.btn_ScreeningPrint.Click += new System.EventHandler(this.btn_ScreeningPrint_Click);
            this.btn_ScreeningPrint.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.btn_ScreeningPrint.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // btn_Ex
            // 
            this.btn_Ex.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.btn_Ex.Cursor = System.Windows.Forms.Cursors.Hand;
            // The pink outline distinguishes this report button from the teal-outlined one. Both
            // keep the default one-pixel border, which is why their BorderColor is visible.
            this.btn_Ex.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 103, 154);
            this.btn_Ex.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.btn_Ex.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btn_Ex.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.btn_Ex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Ex.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ex.ForeColor = System.Drawing.Color.White;
            this.btn_Ex.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.prtAI;
            this.btn_Ex.Location = new System.Drawing.Point(415, 8);
            this.btn_Ex.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Ex.Name = "btn_Ex";
            this.btn_Ex.Size = new System.Drawing.Size(160, 40);
            // This button shares TabIndex 16 with btn_ScreeningPrint, so their relative tab order
            // comes from the control collection order, not from these numbers.
            this.btn_Ex.TabIndex = 16;
            // The caption reads "print AI preliminary screening report".
            this.btn_Ex.Text = "打印AI初筛报告";
            this.btn_Ex.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_Ex.UseVisualStyleBackColor = false;
            this.btn_Ex.Click += new System.EventHandler(this.btn_Ex_Click);
            this.btn_Ex.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.btn_Ex.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnAudit
            // 
            this.m_btnAudit.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnAudit.Cursor = System.Windows.Forms.Cursors.Hand;
            // The button starts disabled, so m_btnAudit_Click cannot run and hover events are not
            // raised until other code sets Enabled to true.
            this.m_btnAudit.Enabled = false;
            this.m_btnAudit.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnAudit.FlatAppearance.BorderSize = 0;
            this.m_btnAudit.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnAudit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnAudit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnAudit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnAudit.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnAudit.ForeColor = System.Drawing.Color.White;
            this.m_btnAudit.Image = ((System.Drawing.Image)(resources.GetObject("m_btnAudit.Image")));
            this.m_btnAudit.Location = new System.Drawing.Point(331, 8);
            this.m_btnAudit.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnAudit.Name = "m_btnAudit";
            this.m_btnAudit.Size = new System.Drawing.Size(80, 40);
            this.m_btnAudit.TabIndex = 4;
            this.m_btnAudit.Text = "审核";
            this.m_btnAudit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnAudit.UseVisualStyleBackColor = false;
            this.m_btnAudit.Click += new System.EventHandler(this.m_btnAudit_Click);
            this.m_btnAudit.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnAudit.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_cboBSModel
            // 
            this.m_cboBSModel.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboBSModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboBSModel.DropDownWidth = 150;
            this.m_cboBSModel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.m_cboBSModel.FormattingEnabled = true;
            // The items are listed in a fixed order, indices 0 to 3: capture card, dedicated
            // handheld probe, general handheld probe, USB convex probe. Any handling that works by
            // index depends on this order, and inserting an item shifts every index after it.
            this.m_cboBSModel.Items.AddRange(new object[] {
            "Capture Card",
            "手持探头[专用]",
            "手持探头[通用]",
            "USB Convex Probe"});
            this.m_cboBSModel.Location = new System.Drawing.Point(1331, 12);
            this.m_cboBSModel.Margin = new System.Windows.Forms.Padding(0);
            this.m_cboBSModel.Name = "m_cboBSModel";
            this.m_cboBSModel.Size = new System.Drawing.Size(150, 31);
            this.m_cboBSModel.TabIndex = 14;
            this.m_cboBSModel.SelectedIndexChanged += new System.EventHandler(this.m_cboBSModel_SelectedIndexChanged);
            // Click fires when the box is clicked, before a new choice is made.
            // SelectedIndexChanged fires afterwards, and also when code changes the index. Work
            // placed in Click therefore sees the old selection.
            this.m_cboBSModel.Click += new System.EventHandler(this.m_cboBSModel_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton2.Location = new System.Drawing.Point(1144, 29);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(60, 24);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.Text = "追加";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            // The overwrite option starts checked and the append option unchecked, so code reading
            // these buttons sees overwrite unless the state is changed elsewhere.
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton1.Location = new System.Drawing.Point(1144, 2);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(60, 24);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "覆盖";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // m_btnPreview
            // 
            this.m_btnPreview.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnPreview.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnPreview.FlatAppearance.BorderSize = 0;
            this.m_btnPreview.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnPreview.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnPreview.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnPreview.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnPreview.ForeColor = System.Drawing.Color.White;
            this.m_btnPreview.Image = ((System.Drawing.Image)(resources.GetObject("m_btnPreview.Image")));
            // The preview button follows the print buttons at x 729. Its right edge at 809 leaves
            // a gap of about 75 pixels before m_btnFind at 884.
            this.m_btnPreview.Location = new System.Drawing.Point(729, 8);
            this.m_btnPreview.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnPreview.Name = "m_btnPreview";
            this.m_btnPreview.Size = new System.Drawing.Size(80, 40);
            this.m_btnPreview.TabIndex = 5;
            this.m_btnPreview.Text = "预览";
            this.m_btnPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnPreview.UseVisualStyleBackColor = false;
            this.m_btnPreview.Click += new System.EventHandler(this.m_btnPreview_Click);
            this.m_btnPreview.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnPreview.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnCommit
            // 
            this.m_btnCommit.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnCommit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnCommit.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnCommit.FlatAppearance.BorderSize = 0;
            this.m_btnCommit.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnCommit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnCommit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnCommit.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnCommit.ForeColor = System.Drawing.Color.White;
            this.m_btnCommit.Image = ((System.Drawing.Image)(resources.GetObject("m_btnCommit.Image")));
            this.m_btnCommit.Location = new System.Drawing.Point(250, 8);
            this.m_btnCommit.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnCommit.Name = "m_btnCommit";
            this.m_btnCommit.Size = new System.Drawing.Size(80, 40);
            this.m_btnCommit.TabIndex = 3;
            this.m_btnCommit.Text = "提交";
            this.m_btnCommit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnCommit.UseVisualStyleBackColor = false;
            this.m_btnCommit.Click += new System.EventHandler(this.m_btnCommit_Click);
            this.m_btnCommit.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnCommit.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnSave
            // 
            this.m_btnSave.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnSave.FlatAppearance.BorderSize = 0;
            this.m_btnSave.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSave.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnSave.ForeColor = System.Drawing.Color.White;
            this.m_btnSave.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSave.Image")));
            this.m_btnSave.Location = new System.Drawing.Point(169, 8);
            this.m_btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(80, 40);
            this.m_btnSave.TabIndex = 2;
            this.m_btnSave.Text = "保存";
            this.m_btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnSave.UseVisualStyleBackColor = false;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            this.m_btnSave.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnSave.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnDel
            // 
            this.m_btnDel.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnDel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnDel.FlatAppearance.BorderSize = 0;
            this.m_btnDel.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnDel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnDel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnDel.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnDel.ForeColor = System.Drawing.Color.White;
            this.m_btnDel.Image = ((System.Drawing.Image)(resources.GetObject("m_btnDel.Image")));
            this.m_btnDel.Location = new System.Drawing.Point(87, 8);
            this.m_btnDel.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnDel.Name = "m_btnDel";
            this.m_btnDel.Size = new System.Drawing.Size(80, 40);
            this.m_btnDel.TabIndex = 1;
            this.m_btnDel.Text = "删除";
            this.m_btnDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnDel.UseVisualStyleBackColor = false;
            this.m_btnDel.Click += new System.EventHandler(this.m_btnDel_Click);
            this.m_btnDel.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnDel.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnNew
            // 
            this.m_btnNew.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnNew.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnNew.FlatAppearance.BorderSize = 0;
            this.m_btnNew.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnNew.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_btnNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnNew.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnNew.ForeColor = System.Drawing.Color.White;
            this.m_btnNew.Image = ((System.Drawing.Image)(resources.GetObject("m_btnNew.Image")));
            // The left group packs 80-pixel buttons at x 5, 87, 169, 250 and 331, one to two
            // pixels apart. For example, 87 + 80 = 167 leaves a two-pixel gap before 169. A wider
            // button here means shifting every later button by the same amount.
            this.m_btnNew.Location = new System.Drawing.Point(5, 8);
            this.m_btnNew.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnNew.Name = "m_btnNew";
            this.m_btnNew.Size = new System.Drawing.Size(80, 40);
            this.m_btnNew.TabIndex = 0;
            this.m_btnNew.Text = "新建";
            this.m_btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnNew.UseVisualStyleBackColor = false;
            this.m_btnNew.Click += new System.EventHandler(this.m_btnNew_Click);
            this.m_btnNew.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_btnNew.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_cmdApplyForm
            // 
            this.m_cmdApplyForm.BackColor = System.Drawing.Color.White;
            this.m_cmdApplyForm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_cmdApplyForm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdApplyForm.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_cmdApplyForm.FlatAppearance.BorderSize = 0;
            this.m_cmdApplyForm.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_cmdApplyForm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_cmdApplyForm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            this.m_cmdApplyForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cmdApplyForm.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cmdApplyForm.Image = ((System.Drawing.Image)(resources.GetObject("m_cmdApplyForm.Image")));
            this.m_cmdApplyForm.Location = new System.Drawing.Point(901, 8);
            this.m_cmdApplyForm.Margin = new System.Windows.Forms.Padding(4);
            this.m_cmdApplyForm.Name = "m_cmdApplyForm";
            this.m_cmdApplyForm.Size = new System.Drawing.Size(104, 40);
            this.m_cmdApplyForm.TabIndex = 9;
            this.m_cmdApplyForm.Text = "申请单";
            this.m_cmdApplyForm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_cmdApplyForm.UseVisualStyleBackColor = true;
            this.m_cmdApplyForm.Visible = false;
            this.m_cmdApplyForm.Click += new System.EventHandler(this.m_cmdApplyForm_Click);
            this.m_cmdApplyForm.MouseEnter += new System.EventHandler(this.m_btnToolBtnMouseEnter);
            this.m_cmdApplyForm.MouseLeave += new System.EventHandler(this.m_btnToolBtnMouseLeave);
            // 
            // m_btnSpitPrintPre
            // 
            this.m_btnSpitPrintPre.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.m_btnSpitPrintPre.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_btnSpitPrintPre.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_btnSpitPrintPre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSpitPrintPre.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnSpitPrintPre.ForeColor = System.Drawing.Color.White;
            // This is the only toolbar control placed at y 0, and at 52 pixels it is taller than
            // the 40-pixel buttons. It overlaps m_btnExcel and stays behind it in the stacking
            // order.
            this.m_btnSpitPrintPre.Location = new System.Drawing.Point(1000, 0);
            this.m_btnSpitPrintPre.Margin = new System.Windows.Forms.Padding(4);
            // Equal minimum, maximum and current sizes lock the button at 56 by 52, so neither
            // AutoSize nor a layout pass can resize it. The two-word caption has to fit within
            // that box.
            this.m_btnSpitPrintPre.MaximumSize = new System.Drawing.Size(56, 52);
            this.m_btnSpitPrintPre.MinimumSize = new System.Drawing.Size(56, 52);
            this.m_btnSpitPrintPre.Name = "m_btnSpitPrintPre";
            this.m_btnSpitPrintPre.Size = new System.Drawing.Size(56, 52);
            this.m_btnSpitPrintPre.TabIndex = 12;
            this.m_btnSpitPrintPre.Text = "分离 预览";
            this.m_btnSpitPrintPre.UseVisualStyleBackColor = false;
            this.m_btnSpitPrintPre.Visible = false;
            // The Click handler is btnSpitPrintPre_Click, without the m_ prefix the control itself
            // carries, so search for that exact name when tracing it.
            this.m_btnSpitPrintPre.Click += new System.EventHandler(this.btnSpitPrintPre_Click);
            this.m_btnSpitPrintPre.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnSpitPrintPre.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // m_btnSpitPrint
            // 
            this.m_btnSpitPrint.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
        }
    }
}
