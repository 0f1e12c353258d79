/*
 * Keeps two views of one search: a DataTable bound to the grid and a dictionary of patient values
 * keyed by patient id. PatientInfo maps the grid's current row back to that dictionary through its
 * patientid cell. Each m_mthSet* method stores one criterion and searches at once, so it combines
 * only with criteria set since the last search. Return on a row raises the same event as a double
 * click, so owners handle keyboard and mouse choice in one place. The two base-info lookups go
 * straight to the service and use neither the grid nor the criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Patient lookup: a grid of the registered patients that match the criteria set (card,
    /// name, mobile, inpatient number, ID card), laid under the text box that asked. The
    /// criteria count for one search: m_mthGetPatientInfo clears them. A double click on a row
    /// raises UserControlDataGridViewCellDoubleClick; PatientInfo is the row chosen.
    /// </summary>
    public class clsUcl_PatientInfoSearch : UserControl
    {
        public delegate void DataGridViewCellDoubleClick(object sender, DataGridViewCellEventArgs e);
        public event DataGridViewCellDoubleClick UserControlDataGridViewCellDoubleClick;

        public DataGridView m_dgvData = new DataGridView();
        /// <summary>
        /// Maps result columns to the headers shown; any column not listed, patientid among them,
        /// is hidden after each search.
        /// </summary>
        private static readonly Dictionary<string, string> s_dicHeader = new Dictionary<string, string>
        {
            { "patientcardid", "诊疗卡号" }, { "patientname", "姓名" }, { "sex", "性别" }, { "birth", "出生日期" },
            { "idcard", "身份证号" }, { "mobile", "手机号" }, { "createdate", "登记时间" }
        };
        /// <summary>
        /// Replaced as a whole by every search, so its keys match the patientid values of the rows
        /// now in the grid.
        /// </summary>
        private Dictionary<string, clsPatientInfo_Value> m_dicPatient = new Dictionary<string, clsPatientInfo_Value>();

        public string IDCard { get; set; } = "";
        public string InPatientID { get; set; } = "";
        public string PatCardID { get; set; } = "";
        public string PatMobile { get; set; } = "";
        public string PatName { get; set; } = "";

        public clsUcl_PatientInfoSearch()
        {
            m_dgvData.Dock = DockStyle.Fill;
            m_dgvData.ReadOnly = true;
            m_dgvData.AllowUserToAddRows = false;
            m_dgvData.RowHeadersVisible = false;
            m_dgvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_dgvData.MultiSelect = false;
            m_dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_dgvData.CellDoubleClick += (s, e) =>
            {
                // RowIndex is -1 on the header row, so a double click on a header is not taken as
                // a choice.
                if (e.RowIndex >= 0 && UserControlDataGridViewCellDoubleClick != null) UserControlDataGridViewCellDoubleClick(this, e);
            };
            m_dgvData.KeyDown += (s, e) =>
            {
                // Return on the current row raises the double-click event with column 0 and that
                // row's index; Handled marks the key as dealt with.
                if (e.KeyCode == Keys.Return && m_dgvData.CurrentRow != null && UserControlDataGridViewCellDoubleClick != null)
                {
                    e.Handled = true;
                    UserControlDataGridViewCellDoubleClick(this, new DataGridViewCellEventArgs(0, m_dgvData.CurrentRow.Index));
                }
            };
            Controls.Add(m_dgvData);
        }

        public int RowsCount
        {
            get { return m_dgvData.Rows.Count; }
        }

        /// <summary>The patient of the selected row (of the only row), or null.</summary>
        public clsPatientInfo_Value PatientInfo
        {
            get
            {
                // Falls back to the first row when there is no current row, e.g. one result with
                // no selection gives Rows[0]; an empty grid gives null.
                DataGridViewRow dgr = m_dgvData.CurrentRow ?? (m_dgvData.Rows.Count > 0 ? m_dgvData.Rows[0] : null);
                DataRowView drv = dgr == null ? null : dgr.DataBoundItem as DataRowView;
                clsPatientInfo_Value objValue;
                // The row's patientid cell, as a string, is the key; an id with no dictionary
                // entry gives null.
                if (drv != null && m_dicPatient.TryGetValue(drv["patientid"].ToString(), out objValue)) return objValue;
                return null;
            }
        }

        /// <summary>Searches with the criteria set, fills the grid and clears the criteria.</summary>
        public void m_mthGetPatientInfo()
        {
            DataTable dtbResult = null;
            Dictionary<string, clsPatientInfo_Value> dicResult = null;
            try
            {
                Inf_clsRisUtilityQuerySvc objSvc = clsServiceProxyFactory.Create<Inf_clsRisUtilityQuerySvc>();
                // If the call throws, the exception is logged and both results stay null, which
                // the next lines turn into an empty dictionary and an empty grid.
                objSvc.m_lngGetPatientInfo(PatCardID, PatName, PatMobile, InPatientID, IDCard, out dtbResult, out dicResult, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception ex)
            {
                new jalmeBex.Pub.Utility.clsLogText().LogError(ex);
            }
            m_dicPatient = dicResult ?? new Dictionary<string, clsPatientInfo_Value>();
            m_dgvData.DataSource = dtbResult ?? new DataTable();
            foreach (DataGridViewColumn col in m_dgvData.Columns)
            {
                string strHeader;
                col.Visible = s_dicHeader.TryGetValue(col.Name, out strHeader);
                if (col.Visible) col.HeaderText = strHeader;
            }
            // Clearing all five criteria means a later search uses only what is set after this
            // one, e.g. a mobile search after a name search does not also filter by the old name.
            IDCard = InPatientID = PatCardID = PatMobile = PatName = "";
        }

        /// <summary>
        /// Like the four setters below, it stores its one criterion, searches, and returns the
        /// patient only when exactly one row matches.
        /// </summary>
        public clsPatientInfo_Value m_mthSetPatientCardID(int p_intX, int p_intY, string p_strText)
        {
            PatCardID = p_strText;
            return m_objSearchAt(p_intX, p_intY);
        }

        public clsPatientInfo_Value m_mthSetIDCard(int p_intX, int p_intY, string p_strText)
        {
            IDCard = p_strText;
            return m_objSearchAt(p_intX, p_intY);
        }

        public clsPatientInfo_Value m_mthSetPatientName(int p_intX, int p_intY, string p_strText)
        {
            PatName = p_strText;
            return m_objSearchAt(p_intX, p_intY);
        }

        public clsPatientInfo_Value m_mthSetInPatientID(int p_intX, int p_intY, string p_strText)
        {
            InPatientID = p_strText;
            return m_objSearchAt(p_intX, p_intY);
        }

        public clsPatientInfo_Value m_mthSetPatientMobile(int p_intX, int p_intY, string p_strText)
        {
            PatMobile = p_strText;
            return m_objSearchAt(p_intX, p_intY);
        }

        /// <summary>
        /// Searches; one match is returned at once. Several show the grid at (x, y) for the user
        /// to choose, and none hide it; both return null.
        /// </summary>
        private clsPatientInfo_Value m_objSearchAt(int p_intX, int p_intY)
        {
            m_mthGetPatientInfo();
            // Worked cases: 1 row returns that patient and leaves the grid where it is; 3 rows
            // move the control to (x, y), show it and bring it to the front; 0 rows hide it.
            if (RowsCount == 1) return PatientInfo;
            Location = new Point(p_intX, p_intY);
            Visible = RowsCount > 0;
            if (Visible) BringToFront();
            return null;
        }

        /// <summary>The patient registered with a mobile number; 1 when found.</summary>
        public long m_lngGetPatientBaseInfo(string p_strTel, out string p_strPatientID, out string p_strName, out string p_strIDCard, out string p_strAge, out string p_strCardID, out string p_strCreateTime)
        {
            Inf_clsRisUtilityQuerySvc objSvc = clsServiceProxyFactory.Create<Inf_clsRisUtilityQuerySvc>();
            // Not wrapped in try, so a service exception reaches the caller.
            return objSvc.m_lngGetPatientBaseInfo(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, p_strTel, out p_strPatientID, out p_strName, out p_strIDCard, out p_strAge, out p_strCardID, out p_strCreateTime);
        }

        /// <summary>The patient registered with an ID card number; 1 when found.</summary>
        public long m_lngGetPatientBaseInfoByIDCard(string p_strIDCard, out string p_strPatientID, out string p_strName, out string p_strTel, out string p_strAge, out string p_strCardID, out string p_strCreateTime)
        {
            Inf_clsRisUtilityQuerySvc objSvc = clsServiceProxyFactory.Create<Inf_clsRisUtilityQuerySvc>();
            return objSvc.m_lngGetPatientBaseInfoByIDCard(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, p_strIDCard, out p_strPatientID, out p_strName, out p_strTel, out p_strAge, out p_strCardID, out p_strCreateTime);
        }
    }
}
