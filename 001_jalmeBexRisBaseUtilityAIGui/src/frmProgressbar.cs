using System.Drawing;
using System.Windows.Forms;

namespace AITool
{
    /// <summary>
    /// Start-up progress of the workstation: a bar and a line under it giving the percentage.
    /// </summary>
    public class frmProgressbar : Form
    {
        public ProgressBar SYYprogressbar1 = new ProgressBar();
        public Label label2 = new Label();

        public frmProgressbar()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(65, 65, 65);
            SYYprogressbar1.Dock = DockStyle.Top;
            SYYprogressbar1.Maximum = 100;
            label2.Dock = DockStyle.Bottom;
            label2.ForeColor = Color.White;
            label2.TextAlign = ContentAlignment.MiddleCenter;
            label2.Text = "正在加载……";
            Controls.Add(label2);
            Controls.Add(SYYprogressbar1);
        }

        /// <summary>Moves the bar on by p_intStep percent (at most to 100).</summary>
        public void Add(int p_intStep)
        {
            SYYprogressbar1.Value = System.Math.Min(SYYprogressbar1.Maximum, SYYprogressbar1.Value + p_intStep);
            label2.Text = "正在加载…… " + SYYprogressbar1.Value + "%";
            label2.Refresh();
            SYYprogressbar1.Refresh();
        }
    }
}
