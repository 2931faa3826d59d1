using System;
using System.Windows.Media;

/// <summary>
/// Midlib
/// </summary>
namespace MuLogicalMid
{
    /// <summary>
    /// 標準MIDIファイル定義
    /// </summary>
    public class MidDefs
    {
        /// <summary>
        /// Four-byte tag that identifies a standard header chunk; it is compared byte for byte, so
        /// its order matters.
        /// </summary>
        public static readonly byte[] DF_MID_MTHD       = { 77, 84, 104, 100 };
        /// <summary>
        /// Header tag for the Mlg file type. It differs from DF_MID_MTHD only in the first byte, so
        /// both can be checked at the same offset.
        /// </summary>
        public static readonly byte[] DF_MLG_MTHD       = { 76, 84, 104, 100 };
        /// <summary>
        /// Byte widths of the fixed-size header fields. Changing one shifts every field read after
        /// it.
        /// </summary>
        public static readonly Int32  DF_MID_LENGTH4_SIZE = 4;
        public static readonly Int32  DF_MID_FORMAT_SIZE  = 2;
        public static readonly Int32  DF_MID_TRCK_SIZE    = 2;
        public static readonly Int32  DF_MID_TIMEBASE_SIZE= 2;
        /// <summary>
        /// Four-byte tag for a track chunk in a standard file. DF_MLG_TRCK is its counterpart for
        /// the Mlg file type.
        /// </summary>
        public static readonly byte[] DF_MID_TRCK       = { 77, 84, 114, 107 };
        public static readonly byte[] DF_MLG_TRCK       = { 76, 84, 114, 107 };
        /// <summary>
        /// Status byte that opens every meta event. MidMetaData.pack writes it as the first byte of
        /// its output.
        /// </summary>
        public static readonly byte   DF_MID_EVNT_META  = 255;

        /// <summary>
        /// イベントの種類
        /// </summary>
        public enum EnEvntType
        {
            /// <summary>
            /// なし
            /// </summary>
            EnEvntType_None = 0,
            /// <summary>
            /// システムエクスクルーシブ
            /// </summary>
            EnEvntType_Sys,
            /// <summary>
            /// メタ
            /// </summary>
            EnEvntType_Meta,
            /// <summary>
            /// チャネル
            /// </summary>
            EnEvntType_Channel
        }

        /// <summary>
        /// 持続過渡
        /// </summary>
        public enum EnSbType
        {
            /// <summary>
            /// なし
            /// </summary>
            EnSbType_None,
            /// <summary>
            /// 持続
            /// </summary>
            EnSbType_MSB,
            /// <summary>
            /// 過渡
            /// </summary>
            EnSbType_LSB
        }

        /// <summary>
        /// 最大値エリアタイプ
        /// </summary>
        public enum EnMaxType
        {
            /// <summary>
            /// 7Bit
            /// </summary>
            EnMaxType_127,
            /// <summary>
            /// 14Bit
            /// </summary>
            EnMaxType_Pitch

        }


        /// <summary>
        /// チャネルイベント定義種類
        /// </summary>
        public enum EnChType
        {
            /// <summary>
            /// なし
            /// </summary>
            EnChType_None   = 0,
            /// <summary>
            /// ノートオフ
            /// </summary>
            EnChType_NoteOff    = 0x80,
            /// <summary>
            /// ノートオン
            /// </summary>
            EnChType_NoteOn     = 0x90,
            /// <summary>
            /// 和音
            /// </summary>
            EnChType_Poly       = 0xA0,
            /// <summary>
            /// 制御
            /// </summary>
            EnChType_Control    = 0xB0,
            /// <summary>
            /// 変更
            /// </summary>
            EnChType_Change     = 0xC0,
            /// <summary>
            /// 気圧
            /// </summary>
            EnChType_Pressure   = 0xD0,
            /// <summary>
            /// ピッチ
            /// </summary>
            EnChType_Pitch      = 0xE0,
            /// <summary>
            /// ローランド　ノートオン
            /// </summary>
            EnChType_LGNoteOn   = 0xF2
        }

