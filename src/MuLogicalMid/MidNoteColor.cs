/*
 * Maps General MIDI numbers to display data: a drum note to a treble-staff position and notehead
 * kind, a program number to its instrument name or drum set label, and a program number to and
 * from a category and slot in groups of 8 names. Every member is static and reads only constant
 * tables, so calls share no changing state and need no order. The two position methods undo each
 * other for programs 0 to 127.
 */
using System;
using System.Collections.Generic;

namespace MuLogicalMid
{
    /// <summary>
    /// 音色(General MIDIの楽器名とドラムセット名)
    /// </summary>
    public class MidNoteColor
    {
        /// <summary>
        /// 打楽器の譜面表記区分
        /// </summary>
        public enum EnDrumScoreType
        {
            /// <summary> 通常の打楽器の音符 </summary>
            EnDrumScoreType_Normal = 0,
            /// <summary> ハイハット(×の符頭) </summary>
            EnDrumScoreType_HiHat,
        }

        /// <summary>
        /// 打楽器の譜面設定
        /// </summary>
        public struct StDrumScore
        {
            /// <summary>
            /// Set by getDrumScore from whether the note is in DF_DRUM_HIHAT_NOTE, not from the
            /// position table.
            /// </summary>
            public EnDrumScoreType _enDrumScoreType;
            public ushort _usScoreNote;     //ト音記号の五線で書く位置(音符番号)
        }

        /// <summary> 譜面の位置を決めた打楽器の一番低い音符番号 </summary>
        private const ushort DF_DRUM_SCORE_MIN = 35;

        /// <summary>
        /// General MIDIの打楽器(35～81)を書く位置(ト音記号の音符番号)
        /// バスドラムは下から1番目の間(F4=65)、スネアは3番目の間(C5=72)、タムは下から上へ、
        /// ハイハットは五線の上(G5=79、ペダルは下のD4=62)、シンバルはその上
        /// </summary>
        private static readonly ushort[] DF_DRUM_SCORE_NOTE = {
            65, 65, 72, 72, 72, 72, 67, 79, 69, 62,     // 35 Acoustic Bass Drum ～ 44 Pedal Hi-Hat
            71, 79, 74, 76, 81, 77, 77, 83, 77, 76,     // 45 Low Tom ～ 54 Tambourine
            83, 76, 81, 74, 77, 76, 74, 72, 72, 69,     // 55 Splash ～ 64 Low Conga
            74, 71, 76, 74, 79, 79, 81, 81, 77, 77,     // 65 High Timbale ～ 74 Long Guiro
            76, 76, 74, 72, 72, 81, 81,                 // 75 Claves ～ 81 Open Triangle
        };

        /// <summary> ×の符頭で書く打楽器(ハイハット、シンバル、トライアングル) </summary>
        private static readonly ushort[] DF_DRUM_HIHAT_NOTE = { 42, 44, 46, 49, 51, 52, 55, 57, 59, 80, 81 };

        /// <summary>
        /// 打楽器の音符番号から譜面の位置と符頭を取得(表に無い音は音の高さの位置)
        /// </summary>
        public static StDrumScore getDrumScore(ushort usNote)
        {
            // Start from the note itself, so numbers outside 35 to 81 are drawn at their own
            // pitch.
            StDrumScore stDrumScore;
            stDrumScore._usScoreNote = usNote;
            // The table has 47 entries for notes 35 to 81, and the first test keeps the index from
            // going negative; for example note 38 gives index 3 and position 72.
            if (usNote >= DF_DRUM_SCORE_MIN && usNote - DF_DRUM_SCORE_MIN < DF_DRUM_SCORE_NOTE.Length)
            {
                stDrumScore._usScoreNote = DF_DRUM_SCORE_NOTE[usNote - DF_DRUM_SCORE_MIN];
            }
            // The head kind is chosen separately from the position; for example note 42 gets
            // position 79 and the HiHat kind, and note 30 keeps position 30 with the Normal kind.
            stDrumScore._enDrumScoreType = EnDrumScoreType.EnDrumScoreType_Normal;
            if (Array.IndexOf(DF_DRUM_HIHAT_NOTE, usNote) >= 0)
            {
                stDrumScore._enDrumScoreType = EnDrumScoreType.EnDrumScoreType_HiHat;
            }
            return stDrumScore;
        }

