/*
 * Holds application-wide state in static fields: display colours, directories, the open DawFile,
 * the clipboard, lock objects and the manager objects. It also holds the operations that build and
 * edit DawFile track data. setNewDawFile, addTrck and addMidTrck build tracks with their starting
 * meta and controller events. InsDelTime collects shifted copies of events and hands them to the
 * undo system through Do, and both its do and undo delegates run doSetMidEvntList. The doSet… and
 * doAdd/RemoveTrck methods apply edits, keep the active child form's selection in step, and
 * refresh copy/cut enabling or the record track index; they read _oDawFile, _oMuLogical and the
 * manager fields.
 */
using MuLogicalMid;
using System;
using System.Collections.Generic;
using SysaZo;
using MuLogicalVst;

namespace MuLogical
{
    /// <summary>
    /// 共有データクラスです。
    /// </summary>
    static class ComDatas
    {
        /// <summary>背景色です。</summary>
        public static System.Drawing.Color _oBackColor = new System.Drawing.Color();
        /// <summary>背景色の色情報です。</summary>
        public static byte[] _bBackColors = new byte[3];
        /// <summary>前景色です。</summary>
        public static System.Drawing.Color _oForeColor = new System.Drawing.Color();
        /// <summary>前景色の色情報です。</summary>
        public static byte[] _bForeColors = new byte[3];

        /// <summary>MuLogicalメインウインドウです。</summary>
        public static MuLogical _oMuLogical = null;
        /// <summary>実行ディレクトリです。</summary>
        public static String _sExeDir = "";
        /// <summary>アプリケーションデータディレクトリです。</summary>
        public static String _sAppDir = "";
        /// <summary>デスクトップディレクトリです。</summary>
        public static String _sDeskDir = "";
        /// <summary>データセーブディレクトリです。</summary>
        public static String _sDataSaveDir = "";
        /// <summary>現在開いているデータです。</summary>
        public static DawFile _oDawFile = null;
        /// <summary>新規ファイルカウンタです。</summary>
        public static int _iNewCount = 1;
        /// <summary>クリップボードデータです。</summary>
        public static ComClipboardData _oClipboardData = new ComClipboardData();
        /// <summary>ロック用オブジェクトです。</summary>
        public readonly static Object _oSyncSet = new Object();
        /// <summary>VST_lock用オブジェクトです。</summary>
        public readonly static Object _oSyncVstSet = new Object();
        /// <summary>ロック用オブジェクトです。</summary>
        public readonly static Object _oSyncCursor = new Object();
        /// <summary>ロック用オブジェクトです。</summary>
        public readonly static Object _oSyncPlay = new Object();
        /// <summary>ロック用オブジェクトです。</summary>
        public readonly static Object _oSyncVstTimeInfo = new Object();
        /// <summary>再生制御管理用オブジェクトです。</summary>
        public static ComPlayControlMgr _oPlayControlMgr = null;
        /// <summary>アンドゥ／リドゥ管理です。</summary>
        public static ComUndoRedoManager _oUndoRedoManager = null;
        /// <summary>設定管理です。</summary>
        public static ConfManager _oConfManager = null;

        /// <summary>LGファイル管理です。</summary>
        public static LGFileManager _oLGFileManager = null;

        /// <summary>VST管理クラスです。</summary>
        public static VstPluginMgr _oVstPluginMgr = null;

        /// <summary>VST REALTIMEモード用共有メモリクラスです。</summary>
        public static VstPluginShMem _oVstPluginShMem = null;

        /// <summary>
        /// DAWファイルをセットします。
        /// </summary>
        /// <param name="isPlayEndSpace">再生終わりの余白です</param>
        /// <param name="uiTempo">テンポです。</param>
        /// <param name="stRhytm">リズムです。</param>
        /// <returns>DawFile</returns>
        public static DawFile setNewDawFile(bool isPlayEndSpace, UInt32 uiTempo, MidDefs.StRhythm stRhytm)
        {
            // Builds a file whose first track gets a tempo event followed by a rhythm event. This
            // method sets no channel number on that track.
            DawFile oDawFile = new DawFile(isPlayEndSpace);

            //TrckData No0 テンポリズム
            DawTrckData oTrck0 = new DawTrckData(oDawFile);

            //Tempo
            MidMetaData oTempoData = new MidMetaData(oDawFile);
            oTempoData._enMetaType = MidDefs.EnMetaType.EnMetaType_Tempo;
            oTempoData._uiTempo = uiTempo;
            oTrck0.addEvntData(oTempoData, false);

            //Rhythm
            MidMetaData oRhythmData = new MidMetaData(oDawFile);
            oRhythmData._enMetaType = MidDefs.EnMetaType.EnMetaType_Rhythm;
            oRhythmData._stRhythm = stRhytm;
            oTrck0.addEvntData(oRhythmData, false);

            // The track is appended only after its events are added, and the same DawFile object
            // is returned to the caller.
            oDawFile._oTrckDataList.Add(oTrck0);

            return oDawFile;
        }

