/*
 * Runs the plugin host as a separate window and talks to it with synchronous Win32 SendMessage
 * calls. Each WM_USER message carries a request type in WPARAM and a small argument in LPARAM,
 * while the bulk data goes through ComDatas._oVstPluginShMem. Outgoing requests follow a fixed
 * order: write the request fields to shared memory, send the message, then read the reply from
 * shared memory. Messages from the host enter through OnWndProc, which hands them to handlers for
 * time info, per-plugin MIDI pulls, parameter changes, plugin events and host exit. MIDI events
 * are queued per plugin and given to the host in batches, with _oPluginStopWatch placing each
 * event inside the audio block. Time-info fields are guarded by ComDatas._oSyncVstTimeInfo, and
 * event queues by ComDatas._oSyncVstSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using MuLogicalMid;
using MuLogical;

namespace MuLogicalVst
{
    /// <summary>
    /// VST管理
    /// </summary>
    public class VstPluginMgr
    {
        //==================================================================================
        //  Win32API

        /// <summary>
        /// ウィンドウのクラス名もしくはウィンドウ名を指定して、ウィンドウハンドルを得る
        /// </summary>
        /// <param name="lpClassName">クラス名</param>
        /// <param name="lpWindowName">ウィンドウ名</param>
        /// <returns>ウィンドウハンドル</returns>
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// 指定したウィンドウに対して、指定したメッセージを送る
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="Msg">メッセージ</param>
        /// <param name="wParam">パラメータ1</param>
        /// <param name="lParam">パラメータ2</param>
        /// <returns>処理結果</returns>
        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        //==================================================================================

        /// <summary>メインのウィンドウハンドル</summary>
        IntPtr _ipMainHandle = System.IntPtr.Zero;
        /// <summary>MuLogicalHのウィンドウハンドル</summary>
        IntPtr _hPluginHostWnd = IntPtr.Zero;
        /// <summary>ホスト処理中か</summary>
        public bool _isHostProcess = false;
        /// <summary>VST処理中か</summary>
        public bool _isEngineStart = false;
        /// <summary>再生中か</summary>
        public bool _isAudioPlaying = false;

        /// <summary>プラグインデータリスト</summary>
        public List<VstPluginData> _oVstPluginDataList = new List<VstPluginData>();

        /// <summary>プログラム処理の開始終了時間</summary>
        public Stopwatch _oPluginStopWatch = new Stopwatch();

        /// <summary>
        /// A set of VstPluginDefs.VstTimeInfoFlags bits. setTimeInfoPlayStateChange rebuilds it,
        /// and onWndProcTimeInfoReq clears bit 0 once setTimeInfoRes has run.
        /// </summary>
        public int _iTimeInfoFlags = 0;
        /// <summary>現在の曲テンポ</summary>
        public double _dTimeInfoTempo = 120;
        /// <summary>測定単位の分子</summary>
        public int _iTimeInfoNumerator = 4;
        /// <summary>測定単位の分母</summary>
        public int _iTimeInfoDenominator = 4;
        /// <summary>サンプル位置</summary>
        public double _dSamplePos = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ipMainHandle">メインハンドル</param>
        public VstPluginMgr(IntPtr ipMainHandle)
        {
            // The handle is later sent to the host as a 32-bit LPARAM in muLogicalHStart.
            this._ipMainHandle = ipMainHandle;
        }

        /// <summary>
        /// ウィンドウメッセージの送信
        /// </summary>
        /// <param name="enVstProcType">送信タイプ</param>
        /// <param name="lParam">送信情報</param>
        public void sendMessage(VstPluginDefs.EnVstProcType enVstProcType, int lParam)
        {
            // When _isHostProcess is false the request is dropped without any error. Any
            // shared-memory read that follows then gets no fresh reply from this call.
            if (this._isHostProcess)
            {
                // SendMessage returns only after the host window has processed the message, which
                // is why callers can read the reply straight away. The int result is ignored.
                VstPluginMgr.SendMessage(this._hPluginHostWnd, VstPluginDefs.WM_USER, (int)enVstProcType, lParam);
            }
        }
        /// <summary>
        /// ウィンドウメッセージの受信
        /// </summary>
        /// <param name="m">受信データ</param>
        public void OnWndProc(Message m)
        {
            int iTmp = 0;
            bool isAudioPlaying;

            // Every exception, including the one thrown on purpose for host exit, is passed to
            // ComOperation.exception instead of leaving the window procedure.
            try
            {
                // WPARAM holds an EnVstProcType value. Values without a case below are ignored.
                switch ((VstPluginDefs.EnVstProcType)m.WParam.ToInt32())
                {
                    case VstPluginDefs.EnVstProcType.EnVstProcType_TimeInfoReq:

                        // Only the value 1 means playing; 0 or any other value means stopped.
                        if (m.LParam.ToInt32() == 1)
                        {
                            isAudioPlaying = true;
                        }
                        else
                        {
                            isAudioPlaying = false;
                        }

                        this.onWndProcTimeInfoReq(isAudioPlaying);
                        break;

                    case VstPluginDefs.EnVstProcType.EnVstProcType_EvntDataReq:

                        // LPARAM is the plugin handle number, which is also its index in
                        // _oVstPluginDataList.
                        iTmp = m.LParam.ToInt32();
                        this.onWndProcEvntDataReq(iTmp);
                        break;

                    case VstPluginDefs.EnVstProcType.EnVstProcType_ParamValue:

                        iTmp = m.LParam.ToInt32();
                        this.onWndProcParamValue(iTmp);
                        break;

                    case VstPluginDefs.EnVstProcType.EnVstProcType_EvntValue:

                        // No LPARAM is used here, because all the event data comes from shared
                        // memory.
                        this.onWndProcEvntValue();
                        break;

                    case VstPluginDefs.EnVstProcType.EnVstProcType_Exit:

                        // This is cleared before throwing, so that every later sendMessage call
                        // does nothing.
                        this._isHostProcess = false;
                        // The host's LPARAM is put into the error text. The catch below reports
                        // the error.
                        throw new VstPluginException(string.Format(VstPluginException.DF_ERR_CHILD_PROC, m.LParam.ToInt32()), MessageBoxIcon.Error, true);

                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// パラメータ値更新通知受信
        /// </summary>
        /// <param name="iHandleNum">ハンドル番号</param>
        private void onWndProcParamValue(int iHandleNum)
        {
            VstPluginShMem.vstShMemRaramValue stVstShMemRaramValue;
            VstPluginData oVstPluginData;

            stVstShMemRaramValue = ComDatas._oVstPluginShMem.getParamValueData();
            // The handle is used directly as a list index. A handle outside the list throws, and
            // OnWndProc catches it.
            oVstPluginData = this._oVstPluginDataList[iHandleNum];
            // An index from shared memory outside 0..Count-1 is ignored without notice. For
            // example, with 8 parameters, index 8 changes nothing.
            if ((0 <= stVstShMemRaramValue._iIndex) && (oVstPluginData._oPramList.Count > stVstShMemRaramValue._iIndex))
            {
                oVstPluginData._oPramList[stVstShMemRaramValue._iIndex]._fPramValue = stVstShMemRaramValue._fValue;
                // The main form is notified only when a value was actually stored.
                ComDatas._oMuLogical.childChangeVstPluginParam();
            }
        }
        /// <summary>
        /// プラグインイベント通知受信
        /// </summary>
        private void onWndProcEvntValue()
        {
            List<MidEvntData> oMidEvntDataList = new List<MidEvntData>();
            List<int> oDeltaFramlesList = new List<int>();

            // Both lists start empty, and the shared-memory reader fills them.
            ComDatas._oVstPluginShMem.getEvntData(oMidEvntDataList, oDeltaFramlesList);

            foreach (MidEvntData oMidEvntData in oMidEvntDataList)
            {
                // Each event is passed to the recorder in the order it was read.
                ComDatas._oPlayControlMgr.recordData(oMidEvntData);
            }
        }
        /// <summary>
        /// 時間情報要求受信
        /// </summary>
        /// <param name="isAudioPlaying">実行状態</param>
        private void onWndProcTimeInfoReq(bool isAudioPlaying)
        {
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncVstTimeInfo",
                                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            // This lock is shared with the setTimeInfo methods, so tempo, signature, position and
            // flags cannot change while the reply is being written.
            lock (ComDatas._oSyncVstTimeInfo)
            {
                // The play state is stored before the reply is built, under the same lock.
                this._isAudioPlaying = isAudioPlaying;
                ComDatas._oVstPluginShMem.setTimeInfoRes();
                // Only the kVstTransportChanged bit is cleared, and all other bits are kept. For
                // example, 0x03 (changed and playing) becomes 0x02.
                this._iTimeInfoFlags = (this._iTimeInfoFlags & ~1);
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncVstTimeInfo",
                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// 送信Midデータ受信
        /// </summary>
        /// <param name="iHandleNum">ハンドル番号</param>
        private void onWndProcEvntDataReq(int iHandleNum)
        {
            string sAddInfo = "";
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncVstSet",
                                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }

            // Holding _oSyncVstSet keeps addMidEvntList from appending while the batch is copied
            // and cleared.
            lock (ComDatas._oSyncVstSet)
            {
                // The stopwatch is stopped here and restarted after the hand-over. Offsets for new
                // events are then measured from this request.
                this._oPluginStopWatch.Stop();
                // The handle number indexes the list directly, and a handle that is out of range
                // throws.
                VstPluginData oVstPluginData = this._oVstPluginDataList[iHandleNum];
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    // The count is taken before the lists are cleared, because afterwards it would
                    // always read 0.
                    sAddInfo = string.Format("MidCount[{0}]", oVstPluginData._oSendMidDataList.Count);
                }
                ComDatas._oVstPluginShMem.setEvntData(oVstPluginData._oSendMidDataList , oVstPluginData._oDeltaFramlesList );
                // Both lists are cleared only after setEvntData, so each event is handed over
                // exactly once and the two lists stay paired.
                oVstPluginData._oSendMidDataList.Clear();
                oVstPluginData._oDeltaFramlesList.Clear();
                this._oPluginStopWatch.Reset();
                this._oPluginStopWatch.Start();
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncVstSet",
                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, sAddInfo);
            }
        }
        /// <summary>
        /// 再生状態変更通知設定
        /// </summary>
        /// <param name="enPlayState">再生状態</param>
        /// <param name="dSamplePos">サンプル位置</param>
        public void setTimeInfoPlayStateChange(ComPlayControlMgr.EnPlayState enPlayState, double dSamplePos)
        {
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncVstTimeInfo",
                                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            lock (ComDatas._oSyncVstTimeInfo)
            {
                this._dSamplePos = dSamplePos;

                // The flags are reset first, so that a Playing or Recording bit from the previous
                // state does not carry over.
                this._iTimeInfoFlags = 0;
                //at least one flag must be set so the client knows 
                //it is IVstTimeInfo that is changing and not the ppq position.
                this._iTimeInfoFlags = this._iTimeInfoFlags | (int)VstPluginDefs.VstTimeInfoFlags.kVstTransportChanged;
                // Play gives 1|2 = 3, and Record gives 1|8 = 9 without the Playing bit. Any other
                // state leaves only 1.
                switch (enPlayState)
                {
                    case ComPlayControlMgr.EnPlayState.EnPlayState_Play:
                        this._iTimeInfoFlags = this._iTimeInfoFlags | (int)VstPluginDefs.VstTimeInfoFlags.kVstTransportPlaying;
                        break;

                    case ComPlayControlMgr.EnPlayState.EnPlayState_Record:
                        this._iTimeInfoFlags = this._iTimeInfoFlags | (int)VstPluginDefs.VstTimeInfoFlags.kVstTransportRecording;
                        break;
                }
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncVstTimeInfo",
                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// 現在の曲テンポ設定
        /// </summary>
        /// <param name="uiTempo">曲テンポ</param>
        public void setTimeInfoTempo(UInt32 uiTempo)
        {
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncVstTimeInfo",
                                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            lock (ComDatas._oSyncVstTimeInfo)
            {
                // The tempo is stored exactly as passed in, widened to double with no scaling.
                this._dTimeInfoTempo = (double)uiTempo;
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncVstTimeInfo",
                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// 現在の拍子設定
        /// </summary>
        /// <param name="stRhythm">拍子</param>
        public void setTimeInfoRhythm(MidDefs.StRhythm stRhythm)
        {
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncVstTimeInfo",
                                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            lock (ComDatas._oSyncVstTimeInfo)
            {
                // Both parts of the time signature are copied together under the lock, so a reader
                // never sees one new and one old.
                this._iTimeInfoNumerator = stRhythm._usNumerator;
                this._iTimeInfoDenominator = stRhythm._usDenominator;
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncVstTimeInfo",
                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// VST処理開始
        /// </summary>
        public void engineStart()
        {
            // The guard stops repeated calls from resending the start message or restarting the
            // timer.
            if (this._isEngineStart == false)
            {
                this.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_EngineStart, 0);
                // The stopwatch starts from zero, so the first batch of offsets counts from engine
                // start.
                _oPluginStopWatch.Reset();
                _oPluginStopWatch.Start();
                this._isEngineStart = true;
            }
        }
        /// <summary>
        /// VST処理停止
        /// </summary>
        public void engineStop()
        {
            if (this._isEngineStart == true)
            {
                // The stopwatch stops first, so no new offsets are measured while shutting down.
                _oPluginStopWatch.Stop();
                this.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_EngineStop, 0);

                //Wavの書込みが完了するまで待つ。
                do
                {
                    // This loops with no delay until the host reports no pending WAV writes or the
                    // host is gone. It ends only when one of those becomes true.
                    this.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_WavWriteNumReq, 0);
                } while (this._isHostProcess && ComDatas._oVstPluginShMem.getResData()._iWavWriteNum != 0);

                // The queues are cleared and the flag is reset under the same lock that
                // addMidEvntList holds. That way no event is queued after stop and nothing stale
                // is sent on the next start.
                lock (ComDatas._oSyncVstSet)
                {
                    foreach (VstPluginData oVstPluginData in this._oVstPluginDataList)
                    {
                        oVstPluginData._oSendMidDataList.Clear();
                        oVstPluginData._oDeltaFramlesList.Clear();
                    }
                    this._isEngineStart = false;
                }
            }
        }
        /// <summary>
        /// MidEvntをDLLへ送る。
        /// </summary>
        /// <param name="oMidEvntData">Midデータ</param>
        /// <returns>true:VSTへ送信可能 false:VSTへ送信不要</returns>
        public bool addMidEvntList(MidEvntData oMidEvntData)
        {
            // Returns true when at least one plugin queued the event, or when the track is an
            // audio track. It returns false for a null track, for other track types, and for MIDI
            // tracks when the engine is stopped or no plugin accepts MIDI.
            bool isSendEvnt=false;
            string sAddInfo="";

            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncVstSet",
                                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            lock (ComDatas._oSyncVstSet)
            {
                // Events are queued only for MIDI-play tracks and only while the engine runs. One
                // event goes to every plugin on the track that accepts MIDI events.
                if ((oMidEvntData._oTrckData != null) && (oMidEvntData._oTrckData._enPlayType == DawTrckData.EnPlayType.EnPlayType_Mid))
                {
                    if (_isEngineStart)
                    {
                        foreach (VstPluginTrckPluginData oVstPluginTrckPluginData in oMidEvntData._oTrckData._oVstPluginTrckInfo._oVstPluginTrckPluginDataList)
                        {
                            // Plugin entries with no plugin data are skipped.
                            if (oVstPluginTrckPluginData._oVstPluginData != null && oVstPluginTrckPluginData._oVstPluginData._isReceiveVstMidiEvent)
                            {
                                // Each plugin overwrites sAddInfo, so the trace keeps only the
                                // last plugin's text.
                                oVstPluginTrckPluginData._oVstPluginData.addMidEvntList(oMidEvntData , ref sAddInfo);
                                isSendEvnt = true;
                            }
                        }
                    }
                }
                else if ((oMidEvntData._oTrckData != null) && (oMidEvntData._oTrckData._enPlayType == DawTrckData.EnPlayType.EnNodeType_Audio))
                {
                    // Audio tracks report true without queuing anything.
                    isSendEvnt = true;
                }
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncVstSet",
                              MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, sAddInfo);
            }
            return isSendEvnt;
        }
        /// <summary>
        /// VSTを読み込む
        /// </summary>
        /// <param name="oFileInfo">読み込みファイル</param>
        /// <returns>マイナスの場合はエラー</returns>
        public int pluginRead(System.IO.FileInfo oFileInfo)
        {
            VstPluginShMem.vstShMemReadRes stVstShMemReadRes;

            // The directory and full path are written to shared memory before the read request is
            // sent.
            ComDatas._oVstPluginShMem.setPluginReqData(oFileInfo.DirectoryName, oFileInfo.FullName);
            this.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_ReadReq, 0);
            stVstShMemReadRes = ComDatas._oVstPluginShMem.getPluginResData();

            // On a negative return code no entry is added, and the code is returned unchanged.
            if (stVstShMemReadRes._stVstShMemHeader._iRetCode >= 0)
            {
                VstPluginData oVstPluginData = new VstPluginData();
                // The handle equals the list count before the Add, which makes it the new entry's
                // index. OnWndProc handlers rely on this.
                oVstPluginData._iHandleNum =  ComDatas._oVstPluginMgr._oVstPluginDataList.Count;
                this._oVstPluginDataList.Add(oVstPluginData);

                oVstPluginData._sPluginDir = oFileInfo.DirectoryName;
                oVstPluginData._sPluginName = System.IO.Path.GetFileName(oFileInfo.FullName);
                oVstPluginData._sEffectName = stVstShMemReadRes._sEffectName;
                oVstPluginData._sVendorName = stVstShMemReadRes._sVendorName;
                oVstPluginData._sProductName = stVstShMemReadRes._sProductName;
                oVstPluginData._iNumInputs = stVstShMemReadRes._iNumInputs;
                oVstPluginData._iNumOutputs = stVstShMemReadRes._iNumOutputs;
                oVstPluginData._iVersion = stVstShMemReadRes._iVersion;
                oVstPluginData._iUniqId = stVstShMemReadRes._iUniqueID;

                // BitConverter gives the bytes in machine order, and the loop writes them in
                // reverse so the highest byte comes first. For example, 0x41424344 becomes "ABCD"
                // on a little-endian machine.
                byte[] btUniqIds = BitConverter.GetBytes(oVstPluginData._iUniqId);
                char[] cUniqChar = new char[btUniqIds.Length];
                for (int i = 0; i < btUniqIds.Length; i++)
                {
                    // Bytes of 127 or more become '?'.
                    if (btUniqIds[i] < 127)
                    {
                        cUniqChar[btUniqIds.Length - 1 - i] = (char)btUniqIds[i];
                    }
                    else
                    {
                        cUniqChar[btUniqIds.Length - 1 - i] = '?';
                    }
                }
                oVstPluginData._sUniqId = new string(cUniqChar);

                oVstPluginData._sCategoryName = stVstShMemReadRes._sCategoryName;

                // The reported version is divided by a power of ten so that one digit stays before
                // the point. For example, 2400, 240 and 24 all give 2.4, and 2 stays 2.0. Negative
                // values are kept as they are.
                if (stVstShMemReadRes._iVstVersion >= 1000)
                {
                    oVstPluginData._fVstVersion = (float)stVstShMemReadRes._iVstVersion / (float)1000.0;
                }
                else if (stVstShMemReadRes._iVstVersion >= 100)
                {
                    oVstPluginData._fVstVersion = (float)stVstShMemReadRes._iVstVersion / (float)100.0;
                }
                else if (stVstShMemReadRes._iVstVersion >= 10)
                {
                    oVstPluginData._fVstVersion = (float)stVstShMemReadRes._iVstVersion / (float)10.0;
                }
                else
                {
                    oVstPluginData._fVstVersion = (float)stVstShMemReadRes._iVstVersion;

                }
                
                oVstPluginData._isHasEditor = (stVstShMemReadRes._isHasEditor == 1 ? true : false);
                oVstPluginData._isCanReplacing = (stVstShMemReadRes._isCanReplacing == 1 ? true : false);
                oVstPluginData._isProgramChunks = (stVstShMemReadRes._isProgramChunks == 1 ? true : false);
                oVstPluginData._isSysth = (stVstShMemReadRes._isSysth == 1 ? true : false);
                oVstPluginData._isNoSoundInStop = (stVstShMemReadRes._isNoSoundInStop == 1 ? true : false);
                oVstPluginData._isCanDoubleReplacing = (stVstShMemReadRes._isCanDoubleReplacing == 1 ? true : false);
                oVstPluginData._isSendVstEvents = (stVstShMemReadRes._isSendVstEvents == 1 ? true : false);
                oVstPluginData._isReceiveVstEvents = (stVstShMemReadRes._isReceiveVstEvents == 1 ? true : false);
                oVstPluginData._isSendVstMidiEvent = (stVstShMemReadRes._isSendVstMidiEvent == 1 ? true : false);
                oVstPluginData._isReceiveVstMidiEvent = (stVstShMemReadRes._isReceiveVstMidiEvent == 1 ? true : false);
                oVstPluginData._isMidiProgramNames = (stVstShMemReadRes._isMidiProgramNames == 1 ? true : false);

                oVstPluginData._iCurrentProgram = stVstShMemReadRes._iCurrentProgram;
                int iNumPrograms = stVstShMemReadRes._iNumPrograms;
                // Program names are fetched one at a time, and each list index equals its program
                // number. A count of zero or less leaves the list empty.
                for(int iProgramNum=0 ; iProgramNum<iNumPrograms ; iProgramNum++)
                {
                    VstPluginShMem.vstShMemProgramRes stVstShMemProgramRes;
                    ComDatas._oVstPluginShMem.setProgramReqData(iProgramNum);
                    // LPARAM tells the host which plugin handle to query, and the program number
                    // is passed in shared memory.
                    this.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_ProgramReq, oVstPluginData._iHandleNum);
                    stVstShMemProgramRes = ComDatas._oVstPluginShMem.getProgramResData();

                    oVstPluginData._oProgramList.Add(stVstShMemProgramRes._sProgramName);
                }

                int iNumParams = stVstShMemReadRes._iNumParams;
                // Each parameter takes one round trip: write the index, send the request with the
                // handle, then read the reply.
                for (int iParamNum = 0; iParamNum < iNumParams; iParamNum++)
                {
                    VstPluginShMem.vstShMemParamRes stVstShMemParamRes;
                    ComDatas._oVstPluginShMem.setParamReqData(iParamNum);
                    this.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_ParamReq, oVstPluginData._iHandleNum);
                    stVstShMemParamRes = ComDatas._oVstPluginShMem.getParamResData();


                    // Each parameter entry keeps a back-reference to its plugin and its own index.
                    // onWndProcParamValue matches values by that index.
                    VstPluginParamData oVstPluginParamData = new VstPluginParamData(oVstPluginData);
                    oVstPluginParamData._iIndex = iParamNum;
                    oVstPluginParamData._sPramDisplay = stVstShMemParamRes._sParamDisplay;
                    oVstPluginParamData._sPramLabel = stVstShMemParamRes._sParamLabel;
                    oVstPluginParamData._sPramName = stVstShMemParamRes._sParamName;
                    oVstPluginParamData._fPramValue = stVstShMemParamRes._fValue;

                    oVstPluginParamData._isSetProperties = (stVstShMemParamRes._isSetProperties == 1 ? true : false);
                    // Step and range fields are copied only when the host marked the properties as
                    // set. Otherwise they stay false or 0.
                    if ( oVstPluginParamData._isSetProperties ) 
                    {
                        oVstPluginParamData._isSwitch = (stVstShMemParamRes._isSwitch == 1 ? true : false);
                        oVstPluginParamData._isUsesIntegerMinMax = (stVstShMemParamRes._isUsesIntegerMinMax == 1 ? true : false);
                        oVstPluginParamData._isUsesFloatStep = (stVstShMemParamRes._isUsesFloatStep == 1 ? true : false);
                        oVstPluginParamData._isUsesIntStep = (stVstShMemParamRes._isUsesIntStep == 1 ? true : false);
                        oVstPluginParamData._fStepFloat = stVstShMemParamRes._fStepFloat;
                        oVstPluginParamData._iMinInteger = stVstShMemParamRes._iMinInteger;
                        oVstPluginParamData._iMaxInteger = stVstShMemParamRes._iMaxInteger;
                        oVstPluginParamData._iStepInteger = stVstShMemParamRes._iStepInteger;
                    }

                    oVstPluginData._oPramList.Add(oVstPluginParamData);
                }
            }

            // The host's return code is returned whether or not an entry was added.
            return stVstShMemReadRes._stVstShMemHeader._iRetCode;
        }
        /// <summary>
        /// VSTの終了
        /// </summary>
        public void pluginTerminate()
        {
            // The engine is stopped first, which also waits for pending WAV writes before the
            // plugins are terminated.
            this.engineStop();
            if (this._oVstPluginDataList.Count > 0)
            {
                this.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_PluginTerm, 0);
                // Clearing the list means the next pluginRead hands out handle numbers from 0
                // again.
                this._oVstPluginDataList.Clear();
            }
        }
        /// <summary>
        /// プラグインMuLogicalHの起動
        /// </summary>
        public void muLogicalHStart()
        {
            while (this._hPluginHostWnd == IntPtr.Zero)
            {
                // FindWindow is polled by class name every millisecond with no limit until the
                // host window exists.
                this._hPluginHostWnd = VstPluginMgr.FindWindow("MuLogicalH0825", null);
                System.Threading.Thread.Sleep(1);
            }

            ComDatas._oVstPluginShMem.setMuLogicalInit();
            // The main window handle goes to the host as LPARAM, and the reply is read from shared
            // memory afterwards.
            this.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_InitReq, this._ipMainHandle.ToInt32());
            VstPluginShMem.vstShMemRes stVstShMemRes = ComDatas._oVstPluginShMem.getResData();
            // Only a return code of 1 counts as success. Any other code shows the host's error
            // text together with the code.
            if (stVstShMemRes._stVstShMemHeader._iRetCode != 1)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("{0} RetCode=[{1}]", stVstShMemRes._sErrMsg, stVstShMemRes._stVstShMemHeader._iRetCode), "",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
