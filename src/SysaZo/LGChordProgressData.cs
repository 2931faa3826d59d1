/*
 * Builds the candidate chords for one key and sorts them into four groups: tonic, dominant,
 * subdominant, and a fourth group whose chords are all marked non-diatonic. makeChordList empties
 * the four public lists and then fills them from a fixed table, choosing the major or minor table
 * by isMinor. Each root in the table is a semitone offset added to iBaseNo. Every entry is a fresh
 * LGChordData built from the same five arguments; setChord gives it a root and chord type, and
 * most entries then get a seventh through addTone. Callers read the lists directly after the call,
 * and a minor key leaves _oSdmChordList empty.
 */
using System.Collections.Generic;
using MuLogicalMid;

namespace SysaZo
{
    public class LGChordProgressData
    {
        /// <summary>
        /// Tonic-group chords: four for a major key, three for a minor key.
        /// </summary>
        public List<LGChordData> _oTonicChordList   = new List<LGChordData>();
        /// <summary>
        /// Dominant-group chords: two for a major key, three for a minor key.
        /// </summary>
        public List<LGChordData> _oDomiChordList    = new List<LGChordData>();
        /// <summary>
        /// Subdominant-group chords: five for a major key, four for a minor key.
        /// </summary>
        public List<LGChordData> _oSdChordList      = new List<LGChordData>();
        /// <summary>
        /// Fourth-group chords, filled only for a major key: six entries, each with _isDiaTonic set
        /// to false. For a minor key this list stays empty.
        /// </summary>
        public List<LGChordData> _oSdmChordList     = new List<LGChordData>();

        /**
         * 各調性、進行グループ毎のコードリスト生成
         */
        public void makeChordList(int iBaseNo, bool isMinor, int iArtiNum, ushort usTimeBase, long lTimeLength)
        {
            // Clearing keeps the same list objects rather than making new ones, so a reference a
            // caller took earlier sees the new key's chords. Without the clears, a second call
            // would append to the old entries.
            _oTonicChordList.Clear();
            _oDomiChordList.Clear();
            _oSdChordList.Clear();
            _oSdmChordList.Clear();

            // This variable is reused for every entry, but each assignment creates a new object,
            // so no two list entries share state.
            LGChordData oChord;

            /***********************************
             * 各種進行グループのコードリスト
             ***********************************/

            /*************
             * メジャー
             *************/
            if (!isMinor)
            {
                /***** トニック *****/
                // I
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Each root is iBaseNo plus an offset, cast to ushort. For iBaseNo 60 this tonic
                // root is 60, and the next entry's root is 69.
                oChord.setChord((ushort)(iBaseNo + 0), LGTheoryDefs.EnChordType.EnChordType_Major);
                _oTonicChordList.Add(oChord);

                // vi
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 9), LGTheoryDefs.EnChordType.EnChordType_Minor);
                // Minor triad on base+9 with a minor seventh added; for iBaseNo 60 the root is 69.
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                _oTonicChordList.Add(oChord);