        /// <summary>
        /// コントロールファンクション定義種類
        /// </summary>
        public enum EnContType
        {
            /// <summary>
            /// バンクセレクトM
            /// </summary>
            EnContType_BankM    = 0,
            /// <summary>
            /// モジュレーションM
            /// </summary>
            EnContType_ModM     = 1,
            /// <summary>
            /// 息の強さM
            /// </summary>
            EnContType_BreM     = 2,
            /// <summary>
            /// フットコントローラーM
            /// </summary>
            EnContType_FootM    = 4,
            /// <summary>
            /// ポルタメントタイムM
            /// </summary>
            EnContType_PortM    = 5,
            /// <summary>
            /// データエントリーM
            /// </summary>
            EnContType_DataM    = 6,
            /// <summary>
            /// ヴォリュームM
            /// </summary>
            EnContType_VolM     = 7,
            /// <summary>
            /// バランスM
            /// </summary>
            EnContType_BalaM    = 8,
            /// <summary>
            /// パンM
            /// </summary>
            EnContType_PanM     = 10,
            /// <summary>
            /// エキスプレッションM
            /// </summary>
            EnContType_ExM      = 11,
            /// <summary>
            /// 音色コントローラM
            /// </summary>
            EnContType_Effect1M  = 12,
            /// <summary>
            /// 音色コントローラM
            /// </summary>
            EnContType_Effect2M = 13,
            /// <summary>
            /// 汎用コントローラM
            /// </summary>
            EnContType_Gene1M    = 16,
            /// <summary>
            /// 汎用コントローラM
            /// </summary>
            EnContType_Gene2M    = 17,
            /// <summary>
            /// 汎用コントローラM
            /// </summary>
            EnContType_Gene3M    = 18,
            /// <summary>
            /// 汎用コントローラM
            /// </summary>
            EnContType_Gene4M    = 19,
            /// <summary>
            /// バンクセレクトL
            /// </summary>
            EnContType_BankL    = 32,
            /// <summary>
            /// モジュレーションL
            /// </summary>
            EnContType_ModL     = 33,
            /// <summary>
            /// 息の強さL
            /// </summary>
            EnContType_BreL     = 34,
            /// <summary>
            /// フットコントローラーL
            /// </summary>
            EnContType_FootL    = 36,
            /// <summary>
            /// ポルタメントタイムL
            /// </summary>
            EnContType_PortL    = 37,
            /// <summary>
            /// データエントリーL
            /// </summary>
            EnContType_DataL    = 38,
            /// <summary>
            /// ヴォリュームL
            /// </summary>
            EnContType_VolL     = 39,
            /// <summary>
            /// バランスL
            /// </summary>
            EnContType_BaraL    = 40,
            /// <summary>
            /// パンL
            /// </summary>
            EnContType_PanL     = 42,
            /// <summary>
            /// エキスプレッションL
            /// </summary>
            EnContType_ExL      = 43,
            /// <summary>
            /// 音色コントローラL
            /// </summary>
            EnContType_Effect1L  = 44,
            /// <summary>
            /// 音色コントローラL
            /// </summary>
            EnContType_Effect2L = 45,
            /// <summary>
            /// 汎用コントローラL
            /// </summary>
            EnContType_Gene1L    = 48,
            /// <summary>
            /// 汎用コントローラL
            /// </summary>
            EnContType_Gene2L    = 49,
            /// <summary>
            /// 汎用コントローラL
            /// </summary>
            EnContType_Gene3L    = 50,
            /// <summary>
            /// 汎用コントローラL
            /// </summary>
            EnContType_Gene4L    = 51,
            /// <summary>
            /// ホールド ・オン・オフ
            /// </summary>
            EnContType_Hold     = 64,
            /// <summary>
            /// ポルタメントスイッチ
            /// </summary>
            EnContType_PortS    = 65,
            /// <summary>
            /// ソステヌート・オン・オフ
            /// </summary>
            EnContType_SosT     = 66,
            /// <summary>
            /// ソフトペダル・オン・オフ
            /// </summary>
            EnContType_SoftP    = 67,
            /// <summary>
            /// レガート・オン・オフ
            /// </summary>
            EnContType_Legato   = 68,
            /// <summary>
            /// ホールド2 ・オン・オフ
            /// </summary>
            EnContType_Hold2    = 69,
            /// <summary>
            /// サウンドバリエーション
            /// </summary>
            EnContType_Sound    = 70,
            /// <summary>
            /// 音色
            /// </summary>
            EnContType_Timbre   = 71,
            /// <summary>
            /// リリース
            /// </summary>
            EnContType_Release  = 72,
            /// <summary>
            /// アタック
            /// </summary>
            EnContType_Attack   = 73,
            /// <summary>
            /// ブライトネス
            /// </summary>
            EnContType_Bright   = 74,
            /// <summary>
            /// ディケイ
            /// </summary>
            EnContType_Decay    = 75,
            /// <summary>
            /// ビブラートレート
            /// </summary>
            EnContType_VibRate  = 76,
            /// <summary>
            /// ビブラートデプス
            /// </summary>
            EnContType_VibDepth = 77,
            /// <summary>
            /// ビブラートディレイ
            /// </summary>
            EnContType_VibDelay = 78,
            /// <summary>
            /// 音色コントローラ5
            /// </summary>
            EnContType_Gene5    = 80,
            /// <summary>
            /// 音色コントローラ6
            /// </summary>
            EnContType_Gene6    = 81,
            /// <summary>
            /// 音色コントローラ7
            /// </summary>
            EnContType_Gene7    = 82,
            /// <summary>
            /// 音色コントローラ8
            /// </summary>
            EnContType_Gene8    = 83,
            /// <summary>
            /// ポルタメントコントロール
            /// </summary>
            EnContType_PortC    = 84,
            /// <summary>
            /// 残響
            /// </summary>
            EnContType_Rev      = 91,
            /// <summary>
            /// トレモロエフェクトレベル
            /// </summary>
            EnContType_Tre      = 92,
            /// <summary>
            /// コーラス同レベル
            /// </summary>
            EnContType_Cho      = 93,
            /// <summary>
            /// バリェーションレベル
            /// </summary>
            EnContType_Var      = 94,
            /// <summary>
            /// フェイジング
            /// </summary>
            EnContType_Fei      = 95,
            /// <summary>
            /// インクリメント
            /// </summary>
            EnContType_Inc      = 96,
            /// <summary>
            /// デクリメント
            /// </summary>
            EnContType_Dec      = 97,
            /// <summary>
            /// NRPN・ローコールバンドパラメータL
            /// </summary>
            EnContType_NRPNL    = 98,
            /// <summary>
            /// NRPN・ローコールバンドパラメータM
            /// </summary>
            EnContType_NRPNM    = 99,
            /// <summary>
            /// RPN・ローコールバンドパラメータL
            /// </summary>
            EnContType_RPNL     = 100,
            /// <summary>
            /// RPN・ローコールバンドパラメータM
            /// </summary>
            EnContType_RPNM     = 101,
            /// <summary>
            /// オールノートオフ
            /// </summary>
            EnContType_Off      = 120,
            /// <summary>
            /// リセットオールコントロール
            /// </summary>
            EnContType_Reset    = 121,
            /// <summary>
            /// ローカルコントロール・オン・オフ
            /// </summary>
            EnContType_Local    = 122,
            /// <summary>
            /// オールノートオフ2
            /// </summary>
            EnContType_AllNOff  = 123,
            /// <summary>
            /// オムニモード（略）オフ
            /// </summary>
            EnContType_OmuOff   = 124,
            /// <summary>
            /// オムニモード（略）オン
            /// </summary>
            EnContType_OmuOn    = 125,
            /// <summary>
            /// モノモードオン
            /// </summary>
            EnContType_MonofOn  = 126,
            /// <summary>
            /// ポリモードオン
            /// </summary>
            EnContType_PolyOn   = 127
        }

