/*
 * Runs the multi-track child window, which hosts a WPF track control inside a WinForms split
 * panel. The constructor loads the current file, then restores window size and tick selection from
 * the display config, and FormClosed writes them back. tickChangeCallback rebuilds the tick combo
 * from the file's time base. The chord-analysis button reads display events window by window and
 * keeps sustained notes from selected melodic tracks. It names a chord for each window, then
 * merges, trims and filters the segments into _oDawFile._oAnalySepaList before repainting. Edit
 * commands are passed to the control, with exceptions sent to ComOperation.exception.
 */
using MuLogicalWpf;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using SysaZo;
using MuLogicalMid;

namespace MuLogical
{
	/****************************************************************************/
	/*		DFMultiTrckForm															*/
	/****************************************************************************/
	// 
	public partial class DFMultiTrckForm	:	MuLogicalMultiTrckChildForm
	{
		public DFMultiTrckForm()
		{
			InitializeComponent();
			splitContainer1.BackColor = ComDatas._oBackColor;
			// The parent and culture are set before makeMenuItem, since the menu is built after
			// they are known.
			dfMultiTrckControl1._oParent = this;
			dfMultiTrckControl1._sCultureName = ComDatas._oConfManager._oOption._sCultureName;
			dfMultiTrckControl1.makeMenuItem();

			// _oPanel is the base class's panel, given the left split pane; _oCheckBoxList, which
			// is resized in splitContainer1_Panel1_SizeChanged, also comes from the base class.
			_oPanel = splitContainer1.Panel1;
			_isScore = false;

			this.newFile();							// 最初はファイルを読み込んで、グラフを描画する
			// For en-US the stored size is divided by 1.12, and FormClosed multiplies by 1.12
			// again. Example: a stored width of 1120 opens at 1000 and is saved back as 1120.
			if(ComDatas._oConfManager._oOption._sCultureName == "en-US"){
				Size = new System.Drawing.Size((int)Math.Round(ComDatas._oConfManager._oDispState._iMultiWidth / 1.12), (int)Math.Round(ComDatas._oConfManager._oDispState._iMultiHeight / 1.12));
			}else{
				Size = new System.Drawing.Size(ComDatas._oConfManager._oDispState._iMultiWidth, ComDatas._oConfManager._oDispState._iMultiHeight);
			}
			dfMultiTrckControl1.setDispFromConf();	// 設定ファイルから復元する。読み込んだファイルと別のファイルができないよう順序を逆にしてある
			// -1 means no saved tick choice. The default index 3 is the time base / 4
			// (sixteenth-note) entry added by tickChangeCallback.
			if(ComDatas._oConfManager._oDispState._iMultiTickIndex != -1){
				getToolStripTickComboBox().SelectedIndex = ComDatas._oConfManager._oDispState._iMultiTickIndex;
			}else{
				getToolStripTickComboBox().SelectedIndex = 3;
			}
		}
		/// <summary>
		/// The base class reaches the hosted control and the tick combo through these two
		/// overrides.
		/// </summary>
		protected override MuLogicalUserControl getUserControl()
		{
			return dfMultiTrckControl1;
		}
		protected override System.Windows.Forms.ToolStripComboBox getToolStripTickComboBox()
		{
			return toolStripTickCombo;
		}
		 // ====================================================================
		public void showAnalySepaForm(DFAnalySepaData oSepaData)
		{
			// ShowDialog is modal, so this call returns only after the segment dialog closes.
			DFSetAnalySepaForm oForm = new DFSetAnalySepaForm(oSepaData);

			oForm.ShowDialog();
		}
		public override void newFile()
		{
			base.newFile();
			// Rebuilds the tick labels with the newly loaded file's time base before the control
			// is pointed at the file.
			tickChangeCallback(ComDatas._oDawFile._usTimeBase);
			dfMultiTrckControl1._oDawFile	= ComDatas._oDawFile;
			// Painting is done only when the control reports it has loaded.
			if(dfMultiTrckControl1._isLoad){
				dfMultiTrckControl1.paint();	// 上記を実施するとオプションとインストが描画されてしまっているので一旦描画して上書きする
			}
		}
        public override void tickChangeCallback(ushort usOrgTimeBase)
        {
            // The index is saved before Items.Clear and restored afterwards. Setting SelectedIndex
            // raises SelectedIndexChanged when the value changes.
            int iSelectIndex = getToolStripTickComboBox().SelectedIndex;

			getToolStripTickComboBox().Items.Clear();
			if(ComDatas._oConfManager._oOption._sCultureName == "en-US"){
				// Entries use integer division of the time base. Example: 480 gives 480, 240, 160,
				// 120, 80, 60, 40 and 30, plus the fixed 1-tick entry, for nine in total.
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - quarter note", ComDatas._oDawFile._usTimeBase));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - eighth note", ComDatas._oDawFile._usTimeBase/2));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - eighth note triplet", ComDatas._oDawFile._usTimeBase/3));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - sixteenth note", ComDatas._oDawFile._usTimeBase/4));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - sixteenth note triplet", ComDatas._oDawFile._usTimeBase/6));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - thirty second note", ComDatas._oDawFile._usTimeBase/8));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - thirty second note triplet", ComDatas._oDawFile._usTimeBase/12));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - sixty four note", ComDatas._oDawFile._usTimeBase/16));
			}else{
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 4分音符", ComDatas._oDawFile._usTimeBase));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 8分音符", ComDatas._oDawFile._usTimeBase/2));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 4分3連符", ComDatas._oDawFile._usTimeBase/3));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 16分音符", ComDatas._oDawFile._usTimeBase/4));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 8分3連符", ComDatas._oDawFile._usTimeBase/6));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 32分音符", ComDatas._oDawFile._usTimeBase/8));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 16分3連符", ComDatas._oDawFile._usTimeBase/12));
				getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 64分音符", ComDatas._oDawFile._usTimeBase/16));
			}
			getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick", 1));
			getToolStripTickComboBox().SelectedIndex = iSelectIndex;
		}
        public override void setCopyCutEnabled()
        {
           dfMultiTrckControl1.setCopyCutEnabled();
        }
		public override void setPasteEnabled(bool isEnable)
		{
			dfMultiTrckControl1.setPasteEnabled(isEnable);
		}
		public override void paste()
		{
			try{
                // Paste goes to the hosted control with a null argument.
                dfMultiTrckControl1.paste(null);
            }catch(Exception oExcept){ ComOperation.exception(oExcept); }
		}
		public override void pasteOption()
		{
			try{
                showPasteOption();
            }catch(Exception oExcept){ ComOperation.exception(oExcept); }
		}
		public override void delete(string sDoStr)
		{
			try{
                dfMultiTrckControl1.delete(sDoStr);
            }catch(Exception oExcept){ ComOperation.exception(oExcept); }
		}

		// ====================================================================
