// Stand-in for the EMR editor's frmOpenForm (namespace Emr.EditorModule), a separate product
// that can't be had here: it opens a window naming the patient and hospital the editor was
// asked for, and says that the medical record editor is not installed.
using System.Drawing;
using System.Windows.Forms;

namespace Emr.EditorModule
{
    public class frmOpenForm : Form
    {
        public frmOpenForm(string p_strPatientID, string p_strHospitalID, string p_strRecordID, object p_objArg)
        {
            Text = "病历编辑";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 160);
            Label lbl = new Label();
            lbl.SetBounds(20, 20, 380, 80);
            lbl.Text = "病历编辑器未安装。\r\n患者：" + p_strPatientID + "    医院：" + p_strHospitalID + "\r\n记录：" + p_strRecordID;
            Button btn = new Button();
            btn.Text = "关闭";
            btn.SetBounds(160, 112, 100, 30);
            btn.DialogResult = DialogResult.Cancel;
            Controls.Add(lbl);
            Controls.Add(btn);
            CancelButton = btn;
        }
    }
}
