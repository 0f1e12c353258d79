/*
 * Loads ultrasound images into a viewer box, fills pick-list text boxes with department and doctor
 * data, reads an identity card through an external reader process into the patient fields, and
 * prepares and draws the colour report print. The control-facing methods re-post themselves
 * through BeginInvoke when called off the UI thread. m_mthInitialPrintData3 fills the fields that
 * m_mthPrintPage3 reads: objImage, objFontNormal, m_objBultraSoundVo, lstPath, m_blnIsAIReport and
 * m_blnIsHealthy. So it must run before each page is drawn. m_mthInitialPrintDataAI builds
 * m_lstPrintImage from a caller-supplied file list, sets a page count capped at four, and resets
 * the page index to zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using jalmeBex.Base.Gui;
using jalmeBex.Base.Control;
using jalmeBex.Base.Global.Info;

using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;

using jalmeBex.Pub.Utility;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Pacs.Control.Dicom.Gui;

using System.Drawing.Printing;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 超声工作站 新增
    /// </summary>
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        #region AI 端
        #region 影像UID  --WWW$xxxx-QDAS;XXXX-Threold(5毫米)

        /// <summary>
        /// 在界面显示检查图片-检测信息
        /// </summary>
        /// <param name="p_objControl">图片控件</param>
        /// <param name="p_strPath">图片路径</param>
        public void m_mthAddImageToVBoxControlInvoke(ctlViewBox p_objControl, string p_strPath)
        {

            // Only a non-empty path to an existing file with a non-null control is handled. Any
            // other input returns silently.
            if (!string.IsNullOrWhiteSpace(p_strPath) && System.IO.File.Exists(p_strPath) && p_objControl != null)
            {
                // Report-marker images are never shown here. When the Similar checkbox is ticked,
                // paths containing "Similar" are skipped too. These filters run before the thread
                // check, so a skipped image is never marshalled.
                if (p_strPath.Contains("Healthy4Report"))//报告标记图片
                    return;
                else if (m_objViewer.ckb_Similar.Checked && p_strPath.Contains("Similar"))
                    return;

                // Off the UI thread, and once the control has a handle, the call queues itself on
                // the control's thread and returns at once. The queued call repeats the checks and
                // takes the else branch. If no handle exists yet, it falls through and works on
                // the control from the calling thread.
                if (p_objControl.InvokeRequired && p_objControl.IsHandleCreated)
                {
                    p_objControl.BeginInvoke(new Action<ctlViewBox, string>(m_mthAddImageToVBoxControlInvoke), p_objControl, p_strPath);
                }
                else
                {
                    if (p_objControl != null)
                    {
                        // While the file loads, the cursor is pinned to a 1x1 rectangle at its
                        // current position, so it cannot move.
                        Point _pLast = Cursor.Position;
                        Cursor.Clip = new Rectangle(_pLast, new Size(1, 1));

                        try
                        {
                            // The box is cleared first, so it shows only the new file rather than
                            // adding to earlier ones.
                            p_objControl.m_mthClearCurrentData();
                            p_objControl.AddDibFile(p_strPath);
                        }
                        catch (Exception ex)
                        {
                            // Load failures are only logged. The caller gets no signal, and the
                            // finally block still restores the cursor.
                            clsLogText objLogger = new clsLogText();
                            objLogger.LogError(ex);
                        }
                        finally
                        {
                            // The clip is always lifted in finally, even when loading throws, so
                            // the cursor is never left trapped. The clip is cleared, and the
                            // cursor goes back to where it was before loading.
                            Cursor.Clip = Rectangle.Empty;
                            Cursor.Position = _pLast;
                            m_objViewer.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        #endregion

        #region 检查科室、仪器、医师
        /// <summary>
        /// 初始化科室
        /// </summary>
        public void m_mthInitDept()
        {
            try
            {
                // The domain object is created lazily here. m_mthInitDoctorData uses
                // m_objMainDomain without this check, so this method (or some other setter) must
                // run first. Otherwise the null access there is caught and logged.
                if (m_objMainDomain == null)
                {
                    m_objMainDomain = new clsDomain_BultrasoundWorkStation();
                }

                DataTable deptDataTable = null;
                // The outcome is judged only by the returned table. A null or empty table leaves
                // the control as it was.
                long lngRes = m_objMainDomain.m_lngGetDeptData(out deptDataTable);

                if (deptDataTable != null && deptDataTable.Rows.Count > 0)
                {
                    // The "Dept" sign picks the department column set in the shared binder. The
                    // binder marshals to the UI thread itself, so this can run on a worker thread.
                    m_mthUclSelectedTextBoxControlInvoke(m_objViewer.m_txtDept, "Dept", deptDataTable);
                }
            }
            catch (System.Exception ex)
            {
                clsLogText objLogger = new clsLogText();
                objLogger.LogError(ex);
            }
        }

        /// <summary>
        /// 初始化医师数据
        /// </summary>
        /// <param name="p_objControl">控件</param>
        /// <param name="p_strDeptID">科室ID</param>
        /// <param name="p_blnHasPrescriptionRight">有无医嘱权限</param>
        public void m_mthInitDoctorData(ctlTextBoxItemSelected p_objControl, string p_strDeptID, bool p_blnHasPrescriptionRight)
        {
            try
            {
                if (p_objControl != null)
                {
                    DataTable dataTable = null;
                    // Filtering by department ID and by the prescription-right flag happens in the
                    // domain layer.
                    long lngRes = m_objMainDomain.m_lngGetDoctorDataByDeptID(p_strDeptID, p_blnHasPrescriptionRight, out dataTable);

                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        m_mthUclSelectedTextBoxControlInvoke(p_objControl, "Doctor", dataTable);
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsLogText objLogger = new clsLogText();
                objLogger.LogError(ex);
            }
        }

        /// <summary>
        /// 通用的ctlTextBoxItemSelected控件初始化
        /// </summary>
        /// <param name="p_objControl"></param>
        /// <param name="p_strSign"></param>
        /// <param name="p_objResult"></param>
        public void m_mthUclSelectedTextBoxControlInvoke(ctlTextBoxItemSelected p_objControl, string p_strSign, DataTable p_objResult)
        {
            try
            {
                // A null table or control makes the whole call a no-op.
                if (p_objResult != null && p_objControl != null)
                {
                    // This uses the same self-requeue pattern as the image loader. The queued call
                    // carries the same three arguments.
                    if (p_objControl.InvokeRequired && p_objControl.IsHandleCreated)
                    {
                        p_objControl.BeginInvoke(new Action<ctlTextBoxItemSelected, string, DataTable>(m_mthUclSelectedTextBoxControlInvoke), p_objControl, p_strSign, p_objResult);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(p_strSign))
                        {
                            // The sign chooses the column set and display member. A blank or
                            // unknown sign binds nothing. Each case adds a hidden ID column (width
                            // 0) and two visible columns of width 80.
                            switch (p_strSign)
                            {
                                case "Dept":
                                    // AddRange appends to whatever columns the control already
                                    // holds; nothing is removed first.
                                    p_objControl.Columns.AddRange(new ctlTextBoxItemSelected.TextBoxFilterColumn[]{
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("deptid_chr", "部门ID", 0),
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("deptname_vchr", "部门名称", 80),
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("code_vchr", "部门编码", 80)});
                                    p_objControl.DisplayMember = "deptname_vchr";
                                    p_objControl.DataSource = p_objResult;
                                    break;

                                // The sign must match this spelling exactly, or no case is taken.
                                case "Mechine":
                                    p_objControl.Columns.AddRange(new ctlTextBoxItemSelected.TextBoxFilterColumn[]{
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("deptid_chr", "部门ID", 0),
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("MACHINE_NAME_VHAR", "仪器名称", 80),
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("CATEGORY_ID_CHR", "仪器型号", 80)});
                                    p_objControl.DisplayMember = "machine_name_vhar";
                                    p_objControl.DataSource = p_objResult;
                                    break;

                                case "CheckRoom":
                                    p_objControl.Columns.AddRange(new ctlTextBoxItemSelected.TextBoxFilterColumn[]{
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("deptid_chr", "部门ID", 0),
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("CHECKROOM_NAME_VHAR", "科室名称", 80),
                                        new ctlTextBoxItemSelected.TextBoxFilterColumn("CATEGORY_ID_CHR", "科室ID", 80)});
                                    p_objControl.DisplayMember = "checkroom_name_vhar";
                                    p_objControl.DataSource = p_objResult;
                                    break;

                                // Doctor rows are shown by name, with the employee ID hidden and
                                // the staff number visible.
                                case "Doctor":
                                    p_objControl.Columns.AddRange(new ctlTextBoxItemSelected.TextBoxFilterColumn[] 
                                        { new ctlTextBoxItemSelected.TextBoxFilterColumn("empid_chr", "医生ID", 0),
                                            new ctlTextBoxItemSelected.TextBoxFilterColumn("lastname_vchr", "医生姓名", 80),
                                            new ctlTextBoxItemSelected.TextBoxFilterColumn("empno_chr", "医生工号", 80)});
                                    p_objControl.DisplayMember = "lastname_vchr";
                                    p_objControl.DataSource = p_objResult;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsLogText objLogger = new clsLogText();
                objLogger.LogError(ex);
            }
        }
        #endregion

        #region 读身份证
        /// <summary>
        /// The whole read, including the external reader process, runs inside Invoke on the
        /// viewer's thread, so the UI waits until the reader exits. The reader's output is a
        /// '|'-separated string whose first field is a status code.
        /// </summary>
        public void m_mthReadIDCard64()
        {
            string p_strBackInfo = string.Empty;
            var objLogger = new jalmeBex.Pub.Utility.clsLogText();
            try
            {
                // Invoke is synchronous, and an exception thrown inside the lambda surfaces here
                // and is logged.
                m_objViewer.Invoke(new Action(() =>
                {
                    p_strBackInfo = m_strReadIDCard64();
                    if (!String.IsNullOrWhiteSpace(p_strBackInfo))
                    {
                        // RemoveEmptyEntries drops empty fields, so an empty field in the reader
                        // output shifts every later index down by one.
                        var vData = p_strBackInfo.Split(new string[] { "|" }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (vData != null && vData.Length > 0)
                        {
                            var vResult = vData[0].ToString();
                            if (!String.IsNullOrWhiteSpace(vResult))
                            {
                                // A status code not listed below falls through with no message and
                                // no field changes.
                                switch (vResult)
                                {
                                    case "SYY_ERROR_NOT_READY":
                                        objLogger.LogError("[SYY_ERROR_NOT_READY]身份证读卡设备未就绪，请检查连接!");
                                        MessageBox.Show("身份证读卡设备未就绪，请检查连接!");
                                        break;
                                    case "SYY_ERROR_NO_CARD":
                                        objLogger.LogError("[SYY_ERROR_NO_CARD]没有发现身份证或者身份证停留时间太短，请重新放置身份证!");
                                        MessageBox.Show("没有发现身份证或者身份证停留时间太短，请重新放置身份证!");
                                        break;
                                    case "SYY_ERROR_READ_FAIL":
                                        objLogger.LogError("[SYY_ERROR_READ_FAIL]读取身份证信息失败，请重新放置身份证!");
                                        MessageBox.Show("读取身份证信息失败，请重新放置身份证!");
                                        break;

                                    case "SYY_SUCCESS":
                                        objLogger.LogError("[SYY_SUCCESS]读取身份证信息成功!");
                                        // At least eight fields are required. Fields 1, 5 and 6
                                        // become name, ID number and address. For example,
                                        // "SYY_SUCCESS|A|b|c|d|X|Y|Z" gives name A, ID X and
                                        // address Y.
                                        if (vData != null && vData.Length > 7)
                                        {
                                            m_objViewer.m_txtName.Text = vData[1].ToString().Trim();
                                            m_objViewer.m_txtIDCard.Text = vData[5].ToString().Trim();
                                            string _p = "";
                                            // Age is derived from the ID text just set, so this
                                            // must follow the ID assignment. The out value is
                                            // discarded.
                                            m_objViewer.m_blnIDCardToAge(out _p);
                                            m_objViewer.m_txtAddress.Text = vData[6].ToString().Trim();

                                            // With auto-save ticked, the save handler is called
                                            // directly with a null sender and null args.
                                            if (m_objViewer.ckb_AutoSave.Checked)
                                                m_objViewer.m_btnSave_Click(null, null);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                objLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Starts the reader executable from the application start folder with no window and
        /// redirected streams. It returns everything written to standard output as one string. If
        /// the start or the read fails, the error is logged and whatever was read so far is
        /// returned, which is empty if the start failed.
        /// </summary>
        private string m_strReadIDCard64()
        {
            string ret = "";
            System.Diagnostics.Process p = null;
            try
            {
                p = new System.Diagnostics.Process();
                p.StartInfo.FileName = Application.StartupPath + "\\Pub.Utility.IDCardReader64.exe"; //系统路径下
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                // ReadToEnd blocks until the process closes its output, so the loop body normally
                // runs once.
                while (!p.StandardOutput.EndOfStream)
                {
                    ret += p.StandardOutput.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogger = new clsLogText();
                objLogger.LogError(ex);
            }
            finally
            {
                if (p != null)
                {
                    // Close frees the Process object's resources. It does not stop the external
                    // process.
                    p.Close();
                    p = null;
                }
            }
            return ret;
        }
        #endregion

        #region 打印-超声彩色波彩打印第三版

        /// <summary>
        /// Draws one page. The template image is scaled to the whole page. Text goes at fixed Y
        /// offsets and page-width-relative X offsets, then up to four images in a 2x2 grid with
        /// captions. If m_objBultraSoundVo is null, nothing is drawn.
        /// </summary>
        public void m_mthPrintPage3(PrintPageEventArgs e)
        {
            if (m_objBultraSoundVo != null)
            {
                // m_intY and m_intX are replaced below before any drawing uses them, so only
                // m_intLeftX keeps its proportional value.
                m_intY = e.PageBounds.Height * 0.030f;
                m_intLeftX = e.PageBounds.Width * 0.045f;
                m_intX = e.PageBounds.Width * 0.10f;

                //image
                e.Graphics.DrawImage(objImage, 0, 0, e.PageBounds.Width, e.PageBounds.Height);

                // Y positions are absolute page units while X positions scale with page width. The
                // text therefore lines up with the template only at the page size these offsets
                // were laid out for.
                m_intY = 215;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckTime, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.788f, m_intY);

                m_intY = 282;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strPatientName, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.258f, m_intY);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strSex, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.488f, m_intY);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strAge, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.731f, m_intY);

                m_intY = 325;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strCheckPart, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.258f, m_intY);
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundNo, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.731f, m_intY);

                m_intY = 442;
                e.Graphics.DrawString(m_objBultraSoundVo.m_strBultraSoundTip, objFontNormal, Brushes.Black, e.PageBounds.Width * 0.138f, m_intY);

                // The VO's picture count only decides how many cells are drawn. Each image is
                // re-read from lstPath by position, so lstPath must hold at least that many
                // entries. The VO holds at most four pictures, because the init method stops at
                // four.
                if (m_objBultraSoundVo.m_objPictrueArr.Count > 0 && lstPath != null && lstPath.Count >= m_objBultraSoundVo.m_objPictrueArr.Count)
                {
                    Image main = null;
                    int _wSpce = 323;
                    int _hSpce = 182;
                    // Images start 35 units below the tip line, at Y = 477.
                    m_intY += 35;
                    m_intX = e.PageBounds.Width * 0.0932f;
                    // Grid trace for page width W: cell 0 is at (0.0932W, 477) and cell 1 is 353
                    // to its right. Cell 2 returns to 0.0932W at Y = 477 + 217 = 694, and cell 3
                    // is 353 to its right. Each cell is 323 x 182, with a column gap of 30 and a
                    // row gap of 35.
                    for (int i = m_objBultraSoundVo.m_objPictrueArr.Count, j = 0; j < i; j++)
                    {
                        //  get space
                        if (j == 1)
                        {
                            m_intX += _wSpce + 30;
                        }
                        if (j == 2)
                        {
                            m_intX = e.PageBounds.Width * 0.0932f;
                            m_intY += _hSpce + 35;
                        }
                        if (j == 3)
                        {
                            m_intX += _wSpce + 30;
                        }

                        //draw
                        KeyValuePair<string, string> lstStr = lstPath.ElementAt(j);
                        main = m_mthGetImageObjRead(lstStr.Value.ToString());

                        if (main != null)
                        {
                            // For AI reports, lesion information is drawn onto the image at cell
                            // size. Any failure falls back to a plain 323 x 182 resize, so the
                            // cell still gets an image.
                            if (m_blnIsAIReport)
                            {
                                try
                                {
                                    string _key = lstStr.Value.ToString();
                                    main = m_mthGetLesionInfo4PrintImage(_key, main, _wSpce, _hSpce);
                                }
                                catch (Exception)
                                {
                                    main = clsResizeImage.Apply((Bitmap)main, 323, 182);
                                }
                            }
                            else
                                main = clsResizeImage.Apply((Bitmap)main, 323, 182);

                            // A single image is centred horizontally. For example, with W = 827
                            // and width 323, x = 413.5 - 161.5 = 252.
                            if (i == 1)
                                m_intX = e.PageBounds.Width * 0.5f - (main.Width) * 0.5f;

                            e.Graphics.DrawImage(main, m_intX, m_intY, _wSpce, _hSpce);

                            // The caption comes from the image UID key, starting after its third
                            // '.'. The first search begins at index 1, so a dot at index 0 is not
                            // counted.
                            int indexOf = 0;
                            for (int v = 0; v < 3; v++)
                            {
                                indexOf = lstStr.Key.IndexOf('.', indexOf + 1);
                            }

                            // Trace for key "a.b.c.d.e.7": the dots are at 1, 3 and 5, so the text
                            // after the third is "d.e.7". Cutting at the last '.' gives "d.e". In
                            // healthy mode the next step keeps the text from its first '.', giving
                            // ".e". The caption is drawn directly under the image.
                            string _str = lstStr.Key.Substring(indexOf + 1);
                            _str = _str.Substring(0, _str.LastIndexOf('.'));
                            if (m_blnIsHealthy)
                                _str = _str.Substring(_str.IndexOf('.'));
                            e.Graphics.DrawString(_str, objFontNormal, Brushes.Black, m_intX, (m_intY + main.Height));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化打印数据-V2
        /// </summary>
        public void m_mthInitialPrintData3()
        {
            // Resets the healthy flag and template, then builds the print state. That is the
            // template image, the VO fields from the viewer controls, lstPath, up to four resized
            // pictures, and the tip text.
            m_blnIsHealthy = false;
            objImage = null;

            clsPublic _clsPublic = new clsPublic();
            string _strHospName = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR;
            objFontNormal = new Font("幼圆", 12);
            // A hospital-specific template named with the hospital ID plus "AI.png" is preferred,
            // with the generic template as the fallback. If neither file exists, OpenRead throws,
            // and the exception reaches the caller.
            var _imgPath = Application.StartupPath + "//RisImages//" + m_strHospitalID + "AI.png";
            if (!System.IO.File.Exists(_imgPath))
            {
                _imgPath = Application.StartupPath + "//RisImages//超声检查报告单AI.png";
            }
            // The file is copied into memory and the image is built from a MemoryStream. The file
            // can then be closed right away, while Image.FromStream keeps its own stream alive for
            // the image's lifetime.
            System.IO.FileStream _fs = System.IO.File.OpenRead(_imgPath);
            int _fileSize = (int)_fs.Length;
            byte[] _buffer = new byte[_fileSize];
            _fs.Read(_buffer, 0, _fileSize);
            objImage = System.Drawing.Image.FromStream(new System.IO.MemoryStream(_buffer));
            _fs.Close();

            m_objBultraSoundVo = new clsBultraSoundVO();
            m_objBultraSoundVo.m_strPatientName = m_objViewer.m_txtName.Text;
            m_objBultraSoundVo.m_strSex = m_objViewer.m_cboSex.Text;
            m_objBultraSoundVo.m_strBultraSoundNo = m_objViewer.m_txtBultraSoundID.Text;
            m_objBultraSoundVo.m_strBihNo = m_objViewer.m_txtInPatientID.Text;
            m_objBultraSoundVo.m_strCheckPart = m_objViewer.m_txtCheckPart.Text;
            m_objBultraSoundVo.m_strCheckTime = m_objViewer.m_dtpRecordDate.Value.ToString("yyyy-MM-dd");
            m_objBultraSoundVo.m_strCheckDoctor = m_objViewer.m_txtReportDoctor.SelectedText.Trim();
            m_objBultraSoundVo.m_strAge = m_objViewer.m_txtAge.Text;
            m_objBultraSoundVo.m_objPictrueArr = new System.Collections.ArrayList();
            // lstPath and lstPath_Healthy are rebuilt only when m_lstImage has entries. Otherwise
            // they keep whatever they held before.
            if (m_lstImage != null && m_lstImage.Count > 0)
            {
                lstPath = new Dictionary<string, string>();
                lstPath_Healthy = new Dictionary<string, string>();
                for (int i = 0; i < m_lstImage.Count; i++)
                {
                    AIclsRISImageInfo objImgInfo = m_lstImage[i];
                    // Images with m_intIsPositive equal to 2 or 0 are skipped entirely. Every
                    // other value continues.
                    if (objImgInfo.m_intIsPositive == 2)//非DBT和报告选取
                        continue;
                    if (objImgInfo.m_intIsPositive == 0)//异结果过滤
                        continue;

                    // Checked images whose file exists are keyed by image UID. Dictionary.Add
                    // throws if the same UID appears twice.
                    if (objImgInfo.m_blnIsChecked && !String.IsNullOrEmpty(objImgInfo.m_strFileName) && System.IO.File.Exists(objImgInfo.m_strFileName))
                    {
                        lstPath.Add(objImgInfo.m_strImageUID, objImgInfo.m_strFileName);
                    }
                    // Whether checked or not, existing report-marker files whose UID ends in ".1"
                    // are kept as the healthy fallback set.
                    if (!String.IsNullOrEmpty(objImgInfo.m_strFileName) && System.IO.File.Exists(objImgInfo.m_strFileName) && objImgInfo.m_strFileName.Contains("Healthy4Report"))
                    {
                        if (objImgInfo.m_strImageUID.EndsWith(".1"))
                            lstPath_Healthy.Add(objImgInfo.m_strImageUID, objImgInfo.m_strFileName);
                    }
                }

                var _tempDic = lstPath;
                // Top-up trace: lstPath holds 2, and reportImageList has 3 checked items, one of
                // whose UIDs is already present. The other two are added, giving 4. _tempDic is
                // the same dictionary as lstPath, so later items are also compared with ones just
                // added. This step neither caps the count nor checks that files exist.
                if (_tempDic.Count < 4 && reportImageList.Count > 0)//如果实际打印张数小于4张，则从报告的过滤区域里面的图片进行选取，以便能够打印出最少4张图片
                {
                    for (int i = 0; i < reportImageList.Count; i++)
                    {
                        AIclsRISImageInfo item = reportImageList[i];
                        if (!item.m_blnIsChecked)
                            continue;
                        bool innerFlag = true;
                        string _key = item.m_strImageUID;
                        foreach (var outItem in _tempDic)
                        {
                            var _innerKey = outItem.Key;
                            if (_key == _innerKey)
                            {
                                innerFlag = false;
                                break;
                            }
                        }
                        if (innerFlag)
                        {
                            lstPath.Add(_key, item.m_strFileName);
                        }
                    }
                }

                // Because && binds tighter than ||, the condition means: lstPath is null, or (it
                // is empty and healthy images exist). The healthy set then becomes lstPath.
                // m_blnIsHealthy changes the tip wording below and the caption cropping in
                // m_mthPrintPage3.
                if (lstPath == null || lstPath.Count == 0 && lstPath_Healthy.Count > 0)
                {
                    m_blnIsHealthy = true; ;
                    lstPath = lstPath_Healthy;
                }

                Image img = null;
                // Only the first four entries in dictionary order are loaded. Unreadable images
                // are skipped, so the VO can hold fewer pictures than lstPath has entries.
                for (int i = 0; i < lstPath.Count && i < 4; i++)
                {
                    img = null;
                    KeyValuePair<string, string> item = lstPath.ElementAt(i);
                    img = m_mthGetImageObjRead(item.Value.ToString());
                    if (img != null)
                    {
                        img = clsResizeImage.Apply((Bitmap)img, 323, 182);
                        m_objBultraSoundVo.m_objPictrueArr.Add(img);
                    }
                }
            }

            const string _HEALTHY = "人工智能未发现明显肿块";
            string leftBrestPos = "";
            string _strBultraSoundTemp = _HEALTHY;
            // The AI tip is read as position;text;flag. Position and text are used only when at
            // least three fields exist and the third is "1". For example, "P;T;1" sets position P
            // and text T. Anything else keeps the default phrase and an empty position.
            string urlString = m_objViewer.m_strBultraSoundTipFromAI10;
            if (urlString != "")
            {
                string[] posInfos = urlString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (posInfos.Length > 2)
                {
                    string _IsSucess = posInfos[2];
                    if (_IsSucess == "1")
                    {
                        leftBrestPos = posInfos[0];
                        _strBultraSoundTemp = posInfos[1];
                    }
                }
            }

            string BIRAD_LEVEL = "";
            // A non-empty lstPath marks this as an AI report. Old mode prints one BIRADS level.
            // New mode prints separate left and right levels, except in healthy mode, which prints
            // only the AI text.
            if (lstPath != null && lstPath.Count > 0)
            {
                m_blnIsAIReport = true;

                if (m_objViewer.IsOldBIRADS)
                {
                    BIRAD_LEVEL = String.Format("{0}。乳房BIRADS-{1}级。", leftBrestPos, m_objViewer.OldBIRADSLevel);
                }
                else
                {
                    if (!m_blnIsHealthy)
                    {
                        BIRAD_LEVEL = String.Format("{0}。左侧乳房BIRADS-{1}级, 右侧乳房BIRADS-{2}级。", leftBrestPos, m_objViewer.LeftBreastBIRADS, m_objViewer.RightBreastBIRADS);
                    }
                    else
                    {
                        BIRAD_LEVEL = _strBultraSoundTemp + "。";
                    }
                }
            }
            else
            {
                m_blnIsAIReport = false;
                BIRAD_LEVEL = _strBultraSoundTemp + "。";
            }

            // If either side's BIRADS combo is hidden, the tip is cut after its first "。", keeping
            // that mark. Every branch above ends with "。", so IndexOf always finds one. For
            // example, "P。左侧乳房BIRADS-3级, …。" becomes "P。".
            if (!m_objViewer.m_cboLeftBI_RADS.Visible || !m_objViewer.m_cboRightBI_RADS.Visible)
            {
                string _tempStr = BIRAD_LEVEL;
                _tempStr = _tempStr.Substring(0, _tempStr.IndexOf("。") + 1);
                m_objBultraSoundVo.m_strBultraSoundTip = _tempStr;
            }
            else
                m_objBultraSoundVo.m_strBultraSoundTip = BIRAD_LEVEL == null ? "" : BIRAD_LEVEL;
        }

        /// <summary>
        /// 获取打印文件
        /// </summary>
        /// <param name="lstPrintFile"></param>
        public void m_mthInitialPrintDataAI(List<string> lstPrintFile)
        {
            // The template and VO setup matches version 3, but the image list comes from the
            // caller's file list. m_lstPrintImage is cleared first, so earlier calls leave nothing
            // behind.
            m_lstPrintImage.Clear();
            m_blnIsHealthy = false;
            objImage = null;

            clsPublic _clsPublic = new clsPublic();
            string _strHospName = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR;
            objFontNormal = new Font("幼圆", 12);
            var _imgPath = Application.StartupPath + "//RisImages//" + m_strHospitalID + "AI.png";
            if (!System.IO.File.Exists(_imgPath))
            {
                _imgPath = Application.StartupPath + "//RisImages//超声检查报告单AI.png";
            }
            System.IO.FileStream _fs = System.IO.File.OpenRead(_imgPath);
            int _fileSize = (int)_fs.Length;
            byte[] _buffer = new byte[_fileSize];
            _fs.Read(_buffer, 0, _fileSize);

            objImage = System.Drawing.Image.FromStream(new System.IO.MemoryStream(_buffer));
            _fs.Close();

            m_objBultraSoundVo = new clsBultraSoundVO();
            m_objBultraSoundVo.m_strPatientName = m_objViewer.m_txtName.Text;
            m_objBultraSoundVo.m_strSex = m_objViewer.m_cboSex.Text;
            m_objBultraSoundVo.m_strBultraSoundNo = m_objViewer.m_txtBultraSoundID.Text;
            m_objBultraSoundVo.m_strBihNo = m_objViewer.m_txtInPatientID.Text;
            m_objBultraSoundVo.m_strCheckPart = m_objViewer.m_txtCheckPart.Text;
            m_objBultraSoundVo.m_strCheckTime = m_objViewer.m_dtpRecordDate.Value.ToString("yyyy-MM-dd");
            m_objBultraSoundVo.m_strCheckDoctor = m_objViewer.m_txtReportDoctor.SelectedText.Trim();
            m_objBultraSoundVo.m_strAge = m_objViewer.m_txtAge.Text;
            m_objBultraSoundVo.m_objPictrueArr = new System.Collections.ArrayList();

            // This fixed image under RisImages is printed when a lesion file's ".3.png" companion
            // is missing.
            var _path = Application.StartupPath + "//RisImages//1.0000000.000000.0000000000.000000000000000000_Location.png";//新版本分辨率报告打印标记
            foreach (var item in lstPrintFile)
            {
                // Files matching any of these markers are added unchanged and set the healthy
                // flag. The flag is overwritten for each item, so after the loop it reflects only
                // the last file.
                if (item.Contains("Healthy4Report") || item.Contains(".11.png") || item.Contains(".12.png") || item.Contains(".21.png") || item.Contains(".22.png")
                    || item.Contains("Similar") || item.Contains(".13.png") || item.Contains(".14.png") || item.Contains(".23.png") || item.Contains(".24.png"))//全健康图片打印，过滤掉一致性检出图片
                {
                    m_blnIsHealthy = true;
                    m_lstPrintImage.Add(item);
                }
                else //病灶检出打印
                {
                    m_blnIsHealthy = false;
                    var _tempStr = item;
                    // A lesion file named ".1.png" is swapped for its ".2.png" counterpart without
                    // an existence check. When AI30 is on, a ".3.png" companion is added too, or
                    // the fixed image if the companion is missing. Each lesion file then takes two
                    // slots.
                    if (_tempStr.Contains(".1.png"))
                        _tempStr = _tempStr.Replace(".1.png", ".2.png");
                    m_lstPrintImage.Add(_tempStr);
                    if (m_objViewer.m_dicAIReportorParams["AI30"])
                    {
                        var _tempKey = _tempStr.Replace(".2.png", ".3.png");
                        if (!System.IO.File.Exists(_tempKey))
                            _tempKey = _path;
                        m_lstPrintImage.Add(_tempKey);
                    }
                }
            }

            // Pages are ceil(count/4), capped at 4. Integer division truncates toward zero, so 0
            // files gives (-1)/4 + 1 = 1 page, 5 files give 2, and 17 give 5, which is capped to
            // 4.
            m_intPages = ((m_lstPrintImage.Count - 1) / 4 + 1);
            m_intPages = m_intPages > 4 ? 4 : m_intPages;
            m_idxPages = 0;

            const string _HEALTHY = "未见明显异常";
            string leftBrestPos = "";
            string _strBultraSoundTemp = _HEALTHY;
            string urlString = m_objViewer.m_strBultraSoundTipFromAI10;
            // This parses the AI tip the same way as version 3, but the default phrase differs.
            if (urlString != "")
            {
                string[] posInfos = urlString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (posInfos.Length > 2)
                {
                    string _IsSucess = posInfos[2];
                    if (_IsSucess == "1")
                    {
                        leftBrestPos = posInfos[0];
                        _strBultraSoundTemp = posInfos[1];
                    }
                }
            }

            string BIRAD_LEVEL = "";

            if (m_lstPrintImage != null && m_lstPrintImage.Count > 0)
            {
                m_blnIsAIReport = true;

                if (m_objViewer.IsOldBIRADS)
                {
                    // A position shorter than two characters is treated as absent, so the sentence
                    // starts straight with the BI-RADS level.
                    if (string.IsNullOrWhiteSpace(leftBrestPos) || leftBrestPos.Length < 2)
                        BIRAD_LEVEL = String.Format("乳房BI-RADS {0}级。", m_objViewer.OldBIRADSLevel);
                    else
                        BIRAD_LEVEL = String.Format("{0}。乳房BI-RADS {1}级。", leftBrestPos, m_objViewer.OldBIRADSLevel);
                }
                else
                {
                    if (!m_blnIsHealthy)
                    {
                        if (string.IsNullOrWhiteSpace(leftBrestPos) || leftBrestPos.Length < 2)
                            BIRAD_LEVEL = String.Format("左乳BI-RADS {0}级, 右乳BI-RADS {1}级。", m_objViewer.LeftBreastBIRADS, m_objViewer.RightBreastBIRADS);
                        else
                            BIRAD_LEVEL = String.Format("{0}。左乳BI-RADS {1}级, 右乳BI-RADS {2}级。", leftBrestPos, m_objViewer.LeftBreastBIRADS, m_objViewer.RightBreastBIRADS);
                    }
                    else
                    {
                        // Healthy output always states level 1 for both breasts, after the AI
                        // text.
                        BIRAD_LEVEL = _strBultraSoundTemp + "。左乳BI-RADS 1级, 右乳BI-RADS 1级。";
                    }
                }
            }
            else
            {
                m_blnIsAIReport = false;
                BIRAD_LEVEL = _strBultraSoundTemp + "。左乳BI-RADS 1级, 右乳BI-RADS 1级。";
            }

            // This applies the same first-"。" cut as version 3 when a BI-RADS combo is hidden. For
            // the healthy default it leaves just "未见明显异常。".
            if (!m_objViewer.m_cboLeftBI_RADS.Visible || !m_objViewer.m_cboRightBI_RADS.Visible)
            {
                string _tempStr = BIRAD_LEVEL;
                _tempStr = _tempStr.Substring(0, _tempStr.IndexOf("。") + 1);
                m_objBultraSoundVo.m_strBultraSoundTip = _tempStr;
            }
            else
                m_objBultraSoundVo.m_strBultraSoundTip = BIRAD_LEVEL == null ? "" : BIRAD_LEVEL;
        }
        #endregion
        #endregion
    }
}
