/*
 * Each handler hands its event to a clsCtlDictBI_RADS controller created in CreateController. The
 * load event, a click on the grading grid and the add, edit and delete buttons each call one
 * controller method. The two arrow labels move a part between the left part grid (m_dgvDataFalse)
 * and the right one (m_dgvDataTure) by passing the selected row's partid to m_mthEditRecord, with
 * 1 when moving left to right and 0 when moving back.
 */
using jalmeBex.Base.Gui;
using System;
using System.Windows.Forms;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmDictBI_RADS : frmMDI_Child_Base
    {
        public frmDictBI_RADS()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Every handler casts objController to clsCtlDictBI_RADS, so this assignment must happen
        /// before any event fires.
        /// </summary>
        public override void CreateController()
        {
            objController = new clsCtlDictBI_RADS();
            objController.Set_GUI_Apperance(this);
        }
        private void frmDictBI_RADS_Load(object sender, EventArgs e)
        {
            ((clsCtlDictBI_RADS)this.objController).m_mthInit();
        }

        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            ((clsCtlDictBI_RADS)this.objController).m_mthAddData();
        }

        private void m_dgvBI_RADS_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ((clsCtlDictBI_RADS)this.objController).m_mthSelectedData();
        }

        private void m_btnEdit_Click(object sender, EventArgs e)
        {
            ((clsCtlDictBI_RADS)this.objController).m_mthEditData();
        }

        private void m_btnDel_Click(object sender, EventArgs e)
        {
            ((clsCtlDictBI_RADS)this.objController).m_mthDeleteData();
        }

        private void m_lblAddRecord_Click(object sender, EventArgs e)
        {
            if (m_dgvDataFalse != null && m_dgvDataFalse.SelectedRows.Count > 0)
            {
                // Cells are found by column Name, which is "partid" here and "partid_bi_rads" on
                // the right grid; both columns are bound to the same partid field.
                String strPartID = m_dgvDataFalse.SelectedRows[0].Cells["partid"].Value.ToString();
                ((clsCtlDictBI_RADS)this.objController).m_mthEditRecord(1, strPartID);
            }
        }

        private void m_lblRemoveRecord_Click(object sender, EventArgs e)
        {
            if (m_dgvDataTure != null && m_dgvDataTure.SelectedRows.Count > 0)
            {
                String strPartID = m_dgvDataTure.SelectedRows[0].Cells["partid_bi_rads"].Value.ToString();
                ((clsCtlDictBI_RADS)this.objController).m_mthEditRecord(0, strPartID);
            }
        }
    }
}
