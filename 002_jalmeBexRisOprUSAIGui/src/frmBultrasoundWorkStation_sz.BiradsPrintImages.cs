/*
 * Rebuilds the images pushed to the current report from three stacks of worst-lesion entries,
 * applies BI-RADS levels to the automatic and manual combo boxes, fills or clears the default
 * pathology text from those levels, and guards several ID text boxes. SetBIRADSPrintImage first
 * deletes the report's stored image selection. It then calls m_mthInsertIntoPrintedList once per
 * side, which turns each stack into an ordered list of file names with no repeats, before choosing
 * what to send. Combo box index and BI-RADS level differ by one throughout: index 0 is "无" and
 * level n sits at index n + 1. SetBIRADSComboBox ends by calling m_mthSetDefalutPatholoyDiagnoses,
 * so the text defaults follow the levels just set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jalmeBex.Base.Control;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ValueObject;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Pacs.Control.Dicom.Gui;
using jalmeBex.Ris.Base.Utility;
using System.IO.MemoryMappedFiles;
using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Linq;
using System.Management;
using jalmeBex.Ris.Opr.US_AI.Gui.Controller;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Imaging;
using jalmeBex.Base.Global.Data;
using jalmeBex.Pub.FileProcessingLib;


namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        /// <summary>
        /// 适用于BIRADS打印过程中发生图片变化的情况，将BIARDS栈中的内容重新推送到打印区域
        /// </summary>
        public void SetBIRADSPrintImage()
        {
            // All three stacks are read and cleared below, so a null stack stops the method before
            // the report's stored images are deleted.
            if (LeftBIRADSImagePathStack == null || RightBIRADSImagePathStack == null
                || OldBIRADSImagePathStack == null)
                return;

            // This casts the base controller field to the AI controller. A missing controller,
            // report image list or image list also returns before anything is deleted.
            clsCtlBultrasoundWorkStation_AI objController = (clsCtlBultrasoundWorkStation_AI)this.objController;
            if (objController == null || objController.reportImageList == null || objController.m_lstImage == null)
            {
                return;
            }
            //删除数据库中该报告的选图记录，重新推送
            clsImageFileManager.m_lngDeleteReportImage(m_strReportID);

            DateTime maskTimeStart = DateTime.Now;

            //如果是旧的选图，bi-rads级别及图片均和之前一样
            if (OldBIRADSImagePathStack != null)
            {
                // Keeps at most four distinct file names, each the part after the last backslash,
                // popped from the old stack. The Clear that follows discards whatever remains, so
                // the old stack is always empty afterwards. Example: pops a, a, b, c, d, e give
                // [a, b, c, d], and e is dropped.
                List<string> OldBIRADSList = new List<string>();      //存放旧的图片
                while (OldBIRADSList.Count < 4 && OldBIRADSImagePathStack.Count > 0)
                {
                    string fileName = OldBIRADSImagePathStack.Pop().ImageName.Split('\\').Last();
                    if (!OldBIRADSList.Contains(fileName))
                        OldBIRADSList.Add(fileName);
                }
                OldBIRADSImagePathStack.Clear();
                //如果新的报告，推送的是图像。
                #region "重新推送图像"
                //处理图片的BI-RADS级别，获得正确的图像列表
                if (objController.NeedRefreshReportImageList && objController.reportImageList.Count != 4)
                {
                    //没点放大镜的时候，m_lstImage只有3张图，  所以要再拉图
                    if (this.m_objManager == null) this.m_objManager = new clsImageFileManager();

                    List<clsRISImageInfo> lstImage = null;
                    List<clsRISImageInfo> m_lstImage = null;
                    // Reloads the report's records for "US" and removes duplicates through the
                    // controller. The return code is not checked; the result is used only when the
                    // deduplicated list is non-null.
                    long lngRes = m_objManager.m_lngRecordImage(m_strReportID, "US", out lstImage);
                    objController.m_mthRemoveDuplication(lstImage, out m_lstImage);
                    // List.Equals compares references, so this holds whenever the deduplicated
                    // list is a different object from reportImageList, which is then rebuilt.
                    if (m_lstImage != null && !m_lstImage.Equals(objController.reportImageList))
                    {
                        // count rises for every confirmed image (m_intIsPositive neither 0 nor 2),
                        // but only the first four are added, so reportImageList holds at most four
                        // entries. Example: six confirmed images end with count 6 and four
                        // entries.
                        int count = 0;
                        objController.reportImageList.Clear();
                        foreach (clsRISImageInfo objItem in m_lstImage)
                        {
                            if (objItem.m_intIsPositive == 2) continue;     //跳过假阳
                            if (objItem.m_intIsPositive == 0) continue;     //跳过未确认图

                            count++;
                            if (count > 4) continue;
                            objController.reportImageList.Add(new AIclsRISImageInfo(objItem));
                        }
                    }
                    // The flag is reset whether or not the list was rebuilt, so the reload runs
                    // again only after something sets it back to true.
                    objController.NeedRefreshReportImageList = false;
                }
                #region "打印图片处理"
                /*
                    左边最坏的图片肯定是左边(或者双侧，双侧的时候左右肯定只有一张)，如果没有左右坏的推荐图片任意
                    右边同理
                 */
                List<string> printedList = new List<string>();
                // Each side's stack becomes an ordered list of file names and is then emptied.
                // From here on printedList holds the left side and RightList the right side.
                m_mthInsertIntoPrintedList(printedList, LeftBIRADSImagePathStack);
                LeftBIRADSImagePathStack.Clear();
                List<string> RightList = new List<string>();
                m_mthInsertIntoPrintedList(RightList, RightBIRADSImagePathStack);
                RightBIRADSImagePathStack.Clear();
                // Holds the file names already on the report. It feeds the per-side counts, the
                // old-image test and the .1./.2. pairing check below.
                List<string> newReportImageList = new List<string>();       //存放新的图片
                for (int i = 0; i < objController.reportImageList.Count; i++)
                {
                    AIclsRISImageInfo imageInfo = objController.reportImageList[i];

                    if (imageInfo.m_intIsPositive == 2) continue;     //跳过假阳图
                    if (imageInfo.m_intIsPositive == 0) continue;     //跳过未确认图

                    string fileName = imageInfo.m_strFileName.Split('\\').Last();
                    newReportImageList.Add(fileName);
                }
                int PositiveCount = objController.reportImageList.Count;
                //存放必打的图
                List<clsRISImageInfo> printedImageList = new List<clsRISImageInfo>();
                #endregion
                //通知生产本次操作中的真实图片文件。
                HashSet<string> destDcmPath;
                GenerateReportImageFile(out destDcmPath);
                // Counts report images per side by the ".R." and ".L." markers in the file name.
                // These counts are the starting point for the per-side limit of four, so images
                // already on the report use up slots. A name containing both markers counts for
                // both sides.
                int leftCount = 0, rightCount = 0;
                foreach (string imageFile in newReportImageList)
                {
                    if (imageFile.Contains(".R."))
                        rightCount++;
                    if (imageFile.Contains(".L."))
                        leftCount++;
                }
                //由于m_lstImage可能会发生写操作(异步线程读取图片中的肿块信息及评级)，这里直接获取最终结果。
                _FinishLoadm_lstImage.WaitOne(1000);
                //获取这些图片的状态
                Dictionary<string, int> m_diction;
                // m_diction maps a file name without ".png" to a status; only status 1 lets a new
                // side image be sent below. The return code is not checked.
                long lngValidRes = clsImageFileManager.m_lngGetValidStatus(m_strReportID, out m_diction);
                for (int i = 0; i < objController.m_lstImage.Count; i++)
                {
                    AIclsRISImageInfo imageInfo = objController.m_lstImage[i];
                    if (imageInfo.m_intIsPositive == 2) continue;     //跳过假阳图
                    if (imageInfo.m_intIsPositive == 0) continue;     //跳过未确认图

                    string fileName = imageInfo.m_strFileName.Split('\\').Last();
                    string anotherScreenName = fileName.Replace(".1.", ".2.");//搜索同一个病灶下的30度角侧位片
                    // Old-selection images are considered only when both new side lists are empty.
                    // Once either side has a candidate, every iteration of this loop is skipped.
                    if (RightList.Count != 0 || printedList.Count != 0) continue;
                    // An old image is re-sent only if it was among the old stack's names and is
                    // not already on the report.
                    if ((RightList.Count == 0 && printedList.Count == 0) && (OldBIRADSList.Contains(fileName) && !newReportImageList.Contains(fileName)))
                    {
                        // The lesion lookup key is the date text before the first dot, so a value
                        // "abc.7" is looked up as "abc". The lesion image replaces the original
                        // only when LesImageDict holds a non-null entry for that key.
                        string dateUTC = imageInfo.m_strDateUTC.Split('.')[0];
                        clsRISImageInfo rISImageInfo;
                        if (objController.LesImageDict.TryGetValue(dateUTC, out rISImageInfo) && rISImageInfo != null)   //病灶对应的图
                            printedImageList.Add(rISImageInfo);
                        else printedImageList.Add(imageInfo);
                    }
                }
                // Each side may end with at most four images, counting those already on the
                // report. rightCount and leftCount grow only when an image is actually added.
                // Example: with three ".R." images on the report, the first accepted right
                // candidate raises rightCount to 4 and every later right candidate is skipped.
                int rightMaxImage = 4, leftMaxImage = 4;

                //处理新的右边图
                for (int i = 0; i < RightList.Count; i++)
                {
                    string rightimageName = RightList[i];
                    // A candidate is used only when exactly one image in m_lstImage has that file
                    // name; zero or several matches skip it.
                    if (objController.m_lstImage.Where(p => p.m_strFileName.Split('\\').Last() == rightimageName).Count() == 1)
                    {
                        // Skips the candidate when the report already holds the name with ".1."
                        // replaced by ".2.". Example: "x.1.png" checks for "x.2.png", while a name
                        // without ".1." checks for itself.
                        if (newReportImageList.Contains(rightimageName.Replace(".1.", ".2."))) continue;  //是否有大侧位垂直位组合
                        if (rightCount >= rightMaxImage) continue;

                        AIclsRISImageInfo imageInfo = objController.m_lstImage.Where(p => p.m_strFileName.Split('\\').Last() == rightimageName).First();

                        int contaminaIonState;
                        // The status key is the file name with every ".png" removed. A missing
                        // key, or any status other than 1, skips the image without using a slot.
                        if (m_diction.TryGetValue(imageInfo.m_strFileName.Split('\\').Last().Replace(".png", ""), out contaminaIonState) && contaminaIonState == 1)
                        {
                            string dateUTC = imageInfo.m_strDateUTC.Split('.')[0];
                            clsRISImageInfo rISImageInfo;

                            if (objController.LesImageDict.TryGetValue(dateUTC, out rISImageInfo) && rISImageInfo != null)   //病灶对应的图
                                printedImageList.Add(rISImageInfo);
                            else printedImageList.Add(imageInfo);

                            rightCount++;
                        }
                    }
                }
                //处理新左侧图
                for (int i = 0; i < printedList.Count; i++)
                {
                    // Follows the same rules as the right loop, applied to printedList with
                    // leftCount.
                    string leftimageName = printedList[i];
                    if (objController.m_lstImage.Where(p => p.m_strFileName.Split('\\').Last() == leftimageName).Count() == 1)
                    {
                        if (newReportImageList.Contains(leftimageName.Replace(".1.", ".2."))) continue;  //是否有大侧位垂直位组合
                        if (leftCount >= leftMaxImage) continue;

                        AIclsRISImageInfo imageInfo = objController.m_lstImage.Where(p => p.m_strFileName.Split('\\').Last() == leftimageName).First();
                        int contaminaIonState;
                        if (m_diction.TryGetValue(imageInfo.m_strFileName.Split('\\').Last().Replace(".png", ""), out contaminaIonState) && contaminaIonState == 1)
                        {
                            string dateUTC = imageInfo.m_strDateUTC.Split('.')[0];
                            clsRISImageInfo rISImageInfo;

                            if (objController.LesImageDict.TryGetValue(dateUTC, out rISImageInfo) && rISImageInfo != null)   //病灶对应的图
                                printedImageList.Add(rISImageInfo);
                            else printedImageList.Add(imageInfo);

                            leftCount++;
                        }
                    }
                }
                // Old-selection images and new side images are never sent together, because old
                // images are added only when both side lists are empty. An empty array is sent
                // when nothing qualifies.
                objController.m_mthSendImageToReport(printedImageList.ToArray());
                #endregion
            }
        }
        /// <summary>
        /// 将BI_RADS栈中的数据拿到打印栈中
        /// </summary>
        /// <param name="printedList"></param>
        /// <param name="imageWorstLesions"></param>
        private void m_mthInsertIntoPrintedList(List<string> printedList, Stack<ImageWorstLesion> imageWorstLesions)
        {
            //用临时的，防止clear影响整个程序。
            List<ImageWorstLesion> tmpList = new List<ImageWorstLesion>(imageWorstLesions);
            // Buckets the copied entries by LesionWorstType: every "CLS_MT" and "CLS_LG" entry,
            // plus "CLS_BT" and "CLS_CT" entries at BIRADS 4, 3 or 2 only. Entries of any other
            // type or level never reach printedList.
            List<ImageWorstLesion> tmpMassList = tmpList.Where(p => p.LesionWorstType == "CLS_MT").ToList();
            List<ImageWorstLesion> tmpNonMass4List = tmpList.Where(p => p.LesionWorstType == "CLS_BT" && p.BIRADS == 4).ToList();
            List<ImageWorstLesion> tmpNonMass3List = tmpList.Where(p => p.LesionWorstType == "CLS_BT" && p.BIRADS == 3).ToList();
            List<ImageWorstLesion> tmpNonMass2List = tmpList.Where(p => p.LesionWorstType == "CLS_BT" && p.BIRADS == 2).ToList();
            List<ImageWorstLesion> tmpCals4List = tmpList.Where(p => p.LesionWorstType == "CLS_CT" && p.BIRADS == 4).ToList();
            List<ImageWorstLesion> tmpCals3List = tmpList.Where(p => p.LesionWorstType == "CLS_CT" && p.BIRADS == 3).ToList();
            List<ImageWorstLesion> tmpCals2List = tmpList.Where(p => p.LesionWorstType == "CLS_CT" && p.BIRADS == 2).ToList();
            List<ImageWorstLesion> tmpOtherList = tmpList.Where(P => P.LesionWorstType == "CLS_LG").ToList();
            // Every bucket is ordered with LesionSizeSorter, so "first" below means first in that
            // comparer's order.
            LesionSizeSorter sorter = new LesionSizeSorter();
            tmpMassList.Sort(sorter);

            #region FIX-每次只打印一张2，3，4类图像、肿物最大的一张
            tmpNonMass4List.Sort(sorter);
            tmpNonMass3List.Sort(sorter);
            tmpNonMass2List.Sort(sorter);
            tmpCals4List.Sort(sorter);
            tmpCals3List.Sort(sorter);
            tmpCals2List.Sort(sorter);
            tmpOtherList.Sort(sorter);
            
            #endregion
            // Names are appended in a fixed priority, each name at most once. All masses come
            // first, then one CLS_BT entry, one CLS_CT entry and one CLS_LG entry, then the
            // remaining entries of those three groups.
            foreach (var item in tmpMassList)
            {
                string imageName = item.ImageName.Split('\\').Last();
                if (!printedList.Contains(imageName))
                    printedList.Add(imageName);
            }
            ImageWorstLesion tmpNon424, tmpCal424;
            // Takes the first entry of the highest non-empty CLS_BT level, with 4 before 3 before
            // 2. It is null when all three are empty.
            tmpNon424 = tmpNonMass4List.Count > 0 ? tmpNonMass4List.First() : tmpNonMass3List.Count > 0 ? tmpNonMass3List.First() : tmpNonMass2List.Count > 0 ? tmpNonMass2List.First() : null;
            if (tmpNon424 != null)
            {
                string imageName = tmpNon424.ImageName.Split('\\').Last();
                if (!printedList.Contains(imageName))
                    printedList.Add(imageName);
            }
            // Chooses one CLS_CT entry the same way, with level 4 before 3 before 2.
            tmpCal424 = tmpCals4List.Count > 0 ? tmpCals4List.First() : tmpCals3List.Count > 0 ? tmpCals3List.First() : tmpCals2List.Count > 0 ? tmpCals2List.First() : null;
            if (tmpCal424 != null)
            {
                string imageName = tmpCal424.ImageName.Split('\\').Last();
                if (!printedList.Contains(imageName))
                    printedList.Add(imageName);
            }
            ImageWorstLesion tmpOther = tmpOtherList.FirstOrDefault();

            if (tmpOther != null)
            {
                string imageName = tmpOther.ImageName.Split('\\').Last();
                if (!printedList.Contains(imageName))
                    printedList.Add(imageName);
            }
            #region 4级图像不止一张
            // Joining levels 4, 3 and 2 into one list puts the entry already chosen as tmpNon424
            // at index 0, so the loop from index 1 adds only the rest. Example: level 4 [a] and
            // level 3 [b, c] give tmpNon424 = a and a joined list [a, b, c], then b and c are
            // appended.
            if (tmpNonMass4List.Count + tmpNonMass3List.Count + tmpNonMass2List.Count > 1)
            {
                tmpNonMass4List.AddRange(tmpNonMass3List);
                tmpNonMass4List.AddRange(tmpNonMass2List);
                for (int i = 0; i < tmpNonMass4List.Count - 1; i++)
                {
                    ImageWorstLesion item = tmpNonMass4List[i + 1];
                    string imageName = item.ImageName.Split('\\').Last();
                    if (!printedList.Contains(imageName))
                        printedList.Add(imageName);
                }
            }
            #endregion
            #region 钙化4级图像数量大于1
            // Joins the CLS_CT levels the same way; the entry chosen as tmpCal424 again sits at
            // index 0 and is not re-added.
            if (tmpCals4List.Count + tmpCals3List.Count + tmpCals2List.Count > 1)
            {

                tmpCals4List.AddRange(tmpCals3List);
                tmpCals4List.AddRange(tmpCals2List);
                for (int i = 0; i < tmpCals4List.Count - 1; i++)
                {
                    ImageWorstLesion item = tmpCals4List[i + 1];
                    string imageName = item.ImageName.Split('\\').Last();
                    if (!printedList.Contains(imageName))
                        printedList.Add(imageName);
                }
            }
            #endregion
            #region 可疑类别大于1
            if (tmpOtherList.Count > 1)
            {
                //前面已经把第一个加进去了，所以只用遍历后面的那些。
                for (int i = 0; i < tmpOtherList.Count - 1; i++)
                {
                    ImageWorstLesion item = tmpOtherList[i + 1];
                    string imageName = item.ImageName.Split('\\').Last();
                    if (!printedList.Contains(imageName))
                        printedList.Add(imageName);
                }
            }
            #endregion
        }
        private void m_cboRightBI_RADS_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Index 0 ("无") gives -1 and index n gives level n - 1, the inverse of the + 1 used
            // when the combo boxes are set.
            HandSetRightBreastBIRADS = m_cboRightBI_RADS.SelectedIndex - 1;
        }
        private void m_cboLeftBI_RADS_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            HandSetLeftBreastBIRADS = m_cboLeftBI_RADS.SelectedIndex - 1;
        }

        private void listViewImage_SizeChanged(object sender, EventArgs e)
        {

        }

        private void m_pnlImgView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// 设置BIRADS评分 
        /// </summary>
        public void SetBIRADSComboBox()
        {
            // Both lists receive the eight entries whenever either has fewer than five items.
            // These entries put "无" at index 0 and level n at index n + 1, which every
            // SelectedIndex assignment below depends on.
            if (m_cboLeftBI_RADS.Items.Count < 5 || m_cboRightBI_RADS.Items.Count < 5)
            {
                m_cboLeftBI_RADS.Items.AddRange(new object[] { "无", "0类", "1类", "2类", "3类", "4类", "5类", "6类" });
                m_cboRightBI_RADS.Items.AddRange(new object[] { "无", "0类", "1类", "2类", "3类", "4类", "5类", "6类" });
            }

            //设置BIRADS值
            if (IsOldBIRADS)
            {
                //不需要处理新增图片，只用处理各个级别的图片就好
                m_cboRightBI_RADS.SelectedIndex = OldBIRADSLevel + 1;
                // Both sides receive the same OldBIRADSLevel. A level outside -1 to 6 gives an
                // index outside the eight entries, which WinForms rejects with
                // ArgumentOutOfRangeException.
                m_cboLeftBI_RADS.SelectedIndex = OldBIRADSLevel + 1;
            }
            else
            {
                //重新推回,未修改过BIRADS评级
                m_cboRightBI_RADS.SelectedIndex = AutoRightBreastBIRADS + 1;
                // Without an old assessment, each side shows its own automatic level.
                m_cboLeftBI_RADS.SelectedIndex = AutoLeftBreastBIRADS + 1;
            }
            //手动BIRADS评分
            if (m_blnModifyBIRADS)
            {
                string strHospitalCode = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                string strReportID = m_strReportID;

                // When m_strReportID is blank, the ID is taken from the current item's Tag cast to
                // clsUltraSoundReport.
                if (String.IsNullOrWhiteSpace(strReportID) && m_objCurrentItem != null && m_objCurrentItem.Tag != null)
                {
                    clsUltraSoundReport objHeadInfo = m_objCurrentItem.Tag as clsUltraSoundReport;
                    strReportID = objHeadInfo.m_strReportID;
                }
                string strUserID = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPNO_CHR;

                int iLeftBreastBIRADS, iRightBreastBIRADS;

                // Return code 1 copies the stored levels into the manual combo boxes and the
                // hand-set fields. Code 2 sets both manual boxes to "无" without touching the
                // hand-set fields. Any other code leaves them unchanged.
                long lngRes = clsImageFileManager.m_lngGetManualBIRADSFromDB(strReportID, out iLeftBreastBIRADS, out iRightBreastBIRADS);
                if (lngRes == 1)
                {
                    m_cboLeftBI_RADS_Manual.SelectedIndex = iLeftBreastBIRADS + 1;
                    m_cboRightBI_RADS_Manual.SelectedIndex = iRightBreastBIRADS + 1;
                    HandSetLeftBreastBIRADS = iLeftBreastBIRADS;
                    HandSetRightBreastBIRADS = iRightBreastBIRADS;
                }
                //手动评级为无
                if (lngRes == 2)
                {
                    m_cboLeftBI_RADS_Manual.SelectedIndex = 0;
                    m_cboRightBI_RADS_Manual.SelectedIndex = 0;

                }
            }
            // Runs after every level is set, because the default text is chosen from the manual
            // and automatic combo indexes.
            m_mthSetDefalutPatholoyDiagnoses();//需要设置标准语句
        }

        private void m_txtBedNO_TextChanged(object sender, EventArgs e)
        {
            // The pattern matches any character from U+4E00 to U+9FBB anywhere in the trimmed
            // text. Clearing raises TextChanged again with empty text, which does not match, so
            // the handler does not repeat; the three handlers below work the same way.
            if (System.Text.RegularExpressions.Regex.IsMatch(m_txtBedNO.Text.Trim(), @"[\u4e00-\u9fbb]+"))
            {
                m_txtBedNO.Clear();
                m_txtBedNO.Focus();
                m_mthSetTips(m_txtBedNO, "住院床号无效[请勿输入中文字符],请确认.");
            }
        }
        private void m_txtCardID_TextChanged(object sender, EventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(m_txtCardID.Text.Trim(), @"[\u4e00-\u9fbb]+"))
            {
                m_txtCardID.Clear();
                m_txtCardID.Focus();
                m_mthSetTips(m_txtCardID, "诊疗卡号无效[请勿输入中文字符],请确认.");
            }
        }
        private void m_txtApplyID_TextChanged(object sender, EventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(m_txtApplyID.Text.Trim(), @"[\u4e00-\u9fbb]+"))
            {
                m_txtApplyID.Clear();
                m_txtApplyID.Focus();
                m_mthSetTips(m_txtApplyID, "申请单号无效[请勿输入中文字符],请确认.");
            }
        }
        private void m_txtInPatientID_TextChanged(object sender, EventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(m_txtInPatientID.Text.Trim(), @"[\u4e00-\u9fbb]+"))
            {
                m_txtInPatientID.Clear();
                m_txtInPatientID.Focus();
                m_mthSetTips(m_txtInPatientID, "住院号无效[请勿输入中文字符],请确认.");
            }
        }
        private void m_txtCardID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // This blocks further typed characters once the trimmed text reaches 18 characters;
            // control keys such as backspace still pass.
            if (m_txtCardID.Text.Trim().Length >= 18 && !char.IsControl(e.KeyChar))
            {
                m_mthSetTips(m_txtCardID, "诊疗卡号最长18位,请确认.");
                e.Handled = true;
            }
        }
        private void m_txtApplyID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same as the card ID limit but at 20 characters. The length is taken after trimming,
            // so leading and trailing spaces do not count toward it.
            if (m_txtApplyID.Text.Trim().Length >= 20 && !char.IsControl(e.KeyChar))
            {
                m_mthSetTips(m_txtApplyID, "筛查档案编号/申请单号最长20位,请确认.");
                e.Handled = true;
            }
        }
        /// <summary>
        /// 设置默认疾病诊断/病理诊断
        /// </summary>
        private void m_mthSetDefalutPatholoyDiagnoses()
        {
            string m_strPatinfo = m_txtPatholoyDiagnoses.Text;
            string m_strSee = m_txtPatholoySaw.Text;
            // The defaults are changed only when each box is blank or holds exactly
            // m_strDefalutPatholoyDiagnoses after trimming. Any other text in either box is kept.
            if (!String.IsNullOrWhiteSpace(m_strPatinfo) && m_txtPatholoyDiagnoses.Text.Trim() != m_strDefalutPatholoyDiagnoses) return;
            if (!String.IsNullOrWhiteSpace(m_strSee) && m_txtPatholoySaw.Text.Trim() != m_strDefalutPatholoyDiagnoses) return;
            // Index 2 is level 1 ("1类"). When both manual levels are 1, the default fills both
            // boxes.
            if (m_cboLeftBI_RADS_Manual.SelectedIndex == 2 && m_cboRightBI_RADS_Manual.SelectedIndex == 2)
            {
                // m_mthContentChanged is detached during the assignment, so it does not run for
                // this programmatic text change, and it is reattached right after.
                m_txtPatholoyDiagnoses.TextChanged -= m_mthContentChanged;
                m_txtPatholoySaw.TextChanged -= m_mthContentChanged;

                m_txtPatholoyDiagnoses.Text = m_txtPatholoySaw.Text = m_strDefalutPatholoyDiagnoses;

                m_txtPatholoyDiagnoses.TextChanged += m_mthContentChanged;
                m_txtPatholoySaw.TextChanged += m_mthContentChanged;
            }
            else if (m_cboLeftBI_RADS_Manual.SelectedIndex == 0 && m_cboRightBI_RADS_Manual.SelectedIndex == 0)
            {
                // With "无" as the manual level on both sides, the automatic levels decide, and
                // both at level 1 fill the default.
                if (m_cboRightBI_RADS.SelectedIndex == 2 && m_cboLeftBI_RADS.SelectedIndex == 2)
                {
                    m_txtPatholoyDiagnoses.TextChanged -= m_mthContentChanged;
                    m_txtPatholoySaw.TextChanged -= m_mthContentChanged;

                    m_txtPatholoyDiagnoses.Text = m_txtPatholoySaw.Text = m_strDefalutPatholoyDiagnoses;

                    m_txtPatholoyDiagnoses.TextChanged += m_mthContentChanged;
                    m_txtPatholoySaw.TextChanged += m_mthContentChanged;
                }
            }
            else
            {
                // Any other manual combination clears boxes that still hold the default.
                // m_mthContentChanged is not detached for these assignments.
                if (m_txtPatholoyDiagnoses.Text.Trim() == m_strDefalutPatholoyDiagnoses)
                    m_txtPatholoyDiagnoses.Text = string.Empty;
                if (m_txtPatholoySaw.Text.Trim() == m_strDefalutPatholoyDiagnoses)
                    m_txtPatholoySaw.Text = string.Empty;
            }
        }
        /// <summary>
        /// 真阳
        /// </summary>
        private void TruePositiveCheckedBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!NewPatient)
            {
                // XOR flips bit value 2 of PositiveStatus on each change, and the false-positive
                // box flips bit value 1. Example: from 0, this box gives 2, the other box gives 3,
                // and this box again gives 1. Thumbnails restart at page 1 after each flip; for a
                // new patient nothing changes.
                this.PositiveStatus ^= 2; // 取决于选中按钮状态         
                _pageIdx = 1;
                m_mthRefreshThumbnail();
            }

        }
        private void FalsePositiveCheckedBox_CheckedChanged(object sender, EventArgs e)
        {
            
            // This flag follows the box even for a new patient, while the PositiveStatus bit flips
            // only otherwise.
            m_blnShowFalsePositive = FalsePositiveCheckedBox.Checked;

            if (!NewPatient)
            {
                this.PositiveStatus ^= 1; // 取决于选中按钮状态

                _pageIdx = 1;
                m_mthRefreshThumbnail();
            }
        }
    }
}
