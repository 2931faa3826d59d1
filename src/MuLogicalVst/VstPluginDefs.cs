/*
 * Collects the constants shared with the separate plugin host process. EnVstProcType values travel
 * as the WPARAM of a WM_USER window message in both directions. VstTimeInfoFlags bits are combined
 * into VstPluginMgr._iTimeInfoFlags to describe the transport state.
 */
using MuLogical;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MuLogicalVst
{
    /// <summary>
    /// Vstプラグイン定義
    /// </summary>
    public class VstPluginDefs
    {
        /// <summary>メッセージ送信タイプ</summary>
        public enum EnVstProcType
        {
            /// <summary>子プロセスの終了要求</summary>
            EnVstProcType_Exit = 1,
            /// <summary>初期化要求</summary>
            EnVstProcType_InitReq = 2,
            /// <summary>初期化完了</summary>
            EnVstProcType_InitRes = 3,
            /// <summary>デバイスの再設定</summary>
            EnVstProcType_DevReOpen = 4,
            /// <summary>応答メッセージ</summary>
            EnVstProcType_Res = 5,

            /// <summary>プラグインの終了要求</summary>
            EnVstProcType_PluginTerm = 6,
            /// <summary>IN側のドライバ数の要求</summary>
            EnVstProcType_WavInDriverNumReq = 7,
            /// <summary>IN側のドライバ数の応答</summary>
            EnVstProcType_WavInDriverNumRes = 8,
            /// <summary>IN側のドライバの要求</summary>
            EnVstProcType_WavInDriverReq = 9,
            /// <summary>IN側のドライバの応答</summary>
            EnVstProcType_WavInDriverRes = 10,
            /// <summary>OUT側のドライバ数の要求</summary>
            EnVstProcType_WavOutDriverNumReq = 11,
            /// <summary>OUT側のドライバ数の応答</summary>
            EnVstProcType_WavOutDriverNumRes = 12,
            /// <summary>OUT側のドライバの要求</summary>
            EnVstProcType_WavOutDriverReq = 13,
            /// <summary>OUT側のドライバの応答</summary>
            EnVstProcType_WavOutDriverRes = 14,
            /// <summary>Wav書込みバッファが残っているか問合せ</summary>
            EnVstProcType_WavWriteNumReq = 15,
            /// <summary>プラグインファイルのパスの要求</summary>
            EnVstProcType_ReadReq = 16,
            /// <summary>プラグインファイルのパスの応答</summary>
            EnVstProcType_ReadRes = 17,
            /// <summary>プログラムの要求</summary>
            EnVstProcType_ProgramReq = 18,
            /// <summary>プログラムの応答</summary>
            EnVstProcType_ProgramRes = 19,
            /// <summary>パラメータの要求</summary>
            EnVstProcType_ParamReq = 20,
            /// <summary>パラメータの応答</summary>
            EnVstProcType_ParamRes = 21,
            /// <summary>Trackクリアの要求</summary>
            EnVstProcType_TrckClear = 22,
            /// <summary>Track情報の要求</summary>
            EnVstProcType_TrckInfo = 23,
            /// <summary>演算開始</summary>
            EnVstProcType_EngineStart = 24,
            /// <summary>演算停止</summary>
            EnVstProcType_EngineStop = 25,
            /// <summary>Chunk要求</summary>
            EnVstProcType_ChunkReq = 26,
            /// <summary>エディタ表示</summary>
            EnVstProcType_Editor = 27,
            /// <summary>プログラムのセット</summary>
            EnVstProcType_SetProgram = 28,
            /// <summary>時間情報要求</summary>
            EnVstProcType_TimeInfoReq = 29,
            /// <summary>時間情報応答</summary>
            EnVstProcType_TimeInfoRes = 30,
            /// <summary>送信Midデータの要求</summary>
            EnVstProcType_EvntDataReq = 31,
            /// <summary>送信Midデータの応答</summary>
            EnVstProcType_EvntDataRes = 32,
            /// <summary>
            /// These audio request and response codes continue the numbering.
            /// VstPluginMgr.OnWndProc has no case for them, so it ignores them if they arrive.
            /// </summary>
            EnVstProcType_AudioReq = 33,
            EnVstProcType_AudioRes = 34,
            EnVstProcType_AudioValueReq = 35,
            EnVstProcType_AudioValueRes = 36,
            EnVstProcType_AudioIOReq = 37,
            /// <summary>Delegate AudioNodeEdit</summary>
            EnVstProcType_AudioEdit = 38,
            /// <summary>Delegate AudioNodeMarge</summary>
            EnVstProcType_AudioMarge = 39,
            /// <summary>Delegate AudioNodeClear</summary>
            EnVstProcType_AudioClear = 40,
            /// <summary>パラメータ値通知</summary>
            EnVstProcType_ParamValue = 41,
            /// <summary>イベント通知</summary>
            EnVstProcType_EvntValue = 42,
        }
        /// <summary>
        /// These are bit values rather than a sequence, and they are OR-ed together into one int.
        /// Bits 4 and 5 are not defined.
        /// </summary>
        public enum VstTimeInfoFlags
        {
            /// <summary>
            /// This is bit 0, value 1. VstPluginMgr sets it on every play-state change and clears
            /// it with "&amp; ~1" after answering a time-info request.
            /// </summary>
            kVstTransportChanged = (0x01 << 0),
            kVstTransportPlaying = (0x01 << 1),         // Host sequencer is currently playing 
            kVstTransportCycleActive = (0x01 << 2),     // Host sequencer is in cycle mode
            kVstTransportRecording = (0x01 << 3),       // Host sequencer is in record mode 
            kVstAutomationWriting = (0x01 << 6),
            kVstAutomationReading = (0x01 << 7),

            kVstNanosValid = (0x01 << 8),      // TVstTimeInfo.nanoSeconds valid
            kVstPpqPosValid = (0x01 << 9),     // TVstTimeInfo.ppqPos valid
            kVstTempoValid = (0x01 << 10),     // TVstTimeInfo.tempo valid
            kVstBarsValid = (0x01 << 11),      // TVstTimeInfo.barStartPos valid
            kVstCyclePosValid = (0x01 << 12),  // TVstTimeInfo.cycleStartPos and TVstTimeInfo.cycleEndPos valid
            kVstSmpteValid = (0x01 << 14), // TVstTimeInfo.smpteOffset and TVstTimeInfo.smpteOffset valid
            kVstClockValid = (0x01 << 15), // TVstTimeInfo::tempoSamplestamps valid
            /// <summary>
            /// This is bit 13, listed out of order. Only the value matters when bits are combined.
            /// </summary>
            kVstTimeSigValid = (1 << 13),  // TVstTimeInfo.timeSignatureNumerator and TVstTimeInfo.timeSignatureDenominator valid
        }
        /// <summary>
        /// The recording source. The value 0 means none.
        /// </summary>
        public enum EnVstRecType
        {
            EnVstRecType_None = 0,
            /// <summary>ドライバエンジンからVST再生</summary>
            EnVstRecType_Vst = 1,
            EnVstRecType_Audio = 2,
        }
        /// <summary>
        /// There is a single member, so its implicit value is 0.
        /// </summary>
        public enum EnAudioEditType
        {
            EnAudioEditType_Copy,
        }
        /// <summary>
        /// The values 1 and 6 are not contiguous, so the enum must be compared by value and never
        /// used as an index.
        /// </summary>
        public enum EnVstEvntType
        {
            EnVstEvntType_Mid = 1,
            EnVstEvntType_Sys = 6,
        }

        /// <summary>バイトサイズ</summary>
        public const int DF_VST_EVNT_BYTE_SIZE = 32;
        /// <summary>ファイルパスサイズ最大値</summary>
        public const int DF_MAX_PLUGIN_DIR_SIZE = 8;
        /// <summary>トラック数最大値</summary>
        public const int DF_MAX_PLUGIN_TRCK_SIZE = 10;
        /// <summary>トラック情報取得最大値</summary>
        public const int DF_INFO_ALL = -1;

        /// <summary>
        /// Win32APIメッセージ通知
        /// </summary>
        public const int WM_USER = 0x0400;
    }
}
