/*
 * Drives the main window as a user would. Menu and tool-strip items are clicked through
 * AppFixture.click, and file dialogs and confirmation boxes are answered through runModal.
 * Outcomes are read from the static song in ComDatas. channels lists each track's channel number,
 * so one assertion checks both track count and order: a new song gives {127, 0}, and Add Track
 * appends a track on channel 1.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MuLogicalMid;
using Xunit;

namespace MuLogical.Tests
{
    /// <summary>
    /// The main window's commands, run through its menus and tool strip.
    /// </summary>
    [Collection("App")]
    public class MainWindowTests
    {
        private readonly AppFixture _oApp;

        public MainWindowTests(AppFixture oApp)
        {
            _oApp = oApp;
        }

        private static int[] channels()
        {
            return ComDatas._oDawFile._oTrckDataList.Select(o => (int)o._usChannelNo).ToArray();
        }

        [Fact]
        public void NewSaveAndOpenKeepTwoTracks()
        {
            // Saved in the fixture's temp folder, which is new for each run.
            string sPath = Path.Combine(_oApp._sWorkDir, "song.mlg");
            _oApp.Ui(() =>
            {
                _oApp.newSong();
                _oApp.click("toolStripMenuAddTrck");
                // Save As opens a file dialog; runModal types the path into it and confirms.
                _oApp.runModal(() => _oApp.click("toolStripMenuSaveAs"), AppFixture.answerFileDialog(sPath));
                Assert.True(File.Exists(sPath));
                // Saving clears the edited flag that Add Track set.
                Assert.False(_oApp._oMain._isEdit);

                _oApp.newSong();
                Assert.Equal(new[] { 127, 0 }, channels());

                // Opening by path directly skips the open dialog.
                _oApp._oMain.MuLogical_FileOpen(sPath);
                Assert.Equal(new[] { 127, 0, 1 }, channels());
                Assert.Contains("song.mlg", _oApp._oMain.Text);
                // After opening, the record track is index 1, the first track after track 0.
                Assert.Equal(1, ComDatas._oPlayControlMgr._iRecordTrckIndex);
            });
        }

        [Fact]
        public void ExportedMidiOpensWithItsNote()
        {
            string sPath = Path.Combine(_oApp._sWorkDir, "export.mid");
            _oApp.Ui(() =>
            {
                _oApp.newSong();
                // A note 67 from 1920 to 2400 on the second track, the only note in the song.
                ComDatas._oDawFile._oTrckDataList[1].addEvntData(DawTrckData.makeNoteData(ComDatas._oDawFile, 1920, 2400, 0, 67, 80), false);
                _oApp.runModal(() => _oApp.click("toolStripMenuMidExport"), AppFixture.answerFileDialog(sPath));
                // A Standard MIDI File begins with the ASCII chunk id MThd.
                Assert.Equal("MThd", new string(File.ReadAllBytes(sPath).Take(4).Select(b => (char)b).ToArray()));

                _oApp._oMain.MuLogical_FileOpen(sPath);
                // Single over all tracks shows that exactly one note survived the export and
                // import.
                MidChannelData oNote = ComDatas._oDawFile._oTrckDataList.SelectMany(o => o._oMidNoteOnList).Cast<MidChannelData>().Single();
                Assert.Equal(67, oNote._usNote);
                Assert.Equal(1920, oNote._lTime);
                // An opened SMF is not the song's save target.
                Assert.Equal("", ComDatas._oDawFile._sMidFilePath);
            });
        }

        [Fact]
        public void AddTrackUndoAndRedo()
        {
            _oApp.Ui(() =>
            {
                _oApp.newSong();
                _oApp.click("toolStripMenuAddTrck");
                Assert.Equal(new[] { 127, 0, 1 }, channels());
                Assert.True(_oApp._oMain._isEdit);

                // Undo removes the added track, and Redo restores it.
                _oApp.click("toolStripUndo");
                Assert.Equal(new[] { 127, 0 }, channels());
                _oApp.click("toolStripRedo");
                Assert.Equal(new[] { 127, 0, 1 }, channels());
            });
        }

        [Fact]
        public void EditedSongAsksBeforeNew()
        {
            _oApp.Ui(() =>
            {
                _oApp.newSong();
                _oApp.click("toolStripMenuAddTrck");
                // The prompt text embeds the window title, so the title is read before New is
                // clicked.
                string sTitle = _oApp._oMain.Text;
                string sAsked = null;

                // Cancel keeps the edited song, so the three tracks stay.
                _oApp.runModal(() => _oApp.click("toolStripMenuNew"), AppFixture.answerMessageBox(DialogResult.Cancel, s => sAsked = s));
                Assert.Equal(string.Format(ComOperation.DF_COMFIRM_CLOSE_CHECK, sTitle), sAsked);
                Assert.Equal(3, ComDatas._oDawFile._oTrckDataList.Count);

                // No discards the edits without saving and resets to the two-track new song.
                _oApp.runModal(() => _oApp.click("toolStripMenuNew"), AppFixture.answerMessageBox(DialogResult.No, s => sAsked = s));
                Assert.Equal(2, ComDatas._oDawFile._oTrckDataList.Count);
                Assert.False(_oApp._oMain._isEdit);
            });
        }
    }
}
