/*
 * Drives the default-settings form. It loads lookup data through clsDomain_BultrasoundWorkStation
 * into the form's combo boxes, grids and pickers, fills the edit fields from a selected doctor
 * row, and saves them as a clsRis_DefaultItemVO by add or edit. m_strEmpID marks the doctor being
 * edited, m_dtbCheckPart serves both the part picker and the name lookup, and the form's IsEdit
 * chooses add or edit. Set_GUI_Apperance must run before any method that touches the form.
 * m_mthInitComboBoxs and m_mthInitCheckPart must run before m_mthFillData, which indexes the combo
 * items and looks up part names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalmeBex.Base.Control;
using jalmeBex.Base.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// B超工作站用户默认设置: each doctor's default department, check parts, patient sex and
    /// capture card, as the workstation reads them at start.
    /// </summary>
    public class clsCtl_RisWorkStationDefault : clsController_Base
    {
        #region 私有成员
        /// <summary>
        /// Null until Set_GUI_Apperance sets it.
        /// </summary>
        frmRisWorkStationDefault m_objViewer = null;
        /// <summary>
        /// 领域层
        /// </summary>
        private clsDomain_BultrasoundWorkStation m_objDomain = null;
        /// <summary>
        /// 当前选中医生的员工ID，空表示未选医生
        /// </summary>
        private string m_strEmpID = "";
        /// <summary>
        /// 超声检查部位
        /// </summary>
        private DataTable m_dtbCheckPart = null;
        #endregion

        public clsCtl_RisWorkStationDefault()
        {
            m_objDomain = new clsDomain_BultrasoundWorkStation();
        }

        public override void Set_GUI_Apperance(frmMDI_Child_Base frmMDI_Child_Base_in)
        {
            base.Set_GUI_Apperance(frmMDI_Child_Base_in);
            // The cast throws InvalidCastException for any other form type.
            m_objViewer = (frmRisWorkStationDefault)frmMDI_Child_Base_in;
        }

        /// <summary>
        /// 初始化性别、采集模式下拉框; the list index is the stored value, as in the workstation.
        /// </summary>
        public void m_mthInitComboBoxs()
        {
            m_objViewer.m_cboSex.Items.Clear();
            // The item index is what gets stored: 0 男, 1 女, 2 未知.
            m_objViewer.m_cboSex.Items.AddRange(new object[] { "男", "女", "未知" });

            m_objViewer.m_cboCaptureModel.Items.Clear();
            DataTable dtbVideoCard = null;
            // The result code is not checked; a null table leaves the list empty.
            m_objDomain.m_lngGetVideoCardData(out dtbVideoCard);
            if (dtbVideoCard != null)
            {
                foreach (DataRow objRow in dtbVideoCard.Rows)
                {
                    // Items follow table row order, so a stored index names a card only while that
                    // order holds.
                    m_objViewer.m_cboCaptureModel.Items.Add(objRow["videocardname"].ToString());
                }
            }
        }

        /// <summary>
        /// 已设置默认值的医生列表
        /// </summary>
        public void m_mthInitDefaultEmpList()
        {
            DataTable dtbEmp = null;
            m_objDomain.m_lngGetDefaultEmpData(out dtbEmp);
            // The grid shows only the columns defined on the form, bound by their property names.
            m_objViewer.m_dgvData.AutoGenerateColumns = false;
            m_objViewer.m_dgvData.DataSource = dtbEmp;
        }

        /// <summary>
        /// 查询医生（工号或姓名）
        /// </summary>
        public void m_mthGetData()
        {
            DataTable dtbEmp = null;
            m_objDomain.m_lngGetDefaultEmpData(m_objViewer.m_txtSelect.Text.Trim(), out dtbEmp);
            m_objViewer.m_dgvSelect.AutoGenerateColumns = false;
            m_objViewer.m_dgvSelect.DataSource = dtbEmp;
        }

        /// <summary>
        /// 初始化默认科室选择框
        /// </summary>
        public void m_mthInitDept()
        {
            DataTable dtbDept = null;
            m_objDomain.m_lngGetDeptData(out dtbDept);
            if (dtbDept != null && dtbDept.Rows.Count > 0)
            {
                // The ID column has width 0; name and code are the visible filter columns.
                m_objViewer.m_txtDept.Columns.AddRange(new ctlTextBoxItemSelected.TextBoxFilterColumn[]{
                    new ctlTextBoxItemSelected.TextBoxFilterColumn("deptid_chr", "部门ID", 0),
                    new ctlTextBoxItemSelected.TextBoxFilterColumn("deptname_vchr", "部门名称", 80),
                    new ctlTextBoxItemSelected.TextBoxFilterColumn("code_vchr", "部门编码", 80)});
                m_objViewer.m_txtDept.DisplayMember = "deptname_vchr";
                m_objViewer.m_txtDept.DataSource = dtbDept;
            }
        }

        /// <summary>
        /// 初始化检查部位列表（超声类）
        /// </summary>
        public void m_mthInitCheckPart()
        {
            string strType = "";
            m_objDomain.m_lngGetBSTypeID("US", out strType);
            m_objDomain.m_lngGetCheckPartListByLike(string.Empty, strType, out m_dtbCheckPart);
            m_objViewer.clsUclCheckPart.DataSource = m_dtbCheckPart;
            // The list stays hidden until Enter calls m_mthGetCheckPartsList.
            m_objViewer.clsUclCheckPart.Visible = false;
        }

        /// <summary>
        /// 回车弹出检查部位列表, the parts of the text box ticked and the stored ones marked default.
        /// </summary>
        public void m_mthGetCheckPartsList()
        {
            // CheckPart holds part IDs joined with '*', for example "3*7" gives "3" and "7"; empty
            // pieces such as a trailing '*' are dropped.
            List<string> lstDefaultPartID = new List<string>(m_objViewer.CheckPart.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries));
            if (m_dtbCheckPart != null)
            {
                foreach (DataRow objRow in m_dtbCheckPart.Rows)
                {
                    // Every row is reset, so ticks match the current field rather than an earlier
                    // popup.
                    objRow["default_int"] = lstDefaultPartID.Contains(objRow["partid"].ToString()) ? 1 : 0;
                }
            }
            // Clearing the filter shows the whole list again.
            m_objViewer.clsUclCheckPart.FilterColumn = "";
            m_objViewer.clsUclCheckPart.Visible = true;
            m_objViewer.clsUclCheckPart.m_mthFocus(m_objViewer.m_txtCheckPart.Text);
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void m_mthCleanData()
        {
            // An empty ID makes m_mthEditData refuse to save until a doctor is chosen again.
            m_strEmpID = "";
            m_objViewer.m_txtEmpNO.Text = "";
            m_objViewer.m_txtDocName.Text = "";
            m_objViewer.m_txtDept.Clear();
            m_objViewer.m_txtCheckPart.Text = "";
            m_objViewer.CheckPart = "";
            m_objViewer.m_cboSex.SelectedIndex = -1;
            m_objViewer.m_cboCaptureModel.SelectedIndex = -1;
            m_objViewer.clsUclCheckPart.Visible = false;
            // With IsEdit false, the next save adds a new row.
            m_objViewer.IsEdit = false;
        }

        /// <summary>
        /// 选中医生行，填充医生信息; a doctor with stored defaults is edited, one without is added.
        /// </summary>
        /// <param name="p_dgvData">列表</param>
        /// <param name="p_strSuffix">列名后缀</param>
        public void m_mthFillData(DataGridView p_dgvData, string p_strSuffix)
        {
            // A row must be selected; with none, indexing SelectedRows throws.
            DataGridViewRow objRow = p_dgvData.SelectedRows[0];
            // The suffix lets both grids share this code when their column names differ by it; a
            // null cell becomes an empty string.
            Func<string, string> strCell = strName => Convert.ToString(objRow.Cells[strName + p_strSuffix].Value).Trim();

            // Clearing first keeps any value missing from the row blank, instead of leaving the
            // previous doctor's value.
            m_mthCleanData();
            m_strEmpID = strCell("empid");
            m_objViewer.m_txtEmpNO.Text = strCell("empno");
            m_objViewer.m_txtDocName.Text = strCell("empname");
            // 默认科室为空时,取登录默认科室
            if (strCell("deptname").Length > 0)
            {
                m_objViewer.m_txtDept.SelectedText = strCell("deptname");
                m_objViewer.m_txtDept.SelectedValue = strCell("deptid");
            }
            else
            {
                m_objViewer.m_txtDept.SelectedText = strCell("default_deptname");
                m_objViewer.m_txtDept.SelectedValue = strCell("default_deptid");
            }
            m_objViewer.CheckPart = strCell("defaultpart");
            m_objViewer.m_txtCheckPart.Text = m_strGetPartNames(m_objViewer.CheckPart);
            int intIndex;
            // "1" selects 女; text that is not a number leaves the box empty, and "-1" clears the
            // selection.
            if (int.TryParse(strCell("defaultsex"), out intIndex) && intIndex < m_objViewer.m_cboSex.Items.Count)
            {
                m_objViewer.m_cboSex.SelectedIndex = intIndex;
            }
            if (int.TryParse(strCell("videocardindex"), out intIndex) && intIndex < m_objViewer.m_cboCaptureModel.Items.Count)
            {
                m_objViewer.m_cboCaptureModel.SelectedIndex = intIndex;
            }
            // A row with a modify date already has stored defaults, so saving edits it; otherwise
            // saving adds one.
            m_objViewer.IsEdit = strCell("modifydate").Length > 0;
        }

        /// <summary>
        /// The names of the parts whose IDs are joined with "*", joined with "+" in list order.
        /// </summary>
        private string m_strGetPartNames(string p_strPartID)
        {
            // Names come out in table order, not ID order: "7*3" with part 3 listed first gives
            // "name3+name7". IDs not found in the table are skipped.
            List<string> lstPartID = new List<string>(p_strPartID.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> lstName = new List<string>();
            if (m_dtbCheckPart != null)
            {
                foreach (DataRow objRow in m_dtbCheckPart.Rows)
                {
                    if (lstPartID.Contains(objRow["partid"].ToString()))
                    {
                        lstName.Add(objRow["partname"].ToString());
                    }
                }
            }
            return string.Join("+", lstName.ToArray());
        }

        /// <summary>
        /// 保存（新增或修改）当前医生的默认设置
        /// </summary>
        public void m_mthEditData()
        {
            if (string.IsNullOrEmpty(m_strEmpID))
            {
                MessageBox.Show("请先选择医生。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            clsRis_DefaultItemVO objVO = new clsRis_DefaultItemVO();
            objVO.m_strEmpID = m_strEmpID;
            objVO.m_strEmpNO = m_objViewer.m_txtEmpNO.Text;
            objVO.m_strEmpName = m_objViewer.m_txtDocName.Text;
            objVO.m_strDefaultDeptID = m_objViewer.m_txtDept.SelectedValue;
            objVO.m_strDefaultDeptName = m_objViewer.m_txtDept.SelectedText;
            objVO.m_strCheckPartID = m_objViewer.CheckPart;
            // An empty combo box stores -1.
            objVO.m_intDefaultPatSex = m_objViewer.m_cboSex.SelectedIndex;
            objVO.m_intDefaultVideoCardIndex = m_objViewer.m_cboCaptureModel.SelectedIndex;
            objVO.m_strDefaultVideoCardName = m_objViewer.m_cboCaptureModel.Text;

            // Only a positive result counts as saved.
            long lngRes = m_objViewer.IsEdit ? m_objDomain.m_lngEditRisDefaultConfig(objVO) : m_objDomain.m_lngAddRisDefaultConfig(objVO);
            if (lngRes > 0)
            {
                // After a successful add, later saves edit the same row.
                m_objViewer.IsEdit = true;
            }
            else
            {
                MessageBox.Show("保存失败。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
