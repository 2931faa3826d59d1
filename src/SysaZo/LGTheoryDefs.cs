/*
 * Holds the static music-theory tables and enumerations that the rest of the program shares, plus
 * a small set of localized status texts. Chord shapes are stored as semitone offsets from the
 * root. Scales are stored as step sizes that add up to one octave, so a scale's notes are the
 * running totals of its steps. Several enumerations number their members by semitone distance from
 * the root and fill unused values with placeholder members so the numbering stays aligned. The
 * text fields start out null and are filled only when setInfomationText is called with a culture
 * name.
 */
namespace SysaZo
{
    /// <summary>
    /// Everything declared here is static or a nested enum, so the class is never instantiated for
    /// state. The two 8-byte headers differ only in their third and fourth bytes. Every SCALE_TYPE_
    /// step array adds up to NUMBER_12. For example, Ionian 2,2,1,2,2,2,1 from a root of 0 gives
    /// running totals 2,4,5,7,9,11,12, and the last total lands on the octave.
    /// </summary>
    public class LGTheoryDefs
    {
        //=======================================================================
        /// <summary>
        /// ヘッダキーカラー
        /// </summary>
        //=======================================================================
        public static readonly byte[] DF_CHORD_HD = { (byte)'M', (byte)'L', (byte)'C', (byte)'H',
                                                      (byte)'V', (byte)'R', (byte)'0', (byte)'1' };

        /// <summary>
        /// パターンヘッダ
        /// </summary>
        public static readonly byte[] DF_PATTERN_HD = { (byte)'M', (byte)'L', (byte)'P', (byte)'A',
                                                        (byte)'V', (byte)'R', (byte)'0', (byte)'1' };


        //=======================================================================
        /// <summary>
        /// コードタイプパターン
        /// </summary>
        //=======================================================================
        /// <summary>
        /// メジャー
        /// </summary>
        public static readonly int[] CHORD_TYPE_MAJOR = { 0, 4, 7 };
        /// <summary>
        /// メジャーシックス
        /// </summary>
        public static readonly int[] CHORD_TYPE_MAJOR6 = { 0, 4, 7, 9 };
        /// <summary>
        /// マイナー
        /// </summary>
        public static readonly int[] CHORD_TYPE_MINOR = { 0, 3, 7 };
        /// <summary>
        /// マイナーマイナス5th
        /// </summary>
        public static readonly int[] CHORD_TYPE_MINOR_MINUS5 = { 0, 3, 6 };
        /// <summary>
        /// ディミニッシュ
        /// </summary>
        public static readonly int[] CHORD_TYPE_DIM = { 0, 3, 6, 9 };
        /// <summary>
        /// サス4th
        /// </summary>
        public static readonly int[] CHORD_TYPE_SUS4 = { 0, 5, 7 };
        /// <summary>
        /// オーグメント
        /// </summary>
        public static readonly int[] CHORD_TYPE_AUG = { 0, 4, 8 };


        /// <summary>
        /// Members 0 through 6 follow the same order as the CHORD_TYPE_ arrays above, from Major
        /// first to Aug last. Because None is -1 rather than 0, an uninitialized field of this type
        /// has the default value 0 and reads as Major, not None.
        /// </summary>
        public enum EnChordType {
            EnChordType_None = -1,

            EnChordType_Major,
            EnChordType_Major6,
            EnChordType_Minor,
            EnChordType_Minor_Minus5,
            EnChordType_Dim,
            EnChordType_Sus4,
            EnChordType_Aug,
        }


        //=======================================================================
        /// <summary>
        /// スケールタイプパターン
        /// </summary>
        //=======================================================================
        /// <summary>
        /// Ionian（アイオニアン）
        /// </summary>
        public static readonly int[] SCALE_TYPE_IONIAN = { 2, 2, 1, 2, 2, 2, 1 };

        /// <summary>
        /// Dorian（ドリアン）
        /// </summary>
        public static readonly int[] SCALE_TYPE_DORIAN = { 2, 1, 2, 2, 2, 1, 2 };