#region element -----------------------------------------------------------
		 // ====================================================================
		private void DFMultiTrckForm_Move(object sender, EventArgs e)
		{
			// Refreshes the parent form each time this child window moves.
			ParentForm.Refresh();
		}
		 // ====================================================================
		protected void toolStripTickCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			toolStripTickComboSelectedIndexChanged(sender, e);
		}
		protected void toolStripQuantize_Click(object sender, EventArgs e)
		{
			toolStripQuantizeClick(sender, e);
		}
		private void toolStripChordAnaly_Click(object sender, EventArgs e)
		{
            try{
                // Any earlier analysis is cleared so the new segment list replaces it rather than
                // being appended to it.
                ComDatas._oDawFile._oAnalySepaList.Clear();
				// ------------------------------------------------------------
				long	lStart = 0;			// 切り出し点 midiデータ
				long	lEnd = 0;
				bool	isEnd = false;
				DFAnalySepaData oPreData = null;
				DFAnalySepaData oPreChordData = null;
				// ------------------------------------------------------------
				ComDatas._oDawFile.setMidEvntListFirst(ComOperation.EnNodeType.EnNodeType_Disp);
				while(isEnd == false){
					// ------------------------------------------------------------
					List<MidEvntData> oMidEvntDataList = ComDatas._oDawFile.getMidEvntList(ComOperation.EnNodeType.EnNodeType_Disp, lStart, ref lEnd, ref isEnd, false);
					// ------------------------------------------------------------
					DFAnalySepaData oSepaData = new DFAnalySepaData();
					// Both window times start from lStart, and _lEndTime starts at 0, so the note
					// end times below can only push it later.
					oSepaData._lStartTime = lStart;
					// ------------------------------------------------------------
                    if(oPreData != null){
						// 前回を取得
						foreach(MidChannelData oMidChannelData in oPreData._oMidChannelDataList){
							// Notes from the previous window that still sound after this window
							// starts are carried in, and they can extend this segment's end time.
							if(oMidChannelData._oMidOffChannelData._lTime > lStart){
								if(oSepaData._lEndTime < oMidChannelData._oMidOffChannelData._lTime){
									oSepaData._lEndTime = oMidChannelData._oMidOffChannelData._lTime;
								}
								oSepaData._oMidChannelDataList.Add(oMidChannelData);
							}
						}
					}
					foreach(MidEvntData oMidEvntData in oMidEvntDataList){
						// コード進行指定トラック以外は除去
						if( (oMidEvntData._oTrckData._usChannelNo != 127) &&		// control以外
							(oMidEvntData._oTrckData._isDrum == false) ){			// ドラム以外
							// ------------------------------------------------------------
							// 対象チャンネルでなければ飛ばす
							bool	isSelectTrck = false;
							// Tracks are matched by reference against the track data of each
							// selected track number; unselected tracks are skipped.
							foreach(int iTrckNo in dfMultiTrckControl1._oSelectTrckNoList){
								if(ComDatas._oDawFile.getTrckData(iTrckNo) == oMidEvntData._oTrckData){
									isSelectTrck = true;
									break;
								}
							}
							if(isSelectTrck == false){
								continue;
							}
							// ------------------------------------------------------------
							if(oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel){
								MidChannelData	oMidChannelData	= (MidChannelData)oMidEvntData;
								// 音を格納
								if(	(oMidChannelData._enChType == MidDefs.EnChType.EnChType_NoteOn) && 
									((oMidChannelData._oMidOffChannelData._lTime - oMidChannelData._lTime) >= (ComDatas._oConfManager._oOption._usTimeBase / 8)) ){
									// This start time is replaced only while it is still 0, so a
									// first window at tick 0 starts at its first kept note
									// instead.
									if(oSepaData._lStartTime == 0){
										oSepaData._lStartTime = oMidChannelData._lTime;
									}
									if(oSepaData._lEndTime < oMidChannelData._oMidOffChannelData._lTime){
										oSepaData._lEndTime = oMidChannelData._oMidOffChannelData._lTime;
									}
									oSepaData._oMidChannelDataList.Add(oMidChannelData);
								}
							}
						}
					}
					// ------------------------------------------------------------
					if(oSepaData._oMidChannelDataList.Count > 0){
						// analyNew runs only for windows holding notes; windows with none are
						// skipped, and oPreData keeps its value.
						oSepaData.analyNew();
						// Consecutive windows are compared by Chord1 only. The same name extends
						// the previous chord's end time and adds this window's notes to it, while
						// a new name starts a new list entry.
						if(oSepaData._isChord){
							// 前回と異なるコードであれば登録
							if( (oPreChordData != null) && 
								(oSepaData.Chord1.Equals(oPreChordData.Chord1)) ){
								// 前回と同じコードであれば終了時刻の更新
								oPreChordData._lEndTime = oSepaData._lEndTime;
								for(int ii = 0 ; ii < oSepaData._oNoteSortSet.count() ; ii++){
									int	iNote = oSepaData._oNoteSortSet.at(ii);
									oPreChordData._oNoteSortSet.add(iNote);
								}
							}else{
								// コード変換点の登録
								ComDatas._oDawFile._oAnalySepaList.Add(oSepaData);
								oPreChordData = oSepaData;
							}
						}
						// oPreData advances even when no chord was named, so carry-over always
						// comes from the latest window that had notes.
						oPreData	= oSepaData;
					}
					lStart			= lEnd;
				}
				// ------------------------------------------------------------
				// endのみのものを除去
				List<DFAnalySepaData> oAnalySepaDataList = new List<DFAnalySepaData>();
				// Second pass: each entry except the last has its end clipped to the next entry's
				// start. It is kept only if it lasts at least time base / 4, while the last entry
				// is always kept. Example: with a time base of 480, 0..100 is dropped because 100
				// < 120.
				for(int ii = 1 ; ii <= ComDatas._oDawFile._oAnalySepaList.Count ; ii++){
                    DFAnalySepaData oPreSepaData = ComDatas._oDawFile._oAnalySepaList[ii-1];
					DFAnalySepaData oAftSepaData = null;
					if(ii < ComDatas._oDawFile._oAnalySepaList.Count){
						oAftSepaData = ComDatas._oDawFile._oAnalySepaList[ii];
					}
					// ------------------------------------------------------------
					// 次との前後調整
					if(oAftSepaData == null){
						// 登録
						oAnalySepaDataList.Add(oPreSepaData);
					}else{
						// 終了点が次の始まりを超えていれば調整
						if(oAftSepaData._lStartTime < oPreSepaData._lEndTime){
							oPreSepaData._lEndTime = oAftSepaData._lStartTime;
						}
						// 16分未満であれば登録しない
						if((oPreSepaData._lEndTime - oPreSepaData._lStartTime) >= (ComDatas._oConfManager._oOption._usTimeBase / 4)){
							// 登録
							oAnalySepaDataList.Add(oPreSepaData);
						}
					}
				}
				ComDatas._oDawFile._oAnalySepaList = oAnalySepaDataList;
				// ------------------------------------------------------------
				// 2連続のを除去
				List<DFAnalySepaData> oAnalySepaDataList1 = new List<DFAnalySepaData>();
				// Third pass: dropping short entries can leave two same-name neighbours, which are
				// merged here. Example: C, then a dropped short G, then C becomes one C covering
				// both.
				DFAnalySepaData	oOldChordData = null;
				for(int ii = 0 ; ii < ComDatas._oDawFile._oAnalySepaList.Count ; ii++){
					DFAnalySepaData oSepaData = ComDatas._oDawFile._oAnalySepaList[ii];
					// ------------------------------------------------------------
					// 1個前
					if( (oOldChordData != null) &&
						oOldChordData.Chord1.Equals(oSepaData.Chord1)){
						// oOldChordData統合
						oOldChordData._lEndTime = oSepaData._lEndTime;
						for(int jj = 0 ; jj < oSepaData._oNoteSortSet.count() ; jj++){
							int	iNote = oSepaData._oNoteSortSet.at(jj);
							oOldChordData._oNoteSortSet.add(iNote);
						}
						continue;
					}
					oAnalySepaDataList1.Add(oSepaData);
					oOldChordData = oSepaData;
				}
				// The final list is stored before paint, which then draws these segments.
				ComDatas._oDawFile._oAnalySepaList = oAnalySepaDataList1;
				// ------------------------------------------------------------
				// 再描画
				dfMultiTrckControl1.paint();
			}catch(Exception oExcept){ ComOperation.exception(oExcept); }
		}
		 // ====================================================================
		private void DFMultiTrckForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		    try {
                // When the window is maximized, only the flag is saved and the stored size is left
                // as it was.
                if(this.WindowState == System.Windows.Forms.FormWindowState.Maximized){
					ComDatas._oConfManager._oDispState._isChildMax	= true;
                }else{
					// Multiplying by 1.12 for en-US reverses the division in the constructor.
					double dScale = (ComDatas._oConfManager._oOption._sCultureName == "en-US") ? 1.12 : 1.0;
					ComDatas._oConfManager._oDispState._iMultiHeight = (int)Math.Round(this.Size.Height * dScale);
					ComDatas._oConfManager._oDispState._iMultiWidth = (int)Math.Round(this.Size.Width * dScale);
					ComDatas._oConfManager._oDispState._isChildMax	= false;
                }
				// This saved index is read back in the constructor, where -1 falls back to index
				// 3.
				ComDatas._oConfManager._oDispState._iMultiTickIndex	= getToolStripTickComboBox().SelectedIndex;

				dfMultiTrckControl1.setConfFromDisp();
            }catch(Exception oExcept){ ComOperation.exception(oExcept); }
		}
		 // ====================================================================
		private void splitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
		{
            try{
				// ------------------------------------------------------------
				foreach(System.Windows.Forms.CheckBox oCheckBox in _oCheckBoxList){
					oCheckBox.Size = new System.Drawing.Size(this.splitContainer1.Panel1.Width - 52, 27);
				}
			}catch(Exception oExcept){ ComOperation.exception(oExcept); }
		}
		 // ====================================================================
		private void DFMultiTrckForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drag-and-drop on this window is handed to the main window's handlers.
			ComDatas._oMuLogical.MuLogical_DragDrop(sender, e);
		}
		 // ====================================================================
		private void DFMultiTrckForm_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			ComDatas._oMuLogical.MuLogical_DragEnter(sender, e);
		}
#endregion element --------------------------------------------------------
	}
}
