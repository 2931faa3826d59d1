/*
 * Provides a MIDI edit view made of three linked parts: a piano-roll note canvas, an event list,
 * and a lower lane canvas whose tabs show velocity, pitch bend or one configured controller each.
 * Repainting goes through paint. It clears _isLoad so that scroll, size and selection handlers
 * stay idle, sizes the scroll bars in setSizeSet, draws the notes and the lane, and then rebuilds
 * the list from the first selected track. Selection moves both ways between canvas and list, and
 * _isListViewSelectSet keeps a change made from code from coming back through
 * listViewEvnt_SelectionChanged. A pen drag on the lane is tracked by canvasEffect_MouseDown,
 * MouseMove and MouseUp and saved by setEffectLine as one undoable step through ComDatas.Do;
 * deleteAllEffect uses the same route. makeMenuItem has to run before the tabs change, because
 * tabControlEffect_SelectionChanged sets the delete menu item's IsEnabled.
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
    /// DFMidEditControl.xaml の相互作用ロジック
    /// </summary>
    public partial class DFMidEditControl : MuLogicalEditUserControl
    {
        #region 定数
        /// <summary>
        /// レーンのタブ位置：ベロシティ
        /// </summary>
        private const int DF_EFFECT_TAB_VELOCITY = 0;
        /// <summary>
        /// レーンのタブ位置：ピッチベンド
        /// </summary>
        private const int DF_EFFECT_TAB_PITCH = 1;
        /// <summary>
        /// レーンのタブ位置：コントローラの先頭(以降は表示コントロール設定の順)
        /// </summary>
        private const int DF_EFFECT_TAB_CONTROL = 2;
        #endregion

        #region メンバ変数
        /// <summary>
        /// レーンのペン描画の線種
        /// </summary>
        public EnEffectLineType _enEffectLineType = EnEffectLineType.EnEffectLineType_Line;
        /// <summary>
        /// ノート側からイベント一覧の選択を変えている間はtrue(一覧の選択変更を反映し返さない)
        /// </summary>
        private bool _isListViewSelectSet = false;
        /// <summary>
        /// レーンのペン描画の始点
        /// </summary>
        private Point _oEffectStartPoint;
        /// <summary>
        /// レーンのペン描画中の線(描いていないときはnull)
        /// </summary>
        private Polyline _oEffectLine = null;
        /// <summary>
        /// レーンの全消去メニュー
        /// </summary>
        private MenuItem _oEffectAllDelMenuItem = null;
        #endregion

        /// <summary>
        /// Sets the unscaled sizes at 100%: key height, header height, and the width of one
        /// _usTimeBase span of ticks. setSizeSet later scales these by _iRate and _iRateHorizontal.
        /// </summary>
        public DFMidEditControl() : base()
        {
            // 100%のときの大きさ。setSizeSetで倍率をかける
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
            // The note canvas gets its menu from the shared base routine; the lane gets its own
            // single-item menu below.
            makeNoteMenuItem(canvasNote, true);

            // レーンの全消去
            ContextMenu oContextMenu = new ContextMenu();
            // The item is kept in a field so tabControlEffect_SelectionChanged can enable it only
            // on the pitch-bend and controller tabs.
            _oEffectAllDelMenuItem = new MenuItem();
            _oEffectAllDelMenuItem.Header = MidDefs.DF_DO_EFFECT_ALL_DEL;
            // The handler defers to deleteAllEffect, which itself checks _isLoad, the file, the
            // track and the tab before deleting anything.
            _oEffectAllDelMenuItem.Click += new RoutedEventHandler((s, e) =>
            {
                this.deleteAllEffect();
            });
            oContextMenu.Items.Add(_oEffectAllDelMenuItem);
            // The menu is attached to the lane canvas only, so right-clicking the note canvas does
            // not offer a full lane delete.
            canvasEffect.ContextMenu = oContextMenu;
        }
        /// <summary>
        /// 設定から表示状態の設定
        /// </summary>
        public void setDispFromConf()
        {
            // Restores the saved vertical zoom, the horizontal zoom with its buttons, the list
            // column width, the note row height and the pen line type. The splitter sizes come
            // back as fixed pixel GridLengths, and MuLogicalEditUserControl_SizeChanged shrinks
            // them if they no longer fit.
            this._iRate = ComDatas._oConfManager._oDispState._iMidEditRate;
            setRateComboBox(comboBoxRate);
            setRateHorizontal(ComDatas._oConfManager._oDispState._iMidEditRateHorizontal, buttonPlus, buttonMinus);
            grid1.ColumnDefinitions[0].Width = new GridLength(ComDatas._oConfManager._oDispState._iMidEditListViewWidth);
            grid2.RowDefinitions[0].Height = new GridLength(ComDatas._oConfManager._oDispState._iMidEditNoteCanvasHeight);
            _enEffectLineType = ComDatas._oConfManager._oDispState._enMidEffectLineType;
        }
        /// <summary>
        /// 表示状態から設定の設定
        /// </summary>
        public void setConfFromDisp()
        {
            // Mirrors setDispFromConf field for field, so a value saved here comes back there on
            // the next start.
            ComDatas._oConfManager._oDispState._iMidEditRate = this._iRate;
            ComDatas._oConfManager._oDispState._iMidEditRateHorizontal = this._iRateHorizontal;
            // Uses ActualWidth and ActualHeight so the saved value is the pixels on screen,
            // whatever kind of GridLength the row or column holds. The int cast drops fractions,
            // so 250.6 is saved as 250.
            ComDatas._oConfManager._oDispState._iMidEditListViewWidth = (int)grid1.ColumnDefinitions[0].ActualWidth;
            ComDatas._oConfManager._oDispState._iMidEditNoteCanvasHeight = (int)grid2.RowDefinitions[0].ActualHeight;
            ComDatas._oConfManager._oDispState._enMidEffectLineType = _enEffectLineType;
        }
        /// <summary>
        /// 表示トラックの設定(1トラックのみ)
        /// </summary>
        /// <param name="iTrckNo">トラック番号</param>
        public void setTrckNo(int iTrckNo)
        {
            // Clearing first means the list only ever holds this one track, which is why the list,
            // lane and pen code read only _oSelectTrckNoList[0].
            clearTrckNo();
            addTrckNo(iTrckNo);
        }
        /// <summary>
        /// レーンのタブ作成(ベロシティ、ピッチベンド、表示コントロール設定の各コントローラ)
        /// </summary>
        public void makeEffectTab()
        {
            // The selection is remembered before Clear so the same lane stays visible after a
            // settings change rebuilds the tabs.
            int iSelectIndex = tabControlEffect.SelectedIndex;
            tabControlEffect.Items.Clear();

            TabItem oTabItem = new TabItem();
            // Only the exact culture name "en-US" gets English headers; every other culture gets
            // the Japanese ones.
            if (_sCultureName == "en-US")
            {
                oTabItem.Header = "Velocity";
            }
            else
            {
                oTabItem.Header = "ベロシティ";
            }
            tabControlEffect.Items.Add(oTabItem);

            oTabItem = new TabItem();
            if (_sCultureName == "en-US")
            {
                oTabItem.Header = "Pitch Bend";
            }
            else
            {
                oTabItem.Header = "ピッチベンド";
            }
            tabControlEffect.Items.Add(oTabItem);

            // トラックのカスタムリストと同じ順
            foreach (ConfDispControl oConfDispControl in ComDatas._oConfManager._oDispControlList)
            {
                // Tab order must match the constants. Tab 0 is velocity, tab 1 is pitch bend, and
                // tab n from 2 upward is _oDispControlList[n - 2], because getEffectList and
                // paintEffectCanvas index with iTab - DF_EFFECT_TAB_CONTROL.
                oTabItem = new TabItem();
                oTabItem.Header = oConfDispControl._sName;
                tabControlEffect.Items.Add(oTabItem);
            }

            // 設定変更でタブが減ったときは先頭にする
            if (iSelectIndex < 0 || iSelectIndex >= tabControlEffect.Items.Count)
            {
                // For example, with two controllers there are four tabs. If the fourth (index 3)
                // was selected and the settings drop to one controller, only three tabs remain, so
                // the selection falls back to velocity.
                iSelectIndex = 0;
            }
            // If this changes the selection it raises tabControlEffect_SelectionChanged, which
            // updates the delete menu and repaints the lane when loaded.
            tabControlEffect.SelectedIndex = iSelectIndex;
        }
        /// <summary>
        /// イベント一覧をトラックのイベントで作り直す(先頭から時間順)
        /// </summary>
        public void setFirstListViewEvnt()
        {
            // The flag must be set before Clear. Clearing raises a selection change with every
            // item removed, and without the flag listViewEvnt_SelectionChanged would remove all of
            // them from _oParent._oSelectDatas.
            _isListViewSelectSet = true;
            listViewEvnt.Items.Clear();
            // With no track selected the list is simply left empty.
            if (_oSelectTrckNoList.Count != 0)
            {
                DawTrckData oTrckData = _oDawFile.getTrckData(_oSelectTrckNoList[0]);
                long lNowTime = 0;
                long lNextTime = 0;
                bool isEnd = false;
                // Resets the track's display-node cursor so getMidEvntList walks from the start of
                // the track.
                oTrckData.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
                while (!isEnd)
                {
                    // 同じ時間のイベントをまとめて取り、次の時間に進む
                    foreach (MidEvntData oMidEvntData in oTrckData.getMidEvntList(false, ComOperation.EnNodeType.EnNodeType_Disp, lNowTime, ref lNextTime, ref isEnd, false))
                    {
                        // Display strings are built before the item is added so the list shows
                        // current values.
                        oMidEvntData._oDFMidEvntData.setDispStr();
                        listViewEvnt.Items.Add(oMidEvntData._oDFMidEvntData);
                        // Items are reselected from the parent's selection set, so a selection
                        // survives every rebuild of the list.
                        if (_oParent._oSelectDatas.isContainEvntData(oMidEvntData))
                        {
                            listViewEvnt.SelectedItems.Add(oMidEvntData._oDFMidEvntData);
                        }
                    }
                    // Moves to the time reported by the last call. The loop ends when
                    // getMidEvntList sets isEnd.
                    lNowTime = lNextTime;
                }
                // 表示用のノードはノードの描画でも使うので先頭に戻す
                oTrckData.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
            }
            // Brings the first selected event into view, such as a note just picked on the canvas.
            if (listViewEvnt.SelectedItems.Count != 0)
            {
                listViewEvnt.ScrollIntoView(listViewEvnt.SelectedItems[0]);
            }
            _isListViewSelectSet = false;
        }
        /// <summary>
        /// 表示済みならサイズを合わせてノートとレーンを描画
        /// </summary>
        private void paintCanvas()
        {
            // An ActualWidth of zero means the canvas is not laid out yet. Scroll sizes computed
            // now would be wrong, so nothing is drawn until a later size or load event.
            if (canvasNote.ActualWidth != 0)
            {
                setSizeSet();
                paintNoteCanvas();
                paintEffectCanvas();
            }
        }
        /// <summary>
        /// サイズ設定
        /// </summary>
        private void setSizeSet()
        {
            // Only the header is left unscaled. For example, _iRate 150 and _iRateHorizontal 200
            // give a key height of 10 × 150 / 100 = 15 and a time base width of 60 × 1.5 × 2 =
            // 180.
            this._dKeyTopHeaderHeight = this._dDefaultTopHeaderHeight;
            this._dKeyHeight = this._dDefaultKeyHeight * _iRate / 100;
            this._dTimeBaseWidth = this._dDefaultTimeBaseWidth * _iRate / 100 * _iRateHorizontal / 100;
            // 横は曲の長さ分、表示幅より小さくはしない
            double dValue = this._dTimeBaseWidth * (_oDawFile.getMaxTrckTime() / (long)_oDawFile._usTimeBase);
            // A short song still gets at least the visible width as its scroll maximum.
            if (dValue < canvasNote.ActualWidth)
            {
                scrollBarH.Maximum = canvasNote.ActualWidth;
            }
            else
            {
                scrollBarH.Maximum = dValue;
            }
            scrollBarH.ViewportSize = canvasNote.ActualWidth * 5;
            // 縦は128鍵とヘッダから表示高さを引いた分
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
            // Everything is cleared and rebuilt, including the note rectangle list and map used
            // for hit testing, so no stale rectangles remain after scrolling or zooming.
            canvasKey.Children.Clear();
            canvasNote.Children.Clear();
            _oNoteRectList.Clear();
            _oDFDataMap.clearStNoteRectMap();
            // キャンバスを消したのでカーソル線も消えている
            _isCursorLineShow = false;

            // Draw order is keys, measure header, the notes of each selected track, and then the
            // notes being moved, so the moving notes sit on top.
            paintKey(0, canvasKey);
            paintMeasureHeader(true);
            foreach (int iNo in _oSelectTrckNoList)
            {
                DawTrckData oDawTrckData = _oDawFile.getTrckData(iNo);
                paintNote(_dKeyTopHeaderHeight, oDawTrckData, true);
            }
            paintMoveNote();

            // The cursor line was removed with the canvas children, and _isCursorLineShow was just
            // reset so that it is drawn again.
            showCursor();
        }
        /// <summary>
        /// キャンバスを描画
        /// </summary>
        public override void paint()
        {
            // paint can be called before a file is assigned; in that case nothing is drawn and
            // _isLoad is left as it was.
            if (_oDawFile == null)
            {
                return;
            }
            // 描画中はスクロールバー等の変更イベントで描画し直さない
            _isLoad = false;
            // Canvases are drawn before the list is rebuilt, and both happen with _isLoad false,
            // so the scroll bar changes made in setSizeSet do not start a second paint.
            paintCanvas();
            // 編集後の再描画でも一覧を合わせる
            setFirstListViewEvnt();
            _isLoad = true;
        }

        #region レーン
        /// <summary>
        /// レーンのイベントリスト(ピッチベンドかコントローラ)
        /// </summary>
        /// <param name="oTrckData">トラック</param>
        /// <param name="iTab">タブ位置</param>
        /// <returns>イベントリスト</returns>
        private LinkedList<MidEvntData> getEffectList(DawTrckData oTrckData, int iTab)
        {
            // The velocity tab has no event list of its own, since velocities live on the
            // note-ons. Every caller handles tab 0 before getting here, so the custom-list index
            // is never negative.
            if (iTab == DF_EFFECT_TAB_PITCH)
            {
                return oTrckData._oMidPitchList;
            }
            // The custom list map is indexed by controller position, so tab 4 reads entry 2, the
            // third controller in _oDispControlList.
            return oTrckData._oMidCustomListMap[iTab - DF_EFFECT_TAB_CONTROL];
        }
        /// <summary>
        /// イベントの値からレーンのY座標を求める
        /// </summary>
        /// <param name="iTab">タブ位置</param>
        /// <param name="oMidEvntData">イベント</param>
        /// <returns>Y座標</returns>
        private double getEffectYPosition(int iTab, MidEvntData oMidEvntData)
        {
            // Lane events are assumed to be channel events; the value that is read depends on the
            // tab.
            MidChannelData oMidChannelData = (MidChannelData)oMidEvntData;
            double dRate = 0;
            if (iTab == DF_EFFECT_TAB_VELOCITY)
            {
                // Velocity 64 on a 100-pixel lane gives a rate of 0.504 and a Y of 100 − 50.4 =
                // 49.6.
                dRate = oMidChannelData._usVelocity / 127.0;
            }
            else if (iTab == DF_EFFECT_TAB_PITCH)
            {
                // ピッチベンドは-8192～8191で中央が0
                dRate = (oMidChannelData._sPitch + 8192) / 16383.0;
            }
            else
            {
                dRate = oMidChannelData._usContValue / 127.0;
            }
            // Y is inverted because canvas Y grows downward: a rate of 1 lands at the top edge and
            // 0 at the bottom.
            return canvasEffect.ActualHeight - dRate * canvasEffect.ActualHeight;
        }
        /// <summary>
        /// レーンのY座標からイベントの値を求める
        /// </summary>
        /// <param name="iTab">タブ位置</param>
        /// <param name="dY">Y座標</param>
        /// <returns>値</returns>
        private int getEffectValue(int iTab, double dY)
        {
            // The mouse is captured during a pen drag, so Y can lie above or below the lane. The
            // clamps keep the result between the lane's minimum and maximum values.
            double dRate = (canvasEffect.ActualHeight - dY) / canvasEffect.ActualHeight;
            if (dRate < 0)
            {
                dRate = 0;
            }
            if (dRate > 1)
            {
                dRate = 1;
            }
            if (iTab == DF_EFFECT_TAB_PITCH)
            {
                // At the middle of the lane the rate is 0.5, and Math.Round(8191.5) rounds to the
                // even 8192, giving 0. The top edge gives 8191 and the bottom edge gives −8192.
                return (int)Math.Round(dRate * 16383) - 8192;
            }
            // Math.Round rounds halves to even, so a rate of 0.5 gives 63.5, which becomes 64.
            int iValue = (int)Math.Round(dRate * 127);
            // ベロシティ0はノートオフになるので1まで
            if (iTab == DF_EFFECT_TAB_VELOCITY && iValue < 1)
            {
                // Drawing a velocity at the very bottom therefore stores 1, never 0.
                iValue = 1;
            }
            return iValue;
        }
        /// <summary>
        /// ペン描画の線のX座標での高さ(線種による)
        /// </summary>
        /// <param name="oStartPoint">始点</param>
        /// <param name="oEndPoint">終点</param>
        /// <param name="dX">X座標</param>
        /// <returns>Y座標</returns>
        private double getEffectLineY(Point oStartPoint, Point oEndPoint, double dX)
        {
            // 時間は左から進むので、右から引いた線も左端を始点とする
            if (oEndPoint.X < oStartPoint.X)
            {
                // After the swap, the curve shapes below always run from the left end of the line,
                // so a line dragged right to left bends the same way as one dragged left to right.
                Point oPoint = oStartPoint;
                oStartPoint = oEndPoint;
                oEndPoint = oPoint;
            }
            // A vertical line, where both X values are equal, keeps a rate of 1 and returns the
            // end point's Y. This avoids dividing by zero.
            double dRate = 1;
            if (oEndPoint.X > oStartPoint.X)
            {
                dRate = (dX - oStartPoint.X) / (oEndPoint.X - oStartPoint.X);
            }
            switch (_enEffectLineType)
            {
                case EnEffectLineType.EnEffectLineType_Curve1:
                    // 始めはゆっくり、終わりで速く変わる
                    dRate = dRate * dRate;
                    break;
                case EnEffectLineType.EnEffectLineType_Curve2:
                    // 始めに速く、終わりでゆっくり変わる
                    dRate = 1 - (1 - dRate) * (1 - dRate);
                    break;
                default:
                    break;
            }
            // Interpolates between the two Y values with the shaped rate.
            return oStartPoint.Y + (oEndPoint.Y - oStartPoint.Y) * dRate;
        }
        /// <summary>
        /// ペン描画の線の点(左から、描画精度のピクセルごと)
        /// </summary>
        /// <param name="oStartPoint">始点</param>
        /// <param name="oEndPoint">終点</param>
        /// <returns>点の一覧</returns>
        private List<Point> getEffectLinePoints(Point oStartPoint, Point oEndPoint)
        {
            List<Point> oPointList = new List<Point>();
            double dLeft = Math.Min(oStartPoint.X, oEndPoint.X);
            double dRight = Math.Max(oStartPoint.X, oEndPoint.X);
            // The step is the configured precision in pixels and must be greater than zero for the
            // loop to reach dRight. From 10 to 25 with a step of 4, the points are 10, 14, 18, 22
            // and 25.
            for (double dX = dLeft; ; dX += ComDatas._oConfManager._oOption._iControlDrawPrecision)
            {
                // 最後は終点ちょうど
                if (dX > dRight)
                {
                    // The last step is pulled back to dRight so the line always ends exactly at
                    // its right end.
                    dX = dRight;
                }
                oPointList.Add(new Point(dX, getEffectLineY(oStartPoint, oEndPoint, dX)));
                // At least one point is always returned, even when both X values are equal.
                // setEffectLine relies on this when it reads the first and last points.
                if (dX >= dRight)
                {
                    break;
                }
            }
            return oPointList;
        }
        /// <summary>
        /// レーンを描画
        /// </summary>
        private void paintEffectCanvas()
        {
            // Both the lane and its scale labels are cleared first, so even the early return below
            // leaves an empty lane rather than stale drawing.
            canvasEffect.Children.Clear();
            canvasEffectKey.Children.Clear();
            int iTab = tabControlEffect.SelectedIndex;
            // A lane height of zero means the lane is not laid out yet, and every Y computed from
            // it would be zero.
            if (_oSelectTrckNoList.Count == 0 || iTab < 0 || canvasEffect.ActualHeight == 0)
            {
                return;
            }
            // Only the first selected track is drawn in the lane.
            DawTrckData oTrckData = _oDawFile.getTrckData(_oSelectTrckNoList[0]);

            // 目盛り(上端と下端の値)
            Label oLabelMax = new Label();
            Label oLabelMin = new Label();
            oLabelMax.Content = "127";
            oLabelMin.Content = "0";
            if (iTab == DF_EFFECT_TAB_PITCH)
            {
                oLabelMax.Content = "8191";
                oLabelMin.Content = "-8192";
            }
            oLabelMax.FontSize = 9;
            oLabelMin.FontSize = 9;
            oLabelMax.Padding = new Thickness(2, 0, 0, 0);
            oLabelMin.Padding = new Thickness(2, 0, 0, 0);
            oLabelMax.Margin = new Thickness(0, 0, 0, 0);
            // The bottom label is offset 14 pixels up from the lane's bottom so that its 9-point
            // text stays inside the lane.
            oLabelMin.Margin = new Thickness(0, canvasEffect.ActualHeight - 14, 0, 0);
            canvasEffectKey.Children.Add(oLabelMax);
            canvasEffectKey.Children.Add(oLabelMin);

            // The visible time window is taken from the lane's left and right edges, which share
            // the note canvas's time mapping.
            long lLeftTime = getTimeFromXPosition(0);
            long lRightTime = getTimeFromXPosition(canvasEffect.ActualWidth);
            if (iTab == DF_EFFECT_TAB_VELOCITY)
            {
                // ノートごとの縦棒
                SolidColorBrush oBrush = new SolidColorBrush(Color.FromArgb(255, (byte)oTrckData._iDrawR, (byte)oTrckData._iDrawG, (byte)oTrckData._iDrawB));
                // The note-on list is walked in time order: notes before the window are skipped,
                // and the walk stops at the first note past it.
                foreach (MidEvntData oMidEvntData in oTrckData._oMidNoteOnList)
                {
                    if (oMidEvntData._lTime < lLeftTime)
                    {
                        continue;
                    }
                    if (oMidEvntData._lTime > lRightTime)
                    {
                        break;
                    }
                    double dY = getEffectYPosition(iTab, oMidEvntData);
                    Rectangle oRectangle = new Rectangle();
                    // Each bar is 3 pixels wide and reaches from the velocity height down to the
                    // bottom of the lane.
                    oRectangle.Margin = new Thickness(getXPositionFromTime(oMidEvntData._lTime), dY, 0, 0);
                    oRectangle.Width = 3;
                    oRectangle.Height = canvasEffect.ActualHeight - dY;
                    oRectangle.Fill = oBrush;
                    canvasEffect.Children.Add(oRectangle);
                }
                // Velocity has no step line or fill, so drawing ends here.
                return;
            }

            LinkedList<MidEvntData> oMidEvntList = getEffectList(oTrckData, iTab);
            ConfDispControl.EnEffectDrawType enEffectDrawType;
            Color oColor;
            // 塗りつぶしの基準(ピッチベンドは中央、コントローラは下端)
            double dBaseY;
            // Pitch bend fills toward the centre line, since 0 sits in the middle. Controllers
            // fill toward the bottom edge.
            if (iTab == DF_EFFECT_TAB_PITCH)
            {
                enEffectDrawType = ComDatas._oConfManager._oDispState._enPitchEffectDrawType;
                oColor = Color.FromArgb(255, (byte)oTrckData._iDrawR, (byte)oTrckData._iDrawG, (byte)oTrckData._iDrawB);
                dBaseY = canvasEffect.ActualHeight / 2;

                Rectangle oCenterLine = new Rectangle();
                oCenterLine.Margin = new Thickness(0, dBaseY, 0, 0);
                oCenterLine.Width = canvasEffect.ActualWidth;
                oCenterLine.Height = 1;
                oCenterLine.Fill = Brushes.LightGray;
                canvasEffect.Children.Add(oCenterLine);
            }
            else
            {
                // The controller's color, including its alpha, comes from that tab's entry in
                // _oDispControlList.
                ConfDispControl oConfDispControl = ComDatas._oConfManager._oDispControlList[iTab - DF_EFFECT_TAB_CONTROL];
                enEffectDrawType = oConfDispControl._enEffectDrawType;
                oColor = Color.FromArgb((byte)oConfDispControl._iDrawA, (byte)oConfDispControl._iDrawR, (byte)oConfDispControl._iDrawG, (byte)oConfDispControl._iDrawB);
                dBaseY = canvasEffect.ActualHeight;
            }
            SolidColorBrush oEffectBrush = new SolidColorBrush(oColor);
            // The polyline collects points only in line mode and is added to the lane only after
            // the loop.
            Polyline oPolyline = new Polyline();
            oPolyline.Stroke = oEffectBrush;
            oPolyline.StrokeThickness = 1;

            // 値は次のイベントまで続くので、左端の時点で効いているイベントから描く
            LinkedListNode<MidEvntData> oNode = null;
            // The start node is the event still in effect at the left edge. It may lie before the
            // window, which is why dLeft is clamped to 0 below.
            DawTrckData.getMidEvntListNode(lLeftTime, ref oNode, oMidEvntList);
            while (oNode != null && oNode.Value._lTime <= lRightTime)
            {
                double dLeft = getXPositionFromTime(oNode.Value._lTime);
                // A value holds until the next event. The last visible event therefore runs to the
                // right edge of the lane.
                double dRight = canvasEffect.ActualWidth;
                if (oNode.Next != null && oNode.Next.Value._lTime <= lRightTime)
                {
                    dRight = getXPositionFromTime(oNode.Next.Value._lTime);
                }
                if (dLeft < 0)
                {
                    dLeft = 0;
                }
                double dY = getEffectYPosition(iTab, oNode.Value);
                if (enEffectDrawType == ConfDispControl.EnEffectDrawType.EnEffectDrawType_Fill)
                {
                    // Zero-width steps are skipped, such as two events at the same tick.
                    if (dRight > dLeft)
                    {
                        Rectangle oRectangle = new Rectangle();
                        // On a 100-pixel pitch lane, pitch 4096 gives Y 25 against a base of 50.
                        // The rectangle then runs from 25 with height 25; a negative bend hangs
                        // below the centre instead.
                        oRectangle.Margin = new Thickness(dLeft, Math.Min(dY, dBaseY), 0, 0);
                        oRectangle.Width = dRight - dLeft;
                        oRectangle.Height = Math.Abs(dY - dBaseY);
                        oRectangle.Fill = oEffectBrush;
                        canvasEffect.Children.Add(oRectangle);
                    }
                }
                else
                {
                    // Two points per event give a flat step. The polyline joins each step's right
                    // end to the next step's left end, which draws the vertical jump.
                    oPolyline.Points.Add(new Point(dLeft, dY));
                    oPolyline.Points.Add(new Point(dRight, dY));
                }
                oNode = oNode.Next;
            }
            if (enEffectDrawType == ConfDispControl.EnEffectDrawType.EnEffectDrawType_Line)
            {
                // For any draw type other than Line, the collected points are discarded.
                canvasEffect.Children.Add(oPolyline);
            }
        }
        /// <summary>
        /// ペンで引いた線でレーンのイベントを書き換える
        /// 範囲内の元のイベントを消して線の値のイベントにする(ベロシティは範囲内のノートの値を変える)
        /// </summary>
        /// <param name="oStartPoint">始点</param>
        /// <param name="oEndPoint">終点</param>
        private void setEffectLine(Point oStartPoint, Point oEndPoint)
        {
            // canvasEffect_MouseDown only starts a drag when a track and a tab are selected, which
            // this method relies on.
            DawTrckData oTrckData = _oDawFile.getTrckData(_oSelectTrckNoList[0]);
            int iTab = tabControlEffect.SelectedIndex;
            // The first and last points are the line's left and right ends, whichever way it was
            // dragged, so the time range is always ordered.
            List<Point> oPointList = getEffectLinePoints(oStartPoint, oEndPoint);
            long lStartTime = getTimeFromXPosition(oPointList[0].X);
            long lEndTime = getTimeFromXPosition(oPointList[oPointList.Count - 1].X);

            // The lists are parallel: each event has its track at the same index, as
            // doSetMidEvntList receives them.
            List<MidEvntData> oOrgEvntList = new List<MidEvntData>();
            List<MidEvntData> oNewEvntList = new List<MidEvntData>();
            List<DawTrckData> oOrgTrckList = new List<DawTrckData>();
            List<DawTrckData> oNewTrckList = new List<DawTrckData>();
            if (iTab == DF_EFFECT_TAB_VELOCITY)
            {
                // Velocity edits replace each note-on inside the range with a copy whose velocity
                // is the line's height at that note's X. The original goes to the remove list and
                // the copy to the add list.
                foreach (MidEvntData oMidEvntData in oTrckData._oMidNoteOnList)
                {
                    if (oMidEvntData._lTime < lStartTime)
                    {
                        continue;
                    }
                    if (oMidEvntData._lTime > lEndTime)
                    {
                        break;
                    }
                    // 発音位置での線の値にする
                    MidChannelData oMidChannelData = new MidChannelData(_oDawFile);
                    // A copy is edited instead of the original, so the untouched event is what
                    // undo puts back.
                    oMidChannelData.copy(oMidEvntData);
                    oMidChannelData._usVelocity = (ushort)getEffectValue(iTab, getEffectLineY(oStartPoint, oEndPoint, getXPositionFromTime(oMidEvntData._lTime)));
                    oOrgEvntList.Add(oMidEvntData);
                    oOrgTrckList.Add(oTrckData);
                    oNewEvntList.Add(oMidChannelData);
                    oNewTrckList.Add(oTrckData);
                }
            }
            else
            {
                // Every existing pitch or controller event inside the time range is removed, and
                // the line's own events replace it.
                foreach (MidEvntData oMidEvntData in getEffectList(oTrckData, iTab))
                {
                    if (oMidEvntData._lTime < lStartTime)
                    {
                        continue;
                    }
                    if (oMidEvntData._lTime > lEndTime)
                    {
                        break;
                    }
                    oOrgEvntList.Add(oMidEvntData);
                    oOrgTrckList.Add(oTrckData);
                }
                // These starting values let the first point always pass the filter below, unless
                // its time is negative.
                long lLastTime = -1;
                int iLastValue = int.MinValue;
                foreach (Point oPoint in oPointList)
                {
                    long lTime = getTimeFromXPosition(oPoint.X);
                    int iValue = getEffectValue(iTab, oPoint.Y);
                    // 0より前、同じ時間、前と同じ値の点はイベントにしない
                    if (lTime < 0 || lTime == lLastTime || iValue == iLastValue)
                    {
                        continue;
                    }
                    MidChannelData oMidChannelData = null;
                    if (iTab == DF_EFFECT_TAB_PITCH)
                    {
                        // Pitch events are built directly on the track's channel with the drawn
                        // value.
                        oMidChannelData = new MidChannelData(_oDawFile);
                        oMidChannelData._lTime = lTime;
                        oMidChannelData._usChannelNo = oTrckData._usChannelNo;
                        oMidChannelData._enChType = MidDefs.EnChType.EnChType_Pitch;
                        oMidChannelData._sPitch = (short)iValue;
                    }
                    else
                    {
                        // Controller events take the controller type configured for this tab.
                        oMidChannelData = DawTrckData.makeControlData(_oDawFile, lTime, oTrckData._usChannelNo,
                            ComDatas._oConfManager._oDispControlList[iTab - DF_EFFECT_TAB_CONTROL]._enContType, (ushort)iValue);
                    }
                    oNewEvntList.Add(oMidChannelData);
                    oNewTrckList.Add(oTrckData);
                    lLastTime = lTime;
                    iLastValue = iValue;
                }
            }

            // A line over an empty range that produces no events (for example, one drawn entirely
            // before tick 0) leaves no undo step.
            if (oOrgEvntList.Count == 0 && oNewEvntList.Count == 0)
            {
                return;
            }
            // 元のイベントを消して新しいイベントを入れる。Undoは逆
            delegateSetMidEvntList oSetFunc = ComDatas.doSetMidEvntList;
            ComDatas.Do(oSetFunc, new object[] { oNewTrckList, oOrgEvntList, oNewEvntList, false, true, true },
                oSetFunc, new object[] { oOrgTrckList, oNewEvntList, oOrgEvntList, false, true, true }, MidDefs.DF_DO_EFFECT_EDIT);
        }
        /// <summary>
        /// レーンのイベントを全消去(ピッチベンドとコントローラ)
        /// </summary>
        private void deleteAllEffect()
        {
            try
            {
                // This can run from the menu at any time, so it repeats the load, file and track
                // checks itself.
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                int iTab = tabControlEffect.SelectedIndex;
                // Tab indexes below pitch, meaning velocity and no selection, are refused, so note
                // velocities are never deleted here.
                if (_oSelectTrckNoList.Count == 0 || iTab < DF_EFFECT_TAB_PITCH)
                {
                    return;
                }
                DawTrckData oTrckData = _oDawFile.getTrckData(_oSelectTrckNoList[0]);
                // The lane's list is copied. The deletion then works from a fixed list that undo
                // can re-add, even after the track's own list changes.
                List<MidEvntData> oOrgEvntList = new List<MidEvntData>(getEffectList(oTrckData, iTab));
                List<DawTrckData> oTrckList = new List<DawTrckData>();
                // One track entry per event, matching the parallel-list form used by
                // doSetMidEvntList.
                foreach (MidEvntData oMidEvntData in oOrgEvntList)
                {
                    oTrckList.Add(oTrckData);
                }
                // An empty lane leaves no undo step.
                if (oOrgEvntList.Count == 0)
                {
                    return;
                }
                delegateSetMidEvntList oSetFunc = ComDatas.doSetMidEvntList;
                // The forward call deletes every event with nothing added, and undo adds them all
                // back.
                ComDatas.Do(oSetFunc, new object[] { oTrckList, oOrgEvntList, null, false, true, false },
                    oSetFunc, new object[] { oTrckList, null, oOrgEvntList, false, false, true }, MidDefs.DF_DO_EFFECT_ALL_DEL);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region イベント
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
                // ノートの選択はイベント一覧にも付ける
                _isListViewSelectSet = true;
                canvasNoteMouseDown(listViewEvnt, true, e);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
            finally
            {
                _isListViewSelectSet = false;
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
                // Moving the mouse changes no list selection, so no list is passed and no flag is
                // set.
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
                // Same guard as on mouse down, because releasing the mouse can finish a selection
                // that changes the list.
                _isListViewSelectSet = true;
                canvasNoteMouseUp(listViewEvnt, true, e);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
            finally
            {
                _isListViewSelectSet = false;
            }
        }
        /// <summary>
        /// キーダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasNote_KeyDown(object sender, KeyEventArgs e)
        {
            // The key handlers do not check _isLoad; they only need a file and a selected track.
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
        /// イベント一覧の選択変更(ノートの選択に反映)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewEvnt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                // Changes made from code, in setFirstListViewEvnt or the canvas mouse handlers,
                // are ignored here.
                if (_isListViewSelectSet) { return; }
                // Removals are applied before additions, so an event that is both removed and
                // added in one change ends up selected.
                foreach (DFMidEditEvntData oEvntData in e.RemovedItems)
                {
                    _oParent._oSelectDatas.remove(oEvntData._oMidEvntData);
                }
                foreach (DFMidEditEvntData oEvntData in e.AddedItems)
                {
                    // Checking first keeps the same event from being added to the selection set
                    // twice.
                    if (!_oParent._oSelectDatas.isContainEvntData(oEvntData._oMidEvntData))
                    {
                        _oParent._oSelectDatas.add(oEvntData._oMidEvntData);
                    }
                }
                // Only the note canvas is repainted to show the new selection; the lane shows no
                // selection.
                if (canvasNote.ActualWidth != 0)
                {
                    paintNoteCanvas();
                }
                // The parent's copy and cut commands follow whether anything is now selected.
                _oParent.setParentCopyCutEnabled();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// イベント一覧のダブルクリック(イベントの編集)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewEvnt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                // SelectedItem is null when the double-click lands with nothing selected, and then
                // nothing opens.
                DFMidEditEvntData oEvntData = listViewEvnt.SelectedItem as DFMidEditEvntData;
                if (oEvntData == null) { return; }
                // The edit form opens for the event's own track, taken from the event rather than
                // from the selected track list.
                _oParent.showNewDataForm(oEvntData._oMidEvntData._oTrckData, oEvntData._oMidEvntData);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// レーンのタブ切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // ベロシティはノートなので全消去しない
                _oEffectAllDelMenuItem.IsEnabled = (tabControlEffect.SelectedIndex >= DF_EFFECT_TAB_PITCH);
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                // Only the lane depends on the tab, so the note canvas is not repainted.
                paintEffectCanvas();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// レーンのマウスダウン(ペンのとき線を引き始める)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasEffect_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                // Drawing starts only in pen mode with the left button. Other modes and buttons
                // leave the lane to its context menu.
                if (_enEditMode != EnEditMode.EnEditMode_Pen || e.ChangedButton != MouseButton.Left)
                {
                    return;
                }
                if (_oSelectTrckNoList.Count == 0 || tabControlEffect.SelectedIndex < 0)
                {
                    return;
                }
                // Capturing the mouse keeps MouseMove and MouseUp coming even when the pointer
                // leaves the lane; getEffectValue clamps such positions.
                canvasEffect.CaptureMouse();
                _oEffectStartPoint = e.GetPosition(canvasEffect);
                // A non-null _oEffectLine marks a drag in progress. The move and up handlers do
                // nothing while it is null.
                _oEffectLine = new Polyline();
                _oEffectLine.Stroke = Brushes.Black;
                _oEffectLine.StrokeThickness = 1;
                canvasEffect.Children.Add(_oEffectLine);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// レーンのマウス移動(引いている線を見せる)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasEffect_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The cursor is updated on every move, whether or not a line is being drawn.
                if (_enEditMode == EnEditMode.EnEditMode_Pen)
                {
                    canvasEffect.Cursor = Cursors.Pen;
                }
                else
                {
                    canvasEffect.Cursor = Cursors.Arrow;
                }
                if (_oEffectLine == null) { return; }
                // The preview is rebuilt from the same points setEffectLine will use, so it shows
                // the chosen curve type and precision exactly as they will be saved.
                _oEffectLine.Points.Clear();
                foreach (Point oPoint in getEffectLinePoints(_oEffectStartPoint, e.GetPosition(canvasEffect)))
                {
                    _oEffectLine.Points.Add(oPoint);
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// レーンのマウスアップ(引いた線でイベントを書き換える)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasEffect_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // MouseUp without a drag that began here does nothing.
                if (_oEffectLine == null) { return; }
                // The preview is removed and the field cleared before the edit, so no drag is left
                // open even if saving the line throws.
                canvasEffect.Children.Remove(_oEffectLine);
                _oEffectLine = null;
                // Releases the capture taken in canvasEffect_MouseDown.
                Mouse.Capture(null);
                setEffectLine(_oEffectStartPoint, e.GetPosition(canvasEffect));
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// レーンのサイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void canvasEffect_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (_isLoad == false) { return; }
                if (_oDawFile == null) { return; }
                // Y positions scale with the lane's ActualHeight, so every resize needs a full
                // redraw of the lane.
                paintEffectCanvas();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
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
                // The base class works on these controls, so they are handed over before anything
                // is painted.
                _oCanvas = canvasNote;
                _oScrollBarH = scrollBarH;
                _oScrollBarV = scrollBarV;
                // 値の変わったイベントを一覧に映すため、開いている一覧に入れる
                if (!DFMidEditEvntData._oListViewList.Contains(listViewEvnt))
                {
                    // The static list is shared by every open editor. Loaded can fire more than
                    // once, so the check keeps the list from being added twice, and Unloaded takes
                    // it out again.
                    DFMidEditEvntData._oListViewList.Add(listViewEvnt);
                }
                if (tabControlEffect.Items.Count == 0)
                {
                    // Tabs are built only on the first load; later reloads keep the current tabs
                    // and selection.
                    makeEffectTab();
                }
                if (_oDawFile == null) { return; }

                // paint must come first because setSizeSet sets the scroll maximum. The vertical
                // value of 55 key heights that follows (550 pixels at 100%) would otherwise be
                // clamped to the old maximum.
                paint();
                // paintでスクロールの最大値が決まってから、中央付近の鍵盤を表示する
                scrollBarV.Value = _dKeyHeight * 55;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// 終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MuLogicalEditUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closing the editor takes its list out of the shared list so it stops receiving
                // value updates.
                DFMidEditEvntData._oListViewList.Remove(listViewEvnt);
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
                // 復元した大きさが画面より大きいときは、ノートは縦の3/4、一覧は横の1/4にする
                if (this.grid2.ActualHeight != 0)
                {
                    // If the note canvas or the lane is as tall as the whole grid, the saved row
                    // height no longer fits. The note row is then reset to three quarters, for
                    // example 450 of a 600-pixel grid.
                    if (this.grid2.ActualHeight <= canvasNote.ActualHeight
                        || this.grid2.ActualHeight <= canvasEffect.ActualHeight)
                    {
                        this.grid2.RowDefinitions[0].Height = new GridLength(this.grid2.ActualHeight * 3 / 4);
                    }
                }
                if (this.grid1.ActualWidth != 0)
                {
                    // Likewise, a list as wide as the grid is cut to a quarter, for example 250 of
                    // 1000 pixels.
                    if (this.grid1.ActualWidth <= listViewEvnt.ActualWidth)
                    {
                        this.grid1.ColumnDefinitions[0].Width = new GridLength(this.grid1.ActualWidth / 4);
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
                // Zoom changes scroll sizes and drawing but not the events, so the list is not
                // rebuilt.
                setRateFromComboBox(comboBoxRate);
                paintCanvas();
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
                // Each click adds 25 percent, for example from 100 to 125. The buttons are passed
                // along so setRateHorizontal can set their state.
                setRateHorizontal(_iRateHorizontal + 25, buttonPlus, buttonMinus);
                paintCanvas();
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
                // Each click removes 25 percent, the reverse of buttonPlus_Click.
                setRateHorizontal(_iRateHorizontal - 25, buttonPlus, buttonMinus);
                paintCanvas();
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
                // A resize changes the scroll bar ranges, so the full paintCanvas with setSizeSet
                // is needed, not just a redraw.
                paintCanvas();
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
                // Vertical scrolling moves only the keys; the lane is unaffected and is not
                // redrawn.
                if (canvasNote.ActualWidth != 0)
                {
                    this.paintNoteCanvas();
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// キャンバス左右(レーンも一緒に動かす)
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
                    // The lane shares the note canvas's time axis, so horizontal scrolling redraws
                    // both to keep them aligned.
                    this.paintNoteCanvas();
                    this.paintEffectCanvas();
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
