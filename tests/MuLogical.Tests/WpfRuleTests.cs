/*
 * Checks the calculations that the MIDI edit and score controls rely on. It calls the project
 * helpers those controls use directly (ComUtil, DawFile, the event-row data and ComDatas undo) and
 * never creates the WPF controls. Each test builds its own song with makeSong through
 * ComDatas.setNewDawFile. The tests run on the UI thread through Ui because they touch the shared
 * ComDatas state. The controller-lane test appends a lane to the display-control settings and
 * removes it in finally, so later tests see the settings unchanged.
 */
using System;
using System.Collections.Generic;
using MuLogicalMid;
using Xunit;

namespace MuLogical.Tests
{
    /// <summary>
    /// MIDI編集画面と楽譜画面のWPFコントロールが使う、WPFを使わない決まりのテスト
    /// (WPFのクラスはMonoで読めないので、コントロールが呼ぶプロジェクトのコードを通す)
    /// メインウインドウのUIスレッドで実行します。
    /// </summary>
    [Collection("App")]
    public class WpfRuleTests
    {
        private readonly AppFixture _oApp;

        public WpfRuleTests(AppFixture oApp)
        {
            _oApp = oApp;
        }

        /// <summary>
        /// 指定の拍子の曲(タイムベースは設定の値)を作ります。
        /// </summary>
        private static DawFile makeSong(ushort usNumerator, ushort usDenominator)
        {
            MidDefs.StRhythm stRhythm = new MidDefs.StRhythm { _usNumerator = usNumerator, _usDenominator = usDenominator, _usClock = 24, _usScoreCount = 8 };
            return ComDatas.setNewDawFile(false, 120, stRhythm);
        }

        /// <summary>
        /// 楽譜の丸め：3連符の刻みに近い音は3連符、小節の先頭は拍子から、音名は調号から
        /// (DFScoreControlのroundNoteTime、getMeasureTime、setScoreNotePositionが使う計算)
        /// </summary>
        [Fact]
        public void ScoreRoundsToTripletGridAndFollowsRhythmAndKey()
        {
            _oApp.Ui(() =>
            {
                DawFile oDawFile = makeSong(3, 4);
                // A quarter note is 480 ticks; every number below is derived from this.
                Assert.Equal(480, oDawFile._usTimeBase);

                // DFScoreFormの「16分音符」：普通の刻み120、3連符の刻み160
                int iRoundTime = oDawFile._usTimeBase / 4;
                // The integer divisions are exact because 480 divides by both 4 and 3.
                int iRoundTime3 = oDawFile._usTimeBase / 3;
                // 165～318の音は、普通の刻みでは120～360(ずれ87)、3連符では160～320(ずれ7)で3連符
                long lOnTime = 165;
                long lOffTime = 318;
                // The sum of both ends' distances to the sixteenth grid: |165 - 120| + |318 - 360|
                // = 45 + 42 = 87.
                long lError = Math.Abs(lOnTime - ComUtil.roundInputTimeUnit(lOnTime, iRoundTime)) + Math.Abs(lOffTime - ComUtil.roundInputTimeUnit(lOffTime, iRoundTime));
                // On the triplet grid: |165 - 160| + |318 - 320| = 5 + 2 = 7, so the smaller error
                // picks triplets.
                long lError3 = Math.Abs(lOnTime - ComUtil.roundInputTimeUnit(lOnTime, iRoundTime3)) + Math.Abs(lOffTime - ComUtil.roundInputTimeUnit(lOffTime, iRoundTime3));
                Assert.Equal(87, lError);
                Assert.Equal(7, lError3);
                Assert.Equal(160, ComUtil.roundInputTimeUnit(lOnTime, iRoundTime3));
                Assert.Equal(320, ComUtil.roundInputTimeUnit(lOffTime, iRoundTime3));

                // 3/4拍子：1500は2小節目の1拍目の60、小節の先頭は1440、次の小節は2880
                int iMeasure = 0;
                int iSpur = 0;
                int iRest = 0;
                int iDenominator = 4;
                int iNumerator = 4;
                // The ref values are outputs; for tick 1500 in 3/4, a measure is 3 * 480 = 1440
                // ticks, so 1500 falls in measure 2, beat 1, 60 ticks past the beat, and
                // iNumerator comes back as 3.
                oDawFile.getMeasureAndRhythm(ref iMeasure, ref iSpur, ref iRest, ref iDenominator, ref iNumerator, 1500);
                Assert.Equal(2, iMeasure);
                Assert.Equal(1, iSpur);
                Assert.Equal(60, iRest);
                long lBeatTime = oDawFile._usTimeBase * 4 / iDenominator;
                // Steps back from the tick to its measure start: 1500 - (1 - 1) * 480 - 60 = 1440.
                long lMeasureTime = 1500 - (iSpur - 1) * lBeatTime - iRest;
                Assert.Equal(1440, lMeasureTime);
                // The next measure starts at 1440 + 480 * 3 = 2880.
                Assert.Equal(2880, lMeasureTime + lBeatTime * iNumerator);

                // ヘ長調(♭1つ)：70は♭で書く黒鍵(B♭)。調号の印は同じ音名のB(71)にあるので臨時記号は要らない
                bool isSharp = ComUtil.getIsSharp(-1, false, 70);
                bool isBlack = false;
                string sNoteName = "";
                int iOctave = 0;
                // With isSharp false, note 70 is named B♭ and reported as a black key; iOctave is
                // filled but not checked.
                ComUtil.getNoteValue(70, isSharp, false, ref isBlack, ref sNoteName, ref iOctave);
                Assert.False(isSharp);
                Assert.True(isBlack);
                Assert.Equal("B♭", sNoteName);
                List<ushort> usArtiNoteList = new List<ushort>();
                // Collects the notes that carry a key-signature mark: a single one, in B's pitch
                // class (71 % 12 = 11), compared by pitch class only.
                ComUtil.getArtiMark(-1, true, usArtiNoteList);
                Assert.Single(usArtiNoteList);
                Assert.Equal((70 + 1) % 12, usArtiNoteList[0] % 12);
            });
        }

