using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MuLogicalMid;

namespace MuLogical {
   public class ComPlayControlMgr {
      public enum EnPlayState {
         EnPlayState_Stop = 0,
         EnPlayState_Play,
         EnPlayState_Record
      }

      private MidControl _oMidControl;

      private DawFile _oDawPlayFile;
      public EnPlayState _enPlayState = EnPlayState.EnPlayState_Stop;
      private MuLogical _oParent;
      public DFLogiChordEditForm _oDFLogiChordEditForm = null;
      public DFLogiSetChordPatternForm _oDFLogiSetChordPatternForm = null;
      public DFLogiReflectMidPatternForm _oDFLogiReflectMidPatternForm = null;
      public DFMagentaForm _oDFMagentaForm = null;

      private int _iMetroMeasure;         //メトロノームの小節
      private int _iMetroSpur;            //メトロノームのスパル

      private List<MidChannelData> _oMidNoteOnDataList = new List<MidChannelData>();
      private List<MidEvntData> _oMidRecordDataList = new List<MidEvntData>();
      private List<DawTrckData> _oMidRecordTrckList = new List<DawTrckData>();
      public int _iRecordTrckIndex = -1;

      /// <summary>
      /// Default tempo is 500000 microseconds per quarter note, which is 120 BPM.
      /// </summary>
      private uint _uiTempoSec = 500000;                             //Tempo(マイクロ秒/quarter) デフォルト:120tempo
      private long _lSeekTimeMsec = 0;                               //指定された演奏位置(wave1秒単位)
      private long _lSeekTime = -1;                                  //シーケンススタート位置
      private long _lCurrentTime = 0;                                //次に送信する時間
      private long _lNextTime = 0;                                   //次に読み込んだMidEvnt時間
      private long _lLastTime = 0;                                   //最後に送信した時の時間
      private long _lLastTimeMsec = 0;                               //最後に送信したtempo経過時間(msec)
      private bool _isCursorTimer = true;                            //
      private bool _isCursorSetFlg = true;                           //
      private Stopwatch _oStopWatch = new Stopwatch();
      private System.Threading.Timer _oPlayTimer;
      private System.Threading.Timer _oCursorTimer;

      public bool _isRepeat = false;
      public long _lRepeatTime = 0;
      //プレイバックコンストラクタ
      public ComPlayControlMgr(MuLogical oParent) {
         _oParent = oParent;
         _oMidControl = new MidControl(this);
      }

      //miditデバイス[通常出力]管理
      public bool outDeviceOpen(int iDevNum) {
         // The device is swapped only after playback has stopped, so no timer callback sends to a
         // closed device.
         stop(true);
         _oMidControl.outDeviceClose();
         return (_oMidControl.outDeviceOpen(iDevNum));
      }

      public void outDeviceClose() {
         _oMidControl.outDeviceClose();
      }

      //miditデバイス[外部入力]管理
      public bool inDeviceOpen(int iDevNum) {
         stop(true);
         _oMidControl.inDeviceClose();
         return (_oMidControl.inDeviceOpen(iDevNum));
      }

      public void inDeviceClose() {
         _oMidControl.inDeviceClose();
      }

      /// <summary>
      /// 開始(演奏・録音)
      /// </summary>
      public void start(DawFile oDawFile, long lCursorTime, bool isNotLogic) {
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
         // The state check under the play lock makes a second start while playing or recording do
         // nothing.
         lock (ComDatas._oSyncPlay) {
            if (_enPlayState == EnPlayState.EnPlayState_Stop) {
               _oDawPlayFile = oDawFile;

               if (lCursorTime >= 0) {
                  _lSeekTime = lCursorTime;
               }
               else {
                  _lSeekTime = _lCurrentTime;
               }

               _isCursorTimer = isNotLogic;
               initData();
               seekMidEvntData();

               _enPlayState = EnPlayState.EnPlayState_Play;
               if (isNotLogic) {
                  // The plug-in position in samples is the seek time in whole seconds times the
                  // sample rate; the integer division drops the milliseconds. Example: 2500 ms at
                  // 44100 gives 2 * 44100 = 88200.
                  ComDatas._oVstPluginMgr.setTimeInfoPlayStateChange(_enPlayState, (_lSeekTimeMsec / 1000) * ComDatas._oConfManager._oOption._fSampleRate);
               }
               TimerCallback oPlayTimerCallback = this.midEvntSendCallback;

               // Due time 0 with period 0 fires once at once. The callback rearms itself with the
               // next wait.
               _oPlayTimer = new System.Threading.Timer(oPlayTimerCallback, null, 0, 0);
               if (_isCursorTimer) {
                  TimerCallback oCursorTimerCallback = this.setCursorTimeCallback;
                  _oCursorTimer = new System.Threading.Timer(oCursorTimerCallback, null, 0, 0);
               }
            }
         }
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
      }

