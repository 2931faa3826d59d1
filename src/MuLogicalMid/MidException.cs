/*
 * Exception for MIDI file and device errors, with a set of static, localized message strings. An
 * instance carries the stream position where the problem was found and the icon to use when the
 * message is shown in a WinForms message box. setInfomationText must run before the strings are
 * read, because they stay null until then. It chooses English only for the exact culture name
 * "en-US" and Japanese for any other value, including null.
 */
using System;

using System.Windows.Forms;

/// <summary>
/// Midlib
/// </summary>
namespace MuLogicalMid
{
    /// <summary>
    /// MIDI例外クラス
    /// </summary>
    public class MidException : Exception
    {
        /// <summary>
        /// Messages for malformed files, filled only by setInfomationText. Each numbered entry
        /// names one kind of format error, from short or mistyped header and track chunks to bad
        /// delta times, malformed SysEx, meta or channel events, unpaired NoteOn/NoteOff data and a
        /// file with no tracks.
        /// </summary>
        public static string DF_EXMSG_BADMIDIFILE_1;

        public static string DF_EXMSG_BADMIDIFILE_2;

        public static string DF_EXMSG_BADMIDIFILE_3;

        public static string DF_EXMSG_BADMIDIFILE_4;

        public static string DF_EXMSG_BADMIDIFILE_5;

        public static string DF_EXMSG_BADMIDIFILE_6;

        public static string DF_EXMSG_BADMIDIFILE_7;

        public static string DF_EXMSG_BADMIDIFILE_8;

        public static string DF_EXMSG_BADMIDIFILE_9;

        public static string DF_EXMSG_BADMIDIFILE_10;

        public static string DF_EXMSG_BADMIDIFILE_11;

        public static string DF_EXMSG_BADMIDIFILE_12;

        /// <summary>
        /// Device and editing notices, set by setInfomationText in the same way as the file-format
        /// messages above.
        /// </summary>
        public static string DF_ERR_NOT_OPEN_IN_DEVICE;

        public static string DF_ERR_NOT_OPEN_OUT_DEVICE;

        public static string DF_INFO_CANNAT_EDIT_RHYTHM;

        public static string DF_INFO_NO_SUPPORTED;

        // アドレスイデックス
        public Int64    _lSeek;
        /// <summary>
        /// The constructor always overwrites this initializer with its argument, so the Exclamation
        /// default only matters if another path builds the object.
        /// </summary>
        public MessageBoxIcon _enMessageBoxIcon = MessageBoxIcon.Exclamation;

        #region コンストラクタ
        /// <summary>
        /// The message goes to the Exception base, so Message returns it unchanged, while lSeek and
        /// the icon stay on the instance for whoever catches it.
        /// </summary>
        public MidException(string sMsg, Int64 lSeek, MessageBoxIcon enMessageBoxIcon) : base(sMsg)
        {
            _lSeek = lSeek;
            _enMessageBoxIcon = enMessageBoxIcon;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "en-us" or "en-GB" get the Japanese
        /// texts. Each call overwrites all sixteen fields, so it can be called again when the
        /// culture changes.
        /// </summary>
        public static void setInfomationText(string sCultureName)
        {
            if (sCultureName == "en-US")
            {
                DF_EXMSG_BADMIDIFILE_1   = "MIDI file formatting error.\nHeader chunk length is insufficient.";

                DF_EXMSG_BADMIDIFILE_2   = "MIDI file formatting error.\nInvalid header chunk type.";

                DF_EXMSG_BADMIDIFILE_3   = "MIDI file formatting error.\nThe length of the track chunk is insufficient.";

                DF_EXMSG_BADMIDIFILE_4   = "MIDI file formatting error.\nIt is a track chunk type irregularity.";

                DF_EXMSG_BADMIDIFILE_5   = "MIDI file formatting error.\nTrack chunk length incorrect.";

                DF_EXMSG_BADMIDIFILE_6   = "MIDI file formatting error.\nThe delta time setting value is incorrect.";

                DF_EXMSG_BADMIDIFILE_7   = "MIDI file formatting error.\nSysEx event formatting error.";

                DF_EXMSG_BADMIDIFILE_8   = "MIDI file formatting error.\nMeta event formatting error.";

                DF_EXMSG_BADMIDIFILE_9   = "MIDI file formatting error.\nChannel event formatting error.";

                DF_EXMSG_BADMIDIFILE_10  = "MIDI file formatting error.\nThere is no paired NoteOn data.";

                DF_EXMSG_BADMIDIFILE_11  = "MIDI file formatting error.\nThere is no paired NoteOff data.";

                DF_EXMSG_BADMIDIFILE_12  = "MIDI file formatting error.\nNo track data.";

                DF_ERR_NOT_OPEN_IN_DEVICE    = "I cannot open the MIDI-IN device.";

                DF_ERR_NOT_OPEN_OUT_DEVICE   = "I cannot open the MIDI-OUT device.";

                DF_INFO_CANNAT_EDIT_RHYTHM   = "You cannot edit the beat. Please delete and recreate it.";

                DF_INFO_NO_SUPPORTED = "Editing of this event is currently unsupported.";
            }
            else
            {
                DF_EXMSG_BADMIDIFILE_1   = "MIDIファイルのフォーマットエラーです。\nヘッダチャンクのレングスが足りません。";

                DF_EXMSG_BADMIDIFILE_2   = "MIDIファイルのフォーマットエラーです。\nヘッダチャンクタイプの不正です。";

                DF_EXMSG_BADMIDIFILE_3   = "MIDIファイルのフォーマットエラーです。\nトラックチャンクのレングスが足りません。";

                DF_EXMSG_BADMIDIFILE_4   = "MIDIファイルのフォーマットエラーです。\nトラックチャンクタイプの不正です。";

                DF_EXMSG_BADMIDIFILE_5   = "MIDIファイルのフォーマットエラーです。\nトラックチャンクのレングス不正です。";

                DF_EXMSG_BADMIDIFILE_6   = "MIDIファイルのフォーマットエラーです。\nデルタタイムの設定値が不正です。";

                DF_EXMSG_BADMIDIFILE_7   = "MIDIファイルのフォーマットエラーです。\nSysExイベントのフォーマットエラーです。";

                DF_EXMSG_BADMIDIFILE_8   = "MIDIファイルのフォーマットエラーです。\nメタイベントのフォーマットエラーです。";

                DF_EXMSG_BADMIDIFILE_9   = "MIDIファイルのフォーマットエラーです。\nチャネルイベントのフォーマットエラーです。";

                DF_EXMSG_BADMIDIFILE_10  = "MIDIファイルのフォーマットエラーです。\n対になるNoteOnデータがありません。";

                DF_EXMSG_BADMIDIFILE_11  = "MIDIファイルのフォーマットエラーです。\n対になるNoteOffデータがありません。";

                DF_EXMSG_BADMIDIFILE_12  = "MIDIファイルのフォーマットエラーです。\nトラックデータがありません。";

                DF_ERR_NOT_OPEN_IN_DEVICE    = "MIDI-INデバイスが開けません。";

                DF_ERR_NOT_OPEN_OUT_DEVICE   = "MIDI-OUTデバイスが開けません。";

                DF_INFO_CANNAT_EDIT_RHYTHM   = "拍子の編集はできません。一旦削除して作り直してください。";

                DF_INFO_NO_SUPPORTED = "このイベントの編集は、現在サポート対象外です。";
            }
        }
        #endregion
    }
}
