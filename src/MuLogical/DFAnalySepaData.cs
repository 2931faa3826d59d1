/*
 * Holds one chord segment of the note timeline and works out its chord name. The caller fills
 * _oMidChannelDataList and sets _lStartTime before calling analyNew. analyNew folds every note
 * into one octave and reads the key signature at the segment start. It then passes both to
 * analyChord, which builds one candidate per note as root, scores each by its colour and tension
 * tones, and returns the candidates ordered by score. The lowest-scored candidate becomes
 * _oChordData, and its names fill Chord1 and Chord2. chordRename rebuilds the names from whatever
 * _oChordData holds at the time.
 */
using System.Collections.Generic;
using MuLogicalMid;
using SysaZo;

namespace MuLogical
{
	/****************************************************************************/
	/*		DFAnalySepaData														*/
	/*			コード進行を保存する構造											*/
	/****************************************************************************/
	// 画面表示用のコード区切りの保存
	public class DFAnalySepaData{
		/// <summary>
		/// analyNew and chordRename set this true only when getChordName succeeded for the chosen
		/// candidate, and false otherwise.
		/// </summary>
		public bool						_isChord;			// チャンネルが観測されなかったりすれば無効とする
		public bool						_isManualChord;
		public long						_lStartTime;
		public long						_lEndTime;
		public List<LGChordData>		_oChordDataList;
		public int						_iSelectChordDataIndex;
		/// <summary>
		/// The candidate that is currently named; analyNew sets it to the first (lowest-scored)
		/// entry of _oChordDataList, and chordRename requires it to be non-null.
		/// </summary>
		public LGChordData				_oChordData;
		public string					Chord1	{ get; set; }
		public string					Chord2	{ get; set; }
		public List<MidChannelData>		_oMidChannelDataList	= new List<MidChannelData>();
		public LGNoteSortSet			_oNoteSortSet			= new LGNoteSortSet();			// Noteで小さい順に並び替え