                // iii
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 4), LGTheoryDefs.EnChordType.EnChordType_Minor);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                _oTonicChordList.Add(oChord);

                // iii-5
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Root at base+6 with a minus-fifth minor triad and a minor seventh. It is the
                // only tonic entry flagged non-diatonic; the other three keep whatever value the
                // constructor set.
                oChord.setChord((ushort)(iBaseNo + 6), LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oTonicChordList.Add(oChord);

                /***** ドミナント *****/
                // V
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 7), LGTheoryDefs.EnChordType.EnChordType_Major);
                // Major triad on base+7 with a minor seventh; for iBaseNo 60 the root is 67.
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                _oDomiChordList.Add(oChord);

                // VII-7
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Root one semitone above the base (61 for iBaseNo 60), a major triad with a minor
                // seventh, flagged non-diatonic.
                oChord.setChord((ushort)(iBaseNo + 1), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oDomiChordList.Add(oChord);

                /***** SD *****/
                // IV
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // This entry and the base+5 entry two below share a root and a major triad. They
                // differ only by the added minor seventh and the non-diatonic flag on the later
                // one.
                oChord.setChord((ushort)(iBaseNo + 5), LGTheoryDefs.EnChordType.EnChordType_Major);
                _oSdChordList.Add(oChord);

                // ii
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 2), LGTheoryDefs.EnChordType.EnChordType_Minor);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                _oSdChordList.Add(oChord);

                // IV-7
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 5), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oSdChordList.Add(oChord);

                // V-7
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Root at base+11 (71 for iBaseNo 60), major with a minor seventh.
                oChord.setChord((ushort)(iBaseNo + 11), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oSdChordList.Add(oChord);

                // ii-5
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 6), LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oSdChordList.Add(oChord);

                /***** SD Modulation *****/
                // IV
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Same root as the subdominant base+5 entries, but a minor triad with no added
                // tone.
                oChord.setChord((ushort)(iBaseNo + 5), LGTheoryDefs.EnChordType.EnChordType_Minor);
                oChord._isDiaTonic = false;
                _oSdmChordList.Add(oChord);

                // ii-5
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 2), LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oSdmChordList.Add(oChord);

                // VII-7
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Root at base+10 (70 for iBaseNo 60), major with a minor seventh.
                oChord.setChord((ushort)(iBaseNo + 10), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oSdmChordList.Add(oChord);

                // ■V
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Base+8 major appears twice in this group, here with a minor seventh and again
                // two entries later with a major seventh. Both are offered as separate entries.
                oChord.setChord((ushort)(iBaseNo + 8), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oSdmChordList.Add(oChord);

                // V
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Same root as the non-diatonic dominant entry at base+1, but with a major seventh
                // instead of a minor seventh.
                oChord.setChord((ushort)(iBaseNo + 1), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                oChord._isDiaTonic = false;
                _oSdmChordList.Add(oChord);

                // ■V
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 8), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                oChord._isDiaTonic = false;
                _oSdmChordList.Add(oChord);
            }

            /**************
             * マイナー
             **************/
            else
            {
                /***** トニック *****/
                // i
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Minor table: a plain minor triad on the base with no added tone. No tonic entry
                // in this branch is flagged non-diatonic.
                oChord.setChord((ushort)(iBaseNo + 0), LGTheoryDefs.EnChordType.EnChordType_Minor);
                _oTonicChordList.Add(oChord);

                // III
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 3), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                _oTonicChordList.Add(oChord);

                // VI
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Base+8 major with a major seventh is built here for the tonic list and again
                // below for the subdominant list, as two separate objects.
                oChord.setChord((ushort)(iBaseNo + 8), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                _oTonicChordList.Add(oChord);

                /***** ドミナント *****/
                // V
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 7), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                _oDomiChordList.Add(oChord);

                // VII
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Root at base+10 (67 for iBaseNo 57), major with a minor seventh.
                oChord.setChord((ushort)(iBaseNo + 10), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                _oDomiChordList.Add(oChord);

                // ■V
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // The only dominant entry in the minor table flagged non-diatonic: root at base+1,
                // major with a minor seventh.
                oChord.setChord((ushort)(iBaseNo + 1), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                oChord._isDiaTonic = false;
                _oDomiChordList.Add(oChord);

                /***** SD *****/
                // IV
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 5), LGTheoryDefs.EnChordType.EnChordType_Minor);
                _oSdChordList.Add(oChord);

                // ii-5
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Minus-fifth minor on base+2 with a minor seventh. Here it keeps the
                // constructor's _isDiaTonic value, while in the major table the same shape goes to
                // the fourth group flagged non-diatonic.
                oChord.setChord((ushort)(iBaseNo + 2), LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                _oSdChordList.Add(oChord);

                // VI
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                oChord.setChord((ushort)(iBaseNo + 8), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                _oSdChordList.Add(oChord);

                // ■V
                oChord = new LGChordData(iBaseNo, isMinor, iArtiNum, usTimeBase, lTimeLength);
                // Same root as the non-diatonic dominant above, but with a major seventh. Nothing
                // is added to _oSdmChordList in the minor branch.
                oChord.setChord((ushort)(iBaseNo + 1), LGTheoryDefs.EnChordType.EnChordType_Major);
                oChord.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                oChord._isDiaTonic = false;
                _oSdChordList.Add(oChord);
            }
        }
    }
}
