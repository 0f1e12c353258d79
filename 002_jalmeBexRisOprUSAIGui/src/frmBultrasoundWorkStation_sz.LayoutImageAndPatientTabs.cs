/*
 * Builds two tab pages of the workstation form, an image tab and a patient-and-result tab, and
 * styles the apply-list query button. Each control that the form already holds gets its look,
 * size, parent and event handlers. Most placement comes from docking and table cells. The order of
 * the `Controls.Add` calls decides both the stacking order and which docked control takes its edge
 * first. Initial values such as `Checked`, `Value` and `Text` are set before their change events
 * are wired, so loading these defaults never calls the form's handlers. The rest of the patient
 * tab is placed by absolute coordinates inside a scrolling panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using jalmeBex;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Control;
using jalmeBex.Ris.ValueObject;
using UtilityLibrary;
using jalmeBex.Pacs.Control.Dicom.Gui;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui.Properties;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Pub.Template.Gui;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// US接收界面v3.0
    /// </summary>
    
    
    public partial class frmBultrasoundWorkStation_sz :  frmMDI_Child_Base
    {
        /// <summary>
        /// Sets layout and wires events for controls that must already exist, or this throws. The
        /// page box accepts 1 to 100000, starting at 1; listItem5 is both m_txtReportDoctor tags.
        /// </summary>
        private void InitializeImageAndPatientTabs()
        {
            // The item is created first because the report-doctor box near the end refers to it.
            // It is given empty text and is never added to any list view here. Both references on
            // that box point to this one object, so a change made through `Tag` is also seen
            // through `m_objTag`.
            System.Windows.Forms.ListViewItem listItem5 = new System.Windows.Forms.ListViewItem("");
            this.m_btnQueryApplyList.Cursor = System.Windows.Forms.Cursors.Hand;
            // The border and checked colours are the same grey, RGB 205,205,205. `FlatAppearance`
            // is only used when `FlatStyle` is `Flat`, which is set on the next line. The order
            // among these assignments does not matter, because the values are read when the button
            // paints.
            this.m_btnQueryApplyList.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnQueryApplyList.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnQueryApplyList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The last argument is the GDI character-set byte that `Font` accepts. With
            // `GraphicsUnit.Point`, the 10.5 size is measured in points, not pixels, so its pixel
            // height follows the screen DPI. The same font arguments are repeated on many controls
            // below.
            this.m_btnQueryApplyList.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnQueryApplyList.ForeColor = System.Drawing.Color.White;
            // The icon comes from the assembly's generated `Resources` class. The matching image
            // name must exist in that resource file, or this line fails to compile.
            this.m_btnQueryApplyList.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.search;
            this.m_btnQueryApplyList.Location = new System.Drawing.Point(8, 8);
            this.m_btnQueryApplyList.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnQueryApplyList.Name = "m_btnQueryApplyList";
            this.m_btnQueryApplyList.Size = new System.Drawing.Size(220, 49);
            this.m_btnQueryApplyList.TabIndex = 14;
            // The caption starts with a space. With `ImageBeforeText` on the next line, the icon
            // sits to the left and the space adds a small gap between icon and text.
            this.m_btnQueryApplyList.Text = " 查找申请列表";
            this.m_btnQueryApplyList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // With `UseVisualStyleBackColor` off, the button paints its own `BackColor`, which
            // this method never sets. It therefore keeps the default or inherited value.
            this.m_btnQueryApplyList.UseVisualStyleBackColor = false;
            // Click runs the query. Hover is handled by the shared
            // `m_btnMouseEnter`/`m_btnMouseLeave` pair, which can tell buttons apart only through
            // the `sender` argument.
            this.m_btnQueryApplyList.Click += new System.EventHandler(this.m_btnQueryApplyList_Click);
            this.m_btnQueryApplyList.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnQueryApplyList.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
          
          
            // 
            // m_tbpImageProcess
            // 
            this.m_tbpImageProcess.BackColor = System.Drawing.Color.White;
            // The image tab holds a single child, `panelVbox`, which fills it. Both tab pages
            // share the location (4,30) and size 1302×778 that their tab control gives them.
            this.m_tbpImageProcess.Controls.Add(this.panelVbox);
            // `SystemColors.Highlight` is a system colour, so its actual value follows the user's
            // Windows theme. Children that set no `ForeColor` of their own inherit it.
            this.m_tbpImageProcess.ForeColor = System.Drawing.SystemColors.Highlight;
            this.m_tbpImageProcess.Location = new System.Drawing.Point(4, 30);
            this.m_tbpImageProcess.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbpImageProcess.Name = "m_tbpImageProcess";
            this.m_tbpImageProcess.Size = new System.Drawing.Size(1302, 778);
            this.m_tbpImageProcess.TabIndex = 3;
            this.m_tbpImageProcess.Text = "图像处理";
            // 
            // panelVbox
            // 
            this.panelVbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            // The view box is added before the thumbnail strip. Docking works from the last-added
            // control back to the first, so `panel_Thumbnail` claims the left 130 pixels first.
            // The `Fill` view box then gets the rest: x 130, width 1302 − 130 = 1172, matching the
            // values below.
            this.panelVbox.Controls.Add(this.ctlViewBox1);
            this.panelVbox.Controls.Add(this.panel_Thumbnail);
            this.panelVbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVbox.Location = new System.Drawing.Point(0, 0);
            // `Margin` only affects layout when a parent arranges children by flow or table. A
            // panel docked with `Fill` ignores it.
            this.panelVbox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelVbox.Name = "panelVbox";
            this.panelVbox.Size = new System.Drawing.Size(1302, 778);
            this.panelVbox.TabIndex = 18;
            // 
            // ctlViewBox1
            // 
            this.ctlViewBox1.AllowDrop = true;
            this.ctlViewBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            // `DicomData`, `FilmType`, `PatientInfo`, the mouse-button settings and `WinWidthData`
            // all start null, and `ScaleRate` starts at 0. Code that reads them before something
            // is loaded sees exactly these values.
            this.ctlViewBox1.DicomData = null;
            this.ctlViewBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlViewBox1.FilmType = null;
            this.ctlViewBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.ctlViewBox1.IsAlt = false;
            this.ctlViewBox1.IsCtrl = false;
            this.ctlViewBox1.IsDisplayAnnotationText = true;
            this.ctlViewBox1.IsDisplayDicomInfo = true;
            this.ctlViewBox1.IsDisplayMarkObject = true;
            this.ctlViewBox1.IsSelectAll = false;
            this.ctlViewBox1.LeftButton = null;
            // A `Location` is recorded for a `Fill`-docked control, but docking recalculates it at
            // layout time. The 130 is the result of the thumbnail strip's width, not an
            // independent setting.
            this.ctlViewBox1.Location = new System.Drawing.Point(130, 0);
            // The `m_bln...` and `Is...` flags are plain property assignments on the view box.
            // Their effect lies inside `ctlViewBox` and is not shown here.
            this.ctlViewBox1.m_blnBcOrPaces = false;
            this.ctlViewBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ctlViewBox1.MiddleButton = null;
            this.ctlViewBox1.Name = "ctlViewBox1";
            this.ctlViewBox1.PatientInfo = null;
            this.ctlViewBox1.ScaleRate = 0F;
            this.ctlViewBox1.Size = new System.Drawing.Size(1172, 778);
            this.ctlViewBox1.TabIndex = 16;
            this.ctlViewBox1.WinWidthData = null;
            // The handler has to match the view box's own nested delegate type,
            // `ctlViewBox.dlgClear`, rather than `EventHandler`. Changing that delegate's
            // signature breaks this line.
            this.ctlViewBox1.m_eventClear += new jalmeBex.Pacs.Control.Dicom.Gui.ctlViewBox.dlgClear(this.ctlViewBox1_m_eventClear);
            // 
            // panel_Thumbnail
            // 
            this.panel_Thumbnail.Controls.Add(this.panel_Image);
            this.panel_Thumbnail.Controls.Add(this.label_Display);
            this.panel_Thumbnail.Controls.Add(this.panel_Tools);
            this.panel_Thumbnail.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_Thumbnail.Location = new System.Drawing.Point(0, 0);
            this.panel_Thumbnail.Name = "panel_Thumbnail";
            this.panel_Thumbnail.Size = new System.Drawing.Size(130, 778);
            this.panel_Thumbnail.TabIndex = 19;
            // 
            // panel_Image
            // 
            this.panel_Image.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_Image.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Image.Location = new System.Drawing.Point(0, 110);
            this.panel_Image.Name = "panel_Image";
            // `Padding` shrinks the area that docked children of `panel_Image` may use, to 643 −
            // 10 = 633 pixels of height. Undocked children are not moved by it.
            this.panel_Image.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panel_Image.Size = new System.Drawing.Size(130, 643);
            this.panel_Image.TabIndex = 1;
            // 
            // label_Display
            // 
            this.label_Display.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.label_Display.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label_Display.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Display.ForeColor = System.Drawing.Color.White;
            this.label_Display.Location = new System.Drawing.Point(0, 753);
            this.label_Display.Name = "label_Display";
            this.label_Display.Size = new System.Drawing.Size(130, 25);
            this.label_Display.TabIndex = 2;
            // This is the status text shown under the thumbnails at start-up. Because the label is
            // `MiddleCenter` in a 130×25 strip, long text is clipped rather than wrapped onto more
            // lines.
            this.label_Display.Text = "加载进度";
            this.label_Display.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_Tools
            // 
            this.panel_Tools.Controls.Add(this.tableLayoutPanel_Image);
            this.panel_Tools.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Tools.Location = new System.Drawing.Point(0, 0);
            this.panel_Tools.Name = "panel_Tools";
            this.panel_Tools.Padding = new System.Windows.Forms.Padding(1);
            this.panel_Tools.Size = new System.Drawing.Size(130, 110);
            this.panel_Tools.TabIndex = 0;
            // 
            // tableLayoutPanel_Image
            // 
            this.tableLayoutPanel_Image.ColumnCount = 2;
            this.tableLayoutPanel_Image.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Image.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            // `TableLayoutPanel.Controls.Add(control, column, row)` takes the column first. The
            // grid is: row 0 holds the left and right check boxes, row 1 the page box and jump
            // button, row 2 the previous and next buttons, and row 3 the counter label.
            this.tableLayoutPanel_Image.Controls.Add(this.btn_Next, 1, 2);
            this.tableLayoutPanel_Image.Controls.Add(this.btn_Prior, 0, 2);
            this.tableLayoutPanel_Image.Controls.Add(this.lblCount, 0, 3);
            this.tableLayoutPanel_Image.Controls.Add(this.ckb_rightBreast, 1, 0);
            this.tableLayoutPanel_Image.Controls.Add(this.nud_PageIndex, 0, 1);
            this.tableLayoutPanel_Image.Controls.Add(this.ckb_leftBreast, 0, 0);
            this.tableLayoutPanel_Image.Controls.Add(this.btn_gotoPage, 1, 1);
            this.tableLayoutPanel_Image.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Image.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel_Image.Name = "tableLayoutPanel_Image";
            this.tableLayoutPanel_Image.RowCount = 4;
            // The rows are 25, 30 and 30 pixels, 85 in total. The last row is `Percent` 100, so it
            // takes whatever is left: 108 − 85 = 23. That is the counter label's height, with its
            // top at y 85.
            this.tableLayoutPanel_Image.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel_Image.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Image.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Image.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Image.Size = new System.Drawing.Size(128, 108);
            this.tableLayoutPanel_Image.TabIndex = 0;
            // 
            // btn_Next
            // 
            this.btn_Next.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.btn_Next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Next.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Next.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(228)))));
            this.btn_Next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Next.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.btn_Next.ForeColor = System.Drawing.Color.White;
            this.btn_Next.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.NextImage;
            // (64,55) is column 1, row 2. The y value is 25 + 30 from the two rows above, and
            // there are zero margins.
            this.btn_Next.Location = new System.Drawing.Point(64, 55);
            this.btn_Next.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Padding = new System.Windows.Forms.Padding(5);
            this.btn_Next.Size = new System.Drawing.Size(64, 30);
            this.btn_Next.TabIndex = 21;
            // With `UseVisualStyleBackColor` false, the grey `BackColor` set above is painted.
            // With true, the visual style would draw the button instead.
            this.btn_Next.UseVisualStyleBackColor = false;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // btn_Prior
            // 
            this.btn_Prior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.btn_Prior.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Prior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Prior.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(228)))));
            this.btn_Prior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Prior.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.btn_Prior.ForeColor = System.Drawing.Color.White;
            this.btn_Prior.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.PreImage;
            this.btn_Prior.Location = new System.Drawing.Point(0, 55);
            this.btn_Prior.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Prior.Name = "btn_Prior";
            this.btn_Prior.Padding = new System.Windows.Forms.Padding(5);
            this.btn_Prior.Size = new System.Drawing.Size(64, 30);
            this.btn_Prior.TabIndex = 20;
            this.btn_Prior.UseVisualStyleBackColor = false;
            this.btn_Prior.Click += new System.EventHandler(this.btn_Prior_Click);
            // 
            // lblCount
            //
            this.lblCount.AutoSize = true;
            this.lblCount.BackColor = System.Drawing.SystemColors.Control;
            // The column span can only be set after the label is in the table. Spanning 2 lets the
            // counter use the full width under both button columns.
            this.tableLayoutPanel_Image.SetColumnSpan(this.lblCount, 2);
            this.lblCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCount.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCount.Location = new System.Drawing.Point(4, 85);
            this.lblCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(120, 23);
            this.lblCount.TabIndex = 19;
            // The counter starts at zero of zero pages. Code elsewhere must rewrite it once images
            // are loaded; nothing in this method updates it.
            this.lblCount.Text = "0/0 (页)";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ckb_rightBreast
            // 
            this.ckb_rightBreast.AutoSize = true;
            // Setting `Checked` to true already sets `CheckState` to `Checked`, so the next line
            // only repeats it. Both boxes start checked, and each `CheckedChanged` is wired
            // afterwards, so these start-up values do not run the handlers.
            this.ckb_rightBreast.Checked = true;
            this.ckb_rightBreast.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb_rightBreast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckb_rightBreast.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckb_rightBreast.ForeColor = System.Drawing.Color.White;
            this.ckb_rightBreast.Location = new System.Drawing.Point(66, 0);
            // A left margin of 2 with `Fill` docking shifts each check box 2 pixels right in its
            // cell. The result is x 66 for the right box in column 1 and x 2 for the left box,
            // each 62 wide.
            this.ckb_rightBreast.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.ckb_rightBreast.Name = "ckb_rightBreast";
            this.ckb_rightBreast.Size = new System.Drawing.Size(62, 25);
            this.ckb_rightBreast.TabIndex = 3;
            this.ckb_rightBreast.Text = "右";
            this.ckb_rightBreast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckb_rightBreast.UseVisualStyleBackColor = true;
            this.ckb_rightBreast.CheckedChanged += new System.EventHandler(this.ckb_rightBreast_CheckedChanged);
            // 
            // nud_PageIndex
            // 
            this.nud_PageIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            // `NumericUpDown` has no `FlatStyle`. `FixedSingle` together with the grey background
            // is what makes it match the flat buttons beside it.
            this.nud_PageIndex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_PageIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nud_PageIndex.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.nud_PageIndex.ForeColor = System.Drawing.Color.White;
            this.nud_PageIndex.Location = new System.Drawing.Point(0, 27);
            this.nud_PageIndex.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            // `decimal(int[])` reads the array as the low, middle and high 32 bits of a 96-bit
            // integer, followed by a flags word for sign and scale. `{100000,0,0,0}` is therefore
            // the plain positive number 100000 with no decimal places.
            this.nud_PageIndex.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // The order matters. The `Value` setter throws `ArgumentOutOfRangeException` outside
            // [`Minimum`, `Maximum`], and raising `Minimum` from its default 0 to 1 pulls the
            // default `Value` of 0 up to 1. Setting `Value` before the bounds could fail or be
            // clamped.
            this.nud_PageIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_PageIndex.Name = "nud_PageIndex";
            this.nud_PageIndex.Size = new System.Drawing.Size(64, 27);
            this.nud_PageIndex.TabIndex = 1;
            this.nud_PageIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 1 lies inside the range just set, so this assignment neither throws nor gets
            // clamped.
            this.nud_PageIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // Only `KeyDown` is wired here, so no `ValueChanged` handler is attached by this
            // method. A typed page number reaches the form through this key handler or through the
            // jump button's click.
            this.nud_PageIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nud_PageIndex_KeyDown);
            // 
            // ckb_leftBreast
            // 
            this.ckb_leftBreast.AutoSize = true;
            this.ckb_leftBreast.Checked = true;
            this.ckb_leftBreast.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb_leftBreast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckb_leftBreast.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckb_leftBreast.ForeColor = System.Drawing.Color.White;
            this.ckb_leftBreast.Location = new System.Drawing.Point(2, 0);
            this.ckb_leftBreast.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.ckb_leftBreast.Name = "ckb_leftBreast";
            this.ckb_leftBreast.Size = new System.Drawing.Size(62, 25);
            this.ckb_leftBreast.TabIndex = 3;
            this.ckb_leftBreast.Text = "左";
            this.ckb_leftBreast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckb_leftBreast.UseVisualStyleBackColor = true;
            this.ckb_leftBreast.CheckedChanged += new System.EventHandler(this.ckb_leftBreast_CheckedChanged);
            // 
            // btn_gotoPage
            // 
            this.btn_gotoPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.btn_gotoPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_gotoPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_gotoPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(228)))));
            this.btn_gotoPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_gotoPage.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.btn_gotoPage.ForeColor = System.Drawing.Color.White;
            // (64,25) is column 1, row 1, to the right of the page box. It is the only one of the
            // three grey buttons with a text caption instead of an image.
            this.btn_gotoPage.Location = new System.Drawing.Point(64, 25);
            this.btn_gotoPage.Margin = new System.Windows.Forms.Padding(0);
            this.btn_gotoPage.Name = "btn_gotoPage";
            this.btn_gotoPage.Size = new System.Drawing.Size(64, 30);
            this.btn_gotoPage.TabIndex = 0;
            this.btn_gotoPage.Text = "跳转";
            this.btn_gotoPage.UseVisualStyleBackColor = false;
            this.btn_gotoPage.Click += new System.EventHandler(this.btn_gotoPage_Click);
            // The jump button has its own `MouseEnter`/`MouseLeave` handlers. It does not use the
            // shared `m_btnMouseEnter` pair of the query button or the `btn_MouseEnter` pair of
            // the image-load buttons.
            this.btn_gotoPage.MouseEnter += new System.EventHandler(this.btn_gotoPage_MouseEnter);
            this.btn_gotoPage.MouseLeave += new System.EventHandler(this.btn_gotoPage_MouseLeave);
            // 
            // m_tbpPatientInfo
            // 
            this.m_tbpPatientInfo.BackColor = System.Drawing.Color.White;
            // The patient tab holds only `m_pnlPatInfo`, which fills it. All the fields below live
            // in that one panel.
            this.m_tbpPatientInfo.Controls.Add(this.m_pnlPatInfo);
            this.m_tbpPatientInfo.ForeColor = System.Drawing.Color.White;
            this.m_tbpPatientInfo.Location = new System.Drawing.Point(4, 30);
            this.m_tbpPatientInfo.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbpPatientInfo.Name = "m_tbpPatientInfo";
            this.m_tbpPatientInfo.Size = new System.Drawing.Size(1302, 778);
            this.m_tbpPatientInfo.TabIndex = 1;
            this.m_tbpPatientInfo.Text = "人员资料与超声结果";
            // 
            // m_pnlPatInfo
            // 
            this.m_pnlPatInfo.AutoScroll = true;
            this.m_pnlPatInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            // A child added earlier has a lower index and is drawn in front of those added later.
            // `m_pnlDocTool` is the only docked child here; every other child keeps its absolute
            // `Location`.
            this.m_pnlPatInfo.Controls.Add(this.m_pnlDocTool);
            this.m_pnlPatInfo.Controls.Add(this.m_txtCheckPart);
            this.m_pnlPatInfo.Controls.Add(this.groupBox_analysis);
            this.m_pnlPatInfo.Controls.Add(this.m_txtCardID);
            this.m_pnlPatInfo.Controls.Add(this.label9);
            this.m_pnlPatInfo.Controls.Add(this.m_txtTel);
            this.m_pnlPatInfo.Controls.Add(this.label20);
            this.m_pnlPatInfo.Controls.Add(this.label17);
            this.m_pnlPatInfo.Controls.Add(this.groupBox1);
            this.m_pnlPatInfo.Controls.Add(this.groupBox2);
            this.m_pnlPatInfo.Controls.Add(this.groupBox_Quadrant);
            // Both search popups start hidden and are added after the group boxes. They are drawn
            // above the labels, fields and buttons added after them, but below the controls added
            // before them.
            this.m_pnlPatInfo.Controls.Add(this.clsUclPatientInfo);
            this.m_pnlPatInfo.Controls.Add(this.clsUclCheckPart);
            this.m_pnlPatInfo.Controls.Add(this.label18);
            this.m_pnlPatInfo.Controls.Add(this.label8);
            this.m_pnlPatInfo.Controls.Add(this.m_txtDeliverDate);
            this.m_pnlPatInfo.Controls.Add(this.m_txtRecordDate);
            this.m_pnlPatInfo.Controls.Add(this.m_txtAge);
            this.m_pnlPatInfo.Controls.Add(this.m_dtpBirth);
            this.m_pnlPatInfo.Controls.Add(this.m_cboSex);
            this.m_pnlPatInfo.Controls.Add(this.m_txtApplyDoctor);
            this.m_pnlPatInfo.Controls.Add(this.m_txtAddress);
            this.m_pnlPatInfo.Controls.Add(this.label15);
            this.m_pnlPatInfo.Controls.Add(this.m_txtDept);
            this.m_pnlPatInfo.Controls.Add(this.label16);
            this.m_pnlPatInfo.Controls.Add(this.label7);
            this.m_pnlPatInfo.Controls.Add(this.label6);
            this.m_pnlPatInfo.Controls.Add(this.label1);
            this.m_pnlPatInfo.Controls.Add(this.label_ID);
            this.m_pnlPatInfo.Controls.Add(this.groupBox_birads);
            this.m_pnlPatInfo.Controls.Add(this.ckb_AutoSwitched);
            this.m_pnlPatInfo.Controls.Add(this.ckb_AutoSave);
            this.m_pnlPatInfo.Controls.Add(this.m_txtInPatientID);
            this.m_pnlPatInfo.Controls.Add(this.m_txtBedNO);
            this.m_pnlPatInfo.Controls.Add(this.m_txtArea);
            this.m_pnlPatInfo.Controls.Add(this.m_txtBinTime);
            this.m_pnlPatInfo.Controls.Add(this.label13);
            this.m_pnlPatInfo.Controls.Add(this.label12);
            this.m_pnlPatInfo.Controls.Add(this.label11);
            this.m_pnlPatInfo.Controls.Add(this.label10);
            this.m_pnlPatInfo.Controls.Add(this.m_txtIDCard);
            this.m_pnlPatInfo.Controls.Add(this.m_txtReportID);
            this.m_pnlPatInfo.Controls.Add(this.m_txtName);
            this.m_pnlPatInfo.Controls.Add(this.m_txtApplyID);
            this.m_pnlPatInfo.Controls.Add(this.m_txtBultraSoundID);
            this.m_pnlPatInfo.Controls.Add(this.label4);
            this.m_pnlPatInfo.Controls.Add(this.label14);
            this.m_pnlPatInfo.Controls.Add(this.label5);
            this.m_pnlPatInfo.Controls.Add(this.m_lblIDCard_Normal);
            this.m_pnlPatInfo.Controls.Add(this.label48);
            this.m_pnlPatInfo.Controls.Add(this.m_lblNewInfo);
            this.m_pnlPatInfo.Controls.Add(this.btn_OpenDependForm);
            this.m_pnlPatInfo.Controls.Add(this.label30);
            this.m_pnlPatInfo.Controls.Add(this.btn_AlterPhone);
            this.m_pnlPatInfo.Controls.Add(this.btn_ImageSaveAs);
            this.m_pnlPatInfo.Controls.Add(this.m_dtpDeliverDate);
            this.m_pnlPatInfo.Controls.Add(this.m_cboCheckRoomList);
            this.m_pnlPatInfo.Controls.Add(this.m_btnCall);
            this.m_pnlPatInfo.Controls.Add(this.label_Age);
            this.m_pnlPatInfo.Controls.Add(this.m_dtpRecordDate);
            this.m_pnlPatInfo.Controls.Add(this.panel10);
            // Only the panel fills the tab. Its children are placed by absolute coordinates, so
            // widening the form does not move or stretch any of the fields.
            this.m_pnlPatInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlPatInfo.ForeColor = System.Drawing.Color.White;
            this.m_pnlPatInfo.Location = new System.Drawing.Point(0, 0);
            this.m_pnlPatInfo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_pnlPatInfo.Name = "m_pnlPatInfo";
            this.m_pnlPatInfo.Size = new System.Drawing.Size(1302, 778);
            this.m_pnlPatInfo.TabIndex = 0;
            // 
            // m_pnlDocTool
            // 
            this.m_pnlDocTool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            // All five children dock `Left`, and docking starts from the last added. `label34`
            // goes first at x 20, the left padding, and is 133 wide, ending at 153. Then the
            // doctor box takes 153 to 384, `label35` 384 to 491, the picker 491 to 722, and the
            // date text box starts at 722.
            this.m_pnlDocTool.Controls.Add(this.m_txtReportDate);
            this.m_pnlDocTool.Controls.Add(this.m_dtpReportDate);
            this.m_pnlDocTool.Controls.Add(this.label35);
            this.m_pnlDocTool.Controls.Add(this.m_txtReportDoctor);
            this.m_pnlDocTool.Controls.Add(this.label34);
            this.m_pnlDocTool.Dock = System.Windows.Forms.DockStyle.Bottom;
            // The recorded y of 1302 is the same as the bottom edge of `groupBox_analysis` (1230 +
            // 72). `Dock = Bottom` recomputes it against the panel's scrolled display area at
            // layout time.
            this.m_pnlDocTool.Location = new System.Drawing.Point(0, 1302);
            this.m_pnlDocTool.Margin = new System.Windows.Forms.Padding(4);
            this.m_pnlDocTool.Name = "m_pnlDocTool";
            // The left padding of 20 is what places the first docked label at x 20 instead of 0.
            // The top and bottom padding of 4 leave 35 − 8 = 27 pixels of height, which is the
            // labels' height.
            this.m_pnlDocTool.Padding = new System.Windows.Forms.Padding(20, 4, 4, 4);
            this.m_pnlDocTool.Size = new System.Drawing.Size(1297, 35);
            this.m_pnlDocTool.TabIndex = 139;
            // 
            // m_txtReportDate
            // 
            this.m_txtReportDate.AccessibleDescription = "报告时间";
            this.m_txtReportDate.AccessibleName = "0";
            this.m_txtReportDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.m_txtReportDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_txtReportDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtReportDate.ForeColor = System.Drawing.Color.White;
            this.m_txtReportDate.Location = new System.Drawing.Point(722, 4);
            this.m_txtReportDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // `MaxLength` only limits what a user types. On a read-only box that means it never
            // takes effect, because text set from code is not cut to 11 characters.
            this.m_txtReportDate.MaxLength = 11;
            this.m_txtReportDate.Name = "m_txtReportDate";
            // The box is read-only. Its text can change only when code assigns it.
            this.m_txtReportDate.ReadOnly = true;
            this.m_txtReportDate.Size = new System.Drawing.Size(231, 31);
            this.m_txtReportDate.TabIndex = 126;
            // 
            // m_dtpReportDate
            // 
            this.m_dtpReportDate.AccessibleDescription = "报告日期";
            this.m_dtpReportDate.AccessibleName = "0";
            this.m_dtpReportDate.CalendarForeColor = System.Drawing.Color.White;
            this.m_dtpReportDate.CalendarMonthBackground = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.m_dtpReportDate.CalendarTitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.m_dtpReportDate.CalendarTrailingForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            // `CustomFormat` is only used because `Format` is set to `Custom` four lines later.
            // Under any other `Format` the pattern is ignored.
            this.m_dtpReportDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.m_dtpReportDate.Dock = System.Windows.Forms.DockStyle.Left;
            // The picker is disabled and hidden. Docking skips invisible controls, so at run time
            // `m_txtReportDate` slides left into the picker's slot at x 491, not the recorded 722.
            this.m_dtpReportDate.Enabled = false;
            this.m_dtpReportDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_dtpReportDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_dtpReportDate.Location = new System.Drawing.Point(491, 4);
            this.m_dtpReportDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_dtpReportDate.Name = "m_dtpReportDate";
            this.m_dtpReportDate.Size = new System.Drawing.Size(231, 31);
            this.m_dtpReportDate.TabIndex = 35;
            // If the picker is ever made visible, the docked layout re-runs. It then pushes
            // `m_txtReportDate` 231 pixels to the right, back to x 722.
            this.m_dtpReportDate.Visible = false;
            // 
            // label35
            // 
            this.label35.Dock = System.Windows.Forms.DockStyle.Left;
            this.label35.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label35.Location = new System.Drawing.Point(384, 4);
            this.label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(107, 27);
            this.label35.TabIndex = 6;
            this.label35.Text = "报告日期:";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtReportDoctor
            // 
            this.m_txtReportDoctor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            // These are properties of the form's own text-box type. Their behaviour is defined in
            // that control, and this method only sets their start values.
            this.m_txtReportDoctor.blEmptyDefaultString = true;
            this.m_txtReportDoctor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_txtReportDoctor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtReportDoctor.BorderWidth = 1;
            this.m_txtReportDoctor.DisplayMember = "";
            this.m_txtReportDoctor.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_txtReportDoctor.EmptyTextTip = null;
            this.m_txtReportDoctor.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtReportDoctor.ForeColor = System.Drawing.Color.White;
            this.m_txtReportDoctor.IsEnterShow = true;
            this.m_txtReportDoctor.IsNullReturn = false;
            this.m_txtReportDoctor.Location = new System.Drawing.Point(153, 4);
            this.m_txtReportDoctor.m_objTag = listItem5;
            this.m_txtReportDoctor.Margin = new System.Windows.Forms.Padding(4, 6, 4, 4);
            this.m_txtReportDoctor.Name = "m_txtReportDoctor";
            this.m_txtReportDoctor.SelectedValue = "";
            this.m_txtReportDoctor.Size = new System.Drawing.Size(231, 31);
            this.m_txtReportDoctor.TabIndex = 93;
            this.m_txtReportDoctor.Tag = listItem5;
            // 
            // label34
            // 
            this.label34.Dock = System.Windows.Forms.DockStyle.Left;
            this.label34.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.Location = new System.Drawing.Point(20, 4);
            this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(133, 27);
            this.label34.TabIndex = 5;
            this.label34.Text = "报告医师签名:";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtCheckPart
            // 
            this.m_txtCheckPart.AccessibleDescription = "送检标本";
            this.m_txtCheckPart.AccessibleName = "0";
            this.m_txtCheckPart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.m_txtCheckPart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtCheckPart.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtCheckPart.ForeColor = System.Drawing.SystemColors.Highlight;
            this.m_txtCheckPart.Location = new System.Drawing.Point(629, 8);
            this.m_txtCheckPart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // `MaximumSize` is equal to `Size`, so the box cannot grow past 141×31, even when a
            // larger font or an `AutoSize` change would enlarge it.
            this.m_txtCheckPart.MaximumSize = new System.Drawing.Size(141, 31);
            this.m_txtCheckPart.Name = "m_txtCheckPart";
            this.m_txtCheckPart.Size = new System.Drawing.Size(141, 31);
            this.m_txtCheckPart.TabIndex = 92;
            // Only `KeyDown` is wired. Keystrokes in this box reach the form before any text
            // change is processed, and no `TextChanged` handler is attached here.
            this.m_txtCheckPart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtCheckPart_KeyDown);
            // 
            // groupBox_analysis
            // 
            this.groupBox_analysis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.groupBox_analysis.Controls.Add(this.textBox_anaSpend);
            this.groupBox_analysis.Controls.Add(this.label47);
            this.groupBox_analysis.Controls.Add(this.textBox_anaStop);
            this.groupBox_analysis.Controls.Add(this.label46);
            this.groupBox_analysis.Controls.Add(this.textBox_anaStart);
            this.groupBox_analysis.Controls.Add(this.label45);
            // The group's `Font` and `ForeColor` style its caption. Every child sets its own font
            // and colours, so none of them inherit these values.
            this.groupBox_analysis.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.groupBox_analysis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(228)))));
            this.groupBox_analysis.Location = new System.Drawing.Point(21, 1230);
            this.groupBox_analysis.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_analysis.Name = "groupBox_analysis";
            this.groupBox_analysis.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_analysis.Size = new System.Drawing.Size(851, 72);
            this.groupBox_analysis.TabIndex = 134;
            this.groupBox_analysis.TabStop = false;
            this.groupBox_analysis.Text = "智能分析状态";
            // 
            // textBox_anaSpend
            // 
            this.textBox_anaSpend.AccessibleDescription = "检查时间";
            this.textBox_anaSpend.AccessibleName = "0";
            this.textBox_anaSpend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.textBox_anaSpend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_anaSpend.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_anaSpend.ForeColor = System.Drawing.Color.White;
            this.textBox_anaSpend.Location = new System.Drawing.Point(691, 28);
            this.textBox_anaSpend.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // Like the report-date box, this box is read-only, so the cap of 11 does not limit
            // text that code assigns.
            this.textBox_anaSpend.MaxLength = 11;
            this.textBox_anaSpend.Name = "textBox_anaSpend";
            this.textBox_anaSpend.ReadOnly = true;
            this.textBox_anaSpend.Size = new System.Drawing.Size(150, 31);
            this.textBox_anaSpend.TabIndex = 114;
            // 
            // label47
            // 
            this.label47.AccessibleDescription = "";
            this.label47.AccessibleName = "";
            // With `AutoSize` on, the label resizes to fit its text at run time. The stored 116×24
            // is just the last measured size.
            this.label47.AutoSize = true;
            // The label background, RGB 37,37,37, is a shade darker than the group's own colour,
            // RGB 40,40,40, so each caption sits on a slightly darker strip.
            this.label47.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.label47.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label47.ForeColor = System.Drawing.Color.White;
            this.label47.Location = new System.Drawing.Point(576, 30);
            this.label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(116, 24);
            this.label47.TabIndex = 115;
            this.label47.Text = "分析时长(秒):";
            // 
            // textBox_anaStop
            // 
            this.textBox_anaStop.AccessibleDescription = "检查时间";
            this.textBox_anaStop.AccessibleName = "0";
            this.textBox_anaStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.textBox_anaStop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_anaStop.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_anaStop.ForeColor = System.Drawing.Color.White;
            this.textBox_anaStop.Location = new System.Drawing.Point(408, 28);
            this.textBox_anaStop.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBox_anaStop.MaxLength = 11;
            this.textBox_anaStop.Name = "textBox_anaStop";
            this.textBox_anaStop.ReadOnly = true;
            this.textBox_anaStop.Size = new System.Drawing.Size(150, 31);
            this.textBox_anaStop.TabIndex = 112;
            // 
            // label46
            // 
            this.label46.AccessibleDescription = "";
            this.label46.AccessibleName = "";
            this.label46.AutoSize = true;
            this.label46.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.label46.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label46.ForeColor = System.Drawing.Color.White;
            this.label46.Location = new System.Drawing.Point(289, 30);
            this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(122, 24);
            this.label46.TabIndex = 113;
            this.label46.Text = "结束分析时间:";
            // 
            // textBox_anaStart
            // 
            this.textBox_anaStart.AccessibleDescription = "检查时间";
            this.textBox_anaStart.AccessibleName = "0";
            this.textBox_anaStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.textBox_anaStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_anaStart.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_anaStart.ForeColor = System.Drawing.Color.White;
            this.textBox_anaStart.Location = new System.Drawing.Point(125, 28);
            this.textBox_anaStart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBox_anaStart.MaxLength = 11;
            this.textBox_anaStart.Name = "textBox_anaStart";
            this.textBox_anaStart.ReadOnly = true;
            this.textBox_anaStart.Size = new System.Drawing.Size(150, 31);
            this.textBox_anaStart.TabIndex = 110;
            // 
            // label45
            // 
            this.label45.AccessibleDescription = "";
            this.label45.AccessibleName = "";
            this.label45.AutoSize = true;
            this.label45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.label45.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label45.ForeColor = System.Drawing.Color.White;
            this.label45.Location = new System.Drawing.Point(7, 30);
            this.label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(122, 24);
            this.label45.TabIndex = 111;
            this.label45.Text = "开始分析时间:";
            // 
            // m_txtCardID
            // 
            this.m_txtCardID.AccessibleDescription = "诊疗卡号";
            this.m_txtCardID.AccessibleName = "0";
            this.m_txtCardID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.m_txtCardID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtCardID.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtCardID.ForeColor = System.Drawing.Color.White;
            // The card-number box and phone box share x 381, at y 8 and 44, and both are 141 wide.
            // Their labels end just left of that point: `label9` at 292 + 86 = 378 and `label17`
            // at 284 + 94 = 378.
            this.m_txtCardID.Location = new System.Drawing.Point(381, 8);
            this.m_txtCardID.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // Users cannot type more than 20 characters here. Text put in by code or by a paste
            // that replaces the selection is still checked against the cap by the native box, but
            // text assigned through the `Text` property is not.
            this.m_txtCardID.MaxLength = 20;
            this.m_txtCardID.Name = "m_txtCardID";
            this.m_txtCardID.Size = new System.Drawing.Size(141, 31);
            this.m_txtCardID.TabIndex = 82;
            // For one keystroke, WinForms raises `KeyDown`, then `KeyPress`, and only then
            // `TextChanged`. A `KeyPress` handler that sets `Handled` stops the character before
            // the text changes, so `TextChanged` does not run for it.
            this.m_txtCardID.TextChanged += new System.EventHandler(this.m_txtCardID_TextChanged);
            this.m_txtCardID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtCardID_KeyDown);
            this.m_txtCardID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtCardID_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(292, 10);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 24);
            this.label9.TabIndex = 83;
            this.label9.Text = "诊疗卡号:";
            // 
            // m_txtTel
            // 
            this.m_txtTel.AccessibleDescription = "联系电话";
            this.m_txtTel.AccessibleName = "0";
            this.m_txtTel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.m_txtTel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtTel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtTel.ForeColor = System.Drawing.Color.White;
            this.m_txtTel.Location = new System.Drawing.Point(381, 44);
            this.m_txtTel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // The phone box accepts at most 11 typed characters. It wires the same three events in
            // the same order as the card box, so the same `KeyDown`, `KeyPress`, `TextChanged`
            // sequence applies.
            this.m_txtTel.MaxLength = 11;
            this.m_txtTel.Name = "m_txtTel";
            this.m_txtTel.Size = new System.Drawing.Size(141, 31);
            this.m_txtTel.TabIndex = 75;
            this.m_txtTel.TextChanged += new System.EventHandler(this.m_txtTel_TextChanged);
            this.m_txtTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtTel_KeyDown);
            this.m_txtTel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtTel_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(533, 10);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(94, 24);
            this.label20.TabIndex = 103;
            // The leading "*" marks this caption, and the phone caption below, differently from
            // the other labels. Nothing in this method checks or enforces the field itself.
            this.label20.Text = "*检查部位:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(284, 46);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(94, 24);
            this.label17.TabIndex = 99;
            this.label17.Text = "*手机号码:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_tlpResult);
            // The result, quadrant, candidate and analysis groups are stacked down the panel.
            // `groupBox1` covers 630 to 860, the quadrant group 860 to 1040, the candidate group
            // 1045 to 1225, and the analysis group 1230 to 1302.
            this.groupBox1.Location = new System.Drawing.Point(21, 630);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(1203, 230);
            this.groupBox1.TabIndex = 137;
            this.groupBox1.TabStop = false;
            // 
            // m_tlpResult
            // 
            this.m_tlpResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.m_tlpResult.ColumnCount = 2;
            // The two 50-percent columns split 1197 pixels into 598 and 599. That is why `panel1`
            // is 598 wide, `panel3` is 599, and the text boxes are 590 and 591 after their 4 + 4
            // margins.
            this.m_tlpResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            // The cell comes from the column and row arguments, not from the order of the `Add`
            // calls. Row 0 holds the two heading strips, and row 1 holds the two rich-text editors
            // under them.
            this.m_tlpResult.Controls.Add(this.panel3, 1, 0);
            this.m_tlpResult.Controls.Add(this.m_txtPatholoySaw, 0, 1);
            this.m_tlpResult.Controls.Add(this.m_txtPatholoyDiagnoses, 1, 1);
            this.m_tlpResult.Controls.Add(this.panel1, 0, 0);
            this.m_tlpResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpResult.Location = new System.Drawing.Point(3, 22);
            this.m_tlpResult.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_tlpResult.Name = "m_tlpResult";
            this.m_tlpResult.RowCount = 2;
            // Row 0 is fixed at 35 pixels for the headings. Row 1 takes the rest, 206 − 35 = 171,
            // and the editors fill it as 163 tall after their 4 + 4 margins.
            this.m_tlpResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.m_tlpResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpResult.Size = new System.Drawing.Size(1197, 206);
            this.m_tlpResult.TabIndex = 99;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            // Both labels dock `Left`. The last added, `label27`, docks first at x 4, the panel
            // padding, and is 11 wide. The caption label then starts at 4 + 11 = 15, matching its
            // location.
            this.panel3.Controls.Add(this.label29);
            this.panel3.Controls.Add(this.label27);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(598, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(4);
            this.panel3.Size = new System.Drawing.Size(599, 35);
            this.panel3.TabIndex = 1;
            // 
            // label29
            // 
            this.label29.Dock = System.Windows.Forms.DockStyle.Left;
            this.label29.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label29.Location = new System.Drawing.Point(15, 4);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(112, 27);
            this.label29.TabIndex = 5;
            this.label29.Text = "超声提示:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(228)))));
            this.label27.Dock = System.Windows.Forms.DockStyle.Left;
            this.label27.Location = new System.Drawing.Point(4, 4);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(11, 27);
            this.label27.TabIndex = 4;
            // 
            // m_txtPatholoySaw
            // 
            this.m_txtPatholoySaw.AccessibleDescription = "大体所见";
            this.m_txtPatholoySaw.AccessibleName = "0";
            this.m_txtPatholoySaw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.m_txtPatholoySaw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtPatholoySaw.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtPatholoySaw.ForeColor = System.Drawing.Color.White;
            // With `ImeMode.On`, the input method editor is switched on whenever this box gets
            // focus, so composed text can be typed without toggling it by hand.
            this.m_txtPatholoySaw.ImeMode = System.Windows.Forms.ImeMode.On;
            this.m_txtPatholoySaw.Location = new System.Drawing.Point(4, 39);
            this.m_txtPatholoySaw.m_BlnIgnoreUserInfo = true;
            this.m_txtPatholoySaw.m_BlnPartControl = false;
            this.m_txtPatholoySaw.m_BlnReadOnly = false;
            this.m_txtPatholoySaw.m_BlnUnderLineDST = false;
            this.m_txtPatholoySaw.m_ClrDST = System.Drawing.Color.Red;
            this.m_txtPatholoySaw.m_ClrOldPartInsertText = System.Drawing.Color.Black;
            // These `m_...` settings belong to the form's own rich-text type and are only
            // initialised here. The user id and name start as empty strings, so any behaviour tied
            // to them has no user to use until code fills them in.
            this.m_txtPatholoySaw.m_IntCanModifyTime = 6;
            this.m_txtPatholoySaw.m_IntPartControlLength = 0;
            this.m_txtPatholoySaw.m_IntPartControlStartIndex = 0;
            this.m_txtPatholoySaw.m_StrUserID = "";
            this.m_txtPatholoySaw.m_StrUserName = "";
            this.m_txtPatholoySaw.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // The editor caps user input at 2000 characters.
            this.m_txtPatholoySaw.MaxLength = 2000;
            this.m_txtPatholoySaw.Name = "m_txtPatholoySaw";
            // `ForcedVertical` always shows the vertical scroll bar, even when the text fits. The
            // width for text therefore stays constant as content grows.
            this.m_txtPatholoySaw.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.m_txtPatholoySaw.Size = new System.Drawing.Size(590, 163);
            this.m_txtPatholoySaw.TabIndex = 40;
            // `Text` is cleared before `TextChanged` is wired on the next line, so this initial
            // clear does not call `m_mthContentChanged`.
            this.m_txtPatholoySaw.Text = "";
            // Both editors share `m_mthContentChanged`. The handler can tell them apart only by
            // `sender`, so renaming or replacing either box must keep it passing a recognisable
            // control.
            this.m_txtPatholoySaw.TextChanged += new System.EventHandler(this.m_mthContentChanged);
            // 
            // m_txtPatholoyDiagnoses
            // 
            this.m_txtPatholoyDiagnoses.AccessibleDescription = "病理诊断";
            this.m_txtPatholoyDiagnoses.AccessibleName = "0";
            this.m_txtPatholoyDiagnoses.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.m_txtPatholoyDiagnoses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtPatholoyDiagnoses.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtPatholoyDiagnoses.ForeColor = System.Drawing.Color.White;
            this.m_txtPatholoyDiagnoses.ImeMode = System.Windows.Forms.ImeMode.On;
            this.m_txtPatholoyDiagnoses.Location = new System.Drawing.Point(602, 39);
            this.m_txtPatholoyDiagnoses.m_BlnIgnoreUserInfo = true;
            this.m_txtPatholoyDiagnoses.m_BlnPartControl = false;
            this.m_txtPatholoyDiagnoses.m_BlnReadOnly = false;
            this.m_txtPatholoyDiagnoses.m_BlnUnderLineDST = false;
            this.m_txtPatholoyDiagnoses.m_ClrDST = System.Drawing.Color.Red;
            this.m_txtPatholoyDiagnoses.m_ClrOldPartInsertText = System.Drawing.Color.Black;
            this.m_txtPatholoyDiagnoses.m_IntCanModifyTime = 6;
            this.m_txtPatholoyDiagnoses.m_IntPartControlLength = 0;
            this.m_txtPatholoyDiagnoses.m_IntPartControlStartIndex = 0;
            this.m_txtPatholoyDiagnoses.m_StrUserID = "";
            this.m_txtPatholoyDiagnoses.m_StrUserName = "";
            this.m_txtPatholoyDiagnoses.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_txtPatholoyDiagnoses.MaxLength = 2000;
            this.m_txtPatholoyDiagnoses.Name = "m_txtPatholoyDiagnoses";
            this.m_txtPatholoyDiagnoses.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.m_txtPatholoyDiagnoses.Size = new System.Drawing.Size(591, 163);
            this.m_txtPatholoyDiagnoses.TabIndex = 41;
            this.m_txtPatholoyDiagnoses.Text = "";
            this.m_txtPatholoyDiagnoses.TextChanged += new System.EventHandler(this.m_mthContentChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            // The same docking pattern as `panel3` applies: `label21` docks first as the 11-pixel
            // accent bar at x 4, and the caption follows at x 15.
            this.panel1.Controls.Add(this.label32);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(598, 35);
            this.panel1.TabIndex = 0;
            // 
            // label32
            // 
            this.label32.Dock = System.Windows.Forms.DockStyle.Left;
            this.label32.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(15, 4);
            this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(120, 27);
            this.label32.TabIndex = 2;
            this.label32.Text = "超声所见:";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(228)))));
            this.label21.Dock = System.Windows.Forms.DockStyle.Left;
            this.label21.Location = new System.Drawing.Point(4, 4);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(11, 27);
            this.label21.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listView_Healthy);
            this.groupBox2.Controls.Add(this.btn_LoadHealthyImage);
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // The caption colour, RGB 255,103,154, matches the load button's text colour set
            // below. This makes the candidate group stand apart from the quadrant group's blue
            // caption.
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(103)))), ((int)(((byte)(154)))));
            this.groupBox2.Location = new System.Drawing.Point(22, 1045);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(11, 2, 11, 5);
            this.groupBox2.Size = new System.Drawing.Size(1200, 180);
            this.groupBox2.TabIndex = 136;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "候补健康图、相似图，未设置象限图时用于出报告";
            // 
            // listView_Healthy
            // 
            this.listView_Healthy.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.listView_Healthy.AutoArrange = false;
            this.listView_Healthy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.listView_Healthy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // With `CheckBoxes` on and `MultiSelect` off, at most one item can be selected at a
            // time, but any number can be checked. Code must read `CheckedItems` and
            // `SelectedItems` separately.
            this.listView_Healthy.CheckBoxes = true;
            this.listView_Healthy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Healthy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.listView_Healthy.GridLines = true;
            // With `HideSelection` false, the selected item stays highlighted after the list loses
            // focus, for example while a button outside the list is clicked.
            this.listView_Healthy.HideSelection = false;
            this.listView_Healthy.Location = new System.Drawing.Point(63, 26);
            this.listView_Healthy.Margin = new System.Windows.Forms.Padding(11, 2, 3, 2);
            this.listView_Healthy.MultiSelect = false;
            this.listView_Healthy.Name = "listView_Healthy";
            this.listView_Healthy.Size = new System.Drawing.Size(1126, 149);
            this.listView_Healthy.TabIndex = 0;
            this.listView_Healthy.UseCompatibleStateImageBehavior = false;
            this.listView_Healthy.DoubleClick += new System.EventHandler(this.listView_Healthy_DoubleClick);
            // Both `DoubleClick` and `MouseDown` are wired. A double click also produces
            // mouse-down events, so the `MouseDown` handler runs during a double click as well.
            this.listView_Healthy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_Healthy_MouseDown);
            // 
            // btn_LoadHealthyImage
            // 
            this.btn_LoadHealthyImage.BackColor = System.Drawing.Color.Transparent;
            this.btn_LoadHealthyImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_LoadHealthyImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btn_LoadHealthyImage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            // A pressed button turns RGB 30,129,219 and a hovered one RGB 58,151,238. The cyan
            // border, RGB 0,192,192, matches the lists' text colour.
            this.btn_LoadHealthyImage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(129)))), ((int)(((byte)(219)))));
            this.btn_LoadHealthyImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_LoadHealthyImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_LoadHealthyImage.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_LoadHealthyImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(103)))), ((int)(((byte)(154)))));
            this.btn_LoadHealthyImage.Location = new System.Drawing.Point(11, 26);
            this.btn_LoadHealthyImage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_LoadHealthyImage.Name = "btn_LoadHealthyImage";
            // The button is only 52 wide and 149 tall, so its caption wraps onto several short
            // lines inside it.
            this.btn_LoadHealthyImage.Size = new System.Drawing.Size(52, 149);
            this.btn_LoadHealthyImage.TabIndex = 0;
            this.btn_LoadHealthyImage.Text = "获取候补图像";
            this.btn_LoadHealthyImage.UseVisualStyleBackColor = true;
            this.btn_LoadHealthyImage.Click += new System.EventHandler(this.btn_LoadHealthyImage_Click);
            // The two image-load buttons share `btn_MouseEnter`/`btn_MouseLeave`, which are
            // different from the query button's `m_btnMouseEnter` pair. That handler has to use
            // `sender` to know which button is being hovered.
            this.btn_LoadHealthyImage.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_LoadHealthyImage.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // groupBox_Quadrant
            // 
            this.groupBox_Quadrant.Controls.Add(this.listView_Quadrant);
            this.groupBox_Quadrant.Controls.Add(this.btn_LoadQuadrantImage);
            this.groupBox_Quadrant.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox_Quadrant.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(215)))), ((int)(((byte)(228)))));
            this.groupBox_Quadrant.Location = new System.Drawing.Point(21, 860);
            this.groupBox_Quadrant.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_Quadrant.Name = "groupBox_Quadrant";
            this.groupBox_Quadrant.Padding = new System.Windows.Forms.Padding(11, 2, 11, 5);
            this.groupBox_Quadrant.Size = new System.Drawing.Size(1200, 180);
            this.groupBox_Quadrant.TabIndex = 136;
            this.groupBox_Quadrant.TabStop = false;
            this.groupBox_Quadrant.Text = "象限位置图";
            // 
            // listView_Quadrant
            // 
            this.listView_Quadrant.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.listView_Quadrant.AutoArrange = false;
            this.listView_Quadrant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.listView_Quadrant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView_Quadrant.CheckBoxes = true;
            // Unlike the candidate list, this list shows a hand cursor over its whole area.
            this.listView_Quadrant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listView_Quadrant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Quadrant.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.listView_Quadrant.GridLines = true;
            this.listView_Quadrant.HideSelection = false;
            this.listView_Quadrant.Location = new System.Drawing.Point(63, 26);
            this.listView_Quadrant.Margin = new System.Windows.Forms.Padding(11, 2, 3, 2);
            this.listView_Quadrant.MultiSelect = false;
            this.listView_Quadrant.Name = "listView_Quadrant";
            this.listView_Quadrant.Size = new System.Drawing.Size(1126, 149);
            this.listView_Quadrant.TabIndex = 0;
            this.listView_Quadrant.UseCompatibleStateImageBehavior = false;
            this.listView_Quadrant.DoubleClick += new System.EventHandler(this.listView_Quadrant_DoubleClick);
            this.listView_Quadrant.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_Quadrant_MouseDown);
            // 
            // btn_LoadQuadrantImage
            // 
            this.btn_LoadQuadrantImage.BackColor = System.Drawing.Color.Transparent;
            this.btn_LoadQuadrantImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_LoadQuadrantImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btn_LoadQuadrantImage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btn_LoadQuadrantImage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(129)))), ((int)(((byte)(219)))));
            this.btn_LoadQuadrantImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(151)))), ((int)(((byte)(238)))));
            this.btn_LoadQuadrantImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_LoadQuadrantImage.Font = new System.Drawing.Font("微软雅黑", 10F);
            // This button's text is white, where the candidate button's is pink. Only the caption
            // colours of the two groups differ.
            this.btn_LoadQuadrantImage.ForeColor = System.Drawing.Color.White;
            this.btn_LoadQuadrantImage.Location = new System.Drawing.Point(11, 26);
            this.btn_LoadQuadrantImage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_LoadQuadrantImage.Name = "btn_LoadQuadrantImage";
            this.btn_LoadQuadrantImage.Size = new System.Drawing.Size(52, 149);
            this.btn_LoadQuadrantImage.TabIndex = 0;
            this.btn_LoadQuadrantImage.Text = "获取象限图";
            this.btn_LoadQuadrantImage.UseVisualStyleBackColor = true;
            this.btn_LoadQuadrantImage.Click += new System.EventHandler(this.btn_LoadQuadrantImage_Click);
            this.btn_LoadQuadrantImage.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_LoadQuadrantImage.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // clsUclPatientInfo
            // 
            this.clsUclPatientInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.clsUclPatientInfo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.clsUclPatientInfo.IDCard = "";
            this.clsUclPatientInfo.InPatientID = "";
            this.clsUclPatientInfo.Location = new System.Drawing.Point(52, 874);
            this.clsUclPatientInfo.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.clsUclPatientInfo.Name = "clsUclPatientInfo";
            this.clsUclPatientInfo.PatCardID = "";
            this.clsUclPatientInfo.PatMobile = "";
            this.clsUclPatientInfo.PatName = "";
            this.clsUclPatientInfo.Size = new System.Drawing.Size(716, 275);
            this.clsUclPatientInfo.TabIndex = 120;
            this.clsUclPatientInfo.Visible = false;
            // The handler must match the popup's nested delegate type,
            // `clsUcl_PatientInfoSearch.DataGridViewCellDoubleClick`, not a standard
            // `EventHandler`.
            this.clsUclPatientInfo.UserControlDataGridViewCellDoubleClick += new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_PatientInfoSearch.DataGridViewCellDoubleClick(this.clsUclPatientInfo_UserControlDataGridViewCellDoubleClick);
            // `Leave` fires when focus moves from the popup, or from any of its children, to a
            // control outside it.
            this.clsUclPatientInfo.Leave += new System.EventHandler(this.clsUclPatientInfo_Leave);
            // 
            // clsUclCheckPart
            // 
            this.clsUclCheckPart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.clsUclCheckPart.DataSource = null;
            this.clsUclCheckPart.FilterColumn = "";
            this.clsUclCheckPart.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.clsUclCheckPart.ForeColor = System.Drawing.SystemColors.Highlight;
            // At (663,873) and 508×312, this popup's area overlaps the patient popup's horizontal
            // range and the quadrant and candidate groups below.
            this.clsUclCheckPart.Location = new System.Drawing.Point(663, 873);
            this.clsUclCheckPart.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.clsUclCheckPart.Name = "clsUclCheckPart";
            this.clsUclCheckPart.Padding = new System.Windows.Forms.Padding(4);
            this.clsUclCheckPart.Size = new System.Drawing.Size(508, 312);
            this.clsUclCheckPart.TabIndex = 117;
            this.clsUclCheckPart.Visible = false;
            // The popup exposes three events, each with its own nested delegate type: `KeyPress`,
            // `DoubleClick` and `ButtomClick`. The handler signatures must match those types
            // exactly.
            this.clsUclCheckPart.UserControlKeyPress += new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart.KeyPressHandle(this.clsUclCheckPart_UserControlKeyPress);
            this.clsUclCheckPart.UserControlDoubleClick += new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart.DoubleClickHandle(this.clsUclCheckPart_UserControlDoubleClick);
            this.clsUclCheckPart.UserControlButtomClick += new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_CheckPart.ButtomClickHandle(this.clsUclCheckPart_UserControlButtomClick);
            // As with the patient popup, `Leave` covers focus moving out of the popup or out of
            // its inner controls.
            this.clsUclCheckPart.Leave += new System.EventHandler(this.clsUclCheckPart_Leave);
          
        }
    }
    
    
}