        /// <summary>
        /// イベント一覧の1行：時間は小節:拍:Tick、種別と値はイベントの文字列
        /// </summary>
        [Fact]
        public void EventRowShowsBarTimeTypeAndValue()
        {
            _oApp.Ui(() =>
            {
                DawFile oDawFile = makeSong(4, 4);
                // Tick 1930 in 4/4 at 480: measure 2 starts at 1920, so this is beat 1 plus 10
                // ticks, shown as 002:01:010.
                MidChannelData oMidChannelData = DawTrckData.makeControlData(oDawFile, 1930, 0, MidDefs.EnContType.EnContType_VolM, 100);

                // Fills the display strings that Time, Type and Value return below.
                oMidChannelData._oDFMidEvntData.setDispStr();

                // The row object keeps a reference back to the event it shows.
                Assert.Same(oMidChannelData, oMidChannelData._oDFMidEvntData._oMidEvntData);
                Assert.Equal("002:01:010", oMidChannelData._oDFMidEvntData.Time);
                Assert.Equal("Volume", oMidChannelData._oDFMidEvntData.Type);
                Assert.Equal("100", oMidChannelData._oDFMidEvntData.Value);
            });
        }

        /// <summary>
        /// コントローラレーンのペン描画：範囲内のイベントを線の値のイベントに置き換えてComDatas.Doで記録し、
        /// ComDatas._oUndoRedoManagerのUndoで戻る(DFMidEditControl.setEffectLineと同じ引数)
        /// </summary>
        [Fact]
        public void ControllerLaneEditIsRecordedAndUndone()
        {
            _oApp.Ui(() =>
            {
                // ボリュームのレーン(表示コントロール設定の最後に足し、終わったら戻す)
                ConfDispControl oConfDispControl = new ConfDispControl();
                oConfDispControl._enContType = MidDefs.EnContType.EnContType_VolM;
                oConfDispControl._sName = "Volume";
                ComDatas._oConfManager._oDispControlList.Add(oConfDispControl);
                // The lane index is the lane's position in the display-control list, and the
                // track's _oMidCustomListMap uses the same index.
                int iLane = ComDatas._oConfManager._oDispControlList.Count - 1;
                try
                {
                    // 新しいトラックはボリューム100を480に持つ
                    DawFile oDawFile = makeSong(4, 4);
                    ComDatas.addMidTrck(oDawFile, 0);
                    DawTrckData oTrckData = oDawFile._oTrckDataList[1];
                    LinkedList<MidEvntData> oLaneList = oTrckData._oMidCustomListMap[iLane];
                    // Before the edit, the lane holds only the track's default volume event.
                    Assert.Single(oLaneList);
                    MidEvntData oOrgEvntData = oLaneList.First.Value;

                    // 0から960へ0→127の線：範囲内の元のイベントを消し、線の値のイベントを入れる
                    List<MidEvntData> oOrgEvntList = new List<MidEvntData> { oOrgEvntData };
                    List<DawTrckData> oOrgTrckList = new List<DawTrckData> { oTrckData };
                    // The ends of the drawn line: value 0 at tick 0 and 127 at tick 960.
                    List<MidEvntData> oNewEvntList = new List<MidEvntData>
                    {
                        DawTrckData.makeControlData(oDawFile, 0, 0, MidDefs.EnContType.EnContType_VolM, 0),
                        DawTrckData.makeControlData(oDawFile, 960, 0, MidDefs.EnContType.EnContType_VolM, 127),
                    };
                    // One track entry for each new event, parallel to oNewEvntList; oOrgTrckList
                    // is parallel to oOrgEvntList in the same way.
                    List<DawTrckData> oNewTrckList = new List<DawTrckData> { oTrckData, oTrckData };
                    Action<List<DawTrckData>, List<MidEvntData>, List<MidEvntData>, bool, bool, bool> oSetFunc = ComDatas.doSetMidEvntList;
                    // Do applies the first call at once (originals out, line events in) and keeps
                    // the second call, with the event lists swapped, for undo.
                    ComDatas.Do(oSetFunc, new object[] { oNewTrckList, oOrgEvntList, oNewEvntList, false, true, true },
                        oSetFunc, new object[] { oOrgTrckList, oNewEvntList, oOrgEvntList, false, true, true }, MidDefs.DF_DO_EFFECT_EDIT);

                    // The original event at 480 lies inside 0 to 960 and is removed, so only the
                    // two line events remain.
                    Assert.Equal(2, oLaneList.Count);
                    Assert.Equal(0, ((MidChannelData)oLaneList.First.Value)._usContValue);
                    Assert.Equal(960, oLaneList.Last.Value._lTime);
                    Assert.Equal(127, ((MidChannelData)oLaneList.Last.Value)._usContValue);

                    // メインウインドウのUndo(ComDatas._oUndoRedoManagerを戻し、ドロップダウンも合わせる)
                    _oApp._oMain.Undo(1);

                    // Undo leaves a redo step, and the lane again holds the original object with
                    // its time and value.
                    Assert.True(ComDatas._oUndoRedoManager.isCanRedo());
                    Assert.Single(oLaneList);
                    Assert.Same(oOrgEvntData, oLaneList.First.Value);
                    Assert.Equal(480, oOrgEvntData._lTime);
                    Assert.Equal(100, ((MidChannelData)oOrgEvntData)._usContValue);
                }
                finally
                {
                    // Runs in finally so the settings list loses the added lane even when an
                    // assertion fails.
                    ComDatas._oConfManager._oDispControlList.RemoveAt(iLane);
                }
            });
        }
    }
}