      /// <summary>
      /// 開始(演奏・録音)
      /// </summary>
      public void record(DawFile oDawFile, long lCursorTime) {
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
         lock (ComDatas._oSyncPlay) {
            if (_enPlayState == EnPlayState.EnPlayState_Stop) {
               _oDawPlayFile = oDawFile;

               if (lCursorTime >= 0) {
                  _lSeekTime = lCursorTime;
               }
               else {
                  _lSeekTime = _lCurrentTime;
               }
               _isCursorTimer = true;
               initData();
               seekMidEvntData();

               _oMidNoteOnDataList.Clear();
               _oMidRecordDataList = new List<MidEvntData>();
               _oMidRecordTrckList = new List<DawTrckData>();

               _iMetroMeasure = 0;
               _iMetroSpur = 0;

               _enPlayState = EnPlayState.EnPlayState_Record;
               ComDatas._oVstPluginMgr.setTimeInfoPlayStateChange(_enPlayState, (_lSeekTimeMsec / 1000) * ComDatas._oConfManager._oOption._fSampleRate);

               // Existing tracks are streamed during recording only when the option is set. Stop
               // disposes the play timer under the same condition.
               if (ComDatas._oConfManager._oOption._isPlayInRec) {
                  TimerCallback oPlayTimerCallback = this.midEvntSendCallback;
                  _oPlayTimer = new System.Threading.Timer(oPlayTimerCallback, null, 0, 0);
               }
               if (_isCursorTimer) {
                  TimerCallback oCursorTimerCallback = this.setCursorTimeCallback;
                  _oCursorTimer = new System.Threading.Timer(oCursorTimerCallback, null, 0, 0);
               }
            }
         }
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
      }

      /// <summary>
      /// 開始初期化
      /// </summary>
      private void initData() {
         _oDawPlayFile.setMidNoteOffList();
         _oDawPlayFile.setMidEvntListFirst(ComOperation.EnNodeType.EnNodeType_Play);

         //初期値設定
         _uiTempoSec = 500000;
         _lSeekTimeMsec = 0;
         _lCurrentTime = 0;
         _lNextTime = 0;
         _lLastTime = 0;
         _lLastTimeMsec = 0;
      }

      /// <summary>
      /// 開始[演奏の開始位置に該当するMidEvntを演奏対象のNoteOff一覧へ格納]
      /// </summary>
      private void seekMidEvntData() {
         _oStopWatch.Stop();
         bool isEnd = false;
         // A seek of zero has nothing to replay. Otherwise the state events up to the seek point
         // are sent once before the clock restarts.
         if (_lSeekTime > 0) {
            List<MidEvntData> oSendMidDataList = new List<MidEvntData>();
            List<MidEvntData> oControlMidDataList = new List<MidEvntData>();

            sendMidEvntList(_lSeekTime, ref isEnd, oSendMidDataList, oControlMidDataList);
            sendMidEvntList(oSendMidDataList);
         }

         // The seek tick is converted to milliseconds once and used as the base offset for every
         // later stopwatch reading.
         _lSeekTimeMsec = _oDawPlayFile.getElapsedMsec(_lSeekTime);       //指定Timeの演奏開始でのスタート時間
         // -1 marks that no seek is pending; start and record set a new value before the next use.
         _lSeekTime = -1;
         _oStopWatch.Reset();
         _oStopWatch.Start();

         if (_isCursorTimer) {
            _oParent.statusBarPlayTime(_oStopWatch.ElapsedMilliseconds + _lSeekTimeMsec);
         }
      }

      /// <summary>
      /// Parentの演奏ボタンを表示にする
      /// </summary>
      private void setParentStop() {
         if (_oDFLogiChordEditForm != null) {
            setChordEditFormStop();
            return;
         }

         if (_oDFLogiReflectMidPatternForm != null) {
            _oDFLogiReflectMidPatternForm.setMusicPlaySet();
            return;
         }

         if (_oDFLogiSetChordPatternForm != null) {
            _oDFLogiSetChordPatternForm.setMusicPlaySet();
            return;
         }

         if (_oDFMagentaForm != null) {
            _oDFMagentaForm.setMusicPlaySet();
            return;
         }

         _oParent.setMusicPlaySet();
      }

