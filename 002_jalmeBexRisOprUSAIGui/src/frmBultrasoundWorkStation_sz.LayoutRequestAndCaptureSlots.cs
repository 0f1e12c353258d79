/*
 * Lays out the lower part of the ultrasound workstation form. This covers the request strip with
 * its visit type, examining department and device fields, the five request text fields, a hidden
 * result-info bar, eight image capture slots, the statistics tab and the left support panel. It
 * only sets properties, parent containers and event subscriptions on controls that already exist
 * as fields of the form, and creates nothing but two empty ListViewItem objects used as tags. So
 * it must run after those fields are constructed and before the form is shown. Every += and Add
 * here appends, so call it once per form instance; a second call would stack duplicate row styles,
 * children and handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using jalmeBex.Base.Control;
using jalmeBex.Base.Gui;
using jalmeBex.Pacs.Control.Dicom.Gui;
using jalmeBex.Ris.ValueObject;
using System.Runtime.Remoting;
using System.Xml.Serialization;
using System.Management;
namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        /// <summary>
        /// All eight capture links share one click handler, as do the delete links, which carry
        /// their slot number "0" to "7" in Tag. Delete and print controls start disabled; the
        /// visit-type strip starts hidden.
        /// </summary>
        private void InitializeRequestAndCaptureSlots()
        {
            #region 门诊申请单
            // The four percentage rows split whatever height the two fixed rows leave. With these
            // six styles and the 280 px height set below, 280 − 20 − 20 = 240 px remain, so each
            // 25% row gets 60 px. The four percentages sum to 100, so changing one without the
            // others changes how the spare space is shared.
            tableLayoutPanel_other.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel_other.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel_other.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel_other.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            // Fixed rows are sized first and keep exactly 20 px each whatever the panel height, so
            // only the percentage rows above grow or shrink when the panel is resized.
            tableLayoutPanel_other.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
            tableLayoutPanel_other.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
            // This height is only a starting value; if the panel is docked or anchored, layout
            // replaces it and the percentage rows are recomputed from the new height.
            tableLayoutPanel_other.Size = new System.Drawing.Size(1092, 280);
            tableLayoutPanel_other.TabIndex = 122;
            // panel9 holds three label-and-field pairs placed by absolute coordinates rather than
            // by a layout panel, so moving one control means moving its partner by hand. Add order
            // also fixes z-order: controls added earlier are drawn above later ones wherever they
            // overlap.
            panel9.Controls.Add(this.label26);
            panel9.Controls.Add(this.ctlTextBoxItemSelected1);
            panel9.Controls.Add(this.m_cboInType);
            panel9.Controls.Add(this.ctlTextBoxItemSelected2);
            panel9.Controls.Add(this.label42);
            panel9.Controls.Add(this.label40);
            // At 718 x 48 the panel fits its widest child: ctlTextBoxItemSelected1 starts at x =
            // 549 and is 120 wide, ending at 669, which leaves 49 px spare on the right. Hiding
            // the panel hides every child with it while their own Visible stays true, so showing
            // panel9 alone is enough to bring back the whole strip.
            panel9.Location = new System.Drawing.Point(103, 229);
            panel9.Name = "panel9";
            panel9.Size = new System.Drawing.Size(718, 48);
            panel9.TabIndex = 129;
            panel9.Visible = false;//床旁默认边上不显示就诊类型等infomation
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            // 10.5 pt is 14 px at 96 DPI (10.5 × 96 / 72); the request strip and the request
            // fields all use this size, so their text lines up across rows.
            this.label26.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.ForeColor = System.Drawing.Color.White;
            // Each pair in the strip uses the same spacing: an 86 px label, then its field 4 px
            // after the label's right edge. Here 31 + 86 = 117, and m_cboInType starts at 121. The
            // same sum gives 231 + 86 + 4 = 321 and 459 + 86 + 4 = 549 for the other two fields.
            // AutoSize lets a longer caption widen the label, but that does not move the field.
            this.label26.Location = new System.Drawing.Point(31, 14);
            this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(86, 24);
            this.label26.TabIndex = 126;
            // Caption for m_cboInType, the visit type selector; the colon is part of the text, as
            // in the other two captions of the strip.
            this.label26.Text = "就诊类型:";
            // 
            // ctlTextBoxItemSelected1
            // 
            object objItem4 = new ListViewItem("");
            // ctlTextBoxItemSelected1 sits beside the device-model caption. Properties such as
            // blEmptyDefaultString, IsEnterShow, IsNullReturn, BorderWidth and m_objTag belong to
            // its own control type, not to a standard text box, so their effect is defined by that
            // type.
            this.ctlTextBoxItemSelected1.AccessibleDescription = "申请科室";
            this.ctlTextBoxItemSelected1.AccessibleName = "0";
            // RGB 65,65,65 is the dark gray background shared by the editable fields in this
            // layout, with white text set on it for contrast.
            this.ctlTextBoxItemSelected1.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ctlTextBoxItemSelected1.blEmptyDefaultString = true;
            this.ctlTextBoxItemSelected1.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.ctlTextBoxItemSelected1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlTextBoxItemSelected1.BorderWidth = 1;
            this.ctlTextBoxItemSelected1.DisplayMember = "";
            this.ctlTextBoxItemSelected1.EmptyTextTip = null;
            this.ctlTextBoxItemSelected1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctlTextBoxItemSelected1.ForeColor = System.Drawing.Color.White;
            this.ctlTextBoxItemSelected1.IsEnterShow = true;
            this.ctlTextBoxItemSelected1.IsNullReturn = false;
            this.ctlTextBoxItemSelected1.Location = new System.Drawing.Point(549,11);
            // m_objTag and Tag receive the same ListViewItem instance, objItem4, so a change made
            // through one reference is seen through the other. The item starts with empty text.
            this.ctlTextBoxItemSelected1.m_objTag = objItem4;
            this.ctlTextBoxItemSelected1.Margin = new System.Windows.Forms.Padding(4);
            this.ctlTextBoxItemSelected1.Name = "ctlTextBoxItemSelected1";
            this.ctlTextBoxItemSelected1.SelectedValue = "";
            this.ctlTextBoxItemSelected1.Size = new System.Drawing.Size(120, 31);
            this.ctlTextBoxItemSelected1.TabIndex = 124;
            this.ctlTextBoxItemSelected1.Tag = objItem4;
            // The field opens showing this default device text until code or the user replaces it.
            this.ctlTextBoxItemSelected1.Text = "B超";
            // 
            // m_cboInType
            // 
            this.m_cboInType.AccessibleDescription = "就诊类型";
            // AccessibleName is "0" on this and many other controls in the method, while
            // AccessibleDescription carries the field's caption; both are plain strings stored on
            // the control.
            this.m_cboInType.AccessibleName = "0";
            this.m_cboInType.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // DropDownList stops free typing, so the value can only be one of the four entries
            // below. No SelectedIndex is set, so the box starts at -1 with empty text until code
            // or the user picks one.
            this.m_cboInType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboInType.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // ForeColor follows the system highlight color instead of a fixed white, so this box's
            // text color depends on the Windows color scheme.
            this.m_cboInType.ForeColor = System.Drawing.SystemColors.Highlight;
            // The entries are outpatient, inpatient, physical examination and other, in that
            // order; read by index, 0 is outpatient and 3 is other.
            this.m_cboInType.Items.AddRange(new object[] {
            "门诊",
            "住院",
            "体检",
            "其他"});
            // Width 92 ends the combo box at x = 213, leaving 18 px before label40 at 231.
            this.m_cboInType.Location = new System.Drawing.Point(121, 11);
            this.m_cboInType.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboInType.Name = "m_cboInType";
            this.m_cboInType.Size = new System.Drawing.Size(92, 31);
            this.m_cboInType.TabIndex = 125;
            // 
            // ctlTextBoxItemSelected2
            // 
            object objItem5 = new ListViewItem("");
            // ctlTextBoxItemSelected2 sits beside the examining-department caption and is set up
            // like ctlTextBoxItemSelected1, but with its own placeholder item objItem5, so the two
            // fields never share a tag object.
            this.ctlTextBoxItemSelected2.AccessibleDescription = "申请科室";
            this.ctlTextBoxItemSelected2.AccessibleName = "0";
            this.ctlTextBoxItemSelected2.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ctlTextBoxItemSelected2.blEmptyDefaultString = true;
            this.ctlTextBoxItemSelected2.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.ctlTextBoxItemSelected2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlTextBoxItemSelected2.BorderWidth = 1;
            this.ctlTextBoxItemSelected2.DisplayMember = "";
            this.ctlTextBoxItemSelected2.EmptyTextTip = null;
            this.ctlTextBoxItemSelected2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctlTextBoxItemSelected2.ForeColor = System.Drawing.Color.White;
            this.ctlTextBoxItemSelected2.IsEnterShow = true;
            this.ctlTextBoxItemSelected2.IsNullReturn = false;
            // x = 321 is 4 px after label40 ends (231 + 86 = 317); the field ends at 441, leaving
            // 18 px before label42 at 459.
            this.ctlTextBoxItemSelected2.Location = new System.Drawing.Point(321,11);
            this.ctlTextBoxItemSelected2.m_objTag = objItem5;
            this.ctlTextBoxItemSelected2.Margin = new System.Windows.Forms.Padding(4);
            this.ctlTextBoxItemSelected2.Name = "ctlTextBoxItemSelected2";
            this.ctlTextBoxItemSelected2.SelectedValue = "";
            this.ctlTextBoxItemSelected2.Size = new System.Drawing.Size(120, 31);
            this.ctlTextBoxItemSelected2.TabIndex = 123;
            this.ctlTextBoxItemSelected2.Tag = objItem5;
            // Defaults to an ultrasound room name until code or the user sets another value.
            this.ctlTextBoxItemSelected2.Text = "B超1室";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            // label42 and label40 set a dark background (37,37,37) explicitly, while label26 sets
            // none and so takes its parent's background.
            this.label42.BackColor = System.Drawing.Color.FromArgb(37, 37, 37);
            this.label42.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label42.ForeColor = System.Drawing.Color.White;
            this.label42.Location = new System.Drawing.Point(459, 14);
            this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(86, 24);
            this.label42.TabIndex = 128;
            // Device-model caption; ctlTextBoxItemSelected1 follows it at x = 549.
            this.label42.Text = "仪器型号:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.BackColor = System.Drawing.Color.FromArgb(37, 37, 37);
            this.label40.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label40.ForeColor = System.Drawing.Color.White;
            this.label40.Location = new System.Drawing.Point(231, 14);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(86, 24);
            this.label40.TabIndex = 127;
            // Examining-department caption; ctlTextBoxItemSelected2 follows it at x = 321.
            this.label40.Text = "检查科室:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            // label24 and the other caption labels below are docked Fill, so layout replaces their
            // Location and Size with the bounds of the cell or container they end up in.
            this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.ForeColor = System.Drawing.Color.White;
            this.label24.Location = new System.Drawing.Point(4, 0);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(92, 32);
            this.label24.TabIndex = 110;
            this.label24.Text = "申请目的:";
            // TopRight keeps the caption against its field and level with the field's first line,
            // which matters for the taller multiline fields.
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_txtChargeDetail
            // 
            this.m_txtChargeDetail.AccessibleDescription = "费用明细";
            this.m_txtChargeDetail.AccessibleName = "0";
            this.m_txtChargeDetail.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtChargeDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Docking Fill lets the text box grow with its cell, and the 3,2 margin keeps a small
            // gap from the neighbouring cells.
            this.m_txtChargeDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtChargeDetail.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtChargeDetail.ForeColor = System.Drawing.Color.White;
            // Location is the cell origin plus this box's margin. The caption column is 4 + 92 + 4
            // = 100 px wide, and adding the 3 px left margin gives x = 103. Its row starts at y =
            // 32, and the 2 px top margin gives 34. The same sums place every request field.
            this.m_txtChargeDetail.Location = new System.Drawing.Point(103, 34);
            this.m_txtChargeDetail.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_txtChargeDetail.Multiline = true;
            this.m_txtChargeDetail.Name = "m_txtChargeDetail";
            // ReadOnly blocks typing but not code setting Text, and key presses still raise
            // KeyDown to the shared handler below.
            this.m_txtChargeDetail.ReadOnly = true;
            this.m_txtChargeDetail.Size = new System.Drawing.Size(986, 28);
            this.m_txtChargeDetail.TabIndex = 120;
            // All five request text boxes subscribe this same KeyDown handler, so the sender
            // argument is the only thing that tells it which field the key came from.
            this.m_txtChargeDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // m_txtEyesSaw
            // 
            this.m_txtEyesSaw.AccessibleDescription = "肉眼所见";
            this.m_txtEyesSaw.AccessibleName = "0";
            this.m_txtEyesSaw.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtEyesSaw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtEyesSaw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtEyesSaw.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtEyesSaw.ForeColor = System.Drawing.Color.White;
            this.m_txtEyesSaw.Location = new System.Drawing.Point(103, 174);
            this.m_txtEyesSaw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // MaxLength 200 limits what the user types or pastes; text assigned from code is not
            // cut to this length, so loaded content can be longer.
            this.m_txtEyesSaw.MaxLength = 200;
            this.m_txtEyesSaw.Multiline = true;
            this.m_txtEyesSaw.Name = "m_txtEyesSaw";
            // Multiline is what lets the box be taller than one line, and the vertical scroll bar
            // lets text longer than its 50 px height be read.
            this.m_txtEyesSaw.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_txtEyesSaw.Size = new System.Drawing.Size(986, 50);
            this.m_txtEyesSaw.TabIndex = 118;
            this.m_txtEyesSaw.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // m_txtDiagnoseAim
            // 
            this.m_txtDiagnoseAim.AccessibleDescription = "申请目的";
            this.m_txtDiagnoseAim.AccessibleName = "0";
            this.m_txtDiagnoseAim.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtDiagnoseAim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtDiagnoseAim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDiagnoseAim.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtDiagnoseAim.ForeColor = System.Drawing.Color.White;
            this.m_txtDiagnoseAim.Location = new System.Drawing.Point(103, 2);
            this.m_txtDiagnoseAim.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // Unlike the other request fields this one is single-line with no scroll bar, so text
            // wider than the box scrolls sideways as the caret moves.
            this.m_txtDiagnoseAim.MaxLength = 200;
            this.m_txtDiagnoseAim.Name = "m_txtDiagnoseAim";
            this.m_txtDiagnoseAim.Size = new System.Drawing.Size(986, 31);
            this.m_txtDiagnoseAim.TabIndex = 109;
            this.m_txtDiagnoseAim.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label25.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label25.ForeColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(4, 172);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            // Caption heights match the field rows: 32 px rows for the aim and charge fields and
            // 54 px rows for the three multiline fields. So the rows start at 0, 32, 64, 118 and
            // 172, each adding the previous height: 64 + 54 = 118 and 118 + 54 = 172.
            this.label25.Size = new System.Drawing.Size(92, 54);
            this.label25.TabIndex = 116;
            this.label25.Text = "手术所见:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label41.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label41.ForeColor = System.Drawing.Color.White;
            this.label41.Location = new System.Drawing.Point(4, 32);
            this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(92, 32);
            this.label41.TabIndex = 117;
            // Caption for the read-only charge detail box, which sits at y = 34 because its 2 px
            // top margin pushes it below this row's top at 32.
            this.label41.Text = "费用明细:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(4, 64);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(92, 54);
            this.label23.TabIndex = 111;
            // Caption for m_txtMedicalRecord; the row starts at 64 and is 54 px tall, so the next
            // caption begins at 118.
            this.label23.Text = "既往病史:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(4, 118);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(92, 54);
            this.label22.TabIndex = 113;
            this.label22.Text = "临床诊断:";
            // Caption for m_txtDeliverOrganism, which holds the clinical diagnosis text as its
            // AccessibleDescription also shows.
            this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_txtMedicalRecord
            // 
            this.m_txtMedicalRecord.AccessibleDescription = "既往病史";
            this.m_txtMedicalRecord.AccessibleName = "0";
            this.m_txtMedicalRecord.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtMedicalRecord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtMedicalRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtMedicalRecord.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtMedicalRecord.ForeColor = System.Drawing.Color.White;
            // y = 66 is the row start 64 plus the 2 px top margin, the same rule that puts the aim
            // field at y = 2 and the clinical diagnosis field at y = 120.
            this.m_txtMedicalRecord.Location = new System.Drawing.Point(103, 66);
            this.m_txtMedicalRecord.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_txtMedicalRecord.MaxLength = 200;
            this.m_txtMedicalRecord.Multiline = true;
            this.m_txtMedicalRecord.Name = "m_txtMedicalRecord";
            this.m_txtMedicalRecord.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_txtMedicalRecord.Size = new System.Drawing.Size(986, 50);
            this.m_txtMedicalRecord.TabIndex = 112;
            this.m_txtMedicalRecord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // m_txtDeliverOrganism
            // 
            this.m_txtDeliverOrganism.AccessibleDescription = "临床诊断";
            this.m_txtDeliverOrganism.AccessibleName = "0";
            this.m_txtDeliverOrganism.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_txtDeliverOrganism.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtDeliverOrganism.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDeliverOrganism.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_txtDeliverOrganism.ForeColor = System.Drawing.Color.White;
            this.m_txtDeliverOrganism.Location = new System.Drawing.Point(103, 120);
            this.m_txtDeliverOrganism.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_txtDeliverOrganism.MaxLength = 200;
            this.m_txtDeliverOrganism.Multiline = true;
            this.m_txtDeliverOrganism.Name = "m_txtDeliverOrganism";
            this.m_txtDeliverOrganism.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_txtDeliverOrganism.Size = new System.Drawing.Size(986, 50);
            this.m_txtDeliverOrganism.TabIndex = 114;
            this.m_txtDeliverOrganism.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtPathologyID_KeyDown);
            // 
            // m_pnlResultInfo
            // 
            this.m_pnlResultInfo.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // m_pnlResultInfo groups the result and print settings; the coordinates below, not
            // this Add order, decide where each one appears.
            this.m_pnlResultInfo.Controls.Add(this.m_cboFilter);
            this.m_pnlResultInfo.Controls.Add(this.label28);
            this.m_pnlResultInfo.Controls.Add(this.m_cboShowSize);
            this.m_pnlResultInfo.Controls.Add(this.label3);
            this.m_pnlResultInfo.Controls.Add(this.m_chkSet);
            this.m_pnlResultInfo.Controls.Add(this.m_objNumHeart);
            this.m_pnlResultInfo.Controls.Add(this.label2);
            this.m_pnlResultInfo.Controls.Add(this.m_cboNegative);
            this.m_pnlResultInfo.Controls.Add(this.label37);
            this.m_pnlResultInfo.Controls.Add(this.m_cboFontSize);
            this.m_pnlResultInfo.Controls.Add(this.label38);
            this.m_pnlResultInfo.Controls.Add(this.m_objNumPositive);
            // Docked Top, the panel keeps its 35 px height and stretches across its parent, so
            // layout replaces the 1302 px width set below with the parent's width.
            this.m_pnlResultInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlResultInfo.Location = new System.Drawing.Point(0, 0);
            this.m_pnlResultInfo.Margin = new System.Windows.Forms.Padding(4);
            this.m_pnlResultInfo.Name = "m_pnlResultInfo";
            this.m_pnlResultInfo.Padding = new System.Windows.Forms.Padding(4);
            this.m_pnlResultInfo.Size = new System.Drawing.Size(1302, 35);
            this.m_pnlResultInfo.TabIndex = 0;
            // The panel and every child start hidden. Showing only the panel reveals nothing,
            // because each child also has Visible = false and must be shown on its own.
            this.m_pnlResultInfo.Visible = false;
            // 
            // m_cboFilter
            // 
            this.m_cboFilter.AccessibleName = "0";
            this.m_cboFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.m_cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboFilter.FormattingEnabled = true;
            // The only entry means "all"; other entries must be added at run time before the
            // filter can narrow anything.
            this.m_cboFilter.Items.AddRange(new object[] {
            "全部"});
            this.m_cboFilter.Location = new System.Drawing.Point(463, 2);
            this.m_cboFilter.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboFilter.Name = "m_cboFilter";
            this.m_cboFilter.Size = new System.Drawing.Size(213, 29);
            this.m_cboFilter.TabIndex = 62;
            this.m_cboFilter.Visible = false;
            // The handler is subscribed after the item is added and no selection is made here, so
            // nothing raises it in this method; it first runs when the selection actually changes.
            this.m_cboFilter.SelectedIndexChanged += new System.EventHandler(this.m_cboFilter_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            // 9 pt is 12 px at 96 DPI, the size used for the whole result bar and capture strip.
            this.label28.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.Location = new System.Drawing.Point(896, 9);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(73, 20);
            this.label28.TabIndex = 53;
            this.label28.Text = "显示大小:";
            this.label28.Visible = false;
            // 
            // m_cboShowSize
            // 
            this.m_cboShowSize.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboShowSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboShowSize.ForeColor = System.Drawing.Color.White;
            this.m_cboShowSize.FormattingEnabled = true;
            // Display sizes are strings, not numbers, so any reader must parse SelectedItem or
            // Text. DropDownStyle is left at the default DropDown, which lets the user type a
            // value outside 12 to 15.
            this.m_cboShowSize.Items.AddRange(new object[] {
            "12",
            "13",
            "14",
            "15"});
            this.m_cboShowSize.Location = new System.Drawing.Point(909, 6);
            this.m_cboShowSize.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboShowSize.Name = "m_cboShowSize";
            this.m_cboShowSize.Size = new System.Drawing.Size(79, 28);
            this.m_cboShowSize.TabIndex = 54;
            this.m_cboShowSize.Visible = false;
            // Wired to comboBox1_SelectedIndexChanged, which runs when an entry is picked from the
            // list.
            this.m_cboShowSize.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(995, 11);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 20);
            this.label3.TabIndex = 96;
            // Caption for m_cboNegative, the negative/positive selector.
            this.label3.Text = "阴 性:";
            this.label3.Visible = false;
            // 
            // m_chkSet
            // 
            this.m_chkSet.AutoSize = true;
            this.m_chkSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_chkSet.Location = new System.Drawing.Point(1156, 15);
            this.m_chkSet.Margin = new System.Windows.Forms.Padding(4);
            this.m_chkSet.Name = "m_chkSet";
            this.m_chkSet.Size = new System.Drawing.Size(145, 24);
            this.m_chkSet.TabIndex = 52;
            // The check box caption is about setting cardiac ultrasound parameters. Its
            // CheckedChanged handler runs on every toggle, whether from a click or from code
            // setting Checked.
            this.m_chkSet.Text = "设置心脏B超参数";
            this.m_chkSet.UseVisualStyleBackColor = true;
            this.m_chkSet.Visible = false;
            this.m_chkSet.CheckedChanged += new System.EventHandler(this.m_chkSet_CheckedChanged);
            // 
            // m_objNumHeart
            // 
            this.m_objNumHeart.AccessibleName = "0";
            this.m_objNumHeart.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_objNumHeart.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_objNumHeart.ForeColor = System.Drawing.Color.White;
            this.m_objNumHeart.Location = new System.Drawing.Point(1211, 0);
            this.m_objNumHeart.Margin = new System.Windows.Forms.Padding(4);
            this.m_objNumHeart.Name = "m_objNumHeart";
            this.m_objNumHeart.Size = new System.Drawing.Size(80, 27);
            this.m_objNumHeart.TabIndex = 50;
            this.m_objNumHeart.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(707, 8);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 20);
            this.label2.TabIndex = 94;
            // The trailing spaces are part of the caption and, with AutoSize on, widen the label.
            this.label2.Text = "打印字体大小  ";
            this.label2.Visible = false;
            // 
            // m_cboNegative
            // 
            this.m_cboNegative.AccessibleDescription = "是否阴性";
            this.m_cboNegative.AccessibleName = "0";
            this.m_cboNegative.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboNegative.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboNegative.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboNegative.ForeColor = System.Drawing.Color.White;
            this.m_cboNegative.FormattingEnabled = true;
            this.m_cboNegative.Items.AddRange(new object[] {
            "阴性",
            "阳性"});
            this.m_cboNegative.Location = new System.Drawing.Point(989, 8);
            this.m_cboNegative.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboNegative.Name = "m_cboNegative";
            this.m_cboNegative.Size = new System.Drawing.Size(79, 28);
            this.m_cboNegative.TabIndex = 66;
            this.m_cboNegative.Visible = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label37.Location = new System.Drawing.Point(1075, 12);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(58, 20);
            this.label37.TabIndex = 47;
            // Caption for m_objNumPositive, the positive count input.
            this.label37.Text = "阳性数:";
            this.label37.Visible = false;
            // 
            // m_cboFontSize
            // 
            this.m_cboFontSize.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_cboFontSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboFontSize.ForeColor = System.Drawing.Color.White;
            this.m_cboFontSize.FormattingEnabled = true;
            // Print font sizes 9 to 12, stored as strings. No handler is attached, so a choice
            // only matters when other code reads the box.
            this.m_cboFontSize.Items.AddRange(new object[] {
            "9",
            "10",
            "11",
            "12"});
            this.m_cboFontSize.Location = new System.Drawing.Point(811, 2);
            this.m_cboFontSize.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboFontSize.Name = "m_cboFontSize";
            this.m_cboFontSize.Size = new System.Drawing.Size(79, 28);
            this.m_cboFontSize.TabIndex = 95;
            this.m_cboFontSize.Visible = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label38.Location = new System.Drawing.Point(1155, 2);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(58, 20);
            this.label38.TabIndex = 48;
            // Caption for m_objNumHeart, the cardiac count input.
            this.label38.Text = "心脏数:";
            this.label38.Visible = false;
            // 
            // m_objNumPositive
            // 
            this.m_objNumPositive.AccessibleName = "0";
            // m_objNumPositive is placed near label37, the positive-count caption, in the same
            // dark style.
            this.m_objNumPositive.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_objNumPositive.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_objNumPositive.ForeColor = System.Drawing.Color.White;
            this.m_objNumPositive.Location = new System.Drawing.Point(1072, 9);
            this.m_objNumPositive.Margin = new System.Windows.Forms.Padding(4);
            this.m_objNumPositive.Name = "m_objNumPositive";
            this.m_objNumPositive.Size = new System.Drawing.Size(80, 27);
            this.m_objNumPositive.TabIndex = 49;
            this.m_objNumPositive.Visible = false;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Add order sets z-order, earliest in front. The capture links come first and lie
            // above everything. The lbl0 to lbl7 captions come last and lie beneath the pictures
            // they overlap.
            this.panel2.Controls.Add(this.lblCapture7);
            this.panel2.Controls.Add(this.lblCapture6);
            this.panel2.Controls.Add(this.lblCapture5);
            this.panel2.Controls.Add(this.lblCapture4);
            this.panel2.Controls.Add(this.lblCapture3);
            this.panel2.Controls.Add(this.lblCapture2);
            this.panel2.Controls.Add(this.lblCapture1);
            this.panel2.Controls.Add(this.lblCapture0);
            this.panel2.Controls.Add(this.llbl7);
            this.panel2.Controls.Add(this.chk7);
            this.panel2.Controls.Add(this.pic7);
            this.panel2.Controls.Add(this.llbl6);
            this.panel2.Controls.Add(this.chk6);
            this.panel2.Controls.Add(this.pic6);
            this.panel2.Controls.Add(this.llbl5);
            this.panel2.Controls.Add(this.chk5);
            this.panel2.Controls.Add(this.pic5);
            this.panel2.Controls.Add(this.llbl4);
            this.panel2.Controls.Add(this.chk4);
            this.panel2.Controls.Add(this.pic4);
            this.panel2.Controls.Add(this.llbl3);
            this.panel2.Controls.Add(this.llbl2);
            this.panel2.Controls.Add(this.llbl1);
            this.panel2.Controls.Add(this.llbl0);
            this.panel2.Controls.Add(this.chk3);
            this.panel2.Controls.Add(this.chk2);
            this.panel2.Controls.Add(this.chk1);
            this.panel2.Controls.Add(this.chk0);
            this.panel2.Controls.Add(this.pic3);
            this.panel2.Controls.Add(this.pic2);
            this.panel2.Controls.Add(this.pic1);
            this.panel2.Controls.Add(this.pic0);
            this.panel2.Controls.Add(this.lbl7);
            this.panel2.Controls.Add(this.lbl6);
            this.panel2.Controls.Add(this.lbl5);
            this.panel2.Controls.Add(this.lbl4);
            this.panel2.Controls.Add(this.lbl3);
            this.panel2.Controls.Add(this.lbl2);
            this.panel2.Controls.Add(this.lbl1);
            this.panel2.Controls.Add(this.lbl0);
            // The panel's 9 pt font is the ambient font for any child that does not set its own.
            this.panel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel2.Location = new System.Drawing.Point(35, 325);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(953, 184);
            this.panel2.TabIndex = 42;
            // The whole capture strip starts hidden; the slot controls' own Enabled and Visible
            // settings take effect once it is shown.
            this.panel2.Visible = false;
            // 
            // lblCapture7
            // 
            this.lblCapture7.AutoSize = true;
            this.lblCapture7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCapture7.LinkColor = System.Drawing.Color.Black;
            // Slots step by about 168 px: the capture links sit at x = 12, 179, 351, 517, 685,
            // 855, 1025 and 1192, each a few pixels right of its picture's left edge.
            this.lblCapture7.Location = new System.Drawing.Point(1192, 128);
            this.lblCapture7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapture7.Name = "lblCapture7";
            this.lblCapture7.Size = new System.Drawing.Size(39, 20);
            // TabIndex runs 40 to 47 from slot 0 to slot 7, so tabbing visits the capture links in
            // slot order.
            this.lblCapture7.TabIndex = 47;
            this.lblCapture7.TabStop = true;
            this.lblCapture7.Text = "采集";
            // Unlike the delete links these set no Tag, so the sender object itself is what
            // identifies the slot.
            this.lblCapture7.Click += new System.EventHandler(this.m_mthCapture);
            // 
            // lblCapture6
            // 
            this.lblCapture6.AutoSize = true;
            this.lblCapture6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCapture6.LinkColor = System.Drawing.Color.Black;
            this.lblCapture6.Location = new System.Drawing.Point(1025, 128);
            this.lblCapture6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapture6.Name = "lblCapture6";
            this.lblCapture6.Size = new System.Drawing.Size(39, 20);
            this.lblCapture6.TabIndex = 46;
            this.lblCapture6.TabStop = true;
            this.lblCapture6.Text = "采集";
            this.lblCapture6.Click += new System.EventHandler(this.m_mthCapture);
            // 
            // lblCapture5
            // 
            this.lblCapture5.AutoSize = true;
            this.lblCapture5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCapture5.LinkColor = System.Drawing.Color.Black;
            this.lblCapture5.Location = new System.Drawing.Point(855, 128);
            this.lblCapture5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapture5.Name = "lblCapture5";
            this.lblCapture5.Size = new System.Drawing.Size(39, 20);
            this.lblCapture5.TabIndex = 45;
            this.lblCapture5.TabStop = true;
            this.lblCapture5.Text = "采集";
            this.lblCapture5.Click += new System.EventHandler(this.m_mthCapture);
            // 
            // lblCapture4
            // 
            this.lblCapture4.AutoSize = true;
            this.lblCapture4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCapture4.LinkColor = System.Drawing.Color.Black;
            this.lblCapture4.Location = new System.Drawing.Point(685, 128);
            this.lblCapture4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapture4.Name = "lblCapture4";
            this.lblCapture4.Size = new System.Drawing.Size(39, 20);
            this.lblCapture4.TabIndex = 44;
            this.lblCapture4.TabStop = true;
            this.lblCapture4.Text = "采集";
            this.lblCapture4.Click += new System.EventHandler(this.m_mthCapture);
            // 
            // lblCapture3
            // 
            this.lblCapture3.AutoSize = true;
            this.lblCapture3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCapture3.LinkColor = System.Drawing.Color.Black;
            this.lblCapture3.Location = new System.Drawing.Point(517, 128);
            this.lblCapture3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapture3.Name = "lblCapture3";
            this.lblCapture3.Size = new System.Drawing.Size(39, 20);
            this.lblCapture3.TabIndex = 43;
            this.lblCapture3.TabStop = true;
            this.lblCapture3.Text = "采集";
            this.lblCapture3.Click += new System.EventHandler(this.m_mthCapture);
            // 
            // lblCapture2
            // 
            this.lblCapture2.AutoSize = true;
            this.lblCapture2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCapture2.LinkColor = System.Drawing.Color.Black;
            this.lblCapture2.Location = new System.Drawing.Point(351, 128);
            this.lblCapture2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapture2.Name = "lblCapture2";
            this.lblCapture2.Size = new System.Drawing.Size(39, 20);
            this.lblCapture2.TabIndex = 42;
            this.lblCapture2.TabStop = true;
            this.lblCapture2.Text = "采集";
            this.lblCapture2.Click += new System.EventHandler(this.m_mthCapture);
            // 
            // lblCapture1
            // 
            this.lblCapture1.AutoSize = true;
            this.lblCapture1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCapture1.LinkColor = System.Drawing.Color.Black;
            this.lblCapture1.Location = new System.Drawing.Point(179, 128);
            this.lblCapture1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapture1.Name = "lblCapture1";
            this.lblCapture1.Size = new System.Drawing.Size(39, 20);
            this.lblCapture1.TabIndex = 41;
            this.lblCapture1.TabStop = true;
            this.lblCapture1.Text = "采集";
            this.lblCapture1.Click += new System.EventHandler(this.m_mthCapture);
            // 
            // lblCapture0
            // 
            this.lblCapture0.AutoSize = true;
            this.lblCapture0.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCapture0.LinkColor = System.Drawing.Color.Black;
            this.lblCapture0.Location = new System.Drawing.Point(12, 128);
            this.lblCapture0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapture0.Name = "lblCapture0";
            this.lblCapture0.Size = new System.Drawing.Size(39, 20);
            this.lblCapture0.TabIndex = 40;
            this.lblCapture0.TabStop = true;
            this.lblCapture0.Text = "采集";
            this.lblCapture0.Click += new System.EventHandler(this.m_mthCapture);
            // 
            // llbl7
            // 
            this.llbl7.AutoSize = true;
            // Delete starts disabled, so clicking it does nothing until code enables it, and it is
            // drawn grayed out whatever LinkColor says.
            this.llbl7.Enabled = false;
            this.llbl7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llbl7.LinkColor = System.Drawing.Color.Black;
            this.llbl7.Location = new System.Drawing.Point(1239, 128);
            this.llbl7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbl7.Name = "llbl7";
            this.llbl7.Size = new System.Drawing.Size(39, 20);
            this.llbl7.TabIndex = 38;
            this.llbl7.TabStop = true;
            // Tag holds the slot number as the string "7", not an int, so it must be converted
            // before use as an index; every delete link's Tag matches the digit in its name.
            this.llbl7.Tag = "7";
            this.llbl7.Text = "删除";
            this.llbl7.Click += new System.EventHandler(this.m_lblDelete_Click);
            // 
            // chk7
            // 
            this.chk7.AccessibleDescription = "chk7";
            this.chk7.AccessibleName = "0";
            this.chk7.AutoSize = true;
            // The print check box starts disabled and unchecked, so no slot is marked for printing
            // before code enables it.
            this.chk7.Enabled = false;
            this.chk7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk7.Location = new System.Drawing.Point(1285, 125);
            this.chk7.Margin = new System.Windows.Forms.Padding(4);
            this.chk7.Name = "chk7";
            this.chk7.Size = new System.Drawing.Size(61, 24);
            this.chk7.TabIndex = 36;
            this.chk7.Text = "打印";
            // 
            // pic7
            // 
            this.pic7.AccessibleDescription = "pic7";
            this.pic7.AccessibleName = "0";
            this.pic7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // pic7 at x = 1187 spans to 1346, the rightmost point of the strip, level with the
            // right edge of chk7.
            this.pic7.Location = new System.Drawing.Point(1187, 4);
            this.pic7.Margin = new System.Windows.Forms.Padding(4);
            this.pic7.Name = "pic7";
            this.pic7.Size = new System.Drawing.Size(159, 112);
            // StretchImage scales any image to exactly 159 x 112 without keeping its aspect ratio.
            // For example, a 640 x 480 frame (ratio 1.33) drawn into 159 x 112 (ratio 1.42) is
            // widened by about 6.5%.
            this.pic7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic7.TabIndex = 35;
            // Pictures are left out of tab order; only the links and check boxes take keyboard
            // focus.
            this.pic7.TabStop = false;
            // 
            // llbl6
            // 
            this.llbl6.AutoSize = true;
            this.llbl6.Enabled = false;
            this.llbl6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llbl6.LinkColor = System.Drawing.Color.Black;
            this.llbl6.Location = new System.Drawing.Point(1072, 128);
            this.llbl6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbl6.Name = "llbl6";
            this.llbl6.Size = new System.Drawing.Size(39, 20);
            this.llbl6.TabIndex = 33;
            this.llbl6.TabStop = true;
            this.llbl6.Tag = "6";
            this.llbl6.Text = "删除";
            this.llbl6.Click += new System.EventHandler(this.m_lblDelete_Click);
            // 
            // chk6
            // 
            this.chk6.AccessibleDescription = "chk6";
            this.chk6.AccessibleName = "0";
            this.chk6.AutoSize = true;
            this.chk6.Enabled = false;
            this.chk6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk6.Location = new System.Drawing.Point(1119, 125);
            this.chk6.Margin = new System.Windows.Forms.Padding(4);
            this.chk6.Name = "chk6";
            this.chk6.Size = new System.Drawing.Size(61, 24);
            this.chk6.TabIndex = 31;
            this.chk6.Text = "打印";
            // 
            // pic6
            // 
            this.pic6.AccessibleDescription = "pic6";
            this.pic6.AccessibleName = "0";
            this.pic6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic6.Location = new System.Drawing.Point(1019, 4);
            this.pic6.Margin = new System.Windows.Forms.Padding(4);
            this.pic6.Name = "pic6";
            this.pic6.Size = new System.Drawing.Size(159, 112);
            this.pic6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic6.TabIndex = 30;
            this.pic6.TabStop = false;
            // 
            // llbl5
            // 
            this.llbl5.AutoSize = true;
            this.llbl5.Enabled = false;
            this.llbl5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llbl5.LinkColor = System.Drawing.Color.Black;
            this.llbl5.Location = new System.Drawing.Point(901, 128);
            this.llbl5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbl5.Name = "llbl5";
            this.llbl5.Size = new System.Drawing.Size(39, 20);
            this.llbl5.TabIndex = 28;
            this.llbl5.TabStop = true;
            this.llbl5.Tag = "5";
            this.llbl5.Text = "删除";
            this.llbl5.Click += new System.EventHandler(this.m_lblDelete_Click);
            // 
            // chk5
            // 
            this.chk5.AccessibleDescription = "chk5";
            this.chk5.AccessibleName = "0";
            this.chk5.AutoSize = true;
            this.chk5.Enabled = false;
            this.chk5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk5.Location = new System.Drawing.Point(948, 125);
            this.chk5.Margin = new System.Windows.Forms.Padding(4);
            this.chk5.Name = "chk5";
            this.chk5.Size = new System.Drawing.Size(61, 24);
            this.chk5.TabIndex = 26;
            this.chk5.Text = "打印";
            // 
            // pic5
            // 
            this.pic5.AccessibleDescription = "pic5";
            this.pic5.AccessibleName = "0";
            this.pic5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic5.Location = new System.Drawing.Point(851, 4);
            this.pic5.Margin = new System.Windows.Forms.Padding(4);
            this.pic5.Name = "pic5";
            this.pic5.Size = new System.Drawing.Size(159, 112);
            this.pic5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic5.TabIndex = 25;
            this.pic5.TabStop = false;
            // 
            // llbl4
            // 
            this.llbl4.AutoSize = true;
            this.llbl4.Enabled = false;
            this.llbl4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llbl4.LinkColor = System.Drawing.Color.Black;
            this.llbl4.Location = new System.Drawing.Point(732, 128);
            this.llbl4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbl4.Name = "llbl4";
            this.llbl4.Size = new System.Drawing.Size(39, 20);
            this.llbl4.TabIndex = 23;
            this.llbl4.TabStop = true;
            this.llbl4.Tag = "4";
            this.llbl4.Text = "删除";
            this.llbl4.Click += new System.EventHandler(this.m_lblDelete_Click);
            // 
            // chk4
            // 
            this.chk4.AccessibleDescription = "chk4";
            this.chk4.AccessibleName = "0";
            this.chk4.AutoSize = true;
            this.chk4.Enabled = false;
            this.chk4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk4.Location = new System.Drawing.Point(779, 125);
            this.chk4.Margin = new System.Windows.Forms.Padding(4);
            this.chk4.Name = "chk4";
            this.chk4.Size = new System.Drawing.Size(61, 24);
            this.chk4.TabIndex = 21;
            this.chk4.Text = "打印";
            // 
            // pic4
            // 
            this.pic4.AccessibleDescription = "pic4";
            this.pic4.AccessibleName = "0";
            this.pic4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // pic1 to pic4 sit at y = 2 and the others at y = 4. The links and check boxes below
            // all share y = 128 and y = 125, so the 2 px difference does not break the control
            // line.
            this.pic4.Location = new System.Drawing.Point(680, 2);
            this.pic4.Margin = new System.Windows.Forms.Padding(4);
            this.pic4.Name = "pic4";
            this.pic4.Size = new System.Drawing.Size(159, 112);
            this.pic4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic4.TabIndex = 20;
            this.pic4.TabStop = false;
            // 
            // llbl3
            // 
            this.llbl3.AutoSize = true;
            this.llbl3.Enabled = false;
            this.llbl3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llbl3.LinkColor = System.Drawing.Color.Black;
            this.llbl3.Location = new System.Drawing.Point(564, 128);
            this.llbl3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbl3.Name = "llbl3";
            this.llbl3.Size = new System.Drawing.Size(39, 20);
            this.llbl3.TabIndex = 15;
            this.llbl3.TabStop = true;
            this.llbl3.Tag = "3";
            this.llbl3.Text = "删除";
            this.llbl3.Click += new System.EventHandler(this.m_lblDelete_Click);
            // 
            // llbl2
            // 
            this.llbl2.AutoSize = true;
            this.llbl2.Enabled = false;
            this.llbl2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llbl2.LinkColor = System.Drawing.Color.Black;
            this.llbl2.Location = new System.Drawing.Point(397, 128);
            this.llbl2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbl2.Name = "llbl2";
            this.llbl2.Size = new System.Drawing.Size(39, 20);
            this.llbl2.TabIndex = 14;
            this.llbl2.TabStop = true;
            this.llbl2.Tag = "2";
            this.llbl2.Text = "删除";
            this.llbl2.Click += new System.EventHandler(this.m_lblDelete_Click);
            // 
            // llbl1
            // 
            this.llbl1.AutoSize = true;
            this.llbl1.Enabled = false;
            this.llbl1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llbl1.LinkColor = System.Drawing.Color.Black;
            this.llbl1.Location = new System.Drawing.Point(225, 128);
            this.llbl1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbl1.Name = "llbl1";
            this.llbl1.Size = new System.Drawing.Size(39, 20);
            this.llbl1.TabIndex = 13;
            this.llbl1.TabStop = true;
            this.llbl1.Tag = "1";
            this.llbl1.Text = "删除";
            this.llbl1.Click += new System.EventHandler(this.m_lblDelete_Click);
            // 
            // llbl0
            // 
            this.llbl0.AutoSize = true;
            this.llbl0.Enabled = false;
            this.llbl0.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llbl0.LinkColor = System.Drawing.Color.Black;
            this.llbl0.Location = new System.Drawing.Point(59, 128);
            this.llbl0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbl0.Name = "llbl0";
            this.llbl0.Size = new System.Drawing.Size(39, 20);
            this.llbl0.TabIndex = 12;
            this.llbl0.TabStop = true;
            this.llbl0.Tag = "0";
            this.llbl0.Text = "删除";
            this.llbl0.Click += new System.EventHandler(this.m_lblDelete_Click);
            // 
            // chk3
            // 
            this.chk3.AccessibleDescription = "chk3";
            this.chk3.AccessibleName = "0";
            this.chk3.AutoSize = true;
            this.chk3.Enabled = false;
            this.chk3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk3.Location = new System.Drawing.Point(611, 125);
            this.chk3.Margin = new System.Windows.Forms.Padding(4);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(61, 24);
            this.chk3.TabIndex = 7;
            this.chk3.Text = "打印";
            // 
            // chk2
            // 
            this.chk2.AccessibleDescription = "chk2";
            this.chk2.AccessibleName = "0";
            this.chk2.AutoSize = true;
            this.chk2.Enabled = false;
            this.chk2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk2.Location = new System.Drawing.Point(444, 125);
            this.chk2.Margin = new System.Windows.Forms.Padding(4);
            this.chk2.Name = "chk2";
            this.chk2.Size = new System.Drawing.Size(61, 24);
            this.chk2.TabIndex = 6;
            this.chk2.Text = "打印";
            // 
            // chk1
            // 
            this.chk1.AccessibleDescription = "chk1";
            this.chk1.AccessibleName = "0";
            this.chk1.AutoSize = true;
            this.chk1.Enabled = false;
            this.chk1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk1.Location = new System.Drawing.Point(272, 125);
            this.chk1.Margin = new System.Windows.Forms.Padding(4);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(61, 24);
            this.chk1.TabIndex = 5;
            this.chk1.Text = "打印";
            // 
            // chk0
            // 
            this.chk0.AccessibleDescription = "chk0";
            this.chk0.AccessibleName = "0";
            this.chk0.AutoSize = true;
            this.chk0.Enabled = false;
            this.chk0.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk0.Location = new System.Drawing.Point(105, 125);
            this.chk0.Margin = new System.Windows.Forms.Padding(4);
            this.chk0.Name = "chk0";
            this.chk0.Size = new System.Drawing.Size(61, 24);
            this.chk0.TabIndex = 4;
            this.chk0.Text = "打印";
            // 
            // pic3
            // 
            this.pic3.AccessibleDescription = "pic3";
            this.pic3.AccessibleName = "0";
            this.pic3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic3.Location = new System.Drawing.Point(512, 2);
            this.pic3.Margin = new System.Windows.Forms.Padding(4);
            this.pic3.Name = "pic3";
            this.pic3.Size = new System.Drawing.Size(159, 112);
            this.pic3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic3.TabIndex = 3;
            this.pic3.TabStop = false;
            // 
            // pic2
            // 
            this.pic2.AccessibleDescription = "pic2";
            this.pic2.AccessibleName = "0";
            this.pic2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic2.Location = new System.Drawing.Point(344, 2);
            this.pic2.Margin = new System.Windows.Forms.Padding(4);
            this.pic2.Name = "pic2";
            this.pic2.Size = new System.Drawing.Size(159, 112);
            this.pic2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic2.TabIndex = 2;
            this.pic2.TabStop = false;
            // 
            // pic1
            // 
            this.pic1.AccessibleDescription = "pic1";
            this.pic1.AccessibleName = "0";
            this.pic1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic1.Location = new System.Drawing.Point(176, 2);
            this.pic1.Margin = new System.Windows.Forms.Padding(4);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(159, 112);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 1;
            this.pic1.TabStop = false;
            // 
            // pic0
            // 
            this.pic0.AccessibleDescription = "pic0";
            this.pic0.AccessibleName = "0";
            this.pic0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // pic0 spans x = 8 to 167. Its capture link at 12, delete link at 59 and chk0 at 105
            // (ending at 166) all fit under that width.
            this.pic0.Location = new System.Drawing.Point(8, 4);
            this.pic0.Margin = new System.Windows.Forms.Padding(4);
            this.pic0.Name = "pic0";
            this.pic0.Size = new System.Drawing.Size(159, 112);
            this.pic0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic0.TabIndex = 0;
            this.pic0.TabStop = false;
            // 
            // lbl7
            // 
            this.lbl7.AccessibleDescription = "lbl7";
            this.lbl7.AccessibleName = "0";
            // The caption labels use a different typeface from the rest of the strip, at the same
            // 9 pt size.
            this.lbl7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl7.Location = new System.Drawing.Point(1184, 61);
            this.lbl7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl7.Name = "lbl7";
            // Caption widths differ per slot (87, 85, 75, 84, 81, 73, 85 and 72 for slots 0 to 7).
            // AutoSize is not set, so each keeps its width, and text that does not fit is confined
            // to this 19 px high box.
            this.lbl7.Size = new System.Drawing.Size(72, 19);
            this.lbl7.TabIndex = 37;
            this.lbl7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The captions start hidden and empty, each placed at about mid-height of its picture,
            // around y = 60.
            this.lbl7.Visible = false;
            // 
            // lbl6
            // 
            this.lbl6.AccessibleDescription = "lbl6";
            this.lbl6.AccessibleName = "0";
            this.lbl6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl6.Location = new System.Drawing.Point(1017, 61);
            this.lbl6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(85, 19);
            this.lbl6.TabIndex = 32;
            this.lbl6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl6.Visible = false;
            // 
            // lbl5
            // 
            this.lbl5.AccessibleDescription = "lbl5";
            this.lbl5.AccessibleName = "0";
            this.lbl5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl5.Location = new System.Drawing.Point(848, 61);
            this.lbl5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(73, 19);
            this.lbl5.TabIndex = 27;
            this.lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl5.Visible = false;
            // 
            // lbl4
            // 
            this.lbl4.AccessibleDescription = "lbl4";
            this.lbl4.AccessibleName = "0";
            this.lbl4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl4.Location = new System.Drawing.Point(677, 60);
            this.lbl4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(81, 19);
            this.lbl4.TabIndex = 22;
            this.lbl4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl4.Visible = false;
            // 
            // lbl3
            // 
            this.lbl3.AccessibleDescription = "lbl3";
            this.lbl3.AccessibleName = "0";
            this.lbl3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl3.Location = new System.Drawing.Point(509, 60);
            this.lbl3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(84, 19);
            this.lbl3.TabIndex = 11;
            this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl3.Visible = false;
            // 
            // lbl2
            // 
            this.lbl2.AccessibleDescription = "lbl2";
            this.lbl2.AccessibleName = "0";
            this.lbl2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl2.Location = new System.Drawing.Point(341, 60);
            this.lbl2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(75, 19);
            this.lbl2.TabIndex = 10;
            this.lbl2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl2.Visible = false;
            // 
            // lbl1
            // 
            this.lbl1.AccessibleDescription = "lbl1";
            this.lbl1.AccessibleName = "0";
            this.lbl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl1.Location = new System.Drawing.Point(176, 60);
            this.lbl1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(85, 19);
            this.lbl1.TabIndex = 9;
            this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl1.Visible = false;
            // 
            // lbl0
            // 
            this.lbl0.AccessibleDescription = "lbl0";
            this.lbl0.AccessibleName = "0";
            this.lbl0.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl0.Location = new System.Drawing.Point(13, 60);
            this.lbl0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl0.Name = "lbl0";
            this.lbl0.Size = new System.Drawing.Size(87, 19);
            this.lbl0.TabIndex = 8;
            this.lbl0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl0.Visible = false;

            // The white page background is covered by the child panel docked Fill with its own
            // dark color. The teal ForeColor still passes as the ambient text color to children
            // that set none.
            this.m_tbpStatistics.BackColor = System.Drawing.Color.White;
            this.m_tbpStatistics.Controls.Add(this.panel_AIStatistics);
            this.m_tbpStatistics.ForeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.m_tbpStatistics.Location = new System.Drawing.Point(4, 30);
            this.m_tbpStatistics.Name = "m_tbpStatistics";
            this.m_tbpStatistics.Size = new System.Drawing.Size(1302, 778);
            // TabIndex orders keyboard focus only; the page's position among tabs comes from where
            // it is added to its tab control.
            this.m_tbpStatistics.TabIndex = 4;
            this.m_tbpStatistics.Text = "统计报表";
            // 
            // panel_AIStatistics
            // 
            this.panel_AIStatistics.AutoScroll = true;
            this.panel_AIStatistics.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            // Docked Fill, the panel's 1302 x 778 size tracks the page it fills.
            this.panel_AIStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_AIStatistics.Location = new System.Drawing.Point(0, 0);
            this.panel_AIStatistics.Name = "panel_AIStatistics";
            this.panel_AIStatistics.Size = new System.Drawing.Size(1302, 778);
            this.panel_AIStatistics.TabIndex = 1;

            // Docked Left, the panel keeps its 525 px width while its height follows the form. Its
            // 10.5 pt font is the ambient font for children that set none.
            this.m_pnlLeft.BackColor = System.Drawing.Color.FromArgb(37, 37, 37);
            // m_ctcSupport is docked Fill and added before m_pnlImgView. WinForms docks from the
            // end of the collection backwards, so m_pnlImgView takes its edge first and the tab
            // control fills only what is left. In the opposite order the Fill control would claim
            // the whole panel.
            this.m_pnlLeft.Controls.Add(this.m_ctcSupport);
            this.m_pnlLeft.Controls.Add(this.m_pnlImgView);
            this.m_pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_pnlLeft.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_pnlLeft.Location = new System.Drawing.Point(0, 56);
            this.m_pnlLeft.Margin = new System.Windows.Forms.Padding(4);
            this.m_pnlLeft.Name = "m_pnlLeft";
            // Padding insets the docked children. The tab control's stored bounds follow from
            // this: 525 − 3 − 3 = 519 px wide, and with the panel 822 tall, 822 − 2 − 2 − 380 =
            // 438 px high. The 380 px between the top padding and y = 382 lie above it.
            this.m_pnlLeft.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_pnlLeft.Size = new System.Drawing.Size(525, 822);
            this.m_pnlLeft.TabIndex = 72;
            // 
            // m_ctcSupport
            // 
            this.m_ctcSupport.BackBolor = System.Drawing.Color.FromArgb(10, 10, 10);
            // Pages appear in Add order: m_tbpImageBtnGroup, m_tbpLesion, m_tbpTrack, m_tbpModel,
            // m_tbpSetting. So index 0, chosen below, is m_tbpImageBtnGroup.
            this.m_ctcSupport.Controls.Add(this.m_tbpImageBtnGroup);
            this.m_ctcSupport.Controls.Add(this.m_tbpLesion);
            this.m_ctcSupport.Controls.Add(this.m_tbpTrack);
            this.m_ctcSupport.Controls.Add(this.m_tbpModel);
            this.m_ctcSupport.Controls.Add(this.m_tbpSetting);
            this.m_ctcSupport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_ctcSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            // OwnerDrawFixed hands tab header painting to DrawItem code with every header the same
            // size. The Fixed SizeMode below keeps headers at ItemSize instead of fitting their
            // text.
            this.m_ctcSupport.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.m_ctcSupport.LineColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.m_ctcSupport.Location = new System.Drawing.Point(3, 382);
            this.m_ctcSupport.Margin = new System.Windows.Forms.Padding(0);
            this.m_ctcSupport.Name = "m_ctcSupport";
            // SelectedIndex is set before SelectedIndexChanged is subscribed, so choosing page 0
            // here never runs m_ctcSupport_SelectedIndexChanged. The handler first runs when the
            // user or later code switches pages.
            this.m_ctcSupport.SelectedIndex = 0;
            this.m_ctcSupport.SelectItemBackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.m_ctcSupport.SelectItemFontColor = System.Drawing.Color.FromArgb(133, 215, 228);
            this.m_ctcSupport.Size = new System.Drawing.Size(519, 438);
            this.m_ctcSupport.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.m_ctcSupport.TabIndex = 72;
            this.m_ctcSupport.UnSelectItemBackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.m_ctcSupport.UnSelectItemFontColor = System.Drawing.Color.White;
            this.m_ctcSupport.SelectedIndexChanged += new System.EventHandler(this.m_ctcSupport_SelectedIndexChanged);
            // 
            // m_tbpImageBtnGroup
            // 
            this.m_tbpImageBtnGroup.BackColor = System.Drawing.Color.White;
            // m_pnlBtnG is only parented to the page here; this method sets none of its size or
            // contents.
            this.m_tbpImageBtnGroup.Controls.Add(this.m_pnlBtnG);
            #endregion
        }
    }
}
