/*
 * Builds a two-column pick list (ID, NAME) from a string array and places it on the sender
 * control's form near a given point, with its first row focused. The sender and the list point at
 * each other through their Tag properties. The handlers use that link to find where to write.
 * Picking a row by double-click or Enter copies column m_intType into the sender, moves on with
 * Tab and removes the list from the form. Losing focus only hides it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public class clsAssisInputList
    {
        #region params
        private ListView m_lstItemList;
        private int m_intType;
        #endregion


        public clsAssisInputList(Control p_ctlSender, string[,] p_strValueArr, int p_intType, Point p_potLocation)
        {
            // With a null sender or a null or empty array the constructor returns at once and no
            // list is built or shown.
            if (p_ctlSender == null || p_strValueArr == null || p_strValueArr.Length == 0)
                return;

            m_intType = p_intType;
            if (m_lstItemList != null)
                return;

            m_lstItemList = new ListView();
            m_lstItemList.Size = new Size(180, 200);
            m_lstItemList.View = View.Details;
            m_lstItemList.FullRowSelect = true;
            m_lstItemList.MultiSelect = false;
            m_lstItemList.GridLines = true;
            m_lstItemList.HeaderStyle = ColumnHeaderStyle.None;
            m_lstItemList.Columns.Add("ID", 50, HorizontalAlignment.Left);
            m_lstItemList.Columns.Add("NAME", 110, HorizontalAlignment.Left);
            m_lstItemList.DoubleClick += new System.EventHandler(this.m_mth_DoubleClick);
            m_lstItemList.LostFocus += new System.EventHandler(this.m_lstItemList_Leave);
            m_lstItemList.KeyDown += new KeyEventHandler(this.m_mth_KeyDown);
            m_lstItemList.Tag = p_ctlSender;

            // Length counts every cell, so Length / 2 is the row count of a two-column array: a
            // 3x2 array has Length 6 and gives rows 0 to 2. Column 0 becomes the item text, column
            // 1 the NAME subitem.
            for (int intI = 0; intI < p_strValueArr.Length / 2; intI++)
            {
                System.Windows.Forms.Application.DoEvents();
                ListViewItem lviItem = m_lstItemList.Items.Add(p_strValueArr[intI, 0]);
                lviItem.SubItems.Add(p_strValueArr[intI, 1]);
            }

            // Each side's Tag holds the other, so the handlers reach the sender from the list
            // alone.
            p_ctlSender.Tag = m_lstItemList;
            p_ctlSender.FindForm().Controls.Add(m_lstItemList);

            // Shifts the list left by as much as it would overrun the form's right edge: form
            // width 800, X 700 and list width 180 overrun by 80, so X becomes 620.
            if (p_ctlSender.FindForm().Width < p_potLocation.X + m_lstItemList.Width)
            {
                Point potLoc = p_potLocation;
                potLoc.X -= (p_potLocation.X + m_lstItemList.Width - p_ctlSender.FindForm().Width);
                m_lstItemList.Location = potLoc;
            }
            else
                m_lstItemList.Location = p_potLocation;

            m_lstItemList.BringToFront();
            m_lstItemList.Visible = true;
            m_lstItemList.Show();

            // Selecting the top row lets Enter pick a value straight away.
            if (m_lstItemList.Items.Count > 0)
            {
                m_lstItemList.Focus();
                m_lstItemList.TopItem.Selected = true;
            }

        }


        /// <summary>
        /// Subitem m_intType of the selected row is copied, so m_intType must be 0 or 1, the two
        /// subitems each row holds. Nothing happens with no selection or when the list's Tag is not
        /// a control.
        /// </summary>
        private void m_mth_DoubleClick(object sender, EventArgs e)
        {
            ListView lstView = sender as ListView;
            if (lstView.SelectedItems.Count > 0)
            {
                Control ctlParent = lstView.Tag as Control;
                if (ctlParent == null)
                    return;
                ctlParent.Text = lstView.SelectedItems[0].SubItems[m_intType].Text;
                // The list is hidden and focus returned before Tab is sent, so the Tab leaves the
                // sender rather than the list.
                lstView.Visible = false;
                ctlParent.Focus();
                //发送键盘上的tab键
                SendKeys.Send("{tab}");
                lstView.Parent.Controls.Remove(lstView);
            }
        }

        /// <summary>
        /// Enter reuses the double-click path with null event args, which it never reads. Up on the
        /// top row hands focus back to the sender. Down does nothing.
        /// </summary>
        private void m_mth_KeyDown(object sender, KeyEventArgs e)
        {
            ListView lstView = sender as ListView;
            switch (e.KeyValue)
            {
                case 13: // enter
                    m_mth_DoubleClick(sender, null);
                    break;
                case 38: // up
                    if (lstView.Items.Count > 0 && lstView.TopItem.Selected)
                    {
                        Control ctlParent = lstView.Tag as Control;
                        if (ctlParent != null)
                            ctlParent.Focus();
                    }
                    break;
                case 40: // down
                    break;
            }
        }

        private void m_mth_KeyDown(object sender, KeyPressEventArgs e)
        {
            char key = e.KeyChar;
            if (key == 40)//箭头向下
            {
                if (m_lstItemList.CanFocus && m_lstItemList != null)
                {
                    m_lstItemList.Focus();
                    m_lstItemList.Items[0].Selected = true;
                }

            }
        }

        /// <summary>
        /// Only hides the list. It stays in the form's controls and in the sender's Tag until a
        /// pick removes it.
        /// </summary>
        private void m_lstItemList_Leave(object sender, System.EventArgs e)
        {
            ((Control)sender).Visible = false;
        }
    }
}
