using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Global.Info;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// The signed-in doctor's common values (phrases kept in t_ris_commonvalue): a double click
    /// or 插入 writes the chosen one at the caret of the text box of the workstation that last
    /// had the focus; 添加 keeps the text typed below, 删除 drops the chosen one.
    /// </summary>
    public class frmCommonTemplate_AI : Form
    {
        private readonly ListBox m_lstValue = new ListBox();
        private readonly TextBox m_txtNew = new TextBox();
        private Form m_frmParent;
        private TextBoxBase m_txtTarget;

        public frmCommonTemplate_AI()
        {
            Text = "常用值模板";
            ClientSize = new Size(360, 420);
            ShowInTaskbar = false;
            TopMost = true;
            m_lstValue.Dock = DockStyle.Fill;
            m_lstValue.DisplayMember = "content_vchr";
            m_lstValue.ValueMember = "valueid_int";
            m_lstValue.DoubleClick += (s, e) => m_mthInsert();
            Panel pnl = new Panel { Dock = DockStyle.Bottom, Height = 70 };
            m_txtNew.SetBounds(6, 6, 348, 24);
            Button btnInsert = new Button { Text = "插入", Location = new Point(6, 36) };
            Button btnAdd = new Button { Text = "添加", Location = new Point(96, 36) };
            Button btnDelete = new Button { Text = "删除", Location = new Point(186, 36) };
            btnInsert.Click += (s, e) => m_mthInsert();
            btnAdd.Click += (s, e) => m_mthAdd();
            btnDelete.Click += (s, e) => m_mthDelete();
            pnl.Controls.AddRange(new Control[] { m_txtNew, btnInsert, btnAdd, btnDelete });
            Controls.Add(m_lstValue);
            Controls.Add(pnl);
            Load += (s, e) => m_mthLoad();
        }

        /// <summary>The workstation whose text boxes receive the values.</summary>
        public void m_mthSetParentForm(Form p_frmParent)
        {
            m_frmParent = p_frmParent;
            m_mthWatch(p_frmParent);
        }

        /// <summary>Remembers the text box of the parent that has or last took the focus.</summary>
        private void m_mthWatch(Control p_ctl)
        {
            TextBoxBase txt = p_ctl as TextBoxBase;
            if (txt != null) txt.Enter += (s, e) => m_txtTarget = txt;
            if (txt != null && txt.Focused) m_txtTarget = txt;
            foreach (Control ctl in p_ctl.Controls) m_mthWatch(ctl);
        }

        private string m_strEmpID
        {
            get { return clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPID_CHR; }
        }

        private void m_mthLoad()
        {
            m_lstValue.DataSource = clsDbHelper.Query("select valueid_int, content_vchr from t_ris_commonvalue where empid_chr = ? and hospitalid_chr = ? order by valueid_int",
                m_strEmpID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
        }

        private void m_mthInsert()
        {
            if (m_lstValue.SelectedIndex < 0) return;
            if (m_txtTarget == null || m_txtTarget.IsDisposed || m_txtTarget.ReadOnly)
            {
                MessageBox.Show(this, "请先点击要填写的文本框", Text);
                return;
            }
            m_txtTarget.SelectedText = m_lstValue.Text;
        }

        private void m_mthAdd()
        {
            if (string.IsNullOrWhiteSpace(m_txtNew.Text)) return;
            clsDbHelper.Execute("insert into t_ris_commonvalue (empid_chr, content_vchr, hospitalid_chr) values (?, ?, ?)",
                m_strEmpID, m_txtNew.Text.Trim(), clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            m_txtNew.Clear();
            m_mthLoad();
        }

        private void m_mthDelete()
        {
            if (m_lstValue.SelectedValue == null) return;
            clsDbHelper.Execute("delete from t_ris_commonvalue where valueid_int = ?", Convert.ToInt32(m_lstValue.SelectedValue));
            m_mthLoad();
        }
    }
}