      /// <summary>
      /// コード編集画面の演奏ボタンを表示にする(WPFの画面なので、その時だけコンパイルされる別メソッド)
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void setChordEditFormStop() {
         _oDFLogiChordEditForm.setMusicPlaySet();
      }
      /// <summary>
      /// 終了
      /// </summary>
      public void stop(bool isSendResetAll) {
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
         lock (ComDatas._oSyncPlay) {
            if (_enPlayState == EnPlayState.EnPlayState_Play) {
               if (isSendResetAll) {
                  sendResetAll();
               }

               _oStopWatch.Stop();
               // Stop assumes the timers exist because start created them before the state became
               // Play.
               _oPlayTimer.Dispose();
               if (_isCursorTimer) {
                  _oCursorTimer.Dispose();
               }
               _enPlayState = EnPlayState.EnPlayState_Stop;
               ComDatas._oVstPluginMgr.setTimeInfoPlayStateChange(_enPlayState, -1);
            }
            else if (_enPlayState == EnPlayState.EnPlayState_Record) {
               sendResetAll();
               _oStopWatch.Stop();
               if (ComDatas._oConfManager._oOption._isPlayInRec) {
                  _oPlayTimer.Dispose();
               }
               if (_isCursorTimer) {
                  _oCursorTimer.Dispose();
               }

               // Recorded events and their matching track list go through the undo system as one
               // edit, so a single undo removes the whole take. The lists must stay the same
               // length and in the same order.
               if (_oMidRecordDataList.Count > 0) {
                  delegateSetMidEvntList oDelegate = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);

                  object[] oDoObject = new object[6]{_oMidRecordTrckList, null, _oMidRecordDataList, false, false, true};
                  object[] oUndoObject = new object[6]{_oMidRecordTrckList, _oMidRecordDataList, null, false, true, false};

                  ComDatas.Do(oDelegate, oDoObject, oDelegate, oUndoObject, MidDefs.DF_DO_MIDI_EVNT_RECORD);
               }

               _enPlayState = EnPlayState.EnPlayState_Stop;
               ComDatas._oVstPluginMgr.setTimeInfoPlayStateChange(_enPlayState, -1);
            }
         }
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
      }

      /// <summary>
      /// 先頭へ
      /// </summary>
      public void moveFirst() {
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
         lock (ComDatas._oSyncPlay) {
            if (_enPlayState == EnPlayState.EnPlayState_Play) {
               sendResetAll();
               _lSeekTime = 0;
               initData();
               seekMidEvntData();

               ComDatas._oVstPluginMgr.setTimeInfoPlayStateChange(_enPlayState, 0);
            }
            else {
               _oParent.childCursorTime(0, 0);
               _oParent.statusBarPlayTime(0);
               _lCurrentTime = 0;
            }
         }
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
      }

      /// <summary>
      /// 前へ
      /// </summary>
      public void previous() {
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
         lock (ComDatas._oSyncPlay) {
            if (_enPlayState == EnPlayState.EnPlayState_Play) {
               sendResetAll();
               // Moves back 40 quarter notes in ticks, clamped at the song start.
               long lPreTime = _oDawPlayFile._usTimeBase * 40;
               _lSeekTime = _lCurrentTime - lPreTime;
               if (_lSeekTime < 0) {
                  _lSeekTime = 0;
               }
               initData();
               seekMidEvntData();

               ComDatas._oVstPluginMgr.setTimeInfoPlayStateChange(_enPlayState, (_lSeekTimeMsec / 1000) * ComDatas._oConfManager._oOption._fSampleRate);
            }
         }
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
      }

      /// <summary>
      /// 次へ
      /// </summary>
      public void next() {
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
         lock (ComDatas._oSyncPlay) {
            if (_enPlayState == EnPlayState.EnPlayState_Play) {
               sendResetAll();
               // Unlike previous, initData is not called. Reading continues from the current
               // position, so the jump is replayed forward from there.
               long lPreTime = _oDawPlayFile._usTimeBase * 40;
               _lSeekTime = _lCurrentTime + lPreTime;
               seekMidEvntData();

               ComDatas._oVstPluginMgr.setTimeInfoPlayStateChange(_enPlayState, (_lSeekTimeMsec / 1000) * ComDatas._oConfManager._oOption._fSampleRate);
            }
         }
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
      }

