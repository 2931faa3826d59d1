/*
 * Holds one chord as a root kept in 40..51, an optional fractional note kept the same way, a set
 * of note numbers, a chord type, scale choices and a time length, and derives theory views from
 * them. Note edits go through addNote and omitNote, which fold or match notes by octave and reset
 * the three drop flags; setChord and setChordFromScale clear the set and rebuild it from a
 * chord-type offset table or from stacked scale intervals. getToneType and getTensionType turn a
 * note into its semitone distance above the root. getToneArea, the two getNoteFromArea methods,
 * getPermissionTension and getChordMaking build on that distance together with _enChordType. pack
 * and unpack write and read one byte layout, so their offsets must change together.
 */
using MuLogical;
using System.Collections.Generic;

namespace SysaZo
{
    /// <summary>
    /// The note set _oNoteSortSet comes from LGNoteData; every note query and edit below goes
    /// through its add, remove, isContain, at and count calls.
    /// </summary>
    public class LGChordData : LGNoteData
    {
        /// <summary>
        /// The setter folds any value by octaves into 40..51, e.g. 60 becomes 48 and 35 becomes 47;
        /// the distance math in getToneType and the fold bands in addNote assume the root lies in
        /// this band.
        /// </summary>
        public int _iRootNo
        {
            get
            {
                return _iRootNoP;
            }
            set
            {
                _iRootNoP = value;
                while (_iRootNoP < 40)  { _iRootNoP += 12; }
                while (_iRootNoP > 51) { _iRootNoP -= 12; }
            }
        }
        /// <summary>
        /// Starts at the int default 0; the first constructor never assigns the root, so it stays 0
        /// until setChord, setChordFromScale or unpack sets it.
        /// </summary>
        private int _iRootNoP;
        /// <summary>
        /// Not folded; setChordFromScale starts its root walk from this value, and getChordMaking
        /// passes it on to LGChordMaking.
        /// </summary>
        public int _iBaseNo;
        /// <summary>
        /// -1 marks no fractional note and is stored as is; any other value is folded into 40..51
        /// like the root, e.g. 30 becomes 42.
        /// </summary>
        public int _iFractNo {
            get
            {
                return _iFractNoP;
            }
            set
            {
                _iFractNoP = value;
                if (_iFractNoP != -1)
                {
                    while (_iFractNoP < 40) { _iFractNoP += 12; }
                    while (_iFractNoP > 51) { _iFractNoP -= 12; }
                }
            }
        }
        private int _iFractNoP = -1;
        public bool _isMinor = true;
        /// <summary>
        /// setChordFromScale sets this to true; unpack reads any nonzero byte as true.
        /// </summary>
        public bool _isDiaTonic = true;

        /// <summary>
        /// Length in ticks counted against _usTimeBase; adjustTimeBase rescales the two together.
        /// </summary>
        public long _lTimeLength;
        /// <summary>
        /// getTimeLengthFromCombo gives exactly this many ticks for index 5 and four times it for
        /// index 0.
        /// </summary>
        public ushort _usTimeBase;

        public int _iArtiNum;

        /// <summary>
        /// Chooses the offset table in setChord and settles ambiguous distances in getToneArea and
        /// getChordMaking.
        /// </summary>
        public LGTheoryDefs.EnChordType _enChordType = LGTheoryDefs.EnChordType.EnChordType_None;

        /// <summary>
        /// Every addNote and omitNote call resets all three to false; in this class only the copy
        /// constructor and unpack set them from stored values.
        /// </summary>
        public bool _isDrop2;
        public bool _isDrop3;
        public bool _isDrop4;

        /// <summary>
        /// Index into _enScaleTypeList; -1 means none, and getNoteFromAreaInScale needs a valid
        /// index before it is called.
        /// </summary>
        public int _iScaleTypeIndex = -1;
        /// <summary>
        /// Filled here only by the copy constructor and unpack; getNoteFromAreaInScale reads the
        /// entry at _iScaleTypeIndex.
        /// </summary>
        public List<LGTheoryDefs.EnScaleType> _enScaleTypeList = new List<LGTheoryDefs.EnScaleType>();

        /// <summary>
        /// Leaves the note set and scale list empty and the root at its field default.
        /// </summary>
        public LGChordData(int iBaseNo, bool isMinor, int iArtiNum, ushort usTimeBase, long lTimeLength)
        {
            _iFractNo = -1;
            _iBaseNo = iBaseNo;
            _isMinor = isMinor;
            _iArtiNum = iArtiNum;
            _usTimeBase = usTimeBase;
            _lTimeLength = lTimeLength;
        }