        /// <summary>
        /// Phrygian（フリジアン）
        /// </summary>
        public static readonly int[] SCALE_TYPE_PHRYGIAN = { 1, 2, 2, 2, 1, 2, 2 };

        /// <summary>
        /// Lydian（リディアン）
        /// </summary>
        public static readonly int[] SCALE_TYPE_LYDIAN = { 2, 2, 2, 1, 2, 2, 1 };

        /// <summary>
        /// MixoLydian（ミクソリディアン）
        /// </summary>
        public static readonly int[] SCALE_TYPE_MIXOLYDIAN = { 2, 2, 1, 2, 2, 1, 2 };

        /// <summary>
        /// Aeolian（イオリアン）
        /// </summary>
        public static readonly int[] SCALE_TYPE_AEOLIAN = { 2, 1, 2, 2, 1, 2, 2 };

        /// <summary>
        /// Locrian（ロクリアン）
        /// </summary>
        public static readonly int[] SCALE_TYPE_LOCRIAN = { 1, 2, 2, 1, 2, 2, 2 };


        //=======================================================================
        /// <summary>
        /// Locrian2(アルタード・スケール）
        /// </summary>
        public static readonly int[] SCALE_TYPE_LOCRIAN2 = { 2, 1, 2, 1, 2, 2, 2 };

        /// <summary>
        /// MixoLydian↓6
        /// </summary>
        public static readonly int[] SCALE_TYPE_MIXOLYDIAN_6MINUS = { 2, 2, 1, 2, 1, 2, 2 };

        /// <summary>
        /// Harmonic Minorの↓5th
        /// </summary>
        public static readonly int[] SCALE_TYPE_HARMO_MINOR_P5BELOW = { 1, 3, 1, 2, 1, 2, 2 };

        /// <summary>
        /// コンビネーションディミ
        /// </summary>
        public static readonly int[] SCALE_TYPE_COMBI_DIMI = { 1, 2, 1, 2, 1, 2, 1, 2 };

        /// <summary>
        /// ハーモニックマイナー
        /// </summary>
        public static readonly int[] SCALE_TYPE_HARMONY_MINOR = { 2, 1, 2, 2, 1, 3, 1 };

        /// <summary>
        /// メロディックマイナー
        /// </summary>
        public static readonly int[] SCALE_TYPE_MELODY_MINOR = { 2, 1, 2, 2, 2, 2, 1 };

        /// <summary>
        /// オルタード・ドミナント
        /// </summary>
        public static readonly int[] SCALE_TYPE_ALTERED_DOMI = { 1, 2, 1, 2, 2, 2, 2 };

        /// <summary>
        /// リディアン・ドミナント
        /// </summary>
        public static readonly int[] SCALE_TYPE_LYDIAN_DOMI = { 2, 2, 2, 1, 2, 1, 2 };

        /// <summary>
        /// スパニッシュ８トーンズ
        /// </summary>
        public static readonly int[] SCALE_TYPE_SPANISH8 = { 1, 2, 1, 1, 2, 1, 2, 2 };

        /// <summary>
        /// ウホールトーンスケール
        /// </summary>
        public static readonly int[] SCALE_TYPE_WHOLETONE = { 2, 2, 2, 2, 2, 2 };

        /// <summary>
        /// ディミニッシュスケール
        /// </summary>
        public static readonly int[] SCALE_TYPE_DIMINISH = { 2, 1, 2, 1, 2, 1, 2, 1 };

        //=======================================================================
        /// <summary>
        /// 回避音(スケールの音程配列の添字: 添字iはi番目の音程を進んだ後の度数)
        /// </summary>
        //=======================================================================
        /// <summary>
        /// 1オクターブの半音数
        /// </summary>
        public const int NUMBER_12 = 12;

        /// <summary>
        /// 短2度(♭9)の回避音(Phrygian, Locrian)
        /// </summary>
        public const int EN_AVOID_CH = 0;

