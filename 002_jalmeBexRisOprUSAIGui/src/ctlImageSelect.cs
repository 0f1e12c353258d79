using System.Windows.Forms;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// One picture of the report's picture list: the picture (its Tag the image record) and a
    /// link under it (its Tag the image's file).
    /// </summary>
    public class ctlImageSelect : UserControl
    {
        public PictureBox pictureBox1 = new PictureBox();
        public LinkLabel linkLabel1 = new LinkLabel();

        public ctlImageSelect()
        {
            Size = new System.Drawing.Size(160, 150);
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            linkLabel1.Dock = DockStyle.Bottom;
            linkLabel1.Height = 22;
            linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(pictureBox1);
            Controls.Add(linkLabel1);
        }
    }
}