	// コンストラクタ
		public DFAnalySepaData(){
			// These placeholders stay until analysis runs; analysis then writes either a chord
			// name or "unknown".
			Chord1 = "---";
			Chord2 = "---";
		}
		// ------------------------------------------------------------------------
		public static List<LGChordData> analyChord(LGNoteSortSet oNoteSortSet, ushort usBaseNo, bool isMinor, int iArtiNum)
		{
			// The two lists are kept parallel: oChordlist holds each candidate's score at the same
			// index as the candidate in oChordDataList.
			List<LGChordData>		oChordDataList	= new List<LGChordData>();
			List<int>				oChordlist		= new List<int>();
			// With n notes this builds n candidates that all hold the same notes and differ only
			// in root; an empty set returns an empty list.
			for(int ii = 0 ; ii < oNoteSortSet.count() ; ii++){
				// -----------------------
				// 音列の登録
				LGChordData oChordData = new LGChordData((int)usBaseNo, isMinor, iArtiNum, ComDatas._oConfManager._oOption._usTimeBase, ComDatas._oConfManager._oOption._usTimeBase * 4);
				for(int jj = 0 ; jj < oNoteSortSet.count() ; jj++){
					oChordData.addNote(oNoteSortSet.at(jj));
				}
				// -----------------------
				// 対象音をルートとする
				int	iRootNote = oNoteSortSet.at(ii);
				oChordData._iRootNo = iRootNote;
				// -----------------------
				// リザルトを調べる
				LGChordMaking oChordMaking = oChordData.getChordMaking();
				string sResultChord1	= "";
				string sResultChord2	= "";
				string sOnChord1		= "";
				string sOnChord2		= "";
				string sScaleName		= "";
				// A root for which getChordName finds no name is dropped, so the result can be
				// shorter than the note count, or empty.
				if(oChordMaking.getChordName(ref sResultChord1, ref sResultChord2, ref sOnChord1, ref sOnChord2, ref sScaleName)){
					// A lower score means a plainer chord. A diminished chord adds 1 and skips the
					// triad and seventh checks, but tensions are always counted. Example: a minor
					// seventh with a 9th scores 1 + 2 = 3.
					int iErrVal = 0;
					if(oChordMaking.isDim() == true){
						iErrVal++;
					}else{
						if(oChordMaking._isToneSus4){
							iErrVal += 2;
						}
						if(oChordMaking._isToneMinus5){
							iErrVal += 2;
						}
						if(oChordMaking._isToneAug){
							iErrVal += 4;
						}
						if(oChordMaking._isToneMajor3 && oChordMaking._isTone6){
							iErrVal += 2;
						}
						if(oChordMaking._isToneMinor3 && oChordMaking._isTone6){
							iErrVal += 4;
						}
						if(oChordMaking._isToneMinor7){
							iErrVal += 1;
						}
						if(oChordMaking._isToneMajor7){
							iErrVal += 1;
						}
					}
					if(oChordMaking._isTensionMinus9){
						iErrVal += 2;
					}
					if(oChordMaking._isTension9){
						iErrVal += 2;
					}
					if(oChordMaking._isTensionPlus9){
						iErrVal += 2;
					}
					if(oChordMaking._isTension11){
						iErrVal += 2;
					}
					if(oChordMaking._isTensionPlus11){
						iErrVal += 2;
					}
					if(oChordMaking._isTensionMinus13){
						iErrVal += 2;
					}
					if(oChordMaking._isTension13){
						iErrVal += 2;
					}
					bool isInsert = false;
					// This is an insertion sort by score. A candidate goes before the first entry
					// with a strictly higher score, so equal scores keep root order. Example: with
					// scores [1, 3], a new 3 is appended after the existing 3.
					for(int jj = 0 ; jj < oChordlist.Count ; jj++){
						int iVoteChordErrVal = oChordlist[jj];
						if(iErrVal < iVoteChordErrVal){
							oChordlist.Insert(jj, iErrVal);
							oChordDataList.Insert(jj, oChordData);
							isInsert = true;
							break;
						}
					}
					if(isInsert == false){
						oChordlist.Add(iErrVal);
						oChordDataList.Add(oChordData);	// 一番後
					}
				}
			}
			return oChordDataList;
		}
		// ------------------------------------------------------------------------
		public void chordRename(bool isSetReScale)
		{
			// The naming here matches analyNew; isSetReScale false keeps the permitted scale list
			// as it is.
			string sResultChord1	= "";
			string sResultChord2	= "";
			string sOnChord1		= "";
			string sOnChord2		= "";
			string sScaleName		= "";
			LGChordMaking oChordMaking = _oChordData.getChordMaking();
			if(oChordMaking.getChordName(ref sResultChord1, ref sResultChord2, ref sOnChord1, ref sOnChord2, ref sScaleName)){
				// A non-empty on-chord gives the slash form: result, then scale name, then "/" and
				// the bass name.
				if(sOnChord1.Length == 0){
					Chord1 = sResultChord1 + sScaleName;
					Chord2 = sResultChord2 + sScaleName;
				}else{
					Chord1 = sResultChord1 + sScaleName + "/" + sOnChord1;
					Chord2 = sResultChord2 + sScaleName + "/" + sOnChord2;
				}
				// -----------------------
				// スケールを設定
				if(isSetReScale){
					LGScale.setPermissionScaleTypeList(_oChordData, oChordMaking);
				}
				// -----------------------
				_isChord = true;
			}else{
				Chord1 = "unknown";
				Chord2 = "unknown";
				_isChord = false;
			}
		}
		// ------------------------------------------------------------------------
		public void analyNew()
		{
			// -----------------------
			// ノート配列を設定
			_oNoteSortSet.clear();
			// ---------------------------
			// 発音情報をListに格納し直す
			ushort	usNote;
			// Every note is folded into 61..72, a 12-value window, so each pitch class maps to
			// exactly one value. Example: 40 becomes 52 and then 64, and 84 becomes 72.
			foreach(MidChannelData oMidChannelData in _oMidChannelDataList){
				// ---------------------------
				// 素直に登録
				usNote = oMidChannelData._usNote;
				while(usNote < 61){
					usNote += 12;
				}
				while(usNote > 72){
					usNote -= 12;
				}
				_oNoteSortSet.add(usNote);
			}
			// ---------------------------
			// 判定を始める
			ushort				usBaseNo			= 0;
			bool				isMinor				= false;
			short				sArtiNum			= 0;
			// The key is read at the segment's start time; with no key event found, key number 0
			// and major are used.
			MidMetaData	oMidMetaArtiData	= ComDatas._oDawFile.getArti(_lStartTime);
			if(oMidMetaArtiData != null){
				sArtiNum	= oMidMetaArtiData._sArtiNum;
				isMinor		= oMidMetaArtiData._isMinor;
			}
			string sArtiStr = "";
			// Fills usBaseNo from the key number and mode; analyChord needs this base for every
			// candidate.
			ComUtil.getArtiStr(sArtiNum, isMinor, ref usBaseNo, ref sArtiStr);
			// -----------------------
			// コードに設定
			_oChordDataList = analyChord(_oNoteSortSet, usBaseNo, isMinor, sArtiNum);
			// Index 0 is the lowest-scored candidate because analyChord returns the list in
			// ascending score order.
			if(_oChordDataList.Count != 0){
				_oChordData = _oChordDataList[0];
				// -----------------------
				// コード確定
				string sResultChord1	= "";
				string sResultChord2	= "";
				string sOnChord1		= "";
				string sOnChord2		= "";
				string sScaleName		= "";
				LGChordMaking oChordMaking = _oChordData.getChordMaking();
				oChordMaking.getChordName(ref sResultChord1, ref sResultChord2, ref sOnChord1, ref sOnChord2, ref sScaleName);
				if(sOnChord1.Length == 0){
					Chord1 = sResultChord1 + sScaleName;
					Chord2 = sResultChord2 + sScaleName;
				}else{
					Chord1 = sResultChord1 + sScaleName + "/" + sOnChord1;
					Chord2 = sResultChord2 + sScaleName + "/" + sOnChord2;
				}
				// -----------------------
				// スケールを設定
				LGScale.setPermissionScaleTypeList(_oChordData, oChordMaking);
				_isChord = true;
			}else{
				Chord1 = "unknown";
				Chord2 = "unknown";
				_isChord = false;
			}
			// -----------------------
		}
	}
}
