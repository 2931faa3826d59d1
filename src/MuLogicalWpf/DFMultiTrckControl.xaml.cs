/*
 * Draws a piano-roll view that overlays the notes of every selected track on one canvas, with a
 * key strip, a measure header, and a row of chord labels built from the file's analysis separator
 * list. paint checks that a file is loaded and clears _isLoad. It then has setSizeSet derive key
 * height, per-unit width and scroll ranges from the zoom rates, and paintNoteCanvas rebuild every
 * child element. Most mouse, scroll and size handlers return early while _isLoad is false, so
 * events raised during a redraw are ignored. DFDataMap pairs each drawn Label with the note or
 * separator it came from, so event handlers can map a control back to its data by reference; these
 * pairings are cleared and refilled on every redraw. setDispFromConf and setConfFromDisp copy the
 * zoom rates and the upper grid row height to and from the shared display configuration.
 */
using MuLogical;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MuLogicalWpf
{
    /// <summary>
    /// DFMultiTrckControl.xaml の相互作用ロジック
    /// </summary>
    public partial class DFMultiTrckControl : MuLogicalEditUserControl
    {
        /// <summary>
        /// Base sizes at 100% zoom. setSizeSet scales the key height and unit width by the rates,
        /// but copies the top header height unchanged.
        /// </summary>
        public DFMultiTrckControl() : base()
        {
            _dDefaultKeyHeight = 10.0;
            _dDefaultTopHeaderHeight = 15.0;
            _dDefaultTimeBaseWidth = 60.0;
            InitializeComponent();
        }
        /// <summary>
        /// メニュー設定
        /// </summary>
        public void makeMenuItem()
        {
            // Builds the note context menu on the note canvas. The same true flag is passed to the
            // base mouse helpers and paintNote in this class.
            makeNoteMenuItem(canvasNote, true);
        }
        /// <summary>
        /// 設定から表示状態の設定
        /// </summary>
        public void setDispFromConf()
        {
            // _iRate is assigned first because setRateComboBox takes no rate argument and works
            // from the field.
            this._iRate = MuLogical.ComDatas._oConfManager._oDispState._iMultiRate;
            setRateComboBox(comboBoxRate);
            setRateHorizontal(MuLogical.ComDatas._oConfManager._oDispState._iMultiRateHorizontal, buttonPlus, buttonMinus);
            // Restores the upper row height in pixels. setConfFromDisp saves it as ActualHeight
            // truncated to an int.
            grid1.RowDefinitions[0].Height = new GridLength(MuLogical.ComDatas._oConfManager._oDispState._iMultiNoteCanvasHeight);
        }
        /// <summary>
        /// 表示状態から設定の設定
        /// </summary>
        public void setConfFromDisp()
        {
            MuLogical.ComDatas._oConfManager._oDispState._iMultiRate = this._iRate;
            MuLogical.ComDatas._oConfManager._oDispState._iMultiRateHorizontal = this._iRateHorizontal;
            MuLogical.ComDatas._oConfManager._oDispState._iMultiNoteCanvasHeight = (int)grid1.RowDefinitions[0].ActualHeight;
        }
        /// <summary>
        /// サイズ設定
        /// </summary>
        private void setSizeSet()
        {
            this._dKeyTopHeaderHeight = this._dDefaultTopHeaderHeight;
            // Both sizes stay in double arithmetic because the double default is multiplied first.
            // For example, _iRate 150 gives a key height of 10*150/100 = 15, and with
            // _iRateHorizontal 50 the unit width is 60*150/100*50/100 = 45.
            this._dKeyHeight = this._dDefaultKeyHeight * _iRate / 100;
            this._dTimeBaseWidth = this._dDefaultTimeBaseWidth * _iRate / 100 * _iRateHorizontal / 100;
            // Content width in pixels: the longest track time divided by _usTimeBase, times the
            // unit width. For example, 9600 / 480 = 20 units, and 20 * 45 = 900 px.
            double dValue = this._dTimeBaseWidth * (_oDawFile.getMaxTrckTime() / (long)_oDawFile._usTimeBase);
            // If the content is narrower than the canvas, the canvas width is used as the maximum,
            // so the range never collapses below the visible width.
            if (dValue < canvasNote.ActualWidth)
            {
                scrollBarH.Maximum = canvasNote.ActualWidth;
            }
            else
            {
                scrollBarH.Maximum = dValue;
            }
            // ViewportSize only sets the thumb's proportion. Value still ranges from Minimum to
            // Maximum.
            scrollBarH.ViewportSize = canvasNote.ActualWidth * 5;
            // Vertical overflow is 128 key rows plus the header, minus the visible height. For
            // example, 10 * 128 + 15 - 400 = 895; a negative result means every key fits.
            dValue = this._dKeyHeight * 128 - canvasNote.ActualHeight + _dKeyTopHeaderHeight;
            if (dValue < 0)
            {
                scrollBarV.Maximum = canvasNote.ActualHeight;
            }
            else
            {
                scrollBarV.Maximum = dValue;
            }
            scrollBarV.ViewportSize = canvasNote.ActualHeight * 5;
        }
        /// <summary>
        /// ピアノロールキャンバスを描画
        /// </summary>
        protected override void paintNoteCanvas()
        {
            // All three canvases and both lookup lists are emptied together, so the maps only ever
            // refer to labels that are currently on screen.
            canvasKey.Children.Clear();
            canvasNote.Children.Clear();
            canvasChord.Children.Clear();
            _oNoteRectList.Clear();
            _oDFDataMap.clearStNoteRectMap();
            _oDFDataMap.clearChordLabelMap();
            // Reset because the canvases were just emptied; showCursor at the end runs with this
            // flag cleared.
            _isCursorLineShow = false;

            // Draw order: keys, measure header, each selected track's notes below the header, the
            // notes being moved, chord labels, and finally the cursor.
            paintKey(0, canvasKey);
            paintMeasureHeader(true);
            foreach (int iNo in _oSelectTrckNoList)
            {
                DawTrckData oDawTrckData = _oDawFile.getTrckData(iNo);
                paintNote(_dKeyTopHeaderHeight, oDawTrckData, true);
            }
            paintMoveNote();

            paintChord();

            showCursor();
        }
        /// <summary>
        /// Adds one bordered label per analysis separator, spanning its start to end time, to the
        /// chord canvas and registers it in _oDFDataMap for double-click lookup.
        /// </summary>
        private void paintChord()
        {
            for (int iLN = 0; iLN < MuLogical.ComDatas._oDawFile._oAnalySepaList.Count; iLN++)
            {
                DFAnalySepaData oSepaData = MuLogical.ComDatas._oDawFile._oAnalySepaList[iLN];
                double dLS = getXPositionFromTime(oSepaData._lStartTime);
                double dLE = getXPositionFromTime(oSepaData._lEndTime);
                // The end is clipped to the canvas width so a label that runs past the right edge
                // stops there.
                if (dLE > canvasChord.ActualWidth)
                {
                    dLE = canvasChord.ActualWidth;
                }
                // Stops at the first separator that starts past the right edge, which relies on
                // the list being ordered by start time.
                if (dLS > canvasChord.ActualWidth)
                {
                    break;
                }
                // A separator whose start lies left of the view is skipped even if its end is
                // visible. The height test keeps the label height positive, because it uses a 5 px
                // top margin and 10 px less than the canvas height.
                if (dLS >= 0 && (this.canvasChord.ActualHeight - 10 > 0))
                {
                    Label oLabelChord = new Label();
                    oLabelChord.Margin = new Thickness(dLS, 5, 0, 0);
                    oLabelChord.Width = dLE - dLS;
                    oLabelChord.Height = this.canvasChord.ActualHeight - 10;
                    oLabelChord.BorderBrush = Brushes.Black;
                    oLabelChord.BorderThickness = new Thickness(1, 1, 1, 1);
                    oLabelChord.Content = oSepaData.Chord1;
                    oLabelChord.VerticalContentAlignment = VerticalAlignment.Center;
                    // Font scales with the vertical rate; for example, _iRate 200 gives 9*200/100
                    // = 18.
                    oLabelChord.FontSize = 9 * _iRate / 100;
                    oLabelChord.MouseDoubleClick += new MouseButtonEventHandler(this.labelChord_MouseDoubleClick);
                    oLabelChord.MouseEnter += new MouseEventHandler(this.labelChord_MouseEnter);
                    oLabelChord.MouseLeave += new MouseEventHandler(this.labelChord_MouseLeave);
                    _oDFDataMap.addChordLabelMap(oSepaData, oLabelChord);
                    this.canvasChord.Children.Add(oLabelChord);
                }
            }
        }
        /// <summary>
        /// キャンバスを描画
        /// </summary>
        public override void paint()
        {
            if (_oDawFile == null)
            {
                return;
            }
            // Cleared while redrawing because new scrollbar Maximum values can coerce Value and
            // raise ValueChanged. The handlers that check _isLoad then skip a nested redraw.
            _isLoad = false;
            // ActualWidth is 0 before the first layout pass, so nothing is sized or drawn until
            // the canvas has been measured.
            if (canvasNote.ActualWidth != 0)
            {
                setSizeSet();
                paintNoteCanvas();
            }
            _isLoad = true;
        }

        /// <summary>
        /// コード・ダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelChord_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                Label oLabelChord = (Label)sender;
                // Finds the separator by label reference. This yields null if the label is not in
                // the current map.
                DFAnalySepaData oAnalySepaData = _oDFDataMap.getSepaDataFromChordLabelMap(oLabelChord);
                ((DFMultiTrckForm)(object)_oParent).showAnalySepaForm(oAnalySepaData);
                // Redraws after the form call so the chord labels reflect the separator's current
                // state.
                this.paint();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// コード・マウスが上に来た時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelChord_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                Label oLabel = (Label)sender;
                // Highlight on hover. MouseLeave sets Gainsboro rather than restoring the previous
                // background.
                oLabel.Background = Brushes.DimGray;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// コード・マウスが離れた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelChord_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                Label oLabel = (Label)sender;
                oLabel.Background = Brushes.Gainsboro;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// マウスダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasNote_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                // Passes null and true to the shared base helper, matching canvasNoteMouseUp
                // below.
                canvasNoteMouseDown(null, true, e);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// マウス移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasNote_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                canvasNoteMouseMove(true, e);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// マウスアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasNote_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                canvasNoteMouseUp(null, true, e);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// キーダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasNote_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handlers do not check _isLoad, but they do nothing until at least one track is
            // selected.
            if (_oDawFile == null) { return; }
            if (this._oSelectTrckNoList.Count == 0)
            {
                return;
            }
            this.canvasKeyDown(sender, e);
        }
        /// <summary>
        /// キーアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasNote_KeyUp(object sender, KeyEventArgs e)
        {
            if (_oDawFile == null) { return; }
            if (this._oSelectTrckNoList.Count == 0)
            {
                return;
            }
            this.canvasKeyUp(sender, e);
        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MuLogicalEditUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The canvas and scrollbars are handed to the base class before the file check, so
                // they are set even when no file is loaded yet.
                _oCanvas = canvasNote;
                _oScrollBarH = scrollBarH;
                _oScrollBarV = scrollBarV;
                if (_oDawFile == null) { return; }

                paint();
                // Set after paint so _dKeyHeight reflects the current rate. For example, a key
                // height of 10 scrolls to 550.
                scrollBarV.Value = _dKeyHeight * 55;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// サイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MuLogicalEditUserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Skipped while the grid has no height yet. When the grid is no taller than either
                // canvas, the upper row is reset to three quarters, for example 400 px gives 300.
                if (this.grid1.ActualHeight != 0)
                {
                    if (this.grid1.ActualHeight <= canvasNote.ActualHeight
                        || this.grid1.ActualHeight <= canvasChord.ActualHeight)
                    {
                        GridLength RH = new GridLength(this.grid1.ActualHeight * 3 / 4);
                        this.grid1.RowDefinitions[0].Height = RH;
                    }
                }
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
                // Indexes must match the order of the combo box items. An index outside 0 to 4
                // keeps the previous rate.
                setRateFromComboBox(comboBoxRate);
                // _isLoad stays true here, so a ValueChanged raised by setSizeSet's new Maximum
                // may redraw once more before the call below.
                if (canvasNote.ActualWidth != 0)
                {
                    setSizeSet();
                    paintNoteCanvas();
                }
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
                // Steps the horizontal rate by 25 points; for example, 100 becomes 125, and the
                // unit width becomes 60*100/100*125/100 = 75.
                setRateHorizontal(_iRateHorizontal + 25, buttonPlus, buttonMinus);
                if (canvasNote.ActualWidth != 0)
                {
                    setSizeSet();
                    paintNoteCanvas();
                }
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
                // Steps down by 25 points; buttonPlus and buttonMinus are passed along with the
                // new rate.
                setRateHorizontal(_iRateHorizontal - 25, buttonPlus, buttonMinus);
                if (canvasNote.ActualWidth != 0)
                {
                    setSizeSet();
                    paintNoteCanvas();
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// キャンバスサイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasNote_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                // A resize changes the visible area, so the scroll ranges are recomputed before
                // redrawing.
                if (canvasNote.ActualWidth != 0)
                {
                    setSizeSet();
                    paintNoteCanvas();
                }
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
                if (canvasNote.ActualWidth != 0)
                {
                    // Only the scroll offset changed, so the sizes are kept and just the drawing
                    // is rebuilt.
                    this.paintNoteCanvas();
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
                if (canvasNote.ActualWidth != 0)
                {
                    // Same as the vertical case: only the drawing is rebuilt, with no resize.
                    this.paintNoteCanvas();
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
    }
    /// <summary>
    /// DFDataMap
    /// </summary>
    public class DFDataMap
    {
        /// <summary>
        /// Pairs each drawn note label with its channel data. Lookups scan from the front and
        /// return the first entry matching by reference, so when an entry is added twice the
        /// earliest one wins.
        /// </summary>
        private LinkedList<StNoteRectMap> _oNoteRectList = new LinkedList<StNoteRectMap>();
        /// <summary>
        /// Public, unlike the other two lists, and is cleared only through clearStMoveNoteRectMap,
        /// not by paintNoteCanvas.
        /// </summary>
        public List<StMoveNoteRectMap> _oMoveNoteRectList = new List<StMoveNoteRectMap>();
        private LinkedList<StChordLabelMap> _oChordLabelList = new LinkedList<StChordLabelMap>();
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DFDataMap()
        {
            ;
        }
        /// <summary>
        /// ノートラベル追加
        /// </summary>
        /// <param name="oMidChannelData"></param>
        /// <param name="oNoteRect"></param>
        public void addStNoteRectMap(MuLogicalMid.MidChannelData oMidChannelData, Label oNoteRect)
        {
            // The struct is copied into the list; its fields still reference the same label and
            // data objects.
            StNoteRectMap oRNoteRect = new StNoteRectMap();
            oRNoteRect._oMidChannelData = oMidChannelData;
            oRNoteRect._oNoteRect = oNoteRect;
            this._oNoteRectList.AddLast(oRNoteRect);
        }
        /// <summary>
        /// 移動加工情報追加
        /// </summary>
        /// <param name="oMidChannelData"></param>
        /// <param name="oMidOrgChannelData"></param>
        /// <param name="oNoteThickness"></param>
        public void addStMoveNoteRectMap(MuLogicalMid.MidChannelData oMidChannelData, MuLogicalMid.MidChannelData oMidOrgChannelData, Thickness oNoteThickness)
        {
            StMoveNoteRectMap oRMoveNoteRect = new StMoveNoteRectMap();
            oRMoveNoteRect._oMidChannelData = oMidChannelData;
            oRMoveNoteRect._oMidOrgChannelData = oMidOrgChannelData;
            oRMoveNoteRect._oNoteThickness = oNoteThickness;
            this._oMoveNoteRectList.Add(oRMoveNoteRect);
        }
        /// <summary>
        /// コード表情報追加
        /// </summary>
        /// <param name="oSepaData"></param>
        /// <param name="oLabelChord"></param>
        public void addChordLabelMap(DFAnalySepaData oSepaData, Label oLabelChord)
        {
            StChordLabelMap oRChordLabel = new StChordLabelMap();
            oRChordLabel._oSepaData = oSepaData;
            oRChordLabel._oLabelChord = oLabelChord;
            this._oChordLabelList.AddLast(oRChordLabel);
        }
        /// <summary>
        /// クリア
        /// </summary>
        public void clearStNoteRectMap()
        {
            this._oNoteRectList.Clear();
        }
        /// <summary>
        /// クリア
        /// </summary>
        public void clearStMoveNoteRectMap()
        {
            this._oMoveNoteRectList.Clear();
        }
        /// <summary>
        /// クリア
        /// </summary>
        public void clearChordLabelMap()
        {
            this._oChordLabelList.Clear();
        }
        /// <summary>
        /// ノートラベルから中身とMIDI情報を取得
        /// </summary>
        /// <param name="oNoteRect"></param>
        /// <returns></returns>
        public MuLogicalMid.MidChannelData getMidChannelDataFromNoteRectMap(Label oNoteRect)
        {
            MuLogicalMid.MidChannelData oQ = null;
            var oNT = this._oNoteRectList.First;
            while (oNT != null)
            {
                StNoteRectMap oR = oNT.Value;
                // Comparing as object forces a reference comparison, so only the exact label
                // instance matches.
                if ((object)oR._oNoteRect == (object)oNoteRect)
                {
                    oQ = oR._oMidChannelData;
                    break;
                }
                oNT = oNT.Next;
            }
            // Returns null when the label was never registered or the map was cleared by a redraw;
            // callers must handle null.
            return oQ;
        }
        /// <summary>
        /// MIDI情報からノートラベルを取得
        /// </summary>
        /// <param name="oMidChannelData"></param>
        /// <returns></returns>
        public Label getNoteRectFormNoteRectMap(MuLogicalMid.MidChannelData oMidChannelData)
        {
            Label oQ = null;
            var oNT = this._oNoteRectList.First;
            while (oNT != null)
            {
                StNoteRectMap oR = oNT.Value;
                // Reverse lookup by data reference, returning the first matching label or null.
                if ((object)oR._oMidChannelData == (object)oMidChannelData)
                {
                    oQ = oR._oNoteRect;
                    break;
                }
                oNT = oNT.Next;
            }
            return oQ;
        }
        /// <summary>
        /// コードラベルから中身と区切りデータを取得する
        /// </summary>
        /// <param name="oLabelChord"></param>
        /// <returns></returns>
        public DFAnalySepaData getSepaDataFromChordLabelMap(Label oLabelChord)
        {
            DFAnalySepaData q = null;
            var oNT = this._oChordLabelList.First;
            while (oNT != null)
            {
                StChordLabelMap r = oNT.Value;
                // Matches only the exact label instance created in paintChord since the last
                // clear.
                if ((object)r._oLabelChord == (object)oLabelChord)
                {
                    q = r._oSepaData;
                    break;
                }
                oNT = oNT.Next;
            }

            return q;
        }
        /// <summary>
        /// Value type holding two references; copies share the same label and channel data.
        /// </summary>
        public struct StNoteRectMap
        {
            public MuLogicalMid.MidChannelData _oMidChannelData;
            public System.Windows.Controls.Label _oNoteRect;
        }
        /// <summary>
        /// Holds the moved note's channel data, the _oMidOrgChannelData it came from, and a
        /// Thickness for the note.
        /// </summary>
        public struct StMoveNoteRectMap
        {
            public MuLogicalMid.MidChannelData _oMidChannelData;
            public MuLogicalMid.MidChannelData _oMidOrgChannelData;
            public Thickness _oNoteThickness;
        }
        /// <summary>
        /// Links one chord label to the separator it displays.
        /// </summary>
        public struct StChordLabelMap
        {
            public DFAnalySepaData _oSepaData;
            public System.Windows.Controls.Label _oLabelChord;
        }
    }
}