        /// <summary>
        /// Copies element by element, so the new object gets its own scale list and note set and
        /// later edits to either object do not show in the other.
        /// </summary>
        public LGChordData(LGChordData oObject)
        {
            _iBaseNo = oObject._iBaseNo;
            // Goes through the setter, but the source root is already in 40..51, so the value is
            // unchanged.
            _iRootNo = oObject._iRootNo;
            _iFractNo = oObject._iFractNo;
            _lTimeLength = oObject._lTimeLength;
            _usTimeBase = oObject._usTimeBase;
            _isMinor = oObject._isMinor;
            _iArtiNum = oObject._iArtiNum;
            _isDiaTonic = oObject._isDiaTonic;
            _enChordType = oObject._enChordType;
            _iScaleTypeIndex = oObject._iScaleTypeIndex;
            _enScaleTypeList.Clear();

            foreach (LGTheoryDefs.EnScaleType enScaleType in oObject._enScaleTypeList)
            {
                _enScaleTypeList.Add(enScaleType);
            }

            // Notes are added straight to the set rather than through addNote, so they are not
            // refolded into 61..72 and the drop flags copied below are not reset by the adds.
            _oNoteSortSet.clear();

            for (int iI = 0; iI < oObject._oNoteSortSet.count(); iI++)
            {
                _oNoteSortSet.add(oObject._oNoteSortSet.at(iI));
            }

            _isDrop2 = oObject._isDrop2;
            _isDrop3 = oObject._isDrop3;
            _isDrop4 = oObject._isDrop4;
        }

        /// <summary>
        /// Rescales the length so it keeps the same share of a beat: 480 ticks at base 480 become
        /// 480*960/480 = 960 ticks at base 960.
        /// </summary>
        public void adjustTimeBase(ushort usNewTimeBase)
        {
            // Equal bases return early, so no rounding happens when nothing changes.
            if (_usTimeBase == usNewTimeBase) { return; }
            // Multiplies before dividing so truncation happens once: 100 ticks moved from base 480
            // to base 100 give 10000/480 = 20; a stored base of 0 makes this division throw.
            _lTimeLength = _lTimeLength * usNewTimeBase / _usTimeBase;
            _usTimeBase = usNewTimeBase;
        }

        /// <summary>
        /// Maps a list index 0..13 to a length in ticks, with usTimeBase ticks for index 5; any
        /// other index returns 0. With usTimeBase 480: index 0 gives 1920, 3 gives 720, 4 gives
        /// 640, 6 gives 360, 9 gives 180, 12 gives 80, 13 gives 60.
        /// </summary>
        public static long getTimeLengthFromCombo(int iSelectIndex, ushort usTimeBase)
        {
            long lTimeLength = 0;
            switch (iSelectIndex)
            {
                case 0: // L1-1; 全
                    lTimeLength = usTimeBase * 4;
                    break;
                case 1: // L1-2; 2分附点
                    lTimeLength = usTimeBase * 3;
                    break;
                case 2: // L1-3; 2分
                    lTimeLength = usTimeBase * 2;
                    break;
                case 3: // L1-4; 4分附点
                    // Computed in double and truncated back, so base 481 gives 721.
                    lTimeLength = (long)(usTimeBase * 1.5);
                    break;
                case 4: // L1-5; 2分3連
                    lTimeLength = usTimeBase * 4 / 3;
                    break;
                case 5: // L1-6; 4分
                    lTimeLength = usTimeBase;
                    break;
                case 6: // L1-7; 8分附点
                    // Divides before multiplying, so a base not divisible by 4 loses ticks: both
                    // 100 and 102 give 75.
                    lTimeLength = usTimeBase / 4 * 3;
                    break;
                case 7: // L1-8; 4分3連
                    lTimeLength = usTimeBase * 2 / 3;
                    break;
                case 8: // L1-9; 8分
                    lTimeLength = usTimeBase / 2;
                    break;
                case 9: // L1-0; 16分遂附点
                    lTimeLength = usTimeBase / 8 * 3;
                    break;
                case 10: // L1-# ; 8分3連
                    lTimeLength = usTimeBase / 3;
                    break;
                case 11: // L1-z; 16分
                    lTimeLength = usTimeBase / 4;
                    break;
                case 12: // L1-x; 16分3連
                    lTimeLength = usTimeBase / 2 / 3;
                    break;
                case 13: // L1-c; 32分
                    lTimeLength = usTimeBase / 8;
                    break;
            }
            return lTimeLength;
        }

