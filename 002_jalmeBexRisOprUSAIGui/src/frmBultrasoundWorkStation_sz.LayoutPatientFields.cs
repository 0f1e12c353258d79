/*
 * Sets the look, position and behavior of the patient-information area of the ultrasound
 * workstation form. That area covers the header rows of captions and input boxes, the BI-RADS
 * group with its report-image buttons and strips, the side buttons, a set of hidden inpatient
 * fields and pickers, the remark panel and the inpatient-details tab. Every block follows one
 * pattern: font, dark colors, location, size and tab index, then event subscriptions. Data and
 * control leave this method only through the handlers it wires. Each += adds another delegate, so
 * running it twice on the same controls would make every handler fire twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using jalmeBex;
using jalmeBex.Base.Gui;
using System.Timers;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        /// <summary>
        /// Only sets properties, so every control field must already be constructed before this
        /// runs.
        /// </summary>
        private void InitializePatientFields()
        {
            // Two separate list items with empty text are made here, one for the doctor box and
            // one for the department box further down. Each box gets its own item as both Tag and
            // m_objTag, so within one box the two properties reach the same instance, but the two
            // boxes never share one.
            System.Windows.Forms.ListViewItem listViewItem_其他科室 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem_其他科室2 = new System.Windows.Forms.ListViewItem("");
            this.label18.AutoSize = true;
            // Every caption and box here uses the same font family at 10.5 points with the same
            // charset byte. GraphicsUnit.Point means the pixel size follows screen DPI instead of
            // staying fixed, so the pixel coordinates below assume the DPI the layout was made
            // for.
            this.label18.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.ForeColor = System.Drawing.Color.White;
            // Captions and boxes meet edge to edge. This caption starts at x 340 and is 86 wide,
            // so it ends at 426, two pixels before m_txtAddress at 428. With AutoSize on, the
            // width is recomputed from text and font at run time and the label grows rightward
            // from its Location, so a longer caption runs under its box rather than shifting left.
            this.label18.Location = new System.Drawing.Point(340, 85);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(86, 24);
            this.label18.TabIndex = 100;
            this.label18.Text = "联系地址:";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.White;
            // The same right-edge rule applies here: 292 + 86 = 378, three pixels before the
            // read-only box at 381. Captions sit at y 120 against boxes at y 118, so the 24-pixel
            // text sits roughly centered inside the 31-pixel box height.
            this.label8.Location = new System.Drawing.Point(292, 120);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 24);
            this.label8.TabIndex = 81;
            this.label8.Text = "申请时间:";
            // 
            // m_txtDeliverDate
            // 
            this.m_txtDeliverDate.AccessibleDescription = "申请时间";
            // Every data-entry control in this method pairs AccessibleName "0" with its field
            // caption in AccessibleDescription. When adding a field, set both so it is configured
            // like its neighbors.
            this.m_txtDeliverDate.AccessibleName = "0";
            // Input boxes use a 65,65,65 background with white text throughout, while captions and
            // panels use darker 37 or 40 grays. A new field needs the same values to match the
            // rest of the area.
            this.m_txtDeliverDate.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtDeliverDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtDeliverDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtDeliverDate.ForeColor = System.Drawing.Color.White;
            this.m_txtDeliverDate.Location = new System.Drawing.Point(381, 118);
            this.m_txtDeliverDate.Margin = new System.Windows.Forms.Padding(4);
            // MaxLength limits only what the user types; text assigned from code is never cut to
            // 11 characters. With ReadOnly set below, the limit only matters if ReadOnly is
            // cleared later.
            this.m_txtDeliverDate.MaxLength = 11;
            this.m_txtDeliverDate.Name = "m_txtDeliverDate";
            // ReadOnly refuses typing and pasting, but the box stays focusable and selectable, so
            // the value can still be copied and the box remains in the tab order.
            this.m_txtDeliverDate.ReadOnly = true;
            this.m_txtDeliverDate.Size = new System.Drawing.Size(141, 31);
            this.m_txtDeliverDate.TabIndex = 88;
            // 
            // m_txtRecordDate
            // 
            this.m_txtRecordDate.AccessibleDescription = "检查时间";
            this.m_txtRecordDate.AccessibleName = "0";
            this.m_txtRecordDate.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtRecordDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtRecordDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtRecordDate.ForeColor = System.Drawing.Color.White;
            // The examination-time box is on the first row at x 876, the same column as the
            // department box at (876, 118). Its caption label1 ends at 788 + 86 = 874.
            this.m_txtRecordDate.Location = new System.Drawing.Point(876, 8);
            this.m_txtRecordDate.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtRecordDate.MaxLength = 11;
            this.m_txtRecordDate.Name = "m_txtRecordDate";
            this.m_txtRecordDate.ReadOnly = true;
            this.m_txtRecordDate.Size = new System.Drawing.Size(141, 31);
            this.m_txtRecordDate.TabIndex = 71;
            // 
            // m_txtAge
            // 
            this.m_txtAge.AccessibleDescription = "年龄";
            this.m_txtAge.AccessibleName = "0";
            this.m_txtAge.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtAge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtAge.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtAge.ForeColor = System.Drawing.Color.White;
            // Row two holds name, sex and age. The sex caption ends at 553 + 58 = 611, right
            // before the combo at 612. The age caption ends at 705 + 58 = 763, right before this
            // box at 764.
            this.m_txtAge.Location = new System.Drawing.Point(764, 44);
            this.m_txtAge.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtAge.Name = "m_txtAge";
            this.m_txtAge.Size = new System.Drawing.Size(67, 31);
            this.m_txtAge.TabIndex = 77;
            this.m_txtAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Four handlers share this box. For a typed key, WinForms raises KeyDown, then
            // KeyPress, then TextChanged only if the character is accepted. A KeyPress handler
            // that sets Handled therefore stops the character before m_txtAge_TextChanged sees it.
            // Leave runs when focus moves away, after all typing is done.
            this.m_txtAge.TextChanged += new System.EventHandler(this.m_txtAge_TextChanged);
            // KeyDown goes to m_txtPathologyID_KeyDown, which is also attached to
            // m_txtApplyDoctor, m_txtAddress, m_txtDept, m_txtBedNO, m_txtArea, m_txtBinTime,
            // m_txtApplyID, m_txtBultraSoundID and both date pickers. A change to that handler
            // affects all of them, and it can tell them apart only through its sender argument.
            this.m_txtAge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            this.m_txtAge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtAge_KeyPress);
            this.m_txtAge.Leave += new System.EventHandler(this.m_txtAge_Leave);
            // 
            // m_cboSex
            // 
            this.m_cboSex.AccessibleDescription = "性别";
            this.m_cboSex.AccessibleName = "0";
            this.m_cboSex.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // DropDownList limits the user to the listed entries, so the shown text is always one
            // of them or empty. Until something sets SelectedIndex, it stays at -1 and nothing is
            // shown.
            this.m_cboSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboSex.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // ForeColor uses the system highlight color instead of the white used on the other
            // inputs, so its shade follows the Windows color settings.
            this.m_cboSex.ForeColor = System.Drawing.SystemColors.Highlight;
            // The order is male, female, unknown at indexes 0, 1 and 2. Anything that maps
            // SelectedIndex to a value depends on this order, so new entries belong at the end.
            this.m_cboSex.Items.AddRange(new object[] {
            "男",
            "女",
            "未知"});
            this.m_cboSex.Location = new System.Drawing.Point(612, 44);
            this.m_cboSex.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboSex.Name = "m_cboSex";
            this.m_cboSex.Size = new System.Drawing.Size(59, 31);
            this.m_cboSex.TabIndex = 76;
            // SelectedIndexChanged fires for changes made in code as well as by the user.
            // Assigning SelectedIndex while loading a record therefore also runs
            // m_cboSex_SelectedIndexChanged.
            this.m_cboSex.SelectedIndexChanged += new System.EventHandler(this.m_cboSex_SelectedIndexChanged);
            // 
            // m_txtApplyDoctor
            // 
            this.m_txtApplyDoctor.AccessibleDescription = "申请医生";
            this.m_txtApplyDoctor.AccessibleName = "0";
            this.m_txtApplyDoctor.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // The properties from blEmptyDefaultString through SelectedValue belong to this box's
            // own control type rather than to a plain TextBox. The department box gets the same
            // set, except that its BorderWidth is 1 where this one is -1.
            this.m_txtApplyDoctor.blEmptyDefaultString = true;
            this.m_txtApplyDoctor.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_txtApplyDoctor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtApplyDoctor.BorderWidth = -1;
            this.m_txtApplyDoctor.DisplayMember = "";
            this.m_txtApplyDoctor.EmptyTextTip = null;
            this.m_txtApplyDoctor.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtApplyDoctor.ForeColor = System.Drawing.Color.White;
            this.m_txtApplyDoctor.IsEnterShow = true;
            this.m_txtApplyDoctor.IsNullReturn = false;
            // Fourth row: label7 ends at 533 + 94 = 627, two pixels before this box at 629. The
            // box ends at 629 + 140 = 769, leaving room for label6 at 780.
            this.m_txtApplyDoctor.Location = new System.Drawing.Point(629, 118);
            this.m_txtApplyDoctor.m_objTag = listViewItem_其他科室;
            this.m_txtApplyDoctor.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtApplyDoctor.Name = "m_txtApplyDoctor";
            this.m_txtApplyDoctor.SelectedValue = "";
            this.m_txtApplyDoctor.Size = new System.Drawing.Size(140, 31);
            this.m_txtApplyDoctor.TabIndex = 89;
            this.m_txtApplyDoctor.Tag = listViewItem_其他科室;
            this.m_txtApplyDoctor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // m_txtAddress
            // 
            this.m_txtAddress.AccessibleDescription = "联系地址";
            this.m_txtAddress.AccessibleName = "0";
            this.m_txtAddress.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtAddress.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtAddress.ForeColor = System.Drawing.Color.White;
            // This is the widest header input, 379 pixels from x 428, so it ends at 807, just
            // before the F1 hint label at 821 on the same row.
            this.m_txtAddress.Location = new System.Drawing.Point(428, 81);
            this.m_txtAddress.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtAddress.Name = "m_txtAddress";
            this.m_txtAddress.Size = new System.Drawing.Size(379, 31);
            this.m_txtAddress.TabIndex = 81;
            this.m_txtAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // KeyPress runs before the character is inserted, so m_txtAddress_KeyPress can refuse
            // a key by setting Handled. The shared KeyDown handler above always runs first.
            this.m_txtAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtAddress_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(553, 46);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 24);
            this.label15.TabIndex = 95;
            // A leading asterisk appears on the captions for name, sex, age, applying doctor and
            // department. This method only draws the mark; it enforces nothing.
            this.label15.Text = "*性别:";
            // 
            // m_txtDept
            // 
            this.m_txtDept.AccessibleDescription = "申请科室";
            this.m_txtDept.AccessibleName = "0";
            this.m_txtDept.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtDept.blEmptyDefaultString = true;
            this.m_txtDept.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.m_txtDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtDept.BorderWidth = 1;
            this.m_txtDept.DisplayMember = "";
            this.m_txtDept.EmptyTextTip = null;
            this.m_txtDept.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtDept.ForeColor = System.Drawing.Color.White;
            this.m_txtDept.IsEnterShow = true;
            this.m_txtDept.IsNullReturn = false;
            this.m_txtDept.Location = new System.Drawing.Point(876, 118);
            this.m_txtDept.m_objTag = listViewItem_其他科室2;
            this.m_txtDept.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtDept.Name = "m_txtDept";
            this.m_txtDept.SelectedValue = "";
            this.m_txtDept.Size = new System.Drawing.Size(140, 31);
            this.m_txtDept.TabIndex = 90;
            this.m_txtDept.Tag = listViewItem_其他科室2;
            this.m_txtDept.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(705, 46);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(58, 24);
            this.label16.TabIndex = 97;
            this.label16.Text = "*年龄:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(533, 120);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 24);
            this.label7.TabIndex = 79;
            this.label7.Text = "*申请医师:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.White;
            // label6 ends at 780 + 94 = 874, two pixels before the department box at 876. That box
            // ends at 876 + 140 = 1016, 16 pixels before the side buttons at x 1032.
            this.label6.Location = new System.Drawing.Point(780, 120);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 24);
            this.label6.TabIndex = 76;
            this.label6.Text = "*申请科室:";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = "";
            this.label1.AccessibleName = "";
            this.label1.AutoSize = true;
            // label1, label4 and label14 set an explicit 37,37,37 background, while the other
            // captions take their parent's ambient BackColor. If the parent color changes, these
            // three keep the darker shade.
            this.label1.BackColor = System.Drawing.Color.FromArgb(37, 37, 37);
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(788, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 24);
            this.label1.TabIndex = 109;
            this.label1.Text = "检查时间:";
            // 
            // label_ID
            // 
            this.label_ID.AutoSize = true;
            // This label shows the shortcut text only, slightly larger at 10.8 points and in the
            // 133,215,228 accent color. Nothing in this method attaches a key handler for it.
            this.label_ID.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ID.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.label_ID.Location = new System.Drawing.Point(821, 85);
            this.label_ID.Name = "label_ID";
            this.label_ID.Size = new System.Drawing.Size(193, 25);
            this.label_ID.TabIndex = 125;
            this.label_ID.Text = "F1-打开身份证读卡器";
            // 
            // groupBox_birads
            // 
            this.groupBox_birads.Controls.Add(this.btn_SaveReportImage);
            this.groupBox_birads.Controls.Add(this.btn_GetReportImage);
            this.groupBox_birads.Controls.Add(this.panel_Manual_BIRADS);
            this.groupBox_birads.Controls.Add(this.m_pnlBI_RADS);
            this.groupBox_birads.Controls.Add(this.flowLayoutPanel2);
            this.groupBox_birads.Controls.Add(this.flowLayoutPanel_MR);
            this.groupBox_birads.Controls.Add(this.flowLayoutPanel1);
            this.groupBox_birads.Controls.Add(this.flowLayoutPanel_ML);
            // The group starts at y 190, below the five header rows, and is 1201 by 440. Child
            // coordinates are relative to the group, so the buttons at y 17 sit 190 + 17 = 207
            // pixels below the top of the group's parent.
            this.groupBox_birads.Location = new System.Drawing.Point(23, 190);
            this.groupBox_birads.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_birads.Name = "groupBox_birads";
            this.groupBox_birads.Padding = new System.Windows.Forms.Padding(1);
            this.groupBox_birads.Size = new System.Drawing.Size(1201, 440);
            this.groupBox_birads.TabIndex = 135;
            this.groupBox_birads.TabStop = false;
            // 
            // btn_SaveReportImage
            // 
            this.btn_SaveReportImage.BackColor = System.Drawing.Color.Transparent;
            this.btn_SaveReportImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_SaveReportImage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_SaveReportImage.FlatAppearance.BorderSize = 0;
            this.btn_SaveReportImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_SaveReportImage.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_SaveReportImage.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            // Images come from the project's resources class, so renaming or removing the save
            // resource breaks the build, not just the look.
            this.btn_SaveReportImage.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.save;
            // The two image buttons sit side by side. Refresh runs from x 13 to 153 and save from
            // 159 to 299, each 140 wide, leaving 20 pixels before the AI BI-RADS panel at 319.
            this.btn_SaveReportImage.Location = new System.Drawing.Point(159, 17);
            this.btn_SaveReportImage.Name = "btn_SaveReportImage";
            this.btn_SaveReportImage.Size = new System.Drawing.Size(140, 42);
            this.btn_SaveReportImage.TabIndex = 133;
            this.btn_SaveReportImage.Text = "保存报告图";
            this.btn_SaveReportImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // UseVisualStyleBackColor is false so that the Transparent BackColor is honored; with
            // it true, the visual-style background would be drawn instead. BorderSize 0 above
            // removes the flat border, unlike the side buttons, which keep the default one.
            this.btn_SaveReportImage.UseVisualStyleBackColor = false;
            this.btn_SaveReportImage.Click += new System.EventHandler(this.btn_SaveReportImage_Click);
            // Five buttons share btn_MouseEnter and btn_MouseLeave. The handlers receive the
            // button as sender, so a hover effect written there applies to every one of them.
            this.btn_SaveReportImage.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_SaveReportImage.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btn_GetReportImage
            // 
            this.btn_GetReportImage.BackColor = System.Drawing.Color.Transparent;
            this.btn_GetReportImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_GetReportImage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_GetReportImage.FlatAppearance.BorderSize = 0;
            this.btn_GetReportImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_GetReportImage.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_GetReportImage.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.btn_GetReportImage.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.fresh2;
            this.btn_GetReportImage.Location = new System.Drawing.Point(13, 17);
            this.btn_GetReportImage.Name = "btn_GetReportImage";
            this.btn_GetReportImage.Size = new System.Drawing.Size(140, 42);
            this.btn_GetReportImage.TabIndex = 133;
            this.btn_GetReportImage.Text = "刷新报告图";
            this.btn_GetReportImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_GetReportImage.UseVisualStyleBackColor = false;
            this.btn_GetReportImage.Click += new System.EventHandler(this.btn_GetReportImage_Click);
            this.btn_GetReportImage.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_GetReportImage.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // panel_Manual_BIRADS
            // 
            this.panel_Manual_BIRADS.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panel_Manual_BIRADS.Controls.Add(this.m_cboLeftBI_RADS_Manual);
            this.panel_Manual_BIRADS.Controls.Add(this.m_cboRightBI_RADS_Manual);
            this.panel_Manual_BIRADS.Controls.Add(this.label52);
            this.panel_Manual_BIRADS.Controls.Add(this.label51);
            this.panel_Manual_BIRADS.Controls.Add(this.label50);
            this.panel_Manual_BIRADS.Location = new System.Drawing.Point(743, 15);
            this.panel_Manual_BIRADS.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Manual_BIRADS.Name = "panel_Manual_BIRADS";
            this.panel_Manual_BIRADS.Padding = new System.Windows.Forms.Padding(1);
            this.panel_Manual_BIRADS.Size = new System.Drawing.Size(420, 45);
            this.panel_Manual_BIRADS.TabIndex = 132;
            // The panel starts hidden. Its combos keep their handlers while hidden, but the user
            // cannot reach them until the panel's Visible is set to true.
            this.panel_Manual_BIRADS.Visible = false;
            // 
            // m_cboLeftBI_RADS_Manual
            // 
            this.m_cboLeftBI_RADS_Manual.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboLeftBI_RADS_Manual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboLeftBI_RADS_Manual.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboLeftBI_RADS_Manual.ForeColor = System.Drawing.Color.White;
            this.m_cboLeftBI_RADS_Manual.FormattingEnabled = true;
            // There are eight entries. Index 0 is "none" and index k + 1 holds category k, so
            // category 4 is at index 5 and category 6 at index 7. Turning SelectedIndex into a
            // category number means subtracting one, and index 0 has no category.
            this.m_cboLeftBI_RADS_Manual.Items.AddRange(new object[] {
            "无",
            "0类",
            "1类",
            "2类",
            "3类",
            "4类",
            "5类",
            "6类"});
            this.m_cboLeftBI_RADS_Manual.Location = new System.Drawing.Point(217, 6);
            this.m_cboLeftBI_RADS_Manual.Margin = new System.Windows.Forms.Padding(1);
            this.m_cboLeftBI_RADS_Manual.Name = "m_cboLeftBI_RADS_Manual";
            this.m_cboLeftBI_RADS_Manual.Size = new System.Drawing.Size(60, 28);
            this.m_cboLeftBI_RADS_Manual.TabIndex = 128;
            // Both SelectedIndexChanged and Click are wired. Click fires when the box is clicked
            // to open the list, before any new choice is made. SelectedIndexChanged fires only
            // when the index actually changes, including changes made from code.
            this.m_cboLeftBI_RADS_Manual.SelectedIndexChanged += new System.EventHandler(this.m_cboLeftBI_RADS_Manual_SelectedIndexChanged);
            this.m_cboLeftBI_RADS_Manual.Click += new System.EventHandler(this.m_cboLeftBI_RADS_Manual_Click);
            // 
            // m_cboRightBI_RADS_Manual
            // 
            this.m_cboRightBI_RADS_Manual.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboRightBI_RADS_Manual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboRightBI_RADS_Manual.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboRightBI_RADS_Manual.ForeColor = System.Drawing.Color.White;
            this.m_cboRightBI_RADS_Manual.FormattingEnabled = true;
            // These are the same eight entries in the same order as the left combo, so one index
            // means the same category on both sides.
            this.m_cboRightBI_RADS_Manual.Items.AddRange(new object[] {
            "无",
            "0类",
            "1类",
            "2类",
            "3类",
            "4类",
            "5类",
            "6类"});
            this.m_cboRightBI_RADS_Manual.Location = new System.Drawing.Point(330, 6);
            this.m_cboRightBI_RADS_Manual.Margin = new System.Windows.Forms.Padding(1);
            this.m_cboRightBI_RADS_Manual.Name = "m_cboRightBI_RADS_Manual";
            this.m_cboRightBI_RADS_Manual.Size = new System.Drawing.Size(60, 28);
            this.m_cboRightBI_RADS_Manual.TabIndex = 130;
            this.m_cboRightBI_RADS_Manual.SelectedIndexChanged += new System.EventHandler(this.m_cboRightBI_RADS_Manual_SelectedIndexChanged);
            this.m_cboRightBI_RADS_Manual.Click += new System.EventHandler(this.m_cboRightBI_RADS_Manual_Click);
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label52.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.label52.Location = new System.Drawing.Point(280, 1);
            this.label52.Margin = new System.Windows.Forms.Padding(1);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(60, 38);
            this.label52.TabIndex = 129;
            // label52 spans x 280 to 340 while the right combo starts at 330. The trailing spaces,
            // combined with MiddleRight alignment, keep the visible word clear of that 10-pixel
            // overlap.
            this.label52.Text = "右乳  ";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label51
            // 
            this.label51.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label51.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.label51.Location = new System.Drawing.Point(170, 1);
            this.label51.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(60, 38);
            this.label51.TabIndex = 127;
            this.label51.Text = "左乳  ";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label50
            // 
            this.label50.Dock = System.Windows.Forms.DockStyle.Left;
            this.label50.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label50.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.label50.Location = new System.Drawing.Point(1, 1);
            this.label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(200, 43);
            this.label50.TabIndex = 126;
            this.label50.Text = "专家修正BI-RADS分级:";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlBI_RADS
            // 
            this.m_pnlBI_RADS.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            // This panel uses the same five-part layout as the manual panel: a left-docked title,
            // then a caption and combo for each side. That keeps the AI grade and the expert grade
            // aligned one above the other in meaning, if not exactly in pixels.
            this.m_pnlBI_RADS.Controls.Add(this.m_cboLeftBI_RADS);
            this.m_pnlBI_RADS.Controls.Add(this.m_cboRightBI_RADS);
            this.m_pnlBI_RADS.Controls.Add(this.label43);
            this.m_pnlBI_RADS.Controls.Add(this.label36);
            this.m_pnlBI_RADS.Controls.Add(this.label_AI_BIRADS);
            this.m_pnlBI_RADS.Location = new System.Drawing.Point(319, 15);
            this.m_pnlBI_RADS.Margin = new System.Windows.Forms.Padding(0);
            this.m_pnlBI_RADS.Name = "m_pnlBI_RADS";
            this.m_pnlBI_RADS.Padding = new System.Windows.Forms.Padding(1);
            this.m_pnlBI_RADS.Size = new System.Drawing.Size(420, 45);
            this.m_pnlBI_RADS.TabIndex = 132;
            // 
            // m_cboLeftBI_RADS
            // 
            this.m_cboLeftBI_RADS.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboLeftBI_RADS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // The AI-grade combos are disabled and get no items in this method. They start empty,
            // the user cannot change them, and anything they show must be filled in from code.
            this.m_cboLeftBI_RADS.Enabled = false;
            this.m_cboLeftBI_RADS.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboLeftBI_RADS.ForeColor = System.Drawing.Color.White;
            this.m_cboLeftBI_RADS.FormattingEnabled = true;
            this.m_cboLeftBI_RADS.Location = new System.Drawing.Point(224, 6);
            this.m_cboLeftBI_RADS.Margin = new System.Windows.Forms.Padding(1);
            this.m_cboLeftBI_RADS.Name = "m_cboLeftBI_RADS";
            this.m_cboLeftBI_RADS.Size = new System.Drawing.Size(60, 28);
            this.m_cboLeftBI_RADS.TabIndex = 128;
            // 
            // m_cboRightBI_RADS
            // 
            this.m_cboRightBI_RADS.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboRightBI_RADS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboRightBI_RADS.Enabled = false;
            this.m_cboRightBI_RADS.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboRightBI_RADS.ForeColor = System.Drawing.Color.White;
            this.m_cboRightBI_RADS.FormattingEnabled = true;
            this.m_cboRightBI_RADS.Location = new System.Drawing.Point(334, 6);
            this.m_cboRightBI_RADS.Margin = new System.Windows.Forms.Padding(1);
            this.m_cboRightBI_RADS.Name = "m_cboRightBI_RADS";
            this.m_cboRightBI_RADS.Size = new System.Drawing.Size(60, 28);
            this.m_cboRightBI_RADS.TabIndex = 130;
            // 
            // label43
            // 
            this.label43.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label43.Location = new System.Drawing.Point(286, 1);
            this.label43.Margin = new System.Windows.Forms.Padding(1);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(60, 38);
            this.label43.TabIndex = 129;
            this.label43.Text = "右乳  ";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.label36.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label36.Location = new System.Drawing.Point(174, 1);
            this.label36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(60, 38);
            this.label36.TabIndex = 127;
            this.label36.Text = "左乳  ";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_AI_BIRADS
            // 
            this.label_AI_BIRADS.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.label_AI_BIRADS.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_AI_BIRADS.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_AI_BIRADS.Location = new System.Drawing.Point(1, 1);
            this.label_AI_BIRADS.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_AI_BIRADS.Name = "label_AI_BIRADS";
            this.label_AI_BIRADS.Size = new System.Drawing.Size(200, 43);
            this.label_AI_BIRADS.TabIndex = 126;
            // The leading space keeps the text off the left edge, because docking places the label
            // flush against the 1-pixel padding.
            this.label_AI_BIRADS.Text = " AI乳腺癌BI-RADS分级:";
            this.label_AI_BIRADS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.flowLayoutPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // This strip spans x 11 to 11 + 1160 = 1171 at y 252, the same band as
            // flowLayoutPanel_MR at x 793. It was added to the group before _MR, so it is drawn in
            // front where they overlap.
            this.flowLayoutPanel2.Location = new System.Drawing.Point(11, 252);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(1160, 180);
            this.flowLayoutPanel2.TabIndex = 131;
            // WrapContents false with AutoScroll true lays children out in a single row. A
            // horizontal scroll bar appears once they are wider than the panel, instead of a
            // second row starting.
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // flowLayoutPanel_MR
            // 
            this.flowLayoutPanel_MR.AutoScroll = true;
            this.flowLayoutPanel_MR.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.flowLayoutPanel_MR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel_MR.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flowLayoutPanel_MR.Location = new System.Drawing.Point(793, 252);
            this.flowLayoutPanel_MR.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel_MR.Name = "flowLayoutPanel_MR";
            this.flowLayoutPanel_MR.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel_MR.Size = new System.Drawing.Size(400, 180);
            this.flowLayoutPanel_MR.TabIndex = 131;
            this.flowLayoutPanel_MR.WrapContents = false;
            // 
            // flowLayoutPanel_ML
            // 
            this.flowLayoutPanel_ML.AutoScroll = true;
            this.flowLayoutPanel_ML.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.flowLayoutPanel_ML.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel_ML.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // _ML at y 66 and _MR at y 252, each 180 tall, stack in the right column. 66 + 180 =
            // 246 leaves a 6-pixel gap, and 252 + 180 = 432 stays inside the group's 440-pixel
            // height.
            this.flowLayoutPanel_ML.Location = new System.Drawing.Point(793, 66);
            this.flowLayoutPanel_ML.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel_ML.Name = "flowLayoutPanel_ML";
            this.flowLayoutPanel_ML.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel_ML.Size = new System.Drawing.Size(400, 180);
            this.flowLayoutPanel_ML.TabIndex = 131;
            this.flowLayoutPanel_ML.WrapContents = false;
            // 
            // m_txtInPatientID
            // 
            this.m_txtInPatientID.AccessibleDescription = "住院号";
            this.m_txtInPatientID.AccessibleName = "0";
            this.m_txtInPatientID.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtInPatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtInPatientID.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtInPatientID.ForeColor = System.Drawing.Color.White;
            this.m_txtInPatientID.Location = new System.Drawing.Point(379, 240);
            this.m_txtInPatientID.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtInPatientID.Name = "m_txtInPatientID";
            this.m_txtInPatientID.Size = new System.Drawing.Size(141, 31);
            this.m_txtInPatientID.TabIndex = 83;
            // This box, m_txtBedNO, m_txtArea and m_txtBinTime, together with captions label10 to
            // label13, are all created hidden on a row at y 240. Hidden boxes still hold Text set
            // from code and still raise TextChanged then, but they take no focus and no tab stop.
            this.m_txtInPatientID.Visible = false;
            // Its TextChanged and KeyDown handlers are shared with m_txtReportID, so both boxes
            // run the same code when their text changes or a key goes down.
            this.m_txtInPatientID.TextChanged += new System.EventHandler(this.m_txtInPatientID_TextChanged);
            this.m_txtInPatientID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtInPatientID_KeyDown);
            // 
            // m_txtBedNO
            // 
            this.m_txtBedNO.AccessibleDescription = "病床号";
            this.m_txtBedNO.AccessibleName = "0";
            this.m_txtBedNO.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtBedNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtBedNO.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtBedNO.ForeColor = System.Drawing.Color.White;
            this.m_txtBedNO.Location = new System.Drawing.Point(957, 240);
            this.m_txtBedNO.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtBedNO.Name = "m_txtBedNO";
            this.m_txtBedNO.Size = new System.Drawing.Size(53, 31);
            this.m_txtBedNO.TabIndex = 86;
            this.m_txtBedNO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtBedNO.Visible = false;
            this.m_txtBedNO.TextChanged += new System.EventHandler(this.m_txtBedNO_TextChanged);
            this.m_txtBedNO.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            this.m_txtBedNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtBedNO_KeyPress);
            // 
            // m_txtArea
            // 
            this.m_txtArea.AccessibleDescription = "病区";
            this.m_txtArea.AccessibleName = "0";
            this.m_txtArea.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtArea.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtArea.ForeColor = System.Drawing.Color.White;
            this.m_txtArea.Location = new System.Drawing.Point(763, 240);
            this.m_txtArea.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtArea.Name = "m_txtArea";
            this.m_txtArea.Size = new System.Drawing.Size(121, 31);
            this.m_txtArea.TabIndex = 85;
            this.m_txtArea.Visible = false;
            this.m_txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // m_txtBinTime
            // 
            this.m_txtBinTime.AccessibleDescription = "住院次数";
            this.m_txtBinTime.AccessibleName = "0";
            this.m_txtBinTime.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtBinTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtBinTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtBinTime.ForeColor = System.Drawing.Color.White;
            this.m_txtBinTime.Location = new System.Drawing.Point(621, 240);
            this.m_txtBinTime.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtBinTime.Name = "m_txtBinTime";
            this.m_txtBinTime.Size = new System.Drawing.Size(59, 31);
            this.m_txtBinTime.TabIndex = 84;
            this.m_txtBinTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtBinTime.Visible = false;
            this.m_txtBinTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            this.m_txtBinTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtBinTime_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            // The hidden captions follow the same right-edge rule as the header. label13 ends at
            // 907 + 50 = 957, exactly where m_txtBedNO starts, and label10 ends at 307 + 68 = 375,
            // just before m_txtInPatientID at 379.
            this.label13.Location = new System.Drawing.Point(907, 242);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 24);
            this.label13.TabIndex = 90;
            this.label13.Text = "床号:";
            this.label13.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(709, 242);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 24);
            this.label12.TabIndex = 88;
            this.label12.Text = "病区:";
            this.label12.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(533, 242);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 24);
            this.label11.TabIndex = 86;
            this.label11.Text = "住院次数:";
            this.label11.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(307, 242);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 24);
            this.label10.TabIndex = 84;
            this.label10.Text = "住院号:";
            this.label10.Visible = false;
            // 
            // m_txtIDCard
            // 
            this.m_txtIDCard.AccessibleDescription = "病区";
            this.m_txtIDCard.AccessibleName = "0";
            this.m_txtIDCard.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtIDCard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtIDCard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtIDCard.ForeColor = System.Drawing.Color.White;
            // Third row: the box runs from x 136 to 136 + 190 = 326, leaving 14 pixels before the
            // address caption at 340. It is wider than the 141 used by the other first-column
            // boxes.
            this.m_txtIDCard.Location = new System.Drawing.Point(136, 81);
            this.m_txtIDCard.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtIDCard.Name = "m_txtIDCard";
            this.m_txtIDCard.Size = new System.Drawing.Size(190, 31);
            this.m_txtIDCard.TabIndex = 80;
            // This box has the fullest set of handlers: TextChanged, KeyDown, KeyPress and Leave,
            // each its own method rather than the shared KeyDown used by most header boxes.
            this.m_txtIDCard.TextChanged += new System.EventHandler(this.m_txtIDCard_TextChanged);
            this.m_txtIDCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtIDCard_KeyDown);
            this.m_txtIDCard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtIDCard_KeyPress);
            this.m_txtIDCard.Leave += new System.EventHandler(this.m_txtIDCard_Leave);
            // 
            // m_txtReportID
            // 
            this.m_txtReportID.AccessibleDescription = "住院号";
            this.m_txtReportID.AccessibleName = "0";
            this.m_txtReportID.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtReportID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtReportID.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtReportID.ForeColor = System.Drawing.Color.White;
            this.m_txtReportID.Location = new System.Drawing.Point(136, 118);
            this.m_txtReportID.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtReportID.MaxLength = 20;
            this.m_txtReportID.Name = "m_txtReportID";
            // Although read-only, the box still raises KeyDown for keys pressed in it and
            // TextChanged when code sets its Text. The shared m_txtInPatientID handlers therefore
            // run for this box too.
            this.m_txtReportID.ReadOnly = true;
            this.m_txtReportID.Size = new System.Drawing.Size(141, 31);
            this.m_txtReportID.TabIndex = 83;
            this.m_txtReportID.TextChanged += new System.EventHandler(this.m_txtInPatientID_TextChanged);
            this.m_txtReportID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtInPatientID_KeyDown);
            // 
            // m_txtName
            // 
            this.m_txtName.AccessibleDescription = "姓名";
            this.m_txtName.AccessibleName = "0";
            this.m_txtName.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtName.ForeColor = System.Drawing.Color.White;
            this.m_txtName.Location = new System.Drawing.Point(136, 44);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(141, 31);
            this.m_txtName.TabIndex = 74;
            // No MaxLength is set, so the TextBox default limit applies, unlike the 20-character
            // limits on m_txtReportID and m_txtApplyID. Only its own KeyDown handler is attached.
            this.m_txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtName_KeyDown);
            // 
            // m_txtApplyID
            // 
            this.m_txtApplyID.AccessibleDescription = "申请单号";
            this.m_txtApplyID.AccessibleName = "0";
            this.m_txtApplyID.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtApplyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtApplyID.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtApplyID.ForeColor = System.Drawing.Color.White;
            // Fifth row: the screening-number box is 250 wide and runs from x 136 to 386. The
            // remark panel begins at 394 on the same row.
            this.m_txtApplyID.Location = new System.Drawing.Point(136, 154);
            this.m_txtApplyID.Margin = new System.Windows.Forms.Padding(4);
            // The 20-character limit applies to typing only; text assigned from code is not
            // shortened.
            this.m_txtApplyID.MaxLength = 20;
            this.m_txtApplyID.Name = "m_txtApplyID";
            this.m_txtApplyID.Size = new System.Drawing.Size(250, 31);
            this.m_txtApplyID.TabIndex = 87;
            this.m_txtApplyID.TextChanged += new System.EventHandler(this.m_txtApplyID_TextChanged);
            this.m_txtApplyID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            this.m_txtApplyID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtApplyID_KeyPress);
            // 
            // m_txtBultraSoundID
            // 
            this.m_txtBultraSoundID.AccessibleDescription = "超声号";
            this.m_txtBultraSoundID.AccessibleName = "0";
            this.m_txtBultraSoundID.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtBultraSoundID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtBultraSoundID.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtBultraSoundID.ForeColor = System.Drawing.Color.White;
            // First row: the ultrasound number is read-only like the report number further down.
            // label4 ends at 65 + 68 = 133, just before the shared first input column at x 136.
            this.m_txtBultraSoundID.Location = new System.Drawing.Point(136, 8);
            this.m_txtBultraSoundID.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtBultraSoundID.Name = "m_txtBultraSoundID";
            this.m_txtBultraSoundID.ReadOnly = true;
            this.m_txtBultraSoundID.Size = new System.Drawing.Size(141, 31);
            // Tab order follows TabIndex, not screen position. The inputs run ultrasound number
            // 70, record time 71, name 74, sex 76, age 77, ID card 80, address 81, report number
            // 83, screening number 87, application time 88, doctor 89, department 90.
            this.m_txtBultraSoundID.TabIndex = 70;
            this.m_txtBultraSoundID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(37, 37, 37);
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(65, 10);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 24);
            this.label4.TabIndex = 72;
            this.label4.Text = "超声号:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.FromArgb(37, 37, 37);
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.White;
            // The spaces inside this caption pad a two-character field name toward the width of
            // the four-character captions. The label still ends at 53 + 78 = 131, in line with the
            // other first-column captions.
            this.label14.Location = new System.Drawing.Point(53, 46);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(78, 24);
            this.label14.TabIndex = 92;
            this.label14.Text = "*姓    名:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(45, 158);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 24);
            this.label5.TabIndex = 74;
            this.label5.Text = "筛查编号:";
            // 
            // m_lblIDCard_Normal
            // 
            this.m_lblIDCard_Normal.AutoSize = true;
            this.m_lblIDCard_Normal.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblIDCard_Normal.ForeColor = System.Drawing.Color.White;
            this.m_lblIDCard_Normal.Location = new System.Drawing.Point(45, 85);
            this.m_lblIDCard_Normal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_lblIDCard_Normal.Name = "m_lblIDCard_Normal";
            this.m_lblIDCard_Normal.Size = new System.Drawing.Size(86, 24);
            this.m_lblIDCard_Normal.TabIndex = 123;
            this.m_lblIDCard_Normal.Text = "身份证号:";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label48.ForeColor = System.Drawing.Color.White;
            // label48 ends at 28 + 104 = 132, in line with the other captions before the input
            // column at 136.
            this.label48.Location = new System.Drawing.Point(28, 120);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(104, 24);
            this.label48.TabIndex = 84;
            this.label48.Text = "超声报告号:";
            // 
            // m_lblNewInfo
            // 
            this.m_lblNewInfo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_lblNewInfo.ForeColor = System.Drawing.SystemColors.Highlight;
            this.m_lblNewInfo.Location = new System.Drawing.Point(9, 1);
            this.m_lblNewInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_lblNewInfo.Name = "m_lblNewInfo";
            this.m_lblNewInfo.Size = new System.Drawing.Size(80, 20);
            this.m_lblNewInfo.TabIndex = 54;
            this.m_lblNewInfo.Text = "【新单】";
            this.m_lblNewInfo.Visible = false;
            // 
            // btn_OpenDependForm
            // 
            this.btn_OpenDependForm.BackColor = System.Drawing.Color.Transparent;
            this.btn_OpenDependForm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_OpenDependForm.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.btn_OpenDependForm.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(248, 252, 255);
            // With FlatStyle Flat and no BorderSize set, the default 1-pixel border is drawn in
            // the accent color, unlike the report-image buttons, whose border is set to 0.
            this.btn_OpenDependForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_OpenDependForm.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_OpenDependForm.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.btn_OpenDependForm.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.registration;
            // The three side buttons stack at x 1032, 40 tall with 20-pixel gaps: save-as at y 12
            // to 52, phone correction at 72 to 112, and screening registration at 132 to 172.
            this.btn_OpenDependForm.Location = new System.Drawing.Point(1032, 132);
            this.btn_OpenDependForm.Margin = new System.Windows.Forms.Padding(4);
            this.btn_OpenDependForm.Name = "btn_OpenDependForm";
            this.btn_OpenDependForm.Size = new System.Drawing.Size(170, 40);
            this.btn_OpenDependForm.TabIndex = 100;
            this.btn_OpenDependForm.Text = "乳腺癌筛查登记";
            this.btn_OpenDependForm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_OpenDependForm.UseVisualStyleBackColor = false;
            this.btn_OpenDependForm.Click += new System.EventHandler(this.btn_OpenDependForm_Click);
            this.btn_OpenDependForm.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_OpenDependForm.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.White;
            this.label30.Location = new System.Drawing.Point(836, 48);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(18, 23);
            this.label30.TabIndex = 124;
            // A bare asterisk at x 836, just past the age box, which ends at 764 + 67 = 831. It
            // adds a required mark after that field as well as before its caption.
            this.label30.Text = "*";
            // 
            // btn_AlterPhone
            // 
            this.btn_AlterPhone.BackColor = System.Drawing.Color.Transparent;
            this.btn_AlterPhone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_AlterPhone.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.btn_AlterPhone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_AlterPhone.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_AlterPhone.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.btn_AlterPhone.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.change;
            this.btn_AlterPhone.Location = new System.Drawing.Point(1032, 72);
            this.btn_AlterPhone.Name = "btn_AlterPhone";
            this.btn_AlterPhone.Size = new System.Drawing.Size(170, 40);
            this.btn_AlterPhone.TabIndex = 133;
            this.btn_AlterPhone.Text = "更正手机号码";
            this.btn_AlterPhone.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_AlterPhone.UseVisualStyleBackColor = false;
            this.btn_AlterPhone.Click += new System.EventHandler(this.btn_AlterPhone_Click);
            this.btn_AlterPhone.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_AlterPhone.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btn_ImageSaveAs
            // 
            this.btn_ImageSaveAs.BackColor = System.Drawing.Color.Transparent;
            this.btn_ImageSaveAs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ImageSaveAs.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.btn_ImageSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ImageSaveAs.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_ImageSaveAs.ForeColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.btn_ImageSaveAs.Image = global::jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.saveas;
            this.btn_ImageSaveAs.Location = new System.Drawing.Point(1032, 12);
            this.btn_ImageSaveAs.Name = "btn_ImageSaveAs";
            this.btn_ImageSaveAs.Size = new System.Drawing.Size(170, 40);
            this.btn_ImageSaveAs.TabIndex = 133;
            this.btn_ImageSaveAs.Text = "报告图另存为";
            this.btn_ImageSaveAs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_ImageSaveAs.UseVisualStyleBackColor = false;
            this.btn_ImageSaveAs.Click += new System.EventHandler(this.btn_ImageSaveAs_Click);
            this.btn_ImageSaveAs.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btn_ImageSaveAs.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // m_dtpDeliverDate
            // 
            this.m_dtpDeliverDate.AccessibleDescription = "申请时间";
            this.m_dtpDeliverDate.AccessibleName = "0";
            // CustomFormat is used only because Format is set to Custom, so the picker shows a
            // four-digit year through seconds. Both pickers are hidden at x 1117 and carry the
            // same AccessibleDescription as the read-only boxes m_txtDeliverDate and
            // m_txtRecordDate.
            this.m_dtpDeliverDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.m_dtpDeliverDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_dtpDeliverDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_dtpDeliverDate.Location = new System.Drawing.Point(1117, 100);
            this.m_dtpDeliverDate.Margin = new System.Windows.Forms.Padding(4);
            this.m_dtpDeliverDate.Name = "m_dtpDeliverDate";
            this.m_dtpDeliverDate.Size = new System.Drawing.Size(180, 31);
            this.m_dtpDeliverDate.TabIndex = 102;
            this.m_dtpDeliverDate.Visible = false;
            // ValueChanged also fires when Value is set from code, even while the picker is
            // hidden, so loading a value into it runs m_dtpDeliverDate_ValueChanged.
            this.m_dtpDeliverDate.ValueChanged += new System.EventHandler(this.m_dtpDeliverDate_ValueChanged);
            this.m_dtpDeliverDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // m_cboCheckRoomList
            // 
            this.m_cboCheckRoomList.AccessibleName = "0";
            // The combo is hidden, empty and limited to DropDownList, so it offers nothing until
            // code fills it and shows it. Unlike the other inputs, it has no
            // AccessibleDescription.
            this.m_cboCheckRoomList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboCheckRoomList.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboCheckRoomList.FormattingEnabled = true;
            this.m_cboCheckRoomList.Location = new System.Drawing.Point(1117, 139);
            this.m_cboCheckRoomList.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboCheckRoomList.Name = "m_cboCheckRoomList";
            this.m_cboCheckRoomList.Size = new System.Drawing.Size(105, 31);
            this.m_cboCheckRoomList.TabIndex = 73;
            this.m_cboCheckRoomList.Visible = false;
            // 
            // m_btnCall
            // 
            this.m_btnCall.BackColor = System.Drawing.SystemColors.Info;
            // The button is both disabled and hidden. The & in its text makes Alt+C its mnemonic,
            // which works only once the button is visible and enabled. No Click handler is
            // attached in this method.
            this.m_btnCall.Enabled = false;
            this.m_btnCall.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuHighlight;
            this.m_btnCall.FlatAppearance.BorderSize = 0;
            this.m_btnCall.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_btnCall.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_btnCall.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_btnCall.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnCall.ForeColor = System.Drawing.Color.Black;
            this.m_btnCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnCall.Location = new System.Drawing.Point(1117, 178);
            this.m_btnCall.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnCall.Name = "m_btnCall";
            this.m_btnCall.Size = new System.Drawing.Size(107, 32);
            this.m_btnCall.TabIndex = 77;
            this.m_btnCall.Text = "叫号(&C)";
            this.m_btnCall.UseVisualStyleBackColor = false;
            this.m_btnCall.Visible = false;
            // 
            // label_Age
            // 
            this.label_Age.BackColor = System.Drawing.Color.FromArgb(50, 40, 40);
            this.label_Age.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label_Age.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Age.ForeColor = System.Drawing.Color.Aqua;
            this.label_Age.Location = new System.Drawing.Point(1032, 49);
            this.label_Age.Name = "label_Age";
            this.label_Age.Size = new System.Drawing.Size(80, 26);
            this.label_Age.TabIndex = 138;
            this.label_Age.Visible = false;
            // 
            // m_dtpRecordDate
            // 
            this.m_dtpRecordDate.AccessibleDescription = "检查时间";
            this.m_dtpRecordDate.AccessibleName = "0";
            this.m_dtpRecordDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.m_dtpRecordDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_dtpRecordDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_dtpRecordDate.Location = new System.Drawing.Point(1117, 61);
            this.m_dtpRecordDate.Margin = new System.Windows.Forms.Padding(4);
            this.m_dtpRecordDate.Name = "m_dtpRecordDate";
            this.m_dtpRecordDate.Size = new System.Drawing.Size(180, 31);
            this.m_dtpRecordDate.TabIndex = 71;
            this.m_dtpRecordDate.Visible = false;
            // This picker follows the same rule as the delivery-date picker: setting Value from
            // code raises ValueChanged and runs m_dtpRecordDate_ValueChanged.
            this.m_dtpRecordDate.ValueChanged += new System.EventHandler(this.m_dtpRecordDate_ValueChanged);
            this.m_dtpRecordDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.m_txtRemark);
            this.panel10.Controls.Add(this.label19);
            this.panel10.Location = new System.Drawing.Point(394, 154);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(623, 33);
            this.panel10.TabIndex = 142;
            // 
            // m_txtRemark
            // 
            this.m_txtRemark.AccessibleDescription = "备注";
            this.m_txtRemark.AccessibleName = "0";
            this.m_txtRemark.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtRemark.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtRemark.ForeColor = System.Drawing.Color.White;
            this.m_txtRemark.Location = new System.Drawing.Point(50, 0);
            this.m_txtRemark.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // The remark is multiline with a 200-character typing limit and a vertical scroll bar.
            // At 33 pixels tall about one line shows, so longer remarks scroll rather than growing
            // the panel.
            this.m_txtRemark.MaxLength = 200;
            this.m_txtRemark.Multiline = true;
            this.m_txtRemark.Name = "m_txtRemark";
            this.m_txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_txtRemark.Size = new System.Drawing.Size(573, 33);
            this.m_txtRemark.TabIndex = 140;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            // With AutoSize on and Dock Left, the caption's width follows its text. That width is
            // taken from the remark box, so a longer caption narrows the box.
            this.label19.Dock = System.Windows.Forms.DockStyle.Left;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(0, 0);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label19.Size = new System.Drawing.Size(50, 24);
            this.label19.TabIndex = 141;
            this.label19.Text = "备注:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tbpUltrasonicResults
            // 
            this.m_tbpUltrasonicResults.BackColor = System.Drawing.Color.White;
            this.m_tbpUltrasonicResults.Controls.Add(this.panel7);
            this.m_tbpUltrasonicResults.Controls.Add(this.m_pnlResultInfo);
            this.m_tbpUltrasonicResults.Controls.Add(this.panel2);
            // Children that set no ForeColor of their own take this white as their ambient text
            // color.
            this.m_tbpUltrasonicResults.ForeColor = System.Drawing.Color.White;
            this.m_tbpUltrasonicResults.Location = new System.Drawing.Point(4, 30);
            this.m_tbpUltrasonicResults.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbpUltrasonicResults.Name = "m_tbpUltrasonicResults";
            this.m_tbpUltrasonicResults.Size = new System.Drawing.Size(1302, 778);
            this.m_tbpUltrasonicResults.TabIndex = 2;
            this.m_tbpUltrasonicResults.Text = "住院详情";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.panel7.Controls.Add(this.tableLayoutPanel_other);
            // Dock Fill makes panel7 take whatever its docked siblings leave. The recorded y of 35
            // plus height 743 equals the page's 778, so the fill area begins 35 pixels down.
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 35);
            this.panel7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1302, 743);
            this.panel7.TabIndex = 100;
            // 
            // tableLayoutPanel_other
            // 
            this.tableLayoutPanel_other.ColumnCount = 2;
            // The first column is a fixed 100 pixels for captions. The second, at 100 percent,
            // gets everything left over, so widening the table widens only the text column.
            this.tableLayoutPanel_other.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel_other.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // The two numbers are column then row. panel9 goes to column 1, row 5, the last of the
            // six rows, and no caption is placed beside it in column 0 in this method.
            this.tableLayoutPanel_other.Controls.Add(this.panel9, 1, 5);
            // Captions sit in column 0 with their boxes in column 1 on the same row: label24 with
            // m_txtDiagnoseAim on row 0, label41 with m_txtChargeDetail on row 1, label23 with
            // m_txtMedicalRecord on row 2, label22 with m_txtDeliverOrganism on row 3, and label25
            // with m_txtEyesSaw on row 4.
            this.tableLayoutPanel_other.Controls.Add(this.label24, 0, 0);
            this.tableLayoutPanel_other.Controls.Add(this.m_txtChargeDetail, 1, 1);
            this.tableLayoutPanel_other.Controls.Add(this.m_txtEyesSaw, 1, 4);
            this.tableLayoutPanel_other.Controls.Add(this.m_txtDiagnoseAim, 1, 0);
            this.tableLayoutPanel_other.Controls.Add(this.label25, 0, 4);
            this.tableLayoutPanel_other.Controls.Add(this.label41, 0, 1);
            this.tableLayoutPanel_other.Controls.Add(this.label23, 0, 2);
            this.tableLayoutPanel_other.Controls.Add(this.label22, 0, 3);
            this.tableLayoutPanel_other.Controls.Add(this.m_txtMedicalRecord, 1, 2);
            this.tableLayoutPanel_other.Controls.Add(this.m_txtDeliverOrganism, 1, 3);
            this.tableLayoutPanel_other.Location = new System.Drawing.Point(8, 14);
            this.tableLayoutPanel_other.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tableLayoutPanel_other.Name = "tableLayoutPanel_other";
            // RowCount is 6, but only two RowStyles are added here, giving rows 0 and 1 a fixed
            // 32-pixel height each. Rows 2 to 5 receive no style in this method.
            this.tableLayoutPanel_other.RowCount = 6;
            this.tableLayoutPanel_other.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel_other.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
        }
    }
}
