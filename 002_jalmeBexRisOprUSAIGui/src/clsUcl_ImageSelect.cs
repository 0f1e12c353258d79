using System.Drawing;
using System.Windows.Forms;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// A report image card in the left and right breast panels: the image, its side (左/右), a
    /// line of lesion information, and under it a bar with the print tick and the delete link.
    /// The tick and the link sit two levels below the card, so their Parent.Parent is the card.
    /// </summary>
    public class clsUcl_ImageSelect : ctlImageSelect
    {
        /// <summary>The card's image record (a clsRISImageInfo).</summary>
        public object CurrentVO;
        public PictureBox m_pboImage;
        public Label m_labelLR = new Label();
        public Label m_labelInfo = new Label();
        public CheckBox m_cboPrint = new CheckBox();
        public LinkLabel m_likDelete;
        private readonly Panel m_pnlBar = new Panel();

        public clsUcl_ImageSelect()
        {
            m_pboImage = pictureBox1;
            m_likDelete = linkLabel1;
            Size = new Size(180, 170);
            ForeColor = Color.White;
            m_labelLR.SetBounds(2, 2, 24, 20);
            m_labelLR.BackColor = Color.Transparent;
            m_labelInfo.Dock = DockStyle.Bottom;
            m_labelInfo.Height = 20;
            m_cboPrint.Text = "打印";
            m_cboPrint.Dock = DockStyle.Left;
            m_cboPrint.Width = 70;
            m_likDelete.Dock = DockStyle.Right;
            m_likDelete.Width = 60;
            m_likDelete.LinkColor = Color.FromArgb(133, 215, 228);
            m_pnlBar.Dock = DockStyle.Bottom;
            m_pnlBar.Height = 24;
            Controls.Remove(m_likDelete);
            m_pnlBar.Controls.Add(m_cboPrint);
            m_pnlBar.Controls.Add(m_likDelete);
            Controls.Add(m_labelInfo);
            Controls.Add(m_pnlBar);
            m_pboImage.Controls.Add(m_labelLR);
        }
    }
}