        /// <summary>
        /// Reads the layout pack writes: root at 0-3, base 4-7, fractional 8-11, length 12-19, time
        /// base 20-21, minor flag 22, _iArtiNum 23-26, diatonic flag 27, chord type 28, scale index
        /// 29-32, drop flags 33-35, scale count at 36, one byte per scale type from 40, then a note
        /// count at 40+n and four bytes per note from 44+n.
        /// </summary>
        public void unpack(byte[] bBytes)
        {
            byte[] bRootNo = ComUtil.subBytes(bBytes, 0, 4);
            byte[] bBaseNo = ComUtil.subBytes(bBytes, 4, 4);
            byte[] bFractNo = ComUtil.subBytes(bBytes, 8, 4);
            byte[] bTimeLength = ComUtil.subBytes(bBytes, 12, 8);
            byte[] bTimeBase = ComUtil.subBytes(bBytes, 20, 2);
            byte[] bIsMinor = ComUtil.subBytes(bBytes, 22, 1);
            byte[] bArtiNum = ComUtil.subBytes(bBytes, 23, 4);
            byte[] bIsDiaTonic = ComUtil.subBytes(bBytes, 27, 1);
            byte[] bEnChordType = ComUtil.subBytes(bBytes, 28, 1);
            byte[] bScaleIndex = ComUtil.subBytes(bBytes, 29, 4);
            byte[] bIsDrop2 = ComUtil.subBytes(bBytes, 33, 1);
            byte[] bIsDrop3 = ComUtil.subBytes(bBytes, 34, 1);
            byte[] bIsDrop4 = ComUtil.subBytes(bBytes, 35, 1);

            // Root and fractional go through their setters, so stored values outside 40..51 come
            // back folded.
            _iRootNo = ComUtil.int32FromBytes(bRootNo);
            _iBaseNo = ComUtil.int32FromBytes(bBaseNo);
            _iFractNo = ComUtil.int32FromBytes(bFractNo);
            _lTimeLength = ComUtil.longFromBytes(bTimeLength);
            _usTimeBase = ComUtil.ushortFromBytes(bTimeBase);
            // The minor and drop flags are true only for byte value 1, while the diatonic flag is
            // true for any nonzero byte.
            if (bIsMinor[0] == 1) { _isMinor = true; } else { _isMinor = false; }
            _iArtiNum = ComUtil.int32FromBytes(bArtiNum);
            if (bIsDiaTonic[0] == 0) { _isDiaTonic = false; } else { _isDiaTonic = true; }
            _enChordType = (LGTheoryDefs.EnChordType)bEnChordType[0];
            _iScaleTypeIndex = ComUtil.int32FromBytes(bScaleIndex);

            if (bIsDrop2[0] == 1) { _isDrop2 = true; } else { _isDrop2 = false; }
            if (bIsDrop3[0] == 1) { _isDrop3 = true; } else { _isDrop3 = false; }
            if (bIsDrop4[0] == 1) { _isDrop4 = true; } else { _isDrop4 = false; }

            // Scale types and notes are appended; nothing is cleared first, so on an object that
            // already holds entries the decoded ones are added after them.
            int iScaleTypeCount = ComUtil.int32FromBytes(ComUtil.subBytes(bBytes, 36, 4));
            for (int iI = 0; iI < iScaleTypeCount; iI++)
            {
                byte[] bData = ComUtil.subBytes(bBytes, 40 + iI, 1);
                _enScaleTypeList.Add((LGTheoryDefs.EnScaleType)bData[0]);
            }

            // With 2 scale types the note count sits at byte 42 and the first note at byte 46.
            int iBehind = ComUtil.int32FromBytes(ComUtil.subBytes(bBytes, 40 + iScaleTypeCount, 4));

            for (int iI = 0; iI < iBehind; iI++)
            {
                int iNote = ComUtil.int32FromBytes(ComUtil.subBytes(bBytes, 44 + iScaleTypeCount + iI * 4, 4));
                // Added straight to the set instead of through addNote, which would reset the drop
                // flags decoded above and refold the notes.
                _oNoteSortSet.add(iNote);
            }
        }

