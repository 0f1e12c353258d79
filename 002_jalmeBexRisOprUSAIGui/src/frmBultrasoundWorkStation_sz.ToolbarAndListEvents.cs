/*
 * Handles the ultrasound workstation form's toolbar buttons, keyboard shortcuts, list views,
 * right-click menu, tabs, age field and second print document. Most handlers cast objController to
 * clsCtlBultrasoundWorkStation_AI and hand the work to it. The rest keep form state that other
 * handlers read: m_objCurrentItem for the selected row, m_blnIsChanged for edits, m_idxFrom for
 * the tab being left, and m_blnCalcRpt with m_strRptTips for the report tab. m_ctcMain_Selecting
 * records the tab being left before tabControl_SelectedIndexChanged runs, and that handler uses it
 * to decide whether to run the report waiting-day check and the BIRADS calculation. Typing an age
 * in m_txtAge rewrites the birth date in m_dtpBirth from that age and the picker's current month
 * and day.
 */
#region
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jalmeBex.Base.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Base.Global.Info;
using System.IO;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;
using System.Reflection;
using jalmeBex.Base.ValueObject;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using Axicon_viewLib;
using Microsoft.Win32;
#endregion

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        /// <summary>
        /// 刷新按钮型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmdRefresh_Click(object sender, EventArgs e)
        {
            // Hides the retrial tip, switches the outlook bar to band 1 and starts the
            // list-loading background worker. A click while the worker is busy is dropped, not
            // queued, because RunWorkerAsync throws InvalidOperationException on a busy
            // BackgroundWorker.
            try
            {
                m_lblRetrialTips.Visible = false;

                // outlookBar_CurrentBandChanged below treats band 1 as the register list.
                outlookBar.SetCurrentBand(1);
                if (this.m_bgwRegAndFinishList != null)
                {
                    if (this.m_bgwRegAndFinishList.IsBusy)
                    {
                        return;
                    }
                    else
                    {
                        this.m_bgwRegAndFinishList.RunWorkerAsync();
                    }
                }
            }
            catch (Exception Error)
            {
                // Errors are only written to the text log; the user sees no message.
                clsLogText objLog = new clsLogText();

                objLog.LogError(Error.ToString());
            }
            finally
            {
                // The finally block runs on every path, including the early return while the
                // worker is busy, so the reg/finish button always gets its mouse-leave appearance
                // back.
                m_btnMouseLeave(this.m_btnRegFinish, null);
            }
        }

        /// <summary>
        /// Alt+Space is checked on its own, outside the function-key chain that follows. It flips
        /// IsLeftBreast and copies the new value to the toggle switch and to the static
        /// CurrentImageLRFlags: 0 when IsLeftBreast is true, 1 when it is false.
        /// </summary>
        private void frmBultrasoundWorkStation_sz_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.Space)
            {
                IsLeftBreast = !IsLeftBreast;
                if (IsLeftBreast)
                {
                    LRToggleSwitch.Checked = true;
                    clsImageFileManager.CurrentImageLRFlags = 0;
                }
                else
                {
                    LRToggleSwitch.Checked = false;
                    clsImageFileManager.CurrentImageLRFlags = 1;
                }
            }
            // The function-key handlers are called with null sender and event args, so they get no
            // key or control information from this path.
            if (e.KeyCode == Keys.F1)
            {
                m_lblIDCard_Click(null, null);
            }
            else if (e.KeyCode == Keys.F3)
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthFind();
            }
            else if (e.KeyCode == Keys.F5)
            {
                新建报告单ToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyCode == Keys.F4)
            {
                AddPatientCardToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                // The wait cursor shows only while m_btnSave_Click runs synchronously on this
                // thread.
                this.Cursor = Cursors.WaitCursor;
                m_btnSave_Click(null, null);
                this.Cursor = Cursors.Default;
            }
            else if (e.KeyCode == Keys.F9)
            {
                // F9 and F12 return without doing anything.
                return;
            }
            else if (e.KeyCode == Keys.F12)
            {
                return;
            }
            else if (e.KeyCode == Keys.F2)
            {
                m_btnCapture_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape acts only when the check-part control has been created and is visible; it
                // then commits the selection through m_mthSetCheckPartData.
                if (clsUclCheckPart != null && clsUclCheckPart.Visible)
                {
                    m_mthSetCheckPartData();
                }
            }
        }
        // this sub is triggered by an event from the icon_view Axicon control
        // the event is generated whenever the current image changes
        private void axicon_view_current_image(object sender, _Dicon_viewEvents_current_imageEvent e)
        {
            // Only current-image events with type 1 pass the image to the controller. Every other
            // type is ignored.
            if (e.type == 1)
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthGetImageID(e.image);
            }
        }
        private void btnSaveImage_Click(object sender, EventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthSaveImage();
        }
        private void axicon_view_select_image(object sender, _Dicon_viewEvents_select_imageEvent e)
        {
        }

        /// <summary>
        /// JPEG批量登记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnExcel_Click(object sender, EventArgs e)
        {
            // Each click opens a new modeless batch-registration form; earlier instances are not
            // reused.
            frmBatchRegistration frm = new frmBatchRegistration();
            frm.Show();
        }

        private void m_btnReUse_Click(object sender, EventArgs e)
        {
            // JudgingAnalysisStatus gets the handler's name. When it returns true, the reuse
            // action is skipped.
            if (JudgingAnalysisStatus("m_btnReUse_Click"))
                return;
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthReUse();
        }

        /// <summary>
        /// 保存到硬盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmdSaveToLocation_Click(object sender, EventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthSaveImageToHardDisk();
        }

        /// <summary>
        /// 显示申请单信息
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmdApplyForm_Click(object sender, EventArgs e)
        {
            // Null, empty and all-whitespace apply IDs open nothing; the trimmed ID is what gets
            // passed on.
            if (!string.IsNullOrEmpty(this.m_txtApplyID.Text))
            {
                string applyId = this.m_txtApplyID.Text.Trim();
                if (applyId != "")
                {
                    try
                    {
                        // Mt.Ris.Gui.dll is loaded from the folder of the entry executable, not
                        // from the working directory.
                        string path = System.Reflection.Assembly.GetEntryAssembly().Location;
                        string applyPath = System.IO.Path.GetDirectoryName(path) + "\\Mt.Ris.Gui.dll";

                        // A missing or unloadable DLL throws here, and the catch below logs it.
                        Assembly ass = Assembly.LoadFile(applyPath);

                        // The type is created by its full name and bound late through dynamic. If
                        // CreateInstance returns null because the type is absent, the member
                        // access on the next line throws a runtime binder exception, which is also
                        // caught and logged.
                        dynamic userObj = ass.CreateInstance("jalmeBex.Mt.Ris.Gui.clsApplyForm");
                        // 通过反射程序集生成程序集实例 反射实体类
                        userObj.m_intHeartType = 1;

                        userObj.OpenForm(applyId);
                    }
                    catch (Exception Error)
                    {
                        clsLogText objLog = new clsLogText();
                        objLog.LogDetailError(Error, false);
                    }
                }
            }
        }

        /// <summary>
        /// 设置
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmdSet_Click(object sender, EventArgs e)
        {
            // Uses the same analysis-status guard as the reuse button, then opens the settings
            // form modally, so this form waits until it closes.
            if (JudgingAnalysisStatus("m_cmdSet_Click")) return;
            frmReSet frmRes = new frmReSet();
            frmRes.ShowDialog();
        }

        #region 右键菜单事件
        /// <summary>
        /// Each right-click menu handler acts on whichever of the two report text boxes has focus.
        /// m_txtPatholoySaw is checked first. When neither box has focus, the menu does nothing.
        /// </summary>
        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.m_mthSelectionDoubleStrikeThough(true);
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.m_mthSelectionDoubleStrikeThough(true);
            }
        }

        private void menuItemundodeleete_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.m_mthSelectionDoubleStrikeThough(false);
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.m_mthSelectionDoubleStrikeThough(false);
            }
        }

        /// <summary>
        /// The script handlers pass 0 from menuItemup and 1 from menuItemdown to
        /// m_mthSetSelectionScript; menuItemnormoal undoes either through m_mthUndoSuperSubScript.
        /// </summary>
        private void menuItemup_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.m_mthSetSelectionScript(0);
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.m_mthSetSelectionScript(0);
            }
        }

        private void menuItemdown_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.m_mthSetSelectionScript(1);
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.m_mthSetSelectionScript(1);
            }
        }

        private void menuItemnormoal_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.m_mthUndoSuperSubScript();
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.m_mthUndoSuperSubScript();
            }
        }

        private void menu_Cut_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.Cut();
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.Cut();
            }
        }

        private void menu_Copy_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.Copy();
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.Copy();
            }
        }

        private void menuI_Paste_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.Paste();
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.Paste();
            }
        }

        private void menuI_Undo_Click(object sender, EventArgs e)
        {
            if (this.m_txtPatholoySaw.Focused)
            {
                m_txtPatholoySaw.Undo();
            }
            else if (this.m_txtPatholoyDiagnoses.Focused)
            {
                m_txtPatholoyDiagnoses.Undo();
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            string patientID = "";

            // m_intCurrentList selects which list the infection update reads. Only the apply list takes the ID
            // from sub-item column 2; the other two use m_txtApplyID.
            if (m_intCurrentList == 0 && lsvApplyList.SelectedItems.Count > 0)
            {
                // In the apply list the apply ID is read from sub-item index 2 of the first
                // selected row. An empty patient ID returned for it skips the infection update.
                patientID = ((clsCtlBultrasoundWorkStation_AI)objController).m_strGetPatientIdByApplyID(lsvApplyList.SelectedItems[0].SubItems[2].Text.Trim());
                if (patientID != "")
                    ((clsCtlBultrasoundWorkStation_AI)objController).m_mthUpdateWinInfection(patientID, "");
            }
            else if (m_intCurrentList == 1 && lsvRegisterList.SelectedItems.Count > 0)
            {
                // For the register and finish lists, the selection only decides whether to act;
                // the ID comes from m_txtApplyID, not from the selected row.
                if (m_txtApplyID.Text.Trim() != "")
                {
                    patientID = ((clsCtlBultrasoundWorkStation_AI)objController).m_strGetPatientIdByApplyID(m_txtApplyID.Text.Trim());
                    if (patientID != "")
                        ((clsCtlBultrasoundWorkStation_AI)objController).m_mthUpdateWinInfection(patientID, "");
                }
            }
            else if (m_intCurrentList == 2 && lsvFinishList.SelectedItems.Count > 0)
            {
                if (m_txtApplyID.Text.Trim() != "")
                {
                    patientID = ((clsCtlBultrasoundWorkStation_AI)objController).m_strGetPatientIdByApplyID(m_txtApplyID.Text.Trim());
                    if (patientID != "")
                        ((clsCtlBultrasoundWorkStation_AI)objController).m_mthUpdateWinInfection(patientID, "");
                }
            }
        }
        #endregion

        /// <summary>
        /// 列表选择内容改变
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outlookBar_CurrentBandChanged(object sender, EventArgs e)
        {
            // Band 1 makes the register list visible and band 2 the finish list. Other bands leave
            // visibility as it is, and this handler never hides either list.
            if (outlookBar.GetCurrentBand() == 1)
            {
                lsvRegisterList.Visible = true;
            }
            if (outlookBar.GetCurrentBand() == 2)
            {
                this.lsvFinishList.Visible = true;
            }

        }

        private void contextMenu1_Popup(object sender, EventArgs e)
        {
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            // A new template form is created on every click. With a Manual start position, the (0,
            // 0) desktop location puts it in the top-left corner.
            frmCommonTemplate_AI frmTem = new frmCommonTemplate_AI();
            frmTem.m_mthSetParentForm(this);
            frmTem.StartPosition = FormStartPosition.Manual; //窗口的位置由Location属性决定
            frmTem.SetDesktopLocation(0, 0);
            frmTem.Show();
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            // Like menuItem2_Click, but the start position is CenterScreen.
            frmCommonTemplate_AI frmTem = new frmCommonTemplate_AI();
            frmTem.m_mthSetParentForm(this);
            frmTem.StartPosition = FormStartPosition.CenterScreen;
            frmTem.SetDesktopLocation(0, 0);
            frmTem.Show();
        }

        private void m_chkSet_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkSet.Checked)
            {
                // The form is placed 50 pixels right of horizontal centre relative to this form's
                // desktop width, 10 pixels from the top. Example: a 1280-wide workstation and an
                // 800-wide form give x = 50 + (1280 - 800) / 2 = 290.
                m_objForm.StartPosition = FormStartPosition.Manual; //窗口的位置由Location属性决定
                m_objForm.SetDesktopLocation(50 + (this.DesktopBounds.Width - m_objForm.Width) / 2, 10);

                m_objForm.Show();
            }
            else
            {
                // Unchecking only hides m_objForm, so the next check shows the same instance again
                // with its state kept.
                m_objForm.Visible = false;
            }
        }

        private void m_btnQueryApplyList_Click(object sender, EventArgs e)
        {
            // The query form is created once and kept in m_objAppliyListQuery; later clicks show
            // the same instance. menuItemQuery_Click does the same and also calls Activate.
            if (m_objAppliyListQuery == null)
            {
                m_objAppliyListQuery = new frmQueryApplyList_AI();
                m_objAppliyListQuery.m_mthSetParentForm(this);
                m_objAppliyListQuery.Show();
            }
            else
            {
                m_objAppliyListQuery.Show();
            }
        }

        private void lsvApplyList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A new apply-list selection enables the ultrasound ID box, clears
                // m_blnHasModifyReportRole and makes the row the current item. When the selection
                // is cleared (count 0), m_objCurrentItem keeps the previous row.
                if (this.lsvApplyList.SelectedItems.Count > 0)
                {
                    this.m_txtBultraSoundID.Enabled = true;
                    this.m_blnHasModifyReportRole = false;
                    this.m_objCurrentItem = this.lsvApplyList.SelectedItems[0];
                }
            }
            catch (Exception Error)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(Error.ToString());
            }
        }

        private void lsvApplyList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Saves the apply with the flag false. The returned success value is not used.
            bool bRes = ((clsCtlBultrasoundWorkStation_AI)objController).m_mthSaveApply(false);
        }
        #region//废弃--呼叫相关

        private void m_btnCall_Click(object sender, EventArgs e)
        {
        }
        #endregion
        private void lsvApplyList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                // 先清楚已经选择的所有项
                foreach (ListViewItem item in this.lsvApplyList.CheckedItems)
                {
                    item.Checked = false;
                }
                // 再将当前项选择
                e.Item.Checked = true;
            }
        }

        private void lblbtn7_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Each numbered label button passes its own number, 7 down to 4, to the controller's
        /// m_mthAlterName.
        /// </summary>
        private void lblbtn7_Click(object sender, EventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAlterName(7);
        }

        private void lblbtn6_Click(object sender, EventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAlterName(6);
        }

        private void lblbtn5_Click(object sender, EventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAlterName(5);
        }

        private void lblbtn4_Click(object sender, EventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAlterName(4);
        }

        /// <summary>
        /// Shared content-changed handler. It only ever sets the dirty flag; nothing in these
        /// handlers clears it.
        /// </summary>
        private void m_mthContentChanged(object sender, EventArgs e)
        {
            //内容变动
            this.m_blnIsChanged = true;
        }

        private void lsvApplyList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the header of column 1 shows the department combo above the list. Its Leave
            // handler hides it again, and a change of selection reloads the apply list through
            // m_mthRefreshApply with the new index.
            if (e.Column == 1)
            {
                m_cboDeptType.Visible = true;
                m_cboDeptType.BringToFront();
            }
        }

        private void m_cboDeptType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthRefreshApply(m_cboDeptType.SelectedIndex);
        }

        private void m_cboDeptType_Leave(object sender, EventArgs e)
        {
            m_cboDeptType.Hide();
        }

        private void m_mthCapture(object sender, EventArgs e)
        {
        }

        private void m_txtApplyID_KeyDown_1(object sender, KeyEventArgs e)
        {
            // Enter in the apply ID box queues a Tab and then an Enter keystroke, so focus moves
            // to the next control in tab order and that control receives the Enter.
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
                System.Windows.Forms.SendKeys.Send("{Enter}");
            }
        }

        private void m_cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the filter reruns the refresh handler, including its busy-worker guard, so
            // a change made during a load does not start a second one.
            m_cmdRefresh_Click(null, null);
        }

        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only tree nodes whose Tag is a DataRow load templates, and the row must have a
            // Set_ID column. Other nodes are ignored.
            DataRow row = e.Node.Tag as DataRow;
            if (row == null) return;
            clsTemplate[] temAll = null;
            long res = new clsDomain_BultrasoundWorkStation().m_lngGetTemplateArr(row["Set_ID"].ToString().Trim(), out temAll);
            // Nothing is written unless the lookup returns a positive result and at least one
            // template.
            if (res > 0 && temAll.Length > 0)
            {
                for (int i = 0; i < temAll.Length; i++)
                {
                    // With radioButton2 checked, each template is appended with a trailing CRLF to
                    // its target box. Any control ID other than m_txtPatholoySaw goes to the
                    // diagnoses box.
                    if (this.radioButton2.Checked)
                    {
                        if (temAll[i].m_strControlID.Trim() == "m_txtPatholoySaw")
                        {
                            m_txtPatholoySaw.Text = m_txtPatholoySaw.Text + temAll[i].m_strContent + "\r\n";

                        }
                        else
                        {
                            m_txtPatholoyDiagnoses.Text = m_txtPatholoyDiagnoses.Text + temAll[i].m_strContent + "\r\n";

                        }
                    }
                    else
                    {
                        // Otherwise each template replaces its box's text, so the last template
                        // for a box wins. Example: two templates for m_txtPatholoySaw leave only
                        // the second one's content plus CRLF.
                        if (temAll[i].m_strControlID.Trim() == "m_txtPatholoySaw")
                        {
                            m_txtPatholoySaw.Text =  temAll[i].m_strContent + "\r\n";

                        }
                        else
                        {
                            m_txtPatholoyDiagnoses.Text =  temAll[i].m_strContent + "\r\n";

                        }
                    }
                }

            }
        }

        private void lsvFinishList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Finish-list selection only updates the current item. Unlike the apply list, it
                // does not enable the ID box or clear the role flag.
                if (this.lsvFinishList.SelectedItems.Count > 0)
                {
                    this.m_objCurrentItem = this.lsvFinishList.SelectedItems[0];
                }
            }
            catch (Exception Error)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(Error.ToString());
            }
        }

        private void lsvRegisterList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Register-list selection behaves the same as the finish list: it only updates the
                // current item.
                if (this.lsvRegisterList.SelectedItems.Count > 0)
                {
                    this.m_objCurrentItem = this.lsvRegisterList.SelectedItems[0];
                }
            }
            catch (Exception Error)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(Error.ToString());
            }
        }

        private void menu_MinColTemplate_Click(object sender, EventArgs e)
        {

            // Whatever control has focus when the menu item is clicked is passed to
            // m_mthCustomForm.
            m_mthCustomForm(ActiveControl);
        }

        //卡数据源更换-暂时不用
        private void m_cmdSourceSetting_Click(object sender, EventArgs e)
        {
        }

        private void m_cmdFormatSetting_Click(object sender, EventArgs e)
        {
        }

        private void m_cboAge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the age combo moves focus to m_txtArea.
                m_txtArea.Focus();
            }
        }

        private void m_lsvCheckPartList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the check-part list moves focus to m_txtMedicalRecord.
                m_txtMedicalRecord.Focus();
            }
        }

        private void m_ctcMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Selecting fires before the tab changes, so SelectedIndex is still the tab being
            // left. Leaving tab 2 does not overwrite m_idxFrom, so after a visit to tab 2 it still
            // holds the tab before that.
            TabControl tc = (TabControl)sender;
            if (tc.SelectedIndex != 2) m_idxFrom = tc.SelectedIndex;

            // While m_blnIsInterface is set, the user cannot leave the list page. m_idxFrom has
            // already been updated before the cancel.
            if (m_blnIsInterface && this.m_ctcMain.SelectedTab == this.m_tbpList)
            {
                e.Cancel = true;
            }
        }
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The report flags are reset before any early return, so m_blnCalcRpt is true only
            // when this switch reached the calculation.
            this.m_blnCalcRpt = false;
            this.m_strRptTips = "";

            // While an analysis is running (m_lbnAnalyze), nothing else happens on a tab switch.
            if (this.m_lbnAnalyze) return;
            // Switches that start from tab 0 or tab 3, as recorded by the Selecting handler, skip
            // the device check, the report check and the tab 4 set-up.
            if (m_idxFrom == 3 || m_idxFrom == 0) return;

            // Tabs 2 and 4 need an ultrasound device chosen in m_cboImageRegion; with no selection
            // (-1), the user is told to pick one and the handler stops.
            if ((this.m_ctcMain.SelectedIndex == 2 || this.m_ctcMain.SelectedIndex == 4) && this.m_cboImageRegion.SelectedIndex == -1)
            {
                MessageBox.Show("请在界面右上角第二个下拉框中选择一个超声设备", "温馨提示");
                return;
            }

            // On tab 2 the waiting check runs when CanCalculateBIRADS is true or the controller
            // holds fewer than 8 report paths.
            if (this.m_ctcMain.SelectedIndex == 2 && (this.CanCalculateBIRADS || ((clsCtlBultrasoundWorkStation_AI)this.objController).m_lstRptPath.Count < 8))
            {
                DateTime chkDate = this.m_dtpReportDate.Value;
                DateTime CurrDate = this.m_datCurrentDate;

                // TimeSpan.Days counts whole days and drops the remainder, so 1 day 23 hours gives
                // 1. A report date later than the current date gives a negative value, which is
                // always below a positive wait.
                TimeSpan sp = CurrDate.Subtract(chkDate);
                int day = sp.Days;

                // The hospital's AI12 parameter is the number of days to wait. If it is empty or
                // whitespace the wait is 0; a non-numeric value makes int.Parse throw.
                strAI12 = jalmeBex.Base.Global.Info.clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI12", jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                bool lbnWeekend = false;
                int days = 0;
                if (!string.IsNullOrWhiteSpace(strAI12))
                {
                    days = int.Parse(strAI12);
                    // m_blnIsAllowTag removes the wait completely, including any weekend
                    // extension.
                    if (m_blnIsAllowTag) days = 0;
                    if (days > 0)
                    {
                        // Check dates from Wednesday to Friday add 2 days and Saturday adds 1;
                        // Sunday to Tuesday add none. Example: AI12 = 3 and a Thursday check date
                        // give 5 days, so a current date 4 days later still shows the tip.
                        switch (chkDate.DayOfWeek)
                        {
                            case DayOfWeek.Wednesday:
                            case DayOfWeek.Thursday:
                            case DayOfWeek.Friday:
                                days = days + 2;
                                lbnWeekend = true;
                                break;
                            case DayOfWeek.Saturday:
                                days = days + 1;
                                lbnWeekend = true;
                                break;
                        }
                    }
                }
                // While the wait has not passed, panel 1 holds only the tip label, panel 2 is
                // emptied, and the handler returns with m_blnCalcRpt still false.
                if (day < days)
                {
                    string str = lbnWeekend ? " (已加周末)" : "", strTip = string.Format("设定查报告等待总天数是 {0} 天{1}，尚未到时间，请等待！", days, str);
                    this.m_strRptTips = string.Format("检查日期是 {0}, 当前日期是 {1}, 时间间隔 {2} 天。{3}", chkDate.ToShortDateString(), CurrDate.ToShortDateString(), day, strTip);
                    this.tipLabel.AutoSize = true;
                    this.tipLabel.BackColor = Color.FromArgb(65, 65, 65);
                    this.tipLabel.Text = m_strRptTips;
                    this.flowLayoutPanel1.Controls.Clear();
                    this.flowLayoutPanel1.Controls.Add(tipLabel);
                    this.flowLayoutPanel1.Refresh();

                    this.flowLayoutPanel2.Controls.Clear();
                    this.flowLayoutPanel2.Refresh();
                    return;
                }

                // Once the wait has passed, both panels are cleared before the report images are
                // rebuilt.
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Refresh();
                this.flowLayoutPanel2.Controls.Clear();
                this.flowLayoutPanel2.Refresh();

                this.m_blnCalcRpt = true;
                this.m_strRptTips = "";
                if (this.m_blnNewPushType)
                {
                    //新AI推送计算BIRADS
                    btn_GetReportImage_Click(null, null);
                }
                else
                {
                    // CalculateBIRADS assigns the left, right and old image path stacks through
                    // out parameters. The combo box and print image set-up run after it.
                    this.CalculateBIRADS(out LeftBIRADSImagePathStack, out RightBIRADSImagePathStack, out OldBIRADSImagePathStack);
                    this.SetBIRADSComboBox();
                    this.SetBIRADSPrintImage();
                }
            }

            if (this.m_ctcMain.SelectedIndex == 4)
            {
                // The AI report manager is created only once. Its selection event is hooked at
                // creation, so later visits to tab 4 do not add duplicate handlers.
                if (this.m_ctlAIReport == null)
                {
                    this.m_ctlAIReport = new ctlReportManager_AI();
                    this.m_ctlAIReport.m_eventSelectedReport += new ctlReportManager_AI.m_delegateSelectedReport(((clsCtlBultrasoundWorkStation_AI)this.objController).m_ctlAIReport_m_eventSelectedReport);
                }
                // The manager is added to the statistics panel only if it is not already there,
                // then docked to fill it.
                if (!this.panel_AIStatistics.Controls.Contains(this.m_ctlAIReport))
                {
                    this.panel_AIStatistics.Controls.Add(this.m_ctlAIReport);
                    this.m_ctlAIReport.Dock = DockStyle.Fill;
                }
            }
        }

        private void m_lblDelete_Click(object sender, EventArgs e)
        {
            // The clicked control's Tag holds the image ID. Controls with no Tag delete nothing.
            Control cur = sender as Control;
            if (cur.Tag != null)
            {
                string imageID = cur.Tag.ToString();
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthDeleteImage(imageID);
            }
        }

        private void menuItemQuery_Click(object sender, EventArgs e)
        {
            if (m_objAppliyListQuery == null)
            {
                m_objAppliyListQuery = new frmQueryApplyList_AI();
                m_objAppliyListQuery.m_mthSetParentForm(this);
                m_objAppliyListQuery.Show();
            }
            else
            {
                m_objAppliyListQuery.Show();
                // Activate brings an already created query form to the front, not just makes it
                // visible.
                m_objAppliyListQuery.Activate();
            }
        }

        private void m_txtAge_TextChanged(object sender, EventArgs e)
        {
            if (m_txtAge.Text.Trim() != string.Empty)
            {
                string strT = m_txtAge.Text.Trim();
                // A 岁 suffix is cut off only when at least one character comes before it; a value
                // that is only 岁 fails the digit check below and is cleared.
                int i = strT.IndexOf("岁");
                if (i > 0) strT = strT.Substring(0, i);
                // The pattern also accepts a sign and a decimal point, but Convert.ToInt32 on a
                // value such as 12.5 throws, and the empty catch then returns without a tip or any
                // change to the birth date.
                if (Regex.IsMatch(strT, @"^[+-]?\d*[.]?\d*$") == false)
                {
                    m_txtAge.Clear();
                    m_txtAge.Focus();
                    m_mthSetTips(m_txtAge, "年龄无效[只能是数字],请确认.");
                    return;
                }
                int res = 0; try { res = Convert.ToInt32(strT); if (res > 150) { m_txtAge.Clear(); m_txtAge.Focus(); m_mthSetTips(m_txtAge, "年龄无效[最大150],请确认."); return; } } catch { return; }
                // Month and day come from the birth picker when it has text, otherwise from today;
                // only the year is worked out from the age.
                int m = 0, n = 0; DateTime dt; if (m_dtpBirth.Text != null && m_dtpBirth.Text != "") { dt = m_dtpBirth.Value; } else { dt = DateTime.Now; }
                m = dt.Month; n = dt.Day;
                string strDate = "";
                // If that month-day has not yet come this year, the birth year is the current year
                // minus age minus 1; otherwise it is the current year minus age. Example: in
                // March, age 30 with a July month-day gives 31 years back, and a January month-day
                // gives 30 years back.
                if (dt.Month > DateTime.Now.Month)
                {
                    // A month-day taken from the picker that does not exist in the target year,
                    // such as 29 February, is moved to the last day of that month.
                    n = Math.Min(n, DateTime.DaysInMonth(DateTime.Now.AddYears((res + 1) * -1).Year, m));
                    strDate = (DateTime.Now.AddYears((res + 1) * -1)).Year.ToString() + "-" + (m.ToString().PadLeft(2, '0')) + "-" + (n.ToString().PadLeft(2, '0')) + "";
                    // The date is written back as a zero-padded year-month-day string through the
                    // picker's Text.
                    m_dtpBirth.Text = strDate;
                }
                else
                {
                    // In the current month, a day later than today counts as not yet come, so the
                    // year is age + 1 back. A day equal to or before today counts as already
                    // passed, so it is age back.
                    if (dt.Month == DateTime.Now.Month)
                    {
                        if (dt.Day > DateTime.Now.Day)
                        {
                            n = Math.Min(n, DateTime.DaysInMonth(DateTime.Now.AddYears((res + 1) * -1).Year, m));
                            strDate = (DateTime.Now.AddYears((res + 1) * -1)).Year.ToString() + "-" + (m.ToString().PadLeft(2, '0')) + "-" + (n.ToString().PadLeft(2, '0')) + "";
                            m_dtpBirth.Text = strDate;
                        }
                        else
                        {
                            n = Math.Min(n, DateTime.DaysInMonth(DateTime.Now.AddYears(res * -1).Year, m));
                            strDate = (DateTime.Now.AddYears(res * -1)).Year.ToString() + "-" + (m.ToString().PadLeft(2, '0')) + "-" + (n.ToString().PadLeft(2, '0')) + "";
                            m_dtpBirth.Text = strDate;
                        }
                    }
                    else
                    {
                        n = Math.Min(n, DateTime.DaysInMonth(DateTime.Now.AddYears(res * -1).Year, m));
                        strDate = ((DateTime.Now.AddYears(res * -1)).Year.ToString()) + "-" + (m.ToString().PadLeft(2, '0')) + "-" + (n.ToString().PadLeft(2, '0')) + "";
                        m_dtpBirth.Text = strDate;
                    }
                }
            }
        }

        private void m_cboAge_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing from the age combo reruns the age-to-birth-date calculation on the current
            // text.
            m_txtAge_TextChanged(null, null);
        }

        /// <summary>
        /// Print lifecycle: BeginPrint has the controller set up the data for the second document,
        /// each PrintPage scales the page and then asks the controller to draw it, and EndPrint
        /// lets the controller finish.
        /// </summary>
        private void printDocument2_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthInitialPrintDataByTwo();
        }

        private void printDocument2_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthEndPrint();
        }

        private void printDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Scaling is applied to the page event before the controller draws on it.
            clsApplyReportPrintBase.m_mthScalePrintPage(e);
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthPrintPageByTwo(e);
        }
    }
}
