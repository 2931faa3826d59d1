/*
 * Drives the running application through its toolbar, dialogs and global managers. It checks what
 * reached the MIDI output, the plugin host and the Magenta command by reading the log files the
 * fixture exposes. Work on forms or shared song data runs through the fixture's Ui call. Waiting
 * happens outside that call with WaitFor, because playback state and button updates arrive later
 * from other threads. Most tests begin with newSong, so tracks and undo history from earlier tests
 * do not carry over, and any files they write go under the fixture's work folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MuLogicalMid;
using MuLogicalVst;
using Xunit;

namespace MuLogical.Tests
{
    /// <summary>
    /// The jobs that go out to the MIDI device, the VST host and Magenta (the stand-ins of stubs/).
    /// </summary>
    [Collection("App")]
    public class DeviceTests
    {
        private readonly AppFixture _oApp;

        public DeviceTests(AppFixture oApp)
        {
            _oApp = oApp;
        }

        [Fact]
        public void StartOpensTheMidiDeviceAndTheHost()
        {
            // Nothing runs here: the fixture's start-up must already have opened output device 0
            // and sent the host its init request.
            Assert.Contains("midiOutOpen device=0", _oApp.log("midi_log"));
            Assert.Contains("InitReq", _oApp.log("host_log"));
            Assert.True(ComDatas._oVstPluginMgr._isHostProcess);
        }

        [Fact]
        public void PlayToTheEndSendsTheNotesAndStops()
        {
            _oApp.Ui(() =>
            {
                _oApp.newSong();
                DawTrckData oTrck = ComDatas._oDawFile._oTrckDataList[1];
                // Two back-to-back notes on channel 0 at velocity 0x64: key 0x3C for ticks 0 to
                // 120, then key 0x40 for ticks 120 to 240.
                oTrck.addEvntData(DawTrckData.makeNoteData(ComDatas._oDawFile, 0, 120, 0, 0x3C, 0x64), false);
                oTrck.addEvntData(DawTrckData.makeNoteData(ComDatas._oDawFile, 120, 240, 0, 0x40, 0x64), false);
                _oApp.click("toolStripPlay");
            });
            // Playback has to reach the stop state by itself at the end of the song, within the
            // 20000 limit passed to WaitFor.
            Assert.True(_oApp.WaitFor(() => _oApp.Ui(() => ComDatas._oPlayControlMgr._enPlayState == ComPlayControlMgr.EnPlayState.EnPlayState_Stop), 20000));
            // setMusicPlaySet comes from the timer thread through BeginInvoke.
            Assert.True(_oApp.WaitFor(() => _oApp.Ui(() => _oApp.item("toolStripPlay").Enabled)));
            string sLog = _oApp.log("midi_log");
            Assert.Contains("midiOutShortMsg 90 3C 64", sLog);
            Assert.Contains("midiOutShortMsg 90 40 64", sLog);
            // MIDI treats a note-on with velocity zero as a note-off, so either form is accepted
            // for each key.
            Assert.Matches("midiOutShortMsg (80 3C|90 3C 00)", sLog);
            Assert.Matches("midiOutShortMsg (80 40|90 40 00)", sLog);
        }

        [Fact]
        public void StopClearsThePluginRecordFlagAtTheHost()
        {
            // Both variables are assigned inside the Ui lambda and read after it, so they are
            // declared outside it.
            DawTrckData oTrck = null;
            int iLogLength = 0;
            _oApp.Ui(() =>
            {
                _oApp.newSong();
                oTrck = ComDatas._oDawFile._oTrckDataList[1];
                oTrck._oVstPluginTrckInfo._enVstRecType = VstPluginDefs.EnVstRecType.EnVstRecType_Audio;
                _oApp.click("toolStripPlay");
                // The host log length just before stop, so the later search only sees entries
                // written after stop was clicked.
                iLogLength = _oApp.log("host_log").Length;
                _oApp.click("toolStripStop");
            });
            Assert.True(_oApp.WaitFor(() => _oApp.Ui(() => _oApp.item("toolStripPlay").Enabled)));
            Assert.Equal(VstPluginDefs.EnVstRecType.EnVstRecType_None, oTrck._oVstPluginTrckInfo._enVstRecType);
            // A TrckInfo line for this track with recType=0 must appear in those later entries.
            Assert.True(_oApp.WaitFor(() => Regex.IsMatch(_oApp.log("host_log").Substring(iLogLength),
                string.Format("TrckInfo track={0} .* recType=0 ", oTrck._iTrckNo))));
        }

        [Fact]
        public void SoloReachesTheHost()
        {
            _oApp.Ui(() =>
            {
                _oApp.newSong();
                DawTrckData oTrck = ComDatas._oDawFile._oTrckDataList[1];
                // The track flag is set first, then childSetSoloMute gets the track number; the
                // host line must then show solo=1 for that track.
                oTrck._isSolo = true;
                ComDatas._oMuLogical.childSetSoloMute(oTrck._iTrckNo, true, false);
                Assert.True(_oApp.WaitFor(() => Regex.IsMatch(_oApp.log("host_log"),
                    string.Format("TrckInfo track={0} audioPlay=\\d solo=1 ", oTrck._iTrckNo))));
            });
        }

        [Fact]
        public void RecordingTakesTheFedInput()
        {
            _oApp.Ui(() =>
            {
                _oApp.newSong();
                // The options dialog lists the stand-in devices; OK opens the input.
                DFConfOptionForm oOption = new DFConfOptionForm();
                // The private combo box is read by field name through the fixture, and its first
                // item must be the input device the fixture provides.
                ComboBox oInDevice = AppFixture.field<ComboBox>(oOption, "comboBoxInDevice");
                Assert.Equal("MuLogical stand-in MIDI in", oInDevice.Items[0]);
                // buttonOK_Click is invoked directly, without showing the dialog.
                AppFixture.invoke(oOption, "buttonOK_Click");
            });
            Action<string> recordTake = sNote =>
            {
                // Counts the feeds already logged before this take, so the wait below succeeds
                // only on a new one.
                int iFed = Regex.Matches(_oApp.log("midi_log"), "midiIn fed 2 messages").Count;
                _oApp.Ui(() => _oApp.click("toolStripRecord"));
                string sTmp = Path.Combine(_oApp._sWorkDir, "midi_in.tmp");
                // Two messages, a note-on at velocity 64 at time 0 and a note-off at time 300,
                // which gives the expected "fed 2 messages" log line.
                File.WriteAllText(sTmp, "0 90 " + sNote + " 64\n300 80 " + sNote + " 00\n");
                // The text is written under a temporary name and then moved into place, so
                // midi_in.txt appears whole. File.Delete does nothing when the file is absent, as
                // on the first take.
                File.Delete(Path.Combine(_oApp._sWorkDir, "midi_in.txt"));
                File.Move(sTmp, Path.Combine(_oApp._sWorkDir, "midi_in.txt"));
                Assert.True(_oApp.WaitFor(() => Regex.Matches(_oApp.log("midi_log"), "midiIn fed 2 messages").Count > iFed));
                _oApp.Ui(() => _oApp.click("toolStripStop"));
                Assert.True(_oApp.WaitFor(() => _oApp.Ui(() => _oApp.item("toolStripRecord").Enabled)));
            };
            recordTake("3C");
            _oApp.Ui(() =>
            {
                MidChannelData oNote = (MidChannelData)ComDatas._oDawFile._oTrckDataList[1]._oMidNoteOnList.Single();
                Assert.Equal(0x3C, oNote._usNote);
                // The recorded note must end after it starts, so the note-off from the feed was
                // paired with it.
                Assert.True(oNote._oMidOffChannelData._lTime > oNote._lTime);
            });
            // Each take is one undo step of its own: undoing both leaves the track empty.
            recordTake("40");
            _oApp.Ui(() =>
            {
                // The second take adds to the same track rather than replacing the first.
                Assert.Equal(2, ComDatas._oDawFile._oTrckDataList[1]._oMidNoteOnList.Count);
                // Undo(2) steps back over both takes.
                ComDatas._oMuLogical.Undo(2);
                Assert.Empty(ComDatas._oDawFile._oTrckDataList[1]._oMidNoteOnList);
            });
        }

        [Fact]
        public void PluginFolderWithTwoDllsGivesTwoPlugins()
        {
            string sDir = Path.Combine(_oApp._sWorkDir, "vst");
            Directory.CreateDirectory(sDir);
            // Empty files are enough here: only the two .dll files count, and readme.txt must be
            // passed over.
            File.WriteAllText(Path.Combine(sDir, "Synth.dll"), "");
            File.WriteAllText(Path.Combine(sDir, "Delay.dll"), "");
            File.WriteAllText(Path.Combine(sDir, "readme.txt"), "");
            _oApp.Ui(() =>
            {
                DFVstPluginForm oForm = new DFVstPluginForm();
                AppFixture.field<ListBox>(oForm, "listBoxPluginDir").Items.Add(sDir);
                AppFixture.invoke(oForm, "buttonPluginLoad_Click");
                // The names are sorted before comparing because the folder listing order is not
                // fixed; each effect name is expected to be the file name without its extension.
                Assert.Equal(new[] { "Delay", "Synth" }, ComDatas._oVstPluginMgr._oVstPluginDataList.Select(o => o._sEffectName).OrderBy(s => s));
            });
        }
        [Fact]
        public void MagentaRunListsItsGeneratedFiles()
        {
            // The global option object is changed directly so that Magenta's three folders point
            // into the work folder.
            ConfOption oOption = ComDatas._oConfManager._oOption;
            oOption._sMagentaExecFolder = Path.Combine(_oApp._sWorkDir, "magenta");
            oOption._sMagentaDataFolder = Path.Combine(_oApp._sWorkDir, "magenta-data");
            oOption._sMagentaFirstMeloFolder = Path.Combine(_oApp._sWorkDir, "magenta-melo");
            foreach (string sDir in new[] { oOption._sMagentaExecFolder, oOption._sMagentaDataFolder, oOption._sMagentaFirstMeloFolder })
            {
                Directory.CreateDirectory(sDir);
            }
            File.WriteAllText(Path.Combine(oOption._sMagentaDataFolder, "basic_rnn.mag"), "");
            string[] sOutputFiles = null;
            // runModal clicks the menu item and hands each opened form to the callback. Returning
            // false passes over a form that is not the Magenta dialog; returning true after
            // closing marks it handled.
            _oApp.Ui(() => _oApp.runModal(() => _oApp.click("toolStripMenuMagenta"), oForm =>
            {
                if (!(oForm is DFMagentaForm))
                {
                    return false;
                }
                AppFixture.field<ComboBox>(oForm, "comboBoxType").SelectedIndex = 0;
                AppFixture.field<NumericUpDown>(oForm, "numericUpDownNumOutputs").Value = 3;
                AppFixture.invoke(oForm, "buttonExec_Click");
                // The output list is copied before Close, while the form still holds it.
                sOutputFiles = AppFixture.field<ListBox>(oForm, "listBoxOutputFile").Items.Cast<string>().ToArray();
                oForm.Close();
                return true;
            }));
            Assert.Equal(3, sOutputFiles.Length);
            Assert.All(sOutputFiles, s => Assert.EndsWith(".mid", s));
            // The requested count must reach the command line as well as the output list.
            Assert.Contains("--num_outputs=3", _oApp.log("cmd_log"));
        }
    }
}