        /// <summary>
        /// Writes the layout unpack reads; each multi-byte field takes whatever byte order
        /// ComUtil.convertByte makes of BitConverter's output, and the ComUtil readers in unpack
        /// must expect that same order.
        /// </summary>
        public byte[] pack()
        {
            // Sized from the scale count n and note count m: 2 scale types and 3 notes give
            // 45+2+12 = 59 bytes.
            byte[] retBytes = new byte[45 + _enScaleTypeList.Count + _oNoteSortSet.count() * 4];

            byte[] bRootNo = ComUtil.convertByte(System.BitConverter.GetBytes(_iRootNo));
            byte[] bBaseNo = ComUtil.convertByte(System.BitConverter.GetBytes(_iBaseNo));
            byte[] bFractNo = ComUtil.convertByte(System.BitConverter.GetBytes(_iFractNo));
            byte[] bTimeLength = ComUtil.convertByte(System.BitConverter.GetBytes(_lTimeLength));
            byte[] bTimeBase = ComUtil.convertByte(System.BitConverter.GetBytes(_usTimeBase));
            // BitConverter.GetBytes on a bool yields one byte, 1 for true and 0 for false, which
            // fits the one-byte flag slots.
            byte[] bIsMinor = ComUtil.convertByte(System.BitConverter.GetBytes(_isMinor));
            byte[] bArtiNum = ComUtil.convertByte(System.BitConverter.GetBytes(_iArtiNum));
            byte[] bIsDiaTonic = ComUtil.convertByte(System.BitConverter.GetBytes(_isDiaTonic));
            // The chord type is narrowed to one byte, as are the scale types written below.
            byte[] bChordType = new byte[1]; bChordType[0] = (byte)_enChordType;
            byte[] bScaleIndex = ComUtil.convertByte(System.BitConverter.GetBytes(_iScaleTypeIndex));

            byte[] bIsDrop2 = ComUtil.convertByte(System.BitConverter.GetBytes(_isDrop2));
            byte[] bIsDrop3 = ComUtil.convertByte(System.BitConverter.GetBytes(_isDrop3));
            byte[] bIsDrop4 = ComUtil.convertByte(System.BitConverter.GetBytes(_isDrop4));

            bRootNo.CopyTo(retBytes, 0);
            bBaseNo.CopyTo(retBytes, 4);
            bFractNo.CopyTo(retBytes, 8);
            bTimeLength.CopyTo(retBytes, 12);
            bTimeBase.CopyTo(retBytes, 20);
            bIsMinor.CopyTo(retBytes, 22);
            bArtiNum.CopyTo(retBytes, 23);
            bIsDiaTonic.CopyTo(retBytes, 27);
            bChordType.CopyTo(retBytes, 28);
            bScaleIndex.CopyTo(retBytes, 29);
            bIsDrop2.CopyTo(retBytes, 33);
            bIsDrop3.CopyTo(retBytes, 34);
            bIsDrop4.CopyTo(retBytes, 35);

            // The counts go in front of their entries so unpack knows where the scale bytes end
            // and the notes begin.
            ComUtil.convertByte(System.BitConverter.GetBytes(_enScaleTypeList.Count)).CopyTo(retBytes, 36);
            for (int iI = 0; iI < _enScaleTypeList.Count; iI++)
            {
                new byte[] { (byte)_enScaleTypeList[iI] }.CopyTo(retBytes, 40 + iI);
            }

            ComUtil.convertByte(System.BitConverter.GetBytes(_oNoteSortSet.count())).CopyTo(retBytes, 40 + _enScaleTypeList.Count);
            for (int iI = 0; iI < _oNoteSortSet.count(); iI++)
            {
                ComUtil.convertByte(System.BitConverter.GetBytes(_oNoteSortSet.at(iI))).CopyTo(retBytes, 44 + _enScaleTypeList.Count + (iI * 4));
            }

            return retBytes;
        }