        /// <summary>
        /// 長3度の半音上の4度の回避音(Ionian, Mixo-Lydian 等)
        /// </summary>
        public const int EN_AVOID_CD = 2;

        /// <summary>
        /// 8音スケールの長3度の半音上の4度の回避音(Spanish 8)
        /// </summary>
        public const int EN_AVOID_EF = 3;

        /// <summary>
        /// 5度の上の6度(♭13/13)の回避音(Dorian, Aeolian, Harmonic Minor 等)
        /// </summary>
        public const int EN_AVOID_F = 4;

        //=======================================================================
        /// <summary>
        /// Scale番号区分
        /// </summary>
        //=======================================================================
        public enum EnScaleNumType {
            /// <summary>
            /// Numbered 1 to 7, so the first member stands for the first of seven positions rather
            /// than for zero.
            /// </summary>
            EnScaleNumType_1 = 1,
            EnScaleNumType_2,
            EnScaleNumType_3,
            EnScaleNumType_4,
            EnScaleNumType_5,
            EnScaleNumType_6,
            EnScaleNumType_7,
        }

        /// <summary>
        /// Scaleタイプ
        /// </summary>
        public enum EnScaleType
        {
            /// <summary>
            /// None takes 0, so the default value of this enum is None. The remaining members,
            /// Ionian at 1 through Diminish at 18, follow the declaration order of the SCALE_TYPE_
            /// arrays. Each member's value is therefore one more than its array's zero-based
            /// position in that list.
            /// </summary>
            EnScaleType_None = 0,

            EnScaleType_Ionian,
            EnScaleType_Dorian,
            EnScaleType_Phrygian,
            EnScaleType_Lydian,

            EnScaleType_MixoLydian,
            EnScaleType_Aeolian,
            EnScaleType_Locrian,
            EnScaleType_Locrian2,

            EnScaleType_MixoLydian6Minus,
            EnScaleType_HarmoMinorP5thBelow,
            EnScaleType_CombiDimi,
            EnScaleType_HarmonyMinor,

            EnScaleType_MelodyMinor,
            EnScaleType_AlteredDomi,
            EnScaleType_LydianDomi,
            EnScaleType_Spanish8,

            /// <summary>
            /// The step count varies with the scale. Wholetone has six steps, Diminish, CombiDimi
            /// and Spanish8 have eight, and every other scale has seven.
            /// </summary>
            EnScaleType_Wholetone,
            EnScaleType_Diminish,
        }


        //=======================================================================
        /// <summary>
        /// トーンタイプ区分
        /// </summary>
        //=======================================================================
        public enum EnToneType
        {
            /// <summary>
            /// After None0, each member's value equals its semitone distance above the root: Minor3
            /// is 3, Major3 is 4, Sus4 is 5, Minus5 is 6, 5 is 7, Aug is 8, 6 is 9, Minor7 is 10
            /// and Major7 is 11. None1 and None2 exist only to hold the values 1 and 2 and keep
            /// that alignment. For example, the offsets 0, 3, 7 of CHORD_TYPE_MINOR read as _1,
            /// Minor3 and _5.
            /// </summary>
            EnToneType_None0 = -1,
            EnToneType_1,
            EnToneType_None1,
            EnToneType_None2,

            EnToneType_Minor3,
            EnToneType_Major3,
            EnToneType_Sus4,
            EnToneType_Minus5,

            EnToneType_5,
            EnToneType_Aug,
            EnToneType_6,
            EnToneType_Minor7,

            EnToneType_Major7,
        }

        //=======================================================================
        /// <summary>
        /// 指定エリア区分
        /// </summary>
        //=======================================================================
        public enum EnToneArea
        {
            /// <summary>
            /// The seven members, valued 0 to 6, alternate chord tones and tensions in scale-degree
            /// order: 1, 9th, 3, 11th, 5, 13th, 7. Each value therefore matches the zero-based
            /// index of that degree in a seven-note scale counted from the root.
            /// </summary>
            EnToneArea_None = -1,

