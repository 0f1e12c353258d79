// Stand-in for the video tool (jalmeBex.Ris.VideoTool), which records the ultrasound device's
// video and plays report videos. Recording takes the capture card's frames (the card's stand-in
// delivers the frame folder's frames, RIS_FRAME_FOLDER) at the given size and rate into the named
// file, a Motion-JPEG AVI, until its window is closed (停止录制); playing shows such a file's frames.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.VideoTool
{
    public class RisVideoTool : Form
    {
        private readonly PictureBox m_pboFrame = new PictureBox();
        private readonly Button m_btnClose = new Button();
        private readonly Timer m_timFrame = new Timer();
        /// <summary>The JPEG frames of the file played.</summary>
        private readonly List<byte[]> m_lstFrames = new List<byte[]>();
        private int m_intFrame;
        private ulong m_lngCard;
        private CImage m_objImage;
        private FileStream m_objFile;
        private BinaryWriter m_objWriter;
        /// <summary>The sizes of the JPEG frames recorded so far.</summary>
        private readonly List<int> m_lstSizes = new List<int>();
        private int m_intWidth, m_intHeight, m_intFps;

        private RisVideoTool(string p_strPath, string p_strMode)
        {
            Text = p_strMode == "record" ? "录制视频" : "播放视频";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 520);
            m_pboFrame.Dock = DockStyle.Fill;
            m_pboFrame.BackColor = Color.Black;
            m_pboFrame.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(m_pboFrame);
            m_btnClose.Text = p_strMode == "record" ? "停止录制" : "关闭";
            m_btnClose.Dock = DockStyle.Bottom;
            m_btnClose.Height = 40;
            m_btnClose.Click += (s, e) => Close();
            Controls.Add(m_btnClose);
            FormClosed += (s, e) => m_mthStop();
        }

        public static RisVideoTool CreateInstance(string p_strPath, string p_strMode)
        {
            return new RisVideoTool(p_strPath, p_strMode);
        }

        /// <summary>
        /// Opens the capture card and the file; each tick of 1/fps s appends the card's frame until
        /// the window closes. p_intDownRate is not used: every frame is kept.
        /// </summary>
        public bool RecordVideo(string p_strPath, int p_intWidth, int p_intHeight, int p_intDownRate, int p_intFps)
        {
            if (CaptureCardSDK64.InitCaptureCard(0, p_intWidth, p_intHeight, ref m_lngCard, ref m_objImage) != ErrorCode.SYY_NO_ERROR) return false;
            m_intWidth = p_intWidth; m_intHeight = p_intHeight; m_intFps = Math.Max(1, p_intFps);
            m_objFile = File.Create(p_strPath);
            m_objWriter = new BinaryWriter(m_objFile);
            m_mthWriteHeader();
            m_timFrame.Interval = 1000 / m_intFps;
            m_timFrame.Tick += (s, e) =>
            {
                if (CaptureCardSDK64.CaptureFrameFromCard(m_lngCard, ref m_objImage) != ErrorCode.SYY_NO_ERROR) return;
                Bitmap bmpFrame = clsAnalysisCommon.CreateBitmap(m_objImage);
                MemoryStream objJpeg = new MemoryStream();
                bmpFrame.Save(objJpeg, ImageFormat.Jpeg);
                m_lstSizes.Add((int)objJpeg.Length);
                m_mthFourCC("00dc"); m_objWriter.Write((int)objJpeg.Length); objJpeg.WriteTo(m_objFile);
                if ((objJpeg.Length & 1) == 1) m_objWriter.Write((byte)0);
                m_mthShowFrame(bmpFrame);
            };
            m_timFrame.Start();
            return true;
        }

        /// <summary>Reads the file's frames and shows them one after another at the file's rate.</summary>
        public bool PlayVideo(string p_strPath)
        {
            if (!File.Exists(p_strPath)) return false;
            using (BinaryReader objReader = new BinaryReader(File.OpenRead(p_strPath)))
            {
                objReader.BaseStream.Position = 12;
                while (objReader.BaseStream.Length - objReader.BaseStream.Position >= 8)
                {
                    string strId = Encoding.ASCII.GetString(objReader.ReadBytes(4));
                    int intSize = objReader.ReadInt32();
                    long lngNext = objReader.BaseStream.Position + intSize + (intSize & 1);
                    if (strId == "LIST") { objReader.ReadBytes(4); continue; }
                    if (strId == "avih") m_intFps = Math.Max(1, 1000000 / Math.Max(1, objReader.ReadInt32()));
                    if (strId.EndsWith("dc")) m_lstFrames.Add(objReader.ReadBytes(intSize));
                    objReader.BaseStream.Position = lngNext;
                }
            }
            if (m_lstFrames.Count == 0) return false;
            m_timFrame.Interval = 1000 / m_intFps;
            m_timFrame.Tick += (s, e) => m_mthShowFrame(Image.FromStream(new MemoryStream(m_lstFrames[m_intFrame++ % m_lstFrames.Count])));
            m_timFrame.Start();
            return true;
        }

        /// <summary>Shows a 32-bit copy of the frame: libgdiplus draws no 24-bit bitmap on screen.</summary>
        private void m_mthShowFrame(Image p_imgFrame)
        {
            Image imgOld = m_pboFrame.Image;
            m_pboFrame.Image = new Bitmap(p_imgFrame);
            p_imgFrame.Dispose();
            if (imgOld != null) imgOld.Dispose();
        }

        /// <summary>Ends a recording: the frames' index after them, then the header with the counts.</summary>
        private void m_mthStop()
        {
            m_timFrame.Stop();
            if (m_objFile == null) return;
            CaptureCardSDK64.ReleaseCaptureCard(ref m_lngCard);
            m_mthFourCC("idx1"); m_objWriter.Write(16 * m_lstSizes.Count);
            int intOffset = 4;
            foreach (int intSize in m_lstSizes)
            {
                m_mthFourCC("00dc"); m_mthInts(0x10, intOffset, intSize);
                intOffset += 8 + intSize + (intSize & 1);
            }
            m_mthWriteHeader();
            m_objFile.Close();
            m_objFile = null;
        }

        /// <summary>
        /// The AVI's header up to the frames (RIFF AVI, one MJPG stream, the movi list), for the
        /// frames so far; the file's end stays where it was.
        /// </summary>
        private void m_mthWriteHeader()
        {
            int intFrames = m_lstSizes.Count;
            int intMovi = 4 + m_lstSizes.Sum(i => 8 + i + (i & 1));
            long lngEnd = Math.Max(m_objFile.Length, 224);
            m_objFile.Position = 0;
            m_mthFourCC("RIFF"); m_objWriter.Write((int)(lngEnd - 8)); m_mthFourCC("AVI ");
            m_mthFourCC("LIST"); m_objWriter.Write(192); m_mthFourCC("hdrl");
            m_mthFourCC("avih"); m_objWriter.Write(56);
            m_mthInts(1000000 / m_intFps, 0, 0, 0x10, intFrames, 0, 1, 0, m_intWidth, m_intHeight, 0, 0, 0, 0);
            m_mthFourCC("LIST"); m_objWriter.Write(116); m_mthFourCC("strl");
            m_mthFourCC("strh"); m_objWriter.Write(56); m_mthFourCC("vids"); m_mthFourCC("MJPG");
            m_mthInts(0, 0, 0, 1, m_intFps, 0, intFrames, 0, -1, 0, 0, m_intHeight << 16 | m_intWidth);
            m_mthFourCC("strf"); m_objWriter.Write(40);
            m_mthInts(40, m_intWidth, m_intHeight, 24 << 16 | 1); m_mthFourCC("MJPG");
            m_mthInts(m_intWidth * m_intHeight * 3, 0, 0, 0, 0);
            m_mthFourCC("LIST"); m_objWriter.Write(intMovi); m_mthFourCC("movi");
            m_objWriter.Flush();
            m_objFile.Position = lngEnd;
        }

        private void m_mthFourCC(string p_strId)
        {
            m_objWriter.Write(Encoding.ASCII.GetBytes(p_strId));
        }

        private void m_mthInts(params int[] p_intValues)
        {
            foreach (int intValue in p_intValues) m_objWriter.Write(intValue);
        }
    }
}
