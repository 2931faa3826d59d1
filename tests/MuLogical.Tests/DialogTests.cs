/*
 * Tests the OK and set handlers of the editing dialogs directly against the song in ComDatas,
 * showing only the form that needs it. Every test runs wholly on the main window's UI thread
 * through Ui. setUpSong resets the song with the main window's New command and clears saved chord
 * progressions and patterns. The test then builds a dialog over that song and fills the dialog's
 * private controls by reflection. click runs the handler while answering any message box.
 * Assertions check the returned message text, the dialog's DialogResult, and the changed track
 * data or the events the dialog produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MuLogicalMid;
using MuLogicalSet;
using SysaZo;
using Xunit;

namespace MuLogical.Tests
{
    /// <summary>
    /// ダイアログのOK処理を、フォームを表示せずにボタンの処理を呼んで確かめます。
    /// メインウインドウのUIスレッドで実行します。
    /// </summary>
    [Collection("App")]
    public class DialogTests
    {
        private readonly AppFixture _oApp;

        public DialogTests(AppFixture oApp)
        {
            _oApp = oApp;
        }

        #region 共通処理
        /// <summary>
        /// ComDatasにテスト用の曲（テンポ・リズムトラックとチャンネル1のトラック、4/4、タイムベースは設定の値）を用意し、
        /// チャンネル1のトラックを返します。
        /// </summary>
        private DawTrckData setUpSong()
        {
            // メインウインドウの新規作成で、テンポ・リズムトラックとチャンネル1のトラックの曲になる
            _oApp.newSong();
            // Cleared here so progressions or patterns added by earlier tests do not carry into
            // the dialogs' lists.
            ComDatas._oLGFileManager._oChordProgressList.Clear();
            ComDatas._oLGFileManager._oMidPatternList.Clear();
            // Index 1 is the second track, whose _usChannelNo is 0 after New; MainWindowTests
            // checks the channel list {127, 0}.
            return ComDatas._oDawFile._oTrckDataList[1];
        }

        /// <summary>
        /// ボタンの処理を呼びます。その間に開いたメッセージボックスはenAnswerで閉じ、その文言を返します（開かなければnull）。
        /// </summary>
        private string click(Form oForm, string sHandlerName, DialogResult enAnswer)
        {
            // Stays null unless answerMessageBox sees a message box, so a null result means the
            // handler showed none.
            string sMessage = null;
            _oApp.runModal(() => AppFixture.invoke(oForm, sHandlerName),
                AppFixture.answerMessageBox(enAnswer, sText => sMessage = sText));
            return sMessage;
        }

        /// <summary>
        /// C（1小節）だけのコード進行を作ります。
        /// </summary>
        private static LGChordProgress makeChordProgress()
        {
            // The last argument is time base * 4, one 4/4 measure, e.g. 480 * 4 = 1920 ticks at
            // the 480 time base that WpfRuleTests asserts.
            LGChordData oChordData = new LGChordData(0, false, 0, ComDatas._oDawFile._usTimeBase, ComDatas._oDawFile._usTimeBase * 4);
            // Root 0 with the major type makes the C chord; the chord test expects its tones at 64
            // (E) and 67 (G).
            oChordData.setChord(0, LGTheoryDefs.EnChordType.EnChordType_Major);
            LGChordProgress oChordProgress = new LGChordProgress();
            oChordProgress._sName = "C";
            oChordProgress._oChordList.Add(oChordData);
            return oChordProgress;
        }
        #endregion

        [Fact]
        public void PasteOptionRefusesReversedRange()
        {
            _oApp.Ui(() =>
            {
                setUpSong();
                DFSetPasteOptionForm oForm = new DFSetPasteOptionForm(96);
                // A start of 384 after an end of 0 is a reversed range; the handler must report
                // DF_MSG_BAD_RANGE and leave DialogResult not OK.
                oForm.dfSetTimeControlCopyStart.setTime(384);
                oForm.dfSetTimeControlCopyEnd.setTime(0);

                Assert.Equal(ComOperation.DF_MSG_BAD_RANGE, click(oForm, "buttonOK_Click", DialogResult.OK));
                Assert.NotEqual(DialogResult.OK, oForm.DialogResult);
            });
        }

        [Fact]
        public void NoteFormEditsNoteAndUndoRestoresIt()
        {
            _oApp.Ui(() =>
            {
                DawTrckData oTrckData = setUpSong();
                // A note 60 starting at 96; after the length is set to 48, its note-off should sit
                // at 96 + 48 = 144, the value the assertion checks.
                MidChannelData oNote = DawTrckData.makeNoteData(ComDatas._oDawFile, 96, 192, 0, 60, 100);
                oTrckData.addEvntData(oNote, false);
                DFSetNoteForm oForm = new DFSetNoteForm(oTrckData, oNote);
                AppFixture.field<NumericUpDown>(oForm, "numericNote").Value = 64;
                AppFixture.field<NumericUpDown>(oForm, "numericLength").Value = 48;

                // Null means the set handler showed no message box.
                Assert.Null(click(oForm, "buttonSet_Click", DialogResult.OK));
                // Single also shows that the edit replaced the note rather than adding a second
                // one.
                MidChannelData oEdited = (MidChannelData)oTrckData._oMidNoteOnList.Single();
                Assert.Equal(64, oEdited._usNote);
                Assert.Equal(144, oEdited._oMidOffChannelData._lTime);

                // Undo goes through the main window's history, so the dialog's edit must have been
                // recorded there; afterwards the original object, not a copy, is back in the list.
                _oApp._oMain.Undo(1);
                Assert.Same(oNote, oTrckData._oMidNoteOnList.Single());
            });
        }

        [Fact]
        public void RhythmFormAddsRhythmAndRemovesLaterOneAfterConfirmation()
        {
            _oApp.Ui(() =>
            {
                setUpSong();
                // Track 0 carries the rhythm events.
                DawTrckData oRhythmTrck = ComDatas._oDawFile._oTrckDataList[0];
                // One 4/4 measure in ticks, e.g. 1920 at time base 480.
                long lMeasureTime = ComDatas._oDawFile._usTimeBase * 4;
                // 3小節目からの3/4
                MidMetaData oLaterRhythm = new MidMetaData(ComDatas._oDawFile);
                oLaterRhythm._enMetaType = MidDefs.EnMetaType.EnMetaType_Rhythm;
                oLaterRhythm._lTime = lMeasureTime * 2;
                oLaterRhythm._stRhythm._usNumerator = 3;
                oRhythmTrck.addEvntData(oLaterRhythm, false);
                // 2小節目の途中にカーソルを置いて6/8にする
                DFSetRhythmForm oForm = new DFSetRhythmForm(oRhythmTrck, lMeasureTime + 10);
                AppFixture.field<DFSetRhythmControl>(oForm, "dfSetRhythmControl1").setNumerator(6);
                AppFixture.field<DFSetRhythmControl>(oForm, "dfSetRhythmControl1").setDenominator(8);

                // Answering Yes to the DF_COMFIRM_RHYTHM_DEL prompt lets the dialog drop the later
                // 3/4 change, leaving rhythms only at 0 (the song's initial one) and the second
                // measure.
                Assert.Equal(MidDefs.DF_COMFIRM_RHYTHM_DEL, click(oForm, "buttonOK_Click", DialogResult.Yes));
                Assert.Equal(new long[] { 0, lMeasureTime }, ComDatas._oDawFile._oRhythmList.Select(o => o._lTime));
                Assert.Equal(6, ComDatas._oDawFile._oRhythmList[1]._stRhythm._usNumerator);
                Assert.DoesNotContain(oLaterRhythm, oRhythmTrck._oMidMetaList);
            });
        }

        [Fact]
        public void ChannelFormMovesTrackToChannel10AsDrums()
        {
            _oApp.Ui(() =>
            {
                DawTrckData oTrckData = setUpSong();
                DFSetChannelNoForm oForm = new DFSetChannelNoForm(oTrckData);
                // The dialog shows channel 10 but stores 9, the zero-based number, and marks the
                // track as drums.
                AppFixture.field<NumericUpDown>(oForm, "numericChannel").Value = 10;

                Assert.Null(click(oForm, "buttonOK_Click", DialogResult.OK));
                Assert.Equal(DialogResult.OK, oForm.DialogResult);
                Assert.Equal(9, oTrckData._usChannelNo);
                Assert.True(oTrckData._isDrum);
                // Casting every event to MidChannelData also asserts that both lists hold only
                // channel events, each moved to channel 9.
                Assert.All(oTrckData._oMidChangeList.Concat(oTrckData._oMidOtherList), o => Assert.Equal(9, ((MidChannelData)o)._usChannelNo));
            });
        }

        [Fact]
        public void ChordFormYieldsEventsOfSavedProgression()
        {
            _oApp.Ui(() =>
            {
                setUpSong();
                ComDatas._oLGFileManager._oChordProgressList.Add(makeChordProgress());
                // 192 and 2 reappear below as the time and channel number of every produced note.
                DFLogiReflectChordDataForm oForm = new DFLogiReflectChordDataForm(192, 2);

                Assert.Null(click(oForm, "buttonOK_Click", DialogResult.OK));
                Assert.Equal(DialogResult.OK, oForm.DialogResult);
                // ベースのルートとコードの3音
                List<MidChannelData> oNoteList = oForm._oMidEvntList.Cast<MidChannelData>().ToList();
                // Sorting makes the check independent of the order in which the dialog emits the
                // notes.
                Assert.Equal(new int[] { 48, 64, 67, 72 }, oNoteList.Select(o => (int)o._usNote).OrderBy(i => i));
                Assert.All(oNoteList, o => Assert.Equal(192, o._lTime));
                Assert.All(oNoteList, o => Assert.Equal(2, o._usChannelNo));
            });
        }

        [Fact]
        public void PatternFormYieldsEventsForSavedPattern()
        {
            _oApp.Ui(() =>
            {
                setUpSong();
                LGChordProgress oChordProgress = makeChordProgress();
                ComDatas._oLGFileManager._oChordProgressList.Add(oChordProgress);
                // Cの上で1拍のE（3度）を鳴らす1小節のパターン
                long lBeatTime = ComDatas._oDawFile._usTimeBase;
                MidDefs.StRhythm stRhythm = new MidDefs.StRhythm();
                stRhythm._usNumerator = 4;
                stRhythm._usDenominator = 4;
                LGMidPatternData oMidPatternData = new LGMidPatternData(120, stRhythm);
                oMidPatternData._sName = "E";
                List<MidEvntData> oPatternEvntList = new List<MidEvntData>();
                oPatternEvntList.Add(DawTrckData.makeNoteData(null, 0, lBeatTime, 0, 64, 100));
                // The pattern spans 0 to lBeatTime * 4, one 4/4 measure, and is tied to the
                // progression's single C chord.
                oMidPatternData.setMidEvntListMap(oPatternEvntList, 0, lBeatTime * 4, 0, false, 0, 0, oChordProgress._oChordList[0]);
                ComDatas._oLGFileManager._oMidPatternList.Add(oMidPatternData);
                // Same 192 and 2 as the chord test, expected again as the output's time and
                // channel.
                DFLogiReflectMidPatternForm oForm = new DFLogiReflectMidPatternForm(192, 2);
                // 表示中だけ演奏終了の通知先になる(OKで閉じると外れる)
                oForm.Show();

                Assert.Null(click(oForm, "buttonOK_Click", DialogResult.OK));
                Assert.Equal(DialogResult.OK, oForm.DialogResult);
                MidChannelData oNote = (MidChannelData)oForm._oMidEvntList.Single();
                Assert.Equal(MidDefs.EnChType.EnChType_NoteOn, oNote._enChType);
                Assert.Equal(192, oNote._lTime);
                // The note keeps its one-beat length after the shift to 192, e.g. its note-off
                // lands at 192 + 480 = 672 at time base 480.
                Assert.Equal(192 + lBeatTime, oNote._oMidOffChannelData._lTime);
                Assert.Equal(2, oNote._usChannelNo);
            });
        }
    }
}