        /// <summary>
        /// メタイベントタイプ
        /// </summary>
        public enum EnMetaType
        {
            /// <summary>
            /// シーケンス番号
            /// </summary>
            EnMetaType_Seq      = 0x00,
            /// <summary>
            /// テキストイベント
            /// </summary>
            EnMetaType_Text     = 0x01,
            /// <summary>
            /// 著作権表示
            /// </summary>
            EnMetaType_Owner    = 0x02,
            /// <summary>
            /// シーケンス名／トラック名
            /// </summary>
            EnMetaType_Trck     = 0x03,
            /// <summary>
            /// 楽器名
            /// </summary>
            EnMetaType_Inst     = 0x04,
            /// <summary>
            /// 歌詞
            /// </summary>
            EnMetaType_Lyrics   = 0x05,
            /// <summary>
            /// マーカー
            /// </summary>
            EnMetaType_Mark     = 0x06,
            /// <summary>
            /// キューポイント
            /// </summary>
            EnMetaType_Que      = 0x07,
            /// <summary>
            /// プログラム名
            /// </summary>
            EnMetaType_Program  = 0x08,
            /// <summary>
            /// デバイス名
            /// </summary>
            EnMetaType_Device   = 0x09,
            /// <summary>
            /// MIDIチャンネルプリフィックス
            /// </summary>
            EnMetaType_Fix      = 0x20,
            /// <summary>
            /// YMAHA
            /// </summary>
            EnMetaType_Port     = 0x21,
            /// <summary>
            /// エンドオブトラック
            /// </summary>
            EnMetaType_End      = 0x2F,
            /// <summary>
            /// テンポ
            /// </summary>
            EnMetaType_Tempo    = 0x51,
            /// <summary>
            /// SMPTEオフセット
            /// </summary>
            EnMetaType_Offset   = 0x54,
            /// <summary>
            /// 拍子
            /// </summary>
            EnMetaType_Rhythm   = 0x58,
            /// <summary>
            /// 調号
            /// </summary>
            EnMetaType_Arti     = 0x59,
            /// <summary>
            /// メタイベント
            /// </summary>
            EnMetaType_Envt     = 0x7F
        }

