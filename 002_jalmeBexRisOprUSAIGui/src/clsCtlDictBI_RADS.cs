/*
 * Drives the BI-RADS grading dictionary screen. It loads grading levels and two lists of check
 * parts into the grids of a frmDictBI_RADS view, and turns button actions into add, update and
 * delete calls on clsDomain_BultrasoundWorkStation, reloading the affected grid after each write.
 * The view reference is set in Set_GUI_Apperance, so that call must come before m_mthInit or any
 * other method that touches the view. An add-mode flag, kept through the AddStatus property, makes
 * the add button work in two clicks and locks editing and deletion while a new level is being
 * typed. Exceptions are caught inside each method and written to the text log rather than shown.
 */
using jalmeBex.Base.Gui;
using jalmeBex.Pub.Utility;
using System;
using System.Data;
using System.Windows.Forms;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 数据字典BI-RADS分级维护
    /// </summary>
    public class clsCtlDictBI_RADS : clsController_Base
    {        
        #region 私有成员、属性
        /// <summary>
        /// The view is bound in Set_GUI_Apperance and is null until then; every method that reads a
        /// grid or sets AddStatus depends on it.
        /// </summary>
        frmDictBI_RADS m_objViewer = null;
        /// <summary>
        /// 领域层
        /// </summary>
        private clsDomain_BultrasoundWorkStation m_objDomain = null;
        /// <summary>
        /// 是否点击了新增按钮，true=新增时点了‘新增’，false=未点击‘新增’
        /// </summary>
        public bool m_blnAddStatus = false;
        /// <summary>
        /// True=新增时点了‘新增’，false=未点击‘新增’
        /// </summary>
        private bool AddStatus
        {
            get
            {
                return m_blnAddStatus;
            }
            set
            {
                // Keeping the flag and the buttons in one setter means add mode always shows the
                // add button as 保存 with edit and delete disabled, and leaving it restores 新增 and
                // re-enables them. Writing the public field directly skips these button updates.
                m_blnAddStatus = value;
                m_objViewer.m_btnAdd.Text = (value == true ? "保存" : "新增");
                m_objViewer.m_btnEdit.Enabled = !value;
                m_objViewer.m_btnDel.Enabled = !value;
            }
        }
        /// <summary>
        /// 检查部位分类
        /// </summary>
        public string m_strPartType = "";
        /// <summary>
        /// 检查部位分类
        /// </summary>
        private string PartType
        {
            get
            {
                // The type ID is fetched lazily with the fixed code "US" and cached in the field.
                // If the lookup fails or yields a blank value, the next read queries again.
                if (string.IsNullOrWhiteSpace(m_strPartType))
                {
                    try
                    {
                        m_objDomain.m_lngGetBSTypeID("US", out m_strPartType);
                    }
                    catch (Exception objEx)
                    {
                        clsLogText objLog = new clsLogText();
                        objLog.LogError(objEx);
                    }
                }
                return m_strPartType;
            }
            set 
            {
                m_strPartType = value;
            }
        }
        #endregion

        public clsCtlDictBI_RADS()
        {
            m_objDomain = new clsDomain_BultrasoundWorkStation();
        }

        public override void Set_GUI_Apperance(frmMDI_Child_Base frmMDI_Child_Base_in)
        {
            base.Set_GUI_Apperance(frmMDI_Child_Base_in);
            // The cast throws InvalidCastException if the form passed in is not a frmDictBI_RADS.
            m_objViewer = (frmDictBI_RADS)frmMDI_Child_Base_in;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void m_mthInit()
        {
            // Resetting add mode first also puts the buttons into their normal state before the
            // grids are filled.
            AddStatus = false;
            m_mthGetBI_RADSLevel();
            m_mthGetCheckPart();
        }

        #region BI-RADS分级维护

        /// <summary>
        /// 获取BI-RADS分级列表
        /// </summary>
        public void m_mthGetBI_RADSLevel()
        {
            try
            {
                DataTable dtbSource = null;
                long lngRes = m_objDomain.m_lngGetBI_RADSLevel(out dtbSource);
                // The grid is only rebound when rows come back, so an empty result leaves the
                // previous rows on screen.
                if (dtbSource != null && dtbSource.Rows.Count > 0)
                {
                    m_objViewer.m_dgvBI_RADS.DataSource = dtbSource;
                }
            }
            catch (Exception objEx)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(objEx);
            }
        }

        #endregion

        #region 检查部位关键词维护

        /// <summary>
        /// 获取可加入BI-RADS积分的体征列表
        /// </summary>
        public void m_mthGetCheckPart()
        {
            // Status 0 fills the grid of parts not counted toward BI-RADS scoring and status 1
            // fills the grid of counted parts. PartType is read once for each grid, so a
            // still-blank type is queried twice.
            m_mthSetPartList(0, PartType, m_objViewer.m_dgvDataFalse);
            m_mthSetPartList(1, PartType, m_objViewer.m_dgvDataTure);
        }

        /// <summary>
        /// 新增分级
        /// </summary>
        public void m_mthAddData()
        {
            try
            {
                // The first click enters add mode and clears the text box, and the second click
                // saves. For example, clicking 新增, typing a level and clicking 保存 asks the domain
                // for the next index, adds the row, leaves add mode and reloads the grid.
                if (m_blnAddStatus == true)
                {
                    if (!string.IsNullOrWhiteSpace(m_objViewer.m_txtEdit.Text.Trim()))//判断是否为空,如果为空则不能操作
                    {
                        long lngRes = -1;
                        int intIndex = -99;//获取分级中最大的分级index+1，如果index=0，则表示良性的结节
                        lngRes = m_objDomain.m_lngGetNewBI_RADSIndex(out intIndex);
                        // A returned index of 0 or below adds nothing and leaves add mode on, so
                        // the button still reads 保存.
                        if (intIndex > 0)//0，为良性
                        {
                            m_objDomain.m_lngAddBI_RADSClassification(intIndex, m_objViewer.m_txtEdit.Text.Trim());
                            AddStatus = false;
                            m_mthGetBI_RADSLevel();
                        }
                    }
                    else
                    {
                        MessageBox.Show("分级内容不能为空");
                    }
                }
                else//没有点'新增'时
                {
                    AddStatus = true;
                    m_objViewer.m_txtEdit.Text = "";
                }
            }
            catch (Exception objEx)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(objEx);
            }
        }

        /// <summary>
        /// 选择
        /// </summary>
        public void m_mthSelectedData()
        {
            try
            {
                if (m_objViewer.m_dgvBI_RADS.SelectedRows.Count > 0)
                {
                    // Choosing a row cancels any pending add and copies its level_vchr text into
                    // the edit box for the edit button to use.
                    AddStatus = false;
                    m_objViewer.m_txtEdit.Text = m_objViewer.m_dgvBI_RADS.SelectedRows[0].Cells["level_vchr"].Value.ToString();
                }
            }
            catch (Exception objEx)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(objEx);
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public void m_mthEditData()
        {
            try
            {
                // Editing is blocked during add mode, so the text box, which then holds a new
                // level, is not written over the selected row.
                if (m_objViewer.m_dgvBI_RADS.SelectedRows.Count > 0 && !AddStatus)
                {
                    string strLevel = m_objViewer.m_txtEdit.Text.Trim();
                    if (string.IsNullOrWhiteSpace(strLevel))
                    {
                        MessageBox.Show("分级内容不能为空");
                        return;
                    }
                    // The key is read from the index_int cell as text. A cell holding "3" updates
                    // level 3 with the trimmed box text. A non-numeric cell throws, and the
                    // exception is only logged.
                    int intIndex = Convert.ToInt32(m_objViewer.m_dgvBI_RADS.SelectedRows[0].Cells["index_int"].Value.ToString());
                    long lngRes = m_objDomain.m_lngUpdateBI_RADSClassification(intIndex, strLevel);
                    m_mthGetBI_RADSLevel();
                }
            }
            catch (Exception objEx)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(objEx);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void m_mthDeleteData()
        {
            try
            {
                // Deletes by the same index_int key as editing, with no confirmation, and then
                // reloads the level grid.
                if (m_objViewer.m_dgvBI_RADS.SelectedRows.Count > 0 && !AddStatus)
                {
                    int intIndex = Convert.ToInt32(m_objViewer.m_dgvBI_RADS.SelectedRows[0].Cells["index_int"].Value.ToString());
                    long lngRes = m_objDomain.m_lngDeleteBI_RADSClassification(intIndex);
                    m_mthGetBI_RADSLevel();
                }
            }
            catch (Exception objEx)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(objEx);
            }
        }

        /// <summary>
        /// 设置检查部位
        /// </summary>
        /// <param name="p_intStatus">1 积分为true的检查部位，0 积分为false的检查部位</param>
        /// <param name="p_strPartTypeID"></param>
        /// <param name="p_objControl"></param>
        public void m_mthSetPartList(int p_intStatus, string p_strPartTypeID, DataGridView p_objControl)
        {
            long lngRes = -1;
            try
            {
                DataTable dtbSource = null;
                lngRes = m_objDomain.m_lngGetCheckPartBI_RADS(p_strPartTypeID, p_intStatus, out dtbSource);
                // Unlike the level grid, this binding is replaced even when the result is null or
                // empty, which clears the grid.
                p_objControl.DataSource = dtbSource;
            }
            catch (Exception objEx)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(objEx);
            }
        }

        /// <summary>
        /// 编辑BI_RADS记录
        /// </summary>
        /// <param name="p_intStatus"></param>
        /// <param name="p_strPartID"></param>
        public void m_mthEditRecord(int p_intStatus, string p_strPartID)
        {
            try
            {
                // A blank part ID skips the domain call. The finally block still reloads both part
                // grids, including after a failure.
                if (!string.IsNullOrWhiteSpace(p_strPartID))
                {
                    m_objDomain.m_lngEditPartWithBI_RADS(p_intStatus, p_strPartID);
                }
            }
            catch (Exception objEx)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(objEx);
            }
            finally
            {
                m_mthGetCheckPart();
            }
        }

        #endregion
    }
}