        /// <summary>
        /// トラックを追加します。
        /// </summary>
        /// <param name="oDawFile">DAWファイル</param>
        /// <param name="usChannelNo">チャンネル番号</param>
        /// <param name="sTrckName">トラック名</param>
        /// <param name="isEmpty">空トラックを作るかです。</param>
        public static void addTrck(DawFile oDawFile, UInt16 usChannelNo, String sTrckName, Boolean isEmpty)
        {
            // Channel 127 asks for a tempo/rhythm track: a bare track is appended with no
            // controller events and no channel assignment here.
            if (usChannelNo == 127)
            {
                //テンポ・リズム
                DawTrckData oTrck = new DawTrckData(oDawFile);
                // The track is built against oDawFile and is appended to that same file.
                oDawFile._oTrckDataList.Add(oTrck);
            }
            else if (isEmpty)
            {
                // An empty track gets only its channel and drum flag, with no controller events.
                // Channel 9 is the only value that sets _isDrum.
                DawTrckData oTrck = new DawTrckData(oDawFile);
                oDawFile._oTrckDataList.Add(oTrck);
                oTrck._usChannelNo = usChannelNo;
                if (usChannelNo == 9)
                {
                    oTrck._isDrum = true;
                }
                else
                {
                    oTrck._isDrum = false;
                }
            }
            else
            {
                // This overload always appends to oDawFile. The track-name step below then reads
                // the last track of oDawFile.
                addMidTrck(oDawFile, usChannelNo);
            }

            // An empty name adds no track-name event. Otherwise the name event goes to the last
            // track in the list, which each branch above has just appended.
            if (sTrckName.Length > 0)
            {
                //Track
                MidMetaData oTrackData = new MidMetaData(oDawFile);
                oTrackData._enMetaType = MidDefs.EnMetaType.EnMetaType_Trck;
                oTrackData._sText = sTrckName;
                oDawFile._oTrckDataList[oDawFile._oTrckDataList.Count - 1].addEvntData(oTrackData, false);
            }
        }