        /// <summary>
        /// ファイルタイプ
        /// </summary>
        public enum EnFileType
        {
            /// <summary>
            /// Selects the chunk tags used for a file: standard MIDI or the Mlg variant. It is also
            /// passed to pack and unpack.
            /// </summary>
            EnFileType_Mid,
            EnFileType_Mlg
        }

        /// <summary>
        /// SysEx開始ステータス
        /// </summary>
        public enum EnSysType
        {
            /// <summary>送受信
            /// </summary>
            EnSysType_None = 0,
            /// <summary>送受信
            /// </summary>
            EnSysType_Sys1 = 0xF0,
            /// <summary>送信/無視
            /// </summary>
            EnSysType_Sys2 = 0xF7
        }


        /// <summary>
        /// Channel value that means "no channel". A real channel uses only the low nibble of a
        /// status byte, so it can never reach 127.
        /// </summary>
        public const ushort DF_NONE_CHANNEL_NO             = 127;

        /// <summary>
        /// The undo/progress labels and messages below stay null until setInfomationText runs. Call
        /// it before any UI reads them.
        /// </summary>
        public static string DF_DO_MIDI_EVNT_EDIT;

        public static string DF_DO_MIDI_EVNT_ADD;

        public static string DF_DO_MIDI_EVNT_CUT;

        public static string DF_DO_MIDI_EVNT_DEL;

        public static string DF_DO_MIDI_EVNT_PASTE;

        public static string DF_DO_NOTE_ADD;

        /// <summary>
        /// DF_DO_NOTE_ADD takes a {0} placeholder for string.Format, while DF_DO_NOTE_ADD2 has
        /// none. Keep the placeholder when translating.
        /// </summary>
        public static string DF_DO_NOTE_ADD2;

        public static string DF_DO_NOTE_COPY;

        public static string DF_DO_NOTE_EDIT;

        public static string DF_DO_NOTE_MOVE;

        public static string DF_DO_VELOCITY_MOVE;

        public static string DF_DO_TICK_LINE;

        public static string DF_DO_TICK_MOVE;

        public static string DF_DO_MIDI_EVNT_RECORD;

        public static string DF_DO_EFFECT_EDIT;

        public static string DF_DO_EFFECT_ALL_DEL;

        public static string DF_DO_CHANGE_CHANNEL;

        public static string DF_DO_SET_RHYTHM;

        public static string DF_MSG_BAD_STEP_TIME;

        public static string DF_COMFIRM_RHYTHM_DEL;

