/*
 * Draws a small score on canvasScore: an upper staff with the _oScoreTo image and arti marks, and
 * then, depending on _enDrawType, either a chord (upper voicing plus a lower staff holding the
 * root or fraction note), a scale run with tone labels, or a plain stack of notes. paint clears
 * the canvas and rebuilds everything from the shared fields _oChordData, _oScaleArray,
 * _oAvoidNoteArray, _oNoteSortSet and _oMidArtiData. It runs on load, on resize and after each
 * context-menu action. In chord mode the menu moves the lowest or highest note by an octave or
 * sets drop flags on _oChordData, then repaints. setDrawType and setScaleType should be called
 * before painting; sizes are computed once, on load.
 */
using MuLogical;
using MuLogicalMid;
using SysaZo;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MuLogicalWpf
{
    public partial class DFLogiScoreControl : MuLogicalScoreUserControl
    {
        /// <summary>
        /// Selects which branch of paint draws notes; with EnDrawType_None only the staff, the
        /// _oScoreTo image and any arti marks are drawn.
        /// </summary>
        private DFLogiScoreControl.EnDrawType _enDrawType;

        /// <summary>
        /// Rebuilt from _oChordData on every paint when chord data exists; its _sArtiNum sets the
        /// note x offset and drives the accidental choices in getNoteMark.
        /// </summary>
        public MidMetaData _oMidArtiData;
        public LGChordData _oChordData;
        public LGChordMaking _oChordMaking;
        /// <summary>
        /// Read only in the EnDrawType_Note branch, which draws these notes as one stack.
        /// </summary>
        public LGNoteSortSet _oNoteSortSet;
        private LGTheoryDefs.EnScaleType _enScaleType;
        /// <summary>
        /// Step intervals in semitones, added one after another to the base note; filled by
        /// LGScale.setScaleArray. When non-null, addScoreChord also colors chord notes by scale
        /// membership.
        /// </summary>
        public int[] _oScaleArray;
        /// <summary>
        /// Holds step indexes into _oScaleArray: the note reached after step i is an avoid note
        /// when i is listed here.
        /// </summary>
        public int[] _oAvoidNoteArray;
        /// <summary>
        /// Arti notes of the upper staff, refilled by paint and read by getNoteMark; it is only
        /// refilled when _oMidArtiData is set.
        /// </summary>
        private List<ushort> _usArtiNoteList = new List<ushort>();
        /// <summary>
        /// Scale base note number; only its value mod 12 matters for coloring, and paint folds it
        /// into 58..70 for drawing.
        /// </summary>
        public int _iScaleBaseNo = 60;

        /// <summary>
        /// Created by makeMenuItem; setEnableMenuItem dereferences all five, so they must exist
        /// before paint runs in chord mode.
        /// </summary>
        private MenuItem _oUpRevolveMenuItem;
        private MenuItem _oDownRevolveMenuItem;
        private MenuItem _oDrop2MenuItem;
        private MenuItem _oDrop3MenuItem;
        private MenuItem _oDrop24MenuItem;

        /// <summary>
        /// Chooses what paint draws below the staff: nothing, a chord, a scale or a plain set of
        /// notes.
        /// </summary>
        public enum EnDrawType
        {
            EnDrawType_None,
            EnDrawType_Chord,
            EnDrawType_Scale,
            EnDrawType_Note
        }

        /// <summary>
        /// Sizes are unscaled defaults; setSizeSet later multiplies them by _iRate percent.
        /// </summary>
        public DFLogiScoreControl()
        {
            _dDefaultKeyHeight = 12.0;
            _dDefaultTopHeaderHeight = 15.0;
            _dDefaultTimeBaseWidth = 96.0;
            _dDefaultKeyMiddleHeight = 40.0;
            _dDefaultTimeHeaderWidth = 54.0;

            this.InitializeComponent();
        }

        /// <summary>
        /// Returns 0 for every X; this score places all notes at a single time position.
        /// </summary>
        protected override long getTimeFromXPosition(double X)
        {
            long lTime = 0;

            return lTime;
        }

        /// <summary>
        /// Ignores lTime and returns the left edge where notes start, past the _oScoreTo image and
        /// the arti marks. At rate 100 (_dTimeHeaderWidth 54, _dArtiWidth 9) and _sArtiNum = -3
        /// this gives 81 + (3 + 2) * 9 = 126.
        /// </summary>
        protected override double getXPositionFromTime(long lTime)
        {
            double dLeft;

            dLeft = _dTimeHeaderWidth * 1.5;

            if (_oMidArtiData != null)
            {
                dLeft = dLeft + (Math.Abs(_oMidArtiData._sArtiNum) + 2) * _dArtiWidth;
            }

            return dLeft;
        }

        /// <summary>
        /// Chord mode builds a fresh context menu on each call; any other mode removes the menu
        /// from the canvas.
        /// </summary>
        public void setDrawType(DFLogiScoreControl.EnDrawType enDrawType)
        {
            _enDrawType = enDrawType;

            if (_enDrawType == EnDrawType.EnDrawType_Chord)
            {
                makeMenuItem();
            }
            else
            {
                canvasScore.ContextMenu = null;
            }
        }

        /// <summary>
        /// Syncs menu state with _oChordData; in chord mode paint calls this first, so _oChordData
        /// must be non-null there. It treats at(0) as the lowest note and at(count - 1) as the
        /// highest.
        /// </summary>
        private void setEnableMenuItem()
        {
            _oDrop2MenuItem.IsEnabled = true;
            _oDrop3MenuItem.IsEnabled = true;
            _oDrop24MenuItem.IsEnabled = true;
            // Each drop needs enough notes to exist: Drop2 needs 2, Drop3 needs 3 and Drop2,4
            // needs 4.
            if (_oChordData._oNoteSortSet.count() < 4)
            {
                _oDrop24MenuItem.IsEnabled = false;
            }
            if (_oChordData._oNoteSortSet.count() < 3)
            {
                _oDrop3MenuItem.IsEnabled = false;
            }
            if (_oChordData._oNoteSortSet.count() < 2)
            {
                _oDrop2MenuItem.IsEnabled = false;
            }

            _oDrop2MenuItem.IsChecked = false;
            _oDrop3MenuItem.IsChecked = false;
            _oDrop24MenuItem.IsChecked = false;
            // An item is checked only for its exact flag combination; any other mix of flags
            // leaves all three unchecked.
            if (_oChordData._isDrop2 && !_oChordData._isDrop3 && !_oChordData._isDrop4)
            {
                _oDrop2MenuItem.IsChecked = true;
            }
            else if (!_oChordData._isDrop2 && _oChordData._isDrop3 && !_oChordData._isDrop4)
            {
                _oDrop3MenuItem.IsChecked = true;
            }
            else if (_oChordData._isDrop2 && !_oChordData._isDrop3 && _oChordData._isDrop4)
            {
                _oDrop24MenuItem.IsChecked = true;
            }

            _oUpRevolveMenuItem.IsEnabled = true;
            _oDownRevolveMenuItem.IsEnabled = true;
            // Moving notes by an octave is blocked while any drop is active or when there is at
            // most one note.
            if (_oChordData._isDrop2 || _oChordData._isDrop3 || _oChordData._isDrop4)
            {
                _oUpRevolveMenuItem.IsEnabled = false;
                _oDownRevolveMenuItem.IsEnabled = false;
            }
            else if (_oChordData._oNoteSortSet.count() <= 1)
            {
                _oUpRevolveMenuItem.IsEnabled = false;
                _oDownRevolveMenuItem.IsEnabled = false;
            }
            else
            {
                // Up is blocked once the lowest note is above 84 and down once the highest is
                // below 67, which keeps the voicing near the staff.
                if (_oChordData._oNoteSortSet.at(0) > 84)
                {
                    _oUpRevolveMenuItem.IsEnabled = false;
                }
                if (_oChordData._oNoteSortSet.at(_oChordData._oNoteSortSet.count() - 1) < 67)
                {
                    _oDownRevolveMenuItem.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Builds the chord context menu and attaches it to canvasScore. Both octave items start
        /// disabled, and setEnableMenuItem sets their real state on the next paint.
        /// </summary>
        private void makeMenuItem()
        {
            ContextMenu oContextMenu = new ContextMenu();

            _oUpRevolveMenuItem = new MenuItem();
            // Any culture other than "en-US" gets the Japanese headers; the Drop headers are the
            // same in every culture.
            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
            {
                _oUpRevolveMenuItem.Header = "Turning Up";
            }
            else
            {
                _oUpRevolveMenuItem.Header = "上へ転回";
            }
            _oUpRevolveMenuItem.Name = "UpRevolve";
            _oUpRevolveMenuItem.IsEnabled = false;
            _oUpRevolveMenuItem.Click += (object s, RoutedEventArgs e) =>
            {
                upRevolve();
            };
            oContextMenu.Items.Add(_oUpRevolveMenuItem);

            _oDownRevolveMenuItem = new MenuItem();
            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
            {
                _oDownRevolveMenuItem.Header = "Turning Down";
            }
            else
            {
                _oDownRevolveMenuItem.Header = "下へ転回";
            }
            _oDownRevolveMenuItem.Name = "DownRevolve";
            _oDownRevolveMenuItem.IsEnabled = false;
            _oDownRevolveMenuItem.Click += (object s, RoutedEventArgs e) =>
            {
                downRevolve();
            };
            oContextMenu.Items.Add(_oDownRevolveMenuItem);

            oContextMenu.Items.Add(new Separator());

            _oDrop2MenuItem = new MenuItem();
            _oDrop2MenuItem.Header = "Drop2";
            _oDrop2MenuItem.Name = "Drop2";
            _oDrop2MenuItem.IsEnabled = true;
            _oDrop2MenuItem.Click += (object s, RoutedEventArgs e) =>
            {
                drop2();
            };
            oContextMenu.Items.Add(_oDrop2MenuItem);

            _oDrop3MenuItem = new MenuItem();
            _oDrop3MenuItem.Header = "Drop3";
            _oDrop3MenuItem.Name = "Drop3";
            _oDrop3MenuItem.IsEnabled = true;
            _oDrop3MenuItem.Click += (object s, RoutedEventArgs e) =>
            {
                drop3();
            };
            oContextMenu.Items.Add(_oDrop3MenuItem);

            _oDrop24MenuItem = new MenuItem();
            _oDrop24MenuItem.Header = "Drop2,4";
            _oDrop24MenuItem.Name = "Drop24";
            _oDrop24MenuItem.IsEnabled = true;
            _oDrop24MenuItem.Click += (object s, RoutedEventArgs e) =>
            {
                drop24();
            };
            oContextMenu.Items.Add(_oDrop24MenuItem);

            canvasScore.ContextMenu = oContextMenu;
        }

        /// <summary>
        /// Stores the scale and refills both arrays, but does not repaint; call paint afterwards.
        /// </summary>
        public void setScaleType(LGTheoryDefs.EnScaleType enScaleType, int iScaleBaseNo)
        {
            _enScaleType = enScaleType;
            _iScaleBaseNo = iScaleBaseNo;
            _oScaleArray = null;
            _oAvoidNoteArray = null;
            LGScale.setScaleArray(ref _oScaleArray, enScaleType);
            LGScale.setAvoidNoteArray(ref _oAvoidNoteArray, enScaleType);
        }

        /// <summary>
        /// Scales the drawing sizes by _iRate percent. At 100 the middle height is 40, the line gap
        /// 12, the header width 54 and the arti width 9; at 150 these become 60, 18, 81 and 13.5.
        /// </summary>
        private void setSizeSet()
        {
            _dKeyMiddleHeight = _dDefaultKeyMiddleHeight * _iRate / 100.0;
            _dKeyHeight = _dDefaultKeyHeight * _iRate / 100.0;
            _dTimeHeaderWidth = _dDefaultTimeHeaderWidth * _iRate / 100.0;
            _dArtiWidth = _dTimeHeaderWidth / 6;
        }

        /// <summary>
        /// Redraws the whole score from scratch: menu state, arti data, the upper staff, the lower
        /// staff in chord mode, then the notes for the current draw type.
        /// </summary>
        public override void paint()
        {
            canvasScore.Children.Clear();

            if (_enDrawType == EnDrawType.EnDrawType_Chord)
            {
                setEnableMenuItem();
            }

            // Arti data follows the chord on each paint, so key changes in _oChordData appear
            // without another setter.
            if (_oChordData != null)
            {
                _oChordMaking = _oChordData.getChordMaking();
                _oMidArtiData = new MidMetaData(null);
                _oMidArtiData._enMetaType = MidDefs.EnMetaType.EnMetaType_Arti;
                _oMidArtiData._isMinor = _oChordData._isMinor;
                _oMidArtiData._sArtiNum = (short)_oChordData._iArtiNum;
            }

            // Five upper-staff lines spaced _dKeyHeight apart from _dKeyMiddleHeight down; at rate
            // 100 they lie at y = 40, 52, 64, 76 and 88.
            for (int iNo = 0; iNo < 5; iNo++)
            {
                Rectangle oRectangle = new Rectangle();
                oRectangle.Fill = Brushes.Black;
                oRectangle.Height = 1;
                oRectangle.Width = canvasScore.ActualWidth;
                oRectangle.Margin = new Thickness(0, _dKeyMiddleHeight + _dKeyHeight * iNo, 0, 0);
                canvasScore.Children.Add(oRectangle);
            }

            Image oImageTo = new Image();
            oImageTo.Source = _oScoreTo;
            setChildElement(oImageTo, _dKeyHeight * 7.3, _dKeyHeight * 7.3,
                _dTimeHeaderWidth / 5, _dKeyMiddleHeight - _dKeyHeight * 1.55, _dKeyMiddleHeight);

            // The sign of _sArtiNum picks sharps or flats; the list built here is kept in a field
            // so getNoteMark can compare notes against it.
            if (_oMidArtiData != null)
            {
                double dLeft = _dTimeHeaderWidth;
                _usArtiNoteList = new List<ushort>();
                EnNoteMark enArtiNoteMarkk = EnNoteMark.EnNoteMark_Sharp;
                if (_oMidArtiData._sArtiNum < 0)
                {
                    enArtiNoteMarkk = EnNoteMark.EnNoteMark_Flat;
                }
                ComUtil.getArtiMark(_oMidArtiData._sArtiNum, true, _usArtiNoteList);
                paintArti(enArtiNoteMarkk, _usArtiNoteList, true, dLeft + _dArtiWidth, _dKeyMiddleHeight);
            }

            // The lower staff starts at 2 * _dKeyMiddleHeight + 4 * _dKeyHeight, which at rate 100
            // is 128, leaving a 40 gap below the upper staff's last line at 88.
            if (_enDrawType == EnDrawType.EnDrawType_Chord && _oChordData != null)
            {
                for (int iNo = 0; iNo < 5; iNo++)
                {
                    Rectangle oRectangle = new Rectangle();
                    oRectangle.Fill = Brushes.Black;
                    oRectangle.Height = 1;
                    oRectangle.Width = canvasScore.ActualWidth;
                    oRectangle.Margin = new Thickness(0, _dKeyMiddleHeight * 2 + (_dKeyHeight * 4) + (_dKeyHeight * iNo), 0, 0);
                    canvasScore.Children.Add(oRectangle);
                }

                Image oImageHe = new Image();
                oImageHe.Source = _oScoreHe;
                setChildElement(oImageHe, _dKeyHeight * 3.2, _dKeyHeight * 3.2,
                    _dTimeHeaderWidth / 5, _dKeyMiddleHeight * 2 + (_dKeyHeight * 4), _dKeyMiddleHeight * 2 + (_dKeyHeight * 4));

                if (_oMidArtiData != null)
                {
                    double dLeft = _dTimeHeaderWidth;
                    // This lower-staff list is local, so getNoteMark keeps comparing against the
                    // upper-staff list.
                    List<ushort> usArtiNodeList = new List<ushort>();
                    EnNoteMark enArtiNoteMarkk = EnNoteMark.EnNoteMark_Sharp;
                    if (_oMidArtiData._sArtiNum < 0)
                    {
                        enArtiNoteMarkk = EnNoteMark.EnNoteMark_Flat;
                    }
                    ComUtil.getArtiMark(_oMidArtiData._sArtiNum, false, usArtiNodeList);
                    paintArti(enArtiNoteMarkk, usArtiNodeList, false, dLeft + _dArtiWidth, _dKeyMiddleHeight * 2 + (_dKeyHeight * 4));
                }
            }

            if (_enDrawType == EnDrawType.EnDrawType_Chord && _oChordData != null)
            {
                DFScoreNoteChord oScoreNoteChordTo = new DFScoreNoteChord();
                // Walks from the highest note down, with iLoop = 1 for the highest. Notes 2nd, 3rd
                // or 4th from the top drop 12 when their flag is set: for 60, 64, 67, 71 with
                // drop2, 67 is drawn as 55; with drop2,4, 67 becomes 55 and 60 becomes 48. Only
                // the drawing changes; _oNoteSortSet keeps its notes.
                for (int iNo = _oChordData._oNoteSortSet.count() - 1, iLoop = 1; iNo >= 0; iNo--, iLoop++)
                {
                    ushort usDropNo = 0;
                    if ((iLoop == 2 && _oChordData._isDrop2) || (iLoop == 3 && _oChordData._isDrop3)
                        || (iLoop == 4 && _oChordData._isDrop4))
                    {
                        usDropNo = 12;
                    }
                    addScoreChord((ushort)(_oChordData._oNoteSortSet.at(iNo) - usDropNo),
                        true, oScoreNoteChordTo, _dKeyMiddleHeight);
                }
                oScoreNoteChordTo._lStartTime = 0;
                oScoreNoteChordTo._lNoteTime = _oChordData._lTimeLength;
                paintNoPipeNoteChord(oScoreNoteChordTo, _dKeyMiddleHeight);

                DFScoreNoteChord oScoreNoteChordHe = new DFScoreNoteChord();
                // The lower staff holds a single note, _iFractNo when it is not -1 and _iRootNo
                // otherwise.
                if (_oChordData._iFractNo != -1)
                {
                    //分数の場合
                    addScoreChord((ushort)_oChordData._iFractNo, false, oScoreNoteChordHe,
                        _dKeyMiddleHeight * 2 + (_dKeyHeight * 4));
                }
                else
                {
                    addScoreChord((ushort)_oChordData._iRootNo, false, oScoreNoteChordHe,
                        _dKeyMiddleHeight * 2 + (_dKeyHeight * 4));
                }
                oScoreNoteChordHe._lStartTime = 0;
                oScoreNoteChordHe._lNoteTime = _oChordData._lTimeLength;
                paintNoPipeNoteChord(oScoreNoteChordHe, _dKeyMiddleHeight * 2 + (_dKeyHeight * 4));
            }
            else if (_enDrawType == EnDrawType.EnDrawType_Scale && _oScaleArray != null)
            {
                // Folds the base note by octaves into 58..70: 48 becomes 60, 84 becomes 60 and 57
                // becomes 69.
                int iNoteNo = _iScaleBaseNo;
                for (; iNoteNo < 58; iNoteNo += 12) ;
                for (; iNoteNo > 70; iNoteNo -= 12) ;

                // Notes start at the left edge after the arti marks and advance 4 * _dKeyHeight
                // per step, which is 48 at rate 100.
                double dLeft = getXPositionFromTime(0);
                int iLastNotePosition = 0;
                EnNoteMark enLastNoteMark = EnNoteMark.EnNoteMark_None;
                int iNotePosition = 0;
                EnNoteMark enNoteMark = EnNoteMark.EnNoteMark_None;

                // The previous note's staff position and mark are carried into each paintScaleNote
                // call so it can adjust marks between neighbouring notes.
                paintScaleNote(dLeft, (ushort)iNoteNo, iLastNotePosition, enLastNoteMark,
                    ref iNotePosition, ref enNoteMark, true, EnScoreColorType.EnScoreColorType_Normal);
                iLastNotePosition = iNotePosition;
                enLastNoteMark = enNoteMark;

                // Each step adds its interval to the running note; the note reached by a step
                // listed in _oAvoidNoteArray is drawn blue.
                for (int iScaleNo = 0; iScaleNo < _oScaleArray.Length; iScaleNo++)
                {
                    iNoteNo += _oScaleArray[iScaleNo];

                    EnScoreColorType enScoreColorType = EnScoreColorType.EnScoreColorType_Normal;
                    if (_oAvoidNoteArray != null)
                    {
                        foreach (int iAvoidNote in _oAvoidNoteArray)
                        {
                            if (iScaleNo == iAvoidNote)
                            {
                                enScoreColorType = EnScoreColorType.EnScoreColorType_Blue;
                                break;
                            }
                        }
                    }

                    dLeft += _dKeyHeight * 4;


                    paintScaleNote(dLeft, (ushort)iNoteNo, iLastNotePosition, enLastNoteMark,
                        ref iNotePosition, ref enNoteMark, true, enScoreColorType);
                    iLastNotePosition = iNotePosition;
                    enLastNoteMark = enNoteMark;
                }
            }
            else if (_enDrawType == EnDrawType.EnDrawType_Note && _oNoteSortSet != null)
            {
                // Note mode applies no drops and gives the stack a length of four times the
                // configured time base.
                DFScoreNoteChord oScoreNoteChordTo = new DFScoreNoteChord();
                for (int iNo = _oNoteSortSet.count() - 1, iLoop = 0; iNo >= 0; iNo--, iLoop++)
                {
                    addScoreChord((ushort)_oNoteSortSet.at(iNo),
                        true, oScoreNoteChordTo, _dKeyMiddleHeight);
                }
                oScoreNoteChordTo._lStartTime = 0;
                oScoreNoteChordTo._lNoteTime = ComDatas._oConfManager._oOption._usTimeBase * 4;
                paintNoPipeNoteChord(oScoreNoteChordTo, _dKeyMiddleHeight);
            }
            return;
        }

        /// <summary>
        /// Decides the accidental for a note from the arti notes and the key direction. In flat
        /// keys a note with the same pitch class as an arti note gets Natural, and one a semitone
        /// below gets no mark. Sharp keys work the same way with a semitone above: if the list
        /// holds 77, note 78 gets no mark and note 65 gets Natural.
        /// </summary>
        private EnNoteMark getNoteMark(ushort usNote, bool isSharp, bool isBlack)
        {
            EnNoteMark enNoteMark = EnNoteMark.EnNoteMark_None;
            bool isNote = false;
            // The first matching arti note in this backward scan decides; the modulo test still
            // works for negative differences, since for example -12 % 12 is 0.
            for (int iNo = _usArtiNoteList.Count - 1; iNo >= 0; iNo--)
            {
                ushort usArtiNote = _usArtiNoteList[iNo];
                if (_oMidArtiData != null && _oMidArtiData._sArtiNum < 0)
                {
                    if ((usNote - usArtiNote) % 12 == 0)
                    {
                        enNoteMark = EnNoteMark.EnNoteMark_Natural;
                        break;
                    }
                    if ((usNote - (usArtiNote - 1)) % 12 == 0)
                    {
                        enNoteMark = EnNoteMark.EnNoteMark_None;
                        isNote = true;
                        break;
                    }
                }
                else if (_oMidArtiData != null && _oMidArtiData._sArtiNum > 0)
                {
                    if ((usNote - usArtiNote) % 12 == 0)
                    {
                        enNoteMark = EnNoteMark.EnNoteMark_Natural;
                        break;
                    }
                    if ((usNote - (usArtiNote + 1)) % 12 == 0)
                    {
                        enNoteMark = EnNoteMark.EnNoteMark_None;
                        isNote = true;
                        break;
                    }
                }
            }

            // A black-key note that the key does not cover always gets Flat or Sharp, chosen by
            // isSharp; this replaces any Natural set above.
            if (isBlack && !isSharp && !isNote)
            {
                enNoteMark = EnNoteMark.EnNoteMark_Flat;
            }
            else if (isBlack)
            {
                if (isSharp && !isNote)
                {
                    enNoteMark = EnNoteMark.EnNoteMark_Sharp;
                }
            }

            return enNoteMark;
        }

        /// <summary>
        /// Builds one DFScoreNote for usNote on the upper (isTo) or lower staff at dTop and inserts
        /// it into the chord. It sets color, position, accidental and length, keeping _oNoteList
        /// sorted from highest to lowest.
        /// </summary>
        private void addScoreChord(ushort usNote, bool isTo, DFScoreNoteChord oScoreNoteChord, double dTop)
        {
            DFScoreNote oScoreNote = new DFScoreNote();
            oScoreNote._usNote = usNote;
            oScoreNote._enScoreColorType = EnScoreColorType.EnScoreColorType_Normal;

            short sArti = 0;
            bool isMinor = false;
            if (_oMidArtiData != null)
            {
                sArti = _oMidArtiData._sArtiNum;
                isMinor = _oMidArtiData._isMinor;
            }

            bool isSharp = ComUtil.getIsSharp(sArti, isMinor, usNote);

            bool isBlack = false;

            ushort usBaseNote;
            // With a scale set, notes start red; the base pitch class turns normal; a pitch class
            // reached by a step turns blue if that step index is an avoid index and normal
            // otherwise. Base 60 with steps 2,2,1 reaches 64 at step 1.
            if (_oScaleArray != null)
            {
                oScoreNote._enScoreColorType = EnScoreColorType.EnScoreColorType_Red;

                usBaseNote = usNote;
                usBaseNote %= 12;

                int iScaleBaseNo = _iScaleBaseNo;
                iScaleBaseNo %= 12;

                if (usBaseNote == iScaleBaseNo)
                {
                    oScoreNote._enScoreColorType = EnScoreColorType.EnScoreColorType_Normal;
                }
                else
                {
                    for (int iNo = 0; iNo < _oScaleArray.Length; iNo++)
                    {
                        iScaleBaseNo += _oScaleArray[iNo];
                        // One subtraction keeps the running pitch class in 0..11 as long as each
                        // step is below 12.
                        if (iScaleBaseNo >= 12)
                        {
                            iScaleBaseNo -= 12;
                        }

                        if (usBaseNote == iScaleBaseNo)
                        {
                            if (_oAvoidNoteArray != null)
                            {
                                for (int iAvoidNo = 0; iAvoidNo < _oAvoidNoteArray.Length; iAvoidNo++)
                                {
                                    if (_oAvoidNoteArray[iAvoidNo] == iNo)
                                    {
                                        oScoreNote._enScoreColorType = EnScoreColorType.EnScoreColorType_Blue;
                                        break;
                                    }
                                }
                            }
                            if (oScoreNote._enScoreColorType == EnScoreColorType.EnScoreColorType_Blue)
                            {
                                break;
                            }

                            oScoreNote._enScoreColorType = EnScoreColorType.EnScoreColorType_Normal;
                            break;
                        }
                    }
                }
            }

            // Supplies the note's top, staff position and whether it is a black key; isBlack is
            // then used by getNoteMark.
            getNotePosition(dTop, oScoreNote._usNote, isSharp, isTo, ref oScoreNote._dNoteTop, ref oScoreNote._iNotePosition, ref isBlack);

            setWriteArtiKey(sArti, oScoreNote._usNote, ref oScoreNote._dNoteTop, ref oScoreNote._iNotePosition);
            oScoreNote._enNoteMark = getNoteMark(oScoreNote._usNote, isSharp, isBlack);

            // Length comes from the chord when there is one, otherwise four times the configured
            // time base, matching the note-mode stack.
            oScoreNote._lStartTime = 0;
            if (_oChordData != null)
            {
                oScoreNote._lNoteTime = _oChordData._lTimeLength;
            }
            else
            {
                oScoreNote._lNoteTime = ComDatas._oConfManager._oOption._usTimeBase * 4;
            }

            // Inserts before the first lower note, so [72, 64] plus 67 gives [72, 67, 64]; equal
            // notes go after the ones already there.
            bool isInsert = false;
            for (int iNo = 0; iNo < oScoreNoteChord._oNoteList.Count; iNo++)
            {
                if (oScoreNoteChord._oNoteList[iNo]._usNote < oScoreNote._usNote)
                {
                    oScoreNoteChord._oNoteList.Insert(iNo, oScoreNote);
                    isInsert = true;
                    break;
                }
            }

            if (!isInsert) oScoreNoteChord._oNoteList.Add(oScoreNote);
        }

        /// <summary>
        /// Draws one scale note on the upper staff at dLeft, with its accidental, its note image, a
        /// mark line and a tone label. It returns its staff position and mark through ref
        /// parameters for use by the next call.
        /// </summary>
        private void paintScaleNote(double dLeft, ushort usNote, int iLastNotePosition, EnNoteMark enLastNoteMark,
            ref int iNotePosition, ref EnNoteMark enNoteMark, bool isTo, EnScoreColorType enScoreColorType)
        {
            short sArti = 0;
            bool isMinor = false;
            if (_oMidArtiData != null)
            {
                sArti = _oMidArtiData._sArtiNum;
                isMinor = _oMidArtiData._isMinor;
            }

            bool isSharp = ComUtil.getIsSharp(sArti, isMinor, usNote);

            double dNoteTop = 0;
            bool isBlack = false;
            getNotePosition(_dKeyMiddleHeight, usNote, isSharp, isTo, ref dNoteTop, ref iNotePosition, ref isBlack);

            setWriteArtiKey(sArti, usNote, ref dNoteTop, ref iNotePosition);
            enNoteMark = getNoteMark(usNote, isSharp, isBlack);

            // When this note shares a staff position with the previous one and has no mark of its
            // own, it gets a Sharp after a Natural (if it is a sharp black key) or a Natural after
            // a Flat.
            if (enNoteMark == EnNoteMark.EnNoteMark_None && enLastNoteMark == EnNoteMark.EnNoteMark_Natural
                && iLastNotePosition == iNotePosition)
            {
                if (isSharp)
                {
                    if (isBlack)
                    {
                        enNoteMark = EnNoteMark.EnNoteMark_Sharp;
                    }
                }
            }
            else if (enNoteMark == EnNoteMark.EnNoteMark_None && enLastNoteMark == EnNoteMark.EnNoteMark_Flat
                && iLastNotePosition == iNotePosition)
            {
                enNoteMark = EnNoteMark.EnNoteMark_Natural;
            }

            if (enNoteMark == EnNoteMark.EnNoteMark_Flat)
            {
                Image oImage = new Image();
                oImage.Source = _oScoreFlat;
                setChildElement(oImage, _dKeyHeight * 3, _dKeyHeight * 2 / 3,
                    dLeft - _dKeyHeight * 2 / 3, dNoteTop - _dKeyHeight * 1.5, _dKeyMiddleHeight);
            }
            else if (enNoteMark == EnNoteMark.EnNoteMark_Sharp)
            {
                Image oImage = new Image();
                oImage.Source = _oScoreSharp;
                setChildElement(oImage, _dKeyHeight * 3, _dKeyHeight * 2 / 3,
                    dLeft - _dKeyHeight * 2 / 3, dNoteTop - _dKeyHeight, _dKeyMiddleHeight);
            }
            else if (enNoteMark == EnNoteMark.EnNoteMark_Natural)
            {
                Image oImage = new Image();
                oImage.Source = _oScoreNatural;
                setChildElement(oImage, _dKeyHeight * 3, _dKeyHeight * 1.7,
                    dLeft - _dKeyHeight * 1.2, dNoteTop - _dKeyHeight, _dKeyMiddleHeight);
            }

            paintAllScore(enScoreColorType, dLeft, dNoteTop, _dKeyMiddleHeight);
            paintNoteChordMarkLine(dLeft, _dKeyMiddleHeight, dNoteTop, dNoteTop, true);

            // Blue notes are labelled "avoid". Otherwise, with chord data, a chord-tone name is
            // used (some only when the chord making allows it), and a tension name is tried when
            // no tone name applies.
            string sTone = "";
            if (enScoreColorType == EnScoreColorType.EnScoreColorType_Blue)
            {
                sTone = "avoid";
            }
            else if (_oChordData != null)
            {
                LGTheoryDefs.EnToneType enToneType = _oChordData.getToneType(usNote);

                switch (enToneType)
                {
                    case LGTheoryDefs.EnToneType.EnToneType_1:
                        {
                            sTone = "root";
                            break;
                        }
                    case LGTheoryDefs.EnToneType.EnToneType_Minor3:
                        {
                            if (_oChordMaking._isToneMinor3)
                            {
                                sTone = "m3";
                            }
                            break;
                        }
                    case LGTheoryDefs.EnToneType.EnToneType_Major3:
                        {
                            if (_oChordMaking._isToneMajor3 || _oChordMaking._isToneSus4)
                            {
                                sTone = "M3";
                            }
                            break;
                        }
                    case LGTheoryDefs.EnToneType.EnToneType_Minus5:
                        {
                            if (_oChordMaking._isToneMinor3)
                            {
                                sTone = "♭5th";
                            }
                            break;
                        }
                    case LGTheoryDefs.EnToneType.EnToneType_5:
                        {
                            sTone = "5th";
                            break;
                        }
                    case LGTheoryDefs.EnToneType.EnToneType_6:
                        {
                            if (_oChordMaking.isMajor() || _oChordMaking.isDim())
                            {
                                sTone = "6th";
                            }
                            break;
                        }
                    case LGTheoryDefs.EnToneType.EnToneType_Minor7:
                        {
                            sTone = "7th";
                            break;
                        }
                    case LGTheoryDefs.EnToneType.EnToneType_Major7:
                        {
                            sTone = "M7";
                            break;
                        }
                }

                if (sTone.Length == 0)
                {
                    LGTheoryDefs.EnTensionType enTensionMark = _oChordData.getTensionType(usNote);
                    switch (enTensionMark)
                    {
                        case LGTheoryDefs.EnTensionType.EnTensionType_Minus9:
                            {
                                sTone = "♭9th";
                                break;
                            }
                        case LGTheoryDefs.EnTensionType.EnTensionType_9:
                            {
                                sTone = "9th";
                                break;
                            }
                        case LGTheoryDefs.EnTensionType.EnTensionType_Plus9:
                            {
                                sTone = "♯9th";
                                break;
                            }
                        case LGTheoryDefs.EnTensionType.EnTensionType_11:
                            {
                                sTone = "11th";
                                break;
                            }
                        case LGTheoryDefs.EnTensionType.EnTensionType_Plus11:
                            {
                                sTone = "♯11th";
                                break;
                            }
                        case LGTheoryDefs.EnTensionType.EnTensionType_Minus13:
                            {
                                sTone = "♭13th";
                                break;
                            }
                        case LGTheoryDefs.EnTensionType.EnTensionType_13:
                            {
                                sTone = "13th";
                                break;
                            }
                    }
                }
            }

            // The label sits below the staff at _dKeyMiddleHeight + 6 * _dKeyHeight, 112 at rate
            // 100, centred under the note.
            if (sTone.Length != 0)
            {
                Label oLabel = new Label();
                oLabel.Height = _dKeyHeight * 3;
                oLabel.Width = _dKeyHeight * 5;
                oLabel.Margin = new Thickness(dLeft - (_dKeyHeight * 1.85), _dKeyMiddleHeight + _dKeyHeight * 6, 0, 0);
                oLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                oLabel.Content = sTone;
                // _oCanvas is assigned canvasScore in grid1_Loaded, so labels land on the same
                // canvas paint clears.
                _oCanvas.Children.Add(oLabel);
            }
        }

        /// <summary>
        /// Moves the lowest note up an octave and repaints: 60, 64, 67 becomes 64, 67, 72.
        /// Exceptions are passed to ComOperation.exception.
        /// </summary>
        private void upRevolve()
        {
            try
            {
                int iNote = _oChordData._oNoteSortSet.at(0);
                _oChordData._oNoteSortSet.remove(iNote);
                iNote += 12;
                _oChordData._oNoteSortSet.add(iNote);
                paint();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Moves the highest note down an octave and repaints: 60, 64, 67 becomes 55, 60, 64.
        /// </summary>
        private void downRevolve()
        {
            try
            {
                int iNote = _oChordData._oNoteSortSet.at(_oChordData._oNoteSortSet.count() - 1);
                _oChordData._oNoteSortSet.remove(iNote);
                iNote -= 12;
                _oChordData._oNoteSortSet.add(iNote);
                paint();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Toggles drop2. IsChecked holds the state set by setEnableMenuItem on the last paint, so
        /// a checked item clears every drop flag and an unchecked one sets only drop2.
        /// </summary>
        private void drop2()
        {
            try
            {
                if (_oDrop2MenuItem.IsChecked)
                {
                    _oChordData._isDrop2 = false;
                    _oChordData._isDrop3 = false;
                    _oChordData._isDrop4 = false;
                }
                else
                {
                    _oChordData._isDrop2 = true;
                    _oChordData._isDrop3 = false;
                    _oChordData._isDrop4 = false;
                }
                paint();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Same toggle as drop2, for drop3 alone.
        /// </summary>
        private void drop3()
        {
            try
            {
                if (_oDrop3MenuItem.IsChecked)
                {
                    _oChordData._isDrop2 = false;
                    _oChordData._isDrop3 = false;
                    _oChordData._isDrop4 = false;
                }
                else
                {
                    _oChordData._isDrop2 = false;
                    _oChordData._isDrop3 = true;
                    _oChordData._isDrop4 = false;
                }
                paint();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Same toggle, with drop2 and drop4 set together.
        /// </summary>
        private void drop24()
        {
            try
            {
                if (_oDrop24MenuItem.IsChecked)
                {
                    _oChordData._isDrop2 = false;
                    _oChordData._isDrop3 = false;
                    _oChordData._isDrop4 = false;
                }
                else
                {
                    _oChordData._isDrop2 = true;
                    _oChordData._isDrop3 = false;
                    _oChordData._isDrop4 = true;
                }
                paint();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Sizes and paints only when the canvas already has width; _isLoad is set only here, so
        /// resize repaints start after such a load.
        /// </summary>
        private void grid1_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _oCanvas = canvasScore;

                if (canvasScore.ActualWidth != 0)
                {
                    setSizeSet();
                    paint();
                    _isLoad = true;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Repaints on resize without recomputing sizes, so staff lines stretch to the new width
        /// while note spacing stays the same.
        /// </summary>
        private void canvasScore_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            try
            {
                if (!_isLoad) return;

                if (canvasScore.ActualWidth != 0)
                {
                    paint();
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
    }
}
