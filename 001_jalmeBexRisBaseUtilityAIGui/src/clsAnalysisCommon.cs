/*
 * Turns AI breast-analysis results into things the GUI can show or store: annotated copies of a
 * source bitmap, an image UID string encoding lesion types and similarity, a clsRISImageInfo
 * record, and a Bitmap built from a raw pixel buffer. Each drawing method allocates a new bitmap
 * the size of the source and paints into it with a Graphics object that the using block disposes.
 * It then returns the new bitmap; the source bitmap is only read. Apart from the AnalysisDataType
 * property, all members are static and share no state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using jalmeBex; 

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public class clsAnalysisCommon
    {
        public clsAnalysisCommon()
        { }

        /// <summary>
        /// The numeric values 0 to 2 are set explicitly, so stored or compared values stay fixed
        /// even if the members are reordered.
        /// </summary>
        public enum AnalysisEnum
        {
            /// <summary>
            /// 实时数据分析
            /// </summary>
            Analysis_realtime_data = 0,

            /// <summary>
            /// 视频检查分析
            /// </summary>
            Analysis_video_data = 1,

            /// <summary>
            /// 图像左右乳数据分析
            /// </summary>
            Analysis_images_data = 2
        }

        /// <summary>
        /// This is the only instance state in the class; none of the static drawing or UID helpers
        /// read it.
        /// </summary>
        public AnalysisEnum AnalysisDataType { get; set; }

        /// <summary>
        /// 将数据转换成图像
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static Bitmap DrawResult2Image(Bitmap objImage, ValueObject.BUAnalysisResult result)
        {
            // The breast crop rectangle from the analysis result. It sets which part of the source
            // is copied and where the yellow frame is drawn.
            Rectangle recBreast = new Rectangle(result.rCropRect.x, result.rCropRect.y,
                result.rCropRect.w, result.rCropRect.h);

            //生成的图像，后续放到
            Bitmap retImageData = new Bitmap(objImage.Width, objImage.Height);

            using (Graphics graphicsScreenCapture =
                Graphics.FromImage(retImageData))
            {
                // 高质量画图格式
                graphicsScreenCapture.InterpolationMode =
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                graphicsScreenCapture.SmoothingMode =
                    System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // The source and destination rectangles are the same, so the crop region is copied
                // 1:1 to the same position with no scaling. Pixels outside it keep the new
                // bitmap's initial blank value.
                graphicsScreenCapture.DrawImage(objImage, recBreast, recBreast, GraphicsUnit.Pixel);

                //画检测框
                graphicsScreenCapture.DrawRectangle(new Pen(Color.Yellow, 2), recBreast);

                // Loops over nLessionsCount entries, so LessionRects must hold at least that many
                // rectangles or the indexing throws.
                for (int i = 0; i < result.nLessionsCount; i++)
                {
                    ValueObject.Rect r = result.LessionRects[i];
                    // Only the top-left corner is clamped, into 0..Width and 0..Height, while
                    // width and height are kept. For example, a box at x = -20, w = 100 is drawn
                    // from 0 to 100, shifted right by 20 rather than cut.
                    int rx = r.x;
                    int ry = r.y;
                    int rw = r.w;
                    int rh = r.h;

                    //限制越界
                    if (rx < 0)
                    {
                        rx = 0;
                    }
                    if (ry < 0)
                    {
                        ry = 0;
                    }
                    if (rx > objImage.Width)
                    {
                        rx = objImage.Width;
                    }
                    if (ry > objImage.Height)
                    {
                        ry = objImage.Height;
                    }
                    graphicsScreenCapture.DrawRectangle(new Pen(Color.Red, 2), new Rectangle(rx, ry, rw, rh));
                }
            }

            return retImageData;
        }

        /// <summary>
        /// 将数据转换成图像.[K/E+1]
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static Bitmap DrawFrameInfo2Image(Bitmap objImage, ValueObject.BUAnalysisResult result, int frameCnt, int frameIdx)
        {
            Rectangle recBreast = new Rectangle(result.rCropRect.x, result.rCropRect.y,
                result.rCropRect.w, result.rCropRect.h);

            //生成的图像，后续放到
            Bitmap retImageData = new Bitmap(objImage.Width, objImage.Height);

            using (Graphics graphicsScreenCapture =
                Graphics.FromImage(retImageData))
            {
                // 高质量画图格式
                graphicsScreenCapture.InterpolationMode =
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                graphicsScreenCapture.SmoothingMode =
                    System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // The whole source is copied unscaled at the origin, unlike DrawResult2Image,
                // which copies only the crop region.
                graphicsScreenCapture.DrawImage(objImage, new Point(0, 0));

                Font newFont = new Font("Consolas", (float)(20.5), FontStyle.Regular);
                // frameIdx is zero-based, so frameIdx 0 of frameCnt 12 prints "1/12". The text
                // starts 135 px left of the right edge and 30 px above the bottom, in a fixed 20.5
                // pt font that does not scale with image size.
                graphicsScreenCapture.DrawString(string.Format("{0}/{1}", (frameIdx+1), frameCnt), 
                    newFont,
                    Brushes.Red, objImage.Width - 135, objImage.Height-30);

            }

            return retImageData;
        }

        /// <summary>
        /// 绘制实时检测的信息
        /// </summary>
        /// <param name="objImage"></param>
        /// <param name="result"></param>
        /// <param name="strInfo"></param>
        /// <returns></returns>
        public static Bitmap DrawRealtimeInfo2Image(Bitmap objImage, ValueObject.BUAnalysisResult result, string strInfo)
        {
            Rectangle recBreast = new Rectangle(result.rCropRect.x, result.rCropRect.y,
                result.rCropRect.w, result.rCropRect.h);

            //生成的图像，后续放到
            Bitmap retImageData = new Bitmap(objImage.Width, objImage.Height);

            using (Graphics graphicsScreenCapture =
                Graphics.FromImage(retImageData))
            {
                // 高质量画图格式
                graphicsScreenCapture.InterpolationMode =
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                graphicsScreenCapture.SmoothingMode =
                    System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                graphicsScreenCapture.DrawImage(objImage, new Point(0, 0));

                Font newFont = new Font("Consolas", (float)(19.5), FontStyle.Regular);
                // A null strInfo draws as empty text. The text starts 400 px left of the right
                // edge, so on an image narrower than 400 px it starts at a negative x.
                graphicsScreenCapture.DrawString(strInfo ?? "",
                    newFont,
                    new SolidBrush(Color.FromArgb(0, 240, 255)), objImage.Width - 400, objImage.Height - 30);

            }

            return retImageData;
        }

        /// <summary>
        /// 将提示信息绘制在图像上。
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static Bitmap DrawTipsInfo2Image(Bitmap objImage, ValueObject.BUAnalysisResult result, string strTips)
        {
            Rectangle recBreast = new Rectangle(result.rCropRect.x, result.rCropRect.y,
                result.rCropRect.w, result.rCropRect.h);

            //生成的图像，后续放到
            Bitmap retImageData = new Bitmap(objImage.Width, objImage.Height);

            using (Graphics graphicsScreenCapture =
                Graphics.FromImage(retImageData))
            {
                // 高质量画图格式
                graphicsScreenCapture.InterpolationMode =
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                graphicsScreenCapture.SmoothingMode =
                    System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                graphicsScreenCapture.DrawImage(objImage, new Point(0, 0));

                //画检测框
                graphicsScreenCapture.DrawRectangle(new Pen(Color.Yellow, 2), recBreast);

                string[] arrTips;
                // strTips must not be null, because Split is called on it directly. Empty segments
                // are dropped, so "a;;b" gives two lines.
                arrTips = strTips.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                int x =0;
                int y =0;
                for (int i = 0; i < arrTips.Length; i++)
                {
                    string tip = arrTips[i];

                    //默认数据
                    float fontLen = 50.0f * objImage.Width / 1280.0f;
                    // Font size scales with image width relative to 1280 px: a 1280-wide image
                    // gets 50 and a 640-wide one gets 25.
                    Font newFont = new Font("微软雅黑", fontLen, FontStyle.Regular);
                    Size tipSize = TextRenderer.MeasureText(tip, newFont);
                    //文字超过就缩小字体来写
                    if (tipSize.Width>objImage.Width)
                    {
                        // Makes one retry at 42/1280 of the width. If the text is still wider than
                        // the image, it is drawn at this size anyway.
                        fontLen = 42.0f * objImage.Width / 1280.0f;
                        newFont = new Font("微软雅黑", fontLen, FontStyle.Regular);
                        tipSize = TextRenderer.MeasureText(tip, newFont);
                    }

                    // Centres the line horizontally. Math.Abs turns a negative offset positive:
                    // with width 1000 and text 1100 px wide, (1000 - 1100) / 2 = -50 becomes x =
                    // 50.
                    x = Math.Abs((objImage.Width - tipSize.Width)/2);

                    //第1行
                    if (i==0)
                    {
                        // The first line ends just above the vertical centre and the second starts
                        // 5 px below it. Every later line uses one fixed y, one measured line
                        // height lower, so lines from the third on all land at that one height.
                        y = objImage.Height / 2 - tipSize.Height;

                    }//其余行
                    else if(i == 1)
                    {
                        y = objImage.Height / 2 + 5;
                    }
                    else
                    {
                        y = objImage.Height / 2 + 5 + tipSize.Height;
                    }
                    graphicsScreenCapture.DrawString(tip ?? "",
                    newFont,
                    new SolidBrush(Color.FromArgb(0, 240, 255)), (float)x, (float)y);
                }
            }

            return retImageData;
        }

        /// <summary>
        /// 生成分析结果
        /// </summary>
        /// <param name="strSign"></param>
        /// <param name="strLR"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string GenerateImageUID(string strSign, string strLR, ValueObject.BUAnalysisResult result)
        {
            //非钼靶病灶判断ROI检测
            string strLessionsVerdict = "";

            int nLessionsCount = result.nLessionsCount;
            if (nLessionsCount != 0)
            {
                // "_Type_" is added only when there is at least one lesion. A result with no
                // lesions gives just the sign, the optional similarity part, "." and the side.
                strLessionsVerdict = "_Type_";
            }

            for (int i = 0; i < nLessionsCount; i++)
            {
                // Each lesion adds one letter in array order, and types other than A to E and J
                // add nothing. For example, sign "S", lesions A then C, FOCUS_SIMILAR and side "L"
                // give "S_Type_AC._Similar.L".
                ValueObject.LessionType t = result.LessionTypes[i];
                if (t == ValueObject.LessionType.LESION_TYPE_A_SINGLE)
                {
                    strLessionsVerdict += "A";
                }
                if (t == ValueObject.LessionType.LESION_TYPE_B_MULTIGRAPHIC)
                {
                    strLessionsVerdict += "B";
                }
                if (t == ValueObject.LessionType.LESION_TYPE_C_CLUSTERED)
                {
                    strLessionsVerdict += "C";
                }
                if (t == ValueObject.LessionType.LESION_TYPE_D_LINEAR)
                {
                    strLessionsVerdict += "D";
                }
                if (t == ValueObject.LessionType.LESION_TYPE_E_SEGMENTAL)
                {
                    strLessionsVerdict += "E";
                }

                //中文注释为：架构失调征象，已存在

                if (t == ValueObject.LessionType.LESION_TYPE_UNIVERSE_J)
                {
                    strLessionsVerdict += "J";
                }
            }
            //相似度判断
            string strSimilar = "";
            if (result.nSimilarity == ValueObject.ImageSimilarity.FOCUS_SIMILAR)
            {
                strSimilar = "._Similar";
            }

            return strSign + strLessionsVerdict + strSimilar + "." + strLR;
        }

        public static ValueObject.clsRISImageInfo GenerateImageInfo(string p_strReportID, string p_strImageUID,
            string p_strFileName, string p_strModality, int p_intCaptureType, string p_strSign, int p_intType, 
            ValueObject.BUAnalysisResult p_BUAnalysisResult)
        {

            ValueObject.clsRISImageInfo imageInfo = new ValueObject.clsRISImageInfo();
            imageInfo.m_strReportID = p_strReportID;
            // The image type is added after a dot, so UID "X" with type 2 is stored as "X.2".
            imageInfo.m_strImageUID = string.Format("{0}.{1}", p_strImageUID, p_intType);
            imageInfo.m_strFileName = p_strFileName;

            imageInfo.m_strModality = p_strModality;
            imageInfo.m_intCaptureType = p_intCaptureType;
            // The PC serial ID comes from clsBseCommon.m_mthGetMacAddress on the machine running
            // this code, not from a parameter.
            imageInfo.m_strPCSerialID = global::Ris.Base.Common.clsBseCommon.m_mthGetMacAddress();
            // p_strSign is stored in the m_strDateUTC field.
            imageInfo.m_strDateUTC = p_strSign;

            imageInfo.m_intImageType = p_intType;
            imageInfo.m_AIAnalysisResult = p_BUAnalysisResult;

            return imageInfo;
        }

        /// <summary>
        /// 将像素数据转换成图片
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static Bitmap CreateBitmap(ValueObject.CImage image)
        {
            IntPtr data = image.pData;
            int width = image.nWidth;
            int height = image.nHeight;
            // The row step is width * channels, so pData must hold tightly packed 8-bit rows of
            // height * width * channels bytes. For example, 640 x 480 x 3 needs 921600 bytes with
            // 1920-byte rows.
            int channels = image.nChannels;
            //首先将数据转换成Mat类型
            Emgu.CV.Mat mat = new Emgu.CV.Mat(height, width, Emgu.CV.CvEnum.DepthType.Cv8U, channels, data, width * channels);
            //将Mat类型转换成Bitmap
            Bitmap bitmap = mat.Bitmap;
            // The Mat is disposed after the Bitmap is read from it. The buffer behind pData is not
            // freed here and stays with the caller.
            mat.Dispose();

            return bitmap;
        }
    }
}
