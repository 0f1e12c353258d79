/*
 * Pages through a list of image files in a zoomed picture box and lets the user drag a rectangle
 * over the picture. The rectangle is kept in image pixels, so it stays valid whatever the box
 * size. Mouse handlers turn box points into image points through m_ptToImage, and Paint turns the
 * rectangle back through m_rectToBox to draw it with its size text. Saving draws the same
 * rectangle and text into a copy of the bitmap, overwrites the current file, gives the rectangle
 * to the nearest stored lesion of the matching original file, and reloads the image.
 * SetIQuadrantmagePath or SetImagePath must be called before anything shows; SetPixelToMilliMeter
 * only changes how sizes are labelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Shows report images one at a time (previous/next through a list) and lets the user
    /// measure a lesion again: a rectangle dragged over the image shows its width and height in
    /// millimetres, and 保存 draws it with its size into the image file and gives it, as its
    /// region, to the stored lesion it was drawn over.
    /// </summary>
    public class frmImageManager : Form
    {
        private readonly PictureBox m_pboImage = new PictureBox();
        private readonly Label m_lblInfo = new Label();
        private readonly Button m_btnPrior = new Button();
        private readonly Button m_btnNext = new Button();
        private readonly Button m_btnSave = new Button();
        private List<string> m_lstPath = new List<string>();
        /// <summary>
        /// Position in m_lstPath of the shown file; only m_mthShow changes it, and only after
        /// checking that the index is in range and the file exists.
        /// </summary>
        private int m_intIndex = 0;
        /// <summary>
        /// Zero or less makes the size text use pixels instead of millimetres.
        /// </summary>
        private float m_fltPixelPerMM = 0F;
        /// <summary>
        /// Drag start in image pixels, fixed by MouseDown while the rectangle follows the mouse.
        /// </summary>
        private Point m_ptStart;
        /// <summary>
        /// Rectangle in image-pixel coordinates; Empty means nothing to draw or save, and both
        /// MouseDown and m_mthShow reset it.
        /// </summary>
        private Rectangle m_rectLesion = Rectangle.Empty;
        private bool m_blnDragging = false;

        public frmImageManager()
        {
            Text = "图像管理";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(900, 700);
            m_pboImage.Dock = DockStyle.Fill;
            m_pboImage.SizeMode = PictureBoxSizeMode.Zoom;
            m_pboImage.BackColor = Color.Black;
            m_pboImage.MouseDown += m_pboImage_MouseDown;
            m_pboImage.MouseMove += m_pboImage_MouseMove;
            // Ending the drag keeps the rectangle that the last MouseMove left.
            m_pboImage.MouseUp += (s, e) => m_blnDragging = false;
            m_pboImage.Paint += m_pboImage_Paint;
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            m_btnPrior.Text = "上一张";
            m_btnNext.Text = "下一张";
            m_btnSave.Text = "保存";
            // m_mthShow ignores an index outside the list, so these clicks cannot move past either
            // end.
            m_btnPrior.Click += (s, e) => m_mthShow(m_intIndex - 1);
            m_btnNext.Click += (s, e) => m_mthShow(m_intIndex + 1);
            m_btnSave.Click += m_btnSave_Click;
            m_lblInfo.AutoSize = true;
            m_lblInfo.Margin = new Padding(12, 8, 0, 0);
            pnl.Controls.AddRange(new Control[] { m_btnPrior, m_btnNext, m_btnSave, m_lblInfo });
            // The fill-docked picture box is added before the bottom panel, so docking places the
            // panel first and the picture box takes only the space left above it.
            Controls.Add(m_pboImage);
            Controls.Add(pnl);
        }

        public void SetImagePath(string p_strPath)
        {
            // One path becomes a one-item list, so both paging buttons end up disabled.
            SetIQuadrantmagePath(new List<string> { p_strPath }, 0);
        }

        /// <summary>The images to page through and the one shown first.</summary>
        public void SetIQuadrantmagePath(List<string> p_lstPath, int p_intIndex)
        {
            // A null list becomes empty; m_mthShow then finds no valid index and the picture shown
            // stays as it was.
            m_lstPath = p_lstPath ?? new List<string>();
            m_mthShow(p_intIndex);
        }

        /// <summary>Image pixels per millimetre; 0 leaves sizes in pixels.</summary>
        public void SetPixelToMilliMeter(float p_fltPixelPerMM)
        {
            m_fltPixelPerMM = p_fltPixelPerMM;
        }

        private void m_mthShow(int p_intIndex)
        {
            // An index out of range or a missing file leaves the picture, the index and the
            // rectangle unchanged.
            if (p_intIndex < 0 || p_intIndex >= m_lstPath.Count || !File.Exists(m_lstPath[p_intIndex])) return;
            m_intIndex = p_intIndex;
            Image imgOld = m_pboImage.Image;
            // The file is read whole into memory and copied into a new Bitmap, because an image
            // made from a stream needs that stream for its lifetime. The copy needs neither the
            // stream nor the file, so saving can later overwrite the same path.
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(m_lstPath[p_intIndex])))
            using (Image img = Image.FromStream(ms))
            {
                m_pboImage.Image = new Bitmap(img);
            }
            // The old image is disposed only after the box holds the new one, so the box never
            // paints a disposed image.
            if (imgOld != null) imgOld.Dispose();
            m_rectLesion = Rectangle.Empty;
            m_btnPrior.Enabled = m_intIndex > 0;
            m_btnNext.Enabled = m_intIndex < m_lstPath.Count - 1;
            // With the third of five files this reads like "3/5  name.jpg".
            m_lblInfo.Text = string.Format("{0}/{1}  {2}", m_intIndex + 1, m_lstPath.Count, Path.GetFileName(m_lstPath[m_intIndex]));
        }

        /// <summary>The image point under a point of the picture box (zoomed, centred).</summary>
        private Point m_ptToImage(Point p_pt)
        {
            Image img = m_pboImage.Image;
            if (img == null) return p_pt;
            // Zoom keeps the aspect ratio, so the smaller ratio is the scale and the image is
            // centred. Example: box 900x664, image 1200x800: scale is min(0.75, 0.83) = 0.75, the
            // picture is 900x600 with top 32, and box point (450, 332) maps to (600, 400). Points
            // in the black bars map outside the image's width or height.
            float fltScale = Math.Min((float)m_pboImage.Width / img.Width, (float)m_pboImage.Height / img.Height);
            float fltLeft = (m_pboImage.Width - img.Width * fltScale) / 2, fltTop = (m_pboImage.Height - img.Height * fltScale) / 2;
            return new Point((int)((p_pt.X - fltLeft) / fltScale), (int)((p_pt.Y - fltTop) / fltScale));
        }

        /// <summary>
        /// Inverse of m_ptToImage for a rectangle; it needs an image, which Paint checks before
        /// calling. With the numbers above, image rectangle (600, 400, 100, 50) becomes (450, 332,
        /// 75, 37).
        /// </summary>
        private Rectangle m_rectToBox(Rectangle p_rect)
        {
            Image img = m_pboImage.Image;
            float fltScale = Math.Min((float)m_pboImage.Width / img.Width, (float)m_pboImage.Height / img.Height);
            float fltLeft = (m_pboImage.Width - img.Width * fltScale) / 2, fltTop = (m_pboImage.Height - img.Height * fltScale) / 2;
            return new Rectangle((int)(fltLeft + p_rect.X * fltScale), (int)(fltTop + p_rect.Y * fltScale), (int)(p_rect.Width * fltScale), (int)(p_rect.Height * fltScale));
        }

        /// <summary>"宽 x 高" of the lesion rectangle, in mm when the scale is known.</summary>
        private string m_strSizeText()
        {
            // At 10 pixels per mm a 75x40 rectangle reads "7.5mm x 4.0mm"; with no scale it reads
            // "75px x 40px".
            if (m_fltPixelPerMM > 0)
            {
                return string.Format("{0:0.0}mm x {1:0.0}mm", m_rectLesion.Width / m_fltPixelPerMM, m_rectLesion.Height / m_fltPixelPerMM);
            }
            return string.Format("{0}px x {1}px", m_rectLesion.Width, m_rectLesion.Height);
        }

        private void m_pboImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_pboImage.Image == null || e.Button != MouseButtons.Left) return;
            m_blnDragging = true;
            m_ptStart = m_ptToImage(e.Location);
            m_rectLesion = Rectangle.Empty;
        }

        private void m_pboImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_blnDragging) return;
            Point pt = m_ptToImage(e.Location);
            // Min and max order the corners, so dragging up or left still gives a non-negative
            // width and height.
            m_rectLesion = Rectangle.FromLTRB(Math.Min(pt.X, m_ptStart.X), Math.Min(pt.Y, m_ptStart.Y), Math.Max(pt.X, m_ptStart.X), Math.Max(pt.Y, m_ptStart.Y));
            m_pboImage.Invalidate();
        }

        private void m_pboImage_Paint(object sender, PaintEventArgs e)
        {
            if (m_pboImage.Image == null || m_rectLesion.IsEmpty) return;
            Rectangle rect = m_rectToBox(m_rectLesion);
            e.Graphics.DrawRectangle(Pens.Yellow, rect);
            e.Graphics.DrawString(m_strSizeText(), Font, Brushes.Yellow, rect.Left, rect.Bottom + 2);
        }

        private void m_btnSave_Click(object sender, EventArgs e)
        {
            if (m_pboImage.Image == null || m_rectLesion.IsEmpty) return;
            string strPath = m_lstPath[m_intIndex];
            // Drawing happens on a copy in image pixels, so m_rectLesion is used without
            // conversion.
            using (Bitmap bmp = new Bitmap(m_pboImage.Image))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (Font fnt = new Font(Font.FontFamily, Math.Max(9F, bmp.Height / 50F)))
                {
                    g.DrawRectangle(Pens.Yellow, m_rectLesion);
                    g.DrawString(m_strSizeText(), fnt, Brushes.Yellow, m_rectLesion.Left, m_rectLesion.Bottom + 2);
                }
                // .png and .bmp keep their own format; every other extension is written as JPEG
                // data.
                string strExt = Path.GetExtension(strPath).ToLowerInvariant();
                bmp.Save(strPath, strExt == ".png" ? ImageFormat.Png : strExt == ".bmp" ? ImageFormat.Bmp : ImageFormat.Jpeg);
            }
            m_mthSaveLesion(strPath);
            // Reloading shows the burnt-in drawing and clears the rectangle.
            m_mthShow(m_intIndex);
            MessageBox.Show(this, "已保存", Text);
        }

        /// <summary>
        /// The lesions of a marked copy (.2.) are stored against its original (.1.): the stored
        /// lesion nearest the dragged box takes the box as its region, through the lesion update
        /// (with its history row), so the next drawing of the copy shows it.
        /// </summary>
        private void m_mthSaveLesion(string p_strPath)
        {
            // "a.2.jpg" maps to "a.1.jpg"; a path without ".2." maps to itself, and the method
            // then returns.
            string strOriginal = p_strPath.Replace(".2.", ".1.");
            string strReportID = clsImageFileManager.m_mthGetReportID();
            int intCount;
            string strValid, strLesions;
            // Any result other than 1 from the lookup leaves the stored lesions untouched.
            if (strOriginal == p_strPath || clsImageFileManager.m_lngGetLesionsInfoFromDB(strReportID, strOriginal, out intCount, out strValid, out strLesions) != 1) return;
            // Entries are split on ';' and each entry on spaces. Only five-field entries are used:
            // a first field kept as it is, then x, y, width and height.
            string[] arrLesions = strLesions.Split(';');
            int intNearest = -1;
            double dblNearest = double.MaxValue;
            for (int i = 0; i < arrLesions.Length; i++)
            {
                string[] arr = arrLesions[i].Split(' ');
                if (arr.Length != 5) continue;
                // Squared distance between the centres of a stored lesion and the box. Example: "k
                // 100 100 40 20" has centre (120, 110), and box (110, 100, 30, 30) has centre
                // (125, 115), so dx = -5, dy = -5 and the distance is 50.
                double dblX = int.Parse(arr[1]) + int.Parse(arr[3]) / 2.0 - m_rectLesion.X - m_rectLesion.Width / 2.0;
                double dblY = int.Parse(arr[2]) + int.Parse(arr[4]) / 2.0 - m_rectLesion.Y - m_rectLesion.Height / 2.0;
                double dblDistance = dblX * dblX + dblY * dblY;
                // Strict less-than keeps the first of equally near entries.
                if (dblDistance < dblNearest)
                {
                    dblNearest = dblDistance;
                    intNearest = i;
                }
            }
            if (intNearest < 0) return;
            // Only the nearest entry changes: its first field stays and its geometry becomes the
            // box. All other entries, malformed ones too, are joined back unchanged.
            arrLesions[intNearest] = string.Format("{0} {1} {2} {3} {4}", arrLesions[intNearest].Split(' ')[0], m_rectLesion.X, m_rectLesion.Y, m_rectLesion.Width, m_rectLesion.Height);
            // The update is written against the original path under the current report ID.
            clsImageFileManager.m_lngUpateLesionInfo(string.Join(";", arrLesions), strOriginal, strReportID);
        }
    }
}