        /// <summary>
        /// ミディトラックを追加します。
        /// </summary>
        /// <param name="oDawFile">DAWファイル</param>
        /// <param name="usChannelNo">チャンネル番号</param>
        public static void addMidTrck(DawFile oDawFile, UInt16 usChannelNo)
        {
            // Builds a track whose set-up messages fill the second quarter note, one every eighth
            // of a quarter note. It is appended only after all of them are added.
            DawTrckData oTrck = new DawTrckData(oDawFile);
            oTrck._usChannelNo = usChannelNo;
            if (usChannelNo == 9)
            {
                oTrck._isDrum = true;
            }
            else
            {
                oTrck._isDrum = false;
            }

            //コントロールメッセージ初期化
            //volume
            MidChannelData oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase, usChannelNo, MidDefs.EnContType.EnContType_VolM, 0x64);
            oTrck.addEvntData(oChData, false);
            //panpot
            oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase + oDawFile._usTimeBase / 8, usChannelNo, MidDefs.EnContType.EnContType_PanM, 0x40);
            oTrck.addEvntData(oChData, false);
            //expression
            oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase + (oDawFile._usTimeBase / 8 * 2), usChannelNo, MidDefs.EnContType.EnContType_ExM, 0x7f);
            oTrck.addEvntData(oChData, false);
            //BankSelect(MSB)
            oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase + (oDawFile._usTimeBase / 8 * 3), usChannelNo, MidDefs.EnContType.EnContType_BankM, 0x00);
            oTrck.addEvntData(oChData, false);
            //BankSelect(LSB)
            oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase + (oDawFile._usTimeBase / 8 * 4), usChannelNo, MidDefs.EnContType.EnContType_BankL, 0x00);
            oTrck.addEvntData(oChData, false);
            //Change
            MidChannelData oChannelData = new MidChannelData(oDawFile);
            oChannelData._lTime = oDawFile._usTimeBase + ((oDawFile._usTimeBase / 8) * 5);
            oChannelData._enChType = MidDefs.EnChType.EnChType_Change;
            oChannelData._usChannelNo = usChannelNo;
            oChannelData._usProgramChange = 0x00;
            oTrck.addEvntData(oChannelData, false);
            //Reverb Send Level
            oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase + (oDawFile._usTimeBase / 8 * 6), usChannelNo, MidDefs.EnContType.EnContType_Rev, 0x40);
            oTrck.addEvntData(oChData, false);
            //Chorus Send Level
            oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase + (oDawFile._usTimeBase / 8 * 7), usChannelNo, MidDefs.EnContType.EnContType_Cho, 0x40);
            oTrck.addEvntData(oChData, false);

            // Appending last keeps this track as the final list entry, which addTrck relies on
            // when it adds the track name.
            oDawFile._oTrckDataList.Add(oTrck);

        }

        /// <summary>
        /// ミディトラックを追加します。
        /// </summary>
        /// <param name="oDawFile">DAWファイル</param>
        /// <param name="usChannelNo">チャンネル番号</param>
        /// <param name="usVolume">音量</param>
        /// <param name="usProgramChange">プログラムチェンジ</param>
        /// <param name="isBankSelect">BankSelectを行うかです。</param>
        /// <param name="usBankMsbSelect">MSBのBankSelect</param>
        /// <param name="usBankLsbSelect">LSBのBankSelect</param>
        public static void addMidTrck(DawFile oDawFile, UInt16 usChannelNo, UInt16 usVolume, UInt16 usProgramChange,
                                      Boolean isBankSelect, UInt16 usBankMsbSelect, UInt16 usBankLsbSelect)
        {
            // This overload takes volume, program and bank values from the caller, and places
            // volume inside the first quarter note, and the program there too unless bank select
            // is requested.
            DawTrckData oTrck = new DawTrckData(oDawFile);
            oTrck._usChannelNo = usChannelNo;
            if (usChannelNo == 9)
            {
                oTrck._isDrum = true;
            }
            else
            {
                oTrck._isDrum = false;
            }

            //コントロールメッセージ初期化

            // 4分音符１つ分先頭にいれる
            Int64 lTimeBase4 = oDawFile._usTimeBase;

            //volume
            MidChannelData oChData = DawTrckData.makeControlData(oDawFile, lTimeBase4 / 8, usChannelNo, MidDefs.EnContType.EnContType_VolM, usVolume);
            oTrck.addEvntData(oChData, false);
            //Change
            MidChannelData oChannelData = new MidChannelData(oDawFile);
            oChannelData._lTime = (lTimeBase4 / 8) * 2;
            if (isBankSelect)
            {
                // The same formula the other overload uses for its program change, so the bank
                // events added below come before it.
                oChannelData._lTime = oDawFile._usTimeBase + ((oDawFile._usTimeBase / 8) * 5);
            }
            oChannelData._enChType = MidDefs.EnChType.EnChType_Change;
            oChannelData._usChannelNo = usChannelNo;
            oChannelData._usProgramChange = usProgramChange;
            oTrck.addEvntData(oChannelData, false);
            // When bank select is requested, it falls at 480 + 180 and 480 + 240 ticks, and the
            // program change moves to 480 + 300 ticks after it. This matches the order used by the
            // other overload.
            if (isBankSelect)
            {
                //BankSelect(MSB)
                oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase + (oDawFile._usTimeBase / 8 * 3), usChannelNo, MidDefs.EnContType.EnContType_BankM, usBankMsbSelect);
                oTrck.addEvntData(oChData, false);
                //BankSelect(LSB)
                oChData = DawTrckData.makeControlData(oDawFile, oDawFile._usTimeBase + (oDawFile._usTimeBase / 8 * 4), usChannelNo, MidDefs.EnContType.EnContType_BankL, usBankLsbSelect);
                oTrck.addEvntData(oChData, false);
            }

            // The track is appended at the end of the list, after all its events.
            oDawFile._oTrckDataList.Add(oTrck);

        }
        /// <summary>
        /// タイムベース調整を行います。
        /// </summary>
        public static void adjustTimeBase()
        {
            //DAWファイル
            if (_oDawFile != null && _oDawFile._usTimeBase != _oConfManager._oOption._usTimeBase)
            {
                // The open file is adjusted only when its time base differs from the configured
                // one and a file is open. Patterns, chord data and the clipboard below get the
                // configured value on every call.
                _oDawFile.adjustTimeBase(_oConfManager._oOption._usTimeBase);
            }

            //ミディパターンファイル
            foreach (LGMidPatternData oMidPattern in _oLGFileManager._oMidPatternList)
            {
                oMidPattern.adjustTimeBase(_oConfManager._oOption._usTimeBase);
            }

            //コード進行
            foreach (LGChordProgress oChordProgress in _oLGFileManager._oChordProgressList)
            {
                foreach (LGChordData oChordData in oChordProgress._oChordList)
                {
                    oChordData.adjustTimeBase(_oConfManager._oOption._usTimeBase);
                }
            }


            //クリップボード
            _oClipboardData.adjustTimeBase(_oConfManager._oOption._usTimeBase);
        }

        /// <summary>
        /// 時間挿入削除します。
        /// </summary>
        /// <param name="iType">挿入削除タイプです。 1：挿入 2：削除 </param>
        /// <param name="lStartTime">開始時間です。</param>
        /// <param name="lInsDelTime">挿入削除時間です。</param>
        public static void InsDelTime(int iType, Int64 lStartTime, Int64 lInsDelTime)
        {
            // Every track's number is collected, including the tempo/rhythm track, so this
            // overload shifts tempo and rhythm events as well as notes.
            List<int> oSelectTrckNoList = new List<int>();
            foreach (DawTrckData oTrckData in _oDawFile._oTrckDataList)
            {
                oSelectTrckNoList.Add(oTrckData._iTrckNo);
            }
            InsDelTime(iType, lStartTime, lInsDelTime, oSelectTrckNoList);
        }

        /// <summary>
        /// 時間挿入削除します。
        /// </summary>
        /// <param name="iType">挿入削除タイプです。 1：挿入 2：削除 </param>
        /// <param name="lStartTime">開始時間です。</param>
        /// <param name="lInsDelTime">挿入削除時間です。</param>
        /// <param name="oSelectTrckNoList">選択トラック番所リストです。</param>
        public static void InsDelTime(int iType, Int64 lStartTime, Int64 lInsDelTime, List<int> oSelectTrckNoList)
        {

            //現在のデータ
            List<MidEvntData> oMidOrgEvntList = new List<MidEvntData>();
            //新しいデータ
            List<MidEvntData> oMidNewEvntList = new List<MidEvntData>();
            //トラックのデータ
            List<DawTrckData> oOrgTrckDataList = new List<DawTrckData>();
            //トラックの新データ
            List<DawTrckData> oNewTrckDataList = new List<DawTrckData>();

            //Undo/Redo用の文字
            String sDoStr = "";

            // Each entry is looked up by track number with getTrckData, not by list index.
            foreach (int iTrckNo in oSelectTrckNoList)
            {
                Int64 lOffsetTime = 0;
                Int64 lInsertTime = 0;
                Boolean isOver = false;

                DawTrckData oTrackData = _oDawFile.getTrckData(iTrckNo);
                // The display-node traversal is reset before the paging loop and reset again after
                // it.
                oTrackData.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);

                while (!isOver)
                {
                    // Events come back in batches starting at lOffsetTime. The lInsertTime written
                    // back becomes the next offset, and isOver ends the loop.
                    foreach (MidEvntData oMidEvntData in oTrackData.getMidEvntList(false, ComOperation.EnNodeType.EnNodeType_Disp, lOffsetTime, ref lInsertTime, ref isOver, false))
                    {
                        // Events before lStartTime are left untouched.
                        if (oMidEvntData._lTime >= lStartTime)
                        {
                            MidEvntData oCopyMidEvntData = null;

                            //MidEvntDataをコピー
                            switch (oMidEvntData._enEvntType)
                            {
                                case MidDefs.EnEvntType.EnEvntType_Channel:
                                    oCopyMidEvntData = new MidChannelData(_oDawFile);
                                    break;
                                case MidDefs.EnEvntType.EnEvntType_Meta:
                                    oCopyMidEvntData = new MidMetaData(_oDawFile);
                                    break;
                                case MidDefs.EnEvntType.EnEvntType_Sys:
                                    oCopyMidEvntData = new MidSysData(_oDawFile);
                                    break;
                            }
                            // A copy of the event is edited rather than the original, so the track
                            // is not changed while it is being walked. The real swap happens later
                            // through doSetMidEvntList.
                            oCopyMidEvntData.copy(oMidEvntData);
                            // Every event at or after lStartTime is recorded as an original,
                            // together with its track, in both modes, so the do step removes all
                            // of them.
                            oMidOrgEvntList.Add(oMidEvntData);
                            oOrgTrckDataList.Add(oTrackData);

                            // Insert example: with start 960 and length 480, an event at 1200
                            // moves to 1680, and a note-on's paired note-off moves by the same
                            // 480.
                            if (iType == 1)
                            {
                                //挿入
                                oCopyMidEvntData._lTime = oCopyMidEvntData._lTime + lInsDelTime;
                                if (oCopyMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oCopyMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                                {
                                    ((MidChannelData)oCopyMidEvntData)._oMidOffChannelData._lTime = ((MidChannelData)oCopyMidEvntData)._oMidOffChannelData._lTime + lInsDelTime;
                                }
                                oMidNewEvntList.Add(oCopyMidEvntData);
                                oNewTrckDataList.Add(oTrackData);

                                sDoStr = ComOperation.DF_DO_TIME_INS;
                            }
                            else if (iType == 2)
                            {
                                //削除
                                //後ろ側が削除できないように
                                if (oCopyMidEvntData._lTime >= lStartTime + lInsDelTime)
                                {
                                    // Delete example: with start 960 and length 480, an event at
                                    // 1000 falls inside [960, 1440). It is removed and never
                                    // re-added. An event at 1500 moves back to 1020, and its
                                    // note-off moves with it.
                                    oCopyMidEvntData._lTime = oCopyMidEvntData._lTime - lInsDelTime;
                                    if (oCopyMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oCopyMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                                    {
                                        ((MidChannelData)oCopyMidEvntData)._oMidOffChannelData._lTime = ((MidChannelData)oCopyMidEvntData)._oMidOffChannelData._lTime - lInsDelTime;
                                    }
                                    oMidNewEvntList.Add(oCopyMidEvntData);
                                    oNewTrckDataList.Add(oTrackData);
                                }

                                sDoStr = ComOperation.DF_DO_TIME_DEL;
                            }
                        }
                    }
                    lOffsetTime = lInsertTime;
                }
                oTrackData.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
            }

            // When no event lies at or after the start time, no undo step is recorded.
            if (oMidOrgEvntList.Count != 0)
            {
                delegateSetMidEvntList oDoMethod = new delegateSetMidEvntList(doSetMidEvntList);
                // The flags mean: do not select the new events, remove the originals and add the
                // new ones. The track list runs in parallel with the new-event list.
                object[] oDoParamater = new object[6] { oNewTrckDataList, oMidOrgEvntList, oMidNewEvntList, false, true, true };

                delegateSetMidEvntList oUndoMethod = new delegateSetMidEvntList(doSetMidEvntList);
                //UNDOの場合は、新旧を逆に渡しています
                object[] oUndoParamater = new object[6] { oOrgTrckDataList, oMidNewEvntList, oMidOrgEvntList, false, true, true };

                // The paired do and undo delegates both go to doSetMidEvntList, with the event
                // lists swapped in the undo call.
                Do(oDoMethod, oDoParamater, oUndoMethod, oUndoParamater, sDoStr);

            }
        }

        /// <summary>
        /// デリゲート委譲メソッドを実行します。
        /// </summary>
        /// <param name="doMethod">Doメソッド</param>
        /// <param name="doParamater">Doパラメータ</param>
        /// <param name="undoMethod">Undoメソッド</param>
        /// <param name="undoParamater">Undoパラメータ</param>
        /// <param name="sDoStr">Do文字列</param>
        public static void Do(Delegate doMethod, object[] doParamater, Delegate undoMethod, object[] undoParamater, String sDoStr)
        {
            // Forwards the call to the main window, which needs _oMuLogical to be set.
            _oMuLogical.Do(doMethod, doParamater, undoMethod, undoParamater, sDoStr);
        }

        /// <summary>
        /// データを設定します
        /// </summary>
        /// <param name="oTrckData">トラックデータ</param>
        /// <param name="oMidOrgEvntData">元データ</param>
        /// <param name="oMidNewEvntData">新データ</param>
        public static void doSetMidEvnt(DawTrckData oTrckData, MidEvntData oMidOrgEvntData, MidEvntData oMidNewEvntData)
        {
            // The selection state is read before removal, because childRemoveSelectDatas drops the
            // original from the selection. That state lets the replacement be re-selected.
            Boolean isSelect = false;

            if (_oMuLogical.getActiveChildForm() != null)
            {
                isSelect = _oMuLogical.getActiveChildForm()._oSelectDatas.isContainEvntData(oMidOrgEvntData);
            }
            // A null original makes this a pure insert, and a null replacement makes it a pure
            // delete.
            if (oMidOrgEvntData != null)
            {
                oTrckData.removeEvntData(oMidOrgEvntData);
                _oMuLogical.childRemoveSelectDatas(oMidOrgEvntData);
            }
            if (oMidNewEvntData != null)
            {
                //DawFileのセットを行う
                oMidNewEvntData._oDawFile = _oDawFile;
                oTrckData.addEvntData(oMidNewEvntData, false);
                if (isSelect)
                {
					_oMuLogical.getActiveChildForm()._oSelectDatas.add(oMidNewEvntData);
                }
            }
            // The copy and cut commands are refreshed after every change, because the selection
            // may have changed.
            _oMuLogical.setCopyCutEnabled();
        }

        /// <summary>
        /// データを設定します
        /// </summary>
        /// <param name="oTrckList">トラックデータリスト</param>
        /// <param name="oMidOrgEvntList">元データリスト</param>
        /// <param name="oMidNewEvntList">新データリスト</param>
        /// <param name="isSelect">データを選択するかです。</param>
        /// <param name="isOrgRemove">元データの削除を行うかです。</param>
        /// <param name="isNewAdd">新データの追加を行うかです。</param>
        public static void doSetMidEvntList(List<DawTrckData> oTrckList, List<MidEvntData> oMidOrgEvntList, List<MidEvntData> oMidNewEvntList, Boolean isSelect, Boolean isOrgRemove, Boolean isNewAdd)
        {
            // Originals are removed from their own _oTrckData, not from oTrckList. They leave the
            // selection even when isOrgRemove is false.
            if (oMidOrgEvntList != null)
            {
                foreach (MidEvntData oMidEvntData in oMidOrgEvntList)
                {
                    if (isOrgRemove)
                    {
                        oMidEvntData._oTrckData.removeEvntData(oMidEvntData);
                    }
                    _oMuLogical.childRemoveSelectDatas(oMidEvntData);
                }
            }
            if (oMidNewEvntList != null)
            {
                int iIndex = 0;
                foreach (MidEvntData oMidEvntData in oMidNewEvntList)
                {

                    // oTrckList is indexed in parallel with oMidNewEvntList, so it needs at least
                    // as many entries, or the indexer throws ArgumentOutOfRangeException.
                    DawTrckData oTrckData = oTrckList[iIndex++];
                    if (isNewAdd)
                    {
                        oTrckData.addEvntData(oMidEvntData, false);
                    }
                    // Selection is added only when a child form is active.
                    if (isSelect && _oMuLogical.getActiveChildForm()!=null)
                    {
					_oMuLogical.getActiveChildForm()._oSelectDatas.add(oMidEvntData);
}
}
}
            _oMuLogical.setCopyCutEnabled();
        }

        /// <summary>
        /// データを設定します
        /// </summary>
        /// <param name="oTrckData">トラックデータ</param>
        /// <param name="oMidOrgEvntData">元データ</param>
        /// <param name="oMidNewEvntData">新データ</param>
        /// <param name="oDelRhythmList">削除リズムリスト</param>
        public static void doSetMidEvntAndRhythmDelete(DawTrckData oTrckData, MidEvntData oMidOrgEvntData, MidEvntData oMidNewEvntData, List<MidMetaData> oDelRhythmList)
        {
            // Rhythm events are removed before the event swap, the reverse of the order in
            // doSetMidEvntAndRhythmAdd.
            foreach (MidMetaData oMidMetaData in oDelRhythmList)
            {
                oTrckData.removeEvntData(oMidMetaData);
            }
            doSetMidEvnt(oTrckData, oMidOrgEvntData, oMidNewEvntData);
        }
        /// <summary>
        /// データを設定します
        /// </summary>
        /// <param name="oTrckData">トラックデータ</param>
        /// <param name="oMidOrgEvntData">元データ</param>
        /// <param name="oMidNewEvntData">新データ</param>
        /// <param name="oAddRhythmList">追加リズムリスト</param>
        public static void doSetMidEvntAndRhythmAdd(DawTrckData oTrckData, MidEvntData oMidOrgEvntData, MidEvntData oMidNewEvntData, List<MidMetaData> oAddRhythmList)
        {
            // The event swap runs first, and the rhythm events are added after it.
            doSetMidEvnt(oTrckData, oMidOrgEvntData, oMidNewEvntData);
            foreach (MidMetaData oMidMetaData in oAddRhythmList)
            {
                oTrckData.addEvntData(oMidMetaData, false);
            }
        }


        /// <summary>
        /// チャンネル変更を行います。
        /// </summary>
        /// <param name="usChannelNo">チャンネル番号です。</param>
        /// <param name="oTrckData">トラックデータです。</param>
        /// <param name="oTrckDataList">トラックデータリストです。</param>
        /// <param name="oMidOrgEvntList">元データ</param>
        /// <param name="oMidNewEvntList">新データ</param>
        public static void doChannelChange(UInt16 usChannelNo, DawTrckData oTrckData, List<DawTrckData> oTrckDataList, List<MidEvntData> oMidOrgEvntList, List<MidEvntData> oMidNewEvntList)
        {
            // The channel and drum flag change directly on the track. The event replacement then
            // goes through doSetMidEvntList with removal and adding both on.
            oTrckData._usChannelNo = usChannelNo;
            if (usChannelNo == 9)
            {
                oTrckData._isDrum = true;
            }
            else
            {
                oTrckData._isDrum = false;
            }

            doSetMidEvntList(oTrckDataList, oMidOrgEvntList, oMidNewEvntList, false, true, true);
        }


        /// <summary>
        /// トラックを追加します。
        /// </summary>
        /// <param name="oTrckData">トラックデータ</param>
        /// <param name="iIndex">Indexです。</param>
        public static void doAddTrck(DawTrckData oTrckData, int iIndex)
        {
            // Inserts at iIndex and then tells the plugin about the track's settings, before the
            // child windows are updated.
            _oDawFile._oTrckDataList.Insert(iIndex, oTrckData);
            //プラグインのトラック情報をセットする
            oTrckData._oVstPluginTrckInfo.sendTrckInfo();
            _oMuLogical.childAddMidTrck();

            //録音トラックがない場合はセットしておく
            if (_oPlayControlMgr._iRecordTrckIndex == -1)
            {
                int iNum = 0;
                foreach (DawTrckData oTrck in _oDawFile._oTrckDataList)
                {
                    //テンポ／リズムトラック以外
                    if (oTrck._usChannelNo != 127)
                    {
                        _oPlayControlMgr._iRecordTrckIndex = (int)iNum;
                        break;
                    }
                    iNum++;
                }
            }
        }

        /// <summary>
        /// トラックを削除します。
        /// </summary>
        /// <param name="iIndex">Indexです。</param>
        public static void doRemoveTrck(int iIndex)
        {
            // The track number is read before removal, because both the plugin clear message and
            // the child windows need it after the entry is gone.
            int iTrckNo = _oDawFile._oTrckDataList[iIndex]._iTrckNo;

            _oDawFile._oTrckDataList.RemoveAt(iIndex);

            _oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_TrckClear, iTrckNo);

            _oMuLogical.childRemoveMidTrck(iIndex, iTrckNo);

            //録音トラック番号を探す
            _oPlayControlMgr._iRecordTrckIndex = -1;
            // The record track index is worked out again, because removal shifts indices. It stays
            // -1 when only channel-127 tracks remain.
            int iNum = 0;
            foreach (DawTrckData oTrck in _oDawFile._oTrckDataList)
            {
                //テンポ／リズムトラック以外
                if (oTrck._usChannelNo != 127)
                {
                    _oPlayControlMgr._iRecordTrckIndex = (int)iNum;
                    break;
                }
                iNum++;
            }
        }
    }
}
