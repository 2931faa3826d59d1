/*
 * Maps each scale type to a semitone-step array, an avoid-note list, a display name and a
 * bracketed 0/1 string. It also chooses which scale types fit a chord, and plays a scale as a
 * short run of notes. setPermissionScaleTypeList measures how far the root sits above the bass,
 * picks an ordered candidate list from a table keyed by that distance, the _isMinor flag and the
 * chord's tone flags, and stores the list in the shared LGChordData with the first entry selected.
 * setScaleNameToCombo then shows that list in a ComboBox in the same order, so combo item indexes
 * line up with _enScaleTypeList indexes and with _iScaleTypeIndex. The step arrays are consumed
 * two ways: playScale adds each step to a running pitch, and setMagentaScaleStrPart expands each
 * step into zeros and a one. Every member is static and keeps no state of its own; the shared
 * state is the chord object passed in and the ComDatas globals used for playback.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MuLogical;
using MuLogicalMid;
using static MuLogicalMid.MidDefs;
using static SysaZo.LGTheoryDefs;

namespace SysaZo
{
    // スケール機能
    public class LGScale
    {
        // 指定したスケールの譜面数表現を取得
        public static void setScaleArray(
            ref int[] oScaleArray,       // 指定したスケールの譜面数表現
            EnScaleType enScaleType     // 指定したスケールタイプ
            )
        {
            // Each case allocates a fresh array of the table's length and copies it element by
            // element, so a caller may change oScaleArray without touching the shared SCALE_TYPE_*
            // table. An enum value with no case here falls to default and leaves oScaleArray
            // exactly as it was passed in, null included.
            switch ( enScaleType ) {
            // Default does nothing: the ref parameter is not reassigned, so the caller's variable
            // keeps its previous array.
            default :
                break;

            case EnScaleType.EnScaleType_Ionian :           // Ionian Scale
                // The int cast on Length changes nothing; the new array is sized by the table, so
                // tables of different lengths come back at their own length.
                oScaleArray = new int[ (int)( SCALE_TYPE_IONIAN.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_IONIAN.Length; i++ ) {
                    // Entries are interval steps in semitones, not absolute pitches; playScale
                    // adds each one to the previous note, and setMagentaScaleStrPart turns each
                    // into a run of zeros ending in a one.
                    oScaleArray[ i ] = SCALE_TYPE_IONIAN[ i ];
                }
                break;

            case EnScaleType.EnScaleType_Dorian :           // Dorian Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_DORIAN.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_DORIAN.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_DORIAN[ i ];
                }
                break;

            case EnScaleType.EnScaleType_Phrygian :         // Phrygian Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_PHRYGIAN.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_PHRYGIAN.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_PHRYGIAN[ i ];
                }
                break;

            case EnScaleType.EnScaleType_Lydian :           // Lydian Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_LYDIAN.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_LYDIAN.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_LYDIAN[ i ];
                }
                break;

            case EnScaleType.EnScaleType_MixoLydian :       // Mixo-Lydian Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_MIXOLYDIAN.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_MIXOLYDIAN.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_MIXOLYDIAN[ i ];
                }
                break;

            case EnScaleType.EnScaleType_Aeolian :          // Aeolian Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_AEOLIAN.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_AEOLIAN.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_AEOLIAN[ i ];
                }
                break;

            case EnScaleType.EnScaleType_Locrian :          // Locrian Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_LOCRIAN.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_LOCRIAN.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_LOCRIAN[ i ];
                }
                break;

            case EnScaleType.EnScaleType_Locrian2 :         // Locrian ♯2 Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_LOCRIAN2.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_LOCRIAN2.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_LOCRIAN2[ i ];
                }
                break;

            case EnScaleType.EnScaleType_MixoLydian6Minus : // Mixo-Lydian ♭6 Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_MIXOLYDIAN_6MINUS.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_MIXOLYDIAN_6MINUS.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_MIXOLYDIAN_6MINUS[ i ];
                }
                break;

            case EnScaleType.EnScaleType_HarmoMinorP5thBelow : // HarmonicMinor P5th Below
                oScaleArray = new int[ (int)( SCALE_TYPE_HARMO_MINOR_P5BELOW.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_HARMO_MINOR_P5BELOW.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_HARMO_MINOR_P5BELOW[ i ];
                }
                break;

            case EnScaleType.EnScaleType_CombiDimi:         // Combination of Diminished Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_COMBI_DIMI.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_COMBI_DIMI.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_COMBI_DIMI[ i ];
                }
                break;

            case EnScaleType.EnScaleType_HarmonyMinor:      // Harmonic Minor Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_HARMONY_MINOR.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_HARMONY_MINOR.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_HARMONY_MINOR[ i ];
                }
                break;

            case EnScaleType.EnScaleType_MelodyMinor :      // Melodic Minor Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_MELODY_MINOR.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_MELODY_MINOR.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_MELODY_MINOR[ i ];
                }
                break;

            case EnScaleType.EnScaleType_AlteredDomi:       // Altered Dominant Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_ALTERED_DOMI.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_ALTERED_DOMI.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_ALTERED_DOMI[ i ];
                }
                break;

            case EnScaleType.EnScaleType_LydianDomi:        // Lydian Dominant Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_LYDIAN_DOMI.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_LYDIAN_DOMI.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_LYDIAN_DOMI[ i ];
                }
                break;

            // Same copy pattern as every case above; nothing in this method assumes a fixed count
            // of steps per scale.
            case EnScaleType.EnScaleType_Spanish8:          // Spanish 8 notes Scale
                oScaleArray = new int[ (int)( SCALE_TYPE_SPANISH8.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_SPANISH8.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_SPANISH8[ i ];
                }
                break;

            case EnScaleType.EnScaleType_Wholetone:         // Wholetone
                oScaleArray = new int[ (int)( SCALE_TYPE_WHOLETONE.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_WHOLETONE.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_WHOLETONE[ i ];
                }
                break;

            // This is the last case; any type added to the enum later needs its own case here, or
            // it takes the default path and returns nothing new.
            case EnScaleType.EnScaleType_Diminish :         // Diminish
                oScaleArray = new int[ (int)( SCALE_TYPE_DIMINISH.Length ) ];
                for ( int i = 0; i < SCALE_TYPE_DIMINISH.Length; i++ ) {
                    oScaleArray[ i ] = SCALE_TYPE_DIMINISH[ i ];
                }
                break;
            }
        }

        // 指定したスケールの回避音を取得
        public static void setAvoidNoteArray(
            ref int[] oAvoidNoteArray,   // 指定したスケールの回避音
            EnScaleType enScaleType      // 指定したスケールタイプ
            )
        {
            // Only the cases that build an array replace oAvoidNoteArray. The eight cases Lydian,
            // Locrian2, CombiDimi, MelodyMinor, AlteredDomi, LydianDomi, Wholetone and Diminish,
            // plus default, leave the reference as passed, so a caller reusing one variable across
            // calls keeps its earlier contents for those types.
            switch ( enScaleType ) {
            default :
                break;

            case EnScaleType.EnScaleType_Ionian:            // Ionian Scale
                // Each filled case allocates a new array sized to its count and stores EN_AVOID_*
                // constants in it; the values are passed through unchanged, and their meaning lies
                // with their definition.
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_CD;
                break;

            case EnScaleType.EnScaleType_Dorian:            // Dorian Scale
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_F;
                break;

            case EnScaleType.EnScaleType_Phrygian:          // Phrygian Scale
                // Phrygian is the only type with two avoid entries; callers see EN_AVOID_CH at
                // index 0 and EN_AVOID_F at index 1.
                oAvoidNoteArray = new int[ 2 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_CH;
                oAvoidNoteArray[ 1 ]    = EN_AVOID_F;
                break;

            // Empty case: no array is built for Lydian, so the reference stays as the caller gave
            // it.
            case EnScaleType.EnScaleType_Lydian :           // Lydian Scale
                break;

            // Ionian, MixoLydian, MixoLydian6Minus and HarmoMinorP5thBelow all return the same
            // single entry, EN_AVOID_CD.
            case EnScaleType.EnScaleType_MixoLydian:        // Mixo-Lydian Scale
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_CD;
                break;

            // Dorian, Aeolian and HarmonyMinor share EN_AVOID_F as their single entry, the same
            // value Phrygian holds second.
            case EnScaleType.EnScaleType_Aeolian:           // Aeolian Scale
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_F;
                break;

            // Locrian keeps only EN_AVOID_CH, the first of Phrygian's two entries.
            case EnScaleType.EnScaleType_Locrian:           // Locrian Scale
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_CH;
                break;

            // Locrian2 builds nothing, unlike Locrian above.
            case EnScaleType.EnScaleType_Locrian2:          // Locrian ♯2 Scale
                break;

            case EnScaleType.EnScaleType_MixoLydian6Minus:  // Mixo-Lydian ♭6 Scale
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_CD;
                break;

            case EnScaleType.EnScaleType_HarmoMinorP5thBelow: // Harmonic Minor P5th Below
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_CD;
                break;

            // CombiDimi, MelodyMinor, AlteredDomi and LydianDomi below all build nothing and leave
            // the reference as passed.
            case EnScaleType.EnScaleType_CombiDimi:                 // Combination of Diminished Scale
                break;

            case EnScaleType.EnScaleType_HarmonyMinor:              // Harmonic Minor Scale
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_F;
                break;

            case EnScaleType.EnScaleType_MelodyMinor :              // Melodic Minor Scale
                break;

            case EnScaleType.EnScaleType_AlteredDomi:               // Altered Dominant Scale
                break;

            case EnScaleType.EnScaleType_LydianDomi:                // Lydian Dominant Scale
                break;

            // Spanish8 is the only type that uses EN_AVOID_EF.
            case EnScaleType.EnScaleType_Spanish8:                  // Spanish 8 notes Scale
                oAvoidNoteArray = new int[ 1 ];
                oAvoidNoteArray[ 0 ]    = EN_AVOID_EF;
                break;

            // Wholetone and Diminish, like the other empty cases, return without assigning.
            case EnScaleType.EnScaleType_Wholetone:                 // Wholetone
                break;

            case EnScaleType.EnScaleType_Diminish :                 // Diminish
                break;
            }
        }

        // 含まれるスケールタイプとその順番を取得
        public static void setPermissionScaleTypeList(
            LGChordData oChordData,         // コードデータ
            LGChordMaking oChordMaking      // コード構成音
            )
        {
            // ルートがベース以上になるまでオクターブ上げる
            int iDiff = oChordData._iBaseNo;
            // iRootNo is a local copy, so raising it by octaves below never changes
            // oChordData._iRootNo.
            int iRootNo = oChordData._iRootNo;
            // Raises the root by NUMBER_12 until it is at least the bass, so iRootNo - iDiff is
            // never negative and the remainder below falls on a case from 0 to 11. Example: bass 7
            // and root 2 give 14, and 14 - 7 = 7 selects case 7. Root 19 with bass 2 needs no
            // raise, and 17 % 12 = 5. A root more than an octave above the bass is not lowered;
            // the modulo folds it instead.
            while ( iDiff > iRootNo ) {
                iRootNo += (int)( NUMBER_12 );
            }

            //not foundの場合は、後で設定するので、一旦クリア
            oChordData._enScaleTypeList.Clear();
            // The list is cleared and the index reset to -1 before any table runs. Each call
            // therefore rebuilds the result rather than appending to it, and -1 remains only if
            // neither the tables nor the fallback add a candidate.
            oChordData._iScaleTypeIndex = -1;

            // ベースからの差が何度あるか
            if ( true == oChordData._isMinor ) {
                //-----------
                //
                // マイナー
                //
                //-----------
                switch ( ( iRootNo - iDiff ) % NUMBER_12 ) {
                // Because the difference is never negative, every remainder lands on a numbered
                // case. A chord that matches no branch inside its case leaves the list empty for
                // the fallback further down.
                default :
                    break;

                // Interval 0 under _isMinor, the root on the bass. Inside each case the branches
                // are tested top to bottom and only the first match adds. Each branch adds its
                // candidates in order, and index 0 becomes the default selection.
                case 0 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 && 
                         false == oChordMaking._isToneSus4   &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug    &&
                         false == oChordMaking._isToneMinor7 && 
                         false == oChordMaking._isToneMajor7 ) {
                        //-m
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Aeolian );
                        // Plain minor triad: both seventh flags must be false, so m7 and m(M7)
                        // chords skip this branch and are tested next. Aeolian is added first and
                        // becomes the default; HarmonyMinor, MelodyMinor and Dorian follow.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmonyMinor );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MelodyMinor );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Dorian );
                    } else if ( true  == oChordMaking._isToneMinor3 &&
                                false == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //-m7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Aeolian );
                        // A minor third with a minor seventh and no major seventh gets Aeolian,
                        // then Dorian.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Dorian );
                    } else if ( true  == oChordMaking._isToneMinor3 &&
                                false == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                false == oChordMaking._isToneMinor7 &&
                                true  == oChordMaking._isToneMajor7 ) {
                        //-M7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmonyMinor );
                        // A minor third with a major seventh gets HarmonyMinor first, then
                        // MelodyMinor.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MelodyMinor );
                    } else if ( false  == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //-6
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian6Minus );
                        // This branch tests a major third with a minor seventh, the same flags the
                        // dominant-seventh branches test in other cases. It yields six candidates,
                        // with MixoLydian6Minus first and AlteredDomi last.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_CombiDimi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Wholetone );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                    }
                    // A chord with, for example, _isToneSus4 or _isToneAug set matches none of the
                    // four branches and reaches the fallback with an empty list.
                    break;

                // Interval 1. The M test checks that _isToneMinor7 is false but never reads
                // _isToneMajor7, so a major triad and a major-seventh chord both get Lydian alone.
                // A dominant seventh gets LydianDomi alone.
                case 1 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMinor7 ) {
                        //M
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                    }
                    // A minor chord on this interval adds nothing here and is handled by the
                    // fallback.
                    break;

                // Interval 2. The -7(-5) test comes first, and the plain minor test after it
                // requires _isToneMinus5 false, so a half-diminished chord never gets Phrygian.
                // The plain minor test does not read _isToneMinor7, so m and m7 both get Phrygian.
                case 2 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         true  == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         true  == oChordMaking._isToneMinor7 &&
                         false == oChordMaking._isToneMajor7 ) {
                        //-7(-5)
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian );
                    } else if ( true  == oChordMaking._isToneMinor3 &&
                                false == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                false == oChordMaking._isToneMajor7 ) {
                        //-
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Phrygian );
                    } else if ( false  == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        // A dominant seventh on this interval gets three candidates, with
                        // LydianDomi as the default.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        // AlteredDomi comes third, after HarmoMinorP5thBelow.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                    }
                    break;

                // Interval 3. The M test again skips _isToneMajor7, so a triad and an M7 chord
                // both get Ionian, then Lydian.
                case 3 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug && 
                         false == oChordMaking._isToneMinor7 ) {
                        //M
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Ionian );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        // A dominant seventh here gets LydianDomi as the default, then MixoLydian.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                    }
                    break;

                // Interval 4 has only a dominant-seventh branch; every other chord shape falls
                // through to the fallback.
                case 4 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         true  == oChordMaking._isToneMinor7 &&
                         false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                    }
                    break;

                // Interval 5. The minor test skips _isToneMinor7, so m and m7 both get Dorian. A
                // dominant seventh gets LydianDomi, then MixoLydian.
                case 5 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMajor7 ) {
                        //-
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Dorian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                    }
                    break;

                // Interval 6, like interval 4, recognises only the dominant seventh, which gets
                // LydianDomi.
                case 6 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         true  == oChordMaking._isToneMinor7 &&
                         false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                    }
                    break;


                // Interval 7. A dominant seventh gets five candidates, with HarmoMinorP5thBelow
                // first. A minor chord, with or without a minor seventh, gets Phrygian, then
                // Aeolian.
                case 7 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         true  == oChordMaking._isToneMinor7 &&
                         false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        // The order of these adds sets the combo order too: AlteredDomi second,
                        // then MixoLydian6Minus, CombiDimi and MixoLydian last.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian6Minus );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_CombiDimi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                    } else if ( true  == oChordMaking._isToneMinor3 &&
                                false == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                false == oChordMaking._isToneMajor7 ) {
                        //-
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Phrygian );
                        // Aeolian comes second, so Phrygian is the default for minor chords on
                        // this interval.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Aeolian );
                    }
                    break;

                // Interval 8 has the same shape as interval 1: M or M7 gets Lydian, and a dominant
                // seventh gets LydianDomi.
                case 8 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMinor7 ) {
                        //M
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                    }
                    break;

                // Interval 9. The -(-5) test skips _isToneMinor7, so both the m(-5) triad shape
                // and m7(-5) get Locrian, then Locrian2.
                case 9 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         true  == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMajor7 ) {
                        //-(-5)
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian );
                        // Locrian2 is second, so Locrian stays the default selection.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian2 );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        // A dominant seventh on interval 9 gets HarmoMinorP5thBelow, AlteredDomi
                        // and then LydianDomi.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                    }
                    break;

                // Interval 10. This "7" test does not read _isToneMinor7, so a plain major triad
                // matches as well as a dominant seventh, and both get LydianDomi, then MixoLydian.
                case 10 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        // With no other branch in this case, minor chords on interval 10 reach the
                        // fallback.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                    }
                    break;

                // Interval 11 has the same single test as interval 10, with _isToneMinor7 unread,
                // so major triads and dominant sevenths both get LydianDomi, then AlteredDomi.
                case 11 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        // This is the last minor-side case; the major side below repeats the
                        // structure with its own lists.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                    }
                    break;
                }
            } else {
                //-----------
                //
                // メジャー
                //
                //-----------
                switch ( ( iRootNo - iDiff ) % NUMBER_12 ) {
                // When _isMinor is false this table is used instead. The remainder is again 0 to
                // 11, so default is not reached, and a chord no branch matches goes to the
                // fallback.
                default :
                    break;

                // Interval 0 on the major side. M, with _isToneMajor7 unread, gets Ionian as the
                // default, then Lydian. A dominant seventh gets six candidates, with MixoLydian
                // first.
                case 0 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMinor7 ) {
                        //M
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Ionian );
                        // Lydian is second here, the reverse of interval 5 below, where Lydian
                        // leads.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                        // After MixoLydian come LydianDomi, HarmoMinorP5thBelow, Wholetone and
                        // AlteredDomi, with CombiDimi last.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Wholetone );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_CombiDimi );
                    }
                    break;

                // Interval 1 repeats the minor-side rules: M or M7 gets Lydian, and a dominant
                // seventh gets LydianDomi.
                case 1 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true  == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMinor7 ) {
                        //M
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                    }
                    else if ( false == oChordMaking._isToneMinor3 &&
                              true  == oChordMaking._isToneMajor3 &&
                              false == oChordMaking._isToneSus4 &&
                              false == oChordMaking._isToneMinus5 &&
                              false == oChordMaking._isToneAug &&
                              true  == oChordMaking._isToneMinor7 &&
                              false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                    }
                    break;

                // Interval 2. The plain minor test comes first but requires _isToneMinus5 false,
                // so half-diminished chords go on to the second test. The plain minor test skips
                // _isToneMinor7, so m and m7 both get Dorian.
                case 2 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMajor7 ) {
                        //-
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Dorian );
                    } else if ( true  == oChordMaking._isToneMinor3 &&
                                false == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                true  == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //-7(-5)
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian );
                        // The -7(-5) branch adds Locrian as the default, then Locrian2.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian2 );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                        // A dominant seventh gets MixoLydian first, then LydianDomi, Wholetone and
                        // CombiDimi, with AlteredDomi last.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Wholetone );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_CombiDimi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                    }
                    break;

                // Interval 3 recognises only the dominant seventh, which gets LydianDomi.
                case 3 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         true == oChordMaking._isToneMinor7 &&
                         false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                    }
                    break;

                // Interval 4. A minor chord without -5 gets Phrygian, m7(-5) gets Locrian, and a
                // dominant seventh gets two candidates.
                case 4 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMajor7 ) {
                        //-
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Phrygian );
                    } else if ( true  == oChordMaking._isToneMinor3 &&
                                false == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                true  == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //-7(-5)
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        // AlteredDomi is second, so HarmoMinorP5thBelow is the default for a
                        // dominant seventh on interval 4.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                    }
                    break;

                // Interval 5. Here the minor test requires both seventh flags false, so only a
                // plain minor triad gets Dorian and MelodyMinor. An m7 on this interval matches
                // nothing and falls to the fallback.
                case 5 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMinor7 ) {
                        //M
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                        // Ionian comes second, so Lydian is the default for M or M7 on interval 5.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Ionian );
                    } else if ( true  == oChordMaking._isToneMinor3 &&
                                false == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                false == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //-
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Dorian );
                        // MelodyMinor follows Dorian for the plain minor triad.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MelodyMinor );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        // A dominant seventh gets LydianDomi, then MixoLydian, then Wholetone.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Wholetone );
                    }
                    break;

                // Interval 6. m7(-5) gets Locrian and a dominant seventh gets LydianDomi; other
                // shapes go to the fallback.
                case 6 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         true  == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         true  == oChordMaking._isToneMinor7 &&
                         false == oChordMaking._isToneMajor7 ) {
                        //-7(-5)
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 && 
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                    }
                    break;

                // Interval 7 has only a dominant-seventh branch, which yields five candidates with
                // MixoLydian as the default.
                case 7 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         true  == oChordMaking._isToneMinor7 &&
                         false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                        // AlteredDomi is second, then HarmoMinorP5thBelow, CombiDimi and, last,
                        // Wholetone.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_CombiDimi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Wholetone );
                    }
                    break;

                // Interval 8. M or M7 gets Lydian, and a dominant seventh gets LydianDomi, then
                // MixoLydian.
                case 8 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMinor7 ) {
                        //M
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        // MixoLydian is second, so LydianDomi is the default here.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                    }
                    break;

                // Interval 9. The minor test skips _isToneMinor7, so m and m7 both get Aeolian
                // alone. A dominant seventh gets six candidates.
                case 9 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMajor7 ) {
                        //-
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Aeolian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian6Minus );
                        // The six start with MixoLydian6Minus; HarmoMinorP5thBelow comes second.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Wholetone );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_CombiDimi );
                    }
                    break;

                // Interval 10 matches interval 8: M or M7 gets Lydian, and a dominant seventh gets
                // LydianDomi, then MixoLydian.
                case 10 :
                    if ( false == oChordMaking._isToneMinor3 &&
                         true == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         false == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         false == oChordMaking._isToneMinor7 ) {
                        //M
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug &&
                                true == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        // MixoLydian follows LydianDomi as on interval 8.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                    }
                    break;

                // Interval 11. m7(-5) gets Locrian, and a dominant seventh gets four candidates.
                case 11 :
                    if ( true  == oChordMaking._isToneMinor3 &&
                         false == oChordMaking._isToneMajor3 &&
                         false == oChordMaking._isToneSus4 &&
                         true  == oChordMaking._isToneMinus5 &&
                         false == oChordMaking._isToneAug &&
                         true  == oChordMaking._isToneMinor7 &&
                         false == oChordMaking._isToneMajor7 ) {
                        //-7(-5)
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian );
                    } else if ( false == oChordMaking._isToneMinor3 &&
                                true == oChordMaking._isToneMajor3 &&
                                false == oChordMaking._isToneSus4 &&
                                false == oChordMaking._isToneMinus5 &&
                                false == oChordMaking._isToneAug && 
                                true  == oChordMaking._isToneMinor7 &&
                                false == oChordMaking._isToneMajor7 ) {
                        //7
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmoMinorP5thBelow );
                        // The dominant list is HarmoMinorP5thBelow, AlteredDomi, LydianDomi, then
                        // CombiDimi.
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_AlteredDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_LydianDomi );
                        oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_CombiDimi );
                    }
                    break;
                }
            }

            // 定義に含まれない場合
            if ( 0 == oChordData._enScaleTypeList.Count ) {
                // Runs only when no table branch added anything. The tests are tried in this order
                // and only the first true one adds: isDim, then sus4 by tone flag or chord type,
                // -5, aug, minor third with major seventh, minor third, then major third. A chord
                // with none of these, for example one with no third that is not sus4, ends with an
                // empty list.
                if ( true == oChordMaking.isDim() ) {
                    //●Diminishスケールの候補に登録
                    oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Diminish );
                } else if ( true == oChordMaking._isToneSus4 ||
                            oChordData._enChordType == EnChordType.EnChordType_Sus4 ) {
                    // Sus4 is checked before -5 and aug, so a chord flagged as both sus4 and -5
                    // gets MixoLydian.
                    oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_MixoLydian );
                } else if ( true == oChordMaking._isToneMinus5 ||
                            oChordData._enChordType == EnChordType.EnChordType_Minor_Minus5 ) {
                    // Either the tone flag or the EnChordType_Minor_Minus5 chord type is enough to
                    // choose Locrian.
                    oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Locrian );
                } else if ( true == oChordMaking._isToneAug ||
                            oChordData._enChordType == EnChordType.EnChordType_Aug ) {
                    // Aug, by flag or by chord type, gets Wholetone.
                    oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Wholetone );
                } else if ( true == oChordMaking._isToneMinor3 && true  == oChordMaking._isToneMajor7 ) {
                    // The m(M7) test must stay ahead of the bare minor-third test, which would
                    // otherwise claim the same chords for Aeolian.
                    oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_HarmonyMinor );
                } else if ( true == oChordMaking._isToneMinor3 ) {
                    // Any other chord with a minor third gets Aeolian, including the m7 on major
                    // interval 5 that the table left out.
                    oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Aeolian );
                } else if ( true == oChordMaking._isToneMajor3 ) {
                    // A major third left over by the tables gets Lydian as the default, then
                    // Ionian.
                    oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Lydian );
                    oChordData._enScaleTypeList.Add( EnScaleType.EnScaleType_Ionian );
                }
            }

            //●最初に登場するスケールタイプを設定
            if ( 0 < oChordData._enScaleTypeList.Count ) {
                // Selects the first candidate; an empty list keeps the -1 set at the start, which
                // setScaleNameToCombo passes straight to the ComboBox.
                oChordData._iScaleTypeIndex = 0;
            }
        }

        // コンボボックスに、Scale名を設定
        public static void setScaleNameToCombo(
            ComboBox comboBoxScaleType,   // ComboBox comboBoxScaleType
            LGChordData oChordData
            )
        {
            // Deselecting before clearing means any SelectedIndexChanged handler on the ComboBox
            // sees -1 while the old items are still there.
            comboBoxScaleType.SelectedIndex = -1;
            // Clearing the items each time means the combo always mirrors the current list, with
            // no leftovers from the previous chord.
            comboBoxScaleType.Items.Clear();

            // One item is added per list entry, in list order, so item i names _enScaleTypeList[i]
            // and _iScaleTypeIndex can be used directly as an item index. The label strings are
            // fixed English text.
            foreach ( var value in oChordData._enScaleTypeList ) {
                switch ( value ) {
                case EnScaleType.EnScaleType_Ionian:                    //-----Ionian Scale
                    comboBoxScaleType.Items.Add( "Ionian Scale" );
                    break;

                case EnScaleType.EnScaleType_Dorian:                    //-----Dorian Scale
                    comboBoxScaleType.Items.Add( "Dorian Scale" );
                    break;

                case EnScaleType.EnScaleType_Phrygian:                  //-----Phrygian Scale
                    comboBoxScaleType.Items.Add( "Phrygian Scale" );
                    break;
                
                case EnScaleType.EnScaleType_Lydian:                    //-----Lydian Scale
                    comboBoxScaleType.Items.Add( "Lydian Scale" );
                        break;

                case EnScaleType.EnScaleType_MixoLydian:                //-----Mixo-Lydian Scale
                    comboBoxScaleType.Items.Add( "Mixo-Lydian Scale" );
                    break;

                case EnScaleType.EnScaleType_Aeolian:                   //-----Aeolian Scale
                    comboBoxScaleType.Items.Add( "Aeolian Scale" );
                    break;

                case EnScaleType.EnScaleType_Locrian:                   //-----Locrian Scale
                    comboBoxScaleType.Items.Add( "Locrian Scale" );
                    break;

                case EnScaleType.EnScaleType_Locrian2:                  //-----Locrian ♯2 Scale
                    comboBoxScaleType.Items.Add( "Locrian ♯2 Scale" );
                    break;

                case EnScaleType.EnScaleType_MixoLydian6Minus:          //-----Mixo-Lydian ♭6 Scale
                    comboBoxScaleType.Items.Add( "Mixo-Lydian ♭6 Scale" );
                    break;

                case EnScaleType.EnScaleType_HarmoMinorP5thBelow:       //-----Harmonic Minor P5th Below
                    comboBoxScaleType.Items.Add( "Harmonic Minor P5th Below" );
                    break;

                case EnScaleType.EnScaleType_CombiDimi:                 //-----Combination of Diminished Scale
                    comboBoxScaleType.Items.Add( "Combination of Diminished Scale" );
                    break;

                case EnScaleType.EnScaleType_HarmonyMinor:              //-----Harmonic Minor Scale
                    comboBoxScaleType.Items.Add( "Harmonic Minor Scale" );
                    break;

                case EnScaleType.EnScaleType_MelodyMinor:               //-----Melodic Minor Scale
                    comboBoxScaleType.Items.Add( "Melodic Minor Scale" );
                    break;

                case EnScaleType.EnScaleType_AlteredDomi:               //-----Altered Dominant Scale
                    comboBoxScaleType.Items.Add( "Altered Dominant Scale" );
                    break;

                case EnScaleType.EnScaleType_LydianDomi:                //-----Lydian Dominant Scale
                    comboBoxScaleType.Items.Add( "Lydian Dominant Scale" );
                    break;

                case EnScaleType.EnScaleType_Spanish8:                  //-----Spanish 8 notes Scale
                    comboBoxScaleType.Items.Add( "Spanish 8 notes Scale" );
                    break;

                case EnScaleType.EnScaleType_Wholetone:                 //-----Wholetone
                    comboBoxScaleType.Items.Add( "Wholetone" );
                    break;

                case EnScaleType.EnScaleType_Diminish :                 //-----Diminish
                    comboBoxScaleType.Items.Add( "Diminish" );
                    break;
                }
            }

            // Restores the chord's selection. -1 means no selection, which is the result for an
            // empty list. Setting SelectedIndex to a value at or past the item count raises
            // ArgumentOutOfRangeException, so _iScaleTypeIndex must be -1 or below the list's
            // count.
            comboBoxScaleType.SelectedIndex = oChordData._iScaleTypeIndex;
        }

        // スケール音をプレイ
        public static void playScale(
            int iScaleBaseNo,
            int[] oScaleArray
            )
        {
            // Builds a new DawFile holding one run of notes and starts playback on it; nothing is
            // returned to the caller.
            StRhythm rhythmData;
            rhythmData = new StRhythm();
            // The rhythm is set to 4 over 4, with numerator and denominator both 4.
            rhythmData._usDenominator = ((ushort)4);
            rhythmData._usNumerator = ((ushort)4);

            // A fresh file is made on each call, so repeated plays do not add notes to an earlier
            // run.
            DawFile dawFile = ComDatas.setNewDawFile(false, 120u, rhythmData);
            // The track set up here is the one whose events the notes are added to below.
            ComDatas.addMidTrck(dawFile, 0, 100, 0, false, 0, 0);

            // 発音開始時刻
            long lSetTime = ComDatas._oConfManager._oOption._usTimeBase;
            // 発音終了時刻
            long lClearTime = lSetTime + (long)( ComDatas._oConfManager._oOption._usTimeBase );

            // Moves the starting key by whole octaves into the range 58 to 70 while keeping its
            // pitch class. Example: 48 rises to 60, 57 rises to 69, and 75 falls to 63. Starts
            // below 58 end in 58 to 69, and starts above 70 end in 59 to 70.
            int iNextKeyVal = iScaleBaseNo;
            while ( iNextKeyVal < 58 ) {
                //１オクターブ上げる
                iNextKeyVal += (int)( NUMBER_12 );
            }
            // This loop runs only for keys still above 70 after the first loop, which can only be
            // keys that started above 70.
            while ( 70 < iNextKeyVal ) {
                //１オクターブ下げる
                iNextKeyVal -= (int)( NUMBER_12 );
            }

            // The first note is the folded start key itself. It begins one time-base unit in and
            // lasts one unit, at channel 0 with velocity 100.
            MidChannelData noteData = DawTrckData.makeNoteData(
                        dawFile,
                        lSetTime,
                        lClearTime,               // オフ時間を時刻で設定
                        ( 0 ),                    // チャンネル
                        ( (ushort)( iNextKeyVal ) ),
                        100                       // ベロシティ
                        );
            // Notes are appended to _oTrckDataList[1], so the list must hold at least two tracks
            // once addMidTrck has run.
            dawFile._oTrckDataList[ 1 ].addEvntData( noteData, true );

            //-時間更新
            lSetTime = lClearTime;
            // The next note starts exactly where this one ends, so the run plays back to back with
            // no gap or overlap.
            lClearTime = lSetTime + (long)( ComDatas._oConfManager._oOption._usTimeBase );

            // スケール音を順に追加
            for ( int i = 0; i < oScaleArray.Length; ++i ) {
                // 音符の音程
                // C=60
                // 順番：59＝B3→60=C4（実音）→61= C♯→62= D
                iNextKeyVal += oScaleArray[ i ];

                // Steps accumulate: from 60, steps 2, 2 and 1 play 62, 64 and 65 after the opening
                // 60. An array of n steps therefore plays n + 1 notes, and the last note sits
                // above the start by the sum of all the steps.
                noteData = DawTrckData.makeNoteData(
                        dawFile,
                        lSetTime,
                        lClearTime,                       // オフ時間を時刻で設定
                        ( 0 ),                            // チャンネル
                        ( (ushort)( iNextKeyVal ) ),
                        100                               // ベロシティ
                        );
                // Every note goes to the same track, and each is added straight after it is made.
                dawFile._oTrckDataList[ 1 ].addEvntData( noteData, true );

                //-時間更新
                lSetTime = lClearTime;
                // Each note keeps a length of one time-base unit. Once the loop ends, the whole
                // file is handed to the play control manager in one call.
                lClearTime = lSetTime + (long)( ComDatas._oConfManager._oOption._usTimeBase );
            }

            // Play開始
            ComDatas._oPlayControlMgr.start( dawFile, 0, false );
        }






        //----------------------------
        //
        // Magenta用
        //
        //----------------------------

        private static void setMagentaScaleStrPart(
                        ref string sStr,
                        int[] scale
                        )
        {
            // Turns semitone steps into a 0/1 pitch mask. Each step of size n adds n-1 zeros and
            // then a 1, marking the note reached. The last step adds only its zeros, because its
            // 1 would be the octave, which the opening "[2," already stands for. Example: steps
            // 2,2,1 give "[2," then "0,1," "0,1," and finally "[2,0,1,0,1]".
            for ( int i = 0; i < scale.Length - 1; i++ ) {
                // j counts down from the step size to 2, so a step of 1 adds no zeros, a step of 2
                // adds one zero and a step of 3 adds two.
                for ( int j = scale[ i ]; 1 < j; j-- ) {
                    sStr += "0,";
                }
                // The one written after each step's zeros marks the note that step reaches.
                sStr += "1,";
            }
            // Both this index and the loop bound above need at least one element; an empty array
            // makes scale[scale.Length - 1] throw IndexOutOfRangeException.
            for ( int j = scale[ scale.Length - 1 ]; 1 < j; j-- ) {
                sStr += "0,";
            }
            // Removes the trailing comma before closing the bracket. This depends on sStr ending
            // in a comma. With a one-element scale of one semitone nothing is added, and the
            // comma of the "[2," prefix is the one removed.
            sStr = sStr.Substring( 0, sStr.Length - 1 );
            // The closing bracket follows the last digit directly, since the trailing comma was
            // removed just before it.
            sStr = sStr + "]";

        }

        // 指定したスケールのMagenta用文字列表現を取得
        public static string getMagentaScaleStr(
            EnScaleType enScaleType     // 指定したスケールタイプ
            )
        {
            // array
            string strScale = "[2,";

            // Each case passes the same SCALE_TYPE_* table that setScaleArray copies for that
            // type, so the bit string and the played scale come from one source. A type with no
            // case returns the "[2," prefix alone, with no closing bracket.
            switch ( enScaleType ) {
            default :
                break;


            // The helper takes strScale by ref because string concatenation builds new strings;
            // only the ref lets the grown string reach this method.
            case EnScaleType.EnScaleType_Ionian :           // Ionian Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_IONIAN );
                break;

            case EnScaleType.EnScaleType_Dorian :           // Dorian Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_DORIAN );
                break;

            case EnScaleType.EnScaleType_Phrygian :         // Phrygian Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_PHRYGIAN );
                break;

            case EnScaleType.EnScaleType_Lydian :           // Lydian Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_LYDIAN );
                break;

            case EnScaleType.EnScaleType_MixoLydian :       // Mixo-Lydian Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_MIXOLYDIAN );
                break;

            case EnScaleType.EnScaleType_Aeolian :          // Aeolian Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_AEOLIAN );
                break;

            case EnScaleType.EnScaleType_Locrian :          // Locrian Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_LOCRIAN );
                break;

            case EnScaleType.EnScaleType_Locrian2 :         // Locrian ♯2 Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_LOCRIAN2 );
                break;

            case EnScaleType.EnScaleType_MixoLydian6Minus : // Mixo-Lydian ♭6 Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_MIXOLYDIAN_6MINUS );
                break;

            case EnScaleType.EnScaleType_HarmoMinorP5thBelow : // HarmonicMinor P5th Below
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_HARMO_MINOR_P5BELOW );
                break;

            case EnScaleType.EnScaleType_CombiDimi:             // Combination of Diminished Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_COMBI_DIMI );
                break;

            case EnScaleType.EnScaleType_HarmonyMinor:          // Harmonic Minor Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_HARMONY_MINOR );
                break;

            case EnScaleType.EnScaleType_MelodyMinor :          // Melodic Minor Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_MELODY_MINOR );
                break;

            case EnScaleType.EnScaleType_AlteredDomi:           // Altered Dominant Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_ALTERED_DOMI );
                break;

            case EnScaleType.EnScaleType_LydianDomi:            // Lydian Dominant Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_LYDIAN_DOMI );
                break;

            case EnScaleType.EnScaleType_Spanish8:              // Spanish 8 notes Scale
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_SPANISH8 );
                break;

            case EnScaleType.EnScaleType_Wholetone:             // Wholetone
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_WHOLETONE );
                break;

            case EnScaleType.EnScaleType_Diminish :             // Diminish
                setMagentaScaleStrPart( ref strScale, SCALE_TYPE_DIMINISH );
                break;
            }

            // The result has one digit for the opening prefix and then one digit per semitone
            // covered by the steps, less the final octave mark that the prefix already represents.
            return strScale;
        }
    }
}
