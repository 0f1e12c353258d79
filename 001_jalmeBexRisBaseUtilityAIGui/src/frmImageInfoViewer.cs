/*
 * Shows report images alongside their AI lesion results. SetReportImageList fills the grid with
 * each image's UTC date string, writes the first image's lesions in millimetres to label_Info and
 * loads its picture; a grid click then does the same for the clicked row. The picture shown is the
 * ".2." variant of each stored ".1.png" name. When that picture is under 200 pixels wide, the
 * click handler packs the crop and lesion rectangles into a string list and passes it to the image
 * box chosen by SetTaskExecuter, so that call should come before any click. The two buttons set
 * ConfirmStatus and close the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public partial class frmImageInfoViewer : Form
    {
        /// <summary>
        /// Records which of the three image boxes passed to SetTaskExecuter receives highlight
        /// requests from the grid click handler.
        /// </summary>
        private enum actAnalysisClass
        {
            anaHandHeldProbe,
            anaCaptureCard,
            anaCaptureCard2
        };
        /// <summary>
        /// Pixels per millimetre, used as the divisor for lesion widths and heights; it is replaced
        /// on every SetReportImageList call.
        /// </summary>
        private double dPixcel2mm = 20;
        /// <summary>
        /// Set to true by the confirm button and false by the cancel button. Those buttons also
        /// carry DialogResult OK and Cancel, so ShowDialog reports the same choice.
        /// </summary>
        public bool ConfirmStatus { set; get; }
        public frmImageInfoViewer()
        {
            InitializeComponent();
            // Defaults to the probe view, so until SetTaskExecuter is called a click highlights
            // through m_objUSBConvexProbeView.
            actAnalysis = actAnalysisClass.anaHandHeldProbe;
        }

        public frmImageInfoViewer(string strLanguage)
        {
            InitializeComponent();
            actAnalysis = actAnalysisClass.anaHandHeldProbe;
            // The match is a case-sensitive substring test, so "en" and "en-us" switch the texts
            // to English but "EN" does not.
            if (strLanguage.Contains("en"))
            {
                Text = "Image Browser";
                btn_Confirm.Text = "Save";
                btn_Cancel.Text = "Cancel";
            }
        }


        /// <summary>
        /// Index of the image shown after SetReportImageList; it is only ever reset to 0 here.
        /// </summary>
        private int idxImage = 0;
        List<clsRISImageInfo> m_lstReportImageInfo = new List<clsRISImageInfo>();
        clsUcl_USBConvexProbeImageBox m_objUSBConvexProbeView = null;

        clsUcl_OKCardImageBox m_objOKImgView = null;
        clsUcl_AIAnalysisImageBox m_objAIImageBox = null;
        actAnalysisClass actAnalysis;
        private void frmImageManager_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The scale is stored before the empty check, so an empty list still changes later
        /// millimetre values while keeping the previous list and picture.
        /// </summary>
        public void SetReportImageList(List<clsRISImageInfo> lstReportImageInfo,double p_dP2mm)
        {
            dPixcel2mm = p_dP2mm;
            if (lstReportImageInfo.Count < 1)
                return;
            idxImage = 0;
            m_lstReportImageInfo = lstReportImageInfo;
            // Fills the grid before the first image's details are shown; the grid selection is
            // left cleared, so no row appears selected even though image 0 is displayed.
            UpdateImageInfo(m_lstReportImageInfo);
            clsRISImageInfo objImageInfo = m_lstReportImageInfo[idxImage];
            UpdateLesionInfo(objImageInfo);
            string strPic2 = objImageInfo.m_strFileName;
            // Only names containing ".1.png" are rewritten, and every ".1." in the path becomes
            // ".2.". Example: C:\rpt\a.1.png becomes C:\rpt\a.2.png and the label shows a.2.png.
            if (strPic2.Contains(".1.png"))
                strPic2 = strPic2.Replace(".1.", ".2.");
            label_ImageUID.Text = strPic2.Split('\\').Last();
            // If the file is missing, the picture box keeps whatever image it held before.
            if (File.Exists(strPic2))
            {
                picBox.Image = new clsPublic().GetImageCopy(strPic2);
            }
        }
        /// <summary>
        /// The name string picks both the analysis mode and the field. The "as" cast leaves that
        /// field null when objExecuter is of another type, and a name matching none of the three
        /// leaves everything unchanged.
        /// </summary>
        public void SetTaskExecuter(Object objExecuter, string strObjName)
        {
            if (strObjName == "m_objUSBConvexProbeView")
            {
                actAnalysis = actAnalysisClass.anaHandHeldProbe;
                m_objUSBConvexProbeView = objExecuter as clsUcl_USBConvexProbeImageBox;
            }

            if (strObjName == "m_objOKImgView")
            {
                actAnalysis = actAnalysisClass.anaCaptureCard;
                m_objOKImgView= objExecuter as clsUcl_OKCardImageBox;
            }
            if (strObjName == "m_objAIImageBox")
            {
                actAnalysis = actAnalysisClass.anaCaptureCard2;
                m_objAIImageBox = objExecuter as clsUcl_AIAnalysisImageBox;
            }
        }

        private void UpdateImageInfo(List<clsRISImageInfo> lstReportImageInfo)
        {
            dataGridView_ImageInfo.Rows.Clear();
            foreach (clsRISImageInfo item in lstReportImageInfo)
            {
                // Each grid row shows the image's m_strDateUTC value, and rows follow list order,
                // so row index maps directly to list index.
                string strFileName = item.m_strDateUTC;
                dataGridView_ImageInfo.Rows.Add(strFileName);
            }
            dataGridView_ImageInfo.ClearSelection();
        }
        private void UpdateLesionInfo(clsRISImageInfo p_objImageInfo)
        {
            // LessionTypes and LessionRects are read at indexes 0 to nLessionsCount-1, so both
            // must hold at least that many entries. A count of 0 leaves the label empty.
            int lessionNum = p_objImageInfo.m_AIAnalysisResult.nLessionsCount;
            if (lessionNum == 1)
            {
                var les = p_objImageInfo.m_AIAnalysisResult.LessionTypes[0];
                var les_name = m_mthConvLesionNameEn(les);
                var rect = p_objImageInfo.m_AIAnalysisResult.LessionRects[0];
                // Example with dPixcel2mm 20: a rect of w 150 and h 60 gives 7.5 and 3, shown as
                // "Nodule:7.5mmx3mm".
                var d_w = Math.Round(rect.w / dPixcel2mm, 1);
                var d_h = Math.Round(rect.h / dPixcel2mm, 1);
                label_Info.Text = string.Format("{0}:{1}mmx{2}mm", les_name, d_w, d_h);
            }
            else
            {
                string strCLSInfo = "";
                for (int i = 0; i < lessionNum; i++)
                {
                    var les = p_objImageInfo.m_AIAnalysisResult.LessionTypes[i];
                    var les_name = m_mthConvLesionNameEn(les);
                    var rect = p_objImageInfo.m_AIAnalysisResult.LessionRects[i];
                    var d_w = Math.Round(rect.w / dPixcel2mm, 1);
                    var d_h = Math.Round(rect.h / dPixcel2mm, 1);
                    // Each lesion gets its own line, joined by "\n".
                    strCLSInfo += string.Format("{0}:{1}mmx{2}mm\n", les_name, d_w, d_h);
                }
                label_Info.Text = strCLSInfo;
            }
        }

        /// <summary>
        /// Returns the Chinese name for a lesion type; any type without a case keeps the default
        /// string.
        /// </summary>
        private string m_mthConvLesionName(LessionType type)
        {
            string typeName = "异常";
            switch (type)
            {
                case LessionType.AILT_Malignant_Tumor:
                    typeName = "恶性肿块";
                    break;
                case LessionType.AILT_Lesion:
                    typeName = "肿块";
                    break;
                case LessionType.AILT_Nodule:
                    typeName = "结节";
                    break;
                case LessionType.AILT_Fibroadenoma:
                    typeName = "纤维腺瘤";
                    break;
                case LessionType.AILT_Cystic:
                    typeName = "囊肿";
                    break;
                case LessionType.AILT_Duct_Dilation:
                    typeName = "导管扩张";
                    break;
                case LessionType.AILT_Lymph:
                    typeName = "淋巴结";
                    break;
                case LessionType.AILT_HyperPlasia:
                case LessionType.AILT_AdeNosis:
                    typeName = "增生";
                    break;
                case LessionType.AILT_Others:
                    typeName = "其他异常";
                    break;
                default:
                    break;
            }
            return typeName;
        }
        /// <summary>
        /// English short name for a lesion type, used in label_Info; types without a case return
        /// "Healthy".
        /// </summary>
        public string m_mthConvLesionNameEn(LessionType type)
        {
            string typeName = "Healthy";
            switch (type)
            {
                case LessionType.AILT_Malignant_Tumor:
                    typeName = "MT";
                    break;
                case LessionType.AILT_Lesion:
                    typeName = "BT";
                    break;
                case LessionType.AILT_Nodule:
                    typeName = "Nodule";
                    break;
                case LessionType.AILT_Fibroadenoma:
                    typeName = "Fibroadenoma";
                    break;
                case LessionType.AILT_Cystic:
                    typeName = "Cyst";
                    break;
                case LessionType.AILT_Duct_Dilation:
                    typeName = "DE";
                    break;
                case LessionType.AILT_Lymph:
                    typeName = "LG";
                    break;
                case LessionType.AILT_HyperPlasia:
                case LessionType.AILT_AdeNosis:
                    typeName = "HP";
                    break;
                case LessionType.AILT_Others:
                    typeName = "Lesion";
                    break;
                default:
                    break;
            }
            return typeName;
        }

        /// <summary>
        /// Class code for a lesion type, written into the strings sent to the image boxes; types
        /// without a case return "CLS_NO".
        /// </summary>
        public string m_mthConvLesionType(LessionType type)
        {
            string typeName = "CLS_NO";
            switch (type)
            {
                case LessionType.AILT_Malignant_Tumor:
                    typeName = "CLS_MT";
                    break;
                case LessionType.AILT_Lesion:
                    typeName = "CLS_BT";
                    break;
                case LessionType.AILT_Nodule:
                    typeName = "CLS_JJ";
                    break;
                case LessionType.AILT_Fibroadenoma:
                    typeName = "CLS_XWXL";
                    break;
                case LessionType.AILT_Cystic:
                    typeName = "CLS_CT";
                    break;
                case LessionType.AILT_Duct_Dilation:
                    typeName = "CLS_DGKZ";
                    break;
                case LessionType.AILT_Lymph:
                    typeName = "CLS_LG";
                    break;
                case LessionType.AILT_HyperPlasia:
                case LessionType.AILT_AdeNosis:
                    typeName = "CLS_HP";
                    break;
                case LessionType.AILT_Others:
                    typeName = "CLS_TP";
                    break;
                default:
                    break;
            }
            return typeName;
        }

        private void dataGridView_ImageInfo_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // The "#" format prints nothing for 0, so the header is just the 1-based row number.
            // For example, row index 2 is labelled "3".
            e.Row.HeaderCell.Value = string.Format(string.Format("{0:#}{1}", 0, e.Row.Index + 1));
        }

        private void dataGridView_ImageInfo_Click(object sender, EventArgs e)
        {
            if (dataGridView_ImageInfo.CurrentRow == null || m_lstReportImageInfo.Count < 1)
                return;
            int r = dataGridView_ImageInfo.CurrentRow.Index;
            int c_r = m_lstReportImageInfo.Count - 1;
            // Clamps the row to the last list index in case the grid has more rows than the list.
            r = r >= c_r ? c_r : r;
            clsRISImageInfo objImageInfo = m_lstReportImageInfo[r];
            UpdateLesionInfo(objImageInfo);
            string strPic = objImageInfo.m_strFileName;
            if (strPic.Contains(".1.png"))
                strPic = strPic.Replace(".1.", ".2.");
            label_ImageUID.Text = strPic.Split('\\').Last();
            if (File.Exists(strPic))
            {
                Image img = new clsPublic().GetImageCopy(strPic);
                // Only pictures under 200 pixels wide trigger the highlight request; wider ones
                // are shown as loaded.
                if (img.Width < 200)
                {
                    var len = objImageInfo.m_AIAnalysisResult.nLessionsCount;
                    var rectCrop = objImageInfo.m_AIAnalysisResult.rCropRect;
                    // Crop rectangle encoded as "r x y w h".
                    string strCIS = string.Format("r {0} {1} {2} {3}", rectCrop.x, rectCrop.y, rectCrop.w, rectCrop.h);
                    string strCLS = "";
                    for (int i = 0; i < len; i++)
                    {
                        var cls = objImageInfo.m_AIAnalysisResult.LessionTypes[i];
                        var rectLesion = objImageInfo.m_AIAnalysisResult.LessionRects[i];
                        string strName = m_mthConvLesionType(cls);
                        // Each lesion adds "CODE x y w h;", so two lesions give two segments, each
                        // ending in a semicolon.
                        strCLS += string.Format("{0} {1} {2} {3} {4};", strName, rectLesion.x, rectLesion.y, rectLesion.w, rectLesion.h);
                    }
                    // The count sent is the lesion count plus one, covering the crop entry and
                    // every lesion entry.
                    ++len;
                    if (strPic.Contains(".2.png"))
                        strPic = strPic.Replace(".2.", ".1.");
                    // Order the image boxes receive: file path, entry count, crop string, lesion
                    // string.
                    List<string> strListOut= new List<string>();
                    strListOut.Add(strPic);
                    strListOut.Add(len.ToString());
                    strListOut.Add(strCIS);
                    strListOut.Add(strCLS);
                    // Only the box that matches actAnalysis is called, and the other two fields
                    // are not read.
                    switch(actAnalysis)
                    {
                        case actAnalysisClass.anaHandHeldProbe:
                            m_objUSBConvexProbeView.m_mthDrawSelectedLesionHighlight(strListOut, 100, true, "zh-cn");
                            break;
                        case actAnalysisClass.anaCaptureCard:
                            m_objOKImgView.m_mthDrawSelectedLesionHighlight(strListOut, 100, true, "zh-cn");
                            break;
                        case actAnalysisClass.anaCaptureCard2:
                            m_objAIImageBox.m_mthDrawSelectedLesionHighlight(strListOut, 100, true, "zh-cn");
                            break;
                    }
                    
                    // The ".2." file is loaded again after the drawing call, so the picture box
                    // shows that file as it is at this point, not the copy loaded before.
                    strPic = strPic.Replace(".1.", ".2.");
                    img = new clsPublic().GetImageCopy(strPic);
                }
                picBox.Image = img;
            }
        }

        private void btn_Confirm_Click(object sender, EventArgs e)
        {
            // Closing here, not just the button's DialogResult, also ends a form opened with Show.
            ConfirmStatus = true;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            ConfirmStatus = false;
            this.Close();
        }
    }
}