      /// <summary>
      /// カーソル移動
      /// </summary>
      public void setCursorTimeCallback(object o) {
         try {
            if (ComDatas._oConfManager._oOption._isThreadTrace) {
               ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
            }
            lock (ComDatas._oSyncPlay) {
               if (_enPlayState == EnPlayState.EnPlayState_Play || _enPlayState == EnPlayState.EnPlayState_Record) {
                  // The cursor timer is rearmed every 50 ms as a one-shot, so callbacks do not
                  // overlap.
                  _oCursorTimer.Change(-1, -1);
                  _oCursorTimer.Change(50, 0);
               }
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace) {
               ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
            }

            long lAddMs = _oStopWatch.ElapsedMilliseconds + _lSeekTimeMsec;
            long lTime = _oDawPlayFile.getTimeFromElapsedMsec(lAddMs);

            if (ComDatas._oConfManager._oOption._isPlayCursor) {
               if (_isCursorSetFlg) {
                  _oParent.statusBarPlayTime(lAddMs);
                  _oParent.childCursorTime(lTime, lAddMs);
               }
               // The flag alternates, so the screen is redrawn only on every other tick, about
               // every 100 ms.
               _isCursorSetFlg = !_isCursorSetFlg;
            }

            if (_enPlayState == EnPlayState.EnPlayState_Record && ComDatas._oConfManager._oOption._isRecMetro) {
               int iMetroMeasure1 = 0;
               int iMetroSpur1 = 0;
               int iMidDivStep1 = 0;

               _oDawPlayFile.getMeasurePos(ref iMetroMeasure1, ref iMetroSpur1, ref iMidDivStep1, lTime);
               // A click sounds whenever the measure or beat position changes. The note-off is
               // sent before the new note-on so the click can retrigger on channel 9.
               if (_iMetroMeasure != iMetroMeasure1 || iMetroSpur1 != _iMetroSpur) {
                  MidChannelData oMidData = DawTrckData.makeNoteData(null, 0, 0, 9, 37, 127);
                  sendMidEvnt(oMidData._oMidOffChannelData);
                  sendMidEvnt(oMidData);
                  _iMetroMeasure = iMetroMeasure1;
                  _iMetroSpur = iMetroSpur1;
               }
            }
         }
         catch (Exception oException) {
            ComOperation.exception(oException);
         }
      }

      /// <summary>
      /// 演奏
      /// </summary>
      public void midEvntSendCallback(object o) {
         try {
            if (ComDatas._oConfManager._oOption._isThreadTrace) {
               ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "midEvntSendCallback _oPlayTimer Stop");
            }
            lock (ComDatas._oSyncPlay) {
               if (_enPlayState == EnPlayState.EnPlayState_Play || _enPlayState == EnPlayState.EnPlayState_Record) {
                  // The one-shot timer is disarmed first so a second callback cannot run while
                  // this one is sending.
                  _oPlayTimer.Change(-1, -1);
               }
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace) {
               ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "midEvntSendCallback _oPlayTimer Stop");
            }

            bool isEnd;
            int iPlayWait;

            do {
               isEnd = false;
               if (ComDatas._oConfManager._oOption._isThreadTrace) {
                  ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "midEvntSendCallback sendMidEvntList");
               }

               List<MidEvntData> oSendMidDataList = new List<MidEvntData>();
               List<MidEvntData> oControlMidDataList = new List<MidEvntData>();

