/*
 * Draws the selected tracks as staff notation on a canvas: drum staffs, treble and bass staffs
 * stacked downward, with measure lines, notes, rests, triplet marks, a clef and key signature
 * header and measure numbers along the top. paint sizes the scroll ranges in setSizeSet and then
 * calls paintScoreCanvas, while the scroll handlers call paintScoreCanvas alone. Notes run from
 * the track's note-on list through roundNoteTime and makeNoteChordList, which groups them into
 * chords, cuts overlaps, splits them at measure lines into writable lengths joined by ties and
 * sets staff positions and accidentals through setScoreNotePosition. paintStaff then fills the
 * gaps with rests and hands each chord to the base drawing. X positions put the header width
 * before time zero, so the header scrolls with the notes.
 */
using MuLogical;
using MuLogicalMid;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MuLogicalWpf
{
    /// <summary>
    /// DFScoreControl.xaml の相互作用ロジック
    /// 選択トラックを時間に沿って五線に描く
    /// </summary>
    public partial class DFScoreControl : MuLogicalScoreUserControl
    {
        #region メンバ変数
        /// <summary>
        /// 音符を丸める刻み(Tick)
        /// </summary>
        public long _lRoundTime;
        /// <summary>
        /// 3連符を丸める刻み(Tick)
        /// </summary>
        public long _lRoundTime3;
        /// <summary>
        /// 3連符を含めないときtrue
        /// </summary>
        public bool _isNot3Ren;
        /// <summary>
        /// 五線の左の見出し(音部記号と調号)の幅
        /// </summary>
        private double _dHeaderWidth;
        #endregion

        /// <summary>
        /// Only the 100% sizes are set here; the scaled sizes are worked out from the rates on
        /// every paint, and the canvas and scroll bars are handed to the base class in the Loaded
        /// handler.
        /// </summary>
        public DFScoreControl()
        {
            // 100%のときの大きさ。setSizeSetで倍率をかける
            _dDefaultKeyHeight = 8.0;           // 五線の間隔
            _dDefaultTopHeaderHeight = 15.0;    // 小節番号の高さ
            _dDefaultTimeBaseWidth = 80.0;      // 4分音符の幅
            _dDefaultKeyMiddleHeight = 40.0;    // 五線の上下の余白
            _dDefaultTimeHeaderWidth = 54.0;    // 音部記号の幅

            InitializeComponent();
        }

        /// <summary>
        /// 設定から表示状態の設定
        /// </summary>
        public void setDispFromConf()
        {
            // Both the vertical rate and the horizontal rate come from the saved display state,
            // and setConfFromDisp writes them back.
            this._iRate = ComDatas._oConfManager._oDispState._iScoreRate;
            setRateComboBox(comboBoxRate);
            setRateHorizontal(ComDatas._oConfManager._oDispState._iScoreRateHorizontal, buttonPlus, buttonMinus);
        }

        /// <summary>
        /// 表示状態から設定の設定
        /// </summary>
        public void setConfFromDisp()
        {
            // The current rates are stored so setDispFromConf can restore the same zoom later.
            ComDatas._oConfManager._oDispState._iScoreRate = this._iRate;
            ComDatas._oConfManager._oDispState._iScoreRateHorizontal = this._iRateHorizontal;
        }

        /// <summary>
        /// Canvas上のX座標から時間を取得する
        /// </summary>
        protected override long getTimeFromXPosition(double X)
        {
            // 見出しは曲の先頭の前にあり、音符と一緒にスクロールする
            return (long)((X - _dHeaderWidth + _oScrollBarH.Value) * (double)_oDawFile._usTimeBase / _dTimeBaseWidth);
        }

        /// <summary>
        /// 時間からCanvas上のX座標を取得する
        /// </summary>
        protected override double getXPositionFromTime(long lTime)
        {
            // Inverse of getTimeFromXPosition: at 100%, with the header 54 + 9 * 8 = 126 wide, a
            // time base of 480 and no scroll, tick 480 maps to 126 + 80 = 206.
            return _dHeaderWidth + (double)lTime / (double)_oDawFile._usTimeBase * _dTimeBaseWidth - _oScrollBarH.Value;
        }

        /// <summary>
        /// キャンバスを描画
        /// </summary>
        public override void paint()
        {
            // 読込前(キャンバス未設定)は描かない
            if (_oDawFile == null || _oCanvas == null)
            {
                // With no file or no canvas, nothing is drawn and _isLoad keeps its value.
                return;
            }
            // 描画中はスクロールバー等の変更イベントで描画し直さない
            _isLoad = false;
            // A canvas not yet laid out has zero width, and drawing then would size the scroll
            // bars from nothing.
            if (canvasScore.ActualWidth != 0)
            {
                // Sizes must be set before drawing, because every position below uses the scaled
                // heights and widths.
                setSizeSet();
                paintScoreCanvas();
            }
            // Handlers that check _isLoad respond again only after drawing is done.
            _isLoad = true;
        }

        /// <summary>
        /// サイズ設定
        /// </summary>
        private void setSizeSet()
        {
            // The measure number band keeps its fixed height at every zoom.
            _dKeyTopHeaderHeight = _dDefaultTopHeaderHeight;
            _dKeyHeight = _dDefaultKeyHeight * _iRate / 100.0;
            _dKeyMiddleHeight = _dDefaultKeyMiddleHeight * _iRate / 100.0;
            _dTimeHeaderWidth = _dDefaultTimeHeaderWidth * _iRate / 100.0;
            // One key signature mark takes a sixth of the clef width, 9 at 100%.
            _dArtiWidth = _dTimeHeaderWidth / 6;
            // Note spacing scales by both rates; for example 100% and 150% horizontal give 80 *
            // 1.0 * 1.5 = 120 per quarter note.
            _dTimeBaseWidth = _dDefaultTimeBaseWidth * _iRate / 100.0 * _iRateHorizontal / 100.0;
            // 見出しは音部記号と7個までの調号
            _dHeaderWidth = _dTimeHeaderWidth + _dArtiWidth * 8;

            // 横は曲の長さ分、表示幅より小さくはしない
            double dValue = _dTimeBaseWidth * (_oDawFile.getMaxTrckTime() / (long)_oDawFile._usTimeBase);
            // A short song still gets at least a canvas width of horizontal range.
            if (dValue < canvasScore.ActualWidth)
            {
                scrollBarH.Maximum = canvasScore.ActualWidth;
            }
            else
            {
                scrollBarH.Maximum = dValue;
            }
            // The viewport is set to five times the visible width.
            scrollBarH.ViewportSize = canvasScore.ActualWidth * 5;

            // 縦は全トラックの五線の高さから表示高さを引いた分
            int iStaffCount = 0;
            // A track with both treble and bass staffs takes two staffs; any other track takes
            // one, matching what paintScoreCanvas stacks.
            foreach (int iTrckNo in _oSelectTrckNoList)
            {
                DawTrckData oTrckData = _oDawFile.getTrckData(iTrckNo);
                if (!oTrckData._isDrum && oTrckData._isToScore && oTrckData._isHeScore)
                {
                    iStaffCount += 2;
                }
                else
                {
                    iStaffCount += 1;
                }
            }
            // For example at 100% with 3 staffs the content is 15 + (40 + 32) * 3 + 40 = 271 high,
            // so a 200-high canvas scrolls by 71.
            dValue = _dKeyTopHeaderHeight + (_dKeyMiddleHeight + _dKeyHeight * 4) * iStaffCount + _dKeyMiddleHeight - canvasScore.ActualHeight;
            if (dValue < 0)
            {
                // When every staff fits, vertical scrolling is turned off by a zero range.
                scrollBarV.Maximum = 0;
            }
            else
            {
                scrollBarV.Maximum = dValue;
            }
            // Vertical viewport matches the visible height, unlike the horizontal one.
            scrollBarV.ViewportSize = canvasScore.ActualHeight;
        }

        /// <summary>
        /// 指定時間を含む小節の先頭と次の小節の先頭
        /// </summary>
        /// <param name="lTime">時間</param>
        /// <param name="iMeasure">小節番号</param>
        /// <param name="lMeasureTime">小節の先頭</param>
        /// <param name="lNextMeasureTime">次の小節の先頭</param>
        private void getMeasureTime(long lTime, ref int iMeasure, ref long lMeasureTime, ref long lNextMeasureTime)
        {
            int iSpur = 0;
            int iRest = 0;
            int iDenominator = 4;
            int iNumerator = 4;
            // Starting values of 4 for the rhythm are passed by ref to getMeasureAndRhythm
            // together with the measure, the 1-based beat and the tick within the beat.
            _oDawFile.getMeasureAndRhythm(ref iMeasure, ref iSpur, ref iRest, ref iDenominator, ref iNumerator, lTime);
            // 拍と拍内のTickを戻すと小節の先頭(拍は1から数える)
            long lBeatTime = _oDawFile._usTimeBase * 4 / iDenominator;
            // For example with a time base of 480 in 3/4, a tick of 2000 reported as beat 2 and
            // rest 80 gives 2000 - 480 - 80 = 1440, and the next measure starts at 1440 + 480 * 3
            // = 2880.
            lMeasureTime = lTime - (iSpur - 1) * lBeatTime - iRest;
            lNextMeasureTime = lMeasureTime + lBeatTime * iNumerator;
        }

        /// <summary>
        /// 楽譜を描画(選択トラックごとに、音部記号の指定で五線を並べる)
        /// </summary>
        private void paintScoreCanvas()
        {
            // Every element is rebuilt from scratch on each draw, so nothing from an earlier
            // scroll position stays behind.
            canvasScore.Children.Clear();
            // キャンバスを消したのでカーソル線も消えている
            _isCursorLineShow = false;

            // The visible time range limits the measures, notes and rests built below.
            long lLeftTime = getTimeFromXPosition(0);
            long lRightTime = getTimeFromXPosition(canvasScore.ActualWidth);
            // The left edge lies over the header before time zero, which would give a negative
            // time, so it is clamped to the song start.
            if (lLeftTime < 0)
            {
                lLeftTime = 0;
            }

            // The first staff's top line sits below the measure number band and its margin,
            // shifted up by the vertical scroll.
            double dTop = _dKeyTopHeaderHeight + _dKeyMiddleHeight - scrollBarV.Value;
            foreach (int iTrckNo in _oSelectTrckNoList)
            {
                DawTrckData oTrckData = _oDawFile.getTrckData(iTrckNo);
                // Only the first staff of a track gets the track name label.
                bool isFirst = true;
                if (oTrckData._isDrum)
                {
                    // A drum track gets one staff for all notes 0 to 127, drawn as treble so the
                    // drum table's treble positions apply.
                    paintStaff(oTrckData, true, 0, 127, dTop, lLeftTime, lRightTime, isFirst);
                    dTop += _dKeyHeight * 4 + _dKeyMiddleHeight;
                }
                else
                {
                    // Each staff added here moves dTop down by four line gaps plus one margin, the
                    // same step setSizeSet counts.
                    if (oTrckData._isToScore)
                    {
                        // へ音もあるときは中央のド(60)から上をト音に書く
                        ushort usMinNote = 0;
                        if (oTrckData._isHeScore)
                        {
                            // With both staffs, notes 60 and up go to treble and 59 and below to
                            // bass, so no note is drawn twice.
                            usMinNote = 60;
                        }
                        paintStaff(oTrckData, true, usMinNote, 127, dTop, lLeftTime, lRightTime, isFirst);
                        dTop += _dKeyHeight * 4 + _dKeyMiddleHeight;
                        isFirst = false;
                    }
                    if (oTrckData._isHeScore)
                    {
                        ushort usMaxNote = 127;
                        if (oTrckData._isToScore)
                        {
                            // Bass alone takes the full range; with treble it stops just below
                            // middle C.
                            usMaxNote = 59;
                        }
                        paintStaff(oTrckData, false, 0, usMaxNote, dTop, lLeftTime, lRightTime, isFirst);
                        dTop += _dKeyHeight * 4 + _dKeyMiddleHeight;
                    }
                }
            }

            // 小節番号(五線の縦スクロールの上に描く)
            Rectangle oHeaderRect = new Rectangle();
            // The band is added after the staffs, so it covers any staff scrolled up into the
            // measure number area.
            oHeaderRect.Margin = new Thickness(0, 0, 0, 0);
            oHeaderRect.Width = canvasScore.ActualWidth;
            oHeaderRect.Height = _dKeyTopHeaderHeight;
            oHeaderRect.Fill = new SolidColorBrush(Color.FromArgb(255, ComDatas._bBackColors[0], ComDatas._bBackColors[1], ComDatas._bBackColors[2]));
            canvasScore.Children.Add(oHeaderRect);
            int iMeasure = 0;
            long lMeasureTime = 0;
            long lNextMeasureTime = 0;
            // Numbering starts at the measure that holds the left edge.
            getMeasureTime(lLeftTime, ref iMeasure, ref lMeasureTime, ref lNextMeasureTime);
            while (lMeasureTime <= lRightTime)
            {
                double dLeft = getXPositionFromTime(lMeasureTime);
                // A measure whose start lies left of the canvas gets no number.
                if (dLeft >= 0)
                {
                    Label oLabel = new Label();
                    oLabel.Content = string.Format("{0}", iMeasure);
                    oLabel.FontSize = 10;
                    oLabel.Padding = new Thickness(2, 0, 0, 0);
                    oLabel.Height = _dKeyTopHeaderHeight;
                    oLabel.Margin = new Thickness(dLeft, 0, 0, 0);
                    oLabel.Foreground = new SolidColorBrush(Color.FromArgb(255, ComDatas._bForeColors[0], ComDatas._bForeColors[1], ComDatas._bForeColors[2]));
                    canvasScore.Children.Add(oLabel);
                }
                // Asking for the measure at the next measure's start steps one measure at a time,
                // so changes of rhythm are followed.
                getMeasureTime(lNextMeasureTime, ref iMeasure, ref lMeasureTime, ref lNextMeasureTime);
            }

            // Clearing the canvas removed the cursor line, so it is drawn again.
            showCursor();
        }

        /// <summary>
        /// 五線1段を描画
        /// </summary>
        /// <param name="oTrckData">トラック</param>
        /// <param name="isTo">ト音記号ならtrue、へ音記号ならfalse</param>
        /// <param name="usMinNote">この段に書く一番低い音</param>
        /// <param name="usMaxNote">この段に書く一番高い音</param>
        /// <param name="dTop">五線の一番上の線のY座標</param>
        /// <param name="lLeftTime">表示の左端の時間</param>
        /// <param name="lRightTime">表示の右端の時間</param>
        /// <param name="isFirst">トラックの最初の段(トラック名を書く)</param>
        private void paintStaff(DawTrckData oTrckData, bool isTo, ushort usMinNote, ushort usMaxNote, double dTop, long lLeftTime, long lRightTime, bool isFirst)
        {
            // 表示範囲の外の段は描かない
            if (dTop + _dKeyHeight * 4 + _dKeyMiddleHeight < 0 || dTop - _dKeyMiddleHeight > canvasScore.ActualHeight)
            {
                // A staff whose area, margins included, lies fully above or below the canvas is
                // skipped, which keeps scrolling long scores cheap.
                return;
            }

            // 小節線
            int iMeasure = 0;
            long lMeasureTime = 0;
            long lNextMeasureTime = 0;
            // Lines are drawn from the measure holding the left edge up to the right edge.
            getMeasureTime(lLeftTime, ref iMeasure, ref lMeasureTime, ref lNextMeasureTime);
            // Rests start at this first visible measure, not at the song start.
            long lFirstMeasureTime = lMeasureTime;
            while (lMeasureTime <= lRightTime)
            {
                Rectangle oMeasureLine = new Rectangle();
                oMeasureLine.Fill = Brushes.Black;
                // Each line spans the four gaps of the staff and sits half a gap left of the
                // measure start, so the first note of a measure clears it.
                setChildElement(oMeasureLine, _dKeyHeight * 4, 1, getXPositionFromTime(lMeasureTime) - _dKeyHeight / 2, dTop, dTop);
                getMeasureTime(lNextMeasureTime, ref iMeasure, ref lMeasureTime, ref lNextMeasureTime);
            }

            // 音符と休符
            List<DFScoreNoteChord> oNoteChordList = makeNoteChordList(oTrckData, isTo, usMinNote, usMaxNote, dTop, lLeftTime, lRightTime);
            // lRestTime tracks where the latest note ends; any chord starting after it leaves a
            // gap to fill with rests.
            long lRestTime = lFirstMeasureTime;
            foreach (DFScoreNoteChord oScoreNoteChord in oNoteChordList)
            {
                if (oScoreNoteChord._lStartTime > lRestTime)
                {
                    paintRest(lRestTime, oScoreNoteChord._lStartTime, dTop, lRightTime);
                }
                // The rest start moves only forward.
                if (oScoreNoteChord._lStartTime + oScoreNoteChord._lNoteTime > lRestTime)
                {
                    lRestTime = oScoreNoteChord._lStartTime + oScoreNoteChord._lNoteTime;
                }
                // The base class draws the chord's heads, stems, accidentals and ties.
                paintNoPipeNoteChord(oScoreNoteChord, dTop);
            }
            // 最後の音符の後はその小節の終わりまで
            getMeasureTime(lRestTime, ref iMeasure, ref lMeasureTime, ref lNextMeasureTime);
            // When the last note ends on a measure line the measure is already full; otherwise
            // rests run to that measure's end.
            if (lMeasureTime != lRestTime)
            {
                paintRest(lRestTime, lNextMeasureTime, dTop, lRightTime);
            }

            // 3連符のまとまりに「3」を書く
            foreach (DFScoreNote3Ren oScoreNote3Ren in makeNote3RenList(oNoteChordList))
            {
                // makeNote3RenList creates a group only when adding its first chord, so every
                // group holds at least one chord.
                DFScoreNoteChord oFirstChord = oScoreNote3Ren._oNoteChordList[0];
                DFScoreNoteChord oLastChord = oScoreNote3Ren._oNoteChordList[oScoreNote3Ren._oNoteChordList.Count - 1];
                Label oLabel3 = new Label();
                oLabel3.Content = "3";
                oLabel3.FontSize = _dKeyHeight * 1.2;
                oLabel3.Padding = new Thickness(0, 0, 0, 0);
                oLabel3.HorizontalContentAlignment = HorizontalAlignment.Center;
                double dLeft = getXPositionFromTime(oFirstChord._lStartTime);
                // The label reaches from the first chord's start to about one head width past the
                // last chord's start, and sits three gaps above the top line.
                double dRight = getXPositionFromTime(oLastChord._lStartTime) + _dKeyHeight * 1.35;
                setChildElement(oLabel3, _dKeyHeight * 2, dRight - dLeft, dLeft, dTop - _dKeyHeight * 3, dTop);
            }

            // 見出し(曲の先頭の前に白地で描き、五線を通す)
            double dHeaderLeft = getXPositionFromTime(0) - _dHeaderWidth;
            // The white header is drawn over the notes and measure lines that would show before
            // time zero.
            Rectangle oHeaderRect = new Rectangle();
            oHeaderRect.Fill = Brushes.White;
            oHeaderRect.Margin = new Thickness(dHeaderLeft, dTop - _dKeyMiddleHeight, 0, 0);
            oHeaderRect.Width = _dHeaderWidth;
            oHeaderRect.Height = _dKeyHeight * 4 + _dKeyMiddleHeight * 2;
            canvasScore.Children.Add(oHeaderRect);

            // Staff lines span the full canvas width and are added after the header, so they run
            // through it.
            for (int iNo = 0; iNo < 5; iNo++)
            {
                Rectangle oRectangle = new Rectangle();
                oRectangle.Fill = Brushes.Black;
                oRectangle.Height = 1;
                oRectangle.Width = canvasScore.ActualWidth;
                oRectangle.Margin = new Thickness(0, dTop + _dKeyHeight * iNo, 0, 0);
                canvasScore.Children.Add(oRectangle);
            }

            if (isFirst)
            {
                Label oLabelTrck = new Label();
                // Channel 127 gets only the track name; other channels show a 1-based number, so
                // channel 9 gives "Ch10-" plus the name.
                if (oTrckData._usChannelNo == 127)
                {
                    oLabelTrck.Content = oTrckData._sTrckName;
                }
                else
                {
                    oLabelTrck.Content = string.Format("Ch{0}-{1}", oTrckData._usChannelNo + 1, oTrckData._sTrckName);
                }
                oLabelTrck.FontSize = 10;
                oLabelTrck.Padding = new Thickness(2, 0, 0, 0);
                oLabelTrck.Margin = new Thickness(0, dTop - _dKeyMiddleHeight, 0, 0);
                canvasScore.Children.Add(oLabelTrck);
            }

            // 打楽器は音部記号と調号を書かない
            if (oTrckData._isDrum)
            {
                // Drum staffs get no clef and no key signature.
                return;
            }
            Image oImageClef = new Image();
            if (isTo)
            {
                oImageClef.Source = _oScoreTo;
                // The treble clef image is 7.3 gaps tall and starts 1.55 gaps above the top line
                // so it overhangs the staff; the bass clef is 3.2 gaps tall from the top line.
                setChildElement(oImageClef, _dKeyHeight * 7.3, _dKeyHeight * 7.3, dHeaderLeft + _dTimeHeaderWidth / 5, dTop - _dKeyHeight * 1.55, dTop);
            }
            else
            {
                oImageClef.Source = _oScoreHe;
                setChildElement(oImageClef, _dKeyHeight * 3.2, _dKeyHeight * 3.2, dHeaderLeft + _dTimeHeaderWidth / 5, dTop, dTop);
            }

            // 調号は曲の先頭のもの
            MidMetaData oMidArtiData = _oDawFile.getArti(0);
            // With no key event at the song start, the header shows the clef only.
            if (oMidArtiData != null)
            {
                List<ushort> usArtiNoteList = new List<ushort>();
                EnNoteMark enArtiNoteMark = EnNoteMark.EnNoteMark_Sharp;
                // A negative key count means flats, a positive one sharps.
                if (oMidArtiData._sArtiNum < 0)
                {
                    enArtiNoteMark = EnNoteMark.EnNoteMark_Flat;
                }
                // The note list for the marks depends on the clef, so treble and bass marks sit on
                // different lines.
                ComUtil.getArtiMark(oMidArtiData._sArtiNum, isTo, usArtiNoteList);
                // Marks start one mark width after the clef.
                paintArti(enArtiNoteMark, usArtiNoteList, isTo, dHeaderLeft + _dTimeHeaderWidth + _dArtiWidth, dTop);
            }
        }

        /// <summary>
        /// 音符の発音位置と長さを刻みに丸める
        /// 3連符を含めるときは、始まりと終わりが3連符の刻みに近く、3連符3つ分より短い音を3連符とする
        /// </summary>
        /// <param name="lOnTime">発音位置</param>
        /// <param name="lOffTime">消音位置</param>
        /// <param name="lStartTime">丸めた発音位置</param>
        /// <param name="lEndTime">丸めた消音位置</param>
        /// <param name="is3Ren">3連符ならtrue</param>
        private void roundNoteTime(long lOnTime, long lOffTime, ref long lStartTime, ref long lEndTime, ref bool is3Ren)
        {
            // lUnitTime is the grid the note finally uses; it sets the minimum length given to a
            // zero-length note.
            long lUnitTime = _lRoundTime;
            // Both ends are snapped to the plain grid first, and this is the result when triplets
            // are off or do not fit better.
            lStartTime = ComUtil.roundInputTimeUnit(lOnTime, (int)_lRoundTime);
            lEndTime = ComUtil.roundInputTimeUnit(lOffTime, (int)_lRoundTime);
            is3Ren = false;
            // When triplets are allowed, both ends are also snapped to the triplet grid to compare
            // errors.
            if (!_isNot3Ren)
            {
                long lStartTime3 = ComUtil.roundInputTimeUnit(lOnTime, (int)_lRoundTime3);
                long lEndTime3 = ComUtil.roundInputTimeUnit(lOffTime, (int)_lRoundTime3);
                // ずれが同じときは普通の音符。3連符は3つ分の刻みより短い音だけ
                if (Math.Abs(lOnTime - lStartTime3) + Math.Abs(lOffTime - lEndTime3) < Math.Abs(lOnTime - lStartTime) + Math.Abs(lOffTime - lEndTime)
                    && lEndTime3 - lStartTime3 < _lRoundTime3 * 3)
                {
                    // The triplet grid wins only when its total error is strictly smaller and the
                    // note spans less than three triplet units; for example with grids of 120 and
                    // 160, a note from 160 to 320 has no triplet error but does have plain grid
                    // error, and its 160 is below 480.
                    lUnitTime = _lRoundTime3;
                    lStartTime = lStartTime3;
                    lEndTime = lEndTime3;
                    is3Ren = true;
                }
            }
            // 刻みより短い音も1刻みは書く
            if (lEndTime <= lStartTime)
            {
                // A note that rounds to nothing still gets one unit, so it is drawn.
                lEndTime = lStartTime + lUnitTime;
            }
        }

        /// <summary>
        /// 音価の一覧(長い順)。基底の描画が書き分ける長さのみ
        /// </summary>
        /// <param name="is3Ren">3連符の音価</param>
        /// <param name="isRest">休符(付点と全音符の3連なし)</param>
        /// <returns>音価(Tick)</returns>
        private List<long> getNoteTimeList(bool is3Ren, bool isRest)
        {
            // Lengths come from the options' time base; for 480 the plain note list is 1920, 1440,
            // 960, 720, 480, 360, 240, 180, 120 and 60.
            long lTimeBase = ComDatas._oConfManager._oOption._usTimeBase;
            List<long> oNoteTimeList = new List<long>();
            // For 480 the triplet list is 1280, 640, 320, 160, 80 and 40.
            if (is3Ren)
            {
                // 全音符の3連(2分音符3つ分)の休符は無い
                if (!isRest)
                {
                    oNoteTimeList.Add(lTimeBase * 8 / 3);
                }
                oNoteTimeList.Add(lTimeBase * 4 / 3);
                oNoteTimeList.Add(lTimeBase * 2 / 3);
                oNoteTimeList.Add(lTimeBase / 3);
                oNoteTimeList.Add(lTimeBase / 2 / 3);
                oNoteTimeList.Add(lTimeBase / 4 / 3);
            }
            else if (isRest)
            {
                // Rests use only undotted lengths, for 480 they are 1920, 960, 480, 240, 120 and
                // 60.
                oNoteTimeList.Add(lTimeBase * 4);
                oNoteTimeList.Add(lTimeBase * 2);
                oNoteTimeList.Add(lTimeBase);
                oNoteTimeList.Add(lTimeBase / 2);
                oNoteTimeList.Add(lTimeBase / 4);
                oNoteTimeList.Add(lTimeBase / 8);
            }
            else
            {
                oNoteTimeList.Add(lTimeBase * 4);
                oNoteTimeList.Add(lTimeBase * 3);
                oNoteTimeList.Add(lTimeBase * 2);
                oNoteTimeList.Add(lTimeBase * 3 / 2);
                oNoteTimeList.Add(lTimeBase);
                oNoteTimeList.Add(lTimeBase / 4 * 3);
                oNoteTimeList.Add(lTimeBase / 2);
                oNoteTimeList.Add(lTimeBase / 8 * 3);
                oNoteTimeList.Add(lTimeBase / 4);
                oNoteTimeList.Add(lTimeBase / 8);
            }
            // Callers take the first length that fits, so the longest-first order picks the
            // longest writable value.
            return oNoteTimeList;
        }

        /// <summary>
        /// 五線1段分の音符を丸めて同時音にし、小節線と書ける音価で分けてタイでつなぐ(時間順)
        /// </summary>
        /// <param name="oTrckData">トラック</param>
        /// <param name="isTo">ト音記号ならtrue</param>
        /// <param name="usMinNote">この段に書く一番低い音</param>
        /// <param name="usMaxNote">この段に書く一番高い音</param>
        /// <param name="dTop">五線の一番上の線のY座標</param>
        /// <param name="lLeftTime">表示の左端の時間</param>
        /// <param name="lRightTime">表示の右端の時間</param>
        /// <returns>同時音の一覧</returns>
        private List<DFScoreNoteChord> makeNoteChordList(DawTrckData oTrckData, bool isTo, ushort usMinNote, ushort usMaxNote, double dTop, long lLeftTime, long lRightTime)
        {
            // 丸めた発音位置ごとに同時音にまとめる
            List<DFScoreNoteChord> oChordList = new List<DFScoreNoteChord>();
            // 打楽器は譜面の位置で並べる
            Func<ushort, ushort> getSortNote = usNote => oTrckData._isDrum ? MidNoteColor.getDrumScore(usNote)._usScoreNote : usNote;
            // Stopping at the first note past the right edge relies on the note-on list being in
            // time order.
            foreach (MidEvntData oMidEvntData in oTrckData._oMidNoteOnList)
            {
                MidChannelData oMidChannelData = (MidChannelData)oMidEvntData;
                // Notes outside this staff's range belong to the other staff of a grand staff.
                if (oMidChannelData._usNote < usMinNote || oMidChannelData._usNote > usMaxNote)
                {
                    continue;
                }
                // Notes that end before the left edge are skipped but later notes are still read,
                // since a long early note can still reach the view.
                if (oMidChannelData._oMidOffChannelData._lTime < lLeftTime)
                {
                    continue;
                }
                if (oMidChannelData._lTime > lRightTime)
                {
                    break;
                }
                long lStartTime = 0;
                long lEndTime = 0;
                bool is3Ren = false;
                // Chords are built from the rounded times, so notes that start near each other
                // join one chord.
                roundNoteTime(oMidChannelData._lTime, oMidChannelData._oMidOffChannelData._lTime, ref lStartTime, ref lEndTime, ref is3Ren);

                DFScoreNoteChord oScoreNoteChord = null;
                int iIndex = 0;
                // The chord list is kept sorted by start time, so the search stops at the first
                // chord starting at or after this note.
                for (; iIndex < oChordList.Count; iIndex++)
                {
                    if (oChordList[iIndex]._lStartTime >= lStartTime)
                    {
                        break;
                    }
                }
                if (iIndex < oChordList.Count && oChordList[iIndex]._lStartTime == lStartTime)
                {
                    // A chord with the same rounded start takes the note instead of making a new
                    // chord.
                    oScoreNoteChord = oChordList[iIndex];
                    // 同時音の長さは一番短い音に合わせる
                    if (lEndTime - lStartTime < oScoreNoteChord._lNoteTime)
                    {
                        // Chord length follows its shortest note, and the triplet flag follows
                        // that note too.
                        oScoreNoteChord._lNoteTime = lEndTime - lStartTime;
                        oScoreNoteChord._is3Ren = is3Ren;
                    }
                }
                else
                {
                    oScoreNoteChord = new DFScoreNoteChord();
                    oScoreNoteChord._lStartTime = lStartTime;
                    oScoreNoteChord._lNoteTime = lEndTime - lStartTime;
                    oScoreNoteChord._is3Ren = is3Ren;
                    oScoreNoteChord._isDrum = oTrckData._isDrum;
                    // Inserting at the found index keeps the list in start order.
                    oChordList.Insert(iIndex, oScoreNoteChord);
                }
                // 同じ高さは1つだけ、高い順に並べる
                bool isInsert = false;
                // Notes are compared by drawn position, so two drum notes with the same staff
                // position collapse into one head.
                for (int iNo = 0; iNo < oScoreNoteChord._oNoteList.Count; iNo++)
                {
                    if (getSortNote(oScoreNoteChord._oNoteList[iNo]._usNote) == getSortNote(oMidChannelData._usNote))
                    {
                        isInsert = true;
                        break;
                    }
                    if (getSortNote(oScoreNoteChord._oNoteList[iNo]._usNote) < getSortNote(oMidChannelData._usNote))
                    {
                        DFScoreNote oScoreNote = new DFScoreNote();
                        oScoreNote._usNote = oMidChannelData._usNote;
                        // Inserting before the first lower note keeps the chord sorted from high
                        // to low.
                        oScoreNoteChord._oNoteList.Insert(iNo, oScoreNote);
                        isInsert = true;
                        break;
                    }
                }
                if (!isInsert)
                {
                    DFScoreNote oScoreNote = new DFScoreNote();
                    oScoreNote._usNote = oMidChannelData._usNote;
                    // A note lower than every note already present goes at the end.
                    oScoreNoteChord._oNoteList.Add(oScoreNote);
                }
            }

            // 次の同時音に重なる音は次の発音位置で切る(1声で書く)
            for (int iNo = 0; iNo + 1 < oChordList.Count; iNo++)
            {
                // Single voice: for example a chord at 0 with length 960 followed by a chord at
                // 480 is cut to 480.
                if (oChordList[iNo]._lStartTime + oChordList[iNo]._lNoteTime > oChordList[iNo + 1]._lStartTime)
                {
                    oChordList[iNo]._lNoteTime = oChordList[iNo + 1]._lStartTime - oChordList[iNo]._lStartTime;
                }
            }

            // 小節線と書ける音価で分け、分けた音はタイでつなぐ
            List<DFScoreNoteChord> oNoteChordList = new List<DFScoreNoteChord>();
            // The map is keyed by staff position and records the last change written in the
            // current measure.
            Dictionary<int, int> oAlterMap = new Dictionary<int, int>();
            // -1 matches no measure start, so the map is cleared on the first piece.
            long lAlterMeasureTime = -1;
            foreach (DFScoreNoteChord oChord in oChordList)
            {
                List<long> oNoteTimeList = getNoteTimeList(oChord._is3Ren, false);
                List<DFScoreNote> oLastNoteList = null;
                long lTime = oChord._lStartTime;
                long lEndTime = oChord._lStartTime + oChord._lNoteTime;
                // Each pass writes one piece, bounded by the chord end and the next measure line.
                while (lTime < lEndTime)
                {
                    int iMeasure = 0;
                    long lMeasureTime = 0;
                    long lNextMeasureTime = 0;
                    getMeasureTime(lTime, ref iMeasure, ref lMeasureTime, ref lNextMeasureTime);
                    // For example in 4/4 with a time base of 480, a chord from 1680 to 2400 gives
                    // an eighth of 240 up to the line at 1920, then a quarter of 480 tied to it.
                    long lMaxTime = Math.Min(lEndTime, lNextMeasureTime) - lTime;
                    // 書ける一番長い音価
                    long lNoteTime = 0;
                    foreach (long lTimeL in oNoteTimeList)
                    {
                        if (lTimeL <= lMaxTime)
                        {
                            lNoteTime = lTimeL;
                            break;
                        }
                    }
                    long lStepTime = lNoteTime;
                    // どれにも足りない端数は一番短い音符で書く
                    if (lNoteTime == 0)
                    {
                        // A remainder shorter than every value is drawn as the shortest triplet
                        // value but moves time by the true remainder, so the loop still ends at
                        // the chord end.
                        lNoteTime = ComDatas._oConfManager._oOption._usTimeBase / 4 / 3;
                        lStepTime = lMaxTime;
                    }

                    // 臨時記号は小節ごと
                    if (lMeasureTime != lAlterMeasureTime)
                    {
                        // Accidentals carry only within a measure, so a new measure starts with an
                        // empty map.
                        oAlterMap.Clear();
                        lAlterMeasureTime = lMeasureTime;
                    }

                    DFScoreNoteChord oScoreNoteChord = new DFScoreNoteChord();
                    oScoreNoteChord._iMeasure = iMeasure;
                    oScoreNoteChord._lTopMeasureTime = lMeasureTime;
                    oScoreNoteChord._lNextMeasureTime = lNextMeasureTime;
                    oScoreNoteChord._lStartTime = lTime;
                    oScoreNoteChord._lNoteTime = lNoteTime;
                    oScoreNoteChord._is3Ren = oChord._is3Ren;
                    oScoreNoteChord._isDrum = oChord._isDrum;
                    // 打楽器の符尾は上(基底は打楽器の向きを決めない)
                    oScoreNoteChord._isUp = oChord._isDrum;
                    for (int iNo = 0; iNo < oChord._oNoteList.Count; iNo++)
                    {
                        DFScoreNote oScoreNote = new DFScoreNote();
                        oScoreNote._usNote = oChord._oNoteList[iNo]._usNote;
                        oScoreNote._lStartTime = lTime;
                        oScoreNote._lNoteTime = lNoteTime;
                        oScoreNote._isDrum = oChord._isDrum;
                        oScoreNote._enScoreColorType = EnScoreColorType.EnScoreColorType_Normal;
                        // タイの前の音(表示外の音でもタイの始点が分かるよう位置を入れておく)
                        if (oLastNoteList != null)
                        {
                            // Every piece of a chord has the same notes in the same order, so the
                            // index finds the tied note before it.
                            oScoreNote._oLastScoreNote = oLastNoteList[iNo];
                        }
                        // The X position is stored before setScoreNotePosition, which works out
                        // only the vertical position and the accidental.
                        oScoreNote._dNoteLeft = getXPositionFromTime(lTime);
                        setScoreNotePosition(oScoreNote, isTo, dTop, oAlterMap);
                        oScoreNoteChord._oNoteList.Add(oScoreNote);
                    }
                    // The next piece of this chord ties back to these notes.
                    oLastNoteList = oScoreNoteChord._oNoteList;
                    oNoteChordList.Add(oScoreNoteChord);
                    // Time moves by the step, not the drawn value, so the last piece can be a
                    // short remainder.
                    lTime += lStepTime;
                }
            }

            // 前後の同時音の音(符尾の向きを決めるのに使う)
            for (int iNo = 0; iNo < oNoteChordList.Count; iNo++)
            {
                // Only the chord's top note receives the neighbours' notes.
                DFScoreNote oScoreNote = oNoteChordList[iNo]._oNoteList[0];
                if (iNo > 0)
                {
                    foreach (DFScoreNote oParentNote in oNoteChordList[iNo - 1]._oNoteList)
                    {
                        // The previous chord's notes are recorded so the base drawing can choose
                        // the stem direction.
                        oScoreNote._oParentNotePosList.Add(oParentNote._usNote);
                    }
                }
                if (iNo + 1 < oNoteChordList.Count)
                {
                    foreach (DFScoreNote oChildNote in oNoteChordList[iNo + 1]._oNoteList)
                    {
                        oScoreNote._oChildNotePosList.Add(oChildNote._usNote);
                    }
                }
            }

            return oNoteChordList;
        }

        /// <summary>
        /// 音符の五線上の位置と臨時記号を決める
        /// 臨時記号は調号と、小節内で同じ位置に前に付けた記号から決める
        /// </summary>
        /// <param name="oScoreNote">音符</param>
        /// <param name="isTo">ト音記号ならtrue</param>
        /// <param name="dTop">五線の一番上の線のY座標</param>
        /// <param name="oAlterMap">小節内の位置ごとの変化(♯は1、♭は-1)</param>
        private void setScoreNotePosition(DFScoreNote oScoreNote, bool isTo, double dTop, Dictionary<int, int> oAlterMap)
        {
            // The key at the note's own time is used, so key changes within the song apply.
            MidMetaData oMidArtiData = _oDawFile.getArti(oScoreNote._lStartTime);
            short sArti = 0;
            bool isMinor = false;
            if (oMidArtiData != null)
            {
                sArti = oMidArtiData._sArtiNum;
                isMinor = oMidArtiData._isMinor;
            }
            ushort usNote = oScoreNote._usNote;
            if (oScoreNote._isDrum)
            {
                // 打楽器は音符番号ごとの位置と符頭で書く
                oScoreNote._stDrumScroe = MidNoteColor.getDrumScore(oScoreNote._usNote);
                // Drum notes are placed by the drum table's position rather than their pitch.
                usNote = oScoreNote._stDrumScroe._usScoreNote;
            }
            // The key decides whether a black key is spelled as a sharp or a flat.
            bool isSharp = ComUtil.getIsSharp(sArti, isMinor, usNote);
            bool isBlack = false;
            // getNotePosition sets the note's Y position and staff position and reports whether
            // the pitch is a black key.
            getNotePosition(dTop, usNote, isSharp, isTo, ref oScoreNote._dNoteTop, ref oScoreNote._iNotePosition, ref isBlack);
            oScoreNote._enNoteMark = EnNoteMark.EnNoteMark_None;
            if (oScoreNote._isDrum)
            {
                // Drum notes never get accidentals.
                return;
            }

            int iAlter = 0;
            if (isBlack)
            {
                // iAlter is the change from the natural letter: 1 for sharp, -1 for flat, 0 for a
                // white key.
                iAlter = isSharp ? 1 : -1;
            }
            // 調号が6、7個のとき隣の音名で書く音(上に書けば♭、下に書けば♯)
            int iNotePosition = oScoreNote._iNotePosition;
            // With six or seven marks in the key, some notes move to the neighbouring letter.
            setWriteArtiKey(sArti, oScoreNote._usNote, ref oScoreNote._dNoteTop, ref oScoreNote._iNotePosition);
            if (oScoreNote._iNotePosition > iNotePosition)
            {
                // A head moved up is spelled as a flat of the letter above; a head moved down is a
                // sharp of the letter below.
                iAlter = -1;
            }
            else if (oScoreNote._iNotePosition < iNotePosition)
            {
                iAlter = 1;
            }

            // 調号での変化(調号の印は変化する音名の幹音の位置)
            int iLetterNote = ((oScoreNote._usNote - iAlter) % 12 + 12) % 12;
            // iLetterNote is the natural letter under the head; for example note 61 spelled with a
            // sharp gives 60.
            int iKeyAlter = 0;
            List<ushort> usArtiNoteList = new List<ushort>();
            // Only the pitch class of each mark is used here, so the treble list serves both
            // clefs.
            ComUtil.getArtiMark(sArti, true, usArtiNoteList);
            foreach (ushort usArtiNote in usArtiNoteList)
            {
                if (usArtiNote % 12 == iLetterNote)
                {
                    // If the letter is among the key's marks, the key already changes it by one
                    // sharp or flat.
                    iKeyAlter = (sArti > 0) ? 1 : -1;
                }
            }

            int iNowAlter = iKeyAlter;
            if (oAlterMap.ContainsKey(oScoreNote._iNotePosition))
            {
                // An earlier accidental at the same staff position in this measure replaces the
                // key's change.
                iNowAlter = oAlterMap[oScoreNote._iNotePosition];
            }
            // タイで続く音には付けない
            if (iAlter != iNowAlter && oScoreNote._oLastScoreNote == null)
            {
                // A mark is written only when the wanted change differs from the one in force and
                // the note is not the tied end of an earlier piece.
                if (iAlter == 1)
                {
                    oScoreNote._enNoteMark = EnNoteMark.EnNoteMark_Sharp;
                }
                else if (iAlter == -1)
                {
                    oScoreNote._enNoteMark = EnNoteMark.EnNoteMark_Flat;
                }
                else
                {
                    // A white key whose letter is raised or lowered by the key or an earlier mark
                    // needs a natural.
                    oScoreNote._enNoteMark = EnNoteMark.EnNoteMark_Natural;
                }
            }
            // The change is recorded even for tied notes, so later notes in the measure at that
            // position are judged against it.
            oAlterMap[oScoreNote._iNotePosition] = iAlter;
        }

        /// <summary>
        /// 3連符の同時音を、3つ分の刻みのまとまりごとに集める
        /// </summary>
        /// <param name="oNoteChordList">同時音の一覧(時間順)</param>
        /// <returns>3連符のまとまり</returns>
        private List<DFScoreNote3Ren> makeNote3RenList(List<DFScoreNoteChord> oNoteChordList)
        {
            List<DFScoreNote3Ren> oNote3RenList = new List<DFScoreNote3Ren>();
            DFScoreNote3Ren oScoreNote3Ren = null;
            // A group spans three triplet units; with a unit of 160 that is 480 ticks.
            long lBlockTime = _lRoundTime3 * 3;
            foreach (DFScoreNoteChord oScoreNoteChord in oNoteChordList)
            {
                if (!oScoreNoteChord._is3Ren)
                {
                    continue;
                }
                // Start times are floored to the group size, so a chord at 1120 falls in the group
                // starting at 960.
                long lStartTime = oScoreNoteChord._lStartTime - oScoreNoteChord._lStartTime % lBlockTime;
                // A new group starts whenever a triplet chord falls in a different block from the
                // previous triplet chord, even with plain chords between them.
                if (oScoreNote3Ren == null || oScoreNote3Ren._lStartTime != lStartTime)
                {
                    oScoreNote3Ren = new DFScoreNote3Ren();
                    oScoreNote3Ren._lStartTime = lStartTime;
                    oScoreNote3Ren._lTickTime = _lRoundTime3;
                    oNote3RenList.Add(oScoreNote3Ren);
                }
                oScoreNoteChord._isPipe = true;
                oScoreNote3Ren._oNoteChordList.Add(oScoreNoteChord);
            }
            return oNote3RenList;
        }

        /// <summary>
        /// 休符を描画(小節線と書ける音価で分ける)
        /// </summary>
        /// <param name="lStartTime">休みの始まり</param>
        /// <param name="lEndTime">休みの終わり</param>
        /// <param name="dTop">五線の一番上の線のY座標</param>
        /// <param name="lRightTime">表示の右端の時間(これより後は描かない)</param>
        private void paintRest(long lStartTime, long lEndTime, double dTop, long lRightTime)
        {
            // Rests are split with the same longest-first rule as notes.
            long lTimeBase = ComDatas._oConfManager._oOption._usTimeBase;
            long lTime = lStartTime;
            // Rests past the right edge are not drawn, which also ends long gaps early.
            while (lTime < lEndTime && lTime <= lRightTime)
            {
                int iMeasure = 0;
                long lMeasureTime = 0;
                long lNextMeasureTime = 0;
                getMeasureTime(lTime, ref iMeasure, ref lMeasureTime, ref lNextMeasureTime);
                // A rest piece never crosses a measure line.
                long lMaxTime = Math.Min(lEndTime, lNextMeasureTime) - lTime;
                // 普通の刻み(32分音符)に乗らない位置からは3連符の休符で書く
                List<long> oNoteTimeList = getNoteTimeList(lTime % (lTimeBase / 8) != 0, true);
                long lRestTime = 0;
                foreach (long lTimeL in oNoteTimeList)
                {
                    if (lTimeL <= lMaxTime)
                    {
                        lRestTime = lTimeL;
                        break;
                    }
                }
                // 一番短い休符に足りない端数は書かない
                if (lRestTime == 0)
                {
                    // A remainder shorter than every rest is skipped without drawing.
                    lTime += lMaxTime;
                    continue;
                }

                double dLeft = getXPositionFromTime(lTime);
                // 全休符は第2線から下げ、2分休符は第3線に乗せる
                if (lRestTime == lTimeBase * 4)
                {
                    Rectangle oRectangle = new Rectangle();
                    oRectangle.Fill = Brushes.Black;
                    // Whole rest: a block half a gap high hanging under the second line from the
                    // top.
                    setChildElement(oRectangle, _dKeyHeight / 2, _dKeyHeight * 1.2, dLeft, dTop + _dKeyHeight, dTop);
                }
                else if (lRestTime == lTimeBase * 2 || lRestTime == lTimeBase * 4 / 3)
                {
                    // Half rests and triplet half rests sit on the middle line.
                    Rectangle oRectangle = new Rectangle();
                    oRectangle.Fill = Brushes.Black;
                    setChildElement(oRectangle, _dKeyHeight / 2, _dKeyHeight * 1.2, dLeft, dTop + _dKeyHeight * 1.5, dTop);
                }
                else
                {
                    Image oImage = new Image();
                    if (lRestTime == lTimeBase || lRestTime == lTimeBase * 2 / 3)
                    {
                        // Each image size is fixed to the gap, so rests scale with the zoom.
                        oImage.Source = _oScore4Wait;
                        setChildElement(oImage, _dKeyHeight * 3, _dKeyHeight, dLeft, dTop + _dKeyHeight * 0.5, dTop);
                    }
                    else if (lRestTime == lTimeBase / 2 || lRestTime == lTimeBase / 3)
                    {
                        oImage.Source = _oScore8Wait;
                        setChildElement(oImage, _dKeyHeight * 2, _dKeyHeight, dLeft, dTop + _dKeyHeight, dTop);
                    }
                    else if (lRestTime == lTimeBase / 4 || lRestTime == lTimeBase / 2 / 3)
                    {
                        oImage.Source = _oScore16Wait;
                        setChildElement(oImage, _dKeyHeight * 3, _dKeyHeight * 1.2, dLeft, dTop + _dKeyHeight, dTop);
                    }
                    else
                    {
                        oImage.Source = _oScore32Wait;
                        setChildElement(oImage, _dKeyHeight * 4, _dKeyHeight * 1.4, dLeft, dTop, dTop);
                    }
                }
                lTime += lRestTime;
            }
        }

        #region イベント
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MuLogicalScoreUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // 基底のカーソル表示はキャンバスとスクロールバーを使う
                _oCanvas = canvasScore;
                // The base class's cursor drawing uses these scroll bars.
                _oScrollBarH = scrollBarH;
                _oScrollBarV = scrollBarV;
                // Before a file is set there is nothing to draw; a later paint call draws the
                // score.
                if (_oDawFile == null) { return; }

                paint();
            }
            catch (Exception ex)
            {
                // Exceptions in any handler are passed to ComOperation.exception instead of
                // leaving the handler.
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// キャンバスサイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasScore_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Size changes caused while paint runs are ignored.
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                paint();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// マウスダウン(カーソル位置を設定)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasScore_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                // Only the left button moves the cursor.
                if (e.ChangedButton != MouseButton.Left) { return; }
                Point oPoint = e.GetPosition(canvasScore);
                // 見出しの上はカーソルにしない
                if (oPoint.X < getXPositionFromTime(0)) { return; }
                // showCursor places the cursor at the clicked point, which lies at or right of
                // time zero.
                showCursor(oPoint);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// 表示倍率変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                // The selected rate from the combo box changes every scaled size, so paint sets
                // the sizes again.
                setRateFromComboBox(comboBoxRate);
                paint();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// プラスボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPlus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Horizontal zoom moves in steps of 25; setRateHorizontal also receives both
                // buttons.
                setRateHorizontal(_iRateHorizontal + 25, buttonPlus, buttonMinus);
                paint();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// マイナスボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonMinus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                setRateHorizontal(_iRateHorizontal - 25, buttonPlus, buttonMinus);
                paint();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// キャンバス上下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scrollBarV_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                if (canvasScore.ActualWidth != 0)
                {
                    // Scrolling changes no sizes, so only the canvas is drawn again, without
                    // setSizeSet.
                    paintScoreCanvas();
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// キャンバス左右
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scrollBarH_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                if (canvasScore.ActualWidth != 0)
                {
                    paintScoreCanvas();
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        #endregion
    }
}