            /// <summary>
            /// 1
            /// </summary>
            EnToneArea_1 = 0,

            /// <summary>
            /// 9th
            /// </summary>
            EnToneArea_9th,

            /// <summary>
            /// 3
            /// </summary>
            EnToneArea_3,

            /// <summary>
            /// 11th
            /// </summary>
            EnToneArea_11th,

            /// <summary>
            /// 5
            /// </summary>
            EnToneArea_5,

            /// <summary>
            /// 13th
            /// </summary>
            EnToneArea_13th,

            /// <summary>
            /// 7
            /// </summary>
            EnToneArea_7,
        }

        //=======================================================================
        /// <summary>
        /// テンションタイプ区分
        /// </summary>
        //=======================================================================
        public enum EnTensionType
        {
            /// <summary>
            /// As in EnToneType, each value equals the semitone distance above the root: Minus9 is
            /// 1, 9 is 2, Plus9 is 3, 11 is 5, Plus11 is 6, Minus13 is 8 and 13 is 9. The NoneN
            /// placeholders, whose suffix equals their value, fill 0, 4, 7, 10 and 11. In
            /// EnToneType those same values are the root, major third, fifth and the two sevenths.
            /// </summary>
            EnTensionType_None0 = -1,

            EnTensionType_None1 = 0,

            EnTensionType_Minus9,
            EnTensionType_9,
            EnTensionType_Plus9,

            EnTensionType_None4,

            EnTensionType_11,
            EnTensionType_Plus11,

            EnTensionType_None7,

            EnTensionType_Minus13,
            EnTensionType_13,

            EnTensionType_None10,
            EnTensionType_None11,
        }


        //=======================================================================
        /// <summary>
        /// ツーファイブタイプ区分
        /// </summary>
        //=======================================================================
        public enum EnTwoFiveType
        {
            /// <summary>
            /// None is 0, so the default value of this enum is None.
            /// </summary>
            EnTwoFiveType_None = 0,
            EnTwoFiveType_AllSide,
            EnTwoFiveType_FiveSide,
            EnTwoFiveType_Minor,
        }











        #region 新しい奴
        /// <summary>
        /// These stay null until setInfomationText has run. They are plain static fields, so each
        /// later call overwrites them for every reader in the process.
        /// </summary>
        public static string DF_DO_PATTERN_INSERT;
        public static string DF_DO_CHORD_INSERT;

        /// <summary>
        /// This is a composite format string with a single {0} slot, so it needs exactly one
        /// argument when passed to string.Format.
        /// </summary>
        public static string DF_MSG_CREATE_PATTERN;


        /// <summary>
        /// Picks one of two fixed text sets by culture name and assigns all three fields together,
        /// so after any call they always come from the same language. The fields must not be read
        /// before this has been called at least once.
        /// </summary>
        public static void setInfomationText(string sCultureName) {
            // The string == operator compares ordinally and is case-sensitive, so only the exact
            // text en-US selects English. Values such as en-GB, EN-US, an empty string or null all
            // fall through to the Japanese set.
            if (sCultureName == "en-US") {
                //作業
                LGTheoryDefs.DF_DO_PATTERN_INSERT = "Inserting pattern data";
                LGTheoryDefs.DF_DO_CHORD_INSERT = "Inserting chord data";

                //メッセージ
                LGTheoryDefs.DF_MSG_CREATE_PATTERN = "Pattern data [{0}] has been created.";
            }
            else {
                //作業
                LGTheoryDefs.DF_DO_PATTERN_INSERT = "パターンデータの挿入";
                // This branch matches the English one field for field, so any new text field needs
                // an assignment in both branches, or it would stay null or keep its previous
                // language after a switch.
                LGTheoryDefs.DF_DO_CHORD_INSERT = "コードデータの挿入";

                //メッセージ
                LGTheoryDefs.DF_MSG_CREATE_PATTERN = "パターンデータ「{0}」を作成しました。";
            }
        }
        #endregion

    }
}
