/*
 * Holds one part of a MIDI pattern: its name, its length in ticks, program change, bank select,
 * time base, flags for the tone areas its notes use, and a list of MIDI events. setMidEvntListMap
 * fills the list from source events, shifting them back in time and turning each NoteOn into an
 * LGNoteOn tagged with an octave level and a tone area taken from a chord. read and write move the
 * same fields through a binary stream in a fixed order, and the events go through a DawFile.
 * adjustTimeBase rescales every stored time to a new resolution. makeDawFileFromPattern replays
 * the list over a sequence of chords, turning each LGNoteOn back into a NoteOn whose pitch is
 * chosen from that chord. The tone-area flags decide which fallbacks that pitch choice takes.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using MuLogicalMid;
using MuLogical;
using SysaZo;
using static MuLogical.ComOperation;

namespace SysaZo
{
	public class LGMidPatternDataPart
	{
		/// <summary>
		/// Length of the part in ticks at _usTimeBase. makeDawFileFromPattern moves each repeat of
		/// the event list forward by this amount.
		/// </summary>
		public long _lPatternTime;
		public string _sPartName = "";

		//----------------------------------------------------
		// プログラムチェンジ
		public ushort _usProgramChange;

		//----------------------------------------------------
		// バンクセレクト
		public bool _isBankSelect;
		public ushort _usBankM;
		public ushort _usBankL;

		//----------------------------------------------------
		// 基準となった時間分解能
		public ushort _usTimeBase;

		//----------------------------------------------------
		// このパートで使用された音程エリア
		public bool _isToneArea1;
		/// <summary>
		/// setMidEvntListMap sets one of these flags for each tone area a mapped note falls in and
		/// never clears them. Each flag is stored as one byte. makeDawFileFromPattern checks them
		/// in pairs (1/9th, 3/11th, 5/13th) to decide whether to search the chord's scale before
		/// falling back.
		/// </summary>
		public bool _isToneArea9th;
		public bool _isToneArea3;
		public bool _isToneArea11th;
		public bool _isToneArea5;
		public bool _isToneArea13th;
		public bool _isToneArea7;

		//----------------------------------------------------
		// このパターンで使用するMIDIイベントリストのマップ
		public List<MidEvntData> _oMidEvntList = new List<MidEvntData>();

		//--------------------------------------------------------
		// コンストラクタ
		public LGMidPatternDataPart()
		{
			// A new part starts in the configured resolution; read or adjustTimeBase replace this
			// value later.
			_usTimeBase = ComDatas._oConfManager._oOption._usTimeBase;
		}

		//--------------------------------------------------------
		// 時間分解能を変更
		public void adjustTimeBase(ushort usNewTimeBase)
		{
			// 同一の場合は何もしない
			if(_usTimeBase == usNewTimeBase) {
				return;
			}

			//--------------------------------------------------------
			// パートのMIDIイベントを修正
			foreach(MidEvntData oEvntData in _oMidEvntList) {
				// Multiplying before dividing keeps integer precision. From 480 to 960, time 120
				// becomes 120*960/480 = 240. From 480 to 96, time 7 becomes 672/480 = 1, because
				// the remainder is dropped.
				oEvntData._lTime *= usNewTimeBase;
				oEvntData._lTime /= _usTimeBase;
				if(oEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel) {
					// The off event paired with a note-on keeps its own time, so it is scaled too;
					// without this, note lengths would stay in the old resolution.
					if(((MidChannelData)oEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn ||
							((MidChannelData)oEvntData)._enChType == MidDefs.EnChType.EnChType_LGNoteOn) {
						((MidChannelData)oEvntData)._oMidOffChannelData._lTime *= usNewTimeBase;
						((MidChannelData)oEvntData)._oMidOffChannelData._lTime /= _usTimeBase;
					}
				}
			}

			// パートの長さ
			_lPatternTime *= usNewTimeBase;
			_lPatternTime /= _usTimeBase;

			// This is assigned only after scaling, because every division above needs the old time
			// base.
			_usTimeBase = usNewTimeBase;
		}

		//--------------------------------------------------------
		// 読み込み
		public void read(FileInfo oFileInfo, BinaryReader oBinReader)
		{
			byte[] buff = null;

			//------------------------------
			// パート名
			buff = oBinReader.ReadBytes(4);
			// A 4-byte length comes first, then that many Shift_JIS bytes. A zero length leaves
			// _sPartName unchanged.
			int length = ComUtil.int32FromBytes(buff);
			if(length != 0) {
				buff = oBinReader.ReadBytes(length);
				// 文字列に変換
				Encoding oEncoding = Encoding.GetEncoding("Shift_JIS");
				_sPartName = oEncoding.GetString(buff);
			}

			//------------------------------
			// パート長さ
			buff = oBinReader.ReadBytes(8);
			_lPatternTime = ComUtil.longFromBytes(buff);

			//------------------------------
			// プログラムチェンジ
			buff = oBinReader.ReadBytes(2);
			_usProgramChange = ComUtil.ushortFromBytes(buff);

			//------------------------------
			// バンクセレクト
			buff = oBinReader.ReadBytes(1);
			// Any byte other than 1 reads as false; write emits only 0 or 1.
			if(buff[0] == 1) {
				_isBankSelect = true;
			}
			else {
				_isBankSelect = false;
			}
			buff = oBinReader.ReadBytes(2);
			_usBankM = ComUtil.ushortFromBytes(buff);
			buff = oBinReader.ReadBytes(2);
			_usBankL = ComUtil.ushortFromBytes(buff);

			//------------------------------
			// 分解能
			buff = oBinReader.ReadBytes(2);
			// The stored resolution replaces the configured one, so the times read here stay in
			// the unit they were saved with.
			_usTimeBase = ComUtil.ushortFromBytes(buff);

			//------------------------------
			// 使用音程エリア
			buff = oBinReader.ReadBytes(1);
			if(buff[0] == 1) {
				_isToneArea1 = true;
			}
			else {
				_isToneArea1 = false;
			}
			buff = oBinReader.ReadBytes(1);
			if(buff[0] == 1) {
				_isToneArea9th = true;
			}
			else {
				_isToneArea9th = false;
			}
			buff = oBinReader.ReadBytes(1);
			if(buff[0] == 1) {
				_isToneArea3 = true;
			}
			else {
				_isToneArea3 = false;
			}
			buff = oBinReader.ReadBytes(1);
			if(buff[0] == 1) {
				_isToneArea11th = true;
			}
			else {
				_isToneArea11th = false;
			}
			buff = oBinReader.ReadBytes(1);
			if(buff[0] == 1) {
				_isToneArea5 = true;
			}
			else {
				_isToneArea5 = false;
			}
			buff = oBinReader.ReadBytes(1);
			if(buff[0] == 1) {
				_isToneArea13th = true;
			}
			else {
				_isToneArea13th = false;
			}
			buff = oBinReader.ReadBytes(1);
			if(buff[0] == 1) {
				_isToneArea7 = true;
			}
			else {
				_isToneArea7 = false;
			}

			//------------------------------
			// MIDIファイルイベント
			DawFile oDawFile = new DawFile(false);
			long newpos = 0;
			// The events come after the fixed fields and are parsed by DawFile from the same
			// reader in Mlg format.
			oDawFile.read(oFileInfo, oBinReader, MidDefs.EnFileType.EnFileType_Mlg, ref newpos);
			for(int i = 0; i < oDawFile._oTrckDataList.Count; i++) {
				DawTrckData oTrackData = oDawFile._oTrckDataList[i];
				// The list is replaced for each track, so the part keeps the events of the last
				// track read.
				_oMidEvntList = new List<MidEvntData>();

				long startPos = 0;
				long lastPosition = 0;
				bool isFinish = false;

				oTrackData.setFirstListNode(EnNodeType.EnNodeType_Disp);
				// getMidEvntList returns events from startPos and reports where it stopped through
				// lastPosition and isFinish; the loop resumes from that point until isFinish is
				// set.
				while(isFinish == false) {
					foreach(MidEvntData oMidEvntData in oTrackData.getMidEvntList(false, EnNodeType.EnNodeType_Disp, startPos, ref lastPosition, ref isFinish, false)) {
						// The links to the temporary DawFile and its track are cleared before the
						// events are kept in this part.
						oMidEvntData._oDawFile = null;
						oMidEvntData._oTrckData = null;
						_oMidEvntList.Add(oMidEvntData);
					}
					startPos = lastPosition;
				}
			}
		}

		//--------------------------------------------------------
		// 書き込み
		public void write(BinaryWriter oBinWriter)
		{
			//------------------------------
			// パート名
			Encoding oEncoding = Encoding.GetEncoding("Shift_JIS");
			// The field order here must match read exactly. The length written is the number of
			// encoded bytes, not characters.
			byte[] buff = oEncoding.GetBytes(_sPartName);
			byte[] bytelenth = ComUtil.convertByte(System.BitConverter.GetBytes(buff.Length));
			oBinWriter.Write(bytelenth, 0, bytelenth.Length);
			oBinWriter.Write(buff, 0, buff.Length);

			//------------------------------
			// パート長さ
			byte[] lenthbyte = ComUtil.convertByte(System.BitConverter.GetBytes(_lPatternTime));
			oBinWriter.Write(lenthbyte, 0, lenthbyte.Length);

			//------------------------------
			// プログラムチェンジ
			byte[] programbyte = ComUtil.convertByte(System.BitConverter.GetBytes(_usProgramChange));
			oBinWriter.Write(programbyte, 0, programbyte.Length);

			//------------------------------
			// バンクセレクト
			byte[] bankselectbyte = new byte[1];
			if(_isBankSelect == true) {
				bankselectbyte[0] = 1;
			}
			oBinWriter.Write(bankselectbyte, 0, bankselectbyte.Length);
			byte[] bankMbyte = ComUtil.convertByte(System.BitConverter.GetBytes(_usBankM));
			oBinWriter.Write(bankMbyte, 0, bankMbyte.Length);
			byte[] bankLbyte = ComUtil.convertByte(System.BitConverter.GetBytes(_usBankL));
			oBinWriter.Write(bankLbyte, 0, bankLbyte.Length);

			//------------------------------
			// 分解能
			byte[] timebasebyte = ComUtil.convertByte(System.BitConverter.GetBytes(_usTimeBase));
			oBinWriter.Write(timebasebyte, 0, timebasebyte.Length);

			//------------------------------
			// 使用音程エリア
			byte[] toneArea1byte = new byte[1];
			if(_isToneArea1 == true) {
				toneArea1byte[0] = 1;
			}
			oBinWriter.Write(toneArea1byte, 0, toneArea1byte.Length);
			byte[] toneArea9thbyte = new byte[1];
			if(_isToneArea9th == true) {
				toneArea9thbyte[0] = 1;
			}
			oBinWriter.Write(toneArea9thbyte, 0, toneArea9thbyte.Length);
			byte[] toneArea3byte = new byte[1];
			if(_isToneArea3 == true) {
				toneArea3byte[0] = 1;
			}
			oBinWriter.Write(toneArea3byte, 0, toneArea3byte.Length);
			byte[] toneArea11thbyte = new byte[1];
			if(_isToneArea11th == true) {
				toneArea11thbyte[0] = 1;
			}
			oBinWriter.Write(toneArea11thbyte, 0, toneArea11thbyte.Length);
			byte[] toneArea5byte = new byte[1];
			if(_isToneArea5 == true) {
				toneArea5byte[0] = 1;
			}
			oBinWriter.Write(toneArea5byte, 0, toneArea5byte.Length);
			byte[] toneArea13thbyte = new byte[1];
			if(_isToneArea13th == true) {
				toneArea13thbyte[0] = 1;
			}
			oBinWriter.Write(toneArea13thbyte, 0, toneArea13thbyte.Length);
			byte[] toneArea7byte = new byte[1];
			if(_isToneArea7 == true) {
				toneArea7byte[0] = 1;
			}
			oBinWriter.Write(toneArea7byte, 0, toneArea7byte.Length);

			//------------------------------
			// MIDIイベント
			DawFile oDawFile = new DawFile(false);
			// The events are wrapped in a temporary one-track DawFile so they are saved in the Mlg
			// form that read parses.
			DawTrckData oDawTrckData = new DawTrckData(oDawFile);
			foreach(MidEvntData oEvntData in _oMidEvntList) {
				oDawTrckData.addEvntData(oEvntData, true);
			}
			oDawFile._oTrckDataList.Add(oDawTrckData);
			oDawFile.write(oBinWriter, MidDefs.EnFileType.EnFileType_Mlg);
		}

		//--------------------------------------------------------
		// MIDIイベントリストのマッピング
		public void setMidEvntListMap(long lAdjustTime, List<MidEvntData> oMidEvntList, LGChordData oChordData)
		{
			// Only the event list is cleared; the tone-area flags keep what earlier calls set.
			_oMidEvntList.Clear();
			foreach(MidEvntData oEvntData in oMidEvntList) {
				// NoteOnイベントのとき
				if(oEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn) {
					// The NoteOn is copied, not reused, and retyped as LGNoteOn, which marks it
					// for pitch choice in makeDawFileFromPattern. The on and off times both shift
					// by lAdjustTime, so a note at 1920 with an adjustment of 1920 lands at 0.
					MidChannelData oNewEvntData = new MidChannelData(null);
					oNewEvntData.copy((MidChannelData)oEvntData);
					oNewEvntData._enChType = MidDefs.EnChType.EnChType_LGNoteOn;
					oNewEvntData._lTime -= lAdjustTime;
					oNewEvntData._oMidOffChannelData._lTime -= lAdjustTime;

					// 音程情報などを付加
					ushort usNote = ((MidChannelData)oEvntData)._usNote;
					// The % runs before the subtraction, so the level is (note - root pitch class)
					// / 12 in integer math. With root 62 (class 2), note 64 gives 62/12 = 5.
					// makeDawFileFromPattern rebuilds the pitch as level*12 plus a pitch from the
					// chord.
					oNewEvntData._usNoteLevel = (ushort)((usNote - oChordData._iRootNo % 12) / 12);
					oNewEvntData._enToneArea = oChordData.getToneArea(usNote);
					// Records every tone area used anywhere in the mapped list. The flags persist
					// across calls.
					switch(oChordData.getToneArea(usNote)) {
						case LGTheoryDefs.EnToneArea.EnToneArea_1:
							_isToneArea1 = true;
							break;
						case LGTheoryDefs.EnToneArea.EnToneArea_9th:
							_isToneArea9th = true;
							break;
						case LGTheoryDefs.EnToneArea.EnToneArea_3:
							_isToneArea3 = true;
							break;
						case LGTheoryDefs.EnToneArea.EnToneArea_11th:
							_isToneArea11th = true;
							break;
						case LGTheoryDefs.EnToneArea.EnToneArea_5:
							_isToneArea5 = true;
							break;
						case LGTheoryDefs.EnToneArea.EnToneArea_13th:
							_isToneArea13th = true;
							break;
						case LGTheoryDefs.EnToneArea.EnToneArea_7:
							_isToneArea7 = true;
							break;
					}

					// マップに追加
					_oMidEvntList.Add(oNewEvntData);
				}
				// その他
				else {
					// Other events are copied into a new object of the same concrete kind. An
					// event type outside these three cases leaves oNewEvntData null, and the copy
					// call then throws.
					MidEvntData oNewEvntData = null;
					switch(oEvntData._enEvntType) {
						case MidDefs.EnEvntType.EnEvntType_Meta:
							oNewEvntData = new MidMetaData(null);
							break;
						case MidDefs.EnEvntType.EnEvntType_Sys:
							oNewEvntData = new MidSysData(null);
							break;
						case MidDefs.EnEvntType.EnEvntType_Channel:
							oNewEvntData = new MidChannelData(null);
							break;
					}
					oNewEvntData.copy(oEvntData);
					oNewEvntData._lTime -= lAdjustTime;
					// NoteOnイベントはオフイベントも対象
					if(oNewEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oNewEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn) {
						((MidChannelData)oNewEvntData)._oMidOffChannelData._lTime -= lAdjustTime;
					}

					// マップに追加
					_oMidEvntList.Add(oNewEvntData);
				}
			}
		}

		//--------------------------------------------------------
		// パターンからDawTrckDataを作成
		public DawTrckData makeDawFileFromPattern(DawFile oDawFile, long lStartTime, ushort usChannelNo, List<LGChordData> oChordList, bool isHeader, bool isChordName, bool isUseFract)
		{
			// Each call builds a new track for one channel. Its events are placed at lStartTime
			// plus times taken from the repeated pattern.
			DawTrckData oDawTrckData = new DawTrckData(oDawFile);
			oDawTrckData._usChannelNo = usChannelNo;

			//--------------------------------
			// 最初にバンクセレクトとプログラムチェンジ
			if(isHeader == true) {
				// 基準となる時間間隔
				long lStep = ComDatas._oConfManager._oOption._usTimeBase;

				// The header events sit at 1/8, 2/8 and 3/8 of the configured time base, with
				// integer division first. With 480 that gives 60, 120 and 180. These times do not
				// add lStartTime.
				if(_isBankSelect == true) {
					// Bank_M
					MidChannelData oChannelData1 = DawTrckData.makeControlData(oDawFile, lStep / 8, usChannelNo, MidDefs.EnContType.EnContType_BankM, _usBankM);
					oDawTrckData.addEvntData(oChannelData1, false);
					// Bank_L
					MidChannelData oChannelData2 = DawTrckData.makeControlData(oDawFile, lStep / 8 * 2, usChannelNo, MidDefs.EnContType.EnContType_BankL, _usBankL);
					oDawTrckData.addEvntData(oChannelData2, false);
				}

				// Pチェンジ
				MidChannelData oPChData = new MidChannelData(oDawFile);
				oPChData._lTime = lStep / 8 * 3;
				oPChData._enChType = MidDefs.EnChType.EnChType_Change;
				oPChData._usChannelNo = usChannelNo;
				oPChData._usProgramChange = _usProgramChange;
				oDawTrckData.addEvntData(oPChData, false);

			}

			// lLocalTime is the start of the current chord and lLocalPos is the start of the
			// current pattern repeat, both relative to lStartTime. curindex carries over between
			// chords, so the next chord resumes the pattern where the last one stopped.
			long lLocalTime = 0;
			long lLocalPos = 0;

			int curindex = 0;
			foreach(LGChordData oChordData in oChordList) {
				LGChordMaking oChordMaking = oChordData.getChordMaking();

				// A text meta event at the chord's start holds genre plus on-chord, with "/" and
				// the tension added only when the tension is non-empty.
				if(isChordName == true) {
					MidMetaData oMidMetaData = new MidMetaData(oDawFile);
					oMidMetaData._enMetaType = MidDefs.EnMetaType.EnMetaType_Text;
					oMidMetaData._lTime = lStartTime + lLocalTime;
					string sGenre = "";
					string sProgression = "";
					string sTenshon = "";
					string sHarmonyName = "";
					string sOnChord = "";
					oChordMaking.getChordName(ref sGenre, ref sProgression, ref sTenshon, ref sHarmonyName, ref sOnChord);

					string sWrkOnChord = "";
					if(sTenshon.Length == 0) {
						sWrkOnChord = sGenre + sOnChord;
					}
					else {
						sWrkOnChord = sGenre + sOnChord + "/" + sTenshon;
					}
					oMidMetaData._sText = sWrkOnChord;
					oDawTrckData.addEvntData(oMidMetaData, false);
				}

				while(true) {
					// An empty event list throws here when there is at least one chord.
					MidEvntData oMidEvntData = _oMidEvntList[curindex];
					// The event's position in the repeated stream is lLocalPos plus its time. If
					// that reaches the chord's end, the chord is done and the same event is tried
					// against the next chord. For example, with chords of 960 each, an event at
					// 960 ends the first chord and opens the second, which ends at 1920.
					if(lLocalPos + oMidEvntData._lTime >= lLocalTime + oChordData._lTimeLength) {
						lLocalTime += oChordData._lTimeLength;
						break;
					}

					MidEvntData oNewMidEvntData = null;
					switch(oMidEvntData._enEvntType) {
						case MidDefs.EnEvntType.EnEvntType_Meta:
							oNewMidEvntData = new MidMetaData(oDawFile);
							break;
						case MidDefs.EnEvntType.EnEvntType_Sys:
							oNewMidEvntData = new MidSysData(oDawFile);
							break;
						case MidDefs.EnEvntType.EnEvntType_Channel:
							oNewMidEvntData = new MidChannelData(oDawFile);
							break;
					}
					oNewMidEvntData.copy(oMidEvntData);
					// チャンネル番号
					if(oNewMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel) {
						((MidChannelData)oNewMidEvntData)._usChannelNo = usChannelNo;
					}
					// 時間
					oNewMidEvntData._lTime = lStartTime + lLocalPos + oMidEvntData._lTime;

					// チャンネルイベントの場合はオフの時間も修正する
					if(oNewMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel) {
						if(((MidChannelData)oNewMidEvntData)._enChType == MidDefs.EnChType.EnChType_LGNoteOn || ((MidChannelData)oNewMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn) {
							// The original on-to-off gap is added to the new on time, which keeps
							// the note's length. A source note on at 240 and off at 480, placed
							// with lStartTime 3840 and lLocalPos 1920, becomes on 6000 and off
							// 6240.
							long lDefTime = ((MidChannelData)oMidEvntData)._oMidOffChannelData._lTime - oMidEvntData._lTime;
							lDefTime += oNewMidEvntData._lTime;
							((MidChannelData)oNewMidEvntData)._oMidOffChannelData._lTime = lDefTime;
							((MidChannelData)oNewMidEvntData)._oMidOffChannelData._usChannelNo = usChannelNo;
						}
					}

					// 音程エリアの設定があれば音程を決めてドラムストレームに追加
					if(oNewMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oNewMidEvntData)._enChType == MidDefs.EnChType.EnChType_LGNoteOn) {
						((MidChannelData)oNewMidEvntData)._enChType = MidDefs.EnChType.EnChType_NoteOn;
						// The new pitch is the stored octave level times 12 plus a pitch chosen
						// from the current chord for the note's tone area. Whenever a lookup
						// returns -1, the next option is tried, and the root pitch class is the
						// last resort.
						ushort usNote = 0;
						ushort usNoteLevel = ((MidChannelData)oMidEvntData)._usNoteLevel;
						int iSort;
						switch(((MidChannelData)oMidEvntData)._enToneArea) {
							case LGTheoryDefs.EnToneArea.EnToneArea_1:
								if(isUseFract == true) {
									// The root area uses the fraction number when isUseFract is
									// set, otherwise the root. Level 5 with root 62 gives 60 + 2 =
									// 62.
									usNote = (ushort)(usNoteLevel * 12 + oChordData._iFractNo % 12);
								}
								else {
									usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
								}
								break;
							case LGTheoryDefs.EnToneArea.EnToneArea_9th:
								// For the 9th, the chord's 9th comes first. If it is absent and
								// the part used both the 1 and 9th areas, the scale's 9th is
								// tried. Otherwise the root is used.
								iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_9th);
								if(iSort == -1 && _isToneArea1 == true && _isToneArea9th == true) {
									iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_9th);
									if(iSort == -1) {
										usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);
									}
								}
								else if(iSort == -1) {
									usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
								}
								else {
									usNote = (ushort)(usNoteLevel * 12 + iSort);
								}
								break;
							case LGTheoryDefs.EnToneArea.EnToneArea_3:
								// For the 3rd, the chord's 3rd comes first. If it is absent and
								// the part used both the 3 and 11th areas, the scale's 3rd is
								// tried, then the scale's 11th. Otherwise the chord's 11th is
								// tried, then the scale's 3rd.
								iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_3);
								if(iSort == -1 && _isToneArea3 == true && _isToneArea11th == true) {
									iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_3);
									if(iSort == -1) {
										iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_11th);
										if(iSort == -1) {
											usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
										}
										else {
											usNote = (ushort)(usNoteLevel * 12 + iSort);
										}
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);
									}
								}
								else if(iSort == -1) {
									iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_11th);
									if(iSort == -1) {
										iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_3);
										if(iSort == -1) {
											usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
										}
										else {
											usNote = (ushort)(usNoteLevel * 12 + iSort);
										}
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);
									}
								}
								else {
									usNote = (ushort)(usNoteLevel * 12 + iSort);
								}
								break;
							case LGTheoryDefs.EnToneArea.EnToneArea_11th:
								// For the 11th, the same search runs as for the 3rd, with the 3rd
								// and 11th swapped.
								iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_11th);
								if(iSort == -1 && _isToneArea3 == true && _isToneArea11th == true) {
									iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_11th);
									if(iSort == -1) {
										iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_3);
										if(iSort == -1) {
											usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
										}
										else {
											usNote = (ushort)(usNoteLevel * 12 + iSort);
										}
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);
									}
								}
								else if(iSort == -1) {
									iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_3);
									if(iSort == -1) {
										iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_11th);
										if(iSort == -1) {
											usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
										}
										else {
											usNote = (ushort)(usNoteLevel * 12 + iSort);
										}
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);
									}
								}
								else {
									usNote = (ushort)(usNoteLevel * 12 + iSort);
								}
								break;
							case LGTheoryDefs.EnToneArea.EnToneArea_5:
								// For the 5th, the chord's 5th comes first. If the 5 and 13th
								// areas were both used, the scale's 5th is tried, then the scale's
								// 11th. Otherwise the chord's 13th is tried, then the scale's 5th.
								iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_5);
								if(iSort == -1 && _isToneArea5 == true && _isToneArea13th == true) {
									iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_5);
									if(iSort == -1) {
										iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_11th);
										if(iSort == -1) {
											usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
										}
										else {
											usNote = (ushort)(usNoteLevel * 12 + iSort);
										}
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);
									}
								}
								else if(iSort == -1) {
									iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_13th);
									if(iSort == -1) {
										iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_5);
										if(iSort == -1) {
											usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
										}
										else {
											usNote = (ushort)(usNoteLevel * 12 + iSort);
										}
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);

									}
								}
								else {
									usNote = (ushort)(usNoteLevel * 12 + iSort);
								}
								break;
							case LGTheoryDefs.EnToneArea.EnToneArea_13th:
								// For the 13th, the chord's 13th comes first. If the 5 and 13th
								// areas were both used, the scale's 13th is tried, then the
								// scale's 5th. Otherwise the chord's 5th is tried, then the
								// scale's 13th.
								iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_13th);
								if(iSort == -1 && _isToneArea5 == true && _isToneArea13th == true) {
									iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_13th);
									if(iSort == -1) {
										iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_5);
										if(iSort == -1) {
											usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
										}
										else {
											usNote = (ushort)(usNoteLevel * 12 + iSort);
										}
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);

									}
								}
								else if(iSort == -1) {
									iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_5);
									if(iSort == -1) {
										iSort = oChordData.getNoteFromAreaInScale(LGTheoryDefs.EnToneArea.EnToneArea_13th);
										if(iSort == -1) {
											usNote = (ushort)(usNoteLevel * 12 + oChordData._iRootNo % 12);
										}
										else {
											usNote = (ushort)(usNoteLevel * 12 + iSort);
										}
									}
									else {
										usNote = (ushort)(usNoteLevel * 12 + iSort);

									}
								}
								else {
									usNote = (ushort)(usNoteLevel * 12 + iSort);
								}
								break;
							case LGTheoryDefs.EnToneArea.EnToneArea_7:
								iSort = oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_7);
								if(iSort == -1) {
									// Without a chord 7th, the note moves up one level onto the
									// chord's 1 area. Level 4 with a result of 0 gives 60.
									usNote = (ushort)((usNoteLevel + 1) * 12 + oChordData.getNoteFromAreaInChord(LGTheoryDefs.EnToneArea.EnToneArea_1));
								}
								else {
									usNote = (ushort)(usNoteLevel * 12 + iSort);
								}
								break;
						}

						((MidChannelData)oNewMidEvntData)._usNote = usNote;
						((MidChannelData)oNewMidEvntData)._oMidOffChannelData._usNote = usNote;
						// The on and off events get the same pitch, so the off event matches the
						// note it ends.
						oDawTrckData.addEvntData(oNewMidEvntData, false);
					}
					// 音程エリアの設定がなければそのままドラムストリームに追加
					else {
						oDawTrckData.addEvntData(oNewMidEvntData, false);
					}

					// When the list runs out, it wraps to its start and lLocalPos moves forward by
					// _lPatternTime. With a 1920-tick pattern, an event at 0 plays again at 1920,
					// 3840 and so on.
					curindex++;
					if(curindex >= _oMidEvntList.Count) {
						lLocalPos += _lPatternTime;
						curindex = 0;
					}
				}
			}

			return oDawTrckData;
		}
	}
}