        // SMPTEオフセットデータクラス
        public struct StSmpteOffset
        {
            // 時
            public ushort _usHr;
            // 分
            public ushort _usMn;
            // 秒
            public ushort _usSe;
            // フレーム数
            public ushort _usFr;
            // ミリ秒
            public ushort _usFf;
        }

        // 拍子データクラス
        public struct StRhythm
        {
            // 分子
            public ushort _usNumerator;
            // 分母
            public ushort _usDenominator;
            // クロック
            public ushort _usClock;
            // メトロノームごとのスコア数
            public ushort _usScoreCount;
        }

        /// <summary>
        /// Fills every label in one language. Only the exact culture name "en-US" selects English.
        /// Any other value, including null or "en-GB", gives Japanese.
        /// </summary>
        public static void setInfomationText(string sCultureName)
        {
            // This is an ordinal, case-sensitive comparison, so "en-us" falls through to Japanese.
            if (sCultureName == "en-US")
            {
                DF_DO_MIDI_EVNT_EDIT   = "Editing MIDI Data";
                DF_DO_MIDI_EVNT_ADD    = "Inserting MIDI Data";
                DF_DO_MIDI_EVNT_CUT    = "Cutting MIDI data";
                DF_DO_MIDI_EVNT_DEL    = "Deleting MIDI Data";
                DF_DO_MIDI_EVNT_PASTE  = "Pasting MIDI Data";
                DF_DO_NOTE_ADD         = "Inserting Note[{0}]";
                DF_DO_NOTE_ADD2        = "Inserting Note";
                DF_DO_NOTE_COPY        = "Copy of Note";
                DF_DO_NOTE_EDIT        = "Editing Note";
                DF_DO_NOTE_MOVE        = "Moving Note";
                DF_DO_VELOCITY_MOVE    = "Fine-tuning Velocity";
                DF_DO_TICK_LINE        = "Quantize";
                DF_DO_TICK_MOVE        = "Fine-tuning Tick";
                DF_DO_MIDI_EVNT_RECORD = "Recording MIDI data";
                DF_DO_EFFECT_EDIT      = "Drawing Effects";
                DF_DO_EFFECT_ALL_DEL   = "All deleting of effects";
                DF_DO_CHANGE_CHANNEL   = "Changing channel no";
                DF_DO_SET_RHYTHM       = "Setting a beat";
                DF_MSG_BAD_STEP_TIME   = "There is an error in entering StepTime.";
                // Every string set in one branch must also be set in the other. Otherwise a
                // language switch leaves a stale or null label.
                DF_COMFIRM_RHYTHM_DEL  = "Setting this beat will reset all subsequent beats. Are you sure?";
            }
            else
            {
                DF_DO_MIDI_EVNT_EDIT   = "MIDIデータの編集";
                DF_DO_MIDI_EVNT_ADD    = "MIDIデータの挿入";
                DF_DO_MIDI_EVNT_CUT    = "MIDIデータの切り取り";
                DF_DO_MIDI_EVNT_DEL    = "MIDIデータの削除";
                DF_DO_MIDI_EVNT_PASTE  = "MIDIデータの貼り付け";
                DF_DO_NOTE_ADD         = "Note[{0}]の挿入";
                DF_DO_NOTE_ADD2        = "Noteの挿入";
                DF_DO_NOTE_COPY        = "Noteのコピー";
                DF_DO_NOTE_EDIT        = "Noteの編集";
                DF_DO_NOTE_MOVE        = "Noteの移動";
                DF_DO_VELOCITY_MOVE    = "Velocityの微調整";
                DF_DO_TICK_LINE        = "クォンタイズ";
                DF_DO_TICK_MOVE        = "Tickの微調整";
                DF_DO_MIDI_EVNT_RECORD = "MIDIデータの録音";
                DF_DO_EFFECT_EDIT      = "エフェクトの描画";
                DF_DO_EFFECT_ALL_DEL   = "エフェクトの全消去";
                DF_DO_CHANGE_CHANNEL   = "チャネルNoの変更";
                DF_DO_SET_RHYTHM       = "拍子の設定";
                DF_MSG_BAD_STEP_TIME   = "StepTimeの入力に誤りがあります。";
                DF_COMFIRM_RHYTHM_DEL  = "この拍子を設定するとそれ以降の拍子がリセットされます。よろしいですか？";
            }
        }
    }
}
