/*
 * Holds one DAW track: its display and score flags, colour, solo and mute state, plugin slot list,
 * and its MIDI events. The events are sorted into time-ordered linked lists by kind, with control
 * changes split across one list per configured display control. Events enter through addEvntData,
 * which routes them by event and channel type, keeps each list ordered by tick, and raises both
 * the track length and the DawFile's display time; removeEvntData undoes this routing after moving
 * any cursor off the removed node. Each list has two independent cursors, one for playback and one
 * for display and saving; setFirstListNode rewinds them and getMidEvntList advances them tick by
 * tick while reporting the next pending tick. pack walks the display cursors to emit delta-timed
 * event bytes ending in an end-of-track event, optionally behind a settings header that unpackMlg
 * reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MuLogicalMid;
using MuLogicalVst;

namespace MuLogical
{
	// トラック設定
	public class DawTrckData
	{
		// 楽譜を作る
		public bool _isSetScore = false;
		// ト音記号
		public bool _isToScore = false;
		// ヘ音記号
		public bool _isHeScore = false;
		// ドラム
		public bool _isDrum = false;
		// 色
		public int _iDrawA = 255;
		/// <summary>
		/// Default colour components. R, G and B are passed by ref to ComUtil.getDrawRandomColor in
		/// the constructor, and unpackMlg overwrites all four from the saved header.
		/// </summary>
		public int _iDrawR = 0;
		public int _iDrawG = 0;
		public int _iDrawB = 100;
		// ソロ
		public bool _isSolo = false;
		// ミュート
		public bool _isMute = false;

		/// <summary>
		/// Playback source of the track. pack stores EnNodeType_Audio as 1 and the MIDI value as 0
		/// in the header byte marked オーディオ, and unpackMlg switches to audio only on a 1, so any
		/// other byte leaves the MIDI default.
		/// </summary>
		public EnPlayType _enPlayType = EnPlayType.EnPlayType_Mid;
		public enum EnPlayType
		{
			EnPlayType_Mid,
			EnNodeType_Audio,
		}

		// プラグイン情報
		public VstPluginTrckInfo _oVstPluginTrckInfo;

		// オーディオ情報
		public bool _isAudioRecEdit = false;

		// MIDIデータ内容（ONイベント）
		public LinkedList<MidEvntData> _oMidNoteOnList = new LinkedList<MidEvntData>();
		/// <summary>
		/// Two cursors per list: the Play node is advanced by getMidEvntList with EnNodeType_Play,
		/// and the Disp node by display walks and by pack. setFirstListNode rewinds both, and
		/// removeEvntData moves them forward when their event is removed, since a node detached
		/// from its LinkedList no longer links to its neighbours.
		/// </summary>
		public LinkedListNode<MidEvntData> _oMidNoteOnListPlayNode;
		public LinkedListNode<MidEvntData> _oMidNoteOnListDispNode;

		// MIDIデータ内容（OFFイベント）
		public LinkedList<MidEvntData> _oMidNoteOffList = new LinkedList<MidEvntData>();
		/// <summary>
		/// Unlike the other lists, note-offs are never stored by addEvntData; setMidNoteOffList
		/// clears this list and refills it from each note-on's _oMidOffChannelData, without
		/// touching these cursors.
		/// </summary>
		public LinkedListNode<MidEvntData> _oMidNoteOffListPlayNode;
		public LinkedListNode<MidEvntData> _oMidNoteOffListDispNode;

		// MIDIデータ内容（ピッチイベント）
		public LinkedList<MidEvntData> _oMidPitchList = new LinkedList<MidEvntData>();
		public LinkedListNode<MidEvntData> _oMidPitchListPlayNode;
		public LinkedListNode<MidEvntData> _oMidPitchListDispNode;

		// MIDIデータ内容（トラック変更イベント・コントロール（ProgramChangeとBankセレクト全部））
		public LinkedList<MidEvntData> _oMidChangeList = new LinkedList<MidEvntData>();
		/// <summary>
		/// Holds program changes and the bank select controls (BankM and BankL) that
		/// addControlEvntData diverts here, so getFirstProgramChangeList finds all three in one
		/// walk.
		/// </summary>
		public LinkedListNode<MidEvntData> _oMidChangeListPlayNode;
		public LinkedListNode<MidEvntData> _oMidChangeListDispNode;

		// MIDIデータ内容（コントロールとカスタム）
		public Dictionary<int, LinkedList<MidEvntData>> _oMidCustomListMap = new Dictionary<int, LinkedList<MidEvntData>>();
		/// <summary>
		/// These maps and _oMidCustomListMap are keyed by index into
		/// ComDatas._oConfManager._oDispControlList, one entry per display control, and the
		/// constructor creates all of them. Every loop over them runs from 0 to Count-1, so the
		/// keys must stay contiguous from 0.
		/// </summary>
		public Dictionary<int, LinkedListNode<MidEvntData>> _oMidCustomListPlayNodeMap = new Dictionary<int, LinkedListNode<MidEvntData>>();
		public Dictionary<int, LinkedListNode<MidEvntData>> _oMidCustomListDispNodeMap = new Dictionary<int, LinkedListNode<MidEvntData>>();

		// MIDIデータ内容（その他----ポリフォニックコントロールプレッシャー，プレッシャー）
		public LinkedList<MidEvntData> _oMidOtherList = new LinkedList<MidEvntData>();
		/// <summary>
		/// Receives polyphonic pressure, channel pressure and any control change whose type matches
		/// no display control.
		/// </summary>
		public LinkedListNode<MidEvntData> _oMidOtherListPlayNode;
		public LinkedListNode<MidEvntData> _oMidOtherListDispNode;

		// MIDIデータ内容（メタ）
		public LinkedList<MidEvntData> _oMidMetaList = new LinkedList<MidEvntData>();
		/// <summary>
		/// Meta events are kept here and, for tempo, rhythm and articulation types, also in the
		/// DawFile's shared lists through setMetaData.
		/// </summary>
		public LinkedListNode<MidEvntData> _oMidMetaListPlayNode;
		public LinkedListNode<MidEvntData> _oMidMetaListDispNode;

		// MIDIデータ内容（システムエクスクルーシブ）
		public LinkedList<MidEvntData> _oMidSysList = new LinkedList<MidEvntData>();
		public LinkedListNode<MidEvntData> _oMidSysListPlayNode;
		public LinkedListNode<MidEvntData> _oMidSysListDispNode;

		// Daw設定
		public DawFile _oDawFile = null;

		// トラック番号
		public int _iTrckNo = 0;

		// トラック名
		public string _sTrckName = "";

		// 内部MIDIトラック番号
		public int _iMidTrckIndex = 0;

		// MIDIファイルチャンネル番号
		public ushort _usChannelNo = (ushort)127;

		// トラック時間
		public long _lTrckTime = 0;
		
		/// <summary>
		/// Takes the next number from the DawFile's shared _iMaxTrckNo counter and advances it, so
		/// a file whose highest number is 3 gives the new track number 4 and the name Track4.
		/// </summary>
		public DawTrckData(DawFile oDawFile)
		{
			_oDawFile = oDawFile;
			_iTrckNo = _oDawFile._iMaxTrckNo + 1;
			_oDawFile._iMaxTrckNo++;
			_sTrckName = string.Format("Track{0}", _iTrckNo);

			// The plugin info is created with a back reference to this track; unpackMlg later
			// appends the saved plugin entries to its list.
			_oVstPluginTrckInfo = new VstPluginTrckInfo(this);

			ComUtil.getDrawRandomColor(false, ref _iDrawR, ref _iDrawG, ref _iDrawB);

			// Creates one empty custom list, with null play and display cursors, for each
			// configured display control; later adds, removals and cursor loops all index these
			// keys directly.
			for (int i = 0; i < ComDatas._oConfManager._oDispControlList.Count; i++)
			{
				LinkedList<MidEvntData> oMidList = new LinkedList<MidEvntData>();
				_oMidCustomListMap[i] = oMidList;
				_oMidCustomListPlayNodeMap[i] = null;
				_oMidCustomListDispNodeMap[i] = null;
			}

			// デフォルトの再生時間を設定
			if (_oDawFile != null)
			{
				// The default length is four times the time base, times 100, so a time base of 480
				// gives 192000 ticks. addEvntData only ever raises _lTrckTime, so this acts as a
				// floor for the track length.
				_lTrckTime = _oDawFile._usTimeBase * 4 * 100;
			}
		}

		/// <summary>
		/// Chooses clefs from the note-on pitches: any note number of 60 or above sets the treble
		/// flag and any below 60 sets the bass flag, so a track spanning both gets both, and an
		/// empty track gets treble only. The note-on list's display cursor serves as the loop
		/// variable and is left on the first node, so a display walk in progress on that list
		/// restarts.
		/// </summary>
		public void setToHeScoreFlg()
		{
			_isToScore = false;
			_isHeScore = false;

			_oMidNoteOnListDispNode = _oMidNoteOnList.First;
			while (_oMidNoteOnListDispNode != null)
			{
				if (((MidChannelData)_oMidNoteOnListDispNode.Value)._usNote >= 60)
				{
					_isToScore = true;
				}
				else
				{
					_isHeScore = true;
				}

				_oMidNoteOnListDispNode = _oMidNoteOnListDispNode.Next;
			}
			_oMidNoteOnListDispNode = _oMidNoteOnList.First;

			// ドラムやコントロールチャンネル以外はどっちでもいいやってことでト音を優先
			if (_isToScore == false && _isHeScore == false)
			{
				_isToScore = true;
			}
		}

		// 最大値
		public long getMaxEvntTime()
		{
			// Finds the latest tick by reading only the last node of each list, which relies on
			// every list being kept in time order. The note-off list is rebuilt first so note ends
			// count, and the note-on list itself is not read. A track with no events returns 0. As
			// a side effect, any note-off cursor refers to a detached node until setFirstListNode
			// runs.
			long lMaxTime = 0;
			// オフ
			setMidNoteOffList();
			if (_oMidNoteOffList.Count > 0)
			{
				if (_oMidNoteOffList.Last.Value._lTime > lMaxTime)
				{
					lMaxTime = _oMidNoteOffList.Last.Value._lTime;
				}
			}

			if (_oMidPitchList.Count > 0)
			{
				if (_oMidPitchList.Last.Value._lTime > lMaxTime)
				{
					lMaxTime = _oMidPitchList.Last.Value._lTime;
				}
			}

			if (_oMidChangeList.Count > 0)
			{
				if (_oMidChangeList.Last.Value._lTime > lMaxTime)
				{
					lMaxTime = _oMidChangeList.Last.Value._lTime;
				}
			}

			if (_oMidOtherList.Count > 0)
			{
				if (_oMidOtherList.Last.Value._lTime > lMaxTime)
				{
					lMaxTime = _oMidOtherList.Last.Value._lTime;
				}
			}

			if (_oMidMetaList.Count > 0)
			{
				if (_oMidMetaList.Last.Value._lTime > lMaxTime)
				{
					lMaxTime = _oMidMetaList.Last.Value._lTime;
				}
			}

			if (_oMidSysList.Count > 0)
			{
				if (_oMidSysList.Last.Value._lTime > lMaxTime)
				{
					lMaxTime = _oMidSysList.Last.Value._lTime;
				}
			}

			for (int i = 0; i < _oMidCustomListMap.Count; i++)
			{
				if (_oMidCustomListMap[i] != null && _oMidCustomListMap[i].Count > 0)
				{
					if (_oMidCustomListMap[i].Last.Value._lTime > lMaxTime)
					{
						lMaxTime = _oMidCustomListMap[i].Last.Value._lTime;
					}
				}
			}

			return lMaxTime;
		}

		// 最初のコントロールを取る
		public MidChannelData getFirstControlData(MidDefs.EnContType enContType)
		{
			// Returns the first event of a control type, or null if there is none. If a display
			// control has that type, only its custom list is consulted: the result is that list's
			// first value, or null when it is empty, and the search stops at the first matching
			// control. Otherwise the other list, where unmatched controls are stored, is scanned
			// for the earliest control of that type.
			MidChannelData oMidChannelData = null;
			bool isFind = false;

			for (int i = 0; i < ComDatas._oConfManager._oDispControlList.Count; i++)
			{
				ConfDispControl oConfDispControl = ComDatas._oConfManager._oDispControlList[i];
				if (enContType == oConfDispControl._enContType)
				{
					if (_oMidCustomListMap[i].First != null)
					{
						oMidChannelData = (MidChannelData)_oMidCustomListMap[i].First.Value;
					}
					isFind = true;
					break;
				}
			}

			if (isFind == false)
			{
				LinkedListNode<MidEvntData> oMidEvntDataNode = _oMidOtherList.First;
				while (oMidEvntDataNode != null)
				{
					MidChannelData oMidData = (MidChannelData)oMidEvntDataNode.Value;
					if (MidDefs.EnChType.EnChType_Control == oMidData._enChType && enContType == oMidData._enContType)
					{
						oMidChannelData = oMidData;
						break;
					}
					oMidEvntDataNode = oMidEvntDataNode.Next;
				}
			}

			return oMidChannelData;
		}

		// 最初のプログラムチェンジを取る
		public List<MidEvntData> getFirstProgramChangeList()
		{
			// Collects the program change and the bank select MSB and LSB at the start of the
			// change list as copies set to tick 0. They are returned in the order bank MSB, bank
			// LSB, program change, and any that were not found are left out, so an empty change
			// list gives an empty result.
			List<MidEvntData> oMidEvntDataList = new List<MidEvntData>();

			MidChannelData oMidProgramChangeData = null;
			MidChannelData oMidBankLData = null;
			MidChannelData oMidBankHData = null;

			// 3つ揃うか、違うデータが出たらbreakする
			_oMidChangeListDispNode = _oMidChangeList.First;
			// The change list's display cursor is the loop variable and is left where the walk
			// stopped, or null at the end.
			while (_oMidChangeListDispNode != null)
			{
				MidChannelData oMidChannelData = (MidChannelData)_oMidChangeListDispNode.Value;

				// The walk stops at a second program change once one is held, or at a repeat of a
				// bank kind already held once a program change is held. For BankM@0, BankL@0,
				// PC@0, PC@960 it stops at PC@960 and returns the three tick-0 copies. For PC@0,
				// BankM@100, BankM@200 it stops at BankM@200 and keeps the bank from tick 100. A
				// bank repeated before any program change replaces the earlier one.
				if ((oMidChannelData._enChType == MidDefs.EnChType.EnChType_Change && oMidProgramChangeData != null) ||
					(oMidChannelData._enChType == MidDefs.EnChType.EnChType_Control && MidDefs.EnContType.EnContType_BankM == oMidChannelData._enContType && oMidProgramChangeData != null && oMidBankHData != null) ||
					(oMidChannelData._enChType == MidDefs.EnChType.EnChType_Control && MidDefs.EnContType.EnContType_BankL == oMidChannelData._enContType && oMidProgramChangeData != null && oMidBankLData != null))
				{
					break;
				}

				if (oMidChannelData._enChType == MidDefs.EnChType.EnChType_Change)
				{
					// A new object is filled with copy so that setting its tick to 0 leaves the
					// event stored in the track where it is.
					oMidProgramChangeData = new MidChannelData(_oDawFile);
					oMidProgramChangeData.copy(oMidChannelData);
					oMidProgramChangeData._lTime = 0;
				}
				else if (oMidChannelData._enChType == MidDefs.EnChType.EnChType_Control && MidDefs.EnContType.EnContType_BankM == oMidChannelData._enContType)
				{
					oMidBankHData = new MidChannelData(_oDawFile);
					oMidBankHData.copy(oMidChannelData);
					oMidBankHData._lTime = 0;
				}
				else if (oMidChannelData._enChType == MidDefs.EnChType.EnChType_Control && MidDefs.EnContType.EnContType_BankL == oMidChannelData._enContType)
				{
					oMidBankLData = new MidChannelData(_oDawFile);
					oMidBankLData.copy(oMidChannelData);
					oMidBankLData._lTime = 0;
				}

				_oMidChangeListDispNode = _oMidChangeListDispNode.Next;
			}

			if (oMidBankHData != null)
			{
				oMidEvntDataList.Add(oMidBankHData);
			}
			if (oMidBankLData != null)
			{
				oMidEvntDataList.Add(oMidBankLData);
			}
			if (oMidProgramChangeData != null)
			{
				oMidEvntDataList.Add(oMidProgramChangeData);
			}

			return oMidEvntDataList;
		}

		// チャンネルを変える
		public void changeChannelNo(ushort usChannelNo, List<MidEvntData> oMidOrgEvntList, List<MidEvntData> oMidNewEvntList, List<DawTrckData> oTrckList)
		{
			// Builds a channel change rather than applying it. For each event in the note-on,
			// pitch, change, other and custom lists, it appends the original, a copy carrying the
			// new channel, and this track to the three output lists at the same index, so entry k
			// of each list describes one replacement. Meta, sys and note-off lists are not walked.
			// The caller's lists are only appended to, so calls for several tracks can share them.
			_changeChannelNo(usChannelNo, this._oMidNoteOnList, oMidOrgEvntList, oMidNewEvntList, oTrckList);
			_changeChannelNo(usChannelNo, this._oMidPitchList, oMidOrgEvntList, oMidNewEvntList, oTrckList);
			_changeChannelNo(usChannelNo, this._oMidChangeList, oMidOrgEvntList, oMidNewEvntList, oTrckList);
			_changeChannelNo(usChannelNo, this._oMidOtherList, oMidOrgEvntList, oMidNewEvntList, oTrckList);
			for (int i = 0; i < _oMidCustomListMap.Count; i++)
			{
				LinkedList<MidEvntData> oMidEvntDataList = _oMidCustomListMap[i];
				_changeChannelNo(usChannelNo, oMidEvntDataList, oMidOrgEvntList, oMidNewEvntList, oTrckList);
			}
		}
		private void _changeChannelNo(ushort usChannelNo, LinkedList<MidEvntData> oMidEvntList, List<MidEvntData> oMidOrgEvntList, List<MidEvntData> oMidNewEvntList, List<DawTrckData> oTrckList)
		{
			foreach (MidEvntData oMidEvntData in oMidEvntList)
			{
				MidChannelData oMidChannelData = new MidChannelData(_oDawFile);
				oMidChannelData.copy(oMidEvntData);

				oMidOrgEvntList.Add(oMidEvntData);
				oMidNewEvntList.Add(oMidChannelData);
				oTrckList.Add(this);

				// The copy's paired note-off, when present, gets the same channel, so the on and
				// off of a note end up on one channel.
				oMidChannelData._usChannelNo = usChannelNo;
				if (oMidChannelData._oMidOffChannelData != null)
				{
					oMidChannelData._oMidOffChannelData._usChannelNo = usChannelNo;
				}
			}
		}

		// コントロールイベントデータ作成
		public static MidChannelData makeControlData(DawFile oDawFile, long lTime, ushort usChannelNo, MidDefs.EnContType enContType, ushort usContValue)
		{
			// Builds a control change at the given tick without adding it to any track;
			// addEvntData later routes it by _enContType.
			MidChannelData oMidChannelData = new MidChannelData(oDawFile);
			oMidChannelData._lTime = lTime;
			oMidChannelData._usChannelNo = usChannelNo;
			oMidChannelData._enChType = MidDefs.EnChType.EnChType_Control;
			oMidChannelData._enContType = enContType;
			oMidChannelData._usContValue = usContValue;
			return oMidChannelData;
		}

		// 音イベントデータ作成
		public static MidChannelData makeNoteData(DawFile oDawFile, long lStTime, long lEndTime, ushort usChannelNo, ushort usNote, ushort usVelocity)
		{
			// Builds a note-on at lStTime with its paired note-off at lEndTime, on the same
			// channel and note, linked through _oMidOffChannelData; the note-off's velocity is not
			// set here. Only the note-on is meant to go through addEvntData, and setMidNoteOffList
			// later collects the off event from it.
			MidChannelData oMidChannelData = new MidChannelData(oDawFile);
			MidChannelData oMidOffChannelData = new MidChannelData(oDawFile);
			oMidChannelData._lTime = lStTime;
			oMidChannelData._usChannelNo = usChannelNo;
			oMidChannelData._enChType = MidDefs.EnChType.EnChType_NoteOn;
			oMidChannelData._usNote = usNote;
			oMidChannelData._usVelocity = usVelocity;
			oMidChannelData._oMidOffChannelData = oMidOffChannelData;
			oMidOffChannelData._lTime = lEndTime;
			oMidOffChannelData._usChannelNo = usChannelNo;
			oMidOffChannelData._enChType = MidDefs.EnChType.EnChType_NoteOff;
			oMidOffChannelData._usNote = usNote;

			return oMidChannelData;
		}

		// MLGデータ
		public void unpackMlg(byte[] bMlgBytes)
		{
			// 0~3：トラック番号
			int iPos = 0;
			// Reads the track settings header. Offsets in the comments count from the start of
			// bMlgBytes, which begins at the track number; pack places the same fields four bytes
			// later, behind its length field. Integers are read as four bytes through
			// ComUtil.int32FromBytes, and flags are single bytes where only 1 sets them, so any
			// other value leaves a fresh track's default. The MIDI data that pack appends after
			// the header is not read here.
			byte[] byInt32 = ComUtil.subBytes(bMlgBytes, iPos, 4);
			_iTrckNo = ComUtil.int32FromBytes(byInt32);
			// The constructor has already taken a number from the counter; this only raises the
			// counter further when the loaded number is higher, so tracks created later do not
			// reuse it.
			if (_iTrckNo > _oDawFile._iMaxTrckNo)
			{
				_oDawFile._iMaxTrckNo = _iTrckNo;
			}
			iPos += 4;

			// 4：楽譜設定
			if (bMlgBytes[iPos++] == 1)
			{
				_isSetScore = true;
			}

			// 5：ト音記号
			if (bMlgBytes[iPos++] == 1)
			{
				_isToScore = true;
			}

			// 6：ヘ音記号
			if (bMlgBytes[iPos++] == 1)
			{
				_isHeScore = true;
			}

			// 7：ドラムチェック
			if (bMlgBytes[iPos++] == 1)
			{
				_isDrum = true;
			}

			// 8~11：色(A)
			byInt32 = ComUtil.subBytes(bMlgBytes, iPos, 4);
			_iDrawA = ComUtil.int32FromBytes(byInt32);
			iPos += 4;

			// 12~15：色(R)
			byInt32 = ComUtil.subBytes(bMlgBytes, iPos, 4);
			_iDrawR = ComUtil.int32FromBytes(byInt32);
			iPos += 4;

			// 16~19：色(G)
			byInt32 = ComUtil.subBytes(bMlgBytes, iPos, 4);
			_iDrawG = ComUtil.int32FromBytes(byInt32);
			iPos += 4;

			// 20~23：色(B)
			byInt32 = ComUtil.subBytes(bMlgBytes, iPos, 4);
			_iDrawB = ComUtil.int32FromBytes(byInt32);
			iPos += 4;

			// 24：ソロ
			if (bMlgBytes[iPos++] == 1)
			{
				_isSolo = true;
			}

			// 25：ミュート
			if (bMlgBytes[iPos++] == 1)
			{
				_isMute = true;
			}

			// 26：再生タイプ
			if (bMlgBytes[iPos++] == 1)
			{
				_enPlayType = EnPlayType.EnNodeType_Audio;
			}

			// 27~30：プラグインリストもらう長さ取得
			int iVstPluginLength = ComUtil.int32FromBytes(ComUtil.subBytes(bMlgBytes, iPos, 4));
			// The plugin count is followed by that many 12-byte entries: unique ID, input position
			// and output position. A count of zero or less reads none, and entries are appended
			// after any already in the plugin list.
			iPos += 4;

			// プラグインリストもらう
			for (int i = 0; i < iVstPluginLength; i++)
			{
				VstPluginTrckPluginData oVstPluginTrckPluginData = new VstPluginTrckPluginData(this._oVstPluginTrckInfo);

				// 31~34：プラグインユニークID
				byte[] byInt = ComUtil.subBytes(bMlgBytes, iPos, 4);
				oVstPluginTrckPluginData._iUniqId = ComUtil.int32FromBytes(byInt);
				iPos += 4;

				// プラグインユニークID(Stringに変換しておく)
				byte[] byUniqId = System.BitConverter.GetBytes(oVstPluginTrckPluginData._iUniqId);
				// Builds a four-character text form of the ID from BitConverter's bytes in reverse
				// order, replacing any byte of 127 or more with '?'. If GetBytes returns 65, 66,
				// 67, 68, the text is "DCBA". The byte order of GetBytes follows the platform's
				// endianness.
				char[] oTempCharList = new char[byUniqId.Length];

				for (int j = 0; j < byUniqId.Length; j++)
				{
					if (byUniqId[j] < 127)
					{
						oTempCharList[(byUniqId.Length - 1) - j] = (char)byUniqId[j];
					}
					else
					{
						oTempCharList[(byUniqId.Length - 1) - j] = '?';
					}
				}
				oVstPluginTrckPluginData._sUniqId = new string(oTempCharList);

				// プラグインインプット位置
				byte[] byInputPos = ComUtil.subBytes(bMlgBytes, iPos, 4);
				oVstPluginTrckPluginData._iChannelInputPos = ComUtil.int32FromBytes(byInputPos);
				iPos += 4;

				// プラグインアウトプット位置
				byte[] byOutputPos = ComUtil.subBytes(bMlgBytes, iPos, 4);
				oVstPluginTrckPluginData._iChannelOutputPos = ComUtil.int32FromBytes(byOutputPos);
				iPos += 4;

				_oVstPluginTrckInfo._oVstPluginTrckPluginDataList.Add(oVstPluginTrckPluginData);
			}
		}

		// 保存
		public byte[] pack(MidDefs.EnFileType enFileType)
		{
			// トラックの設定情報
			List<byte> oMlgHeadByteList = new List<byte>();
			// The header is written only for the Mlg format: a length placeholder, the track
			// number, four flag bytes, four colour ints, the solo, mute and audio bytes, the
			// plugin count and 12 bytes per plugin. Each int passes through ComUtil.convertByte
			// first. With four-byte ints, as the offset comments give, a track with no plugins has
			// a 35-byte header, and two plugins make 59.
			if (enFileType == MidDefs.EnFileType.EnFileType_Mlg)
			{
				// 0~3：mlgの中身長
				oMlgHeadByteList.Add((byte)0);
				// These four zero bytes reserve the length field, which is overwritten near the
				// end once the header size is known.
				oMlgHeadByteList.Add((byte)0);
				oMlgHeadByteList.Add((byte)0);
				oMlgHeadByteList.Add((byte)0);

				// 4~7：トラック番号
				byte[] byTrckNo = ComUtil.convertByte(System.BitConverter.GetBytes(this._iTrckNo));
				for (int i = 0; i < byTrckNo.Length; i++)
				{
					oMlgHeadByteList.Add(byTrckNo[i]);
				}

				// 8：楽譜設定
				if (this._isSetScore)
				{
					oMlgHeadByteList.Add((byte)1);
				}
				else
				{
					oMlgHeadByteList.Add((byte)0);
				}
				// 9：ト音記号
				if (this._isToScore)
				{
					oMlgHeadByteList.Add((byte)1);
				}
				else
				{
					oMlgHeadByteList.Add((byte)0);
				}
				// 10：ヘ音記号
				if (this._isHeScore)
				{
					oMlgHeadByteList.Add((byte)1);
				}
				else
				{
					oMlgHeadByteList.Add((byte)0);
				}
				// 11：ドラムチェック
				if (this._isDrum)
				{
					oMlgHeadByteList.Add((byte)1);
				}
				else
				{
					oMlgHeadByteList.Add((byte)0);
				}

				// 12~15：色(A)
				byte[] byDrawA = ComUtil.convertByte(System.BitConverter.GetBytes(this._iDrawA));
				for (int i = 0; i < byDrawA.Length; i++)
				{
					oMlgHeadByteList.Add(byDrawA[i]);
				}
				// 16~19：色(R)
				byte[] byDrawR = ComUtil.convertByte(System.BitConverter.GetBytes(this._iDrawR));
				for (int i = 0; i < byDrawR.Length; i++)
				{
					oMlgHeadByteList.Add(byDrawR[i]);
				}
				// 20~23：色(G)
				byte[] byDrawG = ComUtil.convertByte(System.BitConverter.GetBytes(this._iDrawG));
				for (int i = 0; i < byDrawG.Length; i++)
				{
					oMlgHeadByteList.Add(byDrawG[i]);
				}
				// 24~27：色(B)
				byte[] byDrawB = ComUtil.convertByte(System.BitConverter.GetBytes(this._iDrawB));
				for (int i = 0; i < byDrawB.Length; i++)
				{
					oMlgHeadByteList.Add(byDrawB[i]);
				}

				// 28：ソロ
				if (this._isSolo)
				{
					oMlgHeadByteList.Add((byte)1);
				}
				else
				{
					oMlgHeadByteList.Add((byte)0);
				}

				// 29：ミュート
				if (this._isMute)
				{
					oMlgHeadByteList.Add((byte)1);
				}
				else
				{
					oMlgHeadByteList.Add((byte)0);
				}

				// 30：オーディオ
				if (this._enPlayType == EnPlayType.EnNodeType_Audio)
				{
					oMlgHeadByteList.Add((byte)1);
				}
				else
				{
					oMlgHeadByteList.Add((byte)0);
				}

				// 31~34：プラグインリスト数
				byte[] byVstPluginLength = ComUtil.convertByte(System.BitConverter.GetBytes(this._oVstPluginTrckInfo._oVstPluginTrckPluginDataList.Count));
				for (int i = 0; i < byVstPluginLength.Length; i++)
				{
					oMlgHeadByteList.Add(byVstPluginLength[i]);
				}

				// VSTFX情報
				foreach (VstPluginTrckPluginData oTrckPluginData in this._oVstPluginTrckInfo._oVstPluginTrckPluginDataList)
				{
					// 35~38：プラグインユニークID
					byte[] byVstPluginUniqIdLength = ComUtil.convertByte(System.BitConverter.GetBytes(oTrckPluginData._iUniqId));
					for (int i = 0; i < byVstPluginUniqIdLength.Length; i++)
					{
						oMlgHeadByteList.Add(byVstPluginUniqIdLength[i]);
					}

					// 39~42：プラグインのインプットポジション
					byte[] byVstPluginInputPos = ComUtil.convertByte(System.BitConverter.GetBytes(oTrckPluginData._iChannelInputPos));
					for (int i = 0; i < byVstPluginInputPos.Length; i++)
					{
						oMlgHeadByteList.Add(byVstPluginInputPos[i]);
					}

					// 43~46：プラグインのアウトプットポジション
					byte[] byVstPluginOutputPos = ComUtil.convertByte(System.BitConverter.GetBytes(oTrckPluginData._iChannelOutputPos));
					for (int i = 0; i < byVstPluginOutputPos.Length; i++)
					{
						oMlgHeadByteList.Add(byVstPluginOutputPos[i]);
					}
				}
			}


			byte[] byMidData = null;
			int iMidDataLength = 0;
			List<byte[]> oMidEvntBytesList = new List<byte[]>();

			// MIDI情報
			this.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
			// Events are gathered through the display cursors, which are rewound here, so saving
			// resets any display walk. Each pass returns every event at lTime and the next pending
			// tick, and the loop steps lTime to that tick until getMidEvntList reports the end.
			// Note-offs are included, and solo and mute do not apply in display mode.
			long lTime = 0;
			long lNextTime = 0;
			long lPreMidTime = 0;
			bool isEnd = false;
			while (isEnd == false)
			{
				List<MidEvntData> oMidEvntDataList = getMidEvntList(false, ComOperation.EnNodeType.EnNodeType_Disp, lTime, ref lNextTime, ref isEnd, true);

				foreach (MidEvntData oMidEvntData in oMidEvntDataList)
				{
					// An event whose pack returns null is skipped and does not move lPreMidTime,
					// so its time is folded into the next written event's delta.
					byte[] byMidEvntData = oMidEvntData.pack(enFileType);
					if (byMidEvntData != null)
					{
						// イベントの時間の長さ
						byte[] byMidEvntTimeLength = ComUtil.getSmfLenByte(lTime - lPreMidTime);
						// Delta time since the previously written event, encoded by
						// ComUtil.getSmfLenByte. Events at 0, 480 and 480 get deltas 0, 480 and 0,
						// since lPreMidTime is set to the current tick after each write.
						oMidEvntBytesList.Add(byMidEvntTimeLength);
						iMidDataLength += byMidEvntTimeLength.Length;

						// イベントのデータ
						oMidEvntBytesList.Add(byMidEvntData);
						iMidDataLength += byMidEvntData.Length;

						lPreMidTime = lTime;
					}
				}

				lTime = lNextTime;
			}

			// Meta (EOT) イベントをセットすることで、1トラック(ファイル)の終わりを認識させる
			byMidData = new byte[iMidDataLength + 4];
			// The buffer has four bytes beyond the events for the end-of-track event written
			// below: delta 0, the meta status MidDefs.DF_MID_EVNT_META, type 47 and length 0,
			// which is the standard MIDI end-of-track meta event.
			int iByDataPos = 0;
			for (int i = 0; i < oMidEvntBytesList.Count; i++)
			{
				byte[] byMidEvntPackBytes = oMidEvntBytesList[i];
				byMidEvntPackBytes.CopyTo(byMidData, iByDataPos);
				iByDataPos += byMidEvntPackBytes.Length;
			}
			// 終了データ
			byMidData[iMidDataLength + 0] = (Byte)0;
			byMidData[iMidDataLength + 1] = (Byte)MidDefs.DF_MID_EVNT_META;
			byMidData[iMidDataLength + 2] = (Byte)47;
			byMidData[iMidDataLength + 3] = (Byte)0;

			if (enFileType == MidDefs.EnFileType.EnFileType_Mid)
			{
				// The Mid format returns only the event bytes; no chunk header is added here.
				return byMidData;
			}
			else
			{
				// Mlg
				byte[] byMlgHeadBytes = oMlgHeadByteList.ToArray();

				// mlgの中身長を変更
				byte[] byMlgHeadBytesLength = ComUtil.convertByte(System.BitConverter.GetBytes(byMlgHeadBytes.Length));
				// The length written over the placeholder counts the whole header, including its
				// own four bytes, so the MIDI data starts at exactly that offset in the returned
				// array.
				byMlgHeadBytesLength.CopyTo(byMlgHeadBytes, 0);

				// mlg設定とmidデータの結合
				byte[] byMlgBytes = new byte[byMidData.Length + byMlgHeadBytes.Length];
				byMlgHeadBytes.CopyTo(byMlgBytes, 0);
				byMidData.CopyTo(byMlgBytes, byMlgHeadBytes.Length);

				return byMlgBytes;
			}
		}

		// 削除
		public void removeEvntData(MidEvntData oMidEvntData)
		{
			// Before the event leaves its list, any play or display cursor on it is moved to the
			// next node, because a removed node no longer links onward and a cursor left on it
			// would end its walk early. Each else-if chain stops at the first cursor holding the
			// event, since addEvntData puts an event in one list.
			if (_oMidNoteOnListPlayNode != null && _oMidNoteOnListPlayNode.Value == oMidEvntData)
			{
				_oMidNoteOnListPlayNode = _oMidNoteOnListPlayNode.Next;
			}
			else if (_oMidNoteOffListPlayNode != null && _oMidNoteOffListPlayNode.Value == oMidEvntData)
			{
				_oMidNoteOffListPlayNode = _oMidNoteOffListPlayNode.Next;
			}
			else if (_oMidPitchListPlayNode != null && _oMidPitchListPlayNode.Value == oMidEvntData)
			{
				_oMidPitchListPlayNode = _oMidPitchListPlayNode.Next;
			}
			else if (_oMidChangeListPlayNode != null && _oMidChangeListPlayNode.Value == oMidEvntData)
			{
				_oMidChangeListPlayNode = _oMidChangeListPlayNode.Next;
			}
			else if (_oMidOtherListPlayNode != null && _oMidOtherListPlayNode.Value == oMidEvntData)
			{
				_oMidOtherListPlayNode = _oMidOtherListPlayNode.Next;
			}
			else if (_oMidMetaListPlayNode != null && _oMidMetaListPlayNode.Value == oMidEvntData)
			{
				_oMidMetaListPlayNode = _oMidMetaListPlayNode.Next;
			}
			else if (_oMidSysListPlayNode != null && _oMidSysListPlayNode.Value == oMidEvntData)
			{
				_oMidSysListPlayNode = _oMidSysListPlayNode.Next;
			}

			for (int i = 0; i < _oMidCustomListPlayNodeMap.Count; i++)
			{
				if (_oMidCustomListPlayNodeMap[i] != null && _oMidCustomListPlayNodeMap[i].Value == oMidEvntData)
				{
					_oMidCustomListPlayNodeMap[i] = _oMidCustomListPlayNodeMap[i].Next;
					break;
				}
			}

			// 表示用listnode
			if (_oMidNoteOnListDispNode != null && _oMidNoteOnListDispNode.Value == oMidEvntData)
			{
				_oMidNoteOnListDispNode = _oMidNoteOnListDispNode.Next;
			}
			else if (_oMidNoteOffListDispNode != null && _oMidNoteOffListDispNode.Value == oMidEvntData)
			{
				_oMidNoteOffListDispNode = _oMidNoteOffListDispNode.Next;
			}
			else if (_oMidPitchListDispNode != null && _oMidPitchListDispNode.Value == oMidEvntData)
			{
				_oMidPitchListDispNode = _oMidPitchListDispNode.Next;
			}
			else if (_oMidChangeListDispNode != null && _oMidChangeListDispNode.Value == oMidEvntData)
			{
				_oMidChangeListDispNode = _oMidChangeListDispNode.Next;
			}
			else if (_oMidOtherListDispNode != null && _oMidOtherListDispNode.Value == oMidEvntData)
			{
				_oMidOtherListDispNode = _oMidOtherListDispNode.Next;
			}
			else if (_oMidMetaListDispNode != null && _oMidMetaListDispNode.Value == oMidEvntData)
			{
				_oMidMetaListDispNode = _oMidMetaListDispNode.Next;
			}
			else if (_oMidSysListDispNode != null && _oMidSysListDispNode.Value == oMidEvntData)
			{
				_oMidSysListDispNode = _oMidSysListDispNode.Next;
			}

			for (int i = 0; i < _oMidCustomListDispNodeMap.Count; i++)
			{
				if (_oMidCustomListDispNodeMap[i] != null && _oMidCustomListDispNodeMap[i].Value == oMidEvntData)
				{
					_oMidCustomListDispNodeMap[i] = _oMidCustomListDispNodeMap[i].Next;
					break;
				}
			}

			// Meta events are also dropped from the DawFile's rhythm, tempo and articulation lists
			// that setMetaData fills; List.Remove does nothing where the event is absent.
			switch (oMidEvntData._enEvntType)
			{
				case MidDefs.EnEvntType.EnEvntType_Meta:
					_oMidMetaList.Remove(oMidEvntData);

					if (_oDawFile != null)
					{
						_oDawFile._oRhythmList.Remove((MidMetaData)oMidEvntData);
						_oDawFile._oTempoList.Remove((MidMetaData)oMidEvntData);
						_oDawFile._oArtiList.Remove((MidMetaData)oMidEvntData);
					}
					break;
				case MidDefs.EnEvntType.EnEvntType_Sys:
					_oMidSysList.Remove(oMidEvntData);
					break;
				case MidDefs.EnEvntType.EnEvntType_Channel:
					removeChannelEvntData((MidChannelData)oMidEvntData);
					break;
			}

			// 表示単位時間の調整
			if (_oDawFile != null && oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oMidEvntData)._oMidOffChannelData != null)
			{
				// If the removed event ended exactly at the DawFile's display time, setMidTime()
				// is called without an argument. For a note the end is its note-off tick, and for
				// other events it is their own tick.
				if (((MidChannelData)oMidEvntData)._oMidOffChannelData._lTime == _oDawFile.getMidTime())
				{
					_oDawFile.setMidTime();
				}
			}
			else if (_oDawFile != null && oMidEvntData._lTime == _oDawFile.getMidTime())
			{
				_oDawFile.setMidTime();
			}
		}

		private void removeChannelEvntData(MidChannelData oMidChannelData)
		{
			// Note-on, poly, change, pressure and pitch events are removed from the lists
			// addChannelEvntData puts them in. Note-offs are not removed, as they are never stored
			// directly and setMidNoteOffList rebuilds their list from the remaining note-ons.
			switch (oMidChannelData._enChType)
			{
				case MidDefs.EnChType.EnChType_NoteOn:
					this._oMidNoteOnList.Remove(oMidChannelData);
					break;
				case MidDefs.EnChType.EnChType_Poly:
					this._oMidOtherList.Remove(oMidChannelData);
					break;
				case MidDefs.EnChType.EnChType_Control:
					removeControlEvntData(oMidChannelData);
					break;
				case MidDefs.EnChType.EnChType_Change:
					this._oMidChangeList.Remove(oMidChannelData);
					break;
				case MidDefs.EnChType.EnChType_Pressure:
					this._oMidOtherList.Remove(oMidChannelData);
					break;
				case MidDefs.EnChType.EnChType_Pitch:
					this._oMidPitchList.Remove(oMidChannelData);
					break;
				case MidDefs.EnChType.EnChType_NoteOff:
					break;
			}
		}

		private void removeControlEvntData(MidChannelData oMidChannelData)
		{
			// A control may sit in a custom list, in the other list or, for bank select, in the
			// change list, so it is removed from all of them; LinkedList.Remove by value does
			// nothing where the event is absent.
			for (int i = 0; i < ComDatas._oConfManager._oDispControlList.Count; i++)
			{
				ConfDispControl oConfDispControl = ComDatas._oConfManager._oDispControlList[i];
				this._oMidCustomListMap[i].Remove(oMidChannelData);
			}

			this._oMidOtherList.Remove(oMidChannelData);
			this._oMidChangeList.Remove(oMidChannelData);
		}

		// 追加
		public void addEvntData(MidEvntData oMidEvntData, bool isLast)
		{
			// Routes an event to its list by event type. With isLast the event is appended without
			// searching, which keeps the list ordered only if it is not earlier than the current
			// last event; otherwise it is inserted at its tick. Meta events are also registered
			// with the DawFile by setMetaData.
			switch (oMidEvntData._enEvntType)
			{
				case MidDefs.EnEvntType.EnEvntType_Meta:
					addEvntData(_oMidMetaList, oMidEvntData, isLast);
					setMetaData((MidMetaData)oMidEvntData);
					break;
				case MidDefs.EnEvntType.EnEvntType_Sys:
					addEvntData(_oMidSysList, oMidEvntData, isLast);
					break;
				case MidDefs.EnEvntType.EnEvntType_Channel:
					addChannelEvntData((MidChannelData)oMidEvntData, isLast);
					break;
			}
		}

		// メタ内容の調整
		private void setMetaData(MidMetaData oMidMetaData)
		{
			if (_oDawFile == null)
			{
				return;
			}

			bool isInsert = false;

			// Tempo, rhythm and articulation events go into the matching DawFile list before the
			// first entry with a strictly later tick, so events sharing a tick keep their arrival
			// order. Adding a tempo at 480 to ticks 0, 480, 960 places it between the old 480 and
			// 960.
			switch (oMidMetaData._enMetaType)
			{
				case MidDefs.EnMetaType.EnMetaType_Tempo:
					isInsert = false;
					for (int i = 0; i < _oDawFile._oTempoList.Count; i++)
					{
						if (_oDawFile._oTempoList[i]._lTime > oMidMetaData._lTime)
						{
							_oDawFile._oTempoList.Insert(i, oMidMetaData);
							isInsert = true;
							break;
						}
					}
					if (isInsert == false)
					{
						_oDawFile._oTempoList.Add(oMidMetaData);
					}
					break;
				case MidDefs.EnMetaType.EnMetaType_Rhythm:
					isInsert = false;
					for (int i = 0; i < _oDawFile._oRhythmList.Count; i++)
					{
						if (_oDawFile._oRhythmList[i]._lTime > oMidMetaData._lTime)
						{
							_oDawFile._oRhythmList.Insert(i, oMidMetaData);
							isInsert = true;
							break;
						}
					}
					if (isInsert == false)
					{
						_oDawFile._oRhythmList.Add(oMidMetaData);
					}
					break;
				case MidDefs.EnMetaType.EnMetaType_Arti:
					isInsert = false;
					for (int i = 0; i < _oDawFile._oArtiList.Count; i++)
					{
						if (_oDawFile._oArtiList[i]._lTime > oMidMetaData._lTime)
						{
							_oDawFile._oArtiList.Insert(i, oMidMetaData);
							isInsert = true;
							break;
						}
					}
					if (isInsert == false)
					{
						_oDawFile._oArtiList.Add(oMidMetaData);
					}
					break;
				// A non-empty track-name meta names the song when this is the DawFile's first
				// track and otherwise renames this track; empty text changes nothing.
				case MidDefs.EnMetaType.EnMetaType_Trck:
					// トラック名
					if (oMidMetaData._sText.Length > 0)
					{
						if (_oDawFile != null && _oDawFile._oTrckDataList.Count > 0 && _oDawFile._oTrckDataList[0] == this)
						{
							_oDawFile._sSongName = oMidMetaData._sText;
						}
						else
						{
							_sTrckName = oMidMetaData._sText;
						}
					}
					break;
			}
		}

		// 追加(チャンネル情報)
		private void addChannelEvntData(MidChannelData oMidChannelData, bool isLast)
		{
			switch (oMidChannelData._enChType)
			{
				// Note-offs are not stored, since their list is derived from the note-ons; they
				// only raise the DawFile display time when they end later than it.
				case MidDefs.EnChType.EnChType_NoteOff:
					// 表示単位時間の調整
					if (_oDawFile != null && _oDawFile.getMidTime() < oMidChannelData._lTime)
					{
						_oDawFile.setMidTime(oMidChannelData._lTime);
					}
					break;
				case MidDefs.EnChType.EnChType_NoteOn:
				case MidDefs.EnChType.EnChType_LGNoteOn:
					// A note-on with velocity 0 is the MIDI shorthand for a note-off, so it is
					// treated like one above and not stored; LGNoteOn events share the note-on
					// path.
					if (oMidChannelData._usVelocity != 0)
					{
						addEvntData(_oMidNoteOnList, oMidChannelData, isLast);
					}
					else
					{
						// 表示単位時間の調整
						if (_oDawFile != null && _oDawFile.getMidTime() < oMidChannelData._lTime)
						{
							_oDawFile.setMidTime(oMidChannelData._lTime);
						}
					}
					break;
				case MidDefs.EnChType.EnChType_Poly:
					addEvntData(_oMidOtherList, oMidChannelData, isLast);
					break;
				case MidDefs.EnChType.EnChType_Control:
					addControlEvntData(oMidChannelData, isLast);
					break;
				case MidDefs.EnChType.EnChType_Change:
					addEvntData(_oMidChangeList, oMidChannelData, isLast);
					break;
				case MidDefs.EnChType.EnChType_Pressure:
					addEvntData(_oMidOtherList, oMidChannelData, isLast);
					break;
				case MidDefs.EnChType.EnChType_Pitch:
					addEvntData(_oMidPitchList, oMidChannelData, isLast);
					break;
			}
		}

		// 追加(コントロール情報)
		private void addControlEvntData(MidChannelData oMidChannelData, bool isLast)
		{
			// Bank select MSB and LSB go to the change list next to program changes, where
			// getFirstProgramChangeList reads them. Other controls go to the custom list of the
			// first display control with the same type, or to the other list if none matches.
			if (MidDefs.EnContType.EnContType_BankM == oMidChannelData._enContType || MidDefs.EnContType.EnContType_BankL == oMidChannelData._enContType)
			{
				addEvntData(_oMidChangeList, oMidChannelData, isLast);
				return;
			}

			bool isFind = false;
			for (int i = 0; i < ComDatas._oConfManager._oDispControlList.Count; i++)
			{
				ConfDispControl oConfDispControl = ComDatas._oConfManager._oDispControlList[i];
				if (oMidChannelData._enContType == oConfDispControl._enContType)
				{
					addEvntData(_oMidCustomListMap[i], oMidChannelData, isLast);
					isFind = true;
					break;
				}
			}

			if (isFind == false)
			{
				addEvntData(_oMidOtherList, oMidChannelData, isLast);
			}
		}

		// 追加(リストにいれる)
		private void addEvntData(LinkedList<MidEvntData> oMidEvntList, MidEvntData oMidEvntData, bool isLast)
		{
			if (isLast)
			{
				// リストの最後に追加する
				oMidEvntList.AddLast(oMidEvntData);
			}
			else
			{
				// 正しい時間の位置に追加する
				LinkedListNode<MidEvntData> oListNode = oMidEvntList.First;
				bool isInsert = false;
				while (oListNode != null)
				{
					// Insertion walks from the head and places the event before the first node
					// with a strictly later tick, so equal ticks keep arrival order: adding 480 to
					// 0, 480, 960 puts it after the existing 480. The walk costs time in
					// proportion to the list length, which isLast avoids.
					if (oMidEvntData._lTime < oListNode.Value._lTime)
					{
						oMidEvntList.AddBefore(oListNode, oMidEvntData);
						isInsert = true;
						break;
					}
					oListNode = oListNode.Next;
				}
				if (isInsert == false)
				{
					oMidEvntList.AddLast(oMidEvntData);
				}
			}

			// ついでにトラック時間も調整
			long lTime = oMidEvntData._lTime;
			// Every stored event, and its paired note-off, points back to this track.
			oMidEvntData._oTrckData = this;
			// For a note the end tick is its note-off time. _lTrckTime is only ever raised in this
			// class, and removing events does not lower it.
			if (oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oMidEvntData)._oMidOffChannelData != null)
			{
				((MidChannelData)oMidEvntData)._oMidOffChannelData._oTrckData = this;
				lTime = ((MidChannelData)oMidEvntData)._oMidOffChannelData._lTime;
			}
			// ついでにトラック時間も調整
			if (_lTrckTime < lTime)
			{
				_lTrckTime = lTime;
			}

			// 表示単位時間の調整
			if (_oDawFile != null && oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oMidEvntData)._oMidOffChannelData != null)
			{
				// The DawFile display time is raised the same way: to the note-off tick for notes,
				// or to the event's tick otherwise.
				if (_oDawFile.getMidTime() < ((MidChannelData)oMidEvntData)._oMidOffChannelData._lTime)
				{
					_oDawFile.setMidTime(((MidChannelData)oMidEvntData)._oMidOffChannelData._lTime);
				}
			}
			else if (_oDawFile != null && _oDawFile.getMidTime() < oMidEvntData._lTime)
			{
				_oDawFile.setMidTime(oMidEvntData._lTime);
			}
		}

		// 最初のノード
		public void setFirstListNode(ComOperation.EnNodeType enNodeType)
		{
			// Rewinds either the play cursors or the display cursors to the head of each list, or
			// to null for an empty list. The other set is left alone, so playback and display
			// walks do not disturb each other.
			if (enNodeType == ComOperation.EnNodeType.EnNodeType_Play)
			{
				_oMidNoteOffListPlayNode = _oMidNoteOffList.First;
				_oMidNoteOnListPlayNode = _oMidNoteOnList.First;
				_oMidPitchListPlayNode = _oMidPitchList.First;
				_oMidChangeListPlayNode = _oMidChangeList.First;
				_oMidOtherListPlayNode = _oMidOtherList.First;
				_oMidMetaListPlayNode = _oMidMetaList.First;
				_oMidSysListPlayNode = _oMidSysList.First;

				for (int i = 0; i < _oMidCustomListPlayNodeMap.Count; i++)
				{
					_oMidCustomListPlayNodeMap[i] = _oMidCustomListMap[i].First;
				}
			}
			else if (enNodeType == ComOperation.EnNodeType.EnNodeType_Disp)
			{
				_oMidNoteOffListDispNode = _oMidNoteOffList.First;
				_oMidNoteOnListDispNode = _oMidNoteOnList.First;
				_oMidPitchListDispNode = _oMidPitchList.First;
				_oMidChangeListDispNode = _oMidChangeList.First;
				_oMidOtherListDispNode = _oMidOtherList.First;
				_oMidMetaListDispNode = _oMidMetaList.First;
				_oMidSysListDispNode = _oMidSysList.First;

				for (int i = 0; i < _oMidCustomListDispNodeMap.Count; i++)
				{
					_oMidCustomListDispNodeMap[i] = _oMidCustomListMap[i].First;
				}
			}
		}

		// 再生イベント取得
		public List<MidEvntData> getMidEvntList(bool isValidSolo, ComOperation.EnNodeType enNodeType, long lTime, ref long lNextTime, ref bool isEnd, bool isAddNoteOff)
		{
			// 戻りのリスト
			List<MidEvntData> oMidEvntDataList = new List<MidEvntData>();

			// 次の時間
			lNextTime = -1;
			// Performs one step of a tick-by-tick walk. It returns every event at exactly lTime
			// from each list's chosen cursor, advancing those cursors, and sets lNextTime to the
			// smallest tick still pending. If every cursor is exhausted, lNextTime stays -1 and
			// isEnd is set. Matching is by equality, so lTime must follow the lNextTime values; a
			// cursor whose event is earlier than lTime is not advanced and keeps reporting that
			// tick.
			isEnd = false;

			// 再生データ
			if (enNodeType == ComOperation.EnNodeType.EnNodeType_Play)
			{
				// Lists are read in a fixed order, so events sharing a tick come out as meta, sys,
				// change, pitch, custom, other, then note-offs before note-ons. A note ending and
				// another starting at the same tick are thus emitted off first.
				getMidEvntList(lTime, ref lNextTime, ref _oMidMetaListPlayNode, ref oMidEvntDataList);
				getMidEvntList(lTime, ref lNextTime, ref _oMidSysListPlayNode, ref oMidEvntDataList);
				getMidEvntList(lTime, ref lNextTime, ref _oMidChangeListPlayNode, ref oMidEvntDataList);
				getMidEvntList(lTime, ref lNextTime, ref _oMidPitchListPlayNode, ref oMidEvntDataList);
				for (int i = 0; i < _oMidCustomListPlayNodeMap.Count; i++)
				{
					LinkedListNode<MidEvntData> oMidEvntListPlayNode = _oMidCustomListPlayNodeMap[i];
					getMidEvntList(lTime, ref lNextTime, ref oMidEvntListPlayNode, ref oMidEvntDataList);
					_oMidCustomListPlayNodeMap[i] = oMidEvntListPlayNode;
				}
				getMidEvntList(lTime, ref lNextTime, ref _oMidOtherListPlayNode, ref oMidEvntDataList);
				// Notes are collected separately so they can be dropped when isValidSolo is set
				// and this track is not solo, or when the track is muted. Their cursors still
				// advance, and their ticks still count toward lNextTime.
				List<MidEvntData> oNoteOnOffEvntDataList = new List<MidEvntData>();
				// ノート情報
				if (isAddNoteOff)
				{
					getMidEvntList(lTime, ref lNextTime, ref _oMidNoteOffListPlayNode, ref oNoteOnOffEvntDataList);
				}
				getMidEvntList(lTime, ref lNextTime, ref _oMidNoteOnListPlayNode, ref oNoteOnOffEvntDataList);

				// Soloだけ演奏とか、ミュートにチェックされてる
				if (isValidSolo == false || _isSolo == true)
				{
					if (_isMute == false)
					{
						foreach (MidEvntData oMidEvntData in oNoteOnOffEvntDataList)
						{
							oMidEvntDataList.Add(oMidEvntData);
						}
					}
				}
			}
			// 入力データ
			else if (enNodeType == ComOperation.EnNodeType.EnNodeType_Disp)
			{
				// The display walk applies no solo or mute filtering.
				getMidEvntList(lTime, ref lNextTime, ref _oMidMetaListDispNode, ref oMidEvntDataList);
				getMidEvntList(lTime, ref lNextTime, ref _oMidSysListDispNode, ref oMidEvntDataList);
				getMidEvntList(lTime, ref lNextTime, ref _oMidChangeListDispNode, ref oMidEvntDataList);
				getMidEvntList(lTime, ref lNextTime, ref _oMidPitchListDispNode, ref oMidEvntDataList);
				for (int i = 0; i < _oMidCustomListDispNodeMap.Count; i++)
				{
					LinkedListNode<MidEvntData> oMidEvntListDispNode = _oMidCustomListDispNodeMap[i];
					getMidEvntList(lTime, ref lNextTime, ref oMidEvntListDispNode, ref oMidEvntDataList);
					_oMidCustomListDispNodeMap[i] = oMidEvntListDispNode;
				}
				getMidEvntList(lTime, ref lNextTime, ref _oMidOtherListDispNode, ref oMidEvntDataList);

				if (isAddNoteOff)
				{
					getMidEvntList(lTime, ref lNextTime, ref _oMidNoteOffListDispNode, ref oMidEvntDataList);
				}
				getMidEvntList(lTime, ref lNextTime, ref _oMidNoteOnListDispNode, ref oMidEvntDataList);
			}

			if (lNextTime == -1)
			{
				isEnd = true;
			}

			return oMidEvntDataList;
		}

		// NoteOffの時間順でリスト作る
		public void setMidNoteOffList()
		{
			// Rebuilds the note-off list by insertion sort on each note-on's paired off event,
			// placing each before the first existing off with a later tick, so equal off ticks
			// keep note-on order. Every note-on must carry a non-null _oMidOffChannelData. The
			// cursors on this list are not reset here.
			_oMidNoteOffList.Clear();

			LinkedListNode<MidEvntData> oMidNoteOnNode = _oMidNoteOnList.First;
			while (oMidNoteOnNode != null)
			{
				LinkedListNode<MidEvntData> oMidNoteOffNode = (LinkedListNode<MidEvntData>)_oMidNoteOffList.First;
				bool isInsert = false;
				while (oMidNoteOffNode != null)
				{
					if (((MidChannelData)oMidNoteOnNode.Value)._oMidOffChannelData._lTime < oMidNoteOffNode.Value._lTime)
					{
						_oMidNoteOffList.AddBefore(oMidNoteOffNode, ((MidChannelData)oMidNoteOnNode.Value)._oMidOffChannelData);
						isInsert = true;
						break;
					}
					oMidNoteOffNode = oMidNoteOffNode.Next;
				}
				if (isInsert == false)
				{
					_oMidNoteOffList.AddLast(((MidChannelData)oMidNoteOnNode.Value)._oMidOffChannelData);
				}

				((MidChannelData)oMidNoteOnNode.Value)._oMidOffChannelData._oTrckData = this;

				oMidNoteOnNode = oMidNoteOnNode.Next;
			}
		}

		// 時間合ったデータをリストにポン
		private void getMidEvntList(long lTime, ref long lNextTime, ref LinkedListNode<MidEvntData> oMidEvntListNode, ref List<MidEvntData> oMidEvntList)
		{
			// Advances one cursor past all events at exactly lTime, adding them to the result, and
			// stops at the first event with a different tick. It lowers lNextTime to that tick if
			// it is the smallest seen so far, where -1 means none yet. A null cursor adds nothing
			// and leaves lNextTime unchanged.
			while (oMidEvntListNode != null)
			{
				if (oMidEvntListNode.Value._lTime == lTime)
				{
					oMidEvntList.Add(oMidEvntListNode.Value);
					oMidEvntListNode = oMidEvntListNode.Next;
				}
				else
				{
					if (lNextTime == -1 || lNextTime > oMidEvntListNode.Value._lTime)
					{
						// 次のたいみんぐを覚えとく
						lNextTime = oMidEvntListNode.Value._lTime;
					}
					break;
				}
			}
		}

		// 時間に近いノードをとる
		public static void getMidEvntListNode(long lTime, ref LinkedListNode<MidEvntData> oMidEvntListNode, LinkedList<MidEvntData> oMidEvntList)
		{
			// Repositions a cursor to the last node at or before lTime. It only walks backward
			// from the given node, so a node already at or before lTime is kept: starting at tick
			// 0 with lTime 900 leaves it at 0 even if later nodes also qualify.
			while (oMidEvntListNode != null && oMidEvntListNode.Value._lTime > lTime)
			{
				oMidEvntListNode = oMidEvntListNode.Previous;
			}

			// 一個目からサーチ
			if (oMidEvntListNode == null)
			{
				// With no start node, or after walking off the head, the list is scanned from the
				// first node. For ticks 0, 480, 960 and lTime 500 the scan stops at 960 and steps
				// back to 480; if every node is at or before lTime, the last node is kept.
				oMidEvntListNode = oMidEvntList.First;
				while (oMidEvntListNode != null)
				{
					if (oMidEvntListNode.Value._lTime > lTime)
					{
						oMidEvntListNode = oMidEvntListNode.Previous;
						break;
					}
					else
					{
						if (oMidEvntListNode.Next == null)
						{
							break;
						}
						oMidEvntListNode = oMidEvntListNode.Next;
					}
				}
			}

			// ないとき
			if (oMidEvntListNode == null)
			{
				// If every node is later than lTime, stepping back from the first node gives null,
				// and the cursor falls back to the first node; an empty list leaves it null.
				oMidEvntListNode = oMidEvntList.First;
			}
		}
	}
}
