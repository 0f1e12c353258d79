/*
 * Partial form logic for an ultrasound workstation. It reads hospital-scoped system parameters
 * (keys "AI00" to "AI43") into form fields and control visibility. It also builds and handles the
 * right-click copy and retrial-reason menu for the three patient list views, and reorders two
 * numbered submenus when a context menu pops up. The remaining members set which report buttons
 * are enabled from the selected item's status, block patient switching and new reports while an
 * image view is analysing, and switch the view-area controls on or off together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using jalmeBex.Base.Gui;
using jalmeBex.Base.Control;
using jalmeBex.Base.ValueObject;
using jalmeBex.Base.Global.Info;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;

using jalmeBex.Pub.Utility;
using JCS;

namespace jalmeBex.Ris.Opr.US_AI.Gui 
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        #region 右键菜单=复制ListViewItem内容
        /// <summary>
        /// Each parameter is fetched by key for the current hospital ID and mapped onto a field or
        /// a control's visibility. Keys whose value matches none of the tested cases leave the
        /// field or control as it was, so calling this after the designer has run only changes what
        /// the configuration explicitly covers.
        /// </summary>
        private void GetAISystemParams()
        {
            // AI00 is kept as the raw string with no validation here.
            m_strAI00 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI00", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            string strAI01 = "";
            strAI01 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI01", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);

            // Only the exact values "0" and "1" change the two extra class checkboxes; any other
            // AI01 value leaves their designer visibility.
            if (strAI01 == "0")
            {
                checkBox_cls5.Visible = false;
                checkBox_cls6.Visible = false;
            }
            if (strAI01 == "1")
            {
                checkBox_cls5.Visible = true;
                checkBox_cls6.Visible = true;
            }

            string strAI02 = "";
            strAI02 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI02", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            strAI02 = strAI02.Trim();
            // "0;0" sets both minimums to zero. Any other value must split on ';' into exactly two
            // integers: "640;480" gives width 640 and height 480. A value with a different part
            // count leaves both fields unchanged, and a non-numeric part makes int.Parse throw.
            if (strAI02 == "0;0")
            {
                m_intMinCT_W = 0;
                m_intMinCT_H = 0;
            }
            else
            {
                string[] arrStr = strAI02.Split(';');
                if (arrStr.Length == 2)
                {
                    m_intMinCT_W = int.Parse(arrStr[0]);
                    m_intMinCT_H = int.Parse(arrStr[1]);
                }
            }

            string strAI08 = "";
            strAI08 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI08", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // The video buttons are hidden only for a non-blank value shorter than two characters:
            // "0" hides them, while "10" or a blank value leaves them visible.
            if (!string.IsNullOrWhiteSpace(strAI08) && strAI08.Length < 2)
            {
                btn_PlayVideo.Visible = false;
                btn_RecordVideo.Visible = false;
            }

            string strAI09 = "";
            strAI09 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI09", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // The BI-RADS combo boxes and their labels are hidden only when AI09 is "0" and
            // tagging is not allowed. The section label is then retitled to "报告图像".
            if (!string.IsNullOrWhiteSpace(strAI09) && strAI09 == "0")
            {
                if (!m_blnIsAllowTag)
                {
                    m_cboLeftBI_RADS.Visible = false;
                    m_cboRightBI_RADS.Visible = false;
                    label_AI_BIRADS.Text = "报告图像";
                    label36.Visible = false;
                    label43.Visible = false;
                }
            }

            string strAI10 = "";
            strAI10 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI10", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // The tip text is taken only when it is longer than five characters. Shorter or blank
            // values keep whatever tip the field already held.
            if (!string.IsNullOrWhiteSpace(strAI10) && strAI10.Length > 5)
            {
                m_strBultraSoundTipFromAI10 = strAI10;
            }

            string strAI11 = "";
            strAI11 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI11", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // Any value other than "1", including blank or missing, turns auto-calculation off.
            m_blnAutoCalc = (strAI11 == "1") ? true : false;

            string strAI14 = "";
            strAI14 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI14", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            if (!string.IsNullOrWhiteSpace(strAI14))
            {
                // A non-numeric AI14 makes int.Parse throw; a blank value keeps the existing tip
                // count.
                m_intTipsTimes = int.Parse(strAI14);
            }

            string strAI17 = "";
            strAI17 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI17", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // Unlike AI11, a blank AI17 (and AI18 below) leaves the current flag untouched instead
            // of resetting it to false.
            if (!string.IsNullOrWhiteSpace(strAI17))
            {
                m_blnModifyBIRADS = (strAI17 == "1") ? true : false;
            }

            string strAI18 = "";
            strAI18 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI18", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            if (!string.IsNullOrWhiteSpace(strAI18))
            {
                m_blnUseManualBIRADS = (strAI18 == "1") ? true : false;
            }

            string strAI20 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI20", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // A blank value is normalised to "0", so the flag defaults to off.
            if (string.IsNullOrWhiteSpace(strAI20)) strAI20 = "0";
            m_blnShowHP = strAI20 == "1" ? true : false;

            string strAI22 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI22", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            if (string.IsNullOrWhiteSpace(strAI22)) strAI22 = "0";
            m_blnNewPushType = strAI22 == "1" ? true : false;

            //磁盘剩余空间不足时，禁用当前应用
            string strAI15 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI15", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            if (!string.IsNullOrWhiteSpace(strAI15))
            {
                // AI15 has the form "threshold#contact", e.g. "20#admin" gives a threshold of 20
                // and the contact text "admin". A value without '#' has no second element, so
                // reading index 1 throws.
                int intFreeSpace = int.Parse(strAI15.Split('#')[0]);
                string strContact = strAI15.Split('#')[1];

                // The drive is taken from the application's own folder. For example, "D:\App\bin"
                // split on '\' gives "D:", and that drive is measured.
                string PickerName = System.Windows.Forms.Application.StartupPath;//假设程序被安装在D盘
                PickerName = PickerName.Split('\\')[0];

                long totalSpace = GetHardDiskSpace(PickerName);
                long totalFreeSpace = GetHardDiskFreeSpace(PickerName);

                // The warning is only informational: it shows total and free space with a "G"
                // suffix plus the contact, and the method carries on after OK.
                if (totalFreeSpace < intFreeSpace)
                    UCMessageBoxEx.Show($"当前所在 {PickerName}盘 空间总共 {totalSpace}G, 剩余 {totalFreeSpace}G," + "\n请联系管理员：" + strContact,
                        "温馨提示", MessageBoxButtons.OK);
            }

            string strAI25 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI25", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            if (!string.IsNullOrWhiteSpace(strAI25))
            {
                if (strAI25 == "0")
                {
                    // The refresh button is hidden only for "0"; any other non-blank value leaves
                    // it visible.
                    m_btnRefresh.Visible = false;
                }
            }

            string strAI38 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI38", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // Unlike AI20 and AI22, a blank AI38 defaults to "1", so auto-save is on unless the
            // parameter is set to something else.
            strAI38 = string.IsNullOrWhiteSpace(strAI38) ? "1" : strAI38;
            _AutoSave = strAI38 == "1" ? true : false;
        }

        /// <summary>
        /// 获取报告参数配置
        /// </summary>
        private void GetAIReportorParams()
        {
            string strAI26 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI26", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);//病灶
            string strAI27 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI27", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);//血流信号
            string strAI28 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI28", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);//钙化
            string strAI29 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI29", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);//低回声结节
            string strAI30 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI30", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);//实性结节
            string strAI31 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI31", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);//囊性结节
            string strAI32 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI32", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);//高回声结节
            string strAI37 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI37", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);//开窗 true表示开 false表示不开

            // AI43 is stored as its raw string, not converted to a flag like the keys below.
            m_strParamAI43 = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI43", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);

            // Each switch is true only for the exact string "1"; "0", blank or null all give
            // false.
            bool blnAI26 = (strAI26 == "1") ? true : false;
            bool blnAI27 = (strAI27 == "1") ? true : false;
            bool blnAI28 = (strAI28 == "1") ? true : false;
            bool blnAI29 = (strAI29 == "1") ? true : false;
            bool blnAI30 = (strAI30 == "1") ? true : false;
            bool blnAI31 = (strAI31 == "1") ? true : false;
            bool blnAI32 = (strAI32 == "1") ? true : false;
            bool blnAI37 = (strAI37 == "1") ? true : false;

            // The dictionary is cleared first because Dictionary.Add throws on a key that already
            // exists, so calling this method again would otherwise fail on "AI26".
            m_dicAIReportorParams.Clear();
            m_dicAIReportorParams.Add("AI26", blnAI26);
            m_dicAIReportorParams.Add("AI27", blnAI27);
            m_dicAIReportorParams.Add("AI28", blnAI28);
            m_dicAIReportorParams.Add("AI29", blnAI29);
            m_dicAIReportorParams.Add("AI30", blnAI30);
            m_dicAIReportorParams.Add("AI31", blnAI31);
            m_dicAIReportorParams.Add("AI32", blnAI32);
            m_dicAIReportorParams.Add("AI37", blnAI37);
        }
        /// <summary>
        /// Rebuilds two submenus in numeric order each time the popup opens, but only when the menu
        /// has exactly 18 top-level items. Submenus 15 and 16 are reordered the same way: items are
        /// keyed by the first two characters of their text, then placed at positions "01", "02", …
        /// up to the item count. Every item's text must therefore start with a distinct two-digit
        /// number covering that range. A gap or duplicate makes the lookup throw
        /// KeyNotFoundException, and text shorter than two characters makes Substring throw.
        /// </summary>
        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            ContextMenu objMuItem = sender as ContextMenu;
            Menu.MenuItemCollection objMus = objMuItem.MenuItems;
            Dictionary<string, MenuItem> dicMenuShortcut = new Dictionary<string, MenuItem>();
            if (objMus.Count == 18)
            {
                Menu.MenuItemCollection objBIRADS = objMus[15].MenuItems;
                MenuItem[] objMenus = new MenuItem[objBIRADS.Count];
                // The loop collects each item by its two-digit prefix. If two items share a
                // prefix, the later one replaces the earlier one in the dictionary.
                foreach (MenuItem BIRADS in objBIRADS)
                {
                    if (BIRADS != null)
                        dicMenuShortcut[BIRADS.Text.Substring(0, 2)] = BIRADS;
                }
                for (int i = 0; i < objBIRADS.Count; i++)
                {
                    // Position i is filled from the key (i + 1) padded to two digits. With three
                    // items, the keys "01", "02" and "03" are looked up in that order.
                    objMenus[i] = dicMenuShortcut[(i + 1).ToString().PadLeft(2, '0')];
                }
                objMus[15].MenuItems.Clear();
                objMus[15].MenuItems.AddRange(objMenus);
                // The dictionary is emptied so keys from submenu 15 cannot satisfy lookups for
                // submenu 16.
                dicMenuShortcut.Clear();

                // The objMenus array is allocated again, sized by the item count of submenu 16.
                Menu.MenuItemCollection objTAl = objMus[16].MenuItems;
                objBIRADS = objMus[16].MenuItems;
                objMenus = new MenuItem[objBIRADS.Count];
                foreach (MenuItem BIRADS in objBIRADS)
                {
                    if (BIRADS != null)
                        dicMenuShortcut[BIRADS.Text.Substring(0, 2)] = BIRADS;
                }
                for (int i = 0; i < objBIRADS.Count; i++)
                {
                    objMenus[i] = dicMenuShortcut[(i + 1).ToString().PadLeft(2, '0')];
                }
                objMus[16].MenuItems.Clear();
                objMus[16].MenuItems.AddRange(objMenus);
            }           
        }        

        private void m_mthWireEvent()
        {
            // The shared list context menu always holds the copy item at index 0 and the
            // retrial-reason item at index 1. The mouse handlers below address them by these
            // indices. The retrial item starts hidden and is shown only for rows in the finished
            // list's "RetrialList" group.
            this.contextMenuStrip2 = new ContextMenu();
            MenuItem overItem = new MenuItem("复制");
            overItem.Click += new EventHandler(this.MuPaste_Click);
            this.contextMenuStrip2.MenuItems.Add(overItem);
            MenuItem overItem2 = new MenuItem("查询退审原因");
            overItem2.Click += new EventHandler(this.MuRetrial_Click);
            overItem2.Visible = false;
            this.contextMenuStrip2.MenuItems.Add(overItem2);

            // MouseDown handles both the right-click menu and left-click selection for each list,
            // and GotFocus adjusts the report buttons.
            lsvApplyList.MouseDown += new MouseEventHandler(LsvApplyList_MouseDown);
            lsvRegisterList.MouseDown += new MouseEventHandler(LsvRegisterList_MouseDown);
            lsvFinishList.MouseDown += new MouseEventHandler(LsvFinishList_MouseDown);

            lsvApplyList.GotFocus += new EventHandler(lsvApplyList_GotFocus);
            lsvRegisterList.GotFocus += new EventHandler(lsvRegisterList_GotFocus);
            lsvFinishList.GotFocus += new EventHandler(lsvFinishList_GotFocus);
        }

        private void LsvFinishList_MouseDown(object sender, MouseEventArgs e)
        {
            // On right-click, the clicked cell is remembered for copying and its row becomes the
            // only selection. The copy item's caption then quotes that cell's text, e.g.
            // "将\"Zhang\"复制".
            if (e.Button == MouseButtons.Right)
            {
                ListViewHitTestInfo info = lsvFinishList.HitTest(e.X, e.Y);
                if (info.Item != null)
                {
                    Point objPoint = e.Location;
                    sub_LSVContent = info.SubItem;
                    lsvFinishList.SelectedItems.Clear();
                    info.Item.Selected = true;
                    contextMenuStrip2.MenuItems[0].Text = "将\"" + info.SubItem.Text + "\"复制";

                    ListViewGroup listGroup = lsvFinishList.Groups["RetrialList"];
                    if (listGroup != null)
                    {
                        // A second hit test at the current cursor position finds the row, so that
                        // group membership in "RetrialList" can decide whether the retrial item is
                        // offered.
                        Point mousePos = lsvFinishList.PointToClient(Control.MousePosition);

                        ListViewItem hitTestInfo = lsvFinishList.GetItemAt(mousePos.X, mousePos.Y);
                        if (listGroup.Items.Contains(hitTestInfo) && contextMenuStrip2.MenuItems.Count > 1)
                        {
                            // The report ID is read from sub-item 2 only when the row has more
                            // than three sub-items. Otherwise the previously stored ID stays in
                            // place.
                            if (hitTestInfo.SubItems.Count > 3)
                            {
                                //retrial_report_id
                                strRetrialReportID = hitTestInfo.SubItems[2].Text.Trim();
                            }

                            contextMenuStrip2.MenuItems[1].Visible = true;
                        }
                        else
                        {
                            contextMenuStrip2.MenuItems[1].Visible = false;
                        }
                    }

                    // The menu opens at the mouse-down location relative to the finished list.
                    contextMenuStrip2.Show(lsvFinishList, objPoint);
                }
            }
            if (e.Button == MouseButtons.Left)
            {
                // A left-click reselects the row under the cursor and runs the list's click
                // handler with null event arguments. That handler therefore must not rely on its
                // EventArgs.
                Point pt = lsvFinishList.PointToClient(Control.MousePosition);

                ListViewItem item = lsvFinishList.GetItemAt(pt.X, pt.Y);

                if (item != null)
                {
                    lsvFinishList.SelectedItems.Clear();
                    item.Selected = true;
                    lsvFinishList_Click(sender, null);
                }
            }
        }

        private void LsvRegisterList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewHitTestInfo info = lsvRegisterList.HitTest(e.X, e.Y);
                if (info.Item != null)
                {
                    Point objPoint = e.Location;
                    sub_LSVContent = info.SubItem;
                    lsvRegisterList.SelectedItems.Clear();
                    info.Item.Selected = true;
                    contextMenuStrip2.MenuItems[0].Text = "将\"" + info.SubItem.Text + "\"复制";
                    // The retrial item is hidden here because it only applies to retrial rows in
                    // the finished list.
                    if (contextMenuStrip2.MenuItems.Count > 1)
                    {
                        contextMenuStrip2.MenuItems[1].Visible = false;
                    }
                    contextMenuStrip2.Show(lsvRegisterList, objPoint);
                }
            }
            if (e.Button == MouseButtons.Left)
            {
                // While any image view is still analysing, a left-click is refused and the current
                // patient stays selected, with a message naming that patient.
                if (JudgingAnalysisStatus("LsvRegisterList_MouseDown"))
                {
                    string strCurRegName = m_txtName.Text.Trim();
                    MessageBox.Show("[ " + strCurRegName + " ]正在分析中！不允许切换病人！请先[停止分析]再切换", "温馨提示", MessageBoxButtons.OK);
                    return;
                }

                Point pt = lsvRegisterList.PointToClient(Control.MousePosition);

                ListViewItem item = lsvRegisterList.GetItemAt(pt.X, pt.Y);

                if (item != null)
                {
                    lsvRegisterList.SelectedItems.Clear();
                    item.Selected = true;
                    lsvRegisterList_Click(sender, null);
                }
            }
        }

        private void MuPaste_Click(object sender, EventArgs e)
        {
            // The copy only happens when a cell was captured by a right-click and its text is
            // non-empty, so an empty cell leaves the clipboard unchanged.
            if (sub_LSVContent != null && !string.IsNullOrEmpty(sub_LSVContent.Text))
            {
                Clipboard.SetText(sub_LSVContent.Text);
            }
        }

        private void MuRetrial_Click(object sender, EventArgs e)
        {
            try
            {
                // The reason is fetched from the controller only when a right-click stored a
                // report ID. An empty reason shows no dialog.
                if (!string.IsNullOrWhiteSpace(strRetrialReportID))
                {
                    string retrialReason = ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthGetRetrialReason(strRetrialReportID);
                    if (!string.IsNullOrWhiteSpace(retrialReason))
                    {
                        MessageBox.Show(this, retrialReason, "退审原因", MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception objE)
            {
                // Failures are written to the text log rather than shown to the user.
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE.ToString());
            }
            finally
            {
                // The ID is cleared in all cases, so each query needs a fresh right-click on a
                // retrial row.
                strRetrialReportID = "";
            }
        }

        private void LsvApplyList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewHitTestInfo info = lsvApplyList.HitTest(e.X, e.Y);
                if (info.Item != null)
                {
                    Point objPoint = e.Location;
                    sub_LSVContent = info.SubItem;
                    lsvApplyList.SelectedItems.Clear();
                    info.Item.Selected = true;
                    contextMenuStrip2.MenuItems[0].Text = "将\"" + info.SubItem.Text + "\"复制";
                    if (contextMenuStrip2.MenuItems.Count > 1)
                    {
                        contextMenuStrip2.MenuItems[1].Visible = false;
                    }
                    contextMenuStrip2.Show(lsvApplyList, objPoint);
                }
            }
            if (e.Button == MouseButtons.Left)
            {
                Point pt = lsvApplyList.PointToClient(Control.MousePosition);

                ListViewItem item = lsvApplyList.GetItemAt(pt.X, pt.Y);

                if (item != null)
                {
                    lsvApplyList.SelectedItems.Clear();
                    item.Selected = true;
                    lsvApplyList_Click(sender, null);
                }
            }
        }

        private void lsvRegisterList_GotFocus(object sender, EventArgs e)
        {
            // Focusing the register or apply list enables commit, save and delete first. The
            // status-based method below may then switch some of them off again for the current
            // item.
            m_btnCommit.Enabled = true;
            m_btnSave.Enabled = true;
            m_btnDel.Enabled = true;
            m_mthSetButtonStatusByCurrentItem();
        }

        private void lsvApplyList_GotFocus(object sender, EventArgs e)
        {
            m_btnCommit.Enabled = true;
            m_btnSave.Enabled = true;
            m_btnDel.Enabled = true;
            m_mthSetButtonStatusByCurrentItem();
        }

        private void lsvFinishList_GotFocus(object sender, EventArgs e)
        {
            // For the finished list, commit starts disabled; save and delete stay enabled until
            // the status check runs.
            m_btnCommit.Enabled = false;
            m_btnSave.Enabled = true;
            m_btnDel.Enabled = true;
            m_mthSetButtonStatusByCurrentItem();
        }
        #endregion

        /// <summary>
        /// 根据初始状态判断，报告单保存/审核/撤销审核按钮是否可用
        /// 0:申请单,1:开始检查*,2:完成检查,3:审核,4:签名确认,5:录像停止,6中止检查
        /// </summary>
        internal void m_mthSetButtonStatusByCurrentItem()
        {
            try
            {
                // Only items whose Tag holds a clsUltraSoundReport are examined; other items leave
                // the buttons as they were.
                if (m_objCurrentItem != null && m_objCurrentItem.Tag != null)
                {
                    clsUltraSoundReport objUSReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                    if (objUSReport != null)
                    {
                        // For status 1 and status 3, save is on and commit is off. Audit follows
                        // m_blnIsAudit.
                        if (objUSReport.m_intStatus == (int)EnumRISWorkListItemState.已开始检查__1_)
                        {
                            m_btnSave.Enabled = true;
                            m_btnCommit.Enabled = false;
                            if (m_blnIsAudit)
                            {
                                m_btnAudit.Enabled = true;
                            }
                            else
                            {
                                m_btnAudit.Enabled = false;
                            }
                        }
                        else if (objUSReport.m_intStatus == (int)EnumRISWorkListItemState.完成检查__2_)
                        {
                            // For status 2, save, commit and audit are all disabled.
                            m_btnSave.Enabled = false;
                            m_btnCommit.Enabled = false;
                            m_btnAudit.Enabled = false;
                        }
                        else if (objUSReport.m_intStatus == (int)EnumRISWorkListItemState.确认签名_3_)
                        {
                            m_btnSave.Enabled = true;
                            m_btnCommit.Enabled = false;
                            if (m_blnIsAudit)
                            {
                                m_btnAudit.Enabled = true;
                            }
                            else
                            {
                                m_btnAudit.Enabled = false;
                            }
                        }
                    }
                }
            }
            catch (Exception objE)
            {
                // Exceptions while reading the item are logged, and the buttons keep whatever
                // state they had reached.
                clsLogText objLog = new clsLogText();
                objLog.LogError(objE.ToString());
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        internal void m_mthSort(ListView p_lsvList, int p_intColumn)//p_lsvList 所要排序的列表;p_intColumn 排序的那一列
        {
            // The items are not reordered here; each row's first column is rewritten with its
            // position in the current order. For example, three rows get "1", "2" and "3" from top
            // to bottom.
            ColumnClickEventArgs a = new ColumnClickEventArgs(p_intColumn);
            int i = 1;
            foreach (ListViewItem it in p_lsvList.Items)
            {
                it.SubItems[0].Text = i.ToString();////设置行号
                i++;
            }        
        }

        private void m_txtPathologyID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is turned into a Tab keystroke, so focus moves to the next control in tab
                // order.
                SendKeys.Send("{TAB}");
            }
        }

        private void m_txtCheckPart_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter asks the controller to load the check-part list for the current
            // ultrasound type ID.
            if (e.KeyValue == (int)Keys.Enter)
            {
                ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthGetCheckPartsList(m_strBSTypeID);
            }
        }

        private void frmBultrasoundWorkStation_sz_Activated(object sender, EventArgs e)
        {
            // Each time the form is activated, focus returns to the ultrasound ID box.
            this.m_txtBultraSoundID.Focus();
        }


        /// <summary>
        /// Patient details raised by the event are handed straight to the controller to fill in the
        /// base information.
        /// </summary>
        private void obj_e_evtDoSomething(clsPatientInfo_Value p_objPatient)
        {
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthSetPatientBaseInfo(p_objPatient);
        }


        /// <summary>
        /// Wraps the blnNewAdd field with no extra logic.
        /// </summary>
        public bool m_blnNewAdd
        {
            get { return blnNewAdd; }
            set { blnNewAdd = value; }
        }

        private void m_btnNew_Click(object sender, EventArgs e)
        {
            // Creating a report is refused while an analysis is running; otherwise it goes through
            // the same handler as the "新建报告单" menu item.
            if (JudgingAnalysisStatus("m_btnNew_Click")) return;

            新建报告单ToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// 设置视图区控件状态
        /// </summary>
        /// <param name="bStatus">true为可用,false为不可用</param>
        private void SetControlsEnabled(bool bStatus)
        {
            //----[ AI分析 ]----
            m_btnAnalysis.Enabled = bStatus && !m_blnNoPrepaidTimes;
            //----[ 视频预览连接 ]----
            m_btnConnect.Enabled = bStatus && !m_blnNoPrepaidTimes;
            //----[ 打开图片 ]----
            m_btnOpenPicture.Enabled = bStatus;
            //----[ 打开视频 ]----
            m_btnOpenVideo.Enabled = bStatus;
            //----[ 本地截图 ]----
            m_btnCaptrue_64.Enabled = bStatus;
            //----[ 数据增强 ]----
            checkBox_switch.Enabled = bStatus;
            //----[ AI指标1 ]----
            checkBox_cls1.Enabled = bStatus;
            // The extra class checkboxes are enabled with the rest, even when AI01 has hidden
            // them.
            checkBox_cls2.Enabled = bStatus;
            checkBox_cls3.Enabled = bStatus;
            checkBox_cls4.Enabled = bStatus;
            checkBox_cls5.Enabled = bStatus;
            checkBox_cls6.Enabled = bStatus;
            //----[ 左右乳房 ]----
            LRToggleSwitch.Enabled = bStatus;
            //----[ 轨迹跟踪 ]----
            checkBox_track.Enabled = bStatus;
            //----[ 视图控制 ]----
            m_ctcSupport.Enabled = bStatus;

            //----[ 底部按钮区 ]----
            m_btnDel.Enabled = bStatus;
            // Every button in the bottom area, including exit, follows the single flag, so a false
            // argument freezes all of them together.
            m_btnNew.Enabled = bStatus;
            m_btnSave.Enabled = bStatus;
            m_btnCommit.Enabled = bStatus;
            btn_Ex.Enabled = bStatus;
            m_btnPreview.Enabled = bStatus;
            m_btnPrint.Enabled = bStatus;
            m_btnFind.Enabled = bStatus;
            m_cmdSet.Enabled = bStatus;
            m_btnReUse.Enabled = bStatus;
            m_btnExit.Enabled = bStatus;
            m_cboBSModel.Enabled = bStatus;
            m_cboImageRegion.Enabled = bStatus;
            m_cboAnalysisInterval.Enabled = bStatus;
            btn_SaveIntervalInfo.Enabled = bStatus;
        }

        #region 判断多线程分析状态
        /// <summary>
        /// 判断多线程分析状态
        /// </summary>
        /// <returns>true:正在分析中 不允许操作 false:没有分析未执行之后的动作</returns>
        private bool JudgingAnalysisStatus(string strFuncName)
        {
            // Each image view that exists is asked in turn, and its answer replaces the previous
            // one. The returned status is therefore the one from the last of the three views that
            // is not null; if none exists, the result is false.
            bool blnExistAI = false;
            if (m_objOKImgView != null)             blnExistAI = m_objOKImgView.m_mthCheckAnalysisStatus();
            if (m_objUSBConvexProbeView != null)   blnExistAI = m_objUSBConvexProbeView.m_mthCheckAnalysisStatus();
            if (m_objAIImageBox != null)   blnExistAI = m_objAIImageBox.m_mthCheckAnalysisStatus();
            if (blnExistAI)
            {
                // Only the track-record caller gets a dialog explaining that tracking must be
                // switched on before analysing. All other callers just get a warning written to
                // the log file.
                if (strFuncName == "m_btnTrackRecord_Click") MessageBoxEx.Show("分析中不能开启轨迹跟踪，请停止分析再开启。\r\n或者在分析前提前开启轨迹跟踪", "温馨提醒");

                clsLogText objLogText = new clsLogText();
                objLogText.Log2FileWarn(strFuncName + "\t正在播放视频/分析中，动作不被允许");
            }
            return blnExistAI;
        }
        #endregion
    }
}
