using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// The cardiac measurement sheet of the report: M-mode and B-mode sizes, Doppler speeds,
    /// cardiac function, the mitral valve's form, and whether the table is printed with the
    /// report. The workstation keeps one, hides it when closed and reads the values when it
    /// prints.
    /// </summary>
    public class frmBultraSoundSetting_AI : Form
    {
        public NumericUpDown AO, RV, RVOT, LA, LVIDd, LVIDs, IVS, IVSd, LVPW, LVPWd, EPSS;
        public NumericUpDown LV, LA1, RV1, RA, PA;
        public NumericUpDown AO1, fl1, PA1, fl2, MVe, MVa, fl3, TVe, TVa, fl4;
        public NumericUpDown EDV, ESV, SV, EF, LVMW;
        public ComboBox MV = new ComboBox();
        public ComboBox qhyfx = new ComboBox();
        public CheckBox m_chkprint = new CheckBox();

        public frmBultraSoundSetting_AI()
        {
            Text = "心脏测量";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(760, 420);
            int x = 10;
            m_mthColumn("M型(mm)", x, out AO, "AO", out RV, "RV", out RVOT, "RVOT", out LA, "LA", out LVIDd, "LVIDd", out LVIDs, "LVIDs", out IVS, "IVS搏辐", out IVSd, "IVSd", out LVPW, "LVPW搏辐", out LVPWd, "LVPWd", out EPSS, "EPSS");
            NumericUpDown n6, n7, n8, n9, n10, n11;
            m_mthColumn("B型(mm)", x += 185, out LV, "LV", out LA1, "LA", out RV1, "RV", out RA, "RA", out PA, "PA", out n6, null, out n7, null, out n8, null, out n9, null, out n10, null, out n11, null);
            m_mthColumn("多普勒(cm/s)", x += 185, out AO1, "AO", out fl1, "返流", out PA1, "PA", out fl2, "返流", out MVe, "MVe", out MVa, "MVa", out fl3, "返流", out TVe, "TVe", out TVa, "TVa", out fl4, "返流", out n11, null);
            m_mthColumn("心功能", x += 185, out EDV, "EDV(ml)", out ESV, "ESV(ml)", out SV, "SV(ml)", out EF, "EF(%)", out LVMW, "LVMW(g)", out n6, null, out n7, null, out n8, null, out n9, null, out n10, null, out n11, null);
            m_mthLabel("MV形态", 10, 340);
            MV.SetBounds(90, 336, 140, 24);
            MV.Items.AddRange(new object[] { "正常", "增厚", "钙化", "脱垂", "狭窄" });
            m_mthLabel("前后叶方向", 250, 340);
            qhyfx.SetBounds(340, 336, 140, 24);
            qhyfx.Items.AddRange(new object[] { "逆向", "同向" });
            m_chkprint.Text = "打印测量表";
            m_chkprint.SetBounds(500, 338, 120, 24);
            Button btnClose = new Button { Text = "确定" };
            btnClose.SetBounds(640, 376, 100, 30);
            btnClose.Click += (s, e) => Hide();
            Controls.AddRange(new Control[] { MV, qhyfx, m_chkprint, btnClose });
        }

        /// <summary>The workstation that owns the sheet.</summary>
        public void m_mthSetParentForm(Form p_frmParent)
        {
            Owner = p_frmParent;
        }

        /// <summary>Closing only hides the sheet, so its values stay for the next print.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void m_mthLabel(string p_strText, int x, int y)
        {
            Controls.Add(new Label { Text = p_strText, AutoSize = true, Location = new Point(x, y) });
        }

        private void m_mthColumn(string p_strTitle, int x, out NumericUpDown n1, string s1, out NumericUpDown n2, string s2, out NumericUpDown n3, string s3,
            out NumericUpDown n4, string s4, out NumericUpDown n5, string s5, out NumericUpDown n6, string s6, out NumericUpDown n7, string s7,
            out NumericUpDown n8, string s8, out NumericUpDown n9, string s9, out NumericUpDown n10, string s10, out NumericUpDown n11, string s11)
        {
            Controls.Add(new Label { Text = p_strTitle, AutoSize = true, Location = new Point(x, 10), Font = new Font(Font, FontStyle.Bold) });
            string[] strNames = { s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11 };
            NumericUpDown[] nums = new NumericUpDown[11];
            for (int i = 0; i < 11; i++)
            {
                if (strNames[i] == null) continue;
                m_mthLabel(strNames[i], x, 40 + i * 27);
                nums[i] = new NumericUpDown { DecimalPlaces = 1, Maximum = 1000, Location = new Point(x + 80, 36 + i * 27), Width = 80 };
                Controls.Add(nums[i]);
            }
            n1 = nums[0]; n2 = nums[1]; n3 = nums[2]; n4 = nums[3]; n5 = nums[4]; n6 = nums[5];
            n7 = nums[6]; n8 = nums[7]; n9 = nums[8]; n10 = nums[9]; n11 = nums[10];
        }
    }
}
