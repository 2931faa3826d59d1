/*
 * Draws notes on a staff as WPF children of _oCanvas. It covers note heads, stems with flag
 * bitmaps, sharps, flats and naturals, ledger lines, dots and curved ties, using bitmaps the
 * constructor loads once plus Rectangle, Ellipse and Path shapes. A caller enters through
 * paintNoPipeNoteChord, which settles one chord's stem direction, lets paintNoteChordMark shift
 * clashing heads and draw them, and then draws the stem with paintScoreLine. Layout results are
 * written back into the shared DFScoreNote and DFScoreNoteChord objects (_dNoteLeft, _enShiftType,
 * _dHighNoteTop, _dLowNoteTop, _dTip), so paintNoteChordMark must run before paintScoreLine on the
 * same chord. Sizes and offsets are multiples of _dKeyHeight, and every element except the tie
 * paths passes through setChildElement, which drops anything outside a vertical band around the
 * staff.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Linq;
using MuLogical;

using MuLogicalMid;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Reflection;

namespace MuLogicalWpf
{
    /// <summary>
    /// MuLogicalScoreUserControl 的摘要

    /// </summary>
    public class MuLogicalScoreUserControl : MuLogicalUserControl
    {

        /// <summary>
        /// 楽譜画像
        /// </summary>
        protected ImageSource _oScoreTo;
        /// <summary>
        /// Further glyph bitmaps, each created once in the constructor; the same ImageSource
        /// instance is assigned to every Image drawn with that glyph.
        /// </summary>
        protected ImageSource _oScoreHe;
        protected ImageSource _oScore32Wait;
        protected ImageSource _oScore16Wait;
        protected ImageSource _oScore8Wait;
        protected ImageSource _oScore4Wait;
        protected ImageSource _oScore32;
        protected ImageSource _oScore32_2;
        protected ImageSource _oScore16;
        protected ImageSource _oScore16_2;
        protected ImageSource _oScore8;
        protected ImageSource _oScore8_2;
        protected ImageSource _oScoreBlack;
        protected ImageSource _oScoreBlackRed;
        protected ImageSource _oScoreBlackBlue;
        protected ImageSource _oScoreWhite;
        protected ImageSource _oScoreWhiteRed;
        protected ImageSource _oScoreWhiteBlue;
        protected ImageSource _oScoreAll;
        protected ImageSource _oScoreAllRed;
        protected ImageSource _oScoreAllBlue;
        protected ImageSource _oScoreDrum;
        protected ImageSource _oScoreFlat;
        protected ImageSource _oScoreSharp;
        protected ImageSource _oScoreNatural;



        public double _dDefaultKeyMiddleHeight;
        protected double _dDefaultTimeHeaderWidth;
        /// <summary>
        /// 鍵盤間の隙間の高さ
        /// </summary>
        protected double _dKeyMiddleHeight;
        /// <summary>
        /// 時刻表示

        /// </summary>
        protected double _dTimeHeaderWidth;



        /// <summary>
        /// フラットやシャープの幅
        /// </summary>
        protected double _dArtiWidth;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MuLogicalScoreUserControl()
        {
            // Resources are read from the assembly that holds this class, so each manifest name
            // below must exactly match a PNG embedded in that assembly, including the "MuLogical."
            // prefix.
            var assembly = Assembly.GetExecutingAssembly();

            // Each of the 25 lines decodes one PNG stream into a BitmapFrame. Head glyphs come as
            // plain, red and blue variants, chosen by colour type in the paint methods. Flag
            // glyphs come as plain and "_2" variants, and paintScoreLine uses the "_2" ones for
            // down stems.
            this._oScoreTo = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_to.png"));
            this._oScoreHe = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_he.png"));
            this._oScore32Wait = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_32wait.png"));
            this._oScore16Wait = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_16wait.png"));
            this._oScore8Wait = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_8wait.png"));
            this._oScore4Wait = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_4wait.png"));
            this._oScore32 = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_32.png"));
            this._oScore32_2 = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_32_2.png"));
            this._oScore16 = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_16.png"));
            this._oScore16_2 = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_16_2.png"));
            this._oScore8 = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_8.png"));
            this._oScore8_2 = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_8_2.png"));
            this._oScoreBlack = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_black.png"));
            this._oScoreBlackRed = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_black_red.png"));
            this._oScoreBlackBlue = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_black_blue.png"));
            this._oScoreWhite = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_white.png"));
            this._oScoreWhiteRed = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_white_red.png"));
            this._oScoreWhiteBlue = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_white_blue.png"));
            this._oScoreAll = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_all.png"));
            this._oScoreAllRed = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_all_red.png"));
            this._oScoreAllBlue = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_all_blue.png"));
            this._oScoreDrum = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_drum.png"));
            this._oScoreFlat = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_flat.png"));
            this._oScoreSharp = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_sharp.png"));
            this._oScoreNatural = BitmapFrame.Create(assembly.GetManifestResourceStream("MuLogical.score_natural.png"));

        }

        /// <summary>
        /// Canvas上のX座標から、時刻、小節数を取得する
        /// </summary>
        protected override long getTimeFromXPosition(double X)
        {
            return 0;
        }
        /// <summary>
        /// 時間からCanvas上のX座標を取得する

        /// </summary>
        protected override double getXPositionFromTime(long lTime)
        {
            return 0;
        }




        public override void paint()
        {
        }




        /// <summary>
        /// ノートの高さ位置を取得
        /// </summary>
        /// <param name="dTop">1段目の左上のX座標</param>
        /// <param name="usNote">ノート</param>
        public void getNotePosition(double dTop, ushort usNote, bool isSharp, bool isTo, ref double dNoteTop, ref int iNotePosition, ref bool isBlack)
        {
            // Finds the head's vertical place in two steps: a letter offset from the name
            // ComUtil.getNoteValue returns, then an octave offset of 3.5 key heights per octave.
            // One iNotePosition step equals half a key height, so seven steps make one octave.
            String strValue = "";
            int iOctave = 0;
            ComUtil.getNoteValue(usNote, isSharp, false, ref isBlack, ref strValue, ref iOctave);

            // The base lies 2 key heights below dTop when isTo is set and 3 otherwise; the octave
            // term further down uses octave 3 or octave 1 as its zero to match.
            if (isTo)
            {
                dNoteTop = dTop + this._dKeyHeight * 2;
            }
            else
            {
                dNoteTop = dTop + this._dKeyHeight * 3;
            }


            iNotePosition = 0;

            // Only the first character counts, so any suffix in the returned name is ignored and
            // the head sits on its letter's own step.
            strValue = strValue.Substring(0, 1);
            // Letters G down to C sit 1 to 5 half steps below the base and B one half step above
            // it; any other first letter stays on the base with position 0.
            if (strValue == "G")
            {
                dNoteTop = dNoteTop + this._dKeyHeight / 2;
                iNotePosition = -1;
            }
            else if (strValue == "F")
            {
                dNoteTop = dNoteTop + this._dKeyHeight;
                iNotePosition = -2;
            }
            else if (strValue == "E")
            {
                dNoteTop = dNoteTop + this._dKeyHeight * 1.5;
                iNotePosition = -3;
            }
            else if (strValue == "D")
            {
                dNoteTop = dNoteTop + this._dKeyHeight * 2;
                iNotePosition = -4;
            }
            else if (strValue == "C")
            {
                dNoteTop = dNoteTop + this._dKeyHeight * 2.5;
                iNotePosition = -5;
            }
            else if (strValue == "B")
            {
                dNoteTop = dNoteTop - this._dKeyHeight / 2;
                iNotePosition = 1;
            }

            if (isTo)
            {
                // Example with isTo and _dKeyHeight 10: an E in octave 4 gives dTop + 20 + 15 - 35
                // = dTop and position -3 + 7 = 4; the same E in octave 3 lands 35 lower, at
                // position -3.
                dNoteTop = dNoteTop + (3 - iOctave) * this._dKeyHeight * 3.5;
                iNotePosition = iNotePosition + (iOctave - 3) * 7;
            }
            else
            {
                // Without isTo the zero octave is 1, so an E in octave 1 sits at dTop + 30 + 15
                // with position -3, and each higher octave raises it by 35 and 7 positions.
                dNoteTop = dNoteTop + (1 - iOctave) * this._dKeyHeight * 3.5;
                iNotePosition = iNotePosition + (iOctave - 1) * 7;
            }

        }



        /// <summary>
        /// Nudges a head by one half step when sArtiNum is plus or minus 7 or 6. With a negative
        /// value, note remainders 4 and 11 move up half a key height and gain one position. With a
        /// positive value, remainders 0 and 5 move down half a key height and lose one position.
        /// Any other value or remainder leaves both references unchanged.
        /// </summary>
        protected void setWriteArtiKey(short sArtiNum, ushort usNote, ref double dNoteTop, ref int iNotePosition)
        {
            if (Math.Abs(sArtiNum) == 7)
            {
                if (sArtiNum < 0 && usNote % 12 == 4)
                {
                    dNoteTop = dNoteTop - this._dKeyHeight / 2;
                    iNotePosition = iNotePosition + 1;
                }
                else if (sArtiNum < 0 && usNote % 12 == (4 + 7))
                {
                    dNoteTop = dNoteTop - this._dKeyHeight / 2;
                    iNotePosition = iNotePosition + 1;
                }
                else if (sArtiNum > 0 && usNote % 12 == 0)
                {
                    dNoteTop = dNoteTop + this._dKeyHeight / 2;
                    iNotePosition = iNotePosition - 1;
                }
                else if (sArtiNum > 0 && usNote % 12 == 5)
                {
                    dNoteTop = dNoteTop + this._dKeyHeight / 2;
                    iNotePosition = iNotePosition - 1;
                }
            }

            // For plus or minus 6, only remainder 11 (negative) and remainder 5 (positive) move;
            // the two checks cannot both apply because the absolute value matches one of them at
            // most.
            if (Math.Abs(sArtiNum) == 6)
            {
                if (sArtiNum < 0 && usNote % 12 == (4 + 7))
                {
                    dNoteTop = dNoteTop - this._dKeyHeight / 2;
                    iNotePosition = iNotePosition + 1;

                }
                else if (sArtiNum > 0 && usNote % 12 == 5)
                {
                    dNoteTop = dNoteTop + this._dKeyHeight / 2;
                    iNotePosition = iNotePosition - 1;

                }

            }

        }






        /// <summary>
        /// 子供要素を設定する
        /// </summary>
        protected void setChildElement(FrameworkElement oChild, double dHeight, double dWidth, double dSetLeft, double dSetTop, double dTop)
        {


            // Adds the element only when both sizes are positive, left and top are not negative,
            // and the top lies strictly between dTop minus _dKeyMiddleHeight and dTop plus four
            // key heights plus _dKeyMiddleHeight; otherwise nothing is added and no error is
            // raised. Example with dTop 100, _dKeyHeight 10 and _dKeyMiddleHeight 5: tops above 95
            // and below 145 are drawn. Only the top is checked, not the bottom edge.
            if (dHeight > 0 && dWidth > 0 && dSetLeft >= 0 && dSetTop >= 0
                    && dSetTop > dTop - this._dKeyMiddleHeight && dSetTop < dTop + this._dKeyHeight * 4 + this._dKeyMiddleHeight)
            {
                oChild.Height = dHeight;
                oChild.Width = dWidth;
                // Position is given through the left and top margin inside the canvas, with right
                // and bottom left at 0.
                oChild.Margin = new Thickness(dSetLeft, dSetTop, 0, 0);
                // Children are appended, so a later element draws over earlier ones at the same
                // spot.
                this._oCanvas.Children.Add(oChild);
            }

        }


        /// <summary>
        /// Draws one accidental of the given kind for each note in usNoteList, stepping _dArtiWidth
        /// right per list index so that the marks form a row starting at dArtiLeft. Each note's
        /// height comes from getNotePosition with isSharp true. The glyph top sits one key height
        /// above the head top for sharp and natural and one and a half for flat, and kinds other
        /// than these three add nothing.
        /// </summary>
        protected void paintArti(EnNoteMark enNoteMark, List<ushort> usNoteList, bool isTo, double dArtiLeft, double dTop)
        {
            for (int i = 0; i < usNoteList.Count; i++)
            {
                ushort usNote = usNoteList[i];

                double dNoteTop = 0;
                int iNotePosition = 0;
                bool isBlack = false;
                this.getNotePosition(dTop, usNote, true, isTo, ref dNoteTop, ref iNotePosition, ref isBlack);

                Image oImage = new Image();
                if (enNoteMark == EnNoteMark.EnNoteMark_Sharp)
                {
                    oImage.Source = this._oScoreSharp;
                    this.setChildElement(oImage, this._dKeyHeight * 3, this._dKeyHeight * 2 / 3, dArtiLeft + i * this._dArtiWidth, dNoteTop - this._dKeyHeight, dTop);
                }
                else if (enNoteMark == EnNoteMark.EnNoteMark_Flat)
                {
                    oImage.Source = this._oScoreFlat;
                    this.setChildElement(oImage, this._dKeyHeight * 3, this._dKeyHeight * 2 / 3, dArtiLeft + i * this._dArtiWidth, dNoteTop - this._dKeyHeight * 1.5, dTop);
                }
                else if (enNoteMark == EnNoteMark.EnNoteMark_Natural)
                {
                    oImage.Source = this._oScoreNatural;
                    // The natural is wider, 1.7 key heights, and starts two thirds of _dArtiWidth
                    // further left than the other glyphs at the same index.
                    this.setChildElement(oImage, this._dKeyHeight * 3, this._dKeyHeight * 1.7, dArtiLeft + i * this._dArtiWidth - this._dArtiWidth / 3 * 2, dNoteTop - this._dKeyHeight, dTop);
                }
            }
        }







        /// <summary>
        /// Entry point for one chord. It returns at once when the note list is empty, picks the
        /// stem direction, draws heads and marks, and draws a stem only for durations not treated
        /// as stemless.
        /// </summary>
        protected void paintNoPipeNoteChord(DFScoreNoteChord oScoreNoteChord, double dTop)
        {
            if (oScoreNoteChord._oNoteList.Count == 0)
            {
                return;
            }

            /// 一つだけなら無い
            bool isSingle = false;
            // isSingle holds when the chord lasts 4 or 8/3 time bases; with a time base of 480
            // that is 1920 or 1280 ticks. The 8/3 product multiplies first and then divides as
            // integers, so for a time base of 100 it is 266.
            if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 4 ||
                oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 8 / 3)
            {
                isSingle = true;
            }

            // 表示向き
            if (!oScoreNoteChord._isDrum)
            {
                // Direction is decided only for non-drum chords and from the first note alone. Its
                // last parent position, or else its first child position, is compared with its own
                // _usNote, and the stem goes up when that entry is smaller. This code only ever
                // sets _isUp to true, so a chord already marked up stays up.
                if (oScoreNoteChord._oNoteList[0]._oParentNotePosList.Count != 0)
                {
                    if (oScoreNoteChord._oNoteList[0]._oParentNotePosList[oScoreNoteChord._oNoteList[0]._oParentNotePosList.Count - 1] < oScoreNoteChord._oNoteList[0]._usNote)
                    {
                        oScoreNoteChord._isUp = true;
                    }
                }
                else if (oScoreNoteChord._oNoteList[0]._oChildNotePosList.Count != 0)
                {
                    if (oScoreNoteChord._oNoteList[0]._oChildNotePosList[0] < oScoreNoteChord._oNoteList[0]._usNote)
                    {
                        oScoreNoteChord._isUp = true;
                    }
                }
                else if (oScoreNoteChord._oNoteList.Count > 1)
                {
                    // Without such entries, a chord of several notes goes up when its first head
                    // top is below dTop, meaning a larger Y.
                    if (dTop < oScoreNoteChord._oNoteList[0]._dNoteTop)
                    {
                        oScoreNoteChord._isUp = true;
                    }
                }
                else if (oScoreNoteChord._oNoteList.Count == 1 &&
                         dTop <= oScoreNoteChord._oNoteList[0]._dNoteTop - this._dKeyHeight * 2)
                {
                    // A lone note goes up only when its top is at least two key heights below
                    // dTop; with dTop 100 and _dKeyHeight 10, that means a top of 120 or more.
                    oScoreNoteChord._isUp = true;
                }



            }

            // Must run before paintScoreLine, which reads the _dLeft, _dHighNoteTop and
            // _dLowNoteTop values set in it.
            paintNoteChordMark(oScoreNoteChord, dTop);

            if (!isSingle)
            {
                // 棒線描く
                paintScoreLine(oScoreNoteChord, dTop);
            }

        }



        protected void paintNoteChordMark(DFScoreNoteChord oScoreNoteChord, double dTop)
        {

            // Lays out one chord in five stages: merge heads on the same position, shift adjacent
            // heads sideways, record the outer unshifted tops for the stem, draw accidentals and
            // heads, then draw ledger lines and ties. isSingle repeats the stemless test of
            // paintNoPipeNoteChord and here widens the ledger lines.
            bool isSingle = false;
            if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 4 ||
                oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 8 / 3)
            {
                isSingle = true;
            }





            // Every head starts at this X; getXPositionFromTime is virtual, so the value comes
            // from whichever override the running object supplies.
            oScoreNoteChord._dLeft = this.getXPositionFromTime(oScoreNoteChord._lStartTime);



            /// 音符を描画する
            /// 描画漏れを防ぐため、同じ高さの調号は１個のみ（一番下を優先する）

            List<DFScoreNote> oValueList = new List<DFScoreNote>();
            {
                /// 同じ高さの調号
                for (int i = 0; i < oScoreNoteChord._oNoteList.Count; i++)
                {
                    // Merging compares each note with the previous note in the chord's own list. A
                    // note on the same _iNotePosition as its predecessor is not drawn; the
                    // predecessor gains the Natural flag plus the dropped note's flags instead.
                    // Example: a sharp head at position 2 followed by a plain head at position 2
                    // leaves one head marked sharp and natural.
                    DFScoreNote oScoreNote = oScoreNoteChord._oNoteList[i];
                    DFScoreNote oScoreNote1 = null;
                    if (i - 1 >= 0)
                    {
                        oScoreNote1 = oScoreNoteChord._oNoteList[i - 1];
                    }
                    if (oScoreNote1 != null && oScoreNote._iNotePosition == oScoreNote1._iNotePosition)
                    {
                        oScoreNote1._enNoteMark |= EnNoteMark.EnNoteMark_Natural;
                        oScoreNote1._enNoteMark |= oScoreNote._enNoteMark;
                        continue;
                    }
                    oValueList.Add(oScoreNote);
                }
            }

            {
                /// シフト処理
                for (int i = 0; i < oValueList.Count; i++)
                {
                    DFScoreNote oScoreNote = oValueList[i];
                    // A note that already carries a shift keeps it and is not recomputed. This
                    // includes a neighbour shifted earlier in this loop, and because the flag
                    // lives on the DFScoreNote object, a shift set before this call stays in
                    // force.
                    if (oScoreNote._enShiftType != EnShiftType.EnShiftType_NoSetting)
                    {
                        continue;
                    }
                    // An unshifted head is reset to the chord X before any shift is applied.
                    oScoreNote._dNoteLeft = oScoreNoteChord._dLeft;

                    // 前
                    DFScoreNote oScoreNoteBefore = null;
                    if (i - 1 >= 0)
                    {
                        oScoreNoteBefore = oValueList[i - 1];
                    }
                    // 次
                    DFScoreNote oScoreNoteAfter = null;
                    if (i + 1 < oValueList.Count)
                    {
                        oScoreNoteAfter = oValueList[i + 1];
                    }

                    // 上に並んでいるかどうか
                    if (!oScoreNoteChord._isUp)
                    {
                        // Stem down: a head exactly one position below its predecessor moves one
                        // key height left, unless the predecessor already moved left. Positions 5,
                        // 4, 3 therefore shift 4 left, while 3 stays because its predecessor is
                        // shifted.
                        if (oScoreNoteBefore != null && oScoreNoteBefore._enShiftType != EnShiftType.EnShiftType_Left &&
                            oScoreNoteBefore._iNotePosition - oScoreNote._iNotePosition == 1)
                        {
                            oScoreNote._dNoteLeft = oScoreNote._dNoteLeft - this._dKeyHeight;
                            oScoreNote._enShiftType = EnShiftType.EnShiftType_Left;
                        }
                    }
                    else
                    {
                        // 前が右ズレしていて、次が左ズレしていたら、どちらも移動する
                        if (oScoreNoteBefore != null && oScoreNoteBefore._enShiftType == EnShiftType.EnShiftType_Right &&
                            oScoreNoteAfter != null && oScoreNoteAfter._iNotePosition - oScoreNote._iNotePosition == -1)
                        {
                            // Stem up: when the predecessor moved right and the next head is one
                            // position lower, the next head moves right and this one stays at the
                            // chord X. Example with positions 5, 4, 3: 5 moves right because 4
                            // follows it, 4 then sends 3 right, and 4 stays put.
                            oScoreNoteAfter._dNoteLeft = oScoreNoteChord._dLeft;
                            oScoreNoteAfter._dNoteLeft += this._dKeyHeight;
                            oScoreNoteAfter._enShiftType = EnShiftType.EnShiftType_Right;

                            // The moved neighbour gets its ledger lines here, because the continue
                            // below skips the check at the end of this iteration and the neighbour
                            // is skipped as already shifted once reached.
                            if (oScoreNoteAfter._iNotePosition >= 7)
                            {
                                this.paintNoteChordMarkLine(oScoreNoteAfter._dNoteLeft, dTop, oScoreNoteAfter._dNoteTop, dTop, isSingle);
                            }
                            else if (oScoreNoteAfter._iNotePosition <= -5)
                            {
                                this.paintNoteChordMarkLine(oScoreNoteAfter._dNoteLeft, dTop, dTop, oScoreNoteAfter._dNoteTop, isSingle);
                            }

                            continue;

                        }
                        else if (oScoreNoteAfter != null && oScoreNoteAfter._iNotePosition - oScoreNote._iNotePosition == -1)
                        {
                            // Otherwise, a head whose next head is one position lower moves right
                            // by one key height.
                            oScoreNote._dNoteLeft = oScoreNote._dNoteLeft + this._dKeyHeight;
                            oScoreNote._enShiftType = EnShiftType.EnShiftType_Right;
                        }
                    }

                    // Shifted heads get their own ledger lines at the shifted X. At position 7 or
                    // more, passing dTop as the low top means only lines above the staff are
                    // drawn; at -5 or less, passing dTop as the high top means only lines below.
                    if (oScoreNote._enShiftType != EnShiftType.EnShiftType_NoSetting)
                    {
                        if (oScoreNote._iNotePosition >= 7)

                        {
                            this.paintNoteChordMarkLine(oScoreNote._dNoteLeft, dTop, oScoreNote._dNoteTop, dTop, isSingle);
                        }
                        else if (oScoreNote._iNotePosition <= -5)

                        {
                            this.paintNoteChordMarkLine(oScoreNote._dNoteLeft, dTop, dTop, oScoreNote._dNoteTop, isSingle);
                        }

                    }
                }
            }

            {

                /// 棒線を描くための位置を計算する
                /// ここでの最初の音符と次の高さで棒線の位置を決める

                if (oValueList.Count > 0)
                {
                    // 棒線を描画する時に必要な最後の音符の開始時刻


                    DFScoreNote oLastScoreNote = oValueList[0];
                    // Scans from the front for the first unshifted head; if every head is shifted,
                    // the loop ends on the last element. The second scan does the same from the
                    // back and, when all are shifted, ends on the first element.
                    int i = 0;
                    for (; i < oValueList.Count;)
                    {
                        oLastScoreNote = oValueList[i++];
                        if (oLastScoreNote._enShiftType == EnShiftType.EnShiftType_NoSetting)
                        {
                            break;
                        }
                    }
                    DFScoreNote oLastScoreNote1 = oValueList[oValueList.Count - 1];
                    i = oValueList.Count - 1;
                    for (; i >= 0;)
                    {
                        oLastScoreNote1 = oValueList[i--];
                        if (oLastScoreNote1._enShiftType == EnShiftType.EnShiftType_NoSetting)
                        {
                            break;
                        }
                    }
                    // These two tops bound the stem and the chord-wide ledger lines. The front one
                    // is stored as _dHighNoteTop and the back one as _dLowNoteTop, so list order
                    // decides which is which.
                    oScoreNoteChord._dHighNoteTop = oLastScoreNote._dNoteTop;
                    oScoreNoteChord._dLowNoteTop = oLastScoreNote1._dNoteTop;
                }

            }

            {

                /// 音符を描画
                bool isFu = false;

                // Accidentals start at the first head's X, pulled left by 1.2 _dArtiWidth when
                // that head is shifted right. They move a further 1.2 when a left-shifted head is
                // found, and the search stops at the first such head.
                double dLeft = 0;
                for (int i = 0; i < oValueList.Count; i++)
                {
                    DFScoreNote oScoreNote = oValueList[i];
                    if (i == 0)
                    {
                        dLeft = oScoreNote._dNoteLeft;

                        if (oScoreNote._enShiftType == EnShiftType.EnShiftType_Right)
                        {
                            dLeft = dLeft - this._dArtiWidth * 1.2;
                        }
                    }

                    if (oScoreNote._enShiftType == EnShiftType.EnShiftType_Left)
                    {
                        dLeft = dLeft - this._dArtiWidth * 1.2;
                        break;
                    }
                }
                for (int i = 0; i < oValueList.Count; i++)
                {
                    DFScoreNote oScoreNote = oValueList[i];


                    // シャープ  ナチュラル フラット
                    if ((oScoreNote._enNoteMark & EnNoteMark.EnNoteMark_Sharp) == EnNoteMark.EnNoteMark_Sharp)
                    {
                        Image oImage = new Image();
                        oImage.Source = this._oScoreSharp;
                        // Every glyph drawn moves dLeft one _dArtiWidth further left, and dLeft
                        // carries over from note to note, so accidentals stagger leftwards across
                        // the chord. Example with a start of 100, _dArtiWidth 8 and _dKeyHeight
                        // 10: a sharp on the first head goes to 92 and leaves dLeft at 92, so a
                        // flat on the second head goes to 84.
                        this.setChildElement(oImage, this._dKeyHeight * 3, this._dKeyHeight * 2 / 3, dLeft - this._dKeyHeight * 0.8, oScoreNote._dNoteTop - this._dKeyHeight, dTop);
                        dLeft = dLeft - this._dArtiWidth;
                    }
                    if ((oScoreNote._enNoteMark & EnNoteMark.EnNoteMark_Natural) == EnNoteMark.EnNoteMark_Natural)
                    {
                        Image oImage = new Image();
                        oImage.Source = this._oScoreNatural;
                        // A head with several flags draws them in the order sharp, natural, flat,
                        // each further left; the natural sits 1.25 key heights left of dLeft
                        // instead of 0.8.
                        this.setChildElement(oImage, this._dKeyHeight * 3, this._dKeyHeight * 1.7, dLeft - this._dKeyHeight * 1.25, oScoreNote._dNoteTop - this._dKeyHeight, dTop);
                        dLeft = dLeft - this._dArtiWidth;
                    }

                    if ((oScoreNote._enNoteMark & EnNoteMark.EnNoteMark_Flat) == EnNoteMark.EnNoteMark_Flat)
                    {
                        Image oImage = new Image();
                        oImage.Source = this._oScoreFlat;
                        this.setChildElement(oImage, this._dKeyHeight * 3, this._dKeyHeight * 2 / 3, dLeft - this._dKeyHeight * 0.8, oScoreNote._dNoteTop - this._dKeyHeight * 1.5, dTop);
                        dLeft = dLeft - this._dArtiWidth;
                    }


                    // ドラムのHHの音符
                    if (oScoreNote._isDrum && oScoreNote._stDrumScroe._enDrumScoreType == MidNoteColor.EnDrumScoreType.EnDrumScoreType_HiHat)
                    {
                        // A hi-hat drum note draws the drum glyph whatever its duration, and its
                        // _isFu is left as it was.
                        paintDrumScore(oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    // ４ビートはそのままだと黒音符


                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 3)
                    {
                        // The ladder maps the chord duration to a head glyph using products of
                        // _usTimeBase. With a time base of 480: 1440 gives a white head and sets
                        // _isFu; 1920 or 1280 draws _oScoreAll; 960 and 640 give a white head;
                        // 720, 360 and 180 give a black head and set _isFu; 480, 320, 240, 160,
                        // 120 and 60 give a black head; and 40 or less also gives a black head.
                        oScoreNote._isFu = true;
                        paintWhiteScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 4 ||
                        oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 8 / 3)
                    {
                        paintAllScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 2)
                    {
                        paintWhiteScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 1.5)
                    {
                        oScoreNote._isFu = true;
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 4 / 3)
                    {
                        paintWhiteScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase)
                    {
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 4 * 3)
                    {
                        // The 1.5 product is compared as a double, while the other factors divide
                        // as integers in the written order, so /4*3 and /8*3 truncate before
                        // multiplying; with a time base of 100 they give 75 and 36.
                        oScoreNote._isFu = true;
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase * 2 / 3)
                    {
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 2)
                    {
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 8 * 3)
                    {
                        oScoreNote._isFu = true;
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 3)
                    {
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 4)
                    {
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 2 / 3)
                    {
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 8)
                    {
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else if (oScoreNoteChord._lNoteTime <= ComDatas._oConfManager._oOption._usTimeBase / 4 / 3)
                    {
                        // Anything at or below a twelfth of the time base is drawn as a black
                        // head.
                        paintBlackScore(oScoreNote._enScoreColorType, oScoreNote._dNoteLeft, oScoreNote._dNoteTop, dTop);
                    }
                    else
                    {
                        // A duration matching none of the cases draws no head; Debug.Assert only
                        // stops debug builds.
                        Debug.Assert(false);
                    }

                    // isFu ends up holding only the last note's flag, and paintFu then places a
                    // dot beside every head of the list.
                    isFu = oScoreNote._isFu;
                }
                // 付点の処理
                if (isFu)
                {
                    paintFu(oValueList, dTop);
                }

            }


            // 棒線や間の線を描く
            {
                // Chord-wide ledger lines use the unshifted chord X and the tops found above;
                // shifted heads received their own lines during the shift stage.
                this.paintNoteChordMarkLine(oScoreNoteChord._dLeft, dTop, oScoreNoteChord._dHighNoteTop, oScoreNoteChord._dLowNoteTop, isSingle);


            }

            // Ties use the merged list, so a head dropped for sharing a position with its
            // predecessor gets no tie.
            this.paintTai(oValueList, oScoreNoteChord._isUp);


        }


        private void paintScoreLine(DFScoreNoteChord oScoreNoteChord, double dTop)
        {
            // Draws the stem as a black rectangle, then a flag bitmap for short durations, and
            // stores the stem's far end in _dTip. Stem width follows _iRate: 2.5 at 200 or more,
            // 1.5 at 100 or more, else 1.2.
            Rectangle oRectangle = new Rectangle();
            oRectangle.Fill = Brushes.Black;
            if (this._iRate >= 200)
            {
                oRectangle.Width = 2.5;
            }
            else if (this._iRate >= 100)
            {
                oRectangle.Width = 1.5;
            }
            else
            {
                oRectangle.Width = 1.2;
            }

            if (!oScoreNoteChord._isUp)
            {
                // A down stem starts 0.7 key heights below the high top and is 3.4 key heights
                // plus the span between high and low tops. Example with _dKeyHeight 10, high 120
                // and low 140: height 54, top 127, _dTip 181.
                double dHeight = this._dKeyHeight * 3.4 + (oScoreNoteChord._dLowNoteTop - oScoreNoteChord._dHighNoteTop);
                this.setChildElement(oRectangle,
                    dHeight,
                    oRectangle.Width * 1,
                    oScoreNoteChord._dLeft + this._dKeyHeight * 0.1,
                    oScoreNoteChord._dHighNoteTop + this._dKeyHeight * 0.7, dTop);
                // _dTip is stored even when setChildElement drops the stem for lying outside the
                // band.
                oScoreNoteChord._dTip = oScoreNoteChord._dHighNoteTop + this._dKeyHeight * 0.7 + dHeight;

                // Flags use three duration groups matching the ladder in paintNoteChordMark. Three
                // quarters, a half or a third of the time base take the 8 bitmaps; three eighths,
                // a quarter or a sixth take the 16 bitmaps; and three sixteenths, an eighth or a
                // twelfth take the 32 bitmaps. Down stems use the "_2" variants, placed near the
                // stem's lower end.
                if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 4 * 3 ||
                    oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 2 ||
                    oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 3)
                {
                    Image oImage = new Image();
                    oImage.Source = this._oScore8_2;
                    this.setChildElement(oImage,
                        this._dKeyHeight * 3.8, this._dKeyHeight * 3.8 / 3,
                        oScoreNoteChord._dLeft + this._dKeyHeight * 0.1,
                    oScoreNoteChord._dHighNoteTop + dHeight - this._dKeyHeight * 3,
                        dTop);

                }
                else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 8 * 3 ||
                   oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 4 ||
                   oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 2 / 3)
                {
                    Image oImage = new Image();
                    oImage.Source = this._oScore16_2;
                    this.setChildElement(oImage,
                        this._dKeyHeight * 4.5, this._dKeyHeight * 4.5 / 3,
                        oScoreNoteChord._dLeft - this._dKeyHeight * 0.08,
                    oScoreNoteChord._dHighNoteTop + dHeight - this._dKeyHeight * 3.5, dTop);

                }
                else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 16 * 3 ||
                 oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 8 ||
                 oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 4 / 3)
                {
                    Image oImage = new Image();
                    oImage.Source = this._oScore32_2;
                    this.setChildElement(oImage,
                        this._dKeyHeight * 4.5, this._dKeyHeight * 4.5 / 3,
                        oScoreNoteChord._dLeft - this._dKeyHeight * 0.08,
                    oScoreNoteChord._dHighNoteTop + dHeight - this._dKeyHeight * 3.5, dTop);

                }

            }
            else
            {
                // An up stem sits 1.13 key heights right of the chord X and starts 3 key heights
                // above the high top. With high 120, low 140 and _dKeyHeight 10, its top and _dTip
                // are 90 and its height is 55.5.
                double dHeight = this._dKeyHeight * 3.55 + (oScoreNoteChord._dLowNoteTop - oScoreNoteChord._dHighNoteTop);
                this.setChildElement(oRectangle,
                    dHeight,
                    oRectangle.Width * 1,
                    oScoreNoteChord._dLeft + this._dKeyHeight * 1.13,
                    oScoreNoteChord._dHighNoteTop - this._dKeyHeight * 3, dTop);
                oScoreNoteChord._dTip = oScoreNoteChord._dHighNoteTop - this._dKeyHeight * 3;

                if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 4 * 3 ||
                    oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 2 ||
                    oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 3)
                {
                    // Up-stem flags hang from near the stem top, 3.5 key heights above the high
                    // top and 1.2 key heights right of the chord X.
                    Image oImage = new Image();
                    oImage.Source = this._oScore8;
                    this.setChildElement(oImage,
                        this._dKeyHeight * 5.0, this._dKeyHeight * 5 / 4,
                        oScoreNoteChord._dLeft + this._dKeyHeight * 1.2,
                        oScoreNoteChord._dHighNoteTop - this._dKeyHeight * 3.5, dTop);

                }
                else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 8 * 3 ||
                   oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 4 ||
                   oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 2 / 3)
                {
                    Image oImage = new Image();
                    oImage.Source = this._oScore16;
                    this.setChildElement(oImage,
                        this._dKeyHeight * 5.0, this._dKeyHeight * 5 / 4,
                        oScoreNoteChord._dLeft + this._dKeyHeight * 1.2,
                        oScoreNoteChord._dHighNoteTop - this._dKeyHeight * 3.5, dTop);

                }
                else if (oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 16 * 3 ||
                 oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 8 ||
                 oScoreNoteChord._lNoteTime == ComDatas._oConfManager._oOption._usTimeBase / 4 / 3)
                {
                    Image oImage = new Image();
                    oImage.Source = this._oScore32;
                    this.setChildElement(oImage,
                        this._dKeyHeight * 5.0, this._dKeyHeight * 5 / 4,
                        oScoreNoteChord._dLeft + this._dKeyHeight * 1.2,
                        oScoreNoteChord._dHighNoteTop - this._dKeyHeight * 3.5, dTop);
                }
            }
        }

        /// <summary>
        /// ノートの間の描線
        /// </summary>
        /// <param name="dLeft">左上のX座標</param>
        /// <param name="dTop">左上のY座標</param>
        protected void paintNoteChordMarkLine(double dLeft, double dTop, double dHighNoteTop, double dLowNoteTop, bool isAll)
        {
            // Ledger lines are one key height apart. The upper ones start one key height above
            // dTop and continue upward while the line is still below dHighNoteTop; with dTop 100,
            // _dKeyHeight 10 and a high top of 75, lines go at 90 and 80.
            double dSetTop1 = dTop - this._dKeyHeight;
            for (; dSetTop1 > dHighNoteTop;)
            {
                paintNoteMarkLine(dLeft, dSetTop1, isAll, dTop);
                dSetTop1 = dSetTop1 - this._dKeyHeight;
            }

            // The lower ones start five key heights below dTop and continue while within half a
            // key height past dLowNoteTop; with a low top of 155, lines go at 150 and 160. Each
            // line still passes setChildElement's band test, so lines far from the staff can be
            // dropped.
            dSetTop1 = dTop + this._dKeyHeight * 5;
            for (; dSetTop1 <= dLowNoteTop + this._dKeyHeight / 2;)
            {
                paintNoteMarkLine(dLeft, dSetTop1, isAll, dTop);
                dSetTop1 = dSetTop1 + this._dKeyHeight;
            }
        }
        private void paintNoteMarkLine(double dSetLeft, double dSetTop, bool isAll, double dTop)
        {
            Rectangle oRectangle = new Rectangle();
            oRectangle.Fill = Brushes.Black;

            // Line thickness follows _iRate: 2.5, 2.0, 1.5 or 1.0 at the thresholds 200, 150 and
            // 100.
            if (this._iRate >= 200)
            {
                oRectangle.Height = 2.5;
            }
            else if (this._iRate >= 150)
            {
                oRectangle.Height = 2.0;
            }
            else if (this._iRate >= 100)
            {
                oRectangle.Height = 1.5;
            }
            else
            {
                oRectangle.Height = 1.0;
            }
            // isAll gives a wider line, 2.5 key heights starting half a key height left; otherwise
            // the line is 2 key heights starting a third of a key height left.
            if (isAll)
            {
                this.setChildElement(oRectangle, oRectangle.Height, this._dKeyHeight * 2.5, dSetLeft - this._dKeyHeight / 2, dSetTop, dTop);
            }
            else
            {
                this.setChildElement(oRectangle, oRectangle.Height, this._dKeyHeight * 2.0, dSetLeft - this._dKeyHeight / 3, dSetTop, dTop);
            }
        }

        /// <summary>
        /// 隣同士の音符間をつなぐ線の描画
        /// </summary>
        private void paintTai(List<DFScoreNote> oNoteList, bool isUp)
        {
            // For each note whose _oLastScoreNote is set, draws a filled crescent from that
            // earlier note's head to this head. The crescent is two quadratic Bezier curves that
            // share their end points but bulge by different amounts.
            for (int i = 0; i < oNoteList.Count; i++)
            {
                DFScoreNote oScoreNote = oNoteList[i];
                if (oScoreNote._oLastScoreNote == null)
                {
                    continue;
                }
                // isUp1 picks the arc side. A lone note arcs above unless the stem is up; in a
                // chord, the first half of the list arcs above and the rest below. With 3 notes
                // the half is 1.5, so indices 0 and 1 arc above and index 2 below.
                bool isUp1 = true;
                if (oNoteList.Count == 1)
                {
                    if (isUp)
                    {
                        isUp1 = false;
                    }
                }
                else
                {
                    double dNoteListCountHalf = (double)oNoteList.Count / (double)(2);

                    if (i >= dNoteListCountHalf)
                    {
                        isUp1 = false;
                    }
                }


                // The start X undoes the earlier head's sideways shift, adding a key height for a
                // left shift or subtracting one for a right shift. It then moves half a key height
                // right for the first and last notes of the list, or a full key height for inner
                // ones, plus one more for an inner head with _isFu that arcs above.
                double dTaiLeft = oScoreNote._oLastScoreNote._dNoteLeft + this._dKeyHeight * 0.2;

                if (oScoreNote._oLastScoreNote._enShiftType == EnShiftType.EnShiftType_Left)
                {
                    dTaiLeft = dTaiLeft + this._dKeyHeight;
                }
                else if (oScoreNote._oLastScoreNote._enShiftType == EnShiftType.EnShiftType_Right)
                {
                    dTaiLeft = dTaiLeft - this._dKeyHeight;
                }

                if (i == 0 || i == oNoteList.Count - 1)
                {
                    dTaiLeft = dTaiLeft + this._dKeyHeight / 2;
                }
                else
                {
                    dTaiLeft = dTaiLeft + this._dKeyHeight;

                    // 付点
                    if (oScoreNote._oLastScoreNote._isFu)
                    {
                        if (isUp1)
                        {
                            dTaiLeft = dTaiLeft + this._dKeyHeight;
                        }
                    }
                }


                double dTaiTop = 0;

                // Start Y: a shifted head uses its top plus half a key height. Otherwise, outer
                // notes sit 0.2 key heights above the top when arcing above and 1.2 below it
                // otherwise; inner notes sit 0.2 or 0.8 below the top.
                if (isUp1)
                {
                    if (oScoreNote._oLastScoreNote._enShiftType != EnShiftType.EnShiftType_NoSetting)
                    {
                        dTaiTop = oScoreNote._oLastScoreNote._dNoteTop + this._dKeyHeight / 2;
                    }
                    else if (i == 0 || i == oNoteList.Count - 1)
                    {

                        dTaiTop = oScoreNote._oLastScoreNote._dNoteTop - this._dKeyHeight * 0.2;
                    }
                    else
                    {

                        dTaiTop = oScoreNote._oLastScoreNote._dNoteTop + this._dKeyHeight * 0.2;
                    }
                }
                else
                {
                    if (oScoreNote._oLastScoreNote._enShiftType != EnShiftType.EnShiftType_NoSetting)
                    {
                        dTaiTop = oScoreNote._oLastScoreNote._dNoteTop + this._dKeyHeight / 2;
                    }
                    else if (i == 0 || i == oNoteList.Count - 1)
                    {
                        dTaiTop = oScoreNote._oLastScoreNote._dNoteTop + this._dKeyHeight * 1.2;
                    }
                    else
                    {
                        dTaiTop = oScoreNote._oLastScoreNote._dNoteTop + this._dKeyHeight * 0.8;
                    }
                }


                // The end point follows the same rules for this note, except that inner notes get
                // no extra key height to the right.
                double dTaiLeft1 = oScoreNote._dNoteLeft + this._dKeyHeight * 0.2;

                if (oScoreNote._enShiftType == EnShiftType.EnShiftType_Left)
                {
                    dTaiLeft1 = dTaiLeft1 + this._dKeyHeight;
                }
                else if (oScoreNote._enShiftType == EnShiftType.EnShiftType_Right)
                {
                    dTaiLeft1 = dTaiLeft1 - this._dKeyHeight;
                }

                if (i == 0 || i == oNoteList.Count - 1)
                {
                    dTaiLeft1 = dTaiLeft1 + this._dKeyHeight / 2;
                }



                double dTaiTop1 = 0;

                if (isUp1)
                {
                    if (oScoreNote._enShiftType != EnShiftType.EnShiftType_NoSetting)
                    {
                        dTaiTop1 = oScoreNote._dNoteTop + this._dKeyHeight / 2;
                    }
                    else if (i == 0 || i == oNoteList.Count - 1)
                    {

                        dTaiTop1 = oScoreNote._dNoteTop - this._dKeyHeight * 0.2;
                    }
                    else
                    {

                        dTaiTop1 = oScoreNote._dNoteTop + this._dKeyHeight * 0.2;
                    }
                }
                else
                {
                    if (oScoreNote._enShiftType != EnShiftType.EnShiftType_NoSetting)
                    {
                        dTaiTop1 = oScoreNote._dNoteTop + this._dKeyHeight / 2;
                    }
                    else if (i == 0 || i == oNoteList.Count - 1)
                    {
                        dTaiTop1 = oScoreNote._dNoteTop + this._dKeyHeight * 1.2;
                    }
                    else
                    {
                        dTaiTop1 = oScoreNote._dNoteTop + this._dKeyHeight * 0.8;
                    }
                }



                // The tie is drawn only when the start X is not negative and the end Y less one
                // and a half key heights is not negative. Unlike the other glyphs, the path is
                // added to the canvas directly and does not go through setChildElement.
                if (dTaiLeft >= 0 &&
                    dTaiTop1 - this._dKeyHeight * 1.5 >= 0 &&
                    dTaiTop1 - this._dKeyHeight * 1.5 > dTaiTop1 - this._dKeyMiddleHeight &&
                    dTaiTop1 + this._dKeyHeight * 1.5 < dTaiTop1 + this._dKeyHeight * 4 + this._dKeyMiddleHeight)
                {

                    Path oPath = new Path();
                    oPath.Stroke = Brushes.Black;
                    oPath.StrokeThickness = 0.5;
                    oPath.Fill = Brushes.Black;
                    PathGeometry oPathGeometry = new PathGeometry();
                    PathFigure oPathFigure = new PathFigure();
                    oPathFigure.StartPoint = new Point(dTaiLeft, dTaiTop);
                    QuadraticBezierSegment oQuadraticBezierSegment = new QuadraticBezierSegment();
                    QuadraticBezierSegment oQuadraticBezierSegment1 = new QuadraticBezierSegment();
                    // Both control points sit midway between the two X values, 1.3 and 1.5 key
                    // heights beyond the end Y on the arc side. The figure runs out along the
                    // first curve and back along the second, enclosing a shape about a tenth of a
                    // key height thick at its middle when both ends are level.
                    if (isUp1)
                    {
                        oQuadraticBezierSegment.Point1 = new Point(dTaiLeft + (dTaiLeft1 - dTaiLeft) / 2, dTaiTop1 - this._dKeyHeight * 1.3);
                        oQuadraticBezierSegment1.Point1 = new Point(dTaiLeft + (dTaiLeft1 - dTaiLeft) / 2, dTaiTop1 - this._dKeyHeight * 1.5);
                    }
                    else
                    {
                        oQuadraticBezierSegment.Point1 = new Point(dTaiLeft + (dTaiLeft1 - dTaiLeft) / 2, dTaiTop1 + this._dKeyHeight * 1.3);
                        oQuadraticBezierSegment1.Point1 = new Point(dTaiLeft + (dTaiLeft1 - dTaiLeft) / 2, dTaiTop1 + this._dKeyHeight * 1.5);
                    }
                    oQuadraticBezierSegment.Point2 = new Point(dTaiLeft1, dTaiTop1);
                    oQuadraticBezierSegment1.Point2 = new Point(dTaiLeft, dTaiTop);
                    oPathFigure.Segments.Add(oQuadraticBezierSegment);
                    oPathFigure.Segments.Add(oQuadraticBezierSegment1);
                    oPathGeometry.Figures.Add(oPathFigure);
                    oPath.Data = oPathGeometry;
                    this._oCanvas.Children.Add(oPath);
                }


            }

        }


        /// <summary>
        /// 音符を描画する
        /// </summary>
        protected void paintAllScore(EnScoreColorType enScoreColorType, double dSetLeft, double dSetTop, double dTop)
        {
            // Picks the _oScoreAll bitmap by colour type; any other colour type leaves Source
            // null. The head is one key height tall and two wide at the given point.
            Image oImage = new Image();
            switch (enScoreColorType)
            {
                case EnScoreColorType.EnScoreColorType_Normal:
                    oImage.Source = this._oScoreAll;
                    break;
                case EnScoreColorType.EnScoreColorType_Blue:
                    oImage.Source = this._oScoreAllBlue;
                    break;
                case EnScoreColorType.EnScoreColorType_Red:
                    oImage.Source = this._oScoreAllRed;
                    break;
            }

            this.setChildElement(oImage, this._dKeyHeight, this._dKeyHeight * 2, dSetLeft, dSetTop, dTop);

        }
        private void paintWhiteScore(EnScoreColorType enScoreColorType, double dSetLeft, double dSetTop, double dTop)
        {
            Image oImage = new Image();
            switch (enScoreColorType)
            {
                case EnScoreColorType.EnScoreColorType_Normal:
                    oImage.Source = this._oScoreWhite;
                    break;
                case EnScoreColorType.EnScoreColorType_Blue:
                    oImage.Source = this._oScoreWhiteBlue;
                    break;
                case EnScoreColorType.EnScoreColorType_Red:
                    oImage.Source = this._oScoreWhiteRed;
                    break;
            }

            // White and black heads share one size, 1.15 by 1.35 key heights, raised a tenth of a
            // key height above dSetTop.
            this.setChildElement(oImage, this._dKeyHeight * 1.15, this._dKeyHeight * 1.35, dSetLeft, dSetTop - this._dKeyHeight * 0.1, dTop);

        }

        private void paintBlackScore(EnScoreColorType enScoreColorType, double dSetLeft, double dSetTop, double dTop)
        {
            Image oImage = new Image();
            switch (enScoreColorType)
            {
                case EnScoreColorType.EnScoreColorType_Normal:
                    oImage.Source = this._oScoreBlack;
                    break;
                case EnScoreColorType.EnScoreColorType_Blue:
                    oImage.Source = this._oScoreBlackBlue;
                    break;
                case EnScoreColorType.EnScoreColorType_Red:
                    oImage.Source = this._oScoreBlackRed;
                    break;
            }

            this.setChildElement(oImage, this._dKeyHeight * 1.15, this._dKeyHeight * 1.35, dSetLeft, dSetTop - this._dKeyHeight * 0.1, dTop);
        }

        private void paintDrumScore(double dSetLeft, double dSetTop, double dTop)
        {
            Image oImage = new Image();
            oImage.Source = this._oScoreDrum;
            // The drum glyph uses the same size but is shifted half a key height right of
            // dSetLeft.
            this.setChildElement(oImage, this._dKeyHeight * 1.15, this._dKeyHeight * 1.35, dSetLeft + this._dKeyHeight * 0.5, dSetTop - this._dKeyHeight * 0.1, dTop);
        }

        private void paintFu(List<DFScoreNote> oNoteList, double dTop)
        {
            // Places one dot per note, all in one column 1.5 key heights right of the rightmost
            // head. The rightmost X is found with 0 as the not-yet-set marker, so a head at
            // exactly X 0 is treated as unset and replaced by the next one.
            double dLeft = 0;
            foreach (DFScoreNote oScoreNote in oNoteList)
            {
                if (dLeft == 0)
                {
                    dLeft = oScoreNote._dNoteLeft;
                }
                else
                {
                    if (oScoreNote._dNoteLeft > dLeft)
                    {
                        dLeft = oScoreNote._dNoteLeft;
                    }
                }
            }


            double dSetHeight = 0;

            // Dot diameter follows _iRate: 8 at 200 or more, 6 at 150 or more, 4 at 75 or more,
            // else 2.
            if (this._iRate >= 200)
            {
                dSetHeight = 8.0;
            }
            else if (this._iRate >= 150)
            {
                dSetHeight = 6.0;
            }
            else if (this._iRate >= 100)
            {
                dSetHeight = 4;
            }
            else if (this._iRate >= 75)
            {
                dSetHeight = 4;
            }
            else
            {
                dSetHeight = 2;
            }



            // 付点の位置ここで時速して描く
            double dTopBack = 0;

            foreach (DFScoreNote oScoreNote in oNoteList)
            {
                double dSetTop = 0;

                // Even positions centre the dot half a key height below the head top, and odd ones
                // on the head top itself. Example with _dKeyHeight 10, diameter 4 and a top of
                // 100: an even position gives 103 and an odd one 98.
                if (oScoreNote._iNotePosition % 2 == 0)
                {
                    dSetTop = oScoreNote._dNoteTop + this._dKeyHeight / 2 - dSetHeight / 2;
                }
                else
                {
                    dSetTop = oScoreNote._dNoteTop - dSetHeight / 2;
                }

                // 楽譜の線の所だったら楽譜の線を避ける
                if (dSetTop == dTopBack)
                {
                    // A dot that would land exactly on the previous note's dot moves one key
                    // height down, so two even-position heads both at 100 give 103 and 113. Only
                    // the immediately preceding dot is compared, using exact double equality.
                    dSetTop = dSetTop + this._dKeyHeight;
                }
                dTopBack = dSetTop;


                Ellipse oEllipse = new Ellipse();
                oEllipse.Fill = Brushes.Black;

                oEllipse.Height = dSetHeight;
                oEllipse.Width = dSetHeight;
                setChildElement(oEllipse, dSetHeight, dSetHeight, dLeft + this._dKeyHeight * 1.5, dSetTop, dTop);
            }
        }
    }
}
