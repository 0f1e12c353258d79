using System;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// The report search window of the workstation; the workstation holds it and disposes of it
    /// when it closes. 查询 hands card, name, in-patient ID, the date range and the list type
    /// (0 登记, 1 完成, 3 全部) to m_evtFind, which the workstation fills its lists from.
    /// </summary>
    public class frmBultraSoundFind_AI : Form
    {
        public event Action<string, string, string, DateTime, DateTime, int> m_evtFind;

        public TextBox m_txtCardID = new TextBox();
        public TextBox m_txtName = new TextBox();
        public TextBox m_txtInPatientID = new TextBox();
        public DateTimePicker m_dtpBegin = new DateTimePicker();
        public DateTimePicker m_dtpEnd = new DateTimePicker();
        public ComboBox m_cboType = new ComboBox();
        public Button m_btnFind = new Button();

        public frmBultraSoundFind_AI()
        {
            Text = "查询";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 260);
            m_dtpBegin.Value = DateTime.Today.AddDays(-7);
            m_cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cboType.Items.AddRange(new object[] { "登记", "完成", "全部" });
            m_cboType.SelectedIndex = 2;
            m_btnFind.Text = "查询";
            m_btnFind.Click += m_btnFind_Click;
            AcceptButton = m_btnFind;
            string[] arrLabel = { "诊疗卡号", "姓名", "住院号", "开始日期", "结束日期", "类型" };
            Control[] arrCtl = { m_txtCardID, m_txtName, m_txtInPatientID, m_dtpBegin, m_dtpEnd, m_cboType };
            for (int i = 0; i < arrCtl.Length; i++)
            {
                Controls.Add(new Label { Text = arrLabel[i], Left = 10, Top = 13 + i * 32, Width = 70 });
                arrCtl[i].SetBounds(85, 10 + i * 32, 200, 24);
                Controls.Add(arrCtl[i]);
            }
            m_btnFind.SetBounds(85, 205, 100, 30);
            Controls.Add(m_btnFind);
        }

        private void m_btnFind_Click(object sender, EventArgs e)
        {
            int intType = m_cboType.SelectedIndex == 2 ? 3 : m_cboType.SelectedIndex;
            m_evtFind?.Invoke(m_txtCardID.Text.Trim(), m_txtName.Text.Trim(), m_txtInPatientID.Text.Trim(), m_dtpBegin.Value, m_dtpEnd.Value, intType);
        }
    }
}
