/*
 * Finishes the layout setup of the ultrasound workstation form. It configures the remaining
 * components (the split-print button, two image lists, the department-type combo, three print
 * documents, three context menus, three background workers and four timers), adds the top-level
 * controls, and hooks the form-level events. Every component field must already exist when this
 * runs, because each line only sets properties or attaches handlers. The closing run of
 * ResumeLayout, PerformLayout and EndInit calls lets each container lay out its children once with
 * all settings in place. It ends with the form itself.
 */
using jalmeBex.Base.Gui;
namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 超声工作站
    /// </summary>
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeTrailingComponents()
        {
            // Used only for the two New-menu item images below, found under the "<field
            // name>.Image" keys of the form's resources.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBultrasoundWorkStation_sz));
            // Border and checked background share the same light grey (205, 205, 205 in RGB),
            // which only shows with the flat style set below.
            this.m_btnSpitPrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnSpitPrint.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnSpitPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSpitPrint.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_btnSpitPrint.ForeColor = System.Drawing.Color.White;
            this.m_btnSpitPrint.Location = new System.Drawing.Point(997, 0);
            this.m_btnSpitPrint.Margin = new System.Windows.Forms.Padding(4);
            // Equal minimum and maximum sizes keep the button at 56x52 whatever the surrounding
            // layout does.
            this.m_btnSpitPrint.MaximumSize = new System.Drawing.Size(56, 52);
            this.m_btnSpitPrint.MinimumSize = new System.Drawing.Size(56, 52);
            this.m_btnSpitPrint.Name = "m_btnSpitPrint";
            this.m_btnSpitPrint.Size = new System.Drawing.Size(56, 52);
            this.m_btnSpitPrint.TabIndex = 11;
            this.m_btnSpitPrint.Text = "分离打印";
            this.m_btnSpitPrint.UseVisualStyleBackColor = false;
            // The button starts hidden; its click and hover handlers are attached anyway, so
            // making it visible makes it work at once.
            this.m_btnSpitPrint.Visible = false;
            this.m_btnSpitPrint.Click += new System.EventHandler(this.btnSpitPrint_Click);
            // The same MouseEnter and MouseLeave handlers can serve several buttons, since each
            // receives the button as sender.
            this.m_btnSpitPrint.MouseEnter += new System.EventHandler(this.m_btnMouseEnter);
            this.m_btnSpitPrint.MouseLeave += new System.EventHandler(this.m_btnMouseLeave);
            // 
            // imageListSuolt
            // 
            this.imageListSuolt.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            // An ImageList resizes every image it holds to ImageSize, so all thumbnails come out
            // 110x100 at 8-bit colour depth.
            this.imageListSuolt.ImageSize = new System.Drawing.Size(110, 100);
            this.imageListSuolt.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_cboDeptType
            // 
            this.m_cboDeptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboDeptType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_cboDeptType.FormattingEnabled = true;
            this.m_cboDeptType.Items.AddRange(new object[] {
            "全院",
            "门诊",
            "住院"});
            this.m_cboDeptType.Location = new System.Drawing.Point(55, 54);
            this.m_cboDeptType.Margin = new System.Windows.Forms.Padding(4);
            this.m_cboDeptType.Name = "m_cboDeptType";
            this.m_cboDeptType.Size = new System.Drawing.Size(83, 25);
            this.m_cboDeptType.TabIndex = 9;
            // Hidden at start; the selection and Leave handlers stay attached for when it is
            // shown.
            this.m_cboDeptType.Visible = false;
            this.m_cboDeptType.SelectedIndexChanged += new System.EventHandler(this.m_cboDeptType_SelectedIndexChanged);
            this.m_cboDeptType.Leave += new System.EventHandler(this.m_cboDeptType_Leave);
            // 
            // printDocument2
            // 
            this.printDocument2.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument2_BeginPrint);
            this.printDocument2.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument2_EndPrint);
            this.printDocument2.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument2_PrintPage);
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            // Small 16x16 images, a different size from the thumbnail list.
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            // Items appear in the menu in this order, with delete last.
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.前后帧toolStripMenuItem,
            this.重新测距ToolStripMenuItem,
            this.发动到报告ToolStripMenuItem,
            this.查看大图ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(184, 124);
            // 
            // 前后帧toolStripMenuItem
            // 
            this.前后帧toolStripMenuItem.Name = "前后帧toolStripMenuItem";
            this.前后帧toolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            this.前后帧toolStripMenuItem.Text = "前后帧动态播放";
            this.前后帧toolStripMenuItem.Click += new System.EventHandler(this.前后帧toolStripMenuItem_Click);
            // 
            // 重新测距ToolStripMenuItem
            // 
            this.重新测距ToolStripMenuItem.Name = "重新测距ToolStripMenuItem";
            this.重新测距ToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            // The text shown differs from the field name; the code refers to the item only by
            // field name.
            this.重新测距ToolStripMenuItem.Text = "调整病灶区域";
            this.重新测距ToolStripMenuItem.Click += new System.EventHandler(this.重新测距ToolStripMenuItem_Click);
            // 
            // 发动到报告ToolStripMenuItem
            // 
            this.发动到报告ToolStripMenuItem.Name = "发动到报告ToolStripMenuItem";
            this.发动到报告ToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            // The visible text and the field name are the same here.
            this.发动到报告ToolStripMenuItem.Text = "发动到报告";
            this.发动到报告ToolStripMenuItem.Click += new System.EventHandler(this.发动到报告ToolStripMenuItem_Click);
            // 
            // 查看大图ToolStripMenuItem
            // 
            this.查看大图ToolStripMenuItem.Name = "查看大图ToolStripMenuItem";
            this.查看大图ToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            this.查看大图ToolStripMenuItem.Text = "查看大图";
            this.查看大图ToolStripMenuItem.Click += new System.EventHandler(this.查看大图ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // m_cmsMenuNew
            // 
            this.m_cmsMenuNew.ImageScalingSize = new System.Drawing.Size(20, 20);
            // The New menu offers two items, each with an image from the form's resources.
            this.m_cmsMenuNew.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建报告单ToolStripMenuItem,
            this.AddPatientCardToolStripMenuItem});
            this.m_cmsMenuNew.Name = "m_cmsMenuNew";
            this.m_cmsMenuNew.Size = new System.Drawing.Size(192, 60);
            // 
            // 新建报告单ToolStripMenuItem
            // 
            this.新建报告单ToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // A missing key makes GetObject return null, and the item then shows no image.
            this.新建报告单ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("新建报告单ToolStripMenuItem.Image")));
            this.新建报告单ToolStripMenuItem.Name = "新建报告单ToolStripMenuItem";
            this.新建报告单ToolStripMenuItem.Size = new System.Drawing.Size(191, 28);
            this.新建报告单ToolStripMenuItem.Text = "初始化界面";
            this.新建报告单ToolStripMenuItem.Click += new System.EventHandler(this.新建报告单ToolStripMenuItem_Click);
            // 
            // AddPatientCardToolStripMenuItem
            // 
            this.AddPatientCardToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AddPatientCardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AddPatientCardToolStripMenuItem.Image")));
            this.AddPatientCardToolStripMenuItem.Name = "AddPatientCardToolStripMenuItem";
            this.AddPatientCardToolStripMenuItem.Size = new System.Drawing.Size(191, 28);
            this.AddPatientCardToolStripMenuItem.Text = "新建个人资料";
            this.AddPatientCardToolStripMenuItem.Click += new System.EventHandler(this.AddPatientCardToolStripMenuItem_Click);
            // 
            // m_bgwTemplate
            // 
            this.m_bgwTemplate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_bgwTemplate_DoWork);
            this.m_bgwTemplate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_bgwTemplate_RunWorkerCompleted);
            // 
            // m_bgwApplyList
            // 
            this.m_bgwApplyList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_bgwApplyList_DoWork);
            // The apply list, and the registered and finished lists below, each load through their
            // own worker, so one can run while another is busy.
            this.m_bgwApplyList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_bgwApplyList_RunWorkerCompleted);
            // 
            // m_bgwRegAndFinishList
            // 
            this.m_bgwRegAndFinishList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_bgwRegAndFinishList_DoWork);
            this.m_bgwRegAndFinishList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_bgwRegAndFinishList_RunWorkerCompleted);
            // 
            // printDocument_AI
            // 
            this.printDocument_AI.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_AI_BeginPrint);
            // The AI report and the screening report each have their own print document and
            // handler set.
            this.printDocument_AI.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_AI_EndPrint);
            this.printDocument_AI.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_AI_PrintPage);
            // 
            // m_timCheck
            // 
            this.m_timCheck.Interval = 300000;
            // These Tick handlers run on the UI thread, so a slow handler holds up the whole form.
            this.m_timCheck.Tick += new System.EventHandler(this.m_timCheck_Tick);
            // 
            // printDocument_Screening
            // 
            this.printDocument_Screening.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_Screening_BeginPrint);
            this.printDocument_Screening.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_Screening_EndPrint);
            this.printDocument_Screening.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_Screening_PrintPage);
            // 
            // timer_DisplayThumbnail
            // 
            this.timer_DisplayThumbnail.Enabled = true;
            this.timer_DisplayThumbnail.Interval = 1500;
            this.timer_DisplayThumbnail.Tick += new System.EventHandler(this.timer_DisplayThumbnail_Tick);
            // 
            // timer_GetImageInfo
            // 
            this.timer_GetImageInfo.Interval = 1500;
            this.timer_GetImageInfo.Tick += new System.EventHandler(this.timer_GetImageInfo_Tick);
            // 
            // timer_SaveData
            // 
            this.timer_SaveData.Enabled = true;
            this.timer_SaveData.Interval = 3000;
            this.timer_SaveData.Tick += new System.EventHandler(this.timer_SaveData_Tick);
            // 
            // contextMenuStrip_Q
            // 
            this.contextMenuStrip_Q.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip_Q.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Delete});
            // The component's Name string differs from its field name; code uses the field, so the
            // mismatch has no effect on behaviour.
            this.contextMenuStrip_Q.Name = "contextMenuStrip3";
            this.contextMenuStrip_Q.Size = new System.Drawing.Size(109, 28);
            // 
            // toolStripMenuItem_Delete
            // 
            this.toolStripMenuItem_Delete.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // Red marks the delete entry as destructive.
            this.toolStripMenuItem_Delete.ForeColor = System.Drawing.Color.Red;
            this.toolStripMenuItem_Delete.Name = "toolStripMenuItem_Delete";
            this.toolStripMenuItem_Delete.Size = new System.Drawing.Size(108, 24);
            this.toolStripMenuItem_Delete.Text = "删除";
            this.toolStripMenuItem_Delete.Click += new System.EventHandler(this.toolStripMenuItem_Delete_Click);
            // 
            // frmBultrasoundWorkStation_sz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScroll = false;
            // Near-black background, RGB (10, 10, 10).
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.ClientSize = new System.Drawing.Size(1845, 878);
            // Adding order sets each control's index in Controls, which fixes z-order and the
            // order in which docking is applied.
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.lsvRegisterList);
            this.Controls.Add(this.lsvFinishList);
            this.Controls.Add(this.lsvApplyList);
            this.Controls.Add(this.m_cboDeptType);
            // With KeyPreview set, the form's KeyDown handler sees keys before the focused
            // control, so keyboard shortcuts work wherever focus is.
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frmBultrasoundWorkStation_sz";
            // Manual placement uses the Location set in code instead of centring the form.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "人工智能超声乳腺癌筛查";
            this.Activated += new System.EventHandler(this.frmBultrasoundWorkStation_sz_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBultrasoundWorkStation_sz_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmBultrasoundWorkStation_sz_FormClosed);
            // Load runs once before the form first shows; Activated runs each time the form gains
            // focus.
            this.Load += new System.EventHandler(this.frmBultrasoundWorkStation_sz_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBultrasoundWorkStation_sz_KeyDown);
            // ResumeLayout(false) lifts the layout hold without laying out at once. PerformLayout
            // follows only on containers that need an immediate pass, such as ones with auto-sized
            // children.
            this.m_pnlMain.ResumeLayout(false);
            this.m_pnlFill.ResumeLayout(false);
            this.m_ctcMain.ResumeLayout(false);
            this.m_tbpList.ResumeLayout(false);
            this.m_pnlListBtn.ResumeLayout(false);
            this.m_pnlListBtn.PerformLayout();
            this.m_tbpImageProcess.ResumeLayout(false);
            this.panelVbox.ResumeLayout(false);
            this.panel_Thumbnail.ResumeLayout(false);
            this.panel_Tools.ResumeLayout(false);
            this.tableLayoutPanel_Image.ResumeLayout(false);
            this.tableLayoutPanel_Image.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_PageIndex)).EndInit();
            this.m_tbpPatientInfo.ResumeLayout(false);
            this.m_pnlPatInfo.ResumeLayout(false);
            this.m_pnlPatInfo.PerformLayout();
            this.m_pnlDocTool.ResumeLayout(false);
            this.m_pnlDocTool.PerformLayout();
            this.groupBox_analysis.ResumeLayout(false);
            this.groupBox_analysis.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.m_tlpResult.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox_Quadrant.ResumeLayout(false);
            this.groupBox_birads.ResumeLayout(false);
            this.panel_Manual_BIRADS.ResumeLayout(false);
            this.m_pnlBI_RADS.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.m_tbpUltrasonicResults.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.tableLayoutPanel_other.ResumeLayout(false);
            this.tableLayoutPanel_other.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.m_pnlResultInfo.ResumeLayout(false);
            this.m_pnlResultInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_objNumHeart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_objNumPositive)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic0)).EndInit();
            this.m_tbpStatistics.ResumeLayout(false);
            this.m_pnlLeft.ResumeLayout(false);
            this.m_ctcSupport.ResumeLayout(false);
            this.m_tbpImageBtnGroup.ResumeLayout(false);
            this.m_pnlBtnG.ResumeLayout(false);
            this.panel_track.ResumeLayout(false);
            this.m_pnlProgressBar.ResumeLayout(false);
            this.m_tlpBtnG_64.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.m_tbpLesion.ResumeLayout(false);
            this.tblLayoutPanel_setting.ResumeLayout(false);
            this.panel_filter.ResumeLayout(false);
            this.panel_filter.PerformLayout();
            this.panel_LesionInfo.ResumeLayout(false);
            this.panel_statistic.ResumeLayout(false);
            this.panel_statistic.PerformLayout();
            this.m_tbpTrack.ResumeLayout(false);
            this.m_tbpTrack.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Track)).EndInit();
            this.m_tbpModel.ResumeLayout(false);
            this.m_tbpSetting.ResumeLayout(false);
            this.panel_tbpSetting.ResumeLayout(false);
            this.tableLayoutPanel_setting1.ResumeLayout(false);
            this.tableLayoutPanel_setting1.PerformLayout();
            this.m_pnlTool.ResumeLayout(false);
            this.m_pnlTool.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.m_cmsMenuNew.ResumeLayout(false);
            this.contextMenuStrip_Q.ResumeLayout(false);
            // The form's own hold is released last, after all its children, so the form lays
            // everything out in one pass when shown.
            this.ResumeLayout(false);
        }
    }
}
