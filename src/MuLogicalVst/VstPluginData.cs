/*
 * Holds what the plugin host reported about one loaded plugin, along with a queue of MIDI events
 * waiting to go to it. Events are added to the queue together with a sample offset inside the
 * current audio block. The offset comes from the time measured by the manager's shared stopwatch.
 * VstPluginMgr empties both lists in one batch when the host asks for event data.
 */
using MuLogicalMid;
using MuLogical;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MuLogicalVst
{
    /// <summary>
    /// Vstプラグイン情報
    /// </summary>
    public class VstPluginData
    {
        /// <summary>ハンドル番号</summary>
        public int _iHandleNum = -1;
        /// <summary>プラグインフォルダ</summary>
        public string _sPluginDir = "";
        /// <summary>プラグインファイル名</summary>
        public string _sPluginName ="";
        /// <summary>プラグイン名</summary>
        public string _sEffectName = "";
        /// <summary>ベンダー名</summary>
        public string _sVendorName = "";
        /// <summary>製品名</summary>
        public string _sProductName = "";
        /// <summary>入力可能なチャンネル数</summary>
        public int _iNumInputs;
        /// <summary>出力可能なチャンネル数</summary>
        public int _iNumOutputs;
        /// <summary>製品ID</summary>
        public int _iUniqId;
        /// <summary>バ－ジョン</summary>
        public int _iVersion;
        /// <summary>VSTバ－ジョン</summary>
        public float _fVstVersion;
        /// <summary>プラグインのID</summary>
        public string _sUniqId = "";
        /// <summary>プラグインのカテゴリ名</summary>
        public string _sCategoryName = "";

        /// <summary>
        /// Every flag here is set by VstPluginMgr.pluginRead, and it is true only when the host
        /// reported exactly 1 for it.
        /// </summary>
        public bool _isHasEditor;
        public bool _isCanReplacing;
        public bool _isProgramChunks;
        public bool _isSysth;
        public bool _isNoSoundInStop;
        public bool _isCanDoubleReplacing;
        public bool _isSendVstEvents;
        public bool _isReceiveVstEvents;
        public bool _isSendVstMidiEvent;
        /// <summary>
        /// VstPluginMgr.addMidEvntList queues events for this plugin only while this flag is true.
        /// </summary>
        public bool _isReceiveVstMidiEvent;
        public bool _isMidiProgramNames;

        /// <summary>
        /// Copied from the host's read response, and not updated in the shown code.
        /// </summary>
        public int _iCurrentProgram;
        /// <summary>プログラム一覧</summary>
        public List<string> _oProgramList = new List<string>();
        /// <summary>パラメータ情報</summary>
        public List<VstPluginParamData> _oPramList = new List<VstPluginParamData>();

        /// <summary>マスタに送信するMidデータリスト</summary>
        public List<MidEvntData> _oSendMidDataList = new List<MidEvntData>();
        /// <summary>デルタフレームリスト</summary>
        public List<int>  _oDeltaFramlesList = new List<int>();

        /// <summary>
        /// イベントデータの追加
        /// </summary>
        /// <param name="oMidEvntData">Midデータ</param>
        /// <param name="sAddInfo">トレース情報</param>
        public void addMidEvntList( MidEvntData oMidEvntData , ref string sAddInfo)
        {
            // The event and its offset are added as a pair, so index i of _oSendMidDataList always
            // matches index i of _oDeltaFramlesList. Callers hold ComDatas._oSyncVstSet while
            // doing this.
            _oSendMidDataList.Add(oMidEvntData);

            // dMsec is the length of one audio block in milliseconds. For example, a block size of
            // 512 at 44100 Hz gives about 11.61 ms.
            double dMsec = (double)1000 * ComDatas._oConfManager._oOption._iBlockSize / ComDatas._oConfManager._oOption._fSampleRate;
            // This works out to elapsed ms × sample rate / 1000, which is the number of samples
            // since the stopwatch was last restarted. For example, 5 ms at 44100 Hz gives 220.5,
            // and rounding away from zero makes it 221.
            int iDumpMsec = (int)Math.Round((double)ComDatas._oConfManager._oOption._iBlockSize * (double)ComDatas._oVstPluginMgr._oPluginStopWatch.ElapsedMilliseconds / dMsec, MidpointRounding.AwayFromZero);
            // An event that arrives later than one block is pinned to the last frame. With a block
            // size of 512, any elapsed time of about 11.61 ms or more gives 511.
            if (iDumpMsec >= ComDatas._oConfManager._oOption._iBlockSize)
            {
                iDumpMsec = ComDatas._oConfManager._oOption._iBlockSize - 1;
            }
            _oDeltaFramlesList.Add(iDumpMsec);

            // sAddInfo is written only when thread tracing is on, so the caller's trace text stays
            // unchanged otherwise.
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                string sTmpNote;
                if (oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
                {
                    sTmpNote = ((MidChannelData)oMidEvntData)._enChType.ToString();
                }
                else
                {
                    // Any event that is not of type EnEvntType_Channel is labelled as exclusive in
                    // the trace.
                    sTmpNote = "Exclusive";
                }
                sAddInfo = string.Format("{0} [{1}]" , sTmpNote , iDumpMsec);
            }
        }
    }
}
