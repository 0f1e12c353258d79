/*
 * Loads the report title and the pathology ID running number from the "Pathology" section through
 * clsPublic when the dialog is built, and writes both back on 保存. The dialog closes with OK only
 * when both writes report success; otherwise it shows a message and stays open. Cancel closes it
 * without writing anything.
 */
using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// The workstation's local settings in XmlConfig\SpecialSetting.xml (through clsPublic):
    /// the title printed on the ultrasound report and the running number of the pathology ID,
    /// which can be set back here.
    /// </summary>
    public class frmReSet : Form
    {
        private readonly TextBox m_txtTitle = new TextBox();
        private readonly NumericUpDown m_numPathologyID = new NumericUpDown();
        private readonly clsPublic m_objPublic = new clsPublic();

        public frmReSet()
        {
            Text = "设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 130);
            Controls.Add(new Label { Text = "报告标题", AutoSize = true, Location = new Point(14, 18) });
            m_txtTitle.SetBounds(110, 14, 290, 24);
            Controls.Add(new Label { Text = "病理号序号", AutoSize = true, Location = new Point(14, 52) });
            m_numPathologyID.SetBounds(110, 48, 120, 24);
            // The control's default maximum of 100 would reject larger stored counters.
            m_numPathologyID.Maximum = 99999999;
            Button btnSave = new Button { Text = "保存", Location = new Point(210, 88), Size = new Size(90, 30) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(310, 88), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            btnSave.Click += (s, e) => m_mthSave();
            Controls.AddRange(new Control[] { m_txtTitle, m_numPathologyID, btnSave, btnCancel });
            CancelButton = btnCancel;
            m_txtTitle.Text = m_objPublic.m_strReadXML("Pathology", "BUltraSoundHtmlPrintTitle", "AnyOne");
            decimal decNumber;
            // Only a number between 0 and the maximum is shown; an unreadable or out-of-range
            // value leaves the box at 0.
            if (decimal.TryParse(m_objPublic.m_strReadXML("Pathology", "PathologyIDNumericPart", "AnyOne"), out decNumber) && decNumber >= 0 && decNumber <= m_numPathologyID.Maximum) m_numPathologyID.Value = decNumber;
        }

        private void m_mthSave()
        {
            // Both writes run before either result is checked, so the title can be stored even
            // when the number is not.
            bool blnTitle = m_objPublic.m_blnWriteXML("Pathology", "BUltraSoundHtmlPrintTitle", "AnyOne", m_txtTitle.Text.Trim());
            // The value is written as a whole number, with no decimal part.
            bool blnNumber = m_objPublic.m_blnWriteXML("Pathology", "PathologyIDNumericPart", "AnyOne", ((int)m_numPathologyID.Value).ToString());
            if (blnTitle && blnNumber)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(this, "保存失败：XmlConfig\\SpecialSetting.xml 中没有这些设置项", Text);
        }
    }
}
