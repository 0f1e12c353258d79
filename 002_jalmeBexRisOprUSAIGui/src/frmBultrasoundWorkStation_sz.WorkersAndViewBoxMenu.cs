/*
 * Handles the ultrasound workstation form's user-interface events: it saves captured frames, opens
 * the track-record window, keeps date text boxes in step with their pickers, loads the template
 * tree and the three patient lists, changes an image's status across the controller's collections,
 * and runs the thumbnail context-menu actions. Most work is passed to `this.objController`, cast
 * to `clsCtlBultrasoundWorkStation_AI`. The form keeps shared state in `_activatedImageInfo`,
 * `strFileName` and the manual left and right image lists. Each BackgroundWorker pair disables its
 * controls through `Invoke` in `DoWork` and enables them again in the `finally` of
 * `RunWorkerCompleted`. Most failures are written to the log through `clsLogText` and are not
 * shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using jalmeBex.Pacs.Control.Dicom.Gui;
using System.IO;
using jalmeBex.Ris.ValueObject;
using UtilityLibrary.WinControls;
using jalmeBex.Base.Gui;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using System.Management;
using jalmeBex.Pub.Utility;
using jalmeBex.Base.ObjectGenerator;

namespace jalmeBex.Ris.Opr.US_AI.Gui {
	public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base {

		#region 字段
		/// <summary>
		/// Each context-menu handler sets this from the clicked item's image info before checking
		/// that the file exists, so the last clicked path stays here until the next click.
		/// </summary>
		private string strFileName;


		internal System.Windows.Forms.ListView lsvApplyList;
		internal System.Windows.Forms.ListView lsvRegisterList;
		internal System.Windows.Forms.ListView lsvFinishList;
		public jalmeBex.Pacs.Control.Dicom.Gui.ctlViewBox ctlViewBox1;
		internal UtilityLibrary.WinControls.OutlookBar outlookBar;
		private System.Windows.Forms.Button m_btnQueryApplyList;
		private System.Windows.Forms.Button m_btnRefresh;
		private System.Windows.Forms.Button m_btnRegFinish;
		internal System.Windows.Forms.DateTimePicker m_dtpRecordDate;
		internal System.Windows.Forms.DateTimePicker m_dtpDeliverDate;
		internal System.Windows.Forms.TextBox m_txtName;
		internal System.Windows.Forms.Panel m_pnlImgView;
		private System.Windows.Forms.Label m_lblProgressMsg;
		internal System.Windows.Forms.TextBox m_txtRecordDate;
		internal System.Windows.Forms.TextBox m_txtDeliverDate;
		internal System.Windows.Forms.TreeView m_trvTemplate;
		public FlowLayoutPanel flowLayoutPanel1;
		public FlowLayoutPanel flowLayoutPanel2;
		internal TextBox m_txtReportDate;
		internal DateTimePicker m_dtpReportDate;
		/// <summary>
		/// Starts false. `ctlViewBox_PositiveChanged` sets it to true whenever an image's status
		/// changes, which marks that the candidate results must be evaluated again.
		/// </summary>
		public bool CanCalculateBIRADS {
			get;
			set;
		} = false;
		/// <summary>
		/// The form does no sex handling of its own here; the controller does all of it.
		/// </summary>
		private void m_cboSex_SelectedIndexChanged(object sender, EventArgs e) {
			((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthResetDefaultSex();
		}

		/// <summary>
		/// 线程进度显示
		/// </summary>
		/// <param name="p_strProgressMsg">进度字符串</param>
		public void m_mthThreadSyyUploadProgressMsg(string p_strProgressMsg) {
			// A call from a worker thread, once the label's handle exists, is marshalled through
			// the form's `Invoke`. Any other call sets the text directly on the calling thread.
			if (m_lblProgressMsg.InvokeRequired && m_lblProgressMsg.IsHandleCreated) {
				this.Invoke(new EventHandler(delegate {
					m_lblProgressMsg.Text = p_strProgressMsg;
				}));
			}
			else {
				m_lblProgressMsg.Text = p_strProgressMsg;
			}
		}
		#endregion

		private void m_btnExit_Click(object sender, EventArgs e)
		{
			// Closing the form ends any further handling in this form.
			this.Close();
		}

		/// <summary>
		/// 截图完成后的操作（截图时触发）
		/// </summary>
		public void m_mthCaptured(object sender, CapturedEventArgs e) {
			// Runs on every capture. It saves the image under the current report and patient,
			// queues the returned record for upload, and registers the saved file with the
			// controller.
			clsRISImageInfo objImageInfoVO = null;
			clsRISImageInfo vo = null;
			string strFileFullName = string.Empty;
			Image objOriginalImage = null;

			try {
				//参数初始化
				objOriginalImage = e.CapturedImage;
				// The file manager is created on first use and then reused for later captures.
				if (m_objManager == null) {
					m_objManager = new clsImageFileManager();
				}

				//截取到当前图片
				if (m_objCurrentItem != null && m_objCurrentItem.Tag != null && !string.IsNullOrEmpty(m_strReportID)) {
					// Nothing is saved unless the current list item carries a report in its `Tag`,
					// `m_strReportID` is not empty and the event carries an image.
					if (objOriginalImage != null) {
						// The UTC file time, which counts 100-nanosecond ticks, is turned into a
						// decimal string and passed as an identifier for this capture.
						string UID3 = System.Convert.ToString(DateTime.Now.ToFileTimeUtc()); 
						objImageInfoVO = m_objManager.m_objSaveImageInfoWithMac(m_strReportID,
							(m_objCurrentItem.Tag as clsUltraSoundReport).m_strPatientID, "US", m_dtpRecordDate.Value,
							objOriginalImage, out strFileFullName, out vo, 1, UID3, 0);
						// The upload is queued only when the save returned a record and a thread
						// pool exists.
						if (vo != null && m_objThreadPool != null) {
							//线程池添加
							m_objThreadPool.m_mthAddToQueue(vo);
						}
					}
				}
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
			finally {
				// This runs even if queueing threw. The image is registered with the controller
				// only when the save returned info and a path, and that file is actually on disk.
				if (!string.IsNullOrEmpty(strFileFullName) && objImageInfoVO != null && File.Exists(strFileFullName)) {
					((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthCreateImageVO(new AIclsRISImageInfo(objImageInfoVO));
				}
			}
		}

		/// <summary>
		/// F2 takes the same path as the capture button, called with null sender and arguments.
		/// </summary>
		private void m_mthOKCaptureUserControlKeyPress(object sender, KeyEventArgs e) {
			clsLogText objLogText = new clsLogText();
			try {
				if (m_pnlImgView.Controls != null) {
					//截取按键。截取的操作使用和快捷键一样的方式执行。
					if (e.KeyCode == Keys.F2) {
						m_btnCapture_Click(null, null);
					}
				}
			}
			catch (Exception ex) {
				// Errors from the capture are logged and the key press is otherwise ignored.
				objLogText.LogError(ex.ToString());
			}
		}

		/// <summary>
		/// Reuses the track-record form unless it is null or disposed, shows it as an MDI child of
		/// this form's parent and restores its normal window state.
		/// </summary>
		private void m_mthShowTrackRecord() {
			try {
				if (m_objFrmTR == null || m_objFrmTR.IsDisposed) {
					m_objFrmTR = new frmTrackRecord();
				}
				m_objFrmTR.Show_MDI_Child(this.MdiParent);
				m_objFrmTR.WindowState = FormWindowState.Normal;
				m_objFrmTR.ParamSet = false;
				// Only one of the convex-probe view and the image view is linked to the tracker,
				// and the convex-probe view takes precedence. The AI image box is linked
				// separately whenever it exists.
				if (m_objUSBConvexProbeView != null)
					m_objUSBConvexProbeView._FrmTracker = m_objFrmTR;
				else if (m_objOKImgView != null)
					m_objOKImgView._FrmTracker = m_objFrmTR;
				if (m_objAIImageBox != null)
					m_objAIImageBox._FrmTracker = m_objFrmTR;
			}
			catch (Exception ex) {
				// On failure the user gets a message box and the exception is logged.
				clsLogText objLogText = new clsLogText();
				MessageBox.Show("打开轨迹跟踪失败!");
				objLogText.LogError(ex.ToString());
			}
		}

		//轨迹跟踪按钮 事件
		private void m_btnTrackRecord_Click(object sender, EventArgs e) {
			// When `JudgingAnalysisStatus` returns true for this button's name, the track window
			// is not opened.
			if (JudgingAnalysisStatus("m_btnTrackRecord_Click")) return;//如果检测通过，return
			m_mthShowTrackRecord();
		}

		/// <summary>
		/// Creates the tracker form if needed, detaches it from any MDI parent and hides it, so a
		/// later `m_mthShowTrackRecord` can reattach it.
		/// </summary>
		private void m_mthImageBoxDoubleClick() {
			if (m_objFrmTR == null || m_objFrmTR.IsDisposed) {
				m_objFrmTR = new frmTrackRecord();
			}
			if (m_objFrmTR.MdiParent != null) {
				m_objFrmTR.MdiParent = null;
			}
			m_objFrmTR.Hide();
		}

		private void m_dtpRecordDate_ValueChanged(object sender, EventArgs e) {
			// The text box mirrors the picker as a four-digit year, two-digit month and two-digit
			// day joined by hyphens. The next two handlers do the same for their own pickers.
			this.m_txtRecordDate.Text = m_dtpRecordDate.Value.ToString("yyyy-MM-dd");
		}

		private void m_dtpDeliverDate_ValueChanged(object sender, EventArgs e) {
			this.m_txtDeliverDate.Text = m_dtpDeliverDate.Value.ToString("yyyy-MM-dd");
		}

		private void m_dtpReportDate_ValueChanged(object sender, EventArgs e) {
			this.m_txtReportDate.Text = m_dtpReportDate.Value.ToString("yyyy-MM-dd");
		}

		#region 模板BackgroundWorker
		/// <summary>
		/// Runs on the worker thread. `Invoke` is synchronous, so the tree is disabled before the
		/// template query starts.
		/// </summary>
		private void m_bgwTemplate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
			this.Invoke(new MethodInvoker(delegate { m_trvTemplate.Enabled = false; }));
			try {
				DataTable objTemplateTable = null;
				if (this.objController != null) {
					((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthGetTemplateInfo(
						LoginInfo.m_strEmpID, LoginInfo.m_strDepartmentID, out objTemplateTable);
				}
				// The result stays null if there is no controller or the query throws, and the
				// completed handler then skips building the tree.
				e.Result = objTemplateTable;
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
		}

		/// <summary>
		/// The tree is built only from a `DataTable` result. The `finally` block enables the tree
		/// again even when building fails or there is no result.
		/// </summary>
		private void m_bgwTemplate_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
			try {
				//显示模板树
				if (e != null && e.Result != null && e.Result is DataTable) {
					DataTable objTemplateTable = e.Result as DataTable;
					if (this.objController != null) {
						((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthInitTemplateTree(objTemplateTable);
					}
				}
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
			finally {
				m_trvTemplate.Enabled = true;
			}
		}

		#endregion

		#region 申请列表BackgroundWorker
		/// <summary>
		/// Turns the three lists, the outlook bar and the three list buttons on or off together.
		/// Callers pass false before a load and true in a `finally` block.
		/// </summary>
		internal void m_mthSetListViewEnable(bool p_blnValue) {
			try {
				lsvApplyList.Enabled = p_blnValue;
				lsvRegisterList.Enabled = p_blnValue;
				lsvFinishList.Enabled = p_blnValue;
				outlookBar.Enabled = p_blnValue;
				m_btnQueryApplyList.Enabled = p_blnValue;
				m_btnRegFinish.Enabled = p_blnValue;
				m_btnRefresh.Enabled = p_blnValue;
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
		}

		private void m_bgwApplyList_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
			// Controls are disabled on the UI thread before the apply-list query runs on the
			// worker.
			this.Invoke(new MethodInvoker(delegate { m_mthSetListViewEnable(false); }));
			try {
				ListViewItem[] objTagList = null;
				if (this.objController != null) {
					((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthGetApplyList(out objTagList);
				}
				e.Result = objTagList;
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
		}

		private void m_bgwApplyList_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
			try {
				// The apply list is filled only from a `ListViewItem[]` result. Otherwise the list
				// is left as it was and the controls are still enabled again.
				if (e != null && e.Result != null && e.Result is ListViewItem[] && this.objController != null) {
					ListViewItem[] objTagList = e.Result as ListViewItem[];
					((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthListControlInvoke(lsvApplyList, objTagList);
				}
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
			finally {
				m_mthSetListViewEnable(true);
			}
		}
		#endregion

		#region 已登记和已完成列表BackgroundWorker
		/// <summary>
		/// Status 0 goes under "RegisterList" and status 1 under "FinishList". A null result
		/// becomes an empty array, so both keys are present whenever a controller exists.
		/// </summary>
		private void m_bgwRegAndFinishList_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
			this.Invoke(new MethodInvoker(delegate { m_mthSetListViewEnable(false); }));
			try {
				Dictionary<string, ListViewItem[]> objResultList = new Dictionary<string, ListViewItem[]>();
				if (this.objController != null) {
					ListViewItem[] objRegList = null;
					((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthGetListByStatus(0, out objRegList);
					if (objRegList != null) {
						objResultList.Add("RegisterList", objRegList);
					}
					else {
						objResultList.Add("RegisterList", new ListViewItem[0]);
					}
					ListViewItem[] objFinList = null;
					//已完成（已审核，未提交）
					((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthGetListByStatus(1, out objFinList);
					if (objFinList != null) {
						objResultList.Add("FinishList", objFinList);
					}
					else {
						objResultList.Add("FinishList", new ListViewItem[0]);
					}
					// Without a controller the result stays null and neither list is touched.
					e.Result = objResultList;
				}
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
		}

		/// <summary>
		/// The register list gets its array directly. The finish list gets a dictionary, which also
		/// includes a "RetrialList" entry when the result has one.
		/// </summary>
		private void m_bgwRegAndFinishList_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {

			try {
				if (e != null && e.Result != null && e.Result is Dictionary<string, ListViewItem[]>) {
					Dictionary<string, ListViewItem[]> objResultList = e.Result as Dictionary<string, ListViewItem[]>;
					if (objResultList != null && this.objController != null) {
						if (objResultList.ContainsKey("RegisterList")) {
							((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthListControlInvoke(lsvRegisterList, objResultList["RegisterList"]);
						}

						Dictionary<string, ListViewItem[]> objDic = new Dictionary<string, ListViewItem[]>();
						if (objResultList.ContainsKey("FinishList")) {
							if (!objDic.ContainsKey("FinishList")) {
								objDic.Add("FinishList", objResultList["FinishList"]);
							}
						}
						if (objResultList.ContainsKey("RetrialList")) {
							if (!objDic.ContainsKey("RetrialList")) {
								objDic.Add("RetrialList", objResultList["RetrialList"]);
							}
						}
						// The finish list is updated only if at least one of its two keys was
						// found.
						if (objDic.Keys.Count > 0) {
							((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthListControlInvoke(lsvFinishList, objDic);
						}
					}
				}
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
			finally {
				m_mthSetListViewEnable(true);
			}

		}

		//根据条件查询已登记和已完成列表（已审核，未提交）
		public void m_mthRefreshRegAndFinishListByDate(string p_strPatientCard, string p_strPatientName,
			string p_strInPatientID, DateTime p_datBegin, DateTime p_datEnd,int type) {
			// Runs on the calling thread, not on a worker. A `type` of 0 loads only registered
			// cases, 1 only finished ones and 3 both. Any other value queries nothing, and the
			// controls are simply enabled again.
			m_mthSetListViewEnable(false);
			//查询时间精度为天
			string begin = p_datBegin.ToString("yyyy/MM/dd 00:00:00");
			string end = p_datEnd.ToString("yyyy/MM/dd 23:59:59");
			p_datBegin = DateTime.Parse(begin);
			p_datEnd = DateTime.Parse(end);
			try {
				Dictionary<string, ListViewItem[]> objResultList = new Dictionary<string, ListViewItem[]>();

				if (this.objController != null) {
					if (type == 0 || type == 3) {
						ListViewItem[] objRegList = null;
						((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthGetListByStatus(0, p_strPatientCard,
							p_strPatientName, p_strInPatientID, p_datBegin, p_datEnd, out objRegList);
						if (objRegList != null) {
							objResultList.Add("RegisterList", objRegList);
						}
						else {
							objRegList = new ListViewItem[0];
							objResultList.Add("RegisterList", objRegList);
						}
					}

					if (type == 1 || type == 3) {
						ListViewItem[] objFinList = null;
						//已完成（已审核，未提交）
						((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthGetListByStatus(1, p_strPatientCard,
							p_strPatientName, p_strInPatientID, p_datBegin, p_datEnd, out objFinList);
						if (objFinList != null) {
							objResultList.Add("FinishList", objFinList);
						}
						else {
							objFinList = new ListViewItem[0];
							objResultList.Add("FinishList", objFinList);
						}
					}
					if (objResultList != null && objResultList.Count > 0) {
						if (objResultList.ContainsKey("RegisterList")) {
							((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthListControlInvoke(lsvRegisterList, objResultList["RegisterList"]);
							// After either list is filled, the outlook bar is switched to band 1.
							outlookBar.SetCurrentBand(1);
						}

						Dictionary<string, ListViewItem[]> objDic = new Dictionary<string, ListViewItem[]>();
						if (objResultList.ContainsKey("FinishList")) {
							if (!objDic.ContainsKey("FinishList")) {
								objDic.Add("FinishList", objResultList["FinishList"]);
							}
						}
						if (objResultList.ContainsKey("RetrialList")) {
							if (!objDic.ContainsKey("RetrialList")) {
								objDic.Add("RetrialList", objResultList["RetrialList"]);
							}
						}
						if (objDic.Keys.Count > 0) {
							((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthListControlInvoke(lsvFinishList, objDic);
							outlookBar.SetCurrentBand(1);
						}
					}
				}
			}
			catch (Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
			finally {
				m_mthSetListViewEnable(true);
			}

		}
		#endregion

		/// <summary>
		/// 更改图像有效标记 m_intIsPositive
		/// </summary>
		/// <param name="positiveStatus"></param>
		private void ctlViewBox_PositiveChanged(int positiveStatus) {
			// Users without tag permission only get a warning, and no state changes.
			if (!m_blnIsAllowTag) {
				jalmeBex.Pub.Utility.MessageTip.ShowWarning("您尚无权限更改图片的有效无效状态", 500, null, false);
				return;
			}
			// The rest runs only while `m_blnChangePositiveFlag` is set and both the temporary
			// image list and an activated image exist.
			if (m_blnChangePositiveFlag) {
				clsCtlBultrasoundWorkStation_AI objController = (clsCtlBultrasoundWorkStation_AI)this.objController;
				if (objController.m_lstImageTemp == null || _activatedImageInfo == null) return;
				Inf_clsFileService obj_FileService = clsServiceProxyFactory.Create<Inf_clsFileService>();
				string strImageId;
				strImageId = _activatedImageInfo.m_strImageUID;
				//1.状态更新
				if (positiveStatus == 2)//更新无效状态
				{
					//临时db更新--标记插件
					clsImageFileManager.m_lngUpdateValidStatus(strImageId, positiveStatus);
				}
				else {
					// Status 2 is written only by `m_lngUpdateValidStatus`. Any other value is
					// also sent to the file service together with `m_strHospitalID`.
					clsImageFileManager.m_lngUpdateValidStatus(strImageId, positiveStatus);
					//外部文件db更新
					obj_FileService.m_lngUpdatePositive(strImageId, m_strHospitalID, positiveStatus);
				}
				// The positive and valid fields always receive the same value here.
				_activatedImageInfo.m_intIsPositive = _activatedImageInfo.m_intIsValid = positiveStatus;

				//2.上下文状态更新
				string fileName = _activatedImageInfo.m_strFileName;
				//2.1下载情况map按照阴性、阳性、无效 更新
				if (positiveStatus == 2)//无效，移除判断
				{
					// Only bit 4 of the download flags is touched. It is set on status 2 and
					// cleared otherwise, so other bits are kept. For example, 3 becomes 7 and
					// later returns to 3.
					if (objController.downloadImageLesionsDetailDict.ContainsKey(fileName)) {
						objController.downloadImageLesionsDetailDict[fileName] |= 4;
					}
					//清除报告图像缓存--候选集合缓存已经清理，不会再影响到计算
					objController.m_lstRptPath.Clear();
				}
				else//更新有效状态
				{
					if (objController.downloadImageLesionsDetailDict.ContainsKey(fileName)) {
						objController.downloadImageLesionsDetailDict[fileName] &= ~4;
					}
				}
				//阳性改变,候选结果集合需要重新评估
				CanCalculateBIRADS = true;//需要重新计算
				//2.2找到一样图片壳信息，统一状态
				string imageName = fileName.Substring(0, fileName.Length - 5);
				// Images are matched by their file names without the last five characters, so
				// files that differ only in that tail get the same status.
				string imgName = "";
				// The same match and update are applied to `m_lstImage` and then to
				// `m_lstImageTemp`.
				int count = objController.m_lstImage.Count;
				for (int i = 0; i < count; i++) {
					imgName = objController.m_lstImage[i].m_strFileName;
					imgName = imgName.Substring(0, imgName.Length - 5);
					if (imageName == imgName)
						objController.m_lstImage[i].m_intIsPositive = objController.m_lstImage[i].m_intIsValid = positiveStatus;
				}
				count = objController.m_lstImageTemp.Count;
				for (int i = 0; i < count; i++) {
					imgName = objController.m_lstImageTemp[i].m_strFileName;
					imgName = imgName.Substring(0, imgName.Length - 5);
					if (imageName == imgName)
						objController.m_lstImageTemp[i].m_intIsPositive = objController.m_lstImageTemp[i].m_intIsValid = positiveStatus;
				}
				//2.3需要根据状态来更新报告展示列表
				if (objController.reportImageList != null && objController.reportImageList.Count > 0) {
					//先移除、再复制,cantains 对比不了对象，报空指针异常
					List<AIclsRISImageInfo> temp = new List<AIclsRISImageInfo>();
					// Matching report images take the new status. Every entry not at status 2 is
					// then copied into `temp`.
					count = objController.reportImageList.Count;
					for (int i = 0; i < count; i++) {
						imgName = objController.reportImageList[i].m_strFileName;
						imgName = imgName.Substring(0, imgName.Length - 5);
						if (imageName == imgName)
							objController.reportImageList[i].m_intIsPositive = objController.reportImageList[i].m_intIsValid = positiveStatus;
						//不需要参与报告图像选取
						if (objController.reportImageList[i].m_intIsPositive == 2) continue;
						temp.Add(objController.reportImageList[i]);
					}
					// The filtered list replaces the report list, and both flow panels are
					// emptied, only on invalidation. For other statuses `temp` is discarded and
					// only the updated flags remain.
					if (positiveStatus == 2) {
						objController.NeedRefreshReportImageList = true;
						objController.reportImageList.Clear();
						objController.reportImageList = temp;
						flowLayoutPanel1.Controls.Clear();
						flowLayoutPanel1.Refresh();
						flowLayoutPanel2.Controls.Clear();
						flowLayoutPanel2.Refresh();
					}
				}
				//2.4病灶项state更新
				if (objController.LesImageDict != null && objController.LesImageDict.Count > 0) {
					// Lesion entries get only `m_intIsPositive`; their `m_intIsValid` is left as
					// it was.
					foreach (string hashValue in objController.LesImageDict.Keys) {
						imgName = objController.LesImageDict[hashValue].m_strFileName;
						imgName = imgName.Substring(0, imgName.Length - 5);
						if (imageName == imgName)
							objController.LesImageDict[hashValue].m_intIsPositive = positiveStatus;
					}
				}
			}
		}

		private void ctlViewBox_ExportClick() {
		}

		/// <summary>
		/// Acts only on image types 1 to 3, after the user confirms. The group is found by
		/// `m_strDateUTC` and the report ID, and a blank group ID deletes nothing. Any exception,
		/// including a sender or tag of another type, is caught and discarded without logging.
		/// </summary>
		private void 删除ToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				ToolStripMenuItem item = sender as ToolStripMenuItem;
				AIclsRISImageInfo imageInfo = item.Tag as AIclsRISImageInfo;
				int imgType = imageInfo.m_intImageType;
				if (imgType == 1 || imgType == 2 || imgType == 3) {
					if (MessageBox.Show("确定删除该组所有图片？ 包含智能分析原图，智能分析病灶标记图，轨迹跟踪图！",
										   "确定删除", MessageBoxButtons.OKCancel) == DialogResult.OK) {
						string reportId = imageInfo.m_strReportID;
						string fieldId = imageInfo.m_strDateUTC;
						if (!string.IsNullOrWhiteSpace(fieldId)) {
							((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthDeleteListImageByGroupId(fieldId, reportId);
							m_mthRefreshThumbnail();
						}
					}

				}
			} catch { }
		}

		private void 查看大图ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			AIclsRISImageInfo imageInfo = item.Tag as AIclsRISImageInfo;
			strFileName = imageInfo.m_strFileName;
			// The big image is shown only if the path from the tag exists on disk.
			if(File.Exists(strFileName)){
				ctlViewBox1.m_mthShowBigImage(strFileName);
			}
		}

		/// <summary>
		/// 对病灶标注图进行再测量
		/// </summary>
		private void 重新测距ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			AIclsRISImageInfo imageInfo = item.Tag as AIclsRISImageInfo;
			// Only type 2 images are accepted; any other type just gets a warning.
			if(imageInfo.m_intImageType != 2){
				jalmeBex.Pub.Utility.MessageTip.ShowWarning("您选中的是原始图！\r\n功能需要输入病灶标注图，请重新选择", 1000, null, false);
			}else{
				strFileName = imageInfo.m_strFileName;
				if(File.Exists(strFileName)){
					frmImageManager frmImgMgr = new frmImageManager();
					frmImgMgr.SetImagePath(strFileName);
					frmImgMgr.SetPixelToMilliMeter(m_flEquivalent);
					// `ShowDialog` is modal, so the thumbnail is reselected and redrawn only after
					// the editor closes.
					frmImgMgr.ShowDialog();
					//处理后刷新picturebox
					m_mthListViewImageSelected(imageInfo, 0);
				}
			}
		}

		/// <summary>
		/// 前后帧测试，点击菜单出现前后帧大小结节图。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 前后帧toolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			AIclsRISImageInfo imageInfo = item.Tag as AIclsRISImageInfo;
			strFileName = imageInfo.m_strFileName;
			if(File.Exists(strFileName)){
				// The viewer opens only when `m_mthHasFramesAfterLesion` reports more frames for
				// this file. Otherwise the user gets a warning.
				bool hasFrontBehind = frmImageViewer.m_mthHasFramesAfterLesion(strFileName);
				if (hasFrontBehind == false){
					jalmeBex.Pub.Utility.MessageTip.ShowWarning("当前病灶图没有其他角度图像，可尝试查看下一张病灶图", 1000, null, false);
					return ;
				}else{
					frmImageViewer fiv = new frmImageViewer();
					fiv.m_mthSetImagePath(strFileName);
					fiv.ShowDialog();
				}
			}
		}

		private void 发动到报告ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			AIclsRISImageInfo imageInfo = item.Tag as AIclsRISImageInfo;
			strFileName = imageInfo.m_strFileName;
			if(File.Exists(strFileName)){
				// The short name is the text after the last backslash. A name containing ".3." is
				// rejected as a track image before any other check.
				string fileShortName = strFileName.Substring(strFileName.LastIndexOf('\\')+1);
				//分类1：选中图文件是轨迹图，弹出温馨提示，不能讲轨迹图发送到报告
				if(fileShortName.Contains(".3.")){
					jalmeBex.Pub.Utility.MessageTip.ShowWarning("不能将轨迹图发送到报告，请确认", 2000, null, false);
					return;
				}
				string oldShortName = fileShortName;
				//1.获取当前选中图文件名，测量过的分析图会带有UI
				//去掉UI串
				fileShortName = fileShortName.Substring(0,fileShortName.Length-6);
				// A name containing ".L" goes to `flowLayoutPanel1` and the manual left list, and
				// any other name to `flowLayoutPanel2` and the right list.
				bool isLeft =  true;
				if(fileShortName.Contains(".L")){
					 isLeft =  true;
				}else{
					 isLeft =  false;
				}
				//显示，判断是否已经在报告展示列表中？不在则进行发动操作
				//flowLayoutPanel
				blnNewAdd = true;
				//根据是否是左右来取集合对比
				if(isLeft){
					// Each thumbnail in the chosen panel is checked for a file name that contains
					// the trimmed name. The first match warns the user, clears `blnNewAdd` and
					// stops the search.
					foreach (Object ctr in flowLayoutPanel1.Controls)
					{
						clsUcl_ImageSelect m = ctr as clsUcl_ImageSelect;
						clsRISImageInfo vo = m.CurrentVO as clsRISImageInfo;
						string vo_fileName=vo.m_strFileName;
						if(vo_fileName.Contains(fileShortName)){
							jalmeBex.Pub.Utility.MessageTip.ShowWarning(oldShortName+" \n图片已经在报告列表中，请确认", 2000, null, false);
							blnNewAdd = false;
							break;
						}
					}
				}else{
					foreach (Object ctr in flowLayoutPanel2.Controls)
					{
						clsUcl_ImageSelect m = ctr as clsUcl_ImageSelect;
						clsRISImageInfo vo = m.CurrentVO as clsRISImageInfo;
						string vo_fileName=vo.m_strFileName;
						if(vo_fileName.Contains(fileShortName)){
							jalmeBex.Pub.Utility.MessageTip.ShowWarning(oldShortName+" \n图片已经在报告列表中，请确认", 2000, null, false);
							blnNewAdd = false;
							break;
						}
					}
				}
				if(!blnNewAdd)
					return;
				//1.1 图片不在报告显示区域内，询问是否将其发动到报告
				 DialogResult dr = MessageBox.Show("确定将 "+oldShortName+" 发送到报告吗","温馨提示",MessageBoxButtons.YesNo);
				  // Nothing is sent unless the user answers Yes.
				  if(dr == DialogResult.Yes){
				  //2.查找当前集合中匹配的那一组数据，该组集合推送到报告集合中
					for(int  index = 0;index < m_lstImageInfo.Count;index++){
						// Only the first entry of `m_lstImageInfo` whose `m_strDateUTC` occurs in
						// the trimmed name is added. Its `m_strFileName` is changed in place to an
						// absolute path under the startup folder if it does not already contain
						// that folder.
						clsRISImageInfo imgInfo = m_lstImageInfo[index];
						string tempUTC = imgInfo.m_strDateUTC;
						if(fileShortName.Contains(tempUTC)){
							fileShortName = imgInfo.m_strFileName;
							if(!fileShortName.Contains(Application.StartupPath))
								imgInfo.m_strFileName = Application.StartupPath + "\\" + imgInfo.m_strFileName;
							if(isLeft){
								m_lstImageInfo_ManualLeft.Add(imgInfo);
							}else{
								m_lstImageInfo_ManualRight.Add(imgInfo);
							}
							break;
						}
					}
					//3 刷新集合--去重再刷新界面
					if(isLeft){
						// The side's list is reduced to distinct entries with `ImageInfoCompare`,
						// and the whole list is then passed to the controller.
						m_lstImageInfo_ManualLeft = m_lstImageInfo_ManualLeft.Distinct(new ImageInfoCompare()).ToList(); ;
						 ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAddImageToBoxManual(m_lstImageInfo_ManualLeft);
					}else{
						m_lstImageInfo_ManualRight = m_lstImageInfo_ManualRight.Distinct(new ImageInfoCompare()).ToList(); ;
						 ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthAddImageToBoxManual(m_lstImageInfo_ManualRight);
					}
					
				  }
			}
		}

		#region 私有方法



		/// <summary>
		/// 点击测量按钮之前选中的不是测量图，则返回当前设备双声道测量图名
		/// </summary>
		/// <returns></returns>
		private string ctl_ViewBox_GetImageName(){
			// Builds the text-box name, the image-type label and the image UID, joined by hyphens.
			// For example, name "X", type 2 and UID "U" give "X", the type-2 label and "U". Types
			// outside 0 to 3 leave an empty label, and an exception makes the method return an
			// empty string.
			string imageType = "";
			string dcmFileName = "";
			try {
				switch (_activatedImageInfo.ImageType) {
					case 0:
						imageType = "手工采集";
						break;
					case 1:
						imageType = "原图";
						break;
					case 2:
						imageType = "标注图";
						break;
					case 3:
						imageType = "轨迹快照";
						break;
				}
				dcmFileName = this.m_txtName.Text + "-" + imageType + "-" +
							_activatedImageInfo.m_strImageUID;
			} catch(Exception ex) {
				clsLogText objLogText = new clsLogText();
				objLogText.LogError(ex.ToString());
			}
			return dcmFileName;
		}
		#endregion
	}
}