        /// <summary>
        /// 音色(プログラム番号と名前)
        /// </summary>
        public struct StNoteColor
        {
            /// <summary>
            /// Filled by getNoteColorList from the category and slot, so it lies in 0 to 127.
            /// </summary>
            public byte _byProgram;
            public string _sName;
        }

        /// <summary> 1カテゴリの音色数 </summary>
        private const int DF_CATEGORY_SIZE = 8;

        /// <summary>
        /// General MIDIの音色名(プログラム番号順、8音色ずつ16カテゴリ)
        /// </summary>
        private static readonly string[] DF_NOTE_COLOR_NAME = {
            "Acoustic Grand Piano", "Bright Acoustic Piano", "Electric Grand Piano", "Honky-tonk Piano",
            "Electric Piano 1", "Electric Piano 2", "Harpsichord", "Clavi",
            "Celesta", "Glockenspiel", "Music Box", "Vibraphone",
            "Marimba", "Xylophone", "Tubular Bells", "Dulcimer",
            "Drawbar Organ", "Percussive Organ", "Rock Organ", "Church Organ",
            "Reed Organ", "Accordion", "Harmonica", "Tango Accordion",
            "Acoustic Guitar (nylon)", "Acoustic Guitar (steel)", "Electric Guitar (jazz)", "Electric Guitar (clean)",
            "Electric Guitar (muted)", "Overdriven Guitar", "Distortion Guitar", "Guitar harmonics",
            "Acoustic Bass", "Electric Bass (finger)", "Electric Bass (pick)", "Fretless Bass",
            "Slap Bass 1", "Slap Bass 2", "Synth Bass 1", "Synth Bass 2",
            "Violin", "Viola", "Cello", "Contrabass",
            "Tremolo Strings", "Pizzicato Strings", "Orchestral Harp", "Timpani",
            "String Ensemble 1", "String Ensemble 2", "SynthStrings 1", "SynthStrings 2",
            "Choir Aahs", "Voice Oohs", "Synth Voice", "Orchestra Hit",
            "Trumpet", "Trombone", "Tuba", "Muted Trumpet",
            "French Horn", "Brass Section", "SynthBrass 1", "SynthBrass 2",
            "Soprano Sax", "Alto Sax", "Tenor Sax", "Baritone Sax",
            "Oboe", "English Horn", "Bassoon", "Clarinet",
            "Piccolo", "Flute", "Recorder", "Pan Flute",
            "Blown Bottle", "Shakuhachi", "Whistle", "Ocarina",
            "Lead 1 (square)", "Lead 2 (sawtooth)", "Lead 3 (calliope)", "Lead 4 (chiff)",
            "Lead 5 (charang)", "Lead 6 (voice)", "Lead 7 (fifths)", "Lead 8 (bass + lead)",
            "Pad 1 (new age)", "Pad 2 (warm)", "Pad 3 (polysynth)", "Pad 4 (choir)",
            "Pad 5 (bowed)", "Pad 6 (metallic)", "Pad 7 (halo)", "Pad 8 (sweep)",
            "FX 1 (rain)", "FX 2 (soundtrack)", "FX 3 (crystal)", "FX 4 (atmosphere)",
            "FX 5 (brightness)", "FX 6 (goblins)", "FX 7 (echoes)", "FX 8 (sci-fi)",
            "Sitar", "Banjo", "Shamisen", "Koto",
            "Kalimba", "Bag pipe", "Fiddle", "Shanai",
            "Tinkle Bell", "Agogo", "Steel Drums", "Woodblock",
            "Taiko Drum", "Melodic Tom", "Synth Drum", "Reverse Cymbal",
            "Guitar Fret Noise", "Breath Noise", "Seashore", "Bird Tweet",
            "Telephone Ring", "Helicopter", "Applause", "Gunshot",
        };