               lock (ComDatas._oSyncPlay) {
                  if (_enPlayState == EnPlayState.EnPlayState_Play || _enPlayState == EnPlayState.EnPlayState_Record) {
                     sendMidEvntList(0, ref isEnd, oSendMidDataList, oControlMidDataList);
                  }
               }
               if (ComDatas._oConfManager._oOption._isThreadTrace) {
                  ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "midEvntSendCallback sendMidEvntList");
               }

               //Control（Vol,Pan)をﾊﾟﾈﾙへ送信
               foreach (MidEvntData oMidEvnt in oControlMidDataList) {
                  _oParent.childSendMidControl((MidChannelData)oMidEvnt);
               }

               //演奏終了---------
               if (isEnd && _enPlayState == EnPlayState.EnPlayState_Play && !ComDatas._oVstPluginMgr._isAudioPlaying) {
                  //自動録音をしないので、此処ではReset

                  stop(false);

                  // Repeat restarts only when the repeat point lies before where playback ended,
                  // so a repeat point at or after the end cannot loop for ever.
                  if (_isRepeat && _lRepeatTime < _lCurrentTime) {
                     start(_oDawPlayFile, _lRepeatTime, true);
                  }
                  else {
                     setParentStop();
                  }

                  // Stop has already disposed the timer, so the callback ends here.
                  return;
               }
               else if (isEnd && _enPlayState == EnPlayState.EnPlayState_Record) {
                  return;
               }

               long lWait = 0;
               long lStopWatchTime = 0;
               iPlayWait = 0;

               if (ComDatas._oConfManager._oOption._isThreadTrace) {
                  ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "midEvntSendCallback _oPlayTimer Change");
               }
               lock (ComDatas._oSyncPlay) {
                  if (_enPlayState == EnPlayState.EnPlayState_Play || _enPlayState == EnPlayState.EnPlayState_Record) {
                     //演奏停止中の場合処理を行わない
                     lWait = (long)(_uiTempoSec / (double)_oDawPlayFile._usTimeBase * (_lNextTime - _lLastTime) / 1000);
                     // Time before the last tempo change was already converted at the old tempo,
                     // so only the ticks after it are scaled by the current tempo.
                     lWait += _lLastTimeMsec;

                     //演奏開始からの経過時間を加える
                     lStopWatchTime = _oStopWatch.ElapsedMilliseconds;
                     // The stopwatch restarts at each seek, so the seek offset is subtracted to
                     // compare against time measured from the song start.
                     iPlayWait = (int)(lWait - lStopWatchTime - _lSeekTimeMsec);
                     // A wait of zero or less means the next event is already due; the timer is
                     // not rearmed and the loop sends it at once.
                     if (iPlayWait > 0) {
                        _oPlayTimer.Change(iPlayWait, 0);
                     }
                  }
               }
               if (ComDatas._oConfManager._oOption._isThreadTrace) {
                  string strMsg = string.Format("midEvntSendCallback _oPlayTimer Change Next[{0}] Wait[{1}] StopWatch[{2}] SeekTime[{3}]", lWait, iPlayWait, lStopWatchTime, _lSeekTimeMsec);
                  ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, strMsg);
               }
            } while (iPlayWait <= 0 && _enPlayState != EnPlayState.EnPlayState_Stop);
         }
         catch (Exception oException) {
            ComOperation.exception(oException);
         }
      }

      /// <summary>
      /// VSTまたはルーティングから全録音データが渡される [ルーティング→別スレッド]
      /// </summary>
      public void recordDataCallback(int iData) {
         try {
            // With no record track chosen, incoming data is dropped.
            if (_iRecordTrckIndex < 0) {
               return;
            }
            DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[_iRecordTrckIndex];    //録音CHのみ処理

            MidChannelData oDawMidEvntData = new MidChannelData(_oDawPlayFile);
            oDawMidEvntData.setShortMsg(iData);
            oDawMidEvntData._usChannelNo = oDawTrckData._usChannelNo;
            oDawMidEvntData._oTrckData = oDawTrckData;
            // The option forces a fixed velocity on real note-ons. A note-on with velocity 0 acts
            // as a note-off and is left alone.
            if (ComDatas._oConfManager._oOption._isRecVel && oDawMidEvntData._enChType == MidDefs.EnChType.EnChType_NoteOn && oDawMidEvntData._usVelocity != 0) {
               oDawMidEvntData._usVelocity = ComDatas._oConfManager._oOption._usRecVel;
            }

            // The event goes to the plug-ins when one takes it; otherwise it is echoed to the MIDI
            // out device so the player hears it.
            if (!ComDatas._oVstPluginMgr.addMidEvntList(oDawMidEvntData)) {
               UInt32 uiData = oDawMidEvntData.getShortMsg();
               _oMidControl.sendShortMessage(uiData);       //miditデバイスに出力
            }

            recordData(oDawMidEvntData);

            //演奏と録音を同時に行うとタイミングのズレが大きい
         }
         catch (Exception oException) {
            ComOperation.exception(oException);
         }
      }
      /// <summary>
      /// 録音MinEvnt格納
      /// </summary>
      public void recordData(MidEvntData oMidEvntData) {
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
         lock (ComDatas._oSyncPlay) {
            if (_enPlayState == EnPlayState.EnPlayState_Record) {
               //リスト作成
               DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[_iRecordTrckIndex];
               // The timing option shifts the recorded time, which can go below zero; the result
               // is clamped to the song start.
               long lAddMs = _oStopWatch.ElapsedMilliseconds + _lSeekTimeMsec + ComDatas._oConfManager._oOption._iRecTiming;  //演奏開始からの経過時間
               if (lAddMs < 0) {
                  lAddMs = 0;
               }
               long lTime1 = _oDawPlayFile.getTimeFromElapsedMsec(lAddMs);
               oMidEvntData._lTime = lTime1;
               if (oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel) {
                  MidChannelData oDawMidChannelData = (MidChannelData)oMidEvntData;
                  // Note-ons are held until their note-off arrives, so each recorded note is
                  // stored as one on/off pair.
                  if (oDawMidChannelData._enChType == MidDefs.EnChType.EnChType_NoteOn && oDawMidChannelData._usVelocity != 0) {
                     //NoteOnは保存
                     _oMidNoteOnDataList.Add(oDawMidChannelData);
                  }
                  else if ((oDawMidChannelData._enChType == MidDefs.EnChType.EnChType_NoteOn && oDawMidChannelData._usVelocity == 0) || oDawMidChannelData._enChType == MidDefs.EnChType.EnChType_NoteOff) {
                     //Noteを対応付け
                     foreach (MidChannelData oMidData in _oMidNoteOnDataList) {
                        // Matching goes by note number only, in arrival order, so the oldest open
                        // note with that pitch is closed first. A note-off with no open note is
                        // dropped.
                        if (oMidData._usNote == oDawMidChannelData._usNote) {
                           //時間調整
                           if (oMidData._lTime >= oDawMidChannelData._lTime) {
                              //NoteOn後にNoteOffが実行される様に調整
                              oDawMidChannelData._lTime = oMidData._lTime + (_oDawPlayFile._usFormat / 8);
                           }
                           //リストから消す
                           _oMidNoteOnDataList.Remove(oMidData);
                           //Off ON同時確保
                           oMidData._oMidOffChannelData = oDawMidChannelData;

                           _oMidRecordDataList.Add(oMidData);
                           _oMidRecordTrckList.Add(oDawTrckData);

                           break;
                        }
                     }
                  }
                  else {
                     //ノートON/OFF以外
                     _oMidRecordDataList.Add(oDawMidChannelData);
                     _oMidRecordTrckList.Add(oDawTrckData);
                  }
               }
               else {
                  _oMidRecordDataList.Add(oMidEvntData);
                  _oMidRecordTrckList.Add(oDawTrckData);
               }
            }
         }
         if (ComDatas._oConfManager._oOption._isThreadTrace) {
            ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
         }
      }

      /// <summary>
      /// AllSoundOff
      /// </summary>
      private void sendResetAll() {
         foreach (DawTrckData oTrckData in _oDawPlayFile._oTrckDataList) {
            // Channel 127 is skipped here and in sendNoteOff, and these tracks receive no reset
            // messages.
            if (oTrckData._usChannelNo != 127) {
               sendResetAll(oTrckData);
            }
         }
      }

      /// <summary>
      /// AllSoundOff
      /// </summary>
      private void sendResetAll(DawTrckData oTrckData) {
         MidChannelData oMidChannelData = DawTrckData.makeControlData(null, 0, oTrckData._usChannelNo, MidDefs.EnContType.EnContType_Off, 0);
         oMidChannelData._oTrckData = oTrckData;
         sendMidEvnt(oMidChannelData);

         // All notes off is sent first, then the controller reset, so notes stop before the
         // controllers return to their defaults.
         oMidChannelData = DawTrckData.makeControlData(null, 0, oTrckData._usChannelNo, MidDefs.EnContType.EnContType_Reset, 0);
         oMidChannelData._oTrckData = oTrckData;
         sendMidEvnt(oMidChannelData);
      }

      /// <summary>
      /// NoteOff
      /// </summary>
      public void sendNoteOff(DawTrckData oTrckData) {
         if (oTrckData._usChannelNo != 127) {
            MidChannelData oMidChannelData = DawTrckData.makeControlData(null, 0, oTrckData._usChannelNo, MidDefs.EnContType.EnContType_Off, 0);
            oMidChannelData._oTrckData = oTrckData;
            sendMidEvnt(oMidChannelData);
         }
      }

      /// <summary>
      /// 演奏データをMinEvntListから読み込み送出
      /// </summary>
      private void sendMidEvntList(long lSeekTime, ref bool isEnd, List<MidEvntData> oSendSeekMidDataList, List<MidEvntData> oControlMidDataList) {
         List<MidEvntData> oMidEvntList;
         do {
            //演奏リストの取得---------
            isEnd = false;
            oMidEvntList = null;
            if (ComDatas._oConfManager._oOption._isThreadTrace) {
               ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
            }
            lock (ComDatas._oSyncSet) {
               oMidEvntList = _oDawPlayFile.getMidEvntList(ComOperation.EnNodeType.EnNodeType_Play, _lCurrentTime, ref _lNextTime, ref isEnd, true);
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace) {
               string strMsg = string.Format("List Count[{0}] SeekTime[{1}] CurrentTime[{2}] NextTime[{3}] IsEnd[{4}]", oMidEvntList.Count, lSeekTime, _lCurrentTime, _lNextTime, isEnd);
               ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, strMsg);
            }

            foreach (MidEvntData oMidEvntData in oMidEvntList) {
               //指定位置演奏時の演奏停止用リスト作成
               bool isSend = true;
               // During a seek, non-note channel events are collected in a list rather than sent.
               // Only the latest one per channel and type, or per controller number, is kept.
               if (lSeekTime != 0 && oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel) {
                  MidChannelData oMidChannelData = (MidChannelData)oMidEvntData;

                  //CC(NRPN,RPN,Dat)は対象外
                  if (!(oMidChannelData._enChType == MidDefs.EnChType.EnChType_Control &&
                        (oMidChannelData._enContType == MidDefs.EnContType.EnContType_NRPNM || oMidChannelData._enContType == MidDefs.EnContType.EnContType_NRPNL ||
                         oMidChannelData._enContType == MidDefs.EnContType.EnContType_RPNM || oMidChannelData._enContType == MidDefs.EnContType.EnContType_RPNL ||
                         oMidChannelData._enContType == MidDefs.EnContType.EnContType_DataM || oMidChannelData._enContType == MidDefs.EnContType.EnContType_DataL))) {

                     //NoteOn/NoteOff以外は状態保持
                     if (oMidChannelData._enChType != MidDefs.EnChType.EnChType_NoteOn && oMidChannelData._enChType != MidDefs.EnChType.EnChType_NoteOff) {
                        // These are held back and sent in one batch once the seek ends.
                        isSend = false;
                        //リストを更新する為、一端削除してから追加
                        foreach (MidEvntData oSeekSendMidEvent in oSendSeekMidDataList) {
                           MidChannelData oSeekSendMidData = (MidChannelData)oSeekSendMidEvent;
                           if (oSeekSendMidData._enChType == MidDefs.EnChType.EnChType_Control && oMidChannelData._enChType == MidDefs.EnChType.EnChType_Control) {
                              if (oSeekSendMidData._enContType != oMidChannelData._enContType ||
                                   oSeekSendMidData._usChannelNo != oMidChannelData._usChannelNo) {
                                 continue;
                              }
                              // Removing inside the foreach is followed by break at once, so the
                              // enumerator is never advanced after the list has changed.
                              oSendSeekMidDataList.Remove(oSeekSendMidEvent);
                              break;
                           }
                           else {
                              if (oSeekSendMidData._enChType != oMidChannelData._enChType ||
                                   oSeekSendMidData._usChannelNo != oMidChannelData._usChannelNo) {
                                 continue;
                              }
                              oSendSeekMidDataList.Remove(oSeekSendMidEvent);
                              break;
                           }
                        }
                        oSendSeekMidDataList.Add(oMidEvntData);
                     }
                  }
               }

               //演奏データ送出
               switch (oMidEvntData._enEvntType) {
                  case MidDefs.EnEvntType.EnEvntType_Meta: {
                        if (((MidMetaData)oMidEvntData)._enMetaType == MidDefs.EnMetaType.EnMetaType_Tempo) {
                           // Before the tempo changes, the elapsed ticks are banked as
                           // milliseconds at the old tempo. Example: tempo 500000, time base 480,
                           // 480 ticks adds 500 ms.
                           double dMs = (_uiTempoSec / (double)_oDawPlayFile._usTimeBase) * (_lCurrentTime - _lLastTime) / 1000.0; //（1Quarter Sec / Div）＊（時間差 / 1000）
                           _lLastTimeMsec += (long)dMs;
                           // From here the wait calculation measures ticks from this tempo event.
                           _lLastTime = _lCurrentTime;
                           _uiTempoSec = ((MidMetaData)oMidEvntData)._uiTempoSec;
                           ComDatas._oVstPluginMgr.setTimeInfoTempo(((MidMetaData)oMidEvntData)._uiTempo);
                        }
                        else if (((MidMetaData)oMidEvntData)._enMetaType == MidDefs.EnMetaType.EnMetaType_Rhythm) {
                           ComDatas._oVstPluginMgr.setTimeInfoRhythm(((MidMetaData)oMidEvntData)._stRhythm);
                        }
                     }
                     break;
                  case MidDefs.EnEvntType.EnEvntType_Sys: {
                        if (!ComDatas._oVstPluginMgr.addMidEvntList(oMidEvntData)) {
                           byte[] iData = ((MidSysData)oMidEvntData).getLongMsg();
                           _oMidControl.sendLongMessage(iData);        //miditデバイスに出力
                        }
                     }
                     break;
                  case MidDefs.EnEvntType.EnEvntType_Channel: {
                        // Notes before the seek position are dropped so that passed notes do not
                        // sound all at once. Other channel events still pass this test, but isSend
                        // blocks the ones that were collected.
                        if (lSeekTime == 0 || (((MidChannelData)oMidEvntData)._enChType != MidDefs.EnChType.EnChType_NoteOn && ((MidChannelData)oMidEvntData)._enChType != MidDefs.EnChType.EnChType_NoteOff)) {
                           //NoteOn/NoteOffはiSeekSend中はDrop
                           if (isSend) {
                              if (!ComDatas._oVstPluginMgr.addMidEvntList(oMidEvntData)) {
                                 UInt32 uiData = ((MidChannelData)oMidEvntData).getShortMsg();
                                 _oMidControl.sendShortMessage(uiData);       //miditデバイスに出力
                              }
                              // Volume, pan, reverb and chorus changes are gathered here so the
                              // caller can update the panels outside the lock.
                              if (((MidChannelData)oMidEvntData)._enChType == MidDefs.EnChType.EnChType_Control) {
                                 if (((MidChannelData)oMidEvntData)._enContType == MidDefs.EnContType.EnContType_VolM ||
                                     ((MidChannelData)oMidEvntData)._enContType == MidDefs.EnContType.EnContType_PanM ||
                                     ((MidChannelData)oMidEvntData)._enContType == MidDefs.EnContType.EnContType_Rev ||
                                     ((MidChannelData)oMidEvntData)._enContType == MidDefs.EnContType.EnContType_Cho) {
                                    //パネルへ送信
                                    oControlMidDataList.Add(oMidEvntData);
                                 }
                              }
                           }
                        }
                     }
                     break;
                  default:
                     break;
               } //switch
            } //foreach

            if (isEnd) {
               return;
            }

            //現在のタイムスタンプ更新
            _lCurrentTime = _lNextTime;
         } while (lSeekTime > _lNextTime); //指定位置までは、演奏なしで先に進む
         if (lSeekTime != 0) {
            // The current time is snapped to the exact seek tick, since the last read event may
            // lie before it.
            _lCurrentTime = lSeekTime;
         }
      } //sendMidEvntList

      public void sendMidEvntList(List<MidEvntData> oMidEvntList) {
         foreach (MidEvntData oMidEvntData in oMidEvntList) {
            sendMidEvnt(oMidEvntData);
         }
      }

      public void sendMidEvnt(MidEvntData oMidEvntData) {
         switch (oMidEvntData._enEvntType) {
            case MidDefs.EnEvntType.EnEvntType_Sys: {
                  if (!ComDatas._oVstPluginMgr.addMidEvntList(oMidEvntData)) {
                     byte[] iData = ((MidSysData)oMidEvntData).getLongMsg();
                     _oMidControl.sendLongMessage(iData);        //miditデバイスに出力
                  }
               }
               break;
            case MidDefs.EnEvntType.EnEvntType_Channel: {
                  if (!ComDatas._oVstPluginMgr.addMidEvntList(oMidEvntData)) {
                     UInt32 uiData = ((MidChannelData)oMidEvntData).getShortMsg();
                     _oMidControl.sendShortMessage(uiData);       //miditデバイスに出力
                  }
               }
               break;
            default:
               break;
         } //switch
      }
   } //ComPlayControlMgr
} //namespace
