/*
 * Holds a song as a list of DawTrckData tracks plus shared tempo, rhythm and articulation lists,
 * and converts it to and from a standard MIDI file or an MLG file, which uses its own chunk IDs.
 * read checks the header and each track chunk, and unpack and its helpers turn the bytes into
 * events that addEvntData routes to tracks, pairing note-offs with note-ons. read then snaps the
 * time base to a supported value. write emits the header and each track's packed bytes. For
 * playback and display, setMidEvntListFirst rewinds every track and getMidEvntList merges their
 * events tick by tick, while the remaining methods convert ticks to milliseconds or to
 * measure:beat:tick using the tempo and rhythm lists.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System;
using static MuLogicalMid.MidException;
using static MuLogicalMid.MidDefs;

using MuLogicalMid;
using MuLogicalVst;

//--------------------------------------------------
//
// ＤＡＷファイル
//
//--------------------------------------------------
namespace MuLogical 
{
	public class DawFile
	{
		/// <summary>
		/// Public lists are filled and read directly by other code; the tempo, rhythm and
		/// articulation lists are searched from the end by time, so lookups rely on them being in
		/// ascending time order.
		/// </summary>
		public List<DFAnalySepaData> _oAnalySepaList = new List<DFAnalySepaData>();
		public ushort _usFormat = 1;
		/// <summary>
		/// Ticks per quarter note. It is taken from the options in the constructor, then replaced
		/// by the file header in read and by adjustTimeBase.
		/// </summary>
		public ushort _usTimeBase = 96;
		public string _sProcName = "";
		public string _sProcDir = "";
		public string _sMidFilePath = "";
		public string _sSongName = "";
		public int _iMaxTrckNo;
		/// <summary>
		/// Song length in ticks: set by setMidTime from the track contents, or directly;
		/// getMidTimeAddPlaySpace pads it.
		/// </summary>
		private long _lMidTime = 0;
		public List<DawTrckData> _oTrckDataList = new List<DawTrckData>();
		public List<MidMetaData> _oTempoList = new List<MidMetaData>();
		public List<MidMetaData> _oRhythmList = new List<MidMetaData>();
		public List<MidMetaData> _oArtiList = new List<MidMetaData>();
		/// <summary>
		/// Per-track MLG blocks collected by unpack. The list is created only when read handles an
		/// MLG file and is applied to tracks by index after every chunk is parsed.
		/// </summary>
		private List<byte[]> _oMlgTrckBytesList;			// ＭＬＧ用
		/// <summary>
		/// When null, no pause is added after the last event. Otherwise its _lTime doubles as a
		/// flag: 0 means the pause has not been scheduled yet for the current play pass.
		/// </summary>
		private MidMetaData _oPlayEndDummyData;

		/// <summary>
		/// Takes the time base from the current options, so tick values in a new song use the
		/// configured resolution. isPlayEndSpace decides whether playback and
		/// getMidTimeAddPlaySpace add a trailing pause.
		/// </summary>
		public DawFile(bool isPlayEndSpace)
		{
			_usTimeBase = ComDatas._oConfManager._oOption._usTimeBase;
			if(isPlayEndSpace)
			{
				_oPlayEndDummyData = new MidMetaData(this);			// 演奏最後に間をもたせるダミーイベント
			}
		}

		/// <summary>
		/// トラックカスタムリストマップを作る
		/// <summary>
		public void makeTrckCustomListMap()
		{
			// Redistributes each track's events into custom lists sized to the current ComDatas
			// display control count. Events are first gathered from every existing custom list and
			// the other list, then all lists are cleared, then each event is re-added through the
			// track's addEvntData, which decides its list again.
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				//----------------------------------
				// カスタムリスト、その他リストのイベントリスト作成
				//----------------------------------
				List<MidEvntData> oMidEvntList = new List<MidEvntData>();
				for(int ii=0; ii<oTrckData._oMidCustomListDispNodeMap.Count; ii++)
				{
					LinkedListNode<MidEvntData> oNode = oTrckData._oMidCustomListDispNodeMap[ii];
					oNode = oTrckData._oMidCustomListMap[ii].First;
					while(oNode != null)
					{
						oMidEvntList.Add(oNode.Value);
						oNode = oNode.Next;
					}
				}
				oTrckData._oMidOtherListDispNode = oTrckData._oMidOtherList.First;
				while(oTrckData._oMidOtherListDispNode != null)
				{
					oMidEvntList.Add(oTrckData._oMidOtherListDispNode.Value);
					oTrckData._oMidOtherListDispNode = oTrckData._oMidOtherListDispNode.Next;
				}

				//----------------------------------
				// 作り直し
				//----------------------------------
				oTrckData._oMidCustomListMap.Clear();
				// The play and display cursor maps are reset to null, so setFirstListNode must be
				// called before the track is iterated again.
				oTrckData._oMidCustomListPlayNodeMap.Clear();
				oTrckData._oMidCustomListDispNodeMap.Clear();
				oTrckData._oMidOtherList.Clear();
				// One empty list per display control entry, indexed from 0, so later lookups by
				// control index find a list.
				for(int ii=0; ii<ComDatas._oConfManager._oDispControlList.Count; ii++) 
				{
					LinkedList<MidEvntData> oMidCustomList = new LinkedList<MidEvntData>();
					oTrckData._oMidCustomListMap[ii] = oMidCustomList;
					oTrckData._oMidCustomListPlayNodeMap[ii] = null;
					oTrckData._oMidCustomListDispNodeMap[ii] = null;
				}

				foreach (MidEvntData oMidEvntData in oMidEvntList)
				{
					// isLast is false here, unlike the true passed while reading a file.
					oTrckData.addEvntData(oMidEvntData, false);
				}
			}
		}

		/// <summary>
		/// プラグイン情報マッチングして送信
		/// <summary>
		public void matchingPluginInfoAndSend()
		{
			// Each track matches its plugin info before sending it, so the send uses the matched
			// state.
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				oTrckData._oVstPluginTrckInfo.matchingPluginInfo();
				oTrckData._oVstPluginTrckInfo.sendTrckInfo();
			}
		}

		/// <summary>
		/// プラグインの録音フラグをクリア
		/// <summary>
		public void sendVstClearRecFlg()
		{
			// Only tracks with a recording type other than None are reset and re-sent, so tracks
			// already clear cause no send.
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				if(oTrckData._oVstPluginTrckInfo._enVstRecType != VstPluginDefs.EnVstRecType.EnVstRecType_None) 
				{
					oTrckData._oVstPluginTrckInfo._enVstRecType = VstPluginDefs.EnVstRecType.EnVstRecType_None;
					oTrckData._oVstPluginTrckInfo.sendTrckInfo();
				}
			}
		}

		/// <summary>
		/// タイムベースを設定しなおす
		/// <summary>
		public void adjustTimeBase(ushort usNewTimeBase)
		{
			// Returns early when the base is unchanged, so an equal value is a no-op rather than
			// an identity rescale.
			if(this._usTimeBase == usNewTimeBase)
			{
				return;
			}

			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				long lCurrentTime = 0;
				long lNextTime = 0;
				bool isEnd = false;
				// Walks the track through its display cursor tick by tick: getMidEvntList returns
				// the events at lCurrentTime and the next time to visit, until isEnd is set.
				oTrckData.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
				while(!isEnd)
				{
					List<MidEvntData> oMidEvntList = oTrckData.getMidEvntList(false, ComOperation.EnNodeType.EnNodeType_Disp, lCurrentTime, ref lNextTime, ref isEnd, false);
					foreach(MidEvntData oMidEvntData in oMidEvntList)
					{
						// Integer scaling truncates. For example, 120 ticks at base 96 going to
						// 480 gives 120*480/96 = 600, while going to 48 gives 60, and an odd tick
						// at 96 → 48 loses its half tick.
						oMidEvntData._lTime = oMidEvntData._lTime * usNewTimeBase / _usTimeBase;
						if(oMidEvntData._enEvntType == EnEvntType.EnEvntType_Channel)
						{
							MidChannelData oMidChannelData = (MidChannelData)oMidEvntData;
							if(oMidChannelData._enChType == EnChType.EnChType_NoteOn || oMidChannelData._enChType == EnChType.EnChType_LGNoteOn)
							{
								// The off event linked to each note-on is rescaled here alongside
								// it, since the list is requested with the trailing flag false.
								oMidChannelData._oMidOffChannelData._lTime = oMidChannelData._oMidOffChannelData._lTime * usNewTimeBase / _usTimeBase;
							}
						}
					}
					lCurrentTime = lNextTime;
				}
			}

			// The new base is stored only after every track is rescaled, because the loop divides
			// by the old _usTimeBase.
			this._usTimeBase = usNewTimeBase;
		}

		/// <summary>
		/// ソロが設定されているか？
		/// </summary>
		public bool getValidSolo()
		{
			bool isSolo = false;

			// True as soon as any track has solo set; false for an empty track list.
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				if(oTrckData._isSolo)
				{
					isSolo = true;
					break;
				}
			}

			return isSolo;
		}

		/// <summary>
		/// トラックデータを取得
		/// <summary>
		public DawTrckData getTrckData(int iTrckNo)
		{
			// Linear search on _iTrckNo (not _iMidTrckIndex); returns the first match, or null
			// when no track has that number.
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				if(oTrckData._iTrckNo == iTrckNo)
				{
					return oTrckData;
				}
			}
			return null;
		} 

		/// <summary>
		/// ミディ時間を設定
		/// <summary>
		public void setMidTime()
		{
			// With no tracks, or all tracks empty of later events, the song length becomes 0.
			long lMidTime = 0;
			// 全トラックを走査して最大イベント時間とする
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				long lMaxEvntTime = oTrckData.getMaxEvntTime();
				if(lMidTime < lMaxEvntTime)
				{
					lMidTime = lMaxEvntTime;
				}
			}

			this._lMidTime = lMidTime;
		}
		public void setMidTime(long lMidTime)
		{
			this._lMidTime = lMidTime;
		}
		public long getMidTime()
		{
			return _lMidTime;
		}

		/// <summary>
		/// ミディ時間を取得  [演奏終了時端の間を含む]
		/// <summary>
		public long getMidTimeAddPlaySpace()
		{
			if(_oPlayEndDummyData != null) 
			{
				// Adds four quarter notes of silence, the same span getMidEvntList schedules for
				// the end dummy. For example, base 96 adds 384 ticks.
				return _lMidTime + _usTimeBase * 4;
			}
			return _lMidTime;
		}

		/// <summary>
		/// 最大トラック時間を取得
		/// <summary>
		public long getMaxTrckTime()
		{
			// Largest _lTrckTime over all tracks, or 0 when there are none.
			long lMaxTrckTime = 0;

			foreach(DawTrckData oTrckData in _oTrckDataList) 
			{
				if(oTrckData._lTrckTime > lMaxTrckTime)
				{
					lMaxTrckTime = oTrckData._lTrckTime;
				}
			}

			return lMaxTrckTime;
		}

		/// <summary>
		/// 経過ミリ秒を取得
		/// <summary>
		public long getElapsedMsec(long lCurrentTime) 
		{
			// Sums time piecewise: each tempo segment contributes tempo/timebase*ticks/1000 ms,
			// where tempo is microseconds per quarter note. For example, base 96, tempo 500000 and
			// tick 192 give 500000/96*192/1000 = 1000 ms. Tempo events after lCurrentTime are
			// ignored.
			double dSec = 0;
			long lMsec = 0;

			long lLastTime = 0;
			// Used until the first tempo event. A tempo event at tick 0 replaces it before any
			// time is added.
			uint uiTempoSec = 500000;			// とりあえず４分音符の倍数で設定（通常はテンポメタイベントで最初に設定されている）
			foreach(MidMetaData oTempo in _oTempoList)
			{
				if(lCurrentTime < oTempo._lTime) 
				{
					break;
				}
				dSec = uiTempoSec / (double)_usTimeBase * (oTempo._lTime - lLastTime) / 1000;
				// Each segment is truncated to whole milliseconds before it is added, so many
				// tempo changes can drift the sum slightly below the exact value.
				lMsec += (long)dSec;
				lLastTime = oTempo._lTime;
				uiTempoSec = oTempo._uiTempoSec;
			}
			dSec = uiTempoSec / (double)_usTimeBase * (lCurrentTime - lLastTime) / 1000;
			lMsec += (long)dSec;
			return lMsec;
		}

		/// <summary>
		/// 時間を経過ミリ秒から取得（上記関数の逆順）
		/// <summary>
		public long getTimeFromElapsedMsec(long lElapsedMsec) 
		{
			// Inverse of getElapsedMsec: it accumulates whole tempo segments while the target
			// still lies beyond them, then converts the remainder with the tempo in effect. For
			// example, 1000 ms at base 96 and tempo 500000 gives 1000*1000/(500000/96) = 192
			// ticks.
			double dSec = 0d;
			// Despite its name, this accumulates milliseconds, in the same unit as lElapsedMsec.
			double dElapsedSec = 0d;

			long lLastTime = 0;
			uint uiTempoSec = 500000;			// とりあえず４分音符の倍数で設定（通常はテンポメタイベントで最初に設定されている）
			foreach(MidMetaData oTempo in _oTempoList)
			{
				dSec = uiTempoSec / (double)_usTimeBase * (oTempo._lTime - lLastTime) / 1000;
				// Stops at the segment that contains the target, so lLastTime and uiTempoSec
				// describe the tempo in effect at that time.
				if(lElapsedMsec < dElapsedSec + dSec)
				{
					break;
				}
				dElapsedSec += dSec;
				lLastTime = oTempo._lTime;
				uiTempoSec = oTempo._uiTempoSec;
			}

			return (long)((lElapsedMsec - dElapsedSec) * 1000 / (uiTempoSec / (double)_usTimeBase) + lLastTime);
		}

		/// <summary>
		/// アーティキュレーションを取得
		/// </summary>
		public MidMetaData getArti(long lTime)
		{
			MidMetaData oArti = null;

			// Scans from the end for the last entry at or before lTime; returns null when every
			// entry is later or the list is empty.
			for(int ii=_oArtiList.Count-1; ii>=0; ii--)
			{
				if(_oArtiList[ii]._lTime <= lTime)
				{
					oArti = _oArtiList[ii];
					break;
				}
			}

			return oArti;
		}
		/// <summary>
		/// テンポを取得
		/// </summary>
		public MidMetaData getTempo(long lTime)
		{
			MidMetaData oTempo = null;

			// Same backward scan as getArti, over the tempo list.
			for(int ii=_oTempoList.Count-1; ii>=0; ii--)
			{
				if(_oTempoList[ii]._lTime <= lTime)
				{
					oTempo = _oTempoList[ii];
					break;
				}
			}

			return oTempo;
		}

		/// <summary>
		/// リズムを取得
		/// </summary>
		public MidMetaData getRhythm(long lTime)
		{
			MidMetaData oRhythm = null;

			// Same backward scan as getArti, over the rhythm list.
			for(int ii=_oRhythmList.Count-1; ii>=0; ii--)
			{
				if(_oRhythmList[ii]._lTime <= lTime)
				{
					oRhythm = _oRhythmList[ii];
					break;
				}
			}

			return oRhythm;
		}

		/// <summary>
		/// 指定時間以降のリズムがあるか？
		/// </summary>
		public bool isExistAfterRhythm(long lTime, ref List<MidMetaData> oDelRhythmList)
		{
			// Appends every rhythm at or after lTime to the caller's list without clearing it
			// first. The result is true whenever the list ends up non-empty, including when it
			// already held entries on entry.
			for(int ii=0; ii<_oRhythmList.Count; ii++)
			{
				MidMetaData oRhythm = _oRhythmList[ii];
				if(oRhythm._lTime >= lTime)
				{
					oDelRhythmList.Add(oRhythm);
				}
			}

			if(oDelRhythmList.Count == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 指定時間よりも後ろの小節数を取得
		/// <summary>
		public void getMeasureSize(ref int iMaxSpur, ref int iMaxRest, long lTime)
		{
			// 指定時間よりもあともリズム一覧
			int iDenominator = 4;
			// Starts from 4/4, the signature assumed before any rhythm event.
			int iNumerator = 4;

			int iCalcTime = 0;
			int iFlipCount = 0;
			long lJudgeTime = 0;

			for(int ii=0; ii<_oRhythmList.Count; ii++)
			{
				MidMetaData oRhythm = _oRhythmList[ii];
				// lTime shrinks and lJudgeTime grows by the same amount below, so their sum stays
				// the original absolute tick. The loop stops at the first rhythm change after that
				// tick.
				if(lJudgeTime + lTime < oRhythm._lTime) 
				{
					break;
				}

				// ２つめ以降はリズム変更で演算
				if(ii != 0)
				{
					// リズムの分母分子で演算
					iCalcTime = _usTimeBase * 4 / iDenominator * iNumerator;
					// A change that does not fall on a whole-measure boundary of the previous
					// signature is skipped, and its signature is not applied.
					if((oRhythm._lTime - lJudgeTime) % iCalcTime != 0) 
					{
						continue;
					}
					
					// リズム時間からの経過小節を計算
					iFlipCount = (int)((oRhythm._lTime - lJudgeTime) / (iCalcTime));

					// 残り
					lTime -= iCalcTime * iFlipCount;
					lJudgeTime += iCalcTime * iFlipCount;
				}
				iDenominator = oRhythm._stRhythm._usDenominator;
				iNumerator = oRhythm._stRhythm._usNumerator;
			}

			// Only the signature in effect at lTime is used: beats per measure becomes the
			// numerator, and ticks per beat range up to timebase-1. The counted measures are not
			// returned.
			iMaxSpur = iNumerator;
			iMaxRest = _usTimeBase - 1;
		}


		/// <summary>
		/// 小節から時間を取得
		/// <summary>
		public void getTimeFromMeasure(int iMeasure, int iSpur, int iRest, ref long lTime)
		{
			// Inverse of getMeasureAndRhythm: the 1-based measure and beat are made 0-based, whole
			// measures are added per rhythm section, and then the beat and tick offsets are added.
			// For example, base 96, 4/4, 2:2:20 gives 384 + 96 + 20 = 500.
			lTime = 0;
			iMeasure--;
			iSpur--;

			// 指定時間よりもあともリズム一覧
			int iDenominator = 4;
			int iNumerator = 4;

			int iCalcTime = 0;
			int iFlipCount = 0;
			long lJudgeTime = 0;


			for(int ii=0; ii<_oRhythmList.Count; ii++)
			{
				MidMetaData oRhythm = _oRhythmList[ii];

				// ２つめ以降はリズム変更で演算
				if(ii != 0)
				{
					// リズムの分母分子で演算
					iCalcTime = _usTimeBase * 4 / iDenominator * iNumerator;
					// Uses the same rule as getMeasureAndRhythm for skipping off-boundary rhythm
					// changes, so the two conversions stay consistent.
					if((oRhythm._lTime - lJudgeTime) % iCalcTime != 0) 
					{
						continue;
					}
					
					// リズム時間からの経過小節を計算
					iFlipCount = (int)((oRhythm._lTime - lJudgeTime) / (iCalcTime));
					// The target measure lies before this rhythm change, so the previous signature
					// is kept for the remainder.
					if((iMeasure - iFlipCount) < 0)				// 目的時間なのでここで抜ける
					{
						break;
					}

					// 残り
					lTime += iCalcTime * iFlipCount;
					lJudgeTime += iCalcTime * iFlipCount;
					iMeasure -= iFlipCount;
				}
				iDenominator = oRhythm._stRhythm._usDenominator;
				iNumerator = oRhythm._stRhythm._usNumerator;
			}

			// The remaining measures and beats use the last applied signature. A beat is
			// timebase*4/denominator ticks, so 96 ticks in x/4 or 48 ticks in x/8.
			iCalcTime = _usTimeBase * 4 / iDenominator * iNumerator;
			lTime += iCalcTime * (iMeasure);
			lTime += iSpur * (_usTimeBase * 4 / iDenominator);
			lTime += iRest;
		}
		/// <summary>
		/// Returns only the signature in effect at lTime; the measure position is discarded.
		/// </summary>
		public void getRhythm(ref int iDenominator, ref int iNumerator, long lTime)
		{
			int iMeasure = 0;
			int iSpur = 0;
			int iRest = 0;
			getMeasureAndRhythm(ref iMeasure, ref iSpur, ref iRest, ref iDenominator, ref iNumerator, lTime);
		}
		public void getMeasurePos(ref int iMeasure, ref int iSpur, ref int iRest, long lTime)
		{
			int iDenominator = 4;
			int iNumerator = 4;
			getMeasureAndRhythm(ref iMeasure, ref iSpur, ref iRest, ref iDenominator, ref iNumerator, lTime);
		}

		/// <summary>
		/// Converts an absolute tick to a 1-based measure, 1-based beat and 0-based tick within the
		/// beat, also returning the signature in effect. For example, base 96, 4/4, tick 500:
		/// 500/384 gives measure 1 with 116 left, 116/96 gives beat 1 with 20 left, and the result
		/// is 2:2:20.
		/// </summary>
		public void getMeasureAndRhythm(ref int iMeasure, ref int iSpur, ref int iRest, ref int iDenominator, ref int iNumerator, long lTime)
		{
			iMeasure = 0;
			iSpur = 0;
			iRest = 0;
			iDenominator = 4;
			iNumerator = 4;

			int iCalcTime = 0;
			int iFlipCount = 0;
			long lJudgeTime = 0;

			for(int ii=0; ii<_oRhythmList.Count; ii++)
			{
				MidMetaData oRhythm = _oRhythmList[ii];
				// Stops at the first rhythm change after the original tick; see the invariant
				// described in getMeasureSize.
				if(lJudgeTime + lTime < oRhythm._lTime) 
				{
					break;
				}

				// ２つめ以降はリズム変更で演算
				if(ii != 0)
				{
					// リズムの分母分子で演算
					iCalcTime = _usTimeBase * 4 / iDenominator * iNumerator;
					// Rhythm changes that are not a whole number of measures after the previous
					// accepted one are ignored.
					if((oRhythm._lTime - lJudgeTime) % iCalcTime != 0) 
					{
						continue;
					}
					
					// リズム時間からの経過小節を計算
					iFlipCount = (int)((oRhythm._lTime - lJudgeTime) / (iCalcTime));

					// 残り
					lTime -= iCalcTime * iFlipCount;
					lJudgeTime += iCalcTime * iFlipCount;
					iMeasure += iFlipCount;
				}
				iDenominator = oRhythm._stRhythm._usDenominator;
				iNumerator = oRhythm._stRhythm._usNumerator;
			}

			iCalcTime = _usTimeBase * 4 / iDenominator * iNumerator;
			iFlipCount = (int)(lTime / iCalcTime);
			lTime -= iCalcTime * iFlipCount;
			iMeasure += iFlipCount;

			// Beat length is timebase*4/denominator ticks.
			iSpur = (int)(lTime / (_usTimeBase * 4 / iDenominator));

			if(iSpur != 0) {
				// Because iSpur is lTime divided by the beat length, taking the remainder by iSpur
				// beats leaves the ticks within the current beat. For example, 116 % 96 = 20.
				iRest = (int)(lTime % (_usTimeBase * 4 / iDenominator * iSpur));
			}
			else {
				iRest = (int)lTime;
			}

			// 演算上０から始まるので補正
			iMeasure+=1;
			iSpur+=1;
		}


		/// <summary>
		/// 時間文字列を取得
		/// </summary>
		public void getTimeStr(ref string sTimeStr, long lTime)
		{
			int iMeasure = 0;
			int iSpur = 0;
			int iRest = 0;
			getMeasurePos(ref iMeasure, ref iSpur, ref iRest, lTime);
			// Zero-padded measure:beat:tick. For example, tick 500 at base 96 in 4/4 gives
			// "002:02:020".
			sTimeStr = string.Format("{0,3:D3}:{1,2:D2}:{2,3:D3}", iMeasure, iSpur, iRest);
		}

		/// <summary>
		/// ミッド読み込み
		/// <summary>
		public void read(FileInfo oFileInfo, BinaryReader oBinReader, EnFileType enFileType, ref long lSeek)
		{
			// Replaces any previous tracks. The reader is expected to be positioned at the start
			// of the file.
			_oTrckDataList = new List<DawTrckData>();

			byte[] bBytes = null;

			// Header size is used for the length check. lSeek then tracks the file offset of the
			// data that follows, for error positions.
			lSeek = DF_MID_MTHD.Length + DF_MID_LENGTH4_SIZE + DF_MID_FORMAT_SIZE + DF_MID_TRCK_SIZE + DF_MID_TIMEBASE_SIZE;
			if(enFileType == EnFileType.EnFileType_Mlg) 
			{
				_oMlgTrckBytesList = new List<byte[]>();		// ＭＬＧ用
			}

			if(oFileInfo.Length < lSeek)
			{
				throw new MidException(DF_EXMSG_BADMIDIFILE_1, 0, MessageBoxIcon.Error);
			}

			// The header ID must match the one for the file type: MIDI and MLG use different IDs.
			bBytes = oBinReader.ReadBytes(DF_MID_MTHD.Length);
			if(enFileType == EnFileType.EnFileType_Mid && !ComUtil.isByteValueEquals(bBytes, DF_MID_MTHD))
			{
				throw new MidException(DF_EXMSG_BADMIDIFILE_2, lSeek, MessageBoxIcon.Error);
			}
			else if(enFileType == EnFileType.EnFileType_Mlg && !ComUtil.isByteValueEquals(bBytes, DF_MLG_MTHD)) 
			{
				throw new MidException(DF_EXMSG_BADMIDIFILE_2, lSeek, MessageBoxIcon.Error);
			}

			// The 4-byte header length is read only to advance past it. Its value is not checked.
			bBytes = oBinReader.ReadBytes(DF_MID_LENGTH4_SIZE);

			bBytes = oBinReader.ReadBytes(DF_MID_FORMAT_SIZE);
			this._usFormat = ComUtil.ushortFromBytes(bBytes);

			bBytes = oBinReader.ReadBytes(DF_MID_TRCK_SIZE);
			ushort usTrckCount = ComUtil.ushortFromBytes(bBytes);

			bBytes = oBinReader.ReadBytes(DF_MID_TIMEBASE_SIZE);
			this._usTimeBase = ComUtil.ushortFromBytes(bBytes);

			if(usTrckCount == 0)
			{
				// A file that declares no tracks is rejected.
				throw new MidException(DF_EXMSG_BADMIDIFILE_12, 11, MessageBoxIcon.Error);
			}

			for(ushort ii=0; ii<usTrckCount; ii++) 
			{
				// Before each chunk is read, the chunk ID and length must fit within the file.
				lSeek += DF_MID_TRCK.Length + DF_MID_LENGTH4_SIZE;
				if(oFileInfo.Length < lSeek)
				{
					throw new MidException(DF_EXMSG_BADMIDIFILE_3, oFileInfo.Length, MessageBoxIcon.Error);
				}

				bBytes = oBinReader.ReadBytes(DF_MID_TRCK.Length);
				if(enFileType == EnFileType.EnFileType_Mid && !ComUtil.isByteValueEquals(bBytes, DF_MID_TRCK))
				{
					throw new MidException(DF_EXMSG_BADMIDIFILE_4, oFileInfo.Length, MessageBoxIcon.Error);
				}
				else if(enFileType == EnFileType.EnFileType_Mlg && !ComUtil.isByteValueEquals(bBytes, DF_MLG_TRCK)) 
				{
					throw new MidException(DF_EXMSG_BADMIDIFILE_4, oFileInfo.Length, MessageBoxIcon.Error);
				}
				
				bBytes = oBinReader.ReadBytes(DF_MID_LENGTH4_SIZE);
				int iTrckLength = ComUtil.int32FromBytes(bBytes);

				// A negative length or a length running past the end of the file is rejected
				// before the body is read.
				if(iTrckLength < 0 || oFileInfo.Length < lSeek + iTrckLength)
				{
					throw new MidException(DF_EXMSG_BADMIDIFILE_5, lSeek, MessageBoxIcon.Error);
				}

				bBytes = oBinReader.ReadBytes(iTrckLength);

				// ＤＡＷトラックを追加
				DawTrckData oTrckData = new DawTrckData(this);
				oTrckData._iMidTrckIndex = ii;
				_oTrckDataList.Add(oTrckData);

				unpack(enFileType, ii, bBytes, lSeek);		// ここで_oTrckDataListにチャンネル毎で追加されていく

				lSeek += iTrckLength;			// 1行分のみ進める
			}

			// の外初期化
			if(enFileType == EnFileType.EnFileType_Mlg) 
			{
				// MLG blocks are applied by position, so block ii goes to the ii-th track in
				// _oTrckDataList. This relies on the track order produced while unpacking.
				for(int ii=0; ii<_oMlgTrckBytesList.Count; ii++) 
				{
					_oTrckDataList[ii].unpackMlg(_oMlgTrckBytesList[ii]);
				}
			}

			// Unsupported time bases are rescaled to a supported one: below 48 → 48, 49–95 → 96,
			// 97–239 → 240, and any other value (241–479 or above 480) → 480. For example, 120
			// becomes 240 and 960 becomes 480.
			if(this._usTimeBase != 48 && this._usTimeBase != 96 && this._usTimeBase != 240 && this._usTimeBase != 480)
			{
				// 48以下だったら48、96以下だったら96、240以下だったら240、480以下だったら480をタイムベースに設定する
				if(this._usTimeBase < 48) {
					adjustTimeBase(48);
				}
				else if(this._usTimeBase > 48 && this._usTimeBase < 96) {
					adjustTimeBase(96);
				}
				else if(this._usTimeBase > 96 && this._usTimeBase < 240) {
					adjustTimeBase(240);
				}
				else {
					adjustTimeBase(480);
				}
			}
		}

		/// <summary>
		/// ミッド書き込み（スマートミディファイル）
		/// <summary>
		public void write(BinaryWriter oBinWriter, EnFileType enFileType)
		{
			byte[] bBytes = null;
			if(enFileType == EnFileType.EnFileType_Mid)
			{
				oBinWriter.Write(DF_MID_MTHD, 0, DF_MID_MTHD.Length);
			}
			else if(enFileType == EnFileType.EnFileType_Mlg) 
			{
				oBinWriter.Write(DF_MLG_MTHD, 0, DF_MLG_MTHD.Length);
			}

			// The header length field holds the sum of the format, track-count and time-base field
			// sizes.
			bBytes = BitConverter.GetBytes(DF_MID_FORMAT_SIZE + DF_MID_TRCK_SIZE + DF_MID_TIMEBASE_SIZE);
			oBinWriter.Write(ComUtil.convertByte(bBytes), 0, DF_MID_LENGTH4_SIZE);

			// Format 1 is always written, even when the song was read as format 0.
			bBytes = BitConverter.GetBytes((ushort)1);			// フォーマット１
			oBinWriter.Write(ComUtil.convertByte(bBytes), 0, DF_MID_FORMAT_SIZE);

			bBytes = BitConverter.GetBytes((ushort)(this._oTrckDataList.Count));
			oBinWriter.Write(ComUtil.convertByte(bBytes), 0, DF_MID_TRCK_SIZE);

			bBytes = BitConverter.GetBytes(this._usTimeBase);
			oBinWriter.Write(ComUtil.convertByte(bBytes), 0, DF_MID_TIMEBASE_SIZE);

			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				if(enFileType == EnFileType.EnFileType_Mid)
				{
					oBinWriter.Write(DF_MID_TRCK, 0, DF_MID_TRCK.Length);
				}
				else if(enFileType == EnFileType.EnFileType_Mlg) 
				{
					oBinWriter.Write(DF_MLG_TRCK, 0, DF_MLG_TRCK.Length);
				}
				// The note-off list is built before each pack, so the packed bytes reflect the
				// current notes.
				oTrckData.setMidNoteOffList();
				bBytes = oTrckData.pack(enFileType);
				// An empty or null pack still writes the chunk ID with a zero length, keeping the
				// chunk count equal to the header's track count.
				if(bBytes != null && bBytes.Length != 0)
				{
					byte[] bSendPackBytes = BitConverter.GetBytes(bBytes.Length);
					oBinWriter.Write(ComUtil.convertByte(bSendPackBytes), 0, 4);
					oBinWriter.Write(bBytes, 0, bBytes.Length);
				}
				else
				{
					byte[] bLenBytes = BitConverter.GetBytes(0);
					oBinWriter.Write(ComUtil.convertByte(bLenBytes), 0, 4);
				}
			}
		}

		/// <summary>
		/// ファイルからトラックデータを解体
		/// <summary>
		public void unpack(EnFileType enFileType, int iMidTrckIndex, byte[] bBytes, long lBaseSeek)
		{
			// Parses one track chunk's bytes, which are delta-time/event pairs, and dispatches
			// each event by its status byte. lBaseSeek is only added to offsets in error messages.
			long lSeek = 0;

			if(enFileType == EnFileType.EnFileType_Mlg) 
			{
				// An MLG chunk starts with a 4-byte length that includes itself. The bytes after
				// it, up to that length, are kept for unpackMlg, and event parsing starts after
				// them. Chunks shorter than 35 bytes are rejected.
				if(bBytes.Length < 35)
				{
					throw new MidException(DF_EXMSG_BADMIDIFILE_3, lBaseSeek + lSeek, MessageBoxIcon.Error);
				}
				int iLength = ComUtil.int32FromBytes(ComUtil.subBytes(bBytes, 0, 4));
				if(iLength < 4 || iLength > bBytes.Length)
				{
					throw new MidException(DF_EXMSG_BADMIDIFILE_3, lBaseSeek + lSeek, MessageBoxIcon.Error);
				}
				byte[] bSubBytes = ComUtil.subBytes(bBytes, 4, iLength - 4);
				_oMlgTrckBytesList.Add(bSubBytes);
				lSeek = iLength;
			}

			List<byte> oVariableList = new List<byte>(10);			// ４バイトなので。バグ対策で６バイトくらい
			long lTime = 0;
			// Previous channel event, used for running status, where a data byte follows a delta
			// without a new status byte.
			MidChannelData oLastMidChannelData = null;		// オフにイベントが無い場合の処理用
			// Note-ons still waiting for their off event, in arrival order.
			LinkedList<MidChannelData> oMidOnChannelList = new LinkedList<MidChannelData>();

			while(lSeek < bBytes.Length)
			{
				byte bByte = bBytes[lSeek++];
				oVariableList.Add(bByte);
				// A delta that runs past 9 bytes is rejected rather than overflowing the time.
				if(oVariableList.Count > 9)
				{
					throw new MidException(DF_EXMSG_BADMIDIFILE_6, lBaseSeek + lSeek, MessageBoxIcon.Error);
				}
				// A byte with its high bit clear ends the variable-length delta. Only then is the
				// accumulated time advanced and the event that follows parsed.
				if((bByte & 0x80) == 0)	// 128足して繰上ふれば次有効
				{
					long lDelta = ComUtil.getSmfLength(oVariableList);
					oVariableList.Clear();
					lTime = lTime + lDelta;
					if(bBytes[lSeek] == 0xF0 || bBytes[lSeek] == 0xF7) {
						_unpackSysData(enFileType, iMidTrckIndex, bBytes, lBaseSeek, ref lSeek, lTime);
					}
					else if(bBytes[lSeek] == DF_MID_EVNT_META) {
						_unpackMetaData(enFileType, iMidTrckIndex, bBytes, lBaseSeek, ref lSeek, lTime);
					}
					else {
						_unpackChannelData(enFileType, iMidTrckIndex, bBytes, lBaseSeek, ref lSeek, lTime, ref oLastMidChannelData, ref oMidOnChannelList);
					}
				}
			}

			// オフにイベントが無いノートはこの時点で残ったらおかしいので
			if(oMidOnChannelList.Count != 0)
			{
				throw new MidException(DF_EXMSG_BADMIDIFILE_11, 0, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// lSeek points at the F0/F7 status byte, which is stored as the sys type. A
		/// variable-length payload length follows, then the payload.
		/// </summary>
		private void _unpackSysData(EnFileType enFileType, int iMidTrckIndex, byte[] bBytes, long lBaseSeek, ref long lSeek, long lTime)
		{
			if(lSeek+1 > bBytes.Length)
			{
				throw new MidException(DF_EXMSG_BADMIDIFILE_7, lBaseSeek + lSeek, MessageBoxIcon.Error);
			}

			EnSysType enSysType = (EnSysType)bBytes[lSeek++];

			List<byte> oVariableList = new List<byte>(5);

			while(lSeek < bBytes.Length)
			{
				byte bByte = bBytes[lSeek++];
				oVariableList.Add(bByte);
				if((bByte & 0x80) == 0)	// 128足して繰上ふれば次有効
				{
					// More than 4 length bytes, or a payload running past the chunk, is rejected.
					if(oVariableList.Count > 4)
					{
						throw new MidException(DF_EXMSG_BADMIDIFILE_7, lBaseSeek + lSeek, MessageBoxIcon.Error);
					}

					long lLength = ComUtil.getSmfLength(oVariableList);
					if(lLength + lSeek > bBytes.Length)
					{
						throw new MidException(DF_EXMSG_BADMIDIFILE_7, lBaseSeek + lSeek, MessageBoxIcon.Error);
					}

					// コネクト送信
					byte[] bSubBytes = ComUtil.subBytes(bBytes, lSeek, lLength);

					MidEvntData oMidEvntData = new MidSysData(this);
					oMidEvntData._lTime = lTime;
					oMidEvntData._bDataBytes = bSubBytes;
					((MidSysData)oMidEvntData)._enSysType = enSysType;
					// Sys events are added with channel 127, the value addEvntData treats as no
					// channel yet.
					addEvntData(enFileType, iMidTrckIndex, 127, oMidEvntData, true);

					lSeek += lLength;
					// After the event, lSeek sits just past the payload. If no length terminator
					// is found, the loop ends with lSeek at the chunk end, which also ends
					// unpack's loop.
					break;
				}
			}
		}
		/// <summary>
		/// Meta events are laid out as FF, type, variable-length length, data. At least the FF and
		/// type bytes must remain.
		/// </summary>
		private void _unpackMetaData(EnFileType enFileType, int iMidTrckIndex, byte[] bBytes, long lBaseSeek, ref long lSeek, long lTime)
		{
			if(lSeek+2 > bBytes.Length)
			{
				throw new MidException(DF_EXMSG_BADMIDIFILE_8, lBaseSeek + lSeek, MessageBoxIcon.Error);
			}

			lSeek++;			// 暗黙で常に 0xFF なので

			EnMetaType enMetaType = (EnMetaType)bBytes[lSeek++];

			List<byte> oVariableList = new List<byte>(5);

			while(lSeek < bBytes.Length)
			{
				byte bByte = bBytes[lSeek++];
				oVariableList.Add(bByte);
				if((bByte & 0x80) == 0)	// 128足して繰上ふれば次有効
				{
					if(oVariableList.Count > 4)
					{
						throw new MidException(DF_EXMSG_BADMIDIFILE_8, lBaseSeek + lSeek, MessageBoxIcon.Error);
					}

					long lLength = ComUtil.getSmfLength(oVariableList);
					if(lLength + lSeek > bBytes.Length)
					{
						throw new MidException(DF_EXMSG_BADMIDIFILE_8, lBaseSeek + lSeek, MessageBoxIcon.Error);
					}

					// End-of-track is not stored as an event, but its payload is still skipped.
					if(enMetaType != EnMetaType.EnMetaType_End)
					{
						byte[] bSubBytes = ComUtil.subBytes(bBytes, lSeek, lLength);

						MidEvntData oMidEvntData = new MidMetaData(this);
						oMidEvntData._lTime = lTime;
						oMidEvntData._bDataBytes = bSubBytes;
						((MidMetaData)oMidEvntData)._enMetaType = enMetaType;
						addEvntData(enFileType, iMidTrckIndex, 127, oMidEvntData, true);
					}

					lSeek += lLength;
					break;
				}
			}
		}

		private void _unpackChannelData(EnFileType enFileType, int iMidTrckIndex, byte[] bBytes, long lBaseSeek, 
			ref long lSeek, long lTime, ref MidChannelData oLastMidChannelData, ref LinkedList<MidChannelData> oMidOnChannelList
			)
		{
			// LGNoteOn is recognised by the whole status byte. Every other status is split into
			// the type (high nibble) and the channel (low nibble), and only then is lSeek advanced
			// past it.
			EnChType enChType = (EnChType)bBytes[lSeek];
			ushort usChannelNo = 0;

			// レッドデータブック対応
			if(enChType != EnChType.EnChType_LGNoteOn)
			{
				enChType = (EnChType)(bBytes[lSeek] & 0xF0);
				usChannelNo = (ushort)(bBytes[lSeek++] & 0x0F);
			}

			int iChLength = MidChannelData.getLength(enChType, enFileType);
			// A zero length means the byte was not a known status, so it is treated as running
			// status. The last event's type and channel are reused, and lSeek steps back so that
			// this byte is read as the first data byte. With no previous event, the chunk is
			// rejected.
			if(iChLength == 0)			// 可変ビットなし
			{
				// オフにイベント無しの演奏再現データでは、同じチャンネル、ノートが複数置かれることがある（ピアノの力の強弱が２回同じ音符必ずある）
				if(oLastMidChannelData != null)
				{
					iChLength = MidChannelData.getLength(oLastMidChannelData._enChType, enFileType);
					lSeek--;
					enChType = oLastMidChannelData._enChType;
					usChannelNo = oLastMidChannelData._usChannelNo;
				}
				else
				{
					throw new MidException(DF_EXMSG_BADMIDIFILE_9, lBaseSeek + lSeek, MessageBoxIcon.Error);
				}
			}

			// The event's data must fit in the chunk.
			if(iChLength + lSeek > bBytes.Length)
			{
				throw new MidException(DF_EXMSG_BADMIDIFILE_9, lBaseSeek + lSeek, MessageBoxIcon.Error);
			}

			// レッドデータブック対応
			if(enChType == EnChType.EnChType_LGNoteOn) 
			{
				// For LGNoteOn, the channel comes from the byte after the status, and the data
				// slice starts at that channel byte.
				usChannelNo = bBytes[lSeek+1];
				lSeek++;
			}

			// コネクト送信
			byte[] bSubBytes = ComUtil.subBytes(bBytes, lSeek, iChLength);

			MidEvntData oMidEvntData = new MidChannelData(this);
			oMidEvntData._lTime = lTime;
			oMidEvntData._bDataBytes = bSubBytes;
			((MidChannelData)oMidEvntData)._usChannelNo = usChannelNo;	// ここでセットしまう
			((MidChannelData)oMidEvntData)._enChType = enChType;	// ここでセットしまう
			// addEvntData calls the event's unpack before the note and velocity fields are read
			// below.
			addEvntData(enFileType, iMidTrckIndex, usChannelNo, oMidEvntData, true);

			if(((MidChannelData)oMidEvntData)._enChType == EnChType.EnChType_NoteOn || ((MidChannelData)oMidEvntData)._enChType == EnChType.EnChType_LGNoteOn)
			{
				// A note-on with velocity 0 closes a note rather than opening one, so it is not
				// queued.
				if(((MidChannelData)oMidEvntData)._usVelocity != 0)		// ベロシティが０はオフと同じ
				{
					oMidOnChannelList.AddLast((MidChannelData)oMidEvntData);
				}
			}
			// Each note-off, or NoteOn with velocity 0, closes the earliest pending note-on with
			// the same note and channel. An off with no match is stored but linked to nothing.
			if(((MidChannelData)oMidEvntData)._enChType == EnChType.EnChType_NoteOff || (((MidChannelData)oMidEvntData)._enChType == EnChType.EnChType_NoteOn 
				&& ((MidChannelData)oMidEvntData)._usVelocity == 0))
			{
				// オフイベントから作るとき
				for(LinkedListNode<MidChannelData> oNode = oMidOnChannelList.First; oNode != null; oNode = oNode.Next)
				{
					MidChannelData oMidChannelData = oNode.Value;
					if(oMidChannelData._usNote == ((MidChannelData)oMidEvntData)._usNote && oMidChannelData._usChannelNo == ((MidChannelData)oMidEvntData)._usChannelNo)	// ノートでの判定が残るように注意
					{
						oMidChannelData._oMidOffChannelData = (MidChannelData)oMidEvntData;
						oMidOnChannelList.Remove(oMidChannelData);
						break;
					}
				}
			}

			oLastMidChannelData = (MidChannelData)oMidEvntData;			// 最後のイベントデータを記憶

			// Advances past the data slice. For LGNoteOn, this counts from the channel byte.
			lSeek += iChLength;
		}

		/// <summary>
		/// ＭＩＤＩイベントデータを追加
		/// <summary>
		public void addEvntData(EnFileType enFileType, int iMidTrckIndex, ushort usChannelNo, MidEvntData oMidEvntData, bool isLast)
		{
			// Chooses the target track: by channel in format 0, by chunk index in any other
			// format. If none matches, a new track is created with that index, which is how format
			// 0 channels and stray meta events get their own tracks.
			DawTrckData oTrckData = null;

			// 分離済み
			foreach(DawTrckData oTmpTrckData in _oTrckDataList)
			{
				if(_usFormat == 0 && oTmpTrckData._usChannelNo == usChannelNo)
				{
					oTrckData = oTmpTrckData;		// 双方向できないので
					break;
				}
				else if(_usFormat != 0 && oTmpTrckData._iMidTrckIndex == iMidTrckIndex)		// memo: データ内で同一トラックインデックスは無いとしているので、メタイベントを入力済みのチャンネルのトラックに入れても問題無い
				{
					oTrckData = oTmpTrckData;		// 双方向できないので
					break;
				}
			}
			if(oTrckData == null) 		// 双方に含まれていない場合はここで追加（フォーマット１のメタイベント対応）
			{
				// ＤＡＷトラックを追加
				oTrckData = new DawTrckData(this);
				oTrckData._iMidTrckIndex = iMidTrckIndex;
				_oTrckDataList.Add(oTrckData);
			}

			// メタデータだけのところにチャンネルが入ってくるパターンに対応
			if(usChannelNo != 127 && oTrckData._usChannelNo == 127)
			{
				oTrckData._usChannelNo = usChannelNo;
				if(usChannelNo == 9) {
					oTrckData._isDrum = true;		// これは最後のイベント追加までに入らないので前もって
				}
				else {
					oTrckData._isDrum = false;
				}
			}

			// The event parses its own data bytes before the track stores it, so the track sees
			// decoded fields.
			oMidEvntData.unpack(enFileType);

			// そのイベントを追加
			oTrckData.addEvntData(oMidEvntData, isLast);
		}

		/// <summary>
		/// ミディイベントのリスト繰り返し対象を先頭に
		/// <summary>
		public void setMidEvntListFirst(ComOperation.EnNodeType enNodeType)
		{
			// Rewinds every track's cursor of the given kind. It must be called before a fresh
			// pass through getMidEvntList.
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				oTrckData.setFirstListNode(enNodeType);
			}

			if(enNodeType == ComOperation.EnNodeType.EnNodeType_Play && _oPlayEndDummyData != null)
			{
				// Clearing the dummy time allows the end pause to be scheduled again on the next
				// play pass.
				_oPlayEndDummyData._lTime = 0;
			}
		}

		/// <summary>
		/// ノートオフ用のリストを作成
		/// <summary>
		public void setMidNoteOffList()
		{
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				oTrckData.setMidNoteOffList();
			}
		}

		/// <summary>
		/// ミディイベントのリストを取得
		/// </summary>
		public List<MidEvntData> getMidEvntList(ComOperation.EnNodeType enNodeType, long lTime, ref long lNextTime, ref bool isEnd, bool isAddNoteOff)
		{
			List<MidEvntData> oMidEvntList = new List<MidEvntData>();

			// 次の時間は計算であつくれないので。演算できたとしたら時間がかるので。
			lNextTime = -1;

			isEnd = true;
			bool isSolo = false;								// 再生ではソロを考慮する必要がある
			// Solo is honoured only during playback. Display passes see every track.
			if(enNodeType == ComOperation.EnNodeType.EnNodeType_Play)
			{
				isSolo = getValidSolo();
			}
			foreach(DawTrckData oTrckData in _oTrckDataList)
			{
				long lNextTrckTime = 0;
				bool isTrckEnd =false;
				List<MidEvntData> oTrckMidEvntList = oTrckData.getMidEvntList(isSolo, enNodeType, lTime, ref lNextTrckTime, ref isTrckEnd, isAddNoteOff);
				if(!isTrckEnd) 
				{
					// The earliest next event across all tracks that have not finished becomes the
					// next time to visit. isEnd stays true only if every track has finished.
					if(lNextTime == -1 || lNextTime > lNextTrckTime) 
					{
						lNextTime = lNextTrckTime;
					}
					isEnd = false;
				}
				foreach(MidEvntData oMidEvntData in oTrckMidEvntList)
				{
					oMidEvntList.Add(oMidEvntData);
				}
			}

			// 演奏の終わりに間をもたせるためのダミー設定
			if(isEnd && _oPlayEndDummyData != null && _oPlayEndDummyData._lTime == 0)
			{
				_oPlayEndDummyData._lTime = lTime + _usTimeBase * 4;
				lNextTime = _oPlayEndDummyData._lTime;
				isEnd = false;
			}

			return oMidEvntList;
		}

	}
}
