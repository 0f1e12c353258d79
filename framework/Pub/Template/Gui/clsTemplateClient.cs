/*
 * Manages report templates for one form. A template box is any text box on the form, at any depth,
 * that has both an AccessibleName and an AccessibleDescription. Templates are stored by form Name
 * and hospital, under the employee and department given to the constructor. Each detail row maps a
 * box's Name to its text. The pick dialog lists the templates that belong to either the employee
 * or the department, and its result drives both use and delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Global.Info;

namespace jalmeBex.Pub.Template.Gui
{
    /// <summary>
    /// Report templates of a form: a template keeps the text of the form's template boxes (text
    /// boxes with an AccessibleName and AccessibleDescription) under a name, for an employee and
    /// department. Use fills the boxes from a chosen template, create saves the boxes' text as
    /// a new one, manage lists and deletes them (tables t_ris_template, t_ris_templatedetail).
    /// </summary>
    public class clsTemplateClient
    {
        /// <summary>
        /// The form is searched for template boxes, and its Name serves as the template's form key.
        /// </summary>
        private readonly Form m_frmOwner;
        private readonly string m_strEmpID;
        private readonly string m_strDeptID;

        public clsTemplateClient(Form p_frmOwner, string p_strEmpID, string p_strDeptID)
        {
            m_frmOwner = p_frmOwner;
            m_strEmpID = p_strEmpID;
            m_strDeptID = p_strDeptID;
        }

        private string m_strHospitalID
        {
            get { return clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR; }
        }

        /// <summary>The form's template boxes.</summary>
        private List<TextBoxBase> m_lstTemplateControls()
        {
            // The walk is depth-first with a stack, so boxes come back in no particular tab or
            // screen order.
            List<TextBoxBase> lst = new List<TextBoxBase>();
            Stack<Control> stk = new Stack<Control>();
            stk.Push(m_frmOwner);
            while (stk.Count > 0)
            {
                Control ctl = stk.Pop();
                TextBoxBase txt = ctl as TextBoxBase;
                // Both AccessibleName and AccessibleDescription must be set; any other box is
                // ignored when saving and when filling.
                if (txt != null && !string.IsNullOrEmpty(txt.AccessibleName) && !string.IsNullOrEmpty(txt.AccessibleDescription)) lst.Add(txt);
                foreach (Control child in ctl.Controls) stk.Push(child);
            }
            return lst;
        }

        /// <summary>
        /// Lets the user pick a template and writes its text into the boxes; p_blnReplace
        /// replaces their text, else the template's text is appended.
        /// </summary>
        public void m_mthUseTemplate(bool p_blnReplace)
        {
            string strTemplateID = m_strPickTemplate("使用模板", false);
            if (strTemplateID == null) return;
            // The picked ID comes back as text and is converted to an integer for the query.
            DataTable dtb = clsDbHelper.Query("select controlid_vchr, content_vchr from t_ris_templatedetail where templateid_int = ?", Convert.ToInt32(strTemplateID));
            List<TextBoxBase> lstCtl = m_lstTemplateControls();
            foreach (DataRow dr in dtb.Rows)
            {
                // Detail rows are matched to boxes by control Name, not by AccessibleName; if
                // several boxes share a Name, the first one found wins. Rows with no matching box
                // are skipped.
                TextBoxBase txt = lstCtl.FirstOrDefault(c => c.Name == dr["controlid_vchr"].ToString());
                if (txt == null) continue;
                // When appending, "abc" in the box plus "def" from the template gives "abcdef",
                // with no separator.
                txt.Text = p_blnReplace ? dr["content_vchr"].ToString() : txt.Text + dr["content_vchr"];
            }
        }

        /// <summary>Saves the boxes' text as a new template under a name the user gives.</summary>
        public void m_mthCreateTemplate()
        {
            string strName = m_strAskName();
            // A cancelled or blank name saves nothing.
            if (string.IsNullOrWhiteSpace(strName)) return;
            // The header row is inserted first, and its generated templateid_int keys every detail
            // row.
            object objID = clsDbHelper.Scalar("insert into t_ris_template (formid_vchr, templatename_vchr, empid_chr, deptid_chr, hospitalid_chr) values (?, ?, ?, ?, ?) returning templateid_int",
                m_frmOwner.Name, strName.Trim(), m_strEmpID, m_strDeptID, m_strHospitalID);
            foreach (TextBoxBase txt in m_lstTemplateControls())
            {
                // Empty boxes are not stored, so using the template later leaves those boxes as
                // they are.
                if (string.IsNullOrEmpty(txt.Text)) continue;
                clsDbHelper.Execute("insert into t_ris_templatedetail (templateid_int, controlid_vchr, content_vchr) values (?, ?, ?)", objID, txt.Name, txt.Text);
            }
            MessageBox.Show(m_frmOwner, "模板【" + strName.Trim() + "】已保存", "模板");
        }

        /// <summary>Lists the templates; the chosen one may be deleted.</summary>
        public void m_mthManageTemplate()
        {
            string strTemplateID = m_strPickTemplate("模板维护", true);
            if (strTemplateID == null) return;
            // The detail rows are deleted before the header row.
            clsDbHelper.Execute("delete from t_ris_templatedetail where templateid_int = ?", Convert.ToInt32(strTemplateID));
            clsDbHelper.Execute("delete from t_ris_template where templateid_int = ?", Convert.ToInt32(strTemplateID));
        }

        private DataTable m_dtbTemplates()
        {
            // A template matches if it belongs to the employee or to the department, and only for
            // this form and hospital.
            return clsDbHelper.Query("select templateid_int, templatename_vchr from t_ris_template where formid_vchr = ? and hospitalid_chr = ? and (empid_chr = ? or deptid_chr = ?) order by templatename_vchr",
                m_frmOwner.Name, m_strHospitalID, m_strEmpID, m_strDeptID);
        }

        /// <summary>The ID of the template the user chose, or null.</summary>
        private string m_strPickTemplate(string p_strTitle, bool p_blnDelete)
        {
            DataTable dtb = m_dtbTemplates();
            using (Form frm = new Form())
            {
                frm.Text = p_strTitle;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ClientSize = new Size(320, 360);
                // The list is bound to the query result, so SelectedValue is the templateid_int of
                // the chosen row.
                ListBox lst = new ListBox { Dock = DockStyle.Fill, DisplayMember = "templatename_vchr", ValueMember = "templateid_int", DataSource = dtb };
                Button btn = new Button { Text = p_blnDelete ? "删除" : "使用", Dock = DockStyle.Bottom, Height = 32, DialogResult = DialogResult.OK };
                // Double-clicking closes the dialog as a choice only in use mode; in delete mode
                // the button must be pressed.
                lst.DoubleClick += (s, e) => { if (!p_blnDelete) frm.DialogResult = DialogResult.OK; };
                frm.Controls.Add(lst);
                frm.Controls.Add(btn);
                // Closing the dialog, or confirming with nothing selected, gives null.
                if (frm.ShowDialog(m_frmOwner) != DialogResult.OK || lst.SelectedValue == null) return null;
                // Deleting needs a second confirmation; cancelling it also gives null.
                if (p_blnDelete && MessageBox.Show(frm, "确定删除模板【" + lst.Text + "】？", p_strTitle, MessageBoxButtons.OKCancel) != DialogResult.OK) return null;
                return lst.SelectedValue.ToString();
            }
        }

        private string m_strAskName()
        {
            using (Form frm = new Form())
            {
                frm.Text = "新建模板";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.ClientSize = new Size(320, 80);
                Label lbl = new Label { Text = "模板名称：", AutoSize = true, Location = new Point(10, 14) };
                TextBox txt = new TextBox { Location = new Point(90, 10), Width = 210 };
                Button btn = new Button { Text = "保存", Location = new Point(225, 42), DialogResult = DialogResult.OK };
                frm.Controls.AddRange(new Control[] { lbl, txt, btn });
                frm.AcceptButton = btn;
                // The name is returned untrimmed; callers test for blank text and trim it
                // themselves.
                return frm.ShowDialog(m_frmOwner) == DialogResult.OK ? txt.Text : null;
            }
        }
    }
}
