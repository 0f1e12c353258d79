using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 检查部位选择列表: the parts of DataSource (partid, partname, default_int) with a tick for
    /// the chosen ones and one for the default ones. Enter, a double-click and the 确定 button are
    /// handed to the owner, which reads CurrentValue, m_lstPartID and DefaultValue.
    /// </summary>
    public class clsUcl_CheckPart : UserControl
    {
        #region 事件声明

        public delegate void KeyPressHandle(object sender, KeyPressEventArgs e);
        public delegate void DoubleClickHandle(object sender, DataGridViewCellEventArgs e);
        public delegate void ButtomClickHandle(object sender, EventArgs e);

        public event KeyPressHandle UserControlKeyPress;
        public event DoubleClickHandle UserControlDoubleClick;
        public event ButtomClickHandle UserControlButtomClick;

        #endregion

        /// <summary>
        /// The column of DataSource that holds the ticks of the chosen parts.
        /// </summary>
        private const string c_strChecked = "checked_bln";

        private DataGridView m_dgvPart;
        private Button m_btnOK;
        private DataTable m_dtbSource = null;
        private string m_strFilterColumn = "";

        public clsUcl_CheckPart()
        {
            m_dgvPart = new DataGridView();
            m_dgvPart.Dock = DockStyle.Fill;
            m_dgvPart.AutoGenerateColumns = false;
            m_dgvPart.AllowUserToAddRows = false;
            m_dgvPart.AllowUserToDeleteRows = false;
            m_dgvPart.RowHeadersVisible = false;
            m_dgvPart.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_dgvPart.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_dgvPart.BackgroundColor = Color.White;
            m_dgvPart.Columns.Add(new DataGridViewCheckBoxColumn { Name = c_strChecked, DataPropertyName = c_strChecked, HeaderText = "选择", FillWeight = 20, ReadOnly = true });
            m_dgvPart.Columns.Add(new DataGridViewTextBoxColumn { Name = "partname", DataPropertyName = "partname", HeaderText = "检查部位", ReadOnly = true });
            m_dgvPart.Columns.Add(new DataGridViewCheckBoxColumn { Name = "default_int", HeaderText = "默认", FillWeight = 20, ReadOnly = true });
            m_dgvPart.CellMouseClick += m_dgvPart_CellClick;
            m_dgvPart.CellDoubleClick += m_dgvPart_CellDoubleClick;
            m_dgvPart.KeyDown += m_dgvPart_KeyDown;
            m_dgvPart.KeyPress += (s, e) => { if (UserControlKeyPress != null) UserControlKeyPress(this, e); };

            m_btnOK = new Button();
            m_btnOK.Text = "确定";
            m_btnOK.Dock = DockStyle.Bottom;
            m_btnOK.Height = 30;
            m_btnOK.BackColor = SystemColors.Control;
            m_btnOK.ForeColor = SystemColors.ControlText;
            m_btnOK.Click += (s, e) => { if (UserControlButtomClick != null) UserControlButtomClick(this, e); };

            this.Controls.Add(m_dgvPart);
            this.Controls.Add(m_btnOK);
        }

        #region 属性

        /// <summary>
        /// The parts to choose from; a tick column is added to it.
        /// </summary>
        public DataTable DataSource
        {
            get { return m_dtbSource; }
            set
            {
                m_dtbSource = value;
                if (m_dtbSource != null && !m_dtbSource.Columns.Contains(c_strChecked))
                {
                    m_dtbSource.Columns.Add(c_strChecked, typeof(bool)).DefaultValue = false;
                    foreach (DataRow objRow in m_dtbSource.Rows) objRow[c_strChecked] = false;
                }
                m_mthBind();
            }
        }

        /// <summary>
        /// A row filter on DataSource (DataView.RowFilter); "" shows every part.
        /// </summary>
        public string FilterColumn
        {
            get { return m_strFilterColumn; }
            set
            {
                m_strFilterColumn = value ?? "";
                m_mthBind();
            }
        }

        /// <summary>
        /// The names of the chosen parts joined with "+".
        /// </summary>
        public string CurrentValue
        {
            get { return string.Join("+", m_lstGetChecked("partname").ToArray()); }
        }

        /// <summary>
        /// The IDs of the chosen parts, or null while there is no list.
        /// </summary>
        public List<string> m_lstPartID
        {
            get { return m_dtbSource == null ? null : m_lstGetChecked("partid"); }
        }

        /// <summary>
        /// The IDs of the parts ticked as default, joined with "*".
        /// </summary>
        public string DefaultValue
        {
            get
            {
                StringBuilder sbValue = new StringBuilder();
                if (m_dtbSource != null && m_dtbSource.Columns.Contains("default_int"))
                {
                    foreach (DataRow objRow in m_dtbSource.Rows)
                    {
                        if (Convert.ToString(objRow["default_int"]) == "1")
                        {
                            if (sbValue.Length > 0) sbValue.Append("*");
                            sbValue.Append(objRow["partid"]);
                        }
                    }
                }
                return sbValue.ToString();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Ticks the parts named in the text (names joined with "+") and puts the focus on the list.
        /// </summary>
        public void m_mthFocus(string p_strText)
        {
            if (m_dtbSource != null)
            {
                List<string> lstName = new List<string>((p_strText ?? "").Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries));
                foreach (DataRow objRow in m_dtbSource.Rows)
                {
                    objRow[c_strChecked] = lstName.Contains(Convert.ToString(objRow["partname"]));
                }
            }
            m_mthShowDefault();
            this.BringToFront();
            m_dgvPart.Focus();
        }

        private List<string> m_lstGetChecked(string p_strColumn)
        {
            List<string> lstValue = new List<string>();
            if (m_dtbSource != null)
            {
                foreach (DataRow objRow in m_dtbSource.Rows)
                {
                    if (objRow[c_strChecked] is bool && (bool)objRow[c_strChecked])
                    {
                        lstValue.Add(Convert.ToString(objRow[p_strColumn]));
                    }
                }
            }
            return lstValue;
        }

        private void m_mthBind()
        {
            if (m_dtbSource == null)
            {
                m_dgvPart.DataSource = null;
                return;
            }
            m_dtbSource.DefaultView.RowFilter = m_strFilterColumn;
            m_dgvPart.DataSource = m_dtbSource.DefaultView;
            m_mthShowDefault();
        }

        /// <summary>
        /// default_int is 1 or 0, so its tick column is filled here rather than bound.
        /// </summary>
        private void m_mthShowDefault()
        {
            for (int i = 0; i < m_dgvPart.Rows.Count; i++)
            {
                DataRow objRow = m_objRowAt(i);
                m_dgvPart.Rows[i].Cells["default_int"].Value = objRow != null && Convert.ToString(objRow["default_int"]) == "1";
            }
        }

        private DataRow m_objRowAt(int p_intRowIndex)
        {
            if (p_intRowIndex < 0 || p_intRowIndex >= m_dgvPart.Rows.Count) return null;
            DataRowView objView = m_dgvPart.Rows[p_intRowIndex].DataBoundItem as DataRowView;
            return objView == null ? null : objView.Row;
        }

        /// <summary>
        /// A mouse click on a tick cell turns that tick over. Space is KeyDown's: the grid raises
        /// CellClick for Space too, which would turn the tick back.
        /// </summary>
        private void m_dgvPart_CellClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataRow objRow = m_objRowAt(e.RowIndex);
            if (objRow == null || e.ColumnIndex < 0) return;
            string strColumn = m_dgvPart.Columns[e.ColumnIndex].Name;
            if (strColumn == c_strChecked)
            {
                objRow[c_strChecked] = !(objRow[c_strChecked] is bool && (bool)objRow[c_strChecked]);
            }
            else if (strColumn == "default_int")
            {
                objRow["default_int"] = Convert.ToString(objRow["default_int"]) == "1" ? 0 : 1;
                m_mthShowDefault();
            }
        }

        /// <summary>
        /// A double-click takes the part it is on, with the ones already ticked.
        /// </summary>
        private void m_dgvPart_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRow objRow = m_objRowAt(e.RowIndex);
            if (objRow == null) return;
            objRow[c_strChecked] = true;
            if (UserControlDoubleClick != null) UserControlDoubleClick(this, e);
        }

        /// <summary>
        /// Space ticks the current part; Enter is handed on as a key press, since the grid
        /// would take it to move down a row.
        /// </summary>
        private void m_dgvPart_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && m_dgvPart.CurrentRow != null)
            {
                DataRow objRow = m_objRowAt(m_dgvPart.CurrentRow.Index);
                if (objRow != null) objRow[c_strChecked] = !(objRow[c_strChecked] is bool && (bool)objRow[c_strChecked]);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (UserControlKeyPress != null) UserControlKeyPress(this, new KeyPressEventArgs('\r'));
            }
        }

        #endregion
    }
}
