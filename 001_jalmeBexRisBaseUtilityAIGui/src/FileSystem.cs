/*
 * Static helpers for the imaging GUI: open and save dialogs, conversion of images between Bitmap,
 * byte arrays and files, numbered file naming, and building the archive folder and file name for
 * an acquired image. Most methods catch exceptions and log them through clsLogText, returning
 * null, an empty string or false instead of throwing. The image loaders read the whole file into
 * memory and decode from a MemoryStream, so no file handle stays open. m_mthCreateImagePath
 * combines m_mthCreateImageFolder and m_mthCreateImageUID, which both take the hospital ID from
 * clsGlobalValueTool.m_OblGlobalHospital, and reads the left/right flag from clsImageFileManager.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using jalmeBex.Pub.Utility;
using System.Threading;
using jalmeBex.Base.Global.Info;
namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public class FileSystem
    {
        /// <summary>
        /// Folder under the application startup directory where SaveProblemBitmap writes images.
        /// Because it is public and static, any caller can change it, and an empty value makes
        /// SaveProblemBitmap skip saving.
        /// </summary>
        public static string strBSTempPath = Path.Combine(Application.StartupPath, "BSTemp");
        /// <summary>
        /// Archive root folder name that m_mthCreateImageFolder places directly under the startup
        /// directory.
        /// </summary>
        public static string m_mthDefaultFolder = "DcmImageArchive";
        /// <summary>
        /// 从系统中打开文件
        /// </summary>
        /// <param name="p_strPath">路径</param>
        /// <param name="p_strFileName">文件名</param>
        /// <param name="p_strFilter">文件筛选</param>
        /// <returns></returns>
        public static bool OpenFile(string p_strPath, ref string p_strFileName, string p_strFilter)
        {
            // An empty path becomes the drive root. A non-empty path is created on disk if it does
            // not exist, and this can throw to the caller for an invalid or inaccessible path,
            // since this method has no catch.
            if (string.IsNullOrEmpty(p_strPath))
            {
                p_strPath = "C:\\";
            }
            else
            {
                if (!Directory.Exists(p_strPath))
                {
                    Directory.CreateDirectory(p_strPath); 
                }
                
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = p_strFilter;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // and FilterIndex 1 selects the first description/pattern pair of the filter.
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FilterIndex = 1;
            // Cleared before the dialog is shown, so a cancel leaves the caller's variable empty
            // rather than holding an earlier name. OpenImageFile and OpenVideoFile rely on this to
            // return an empty string on cancel.
            p_strFileName = "";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                p_strFileName = Path.GetFullPath(openFileDialog.FileName);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 打开图像文件
        /// </summary>
        /// <param name="p_strPath">路径</param>
        /// <returns></returns>
        public static string OpenImageFile(string p_strPath)
        {
            // Filter strings alternate description and pattern, and the last pair accepts any
            // file, so the returned path is not guaranteed to be an image.
            string imageFilter = "PNG|*.png|JPG|*.jpg|BMP|*.bmp|其他图片格式|*.*";
            string strFileName = "";
            FileSystem.OpenFile(p_strPath, ref strFileName, imageFilter);   
            return strFileName;
        }

        /// <summary>
        /// 保存图像文件
        /// </summary>
        /// <param name="p_strPath">路径</param>
        /// <param name="p_strFileName">文件名</param>
        /// <param name="p_objImage">图像</param>
        /// <param name="p_strMessage">信息</param>
        /// <returns></returns>
        public static bool SaveImageFile(string p_strPath, string p_strFileName, Bitmap p_objImage, out string p_strMessage)
        {
            p_strMessage = "";
            Graphics g = null;
            try
            {
                // A null image returns false with an empty message. Graphics.FromImage throws for
                // images with an indexed pixel format, so such images end in the catch and return
                // false with the error text.
                if (p_objImage != null)
                {
                    g = Graphics.FromImage(p_objImage);

                    // A missing folder, and below it a missing file name, both fall back to a save
                    // dialog. The file is written directly only when folder and name are both
                    // given.
                    if (string.IsNullOrEmpty(p_strPath))
                    {
                        SaveFileDialog saveit = new SaveFileDialog();
                        saveit.Filter = "JPG|*.jpg|PNG|*.png|BMP|*.bmp|其他图片格式|*.*";
                        if (saveit.ShowDialog() == DialogResult.OK)
                        {
                            // The one-argument Save does not take its format from the chosen
                            // filter or extension, and a cancelled dialog is reported with the
                            // failure message.
                            p_objImage.Save(saveit.FileName);
                            p_strMessage = "保存图片成功";
                            return true;
                        }
                        else
                        {
                            p_strMessage = "保存图片失败";
                            return false;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(p_strFileName))
                        {
                            SaveFileDialog saveit = new SaveFileDialog();
                            saveit.Filter = "JPG|*.jpg|PNG|*.png|BMP|*.bmp|其他图片格式|*.*";
                            if (saveit.ShowDialog() == DialogResult.OK)
                            {
                                p_objImage.Save(saveit.FileName);
                                p_strMessage = "保存图片成功";
                                return true;
                            }
                            else
                            {
                                p_strMessage = "保存图片失败";
                                return false;
                            }

                        }
                        else
                        {
                            string strPath = Path.Combine(p_strPath, p_strFileName);
                            // This branch always encodes JPEG, whatever extension p_strFileName
                            // carries.
                            p_objImage.Save(strPath, ImageFormat.Jpeg);
                            p_strMessage = "保存图片成功";
                            return true;
                        }
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception er)
            {
                p_strMessage = "保存图片失败 ：" + er.Message;
                return false;
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                    g = null;
                }
            }
        }

        /// <summary>
        /// 打开视频文件
        /// </summary>
        /// <param name="p_strPath">路径</param>
        /// <returns></returns>
        public static string OpenVideoFile(string p_strPath)
        {
            string videoFilter = "AVI|*.avi|MP4|*.mp4|MOV|*.mov|其他视频格式|*.*";
            string strFileName = "";
            FileSystem.OpenFile(p_strPath, ref strFileName, videoFilter);
            return strFileName;
        }

        /// <summary>
        /// 生成文件名
        /// </summary>
        /// <param name="p_strPath">路径</param>
        /// <returns></returns>
        public static string GenerateFilesName(string p_strPath)
        {
            // Finds the highest three-digit number that ends any .png name in the folder and
            // returns the next one as OKnnn.png. For files OK007.png and OK012.png, the three
            // characters before ".png" parse as 7 and 12, so the result is OK013.png. An empty
            // folder gives OK001.png. Names whose three characters are not digits are skipped by
            // the empty catch, and the prefix of existing files is not checked. A missing folder
            // makes GetFiles throw to the caller.
            string[] fileNames = Directory.GetFiles(p_strPath, "*.png");
            int intFileNumber = 0;
            int intNumber = 0;
            foreach (string strFileName in fileNames)
            {
                try
                {
                    intFileNumber = int.Parse(strFileName.Substring(strFileName.Length - 7, 3));
                    if (intFileNumber > intNumber)
                    {
                        intNumber = intFileNumber;
                    }
                }
                catch
                {

                }
            }
            // PadLeft pads to at least three digits but does not shorten longer numbers, so 999
            // becomes OK1000.png.
            return "OK" + Convert.ToString(intNumber + 1).PadLeft(3, '0') + ".png";
        }

        /// <summary>
        /// 将Bitmap转换为byte类型
        /// </summary>
        /// <param name="p_bitImage">Bitmap类型</param>
        /// <returns>返回byte类型</returns>
        public static byte[] BitmapToBytes(Bitmap p_bitImage)
        {
            MemoryStream ms = null;
            byte[] byteImage = null;
            // A null image shows a message box and returns null without creating a stream.
            if (p_bitImage == null)
            {
                MessageBox.Show("图像为空");
                return byteImage;
            }
            try
            {
                ms = new MemoryStream();
                // Encodes as JPEG, so the bytes are lossy whatever the source format, and ToArray
                // copies the whole stream content.
                p_bitImage.Save(ms, ImageFormat.Jpeg);
                byteImage = new Byte[ms.Length];
                byteImage = ms.ToArray();
                return byteImage;
            }
            catch (Exception er)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[BitmapToBytes]" + er.Message);
                return null;
            }
            finally
            {
                ms.Close();
            }
        }



        public static Bitmap BytesToBitmap(byte[] p_objBytes)
        {
            Bitmap objResultBitmap = null;
            try
            {
                // Null or empty input returns null without logging, and undecodable bytes are
                // logged and also give null.
                if (p_objBytes != null && p_objBytes.Length != 0)
                {
                    using (System.IO.MemoryStream objMemory = new System.IO.MemoryStream(p_objBytes))
                    {
                        using (Bitmap objTempBitmap = new Bitmap(objMemory))
                        {
                            // GDI+ needs the source stream to stay open for the lifetime of a
                            // Bitmap made from it. The decoded image is therefore copied into a
                            // new Bitmap that stays valid after the stream and the temporary
                            // bitmap are disposed.
                            objResultBitmap = new Bitmap(objTempBitmap);
                        }
                    }

                }
            }
            catch (Exception exp)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(exp);
            }
            return  objResultBitmap;
        }


        /// <summary>
        /// 保存可疑图片
        /// </summary>
        /// <param name="p_intIndex">index</param>
        /// <param name="p_objBitmap">图像</param>
        /// <param name="p_blnIsAnalysis">是否已分析</param>
        public static void SaveProblemBitmap(int p_intIndex, Bitmap p_objBitmap,bool p_blnIsAnalysis)
        {
            try
            {
                string strType = "";
                // The file name is the index padded to four digits plus Pre or Post for before or
                // after analysis, so index 7 with p_blnIsAnalysis true gives 0007Post.png. A null
                // bitmap throws inside the try and is only logged.
                if (p_blnIsAnalysis)
                {
                    strType = "Post";
                }
                else
                {
                    strType = "Pre";
                }
                if (!string.IsNullOrEmpty(strBSTempPath))
                {
                    if (!Directory.Exists(strBSTempPath))
                    {
                        Directory.CreateDirectory(strBSTempPath);
                    }
                    p_objBitmap.Save(Path.Combine(strBSTempPath, string.Format("{0}{1}.png", p_intIndex.ToString().PadLeft(4, '0'),strType)), ImageFormat.Png);
                }
            }
            catch (Exception er)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[保存可疑图片失败]" + er.Message);
            }
        }
        /// <summary>
        /// 存储路径图片
        /// </summary>
        /// <param name="p_strPath">存储路径</param>
        /// <param name="p_intCount">次数</param>
        /// <returns></returns>
        public static System.Drawing.Image m_mthGetImageObjRead(string p_strPath, int p_intCount)
        {
            // A null or empty path returns null at once. Otherwise the file is opened with
            // FileShare.Read, read fully into a byte array and decoded from a MemoryStream, so the
            // returned Image does not depend on the file stream closed in finally.
            if (string.IsNullOrEmpty(p_strPath)) { return null; }
            FileStream fs = null;
            try
            {

                fs = new FileStream(p_strPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                System.Drawing.Image imageResult = null;

                if (fs != null)
                {
                    byte[] b = new byte[fs.Length];
                    fs.Read(b, 0, Convert.ToInt32(fs.Length));

                    imageResult = System.Drawing.Image.FromStream(new MemoryStream(b));
                }

                return imageResult;
            }
            catch (Exception exp)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[m_mthGetImageObjRead]" + exp.Message);

                // On failure, retries after 100 ms by recursing with the count raised by one while
                // it is between 0 and 2. Starting from 0 this allows up to four attempts: counts
                // 0, 1 and 2 each retry, and the attempt at 3 fails without retrying and returns
                // null. A negative or larger starting count means no retry.
                if (p_intCount >= 0 && p_intCount < 3)
                {
                    Thread.Sleep(100);
                    System.Drawing.Image imageResult = null;
                    p_intCount++;
                    imageResult = m_mthGetImageObjRead(p_strPath, p_intCount);
                    if (imageResult != null)
                    {
                        return imageResult;
                    }
                };
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
            return null;
        }


        #region 创建图像文件保存路径
        /// <summary>
        /// 获取图像本地路径
        /// </summary>
        /// <param name="p_strReportID"></param>
        /// <param name="p_strPatientID"></param>
        /// <param name="p_strModility"></param>
        /// <param name="p_dtmAcquisition"></param>
        /// <param name="p_strFileSign"></param>
        /// <param name="p_intType">图像类型(1,2)</param>
        /// <param name="p_strImageUID"></param>
        /// <returns></returns>
        public static string m_mthCreateImagePath(string p_strReportID, string p_strPatientID, string p_strModility, DateTime p_dtmAcquisition, string p_strFileSign, int p_intType, out string p_strImageUID)
        {
            p_strImageUID = "";

            string strDirectory = "";

            try
            {
                #region 参数判断

                // Creates the folder on disk as a side effect, even if the UID below ends up
                // empty.
                strDirectory = FileSystem.m_mthCreateImageFolder(p_strReportID, p_strPatientID, p_strModility, p_dtmAcquisition);

                // The global left/right flag gives L only when it equals LeftImage, and any other
                // value yields R.
                string curImgLR = clsImageFileManager.CurrentImageLRFlags == ((int)CurrentImageLRFlags.LeftImage) ? "L" : "R";

                p_strImageUID = FileSystem.m_mthCreateImageUID(p_strReportID, p_strPatientID, p_strFileSign, curImgLR);

                #endregion
                // A blank patient or report ID makes m_mthCreateImageFolder return null, so those
                // cases return an empty string here, even though m_mthCreateImageUID would
                // substitute placeholder IDs. With report R1, patient P1, file sign S, a left
                // image and type 1, the file name inside the folder is
                // 1.<hospital>.R1.P1.S.L.1.png.
                if (!string.IsNullOrWhiteSpace(strDirectory) && !string.IsNullOrWhiteSpace(p_strImageUID))
                {

                    return Path.Combine(strDirectory, string.Format("{0}.{1}.png", p_strImageUID, p_intType));

                }
            }
            catch (Exception exp)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(exp);
            }

            return "";
        }


        /// <summary>
        /// Builds
        /// StartupPath\DcmImageArchive\&lt;yyyyMM&gt;\&lt;yyyyMMdd&gt;\&lt;patient&gt;\&lt;modality&gt;\1.&lt;hospital&gt;.&lt;report&gt;.&lt;yyyyMMdd.HHmmss&gt;
        /// from the acquisition time and creates it if missing. Returns null when the patient or
        /// report ID is blank, and an empty string when any step throws, for example when the
        /// global hospital object is null.
        /// </summary>
        public static string m_mthCreateImageFolder(string p_strReportID, string p_strPatientID, string p_strModility, DateTime p_dtmAcquisition)
        {
            System.Text.StringBuilder strPath = null;
            try
            {
                #region 参数判断
                if (string.IsNullOrWhiteSpace(p_strPatientID))
                {
                    return null;
                }

                if (string.IsNullOrWhiteSpace(p_strReportID))
                {
                    return null;
                }

                // A blank modality defaults to US instead of rejecting the call.
                if (string.IsNullOrWhiteSpace(p_strModility))
                {
                    p_strModility = "US";
                }
                #endregion

                 strPath = new System.Text.StringBuilder();

                strPath.Append(System.Windows.Forms.Application.StartupPath);

                strPath.Append(Path.DirectorySeparatorChar); 

                strPath.Append(FileSystem.m_mthDefaultFolder);


                strPath.Append(Path.DirectorySeparatorChar + p_dtmAcquisition.ToString("yyyyMM"));

                strPath.Append(Path.DirectorySeparatorChar + p_dtmAcquisition.ToString("yyyyMMdd"));

                strPath.Append(Path.DirectorySeparatorChar + p_strPatientID); 

                strPath.Append(Path.DirectorySeparatorChar + p_strModility);

                // The last folder level embeds the acquisition time to the second, so the same
                // report ID acquired at different times gets separate folders.
                strPath.Append(Path.DirectorySeparatorChar + string.Format("1.{0}.{1}.{2}", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, p_strReportID, p_dtmAcquisition.ToString("yyyyMMdd.HHmmss")));

                if (strPath != null && strPath.Length > 0)
                {
                    // The existence check and the creation use the trimmed path. A newly created
                    // folder returns the full path from CreateDirectory, and an existing one
                    // returns the untrimmed built string.
                    if (!System.IO.Directory.Exists(strPath.ToString().Trim()))
                    {
                        return System.IO.Directory.CreateDirectory(strPath.ToString().Trim()).FullName;
                    }
                    else
                    {
                        return strPath.ToString();
                    }
                }
                return "";

            }
            catch (Exception exp)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(exp);
                return "";
            }

        }


        /// <summary>
        /// Joins a leading 1, the hospital ID, report ID, patient ID, file sign and the L/R letter
        /// with dots. Blank IDs are replaced with fixed placeholders, but the file sign and side
        /// are used as given. Unlike the other helpers it has no catch, so a null global hospital
        /// object throws to the caller.
        /// </summary>
        public static string m_mthCreateImageUID(string p_strReportID, string p_strPatientID, string p_strFileSign,string strLR)
        {
            #region 参数判断

            if (string.IsNullOrWhiteSpace(p_strPatientID))
            {
                p_strPatientID = "E000000000";
            }

            if (string.IsNullOrWhiteSpace(p_strReportID))
            {
                p_strReportID = "E00000";
            }

            #endregion


            return string.Format("1.{0}.{1}.{2}.{3}.{4}", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, p_strReportID, p_strPatientID, p_strFileSign, strLR);
        }
        #endregion


        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="p_strFilePath"></param>
        /// <returns></returns>
        public static Bitmap m_mthLoadImage(string p_strFilePath)
        {
            try
            {
                // A blank or missing path returns null without logging, while read or decode
                // errors are logged and also give null.
                if (!string.IsNullOrWhiteSpace(p_strFilePath) && System.IO.File.Exists(p_strFilePath))
                {
                    using (System.IO.FileStream objFile = new System.IO.FileStream(p_strFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        if (objFile != null)
                        {
                            // The whole file is read into memory, so the using block closes the
                            // file before the image is used.
                            int intFileLength = (int)objFile.Length;//获得文件长度
                            byte[] bArr = new byte[intFileLength];//建立一个字节数组
                            objFile.Read(bArr, 0, intFileLength);//按字节流读取数据

                            using (System.IO.MemoryStream objMemory = new System.IO.MemoryStream(bArr))
                            {
                                using (System.Drawing.Image objImage = System.Drawing.Image.FromStream(objMemory))
                                {
                                    if (objImage != null)
                                    {
                                        // Redrawing onto a new Bitmap of the same size detaches
                                        // the result from the MemoryStream and source image, which
                                        // are disposed on return. The new bitmap uses the default
                                        // 32-bit ARGB format, and drawing with explicit width and
                                        // height keeps the pixel size whatever the source
                                        // resolution setting.
                                        Bitmap objBitmap = new Bitmap(objImage.Width, objImage.Height);
                                        Graphics objGraphics = Graphics.FromImage(objBitmap);
                                        objGraphics.DrawImage(objImage, 0, 0, objImage.Width, objImage.Height);
                                        return objBitmap;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(exp.ToString());
            }

            return null;
        }
    }
}
