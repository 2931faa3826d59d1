using MuLogicalMid;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;

namespace MuLogicalWpf
{
    /// <summary>
    /// 変化記号
    /// </summary>
    public enum EnNoteMark
    {
        /// <summary>
        /// The values are single bits, so they can be combined with a bitwise OR.
        /// </summary>
        EnNoteMark_None     = 0x00000000, // 指定無し
        EnNoteMark_Sharp    = 0x00000001, // ＃
        EnNoteMark_Flat     = 0x00000002, // ｂ
        EnNoteMark_Natural  = 0x00000004, // ナチュラル
    };

    /// <summary>
    /// シフト種別
    /// </summary>
    public enum EnShiftType
    {
        /// <summary>
        /// Bit values, like EnNoteMark.
        /// </summary>
        EnShiftType_NoSetting = 0x00000000, // 指定無し
        EnShiftType_Left  = 0x00000001, // 左に指定
        EnShiftType_Right = 0x00000002, // 右に指定
    };

    /// <summary>
    /// 五線表示色定義
    /// </summary>
    public enum EnScoreColorType
    {
        /// <summary>
        /// Plain sequential values, not bit flags.
        /// </summary>
        EnScoreColorType_Normal = 0, // noraml
        EnScoreColorType_Blue   = 1, // blue
        EnScoreColorType_Red    = 2, // red
    };
}