        /// <summary>
        /// Replaces the chord: the root is folded into 40..51, the fractional note cleared, and the
        /// notes rebuilt from the given type's offset table through addNote, so each lands in
        /// 61..72. A type with no case here, such as EnChordType_None, leaves the set empty while
        /// _enChordType still records it.
        /// </summary>
        public void setChord(int iRootNo, LGTheoryDefs.EnChordType enChordType)
        {
            _iRootNo = iRootNo;
            _iFractNo = -1;
            _oNoteSortSet.clear();
            _enChordType = enChordType;

            switch (enChordType)
            {
                case LGTheoryDefs.EnChordType.EnChordType_Major:
                    foreach (int iOffset in LGTheoryDefs.CHORD_TYPE_MAJOR)
                    {
                        // Uses the folded _iRootNo, not the argument: a root of 60 is stored as 48
                        // and the notes are built from 48 before addNote folds them.
                        addNote(_iRootNo + iOffset);
                    }
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Major6:
                    foreach (int iOffset in LGTheoryDefs.CHORD_TYPE_MAJOR6)
                    {
                        addNote(_iRootNo + iOffset);
                    }
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Minor:
                    foreach (int iOffset in LGTheoryDefs.CHORD_TYPE_MINOR)
                    {
                        addNote(_iRootNo + iOffset);
                    }
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5:
                    foreach (int iOffset in LGTheoryDefs.CHORD_TYPE_MINOR_MINUS5)
                    {
                        addNote(_iRootNo + iOffset);
                    }
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Dim:
                    foreach (int iOffset in LGTheoryDefs.CHORD_TYPE_DIM)
                    {
                        addNote(_iRootNo + iOffset);
                    }
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Aug:
                    foreach (int iOffset in LGTheoryDefs.CHORD_TYPE_AUG)
                    {
                        addNote(_iRootNo + iOffset);
                    }
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Sus4:
                    foreach (int iOffset in LGTheoryDefs.CHORD_TYPE_SUS4)
                    {
                        addNote(_iRootNo + iOffset);
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a chord on a scale degree: the root walks up from _iBaseNo by the first degree-1
        /// scale steps, then sums of consecutive step pairs from that degree give three stacked
        /// intervals for the third, fifth and optional seventh.
        /// </summary>
        public void setChordFromScale(LGTheoryDefs.EnScaleNumType enScaleNumType, LGTheoryDefs.EnScaleType enScaleType, bool is7)
        {
            _iRootNo = _iBaseNo;
            _iFractNo = -1;
            _oNoteSortSet.clear();
            _enChordType = LGTheoryDefs.EnChordType.EnChordType_None;
            _isDiaTonic = true;

            int[] iScaleArray = null;
            // iScaleArray holds the step sizes between successive scale notes; the loop below
            // reads indices 0..6.
            LGScale.setScaleArray(ref iScaleArray, enScaleType);

            int[] iOffsetArray = new int[3];

            // The enum's integer value is used as a 1-based degree: value 1 leaves the root at
            // _iBaseNo and starts the interval walk at index 0.
            int iEnScaleNumType = (int)enScaleNumType;

            for (int iI = 1; iI < iEnScaleNumType; iI++)
            {
                // Each += passes through the setter, so the root is refolded into 40..51 after
                // every step.
                _iRootNo += iScaleArray[iI - 1];
            }

            int iArea = iEnScaleNumType - 1;

            // Odd iI adds and then moves on, so steps 0-1 fill offset 0, 2-3 offset 1 and 4-5
            // offset 2. With steps {2,2,1,2,2,2,1} and degree 2, the index runs 1..6 and gives
            // offsets 2+1=3, 2+2=4 and 2+1=3, so the notes are root, root+3, root+7 and, with is7,
            // root+10.
            for (int iI = 0, iArea2 = 0; iI < 6; iI++)
            {
                if (((iI + 2) % 2) == 1)
                {
                    iOffsetArray[iArea2++] += iScaleArray[iArea];
                }
                else
                {
                    iOffsetArray[iArea2] += iScaleArray[iArea];
                }
                iArea++;
                // Wraps back to 0 after 6, so a chord on degree 7 reads steps 6, 0, 1, 2, 3, 4.
                if (iArea > 6) { iArea -= 7; }
            }

            // Each note passes through addNote, which folds it into 61..72 and resets the drop
            // flags; _enScaleTypeList and _iScaleTypeIndex are left as they were.
            addNote(_iRootNo);
            addNote(_iRootNo + iOffsetArray[0]);
            addNote(_iRootNo + iOffsetArray[0] + iOffsetArray[1]);
            if (is7) { addNote((ushort)(_iRootNo + iOffsetArray[0] + iOffsetArray[1] + iOffsetArray[2])); }
        }

        /// <summary>
        /// Checks every octave copy of iNote: it steps down by 12 until below 12, then back up
        /// until above 115. For 50 it checks 50, 38, 26, 14, 2 and then 2, 14, ..., 110, 122, so a
        /// stored 62 or 74 counts as a match; a negative input skips the downward scan and is
        /// raised from there.
        /// </summary>
        public bool isContainNote(int iNote)
        {
            while (true)
            {
                if (_oNoteSortSet.isContain(iNote))
                {
                    return true;
                }

                if (iNote < 12)
                {
                    break;
                }
                iNote -= 12;
            }

            while (true)
            {
                if (_oNoteSortSet.isContain(iNote))
                {
                    return true;
                }

                if (iNote > 115)
                {
                    break;
                }
                iNote += 12;
            }

            return false;
        }

        /// <summary>
        /// The enum value is added to the root as a semitone distance; nothing is added when any
        /// octave of the result is already in the chord.
        /// </summary>
        public void addTone(LGTheoryDefs.EnToneType enToneType)
        {
            int iNote = _iRootNo + (int)enToneType;
            if (isContainNote(iNote))
            {
                return;
            }
            addNote(iNote);
        }

        /// <summary>
        /// Same rule as addTone with the tension enum as the distance, so a tension already present
        /// in another octave is not doubled.
        /// </summary>
        public void addTension(LGTheoryDefs.EnTensionType enTensionType)
        {
            int iNote = _iRootNo + (int)enTensionType;

            if (isContainNote(iNote))
            {
                return;
            }
            addNote(iNote);
        }

        /// <summary>
        /// Folds the note into 61..72 before adding, e.g. 48 becomes 72 and 52 becomes 64. Every
        /// call, even one that adds nothing new, resets the drop flags.
        /// </summary>
        public void addNote(int iNote)
        {
            _isDrop2 = false;
            _isDrop3 = false;
            _isDrop4 = false;

            while (iNote < 61)
            {
                iNote += 12;
            }

            while (iNote > 72)
            {
                iNote -= 12;
            }

            _oNoteSortSet.add(iNote);
        }

        /// <summary>
        /// Removes every octave of the root plus the tone's distance.
        /// </summary>
        public void omitTone(LGTheoryDefs.EnToneType enToneType)
        {
            int iNote = _iRootNo + (int)enToneType;
            omitNote(iNote);
        }

        /// <summary>
        /// Removes every octave of the root plus the tension's distance.
        /// </summary>
        public void omitTension(LGTheoryDefs.EnTensionType enTensionType)
        {
            int iNote = _iRootNo + (int)enTensionType;
            omitNote(iNote);
        }

        /// <summary>
        /// Uses the same down-then-up octave scan as isContainNote, removing at each step; the drop
        /// flags are reset even when no note was present.
        /// </summary>
        public void omitNote(int iNote)
        {
            _isDrop2 = false;
            _isDrop3 = false;
            _isDrop4 = false;

            while (true)
            {
                _oNoteSortSet.remove(iNote);

                if (iNote < 12)
                {
                    break;
                }
                iNote -= 12;
            }

            while (true)
            {
                _oNoteSortSet.remove(iNote);

                if (iNote > 115)
                {
                    break;
                }
                iNote += 12;
            }
        }

        /// <summary>
        /// Returns the note's distance above the root reduced to 0..11 and cast to the tone enum.
        /// With root 48, note 74 gives 26 and then 2; note 40 is first raised to 52 and gives 4.
        /// </summary>
        public LGTheoryDefs.EnToneType getToneType(int iNote)
        {
            while (iNote < _iRootNo)
            {
                iNote += 12;
            }

            int iReverseNoteNum = iNote - _iRootNo;

            if (iReverseNoteNum >= 12)
            {
                iReverseNoteNum %= 12;
            }

            return (LGTheoryDefs.EnToneType)iReverseNoteNum;
        }

        /// <summary>
        /// Same distance as getToneType cast to the tension enum, so a note's tone and tension
        /// readings come from one number.
        /// </summary>
        public LGTheoryDefs.EnTensionType getTensionType(int iNote)
        {
            while (iNote < _iRootNo)
            {
                iNote += 12;
            }

            int iReverseNoteNum = iNote - _iRootNo;

            if (iReverseNoteNum >= 12)
            {
                iReverseNoteNum %= 12;
            }

            return (LGTheoryDefs.EnTensionType)iReverseNoteNum;
        }

        /// <summary>
        /// Both readings come from one distance, so the branch order decides which wins: the root
        /// first, then the two ninths, then the remaining tones and tensions in rising order.
        /// Distances that could be a chord tone or a tension are settled by _enChordType: a minor
        /// third is a third only in minor, minor -5 and dim chords and otherwise a ninth; 11 is a
        /// third in sus4, +11 a fifth in minor -5, -13 a fifth in aug, and 13 a seventh in major 6.
        /// </summary>
        public LGTheoryDefs.EnToneArea getToneArea(int iNote)
        {
            LGTheoryDefs.EnToneType enToneType = getToneType(iNote);
            LGTheoryDefs.EnTensionType enTensionType = getTensionType(iNote);

            if (enToneType == LGTheoryDefs.EnToneType.EnToneType_1)
            {
                return LGTheoryDefs.EnToneArea.EnToneArea_1;
            }
            else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_Minus9 || enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_9)
            {
                return LGTheoryDefs.EnToneArea.EnToneArea_9th;
            }
            else if (enToneType == LGTheoryDefs.EnToneType.EnToneType_Minor3)
            {
                if (_enChordType == LGTheoryDefs.EnChordType.EnChordType_Minor || _enChordType == LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5 || _enChordType == LGTheoryDefs.EnChordType.EnChordType_Dim)
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_3;
                }
                else
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_9th;
                }
            }
            else if (enToneType == LGTheoryDefs.EnToneType.EnToneType_Major3)
            {
                return LGTheoryDefs.EnToneArea.EnToneArea_3;
            }
            else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_11)
            {
                if (_enChordType == LGTheoryDefs.EnChordType.EnChordType_Sus4)
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_3;
                }
                else
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_11th;
                }
            }
            else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_Plus11)
            {
                if (_enChordType == LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5)
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_5;
                }
                else
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_11th;
                }
            }
            else if (enToneType == LGTheoryDefs.EnToneType.EnToneType_5)
            {
                return LGTheoryDefs.EnToneArea.EnToneArea_5;
            }
            else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_Minus13)
            {
                if (_enChordType == LGTheoryDefs.EnChordType.EnChordType_Aug)
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_5;
                }
                else
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_13th;
                }
            }
            else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_13)
            {
                if (_enChordType == LGTheoryDefs.EnChordType.EnChordType_Major6)
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_7;
                }
                else
                {
                    return LGTheoryDefs.EnToneArea.EnToneArea_13th;
                }
            }
            else if (enToneType == LGTheoryDefs.EnToneType.EnToneType_Minor7 || enToneType == LGTheoryDefs.EnToneType.EnToneType_Major7)
            {
                return LGTheoryDefs.EnToneArea.EnToneArea_7;
            }

            // Distances matched by no branch above give EnToneArea_None.
            return LGTheoryDefs.EnToneArea.EnToneArea_None;
        }

        /// <summary>
        /// Walks the current scale up from the root and returns the first scale note whose area
        /// matches, as the root's pitch class plus the note's distance, so the result lies in root
        /// pitch class .. root pitch class + 11; -1 when nothing matches or there is no scale
        /// array.
        /// </summary>
        public int getNoteFromAreaInScale(LGTheoryDefs.EnToneArea enToneArea)
        {
            int iNote = _iRootNo;
            int[] iScaleArray = null;
            // Needs _iScaleTypeIndex to point into _enScaleTypeList; the default -1 or an empty
            // list makes this index access throw.
            LGScale.setScaleArray(ref iScaleArray, _enScaleTypeList[_iScaleTypeIndex]);

            if (iScaleArray != null)
            {
                for (int iI = 0; iI < iScaleArray.Length; iI++)
                {
                    // The area is tested before the step is added, so the first note tested is the
                    // root and the note reached after the last step is never tested.
                    if (getToneArea(iNote) == enToneArea)
                    {
                        // Root 50 (pitch class 2) and note 60: 2 + 10 = 12, so the result is 0 +
                        // 12 = 12 rather than 0.
                        if (((_iRootNo % 12) + ((iNote - _iRootNo) % 12)) >= 12)
                        {
                            return (iNote % 12) + 12;
                        }
                        else
                        {
                            return iNote % 12;
                        }
                    }

                    iNote += iScaleArray[iI];
                }
            }
            return -1;
        }

        /// <summary>
        /// Same result rule as getNoteFromAreaInScale but over the chord's own notes in set order;
        /// the first match wins and -1 means none. Notes added by addNote lie in 61..72, above any
        /// root in 40..51, so the distance is positive.
        /// </summary>
        public int getNoteFromAreaInChord(LGTheoryDefs.EnToneArea enToneArea)
        {
            for (int iI = 0; iI < _oNoteSortSet.count(); iI++)
            {
                int iNote = _oNoteSortSet.at(iI);
                if (getToneArea(iNote) == enToneArea)
                {
                    if (((_iRootNo % 12) + ((iNote - _iRootNo) % 12)) >= 12)
                    {
                        return (iNote % 12) + 12;
                    }
                    else
                    {
                        return iNote % 12;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Lists the tensions the given scale offers over this root that the chord's tones allow: 9
        /// and -9 always, +9 and +11 only with a major third, 11 only with a minor third, -13 only
        /// without an augmented fifth and with a minor seventh or a dim chord, 13 only with a minor
        /// seventh; other distances are never listed. A null oChordMaking gives an empty list.
        /// </summary>
        public List<LGTheoryDefs.EnTensionType> getPermissionTension(LGTheoryDefs.EnScaleType enScaleType, LGChordMaking oChordMaking)
        {
            List<LGTheoryDefs.EnTensionType> enTensionTypeList = new List<LGTheoryDefs.EnTensionType>();

            if (oChordMaking == null) { return enTensionTypeList; }

            int[] iScaleArray = null;
            LGScale.setScaleArray(ref iScaleArray, enScaleType);
            int[] iAvoidNoteArray = null;
            LGScale.setAvoidNoteArray(ref iAvoidNoteArray, enScaleType);

            int iNote = _iRootNo;
            if (iScaleArray != null)
            {
                for (int iI = 0; iI < iScaleArray.Length; iI++)
                {
                    // The step is added before testing, so the first note checked is the second
                    // scale note, and each avoid entry is compared with the index of the step just
                    // taken.
                    iNote += iScaleArray[iI];
                    bool isAvoid = false;

                    if (iAvoidNoteArray != null)
                    {
                        foreach (int iAvoidNote in iAvoidNoteArray)
                        {
                            if (iAvoidNote == iI)
                            {
                                isAvoid = true;
                                break;
                            }
                        }
                    }

                    if (!isAvoid)
                    {
                        LGTheoryDefs.EnTensionType enTensionType = getTensionType(iNote);
                        if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_Plus9 || enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_Plus11)
                        {
                            if (oChordMaking._isToneMajor3 == true)
                            {
                                enTensionTypeList.Add(enTensionType);
                            }
                        }
                        else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_11)
                        {
                            if (oChordMaking._isToneMinor3 == true)
                            {
                                enTensionTypeList.Add(enTensionType);
                            }
                        }
                        else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_Minus13)
                        {
                            if (oChordMaking._isToneAug == false)
                            {
                                if (oChordMaking._isToneMinor7 == true || oChordMaking.isDim() == true)
                                {
                                    enTensionTypeList.Add(enTensionType);
                                }
                            }
                        }
                        else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_13)
                        {
                            if (oChordMaking._isToneMinor7 == true)
                            {
                                enTensionTypeList.Add(enTensionType);
                            }
                        }
                        else if (enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_Minus9 || enTensionType == LGTheoryDefs.EnTensionType.EnTensionType_9)
                        {
                            enTensionTypeList.Add(enTensionType);
                        }
                    }
                }
            }
            return enTensionTypeList;
        }

        /// <summary>
        /// Builds an LGChordMaking from the notes, marking a tone flag and, where the distance
        /// names one, a tension flag per note from its distance to the root, then lets _enChordType
        /// override the flags that type fixes. The loop only sets flags to true, so notes with
        /// equal distances change nothing.
        /// </summary>
        public LGChordMaking getChordMaking()
        {
            LGChordMaking oChordMaking = new LGChordMaking(_iBaseNo, _iRootNo, _iFractNo, _iArtiNum, _isMinor);

            for (int iI = 0; iI < _oNoteSortSet.count(); iI++)
            {
                int iNote = _oNoteSortSet.at(iI);
                LGTheoryDefs.EnToneType enToneType = this.getToneType(iNote);
                LGTheoryDefs.EnTensionType enTensionType = this.getTensionType(iNote);

                switch (enToneType)
                {
                    case LGTheoryDefs.EnToneType.EnToneType_1:
                        oChordMaking._isTone1 = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_Minor3:
                        oChordMaking._isToneMinor3 = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_Major3:
                        oChordMaking._isToneMajor3 = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_Sus4:
                        oChordMaking._isToneSus4 = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_Minus5:
                        oChordMaking._isToneMinus5 = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_5:
                        oChordMaking._isTone5 = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_Aug:
                        oChordMaking._isToneAug = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_6:
                        oChordMaking._isTone6 = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_Minor7:
                        oChordMaking._isToneMinor7 = true;
                        break;
                    case LGTheoryDefs.EnToneType.EnToneType_Major7:
                        oChordMaking._isToneMajor7 = true;
                        break;
                }

                switch (enTensionType)
                {
                    case LGTheoryDefs.EnTensionType.EnTensionType_Minus9:
                        oChordMaking._isTensionMinus9 = true;
                        break;
                    case LGTheoryDefs.EnTensionType.EnTensionType_9:
                        oChordMaking._isTension9 = true;
                        break;
                    case LGTheoryDefs.EnTensionType.EnTensionType_Plus9:
                        oChordMaking._isTensionPlus9 = true;
                        break;
                    case LGTheoryDefs.EnTensionType.EnTensionType_11:
                        oChordMaking._isTension11 = true;
                        break;
                    case LGTheoryDefs.EnTensionType.EnTensionType_Plus11:
                        oChordMaking._isTensionPlus11 = true;
                        break;
                    case LGTheoryDefs.EnTensionType.EnTensionType_Minus13:
                        oChordMaking._isTensionMinus13 = true;
                        break;
                    case LGTheoryDefs.EnTensionType.EnTensionType_13:
                        oChordMaking._isTension13 = true;
                        break;
                }
            }

            // Dim and None have no case, so their flags come from the notes alone. Major and
            // Major6 clear 11, the minor types clear +11, sus4 clears 11 and aug clears -13; for
            // sus4 and aug this agrees with getToneArea, which reads 11 and -13 as chord tones of
            // those types.
            switch (_enChordType)
            {
                case LGTheoryDefs.EnChordType.EnChordType_Major:
                    oChordMaking._isToneMinor3 = false;
                    oChordMaking._isToneMajor3 = true;
                    oChordMaking._isToneSus4 = false;
                    oChordMaking._isToneMinus5 = false;
                    oChordMaking._isToneAug = false;
                    oChordMaking._isTension11 = false;
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Major6:
                    oChordMaking._isToneMinor3 = false;
                    oChordMaking._isToneMajor3 = true;
                    oChordMaking._isToneSus4 = false;
                    oChordMaking._isToneMinus5 = false;
                    oChordMaking._isToneAug = false;
                    oChordMaking._isTension11 = false;
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Minor:
                    oChordMaking._isToneMinor3 = true;
                    oChordMaking._isToneMajor3 = false;
                    oChordMaking._isToneSus4 = false;
                    oChordMaking._isToneMinus5 = false;
                    oChordMaking._isToneAug = false;
                    oChordMaking._isTensionPlus11 = false;
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5:
                    oChordMaking._isToneMinor3 = true;
                    oChordMaking._isToneMajor3 = false;
                    oChordMaking._isToneSus4 = false;
                    oChordMaking._isToneMinus5 = true;
                    oChordMaking._isToneAug = false;
                    oChordMaking._isTensionPlus11 = false;
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Sus4:
                    oChordMaking._isToneMinor3 = false;
                    oChordMaking._isToneMajor3 = false;
                    oChordMaking._isToneSus4 = true;
                    oChordMaking._isToneMinus5 = false;
                    oChordMaking._isToneAug = false;
                    oChordMaking._isTension11 = false;
                    break;
                case LGTheoryDefs.EnChordType.EnChordType_Aug:
                    oChordMaking._isToneMinor3 = false;
                    oChordMaking._isToneMajor3 = true;
                    oChordMaking._isToneSus4 = false;
                    oChordMaking._isToneMinus5 = false;
                    oChordMaking._isToneAug = true;
                    oChordMaking._isTensionMinus13 = false;
                    break;
            }

            // Runs after the type overrides so it works on the final flags.
            oChordMaking.setFlgPreparation();

            return oChordMaking;
        }
    }
}