        /// <summary>
        /// ドラムセット名(プログラム番号、名前)
        /// </summary>
        private static readonly Dictionary<byte, string> DF_DRUM_SET_NAME = new Dictionary<byte, string>() {
            { 0, "Standard" }, { 8, "Room" }, { 16, "Power" }, { 24, "Electronic" }, { 25, "TR-808" },
            { 32, "Jazz" }, { 40, "Brush" }, { 48, "Orchestra" }, { 56, "SFX" }, { 127, "CM-64/32L" },
        };

        /// <summary>
        /// プログラム番号の音色名を取得
        /// </summary>
        public static string getNoteColorStr(byte byProgram)
        {
            // The mask keeps the index within the 128 names; for example 130 & 0x7F is 2, giving
            // "Electric Grand Piano".
            return DF_NOTE_COLOR_NAME[byProgram & 0x7F];
        }

        /// <summary>
        /// プログラム番号のドラムセット名を取得(名前の無い番号は番号を表示)
        /// </summary>
        public static string getDrumSetStr(byte byProgram)
        {
            string sName;
            // The lookup uses the masked number but the text shows the number as passed; for
            // example 25 gives "25 TR-808" and 1 gives "1 ---".
            if (DF_DRUM_SET_NAME.TryGetValue((byte)(byProgram & 0x7F), out sName))
            {
                return string.Format("{0} {1}", byProgram, sName);
            }
            return string.Format("{0} ---", byProgram);
        }

        /// <summary>
        /// カテゴリの音色リストを取得
        /// </summary>
        public static List<StNoteColor> getNoteColorList(int iCategoryIndex)
        {
            List<StNoteColor> oList = new List<StNoteColor>();
            // 128 names / 8 = 16 categories, so 0 to 15 are valid, and any other index returns an
            // empty list.
            if (iCategoryIndex < 0 || iCategoryIndex >= DF_NOTE_COLOR_NAME.Length / DF_CATEGORY_SIZE)
            {
                return oList;
            }
            for (int i = 0; i < DF_CATEGORY_SIZE; i++)
            {
                StNoteColor stNoteColor;
                // For example category 2 yields programs 16 to 23 with their names.
                stNoteColor._byProgram = (byte)(iCategoryIndex * DF_CATEGORY_SIZE + i);
                stNoteColor._sName = DF_NOTE_COLOR_NAME[stNoteColor._byProgram];
                oList.Add(stNoteColor);
            }
            return oList;
        }

        /// <summary>
        /// プログラム番号からカテゴリと位置を取得
        /// </summary>
        public static void getPositionFromNoteColor(ushort usProgramChange, ref int iCategoryIndex, ref int iNoteNameIndex)
        {
            // Bits above 127 are masked off first; for example program 42 gives category 5 and
            // slot 2.
            iCategoryIndex = (usProgramChange & 0x7F) / DF_CATEGORY_SIZE;
            iNoteNameIndex = (usProgramChange & 0x7F) % DF_CATEGORY_SIZE;
        }

        /// <summary>
        /// カテゴリと位置からプログラム番号を取得(未選択(-1)の場合は変更しない)
        /// </summary>
        public static void getNoteColorFromPosition(ref ushort usProgramChange, int iCategoryIndex, int iNoteNameIndex)
        {
            // A combo box with no selection reports -1, and then the caller's program number is
            // kept.
            if (iCategoryIndex < 0 || iNoteNameIndex < 0)
            {
                return;
            }
            // Inverse of getPositionFromNoteColor: category 5 and slot 2 give 5 * 8 + 2 = 42.
            usProgramChange = (ushort)(iCategoryIndex * DF_CATEGORY_SIZE + iNoteNameIndex);
        }
    }
}
