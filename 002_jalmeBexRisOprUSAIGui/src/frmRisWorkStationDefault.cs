/*
 * Lets a user look up employees and edit their stored defaults (department, check part, capture
 * mode, patient sex), with all data work done by a controller of type
 * clsCtl_RisWorkStationDefault. Every handler casts objController to that type and calls one
 * controller method, so the form itself holds only the edit flag and the joined check-part IDs. On
 * load the controller fills the lists, then clears the edit fields; clicking a row in either grid
 * copies that row into the fields. Exceptions are logged, and only the edit button also shows them
 * to the user.
 */
using System;
using System.Windows.Forms;
using jalmeBex.Base.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmRisWorkStationDefault : frmMDI_Child_Base
    {
        public frmRisWorkStationDefault()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setter keeps the edit button caption in step with the flag: true shows "修改", false shows
        /// "新增".
        /// </summary>
        private bool m_blnIsEdit = false;
        public bool IsEdit
        {
            get
            {
                return m_blnIsEdit;
            }
            set
            {
                if (value == true)
                {
                    m_btnEdit.Text = "修改";
                    m_blnIsEdit = true;
                }
                else
                {
                    m_btnEdit.Text = "新增";
                    m_blnIsEdit = false;
                }
            }
        }

        /// <summary>
        /// Check-part IDs joined by "*", written by m_mthSetCheckPartData; stays empty until a
        /// selection comes back from the picker.
        /// </summary>
        private string m_strCheckPart = "";
        public string CheckPart { get => m_strCheckPart; set => m_strCheckPart = value; }

        /// <summary>
        /// The handlers below cast objController to clsCtl_RisWorkStationDefault, so the controller
        /// created here must be of that type.
        /// </summary>
        public override void CreateController()
        {
            objController = new clsCtl_RisWorkStationDefault();
            objController.Set_GUI_Apperance(this);
        }

        private void frmRisWorkStationDefault_Load(object sender, EventArgs e)
        {
            // Clearing runs last, after the combos, employee list, departments and check parts are
            // loaded. An exception at any step skips the remaining steps and is only logged.
            try
            {
                (objController as clsCtl_RisWorkStationDefault).m_mthInitComboBoxs();
                (objController as clsCtl_RisWorkStationDefault).m_mthInitDefaultEmpList();
                (objController as clsCtl_RisWorkStationDefault).m_mthInitDept();
                (objController as clsCtl_RisWorkStationDefault).m_mthInitCheckPart();

                (objController as clsCtl_RisWorkStationDefault).m_mthCleanData();


            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
        }

        private void m_dgvData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Guard avoids filling fields when no row is selected; the empty suffix matches
                // this grid's column names such as "empid".
                if (m_dgvData != null && m_dgvData.SelectedRows.Count > 0)
                {
                    (objController as clsCtl_RisWorkStationDefault).m_mthFillData(m_dgvData, "");
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
        }

       private void m_dgvSelect_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Suffix "_s" matches the query grid's column names such as "empid_s", so one
                // controller method serves both grids.
                if (m_dgvSelect != null && m_dgvSelect.SelectedRows.Count > 0)
                {
                    (objController as clsCtl_RisWorkStationDefault).m_mthFillData(m_dgvSelect, "_s");
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
        }

        private void m_txtCheckPart_KeyDown(object sender, KeyEventArgs e)
        {
            // Has no try/catch, unlike the other handlers, so an exception from the controller is
            // not logged here.
            if (e.KeyValue == (int)Keys.Enter)
            {
                (objController as clsCtl_RisWorkStationDefault).m_mthGetCheckPartsList();
            }
        }
        /// <summary>
        /// Copies the picker's choice back into the form. The ID list is joined with "*", e.g.
        /// ["3","7","12"] becomes "3*7*12". A null list leaves CheckPart unchanged and an empty
        /// display value leaves the text box unchanged. The finally block hides the picker even
        /// when an exception is thrown.
        /// </summary>
        private void m_mthSetCheckPartData()
        {
            try
            {
                string strCheckPartName = clsUclCheckPart.CurrentValue;
                if (clsUclCheckPart.m_lstPartID != null)
                {
                    System.Text.StringBuilder strCheckPartID = new System.Text.StringBuilder();
                    foreach (string strID in clsUclCheckPart.m_lstPartID)
                    {
                        if (strCheckPartID.Length > 0)
                        {
                            strCheckPartID.Append("*");
                        }
                        strCheckPartID.Append(strID);
                    }
                    this.CheckPart = strCheckPartID.ToString();
                }
                if (!string.IsNullOrEmpty(strCheckPartName))
                {
                    m_txtCheckPart.Text = strCheckPartName;
                }
                this.clsUclCheckPart.Visible = false;
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
            finally
            {
                this.clsUclCheckPart.Visible = false;
            }
        }

        private void clsUclCheckPart_UserControlKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter commits; other keys are ignored here.
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.m_mthSetCheckPartData();
            }
        }

        /// <summary>
        /// Double-click and the button click below commit exactly as Enter does.
        /// </summary>
        private void clsUclCheckPart_UserControlDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
           this.m_mthSetCheckPartData();
        }

        private void clsUclCheckPart_UserControlButtomClick(object sender, EventArgs e)
        {
           this.m_mthSetCheckPartData();
        }

        private void m_btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                (objController as clsCtl_RisWorkStationDefault).m_mthGetData();
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
        }

        private void m_btnClean_Click(object sender, EventArgs e)
        {
            try
            {
                (objController as clsCtl_RisWorkStationDefault).m_mthCleanData();
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Reloads only the employee list; the edit fields keep their contents.
        /// </summary>
        private void m_btnRefresh_Click(object sender, EventArgs e)
        {

            try
            {
                (objController as clsCtl_RisWorkStationDefault).m_mthInitDefaultEmpList();
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Saves, then reloads the list so the change appears. If saving throws, the reload is
        /// skipped and the message box title is the button caption, which reflects the current
        /// IsEdit state.
        /// </summary>
        private void m_btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                (objController as clsCtl_RisWorkStationDefault).m_mthEditData();
                (objController as clsCtl_RisWorkStationDefault).m_mthInitDefaultEmpList();
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
                MessageBox.Show(this, ex.Message, m_btnEdit.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
