/*
 * An abstract WPF base for time-axis editor views. Subclasses supply the mapping between canvas X
 * positions and ticks, and this class uses it to place and move a one-pixel cursor line. The
 * cursor is drawn under the shared ComDatas._oSyncCursor lock, and the chosen time is reported to
 * the parent form. It keeps a sorted list of selected track numbers and builds two undoable edits:
 * snapping selected note-ons to the input grid, and pasting clipboard events repeatedly with
 * random velocity and timing. Both edits go through ComDatas.Do with a forward and a swapped
 * reverse argument set. It also handles zoom controls and passes a dropped file to the parent.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MuLogical;
using MuLogicalMid;
using System.Windows.Controls.Primitives;
using System.Reflection;

namespace MuLogicalWpf
{
	public abstract class MuLogicalUserControl : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// Kept ascending by addTrckNo; an equal number is placed after the existing equal ones, so
		/// repeats can occur and removeTrckNo drops only the first.
		/// </summary>
		public List<int> _oSelectTrckNoList = new List<int>();				// 選択中のTrack一覧
		protected Canvas _oCanvas;
		protected ScrollBar _oScrollBarH;
		protected ScrollBar _oScrollBarV;
		public string _sCultureName = "";
		public bool _isLoad = false;
		public MuLogicalChildForm _oParent;
		public DawFile _oDawFile;
		/// <summary>
		/// Zoom percentage; setRateComboBox only selects an entry when this value is one of
		/// DF_RATE_LIST.
		/// </summary>
		public int _iRate = 100;
		protected int _iRateHorizontal = 100;
		/// <summary>
		/// Grid for snapping times; the constructor sets it to a quarter of the configured time
		/// base, e.g. 480 gives 120.
		/// </summary>
		public int _iInputTimeUnit = 1;

		protected double _dDefaultTopHeaderHeight;
		protected double _dDefaultKeyHeight;
		protected double _dDefaultTimeBaseWidth;
		protected double _dKeyTopHeaderHeight;
		protected double _dKeyHeight;				// key文字のサイズが取れないので自ら計算で算出
		protected double _dTimeBaseWidth;			// key文字のサイズが取れないので自ら計算で算出
		/// <summary>
		/// Written by setCursorTime and showCursor(Point), and read through the _lCursorTime
		/// property.
		/// </summary>
		protected long _lCursorTimeP;
		public long _lCursorTime
		{
			get { return _lCursorTimeP; }
		}
		protected bool _isCursorLineShow = false;
		/// <summary>
		/// One rectangle is reused for every redraw; _isCursorLineShow records whether it is
		/// currently in the canvas children, so it is added only once.
		/// </summary>
		protected Rectangle _oCursorLine = new Rectangle();
		protected Random _oRand = new Random();

		protected abstract long getTimeFromXPosition(double X);
		protected abstract double getXPositionFromTime(long lTime);
		public abstract void paint();

		public MuLogicalUserControl()
			: base()
		{
			if (ComDatas._oConfManager != null)
			{
				_iInputTimeUnit = ComDatas._oConfManager._oOption._usTimeBase / 4;
			}
		}

		/// <summary>
		/// Does nothing until _isLoad is set. With a zero canvas width, it stores the time but
		/// draws nothing.
		/// </summary>
		public void setCursorTime(long lCursorTime)
		{
			if (!_isLoad) return;
			_lCursorTimeP = lCursorTime;
			if (_oCanvas.ActualWidth > 0)
			{
				double dP = getXPositionFromTime(lCursorTime);								// draw処理が完了していない場合があるので_oCanvasのwidthが取れない
				double dPAdjust = 0;
				// Scrolls by whole canvas widths until the cursor falls on screen, e.g. width 800
				// and dP 1900 give dPAdjust 1600 and dP 300.
				while (dP > _oCanvas.ActualWidth)
				{
					dPAdjust += _oCanvas.ActualWidth;
					dP = dP - _oCanvas.ActualWidth;
				}
				while (dP < 0)																// 負の数もかならず扱うこと
				{
					dPAdjust -= _oCanvas.ActualWidth;
					dP = dP + _oCanvas.ActualWidth;
				}
				if (dPAdjust != 0)
				{
					// When scrolling is needed, the cursor is not drawn here; only the scrollbar
					// value changes.
					_oScrollBarH.Value += dPAdjust;
				}
				else
				{
					showCursor();
				}
			}
		}

		protected void showCursor()
		{
			// Trace records bracket the lock so contention on _oSyncCursor can be followed.
			if (ComDatas._oConfManager._oOption._isThreadTrace)
			{
				ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncCursor",
					MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "showCursor1");
			}
			lock (ComDatas._oSyncCursor)
			{
				double dP = getXPositionFromTime(_lCursorTimeP);
				// Draws the line only if it lies inside the visible width and the canvas is taller
				// than the header; otherwise the line is taken off the canvas.
				if ((dP >= 0) && (dP < _oCanvas.ActualWidth) && (_oCanvas.ActualHeight - _dKeyTopHeaderHeight > 0))
				{
					_oCursorLine.Margin = new Thickness(dP, _dKeyTopHeaderHeight, 0, 0);
					_oCursorLine.Width = 1;
					_oCursorLine.Height = _oCanvas.ActualHeight - _dKeyTopHeaderHeight;
					_oCursorLine.Fill = Brushes.Black;
					if (!_isCursorLineShow)
					{
						_oCanvas.Children.Add(_oCursorLine);
						_isCursorLineShow = true;
					}
				}
				else
				{
					_oCanvas.Children.Remove(_oCursorLine);
					_isCursorLineShow = false;
				}
			}
			if (ComDatas._oConfManager._oOption._isThreadTrace)
			{
				ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncCursor",
					MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "showCursor1");
			}
		}

		protected void showCursor(Point oCanvasPoint)
		{
			if (ComDatas._oConfManager._oOption._isThreadTrace)
			{
				ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncCursor",
					MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "showCursor2");
			}
			lock (ComDatas._oSyncCursor)
			{
				// The clicked X is turned into a time and passed through
				// ComUtil.roundInputTimeUnit with _iInputTimeUnit, then mapped back, so the line
				// sits on the grid and not under the mouse.
				_lCursorTimeP = ComUtil.roundInputTimeUnit(getTimeFromXPosition(oCanvasPoint.X), _iInputTimeUnit);
				double dP = getXPositionFromTime(_lCursorTimeP);
				if ((dP >= 0) && (dP < _oCanvas.ActualWidth) && (_oCanvas.ActualHeight - _dKeyTopHeaderHeight > 0))
				{
					_oCursorLine.Margin = new Thickness(dP, _dKeyTopHeaderHeight, 0, 0);
					_oCursorLine.Width = 1;
					_oCursorLine.Height = _oCanvas.ActualHeight - _dKeyTopHeaderHeight;
					_oCursorLine.Fill = Brushes.Black;
				}
				// 幅が画面外になったときにカーソルラインを消しているが、それ以外のタイイミングでは
				// カーソルラインへの色反映を行いたく、下記ではカーソルラインを消さないようにしている
				if ((!_isCursorLineShow) && (dP >= 0) && (dP < _oCanvas.ActualWidth) && (_oCanvas.ActualHeight - _dKeyTopHeaderHeight > 0))
				{
					_oCanvas.Children.Add(_oCursorLine);
					_isCursorLineShow = true;
				}
				// The parent is told the new time even when the line lies outside the canvas.
				_oParent.changeCursorTime(_lCursorTimeP);
			}
			if (ComDatas._oConfManager._oOption._isThreadTrace)
			{
				ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncCursor",
					MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "showCursor2");
			}
		}
		
		/// <summary>
		/// Inserts before the first larger number, or appends, so the list stays ascending.
		/// </summary>
		public virtual void addTrckNo(int iTrckNo)
		{
			bool isSelect = false;
			for (int i = 0; i < _oSelectTrckNoList.Count; i++)
			{
				if (_oSelectTrckNoList[i] > iTrckNo)
				{
					_oSelectTrckNoList.Insert(i, iTrckNo);
					isSelect = true;
					break;
				}
			}
			if (!isSelect)
			{
				_oSelectTrckNoList.Add(iTrckNo);
			}
		}

		public virtual void removeTrckNo(int iTrckNo)
		{
			_oSelectTrckNoList.Remove(iTrckNo);
		}

		public virtual bool isContainSelectTrck(int iTrckNo)
		{
			for (int i = 0; i < _oSelectTrckNoList.Count; i++)
			{
				if (_oSelectTrckNoList[i] == iTrckNo)
				{
					return true;
				}
			}
			return false;
		}

		public virtual void clearTrckNo()
		{
			_oSelectTrckNoList.Clear();
		}

		/// <summary>
		/// For every selected note-on, builds a copy whose start is passed through
		/// roundInputTimeUnit and whose note-off moves by the same amount, so length is kept. For
		/// example, if start 130 becomes 120, note-off 250 becomes 240.
		/// </summary>
		public void tickLine()
		{
			List<MidEvntData> oOldEvntList = new List<MidEvntData>();
			List<MidEvntData> oNewEvntList = new List<MidEvntData>();
			List<DawTrckData> oTrckList = new List<DawTrckData>();
			foreach (ComSelectDatas.StSelectData stSelectData in _oParent._oSelectDatas._oSelectList)
			{
				if (stSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
				{
					MidChannelData oOldMidChannelData = (MidChannelData)stSelectData._oMidEvntData;
					if (oOldMidChannelData._enChType == MidDefs.EnChType.EnChType_NoteOn)
					{
						MidChannelData oNewMidChannelData = new MidChannelData(_oDawFile);
						oNewMidChannelData.copy(oOldMidChannelData);
						oNewMidChannelData._lTime = ComUtil.roundInputTimeUnit(oOldMidChannelData._lTime, _iInputTimeUnit);
						oNewMidChannelData._oMidOffChannelData._lTime = oNewMidChannelData._lTime + oOldMidChannelData._oMidOffChannelData._lTime - oOldMidChannelData._lTime;

						oOldEvntList.Add(oOldMidChannelData);
						oNewEvntList.Add(oNewMidChannelData);
						oTrckList.Add(stSelectData._oMidEvntData._oTrckData);
					}
				}
			}
			// The check is on the selection, not on the collected notes, so a selection with no
			// note-ons still goes through Do with empty lists.
			if (_oParent._oSelectDatas._oSelectList.Count != 0)
			{
				delegateSetMidEvntList oSetFunc = ComDatas.doSetMidEvntList;
				// The forward call swaps old events for new; the reverse call passes the same
				// lists the other way round.
				ComDatas.Do(oSetFunc, new object[] { oTrckList, oOldEvntList, oNewEvntList, true, true, true }, oSetFunc, new object[] { oTrckList, oNewEvntList, oOldEvntList, true, true, true }, MidDefs.DF_DO_TICK_LINE);
			}
		}

		public void setNewNoteRandam(MidChannelData oMidChannelData, int iVelRandom, int iStepStRandom, int iStepEndRandom, DFSetPasteOptionForm.EnStepRandType enStepRandType)
		{
			if (iVelRandom != 0)
			{
				// The amount is 0..iVelRandom and the direction is a coin flip. The change is kept
				// only if the result stays in 1..127, e.g. 100 + 30 is skipped.
				int iRandVel = _oRand.Next(0, iVelRandom + 1);
				if (_oRand.Next(1, 3) == 1)
				{
					if ((oMidChannelData._usVelocity - (ushort)iRandVel) > 0)
						oMidChannelData._usVelocity = (ushort)(oMidChannelData._usVelocity - (ushort)iRandVel);
				}
				else
				{
					if ((oMidChannelData._usVelocity + (ushort)iRandVel) <= 127)
						oMidChannelData._usVelocity = (ushort)(oMidChannelData._usVelocity + (ushort)iRandVel);
				}
			}
			if (iStepEndRandom != 0)
			{
				// The shift is drawn from iStepStRandom..iStepEndRandom inclusive; no shift at all
				// when the end bound is 0. Note-on and note-off always move together.
				int iRandStep = _oRand.Next(iStepStRandom, iStepEndRandom + 1);
				switch (enStepRandType)
				{
					case DFSetPasteOptionForm.EnStepRandType.EnStepRandType_Before:
						// An earlier shift is skipped when it would push the start below 0.
						if ((oMidChannelData._lTime - (ushort)iRandStep) >= 0)
						{
							oMidChannelData._lTime = oMidChannelData._lTime - (ushort)iRandStep;
							oMidChannelData._oMidOffChannelData._lTime = oMidChannelData._oMidOffChannelData._lTime - (ushort)iRandStep;
						}
						break;
					case DFSetPasteOptionForm.EnStepRandType.EnStepRandType_After:
						// A later shift has no upper bound.
						oMidChannelData._lTime = oMidChannelData._lTime + (ushort)iRandStep;
						oMidChannelData._oMidOffChannelData._lTime = oMidChannelData._oMidOffChannelData._lTime + (ushort)iRandStep;
						break;
					case DFSetPasteOptionForm.EnStepRandType.EnStepRandType_Both:
						if (_oRand.Next(1, 3) == 1)
						{
							if ((oMidChannelData._lTime - (ushort)iRandStep) >= 0)
							{
								oMidChannelData._lTime = oMidChannelData._lTime - (ushort)iRandStep;
								oMidChannelData._oMidOffChannelData._lTime = oMidChannelData._oMidOffChannelData._lTime - (ushort)iRandStep;
							}
						}
						else
						{
							oMidChannelData._lTime = oMidChannelData._lTime + (ushort)iRandStep;
							oMidChannelData._oMidOffChannelData._lTime = oMidChannelData._oMidOffChannelData._lTime + (ushort)iRandStep;
						}
						break;
				}
			}
		}

		public void pasteOption(long lInputTime, long lCopyStartTime, long lCopyEndTime, int iCount, int iVelRandom, int iStepStRandom, int iStepEndRandom, DFSetPasteOptionForm.EnStepRandType enStepRandType)
		{
			// Moves the copied range so its start lands on lInputTime.
			long lTimeOffset = lInputTime - lCopyStartTime;
			List<MidEvntData> oOldEvntList = new List<MidEvntData>();
			List<MidEvntData> oNewEvntList = new List<MidEvntData>();
			List<DawTrckData> oOldTrckDataList = new List<DawTrckData>();
			List<DawTrckData> oNewTrckDataList = new List<DawTrckData>();

			// The clipboard events themselves form the old list, each paired with its own track.
			foreach (MidEvntData oMidEvntData in ComDatas._oClipboardData._oMidEvntList)
			{
				oOldEvntList.Add(oMidEvntData);
				oOldTrckDataList.Add(oMidEvntData._oTrckData);
			}
			// Repeat i is shifted by i copy-range lengths. For example, with copy range 480–960,
			// input 1920 and i = 2, an event at 500 lands at 500 + 1440 + 960 = 2900.
			for (int i = 0; i < iCount; i++)
			{
				foreach (MidEvntData oMidEvntData in ComDatas._oClipboardData._oMidEvntList)
				{
					MidEvntData oNewEvntData = null;
					// Creates a fresh object of the same event kind, then copies the source into
					// it.
					switch (oMidEvntData._enEvntType)
					{
						case MidDefs.EnEvntType.EnEvntType_Meta:
							oNewEvntData = new MidMetaData(_oDawFile);
							break;
						case MidDefs.EnEvntType.EnEvntType_Sys:
							oNewEvntData = new MidSysData(_oDawFile);
							break;
						case MidDefs.EnEvntType.EnEvntType_Channel:
							oNewEvntData = new MidChannelData(_oDawFile);
							break;
					}
					oNewEvntData.copy(oMidEvntData);
					oNewEvntData._lTime = oNewEvntData._lTime + lTimeOffset + (lCopyEndTime - lCopyStartTime) * i;
					if (oNewEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
					{
						if (((MidChannelData)oNewEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
						{
							((MidChannelData)oNewEvntData)._oMidOffChannelData._lTime = ((MidChannelData)oNewEvntData)._oMidOffChannelData._lTime + lTimeOffset 
								+ (lCopyEndTime - lCopyStartTime) * i;
							// Randomizing runs once per copy, so each repeat gets its own velocity
							// and timing.
							setNewNoteRandam((MidChannelData)oNewEvntData, iVelRandom, iStepStRandom, iStepEndRandom, enStepRandType);
						}
					}
					oNewEvntList.Add(oNewEvntData);
					// Each new event goes to the track of its source event.
					oNewTrckDataList.Add(oMidEvntData._oTrckData);
				}
			}
			delegateSetMidEvntList oSetFunc = ComDatas.doSetMidEvntList;
			ComDatas.Do(oSetFunc, new object[] { oNewTrckDataList, oOldEvntList, oNewEvntList, false, false, true }, oSetFunc, new object[] { oOldTrckDataList, oNewEvntList, oOldEvntList, true, true, false }, MidDefs.DF_DO_MIDI_EVNT_PASTE);
		}

		#region 表示倍率
		/// <summary>
		/// 表示倍率コンボボックスの並び(%)
		/// </summary>
		private static readonly int[] DF_RATE_LIST = { 50, 75, 100, 150, 200 };

		/// <summary>
		/// 倍率をコンボボックスに表示する(一覧にない倍率のときはコンボボックスをそのままにする)
		/// </summary>
		protected void setRateComboBox(Selector oComboBoxRate)
		{
			// Leaves the combo box as it is when _iRate is not one of DF_RATE_LIST.
			int iIndex = Array.IndexOf(DF_RATE_LIST, _iRate);
			if (iIndex >= 0)
			{
				oComboBoxRate.SelectedIndex = iIndex;
			}
		}

		/// <summary>
		/// コンボボックスの選択から倍率を設定する(一覧外の番号は前の倍率のまま)
		/// </summary>
		protected void setRateFromComboBox(Selector oComboBoxRate)
		{
			// A selection outside the list, including -1 for none, keeps the previous rate.
			if (oComboBoxRate.SelectedIndex >= 0 && oComboBoxRate.SelectedIndex < DF_RATE_LIST.Length)
			{
				_iRate = DF_RATE_LIST[oComboBoxRate.SelectedIndex];
			}
		}

		/// <summary>
		/// 横の倍率(50～300を25刻み)を設定し、上限・下限では＋・－ボタンを無効、その隣では有効にする
		/// </summary>
		protected void setRateHorizontal(int iRateHorizontal, UIElement oButtonPlus, UIElement oButtonMinus)
		{
			// Buttons change only at the limits and their neighbours, so stepping 300 to 275
			// re-enables plus, and 50 to 75 re-enables minus.
			_iRateHorizontal = iRateHorizontal;
			if (_iRateHorizontal == 300)
			{
				oButtonPlus.IsEnabled = false;
			}
			if (_iRateHorizontal == 275)
			{
				oButtonPlus.IsEnabled = true;
			}
			if (_iRateHorizontal == 50)
			{
				oButtonMinus.IsEnabled = false;
			}
			if (_iRateHorizontal == 75)
			{
				oButtonMinus.IsEnabled = true;
			}
		}
		#endregion

		#region ドラッグドロップ
		/// <summary>
		/// ドロップエンター(ファイルならコピー)
		/// </summary>
		protected void MuLogicalUserControl_DragEnter(object sender, DragEventArgs e)
		{
			// Other data leaves e.Effects unchanged.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effects = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// ドロップ(最初のファイルだけ開く)
		/// </summary>
		protected void MuLogicalUserControl_Drop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] asFile = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (asFile.Length > 0)
				{
					// Only the first dropped file is handed to the parent form; the rest are
					// ignored.
					_oParent.MuLogicalChildForm_DragDrop(asFile[0]);
				}
			}
		}
		#endregion
	}
}
