/*
 * Lets the user pick a row of DataSource by text. Keys or typing call m_mthShowList, which builds
 * the matching rows into a ListView that is created once and hosted on the owning form, just under
 * the box. Enter or a double-click in that list calls m_mthChoose, which writes the text and
 * SelectedValue. While m_mthChoose writes, m_blnChoosing keeps OnTextChanged from deriving the
 * value again. Any other text change sets SelectedValue from the row whose DisplayMember equals
 * the text exactly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A text box with a drop list: Enter (or typing, when IsEnterShow is false) lists the rows of
    /// DataSource whose columns contain the typed text; Enter or a double-click on a row takes it.
    /// The text shown is the chosen row's DisplayMember (SelectedText), SelectedValue is its first
    /// column's value.
    /// </summary>
    public class ctlTextBoxItemSelected : TextBox
    {
        /// <summary>
        /// A column of the drop list: the DataSource column, its header and width (0 hides it).
        /// </summary>
        public class TextBoxFilterColumn
        {
            /// <summary>
            /// Must name a DataSource column, or m_mthShowList skips this entry.
            /// </summary>
            public string Name;
            public string HeaderText;
            public int Width;

            public TextBoxFilterColumn(string p_strName, string p_strHeaderText, int p_intWidth)
            {
                Name = p_strName;
                HeaderText = p_strHeaderText;
                Width = p_intWidth;
            }
        }

        /// <summary>
        /// Order matters: the first column that exists in DataSource gives SelectedValue and each
        /// list item's own text.
        /// </summary>
        private List<TextBoxFilterColumn> m_lstColumns = new List<TextBoxFilterColumn>();
        /// <summary>
        /// Once shown, it belongs to the owning form's Controls, not to this box.
        /// </summary>
        private ListView m_lsvItems;
        /// <summary>
        /// True only while m_mthChoose is setting Text.
        /// </summary>
        private bool m_blnChoosing = false;
        /// <summary>
        /// Starts as "" whatever blEmptyDefaultString says, until the first text change or Clear.
        /// </summary>
        private string m_strSelectedValue = "";

        public List<TextBoxFilterColumn> Columns
        {
            get { return m_lstColumns; }
        }

        public DataTable DataSource { get; set; }

        public string DisplayMember { get; set; }

        /// <summary>
        /// Enter shows the list; when false the list follows the typing.
        /// </summary>
        public bool IsEnterShow { get; set; }

        /// <summary>
        /// When true, Enter in an empty box shows no list.
        /// </summary>
        public bool IsNullReturn { get; set; }

        /// <summary>
        /// When true, no choice gives "" as SelectedValue, otherwise null.
        /// </summary>
        public bool blEmptyDefaultString { get; set; }

        public string EmptyTextTip { get; set; }

        public Color BorderColor { get; set; }

        public int BorderWidth { get; set; }

        /// <summary>
        /// The list item last chosen.
        /// </summary>
        public object m_objTag { get; set; }

        /// <summary>
        /// The chosen item's text, which is the text shown.
        /// </summary>
        public new string SelectedText
        {
            get { return this.Text; }
            // Goes through Text, so OnTextChanged looks up the row with this display text.
            set { this.Text = value; }
        }

        public string SelectedValue
        {
            get { return m_strSelectedValue; }
            set { m_strSelectedValue = value; }
        }

        public new void Clear()
        {
            base.Clear();
            // base.Clear already ran OnTextChanged with "", which could match a row whose
            // DisplayMember is empty. This line resets the value regardless.
            m_strSelectedValue = blEmptyDefaultString ? "" : null;
            this.Tag = null;
            m_mthHideList();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // With IsNullReturn set, Enter in a blank or all-space box shows no list.
            if (e.KeyCode == Keys.Enter && IsEnterShow && !(IsNullReturn && this.Text.Trim().Length == 0))
            {
                m_mthShowList();
            }
            else if (e.KeyCode == Keys.Down && m_lsvItems != null && m_lsvItems.Visible && m_lsvItems.Items.Count > 0)
            {
                // Selecting row 0 means the list's own Enter handler can take it straight away.
                m_lsvItems.Focus();
                m_lsvItems.Items[0].Selected = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                m_mthHideList();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Skipped while choosing: several rows may share a display text, and m_objFindRow
            // would return the first, not the one chosen.
            if (!m_blnChoosing)
            {
                // Text typed or set by the program: the value follows the row of that text.
                DataRow objRow = m_objFindRow(this.Text);
                // Example: DisplayMember "Name" with rows (1, "Ann") and (2, "Bob"). The text
                // "Bob" gives "2"; "Bo" gives null, or "" when blEmptyDefaultString is set.
                m_strSelectedValue = objRow != null ? Convert.ToString(objRow[m_strValueColumn()]) : (blEmptyDefaultString ? "" : null);
                // Only while focused, so text set by code does not pop up the list.
                if (!IsEnterShow && this.Focused)
                {
                    m_mthShowList();
                }
            }
            // Called last, so TextChanged handlers already see the new SelectedValue.
            base.OnTextChanged(e);
        }

        private string m_strValueColumn()
        {
            // Example: with Columns [Code, Name] and Code in DataSource, the value column is
            // "Code". With Columns empty, it is the table's first column.
            return m_lstColumns.Count > 0 && DataSource.Columns.Contains(m_lstColumns[0].Name) ? m_lstColumns[0].Name : DataSource.Columns[0].ColumnName;
        }

        private DataRow m_objFindRow(string p_strText)
        {
            if (DataSource == null || string.IsNullOrEmpty(DisplayMember) || !DataSource.Columns.Contains(DisplayMember))
            {
                return null;
            }
            foreach (DataRow objRow in DataSource.Rows)
            {
                // The comparison is exact and case-sensitive; the first matching row wins.
                if (Convert.ToString(objRow[DisplayMember]) == p_strText)
                {
                    return objRow;
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the rows that contain the typed text in one of the list's columns.
        /// </summary>
        private void m_mthShowList()
        {
            Form frmOwner = this.FindForm();
            // Without a table or a form to host it, no list is shown.
            if (DataSource == null || frmOwner == null)
            {
                return;
            }
            if (m_lsvItems == null)
            {
                m_lsvItems = new ListView();
                m_lsvItems.View = View.Details;
                m_lsvItems.FullRowSelect = true;
                m_lsvItems.HideSelection = false;
                m_lsvItems.MultiSelect = false;
                m_lsvItems.Font = this.Font;
                // These handlers are attached only here, when the list is first built.
                m_lsvItems.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter && m_lsvItems.SelectedItems.Count > 0) m_mthChoose(m_lsvItems.SelectedItems[0]);
                    else if (e.KeyCode == Keys.Escape) { m_mthHideList(); this.Focus(); }
                };
                m_lsvItems.DoubleClick += (s, e) =>
                {
                    if (m_lsvItems.SelectedItems.Count > 0) m_mthChoose(m_lsvItems.SelectedItems[0]);
                };
                // Leaving the list hides it without choosing.
                m_lsvItems.Leave += (s, e) => m_mthHideList();
            }
            List<string> lstColumns = new List<string>();
            // Headers and items are rebuilt on every showing, so changes to Columns or DataSource
            // show up.
            m_lsvItems.Columns.Clear();
            m_lsvItems.Items.Clear();
            foreach (TextBoxFilterColumn objColumn in m_lstColumns)
            {
                // Duplicate names appear once.
                if (DataSource.Columns.Contains(objColumn.Name) && !lstColumns.Contains(objColumn.Name))
                {
                    lstColumns.Add(objColumn.Name);
                    m_lsvItems.Columns.Add(objColumn.HeaderText, objColumn.Width);
                }
            }
            // With no usable entry in Columns, every table column is listed, 80 pixels wide.
            if (lstColumns.Count == 0)
            {
                foreach (DataColumn objColumn in DataSource.Columns)
                {
                    lstColumns.Add(objColumn.ColumnName);
                    m_lsvItems.Columns.Add(objColumn.ColumnName, 80);
                }
            }
            // Case-insensitive substring over the trimmed text; an empty filter lists every row.
            string strFilter = this.Text.Trim().ToLower();
            foreach (DataRow objRow in DataSource.Rows)
            {
                bool blnMatch = strFilter.Length == 0;
                foreach (string strColumn in lstColumns)
                {
                    // Example: the filter "an" matches the row (A01, Ann) through "ann".
                    blnMatch = blnMatch || Convert.ToString(objRow[strColumn]).ToLower().Contains(strFilter);
                }
                if (blnMatch)
                {
                    // The item text and subitems follow the header order.
                    ListViewItem objItem = new ListViewItem(Convert.ToString(objRow[lstColumns[0]]));
                    for (int i = 1; i < lstColumns.Count; i++)
                    {
                        objItem.SubItems.Add(Convert.ToString(objRow[lstColumns[i]]));
                    }
                    // m_mthChoose reads the row back from here.
                    objItem.Tag = objRow;
                    m_lsvItems.Items.Add(objItem);
                }
            }
            // Converting the box's bottom-left corner to screen coordinates and then to form
            // client coordinates places the list under the box, even inside nested containers. The
            // list is at least 200 wide and 160 high.
            Point objLocation = frmOwner.PointToClient(this.Parent.PointToScreen(new Point(this.Left, this.Bottom)));
            m_lsvItems.Bounds = new Rectangle(objLocation, new Size(Math.Max(this.Width, 200), 160));
            if (m_lsvItems.Parent != frmOwner)
            {
                frmOwner.Controls.Add(m_lsvItems);
            }
            m_lsvItems.Visible = true;
            // Keeps the list above the form's other controls.
            m_lsvItems.BringToFront();
            // With no rows, focus stays in the box so typing goes on.
            if (m_lsvItems.Items.Count > 0)
            {
                m_lsvItems.Items[0].Selected = true;
                m_lsvItems.Focus();
            }
        }

        /// <summary>
        /// Takes a row of the list: its display text, its value and the item itself.
        /// </summary>
        private void m_mthChoose(ListViewItem p_objItem)
        {
            DataRow objRow = (DataRow)p_objItem.Tag;
            // The finally block clears the flag even if a TextChanged handler throws.
            m_blnChoosing = true;
            try
            {
                // Without DisplayMember, the item text is shown, which is the first listed
                // column's value.
                this.Text = string.IsNullOrEmpty(DisplayMember) ? p_objItem.Text : Convert.ToString(objRow[DisplayMember]);
            }
            finally
            {
                m_blnChoosing = false;
            }
            // Set after the text, because OnTextChanged left the value alone while the flag was
            // set.
            m_strSelectedValue = Convert.ToString(objRow[m_strValueColumn()]);
            this.Tag = p_objItem;
            m_objTag = p_objItem;
            m_mthHideList();
            this.Focus();
            this.SelectionStart = this.Text.Length;
        }

        private void m_mthHideList()
        {
            if (m_lsvItems != null)
            {
                m_lsvItems.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Once the list is added to the form, the form's Controls dispose of it; only a list
            // never shown is disposed here.
            if (disposing && m_lsvItems != null && m_lsvItems.Parent == null)
            {
                m_lsvItems.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
