using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalmeBex.Base.Global.Info;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// Looks up examination requests of a period by name, card or request number; a double-clicked
    /// request is put into the workstation's request list and opened there.
    /// </summary>
    public class frmQueryApplyList_AI : Form
    {
        private frmBultrasoundWorkStation_sz m_frmParent;
        internal readonly DateTimePicker m_dtpBegin = new DateTimePicker();
        internal readonly DateTimePicker m_dtpEnd = new DateTimePicker();
        internal readonly TextBox m_txtFilter = new TextBox();
        internal readonly Button m_btnQuery = new Button();
        internal readonly ListView m_lsvResult = new ListView();

        public frmQueryApplyList_AI()
        {
            Text = "查询申请单";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(760, 420);
            m_dtpBegin.SetBounds(10, 10, 130, 24);
            m_dtpBegin.Value = DateTime.Today.AddDays(-7);
            m_dtpEnd.SetBounds(150, 10, 130, 24);
            m_txtFilter.SetBounds(290, 10, 200, 24);
            m_btnQuery.SetBounds(500, 8, 90, 28);
            m_btnQuery.Text = "查询";
            m_btnQuery.Click += (s, e) => m_mthQuery();
            m_lsvResult.SetBounds(10, 44, 740, 366);
            m_lsvResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_lsvResult.View = View.Details;
            m_lsvResult.FullRowSelect = true;
            foreach (string strColumn in new[] { "申请号", "姓名", "性别", "年龄", "诊疗卡号", "检查部位", "申请日期" }) m_lsvResult.Columns.Add(strColumn, 100);
            m_lsvResult.DoubleClick += (s, e) => m_mthOpenSelected();
            Controls.AddRange(new Control[] { m_dtpBegin, m_dtpEnd, m_txtFilter, m_btnQuery, m_lsvResult });
        }

        public void m_mthSetParentForm(Form p_frmParent)
        {
            m_frmParent = p_frmParent as frmBultrasoundWorkStation_sz;
        }

        /// <summary>The requests of the period that match the filter.</summary>
        internal void m_mthQuery()
        {
            List<clsBultraSoundApplyVO> lstApply = null;
            new clsDomain_BultrasoundWorkStation().m_mthGetBultraSoundApplyList(m_frmParent == null ? "" : m_frmParent.m_strBSTypeID, m_txtFilter.Text.Trim(),
                m_dtpBegin.Value.ToString("yyyy-MM-dd"), m_dtpEnd.Value.ToString("yyyy-MM-dd"), clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out lstApply);
            m_lsvResult.Items.Clear();
            foreach (clsBultraSoundApplyVO objApply in lstApply ?? new List<clsBultraSoundApplyVO>())
            {
                ListViewItem objItem = new ListViewItem(new[] { objApply.m_strApplyID, objApply.m_strName, objApply.m_strSex, objApply.m_strAge, objApply.m_strCardNo, objApply.m_strDiagnosepart, objApply.m_dtmApplyDate.ToString("yyyy-MM-dd HH:mm") });
                objItem.Tag = objApply;
                m_lsvResult.Items.Add(objItem);
            }
        }

        /// <summary>
        /// Puts the selected request into the workstation's request list, in that list's columns,
        /// and opens it.
        /// </summary>
        private void m_mthOpenSelected()
        {
            if (m_frmParent == null || m_lsvResult.SelectedItems.Count == 0) return;
            clsBultraSoundApplyVO objApply = (clsBultraSoundApplyVO)m_lsvResult.SelectedItems[0].Tag;
            ListView lsv = m_frmParent.lsvApplyList;
            ListViewItem objItem = null;
            foreach (ListViewItem item in lsv.Items)
            {
                if (item.SubItems.Count > 2 && item.SubItems[2].Text == objApply.m_strApplyID) objItem = item;
            }
            if (objItem == null)
            {
                string strType = objApply.m_intSysFrom == 1 ? "门诊" : (objApply.m_intSysFrom == 2 ? "住院" : (objApply.m_intSysFrom == 3 ? "体检" : "其它"));
                objItem = new ListViewItem(new[] { Convert.ToString(lsv.Items.Count + 1), strType, objApply.m_strApplyID, objApply.m_strName, objApply.m_strSex, objApply.m_strAge,
                    objApply.m_dtmApplyDate.ToString(), objApply.m_strCardNo, objApply.m_strBihNo, objApply.m_strTel, objApply.m_strAddress, objApply.m_strDiagnosepart });
                lsv.Items.Add(objItem);
            }
            lsv.SelectedItems.Clear();
            objItem.Selected = true;
            objItem.EnsureVisible();
            m_frmParent.lsvApplyList_Click(lsv, EventArgs.Empty);
            m_frmParent.Activate();
        }
    }
}
