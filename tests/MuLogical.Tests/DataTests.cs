/*
 * Exercises song file input and output, settings persistence and event display text against the
 * shared application state. The SMF tests either build a song in code or write raw bytes, read the
 * result with DawFile.read and check notes, meta events and tempo; one then writes again and
 * searches the output for byte runs. The settings tests swap entries in the static
 * ComDatas._oConfManager and put them back in finally blocks, because other tests in the
 * collection use the same object. The scale tests call LGScale statics directly, without going
 * through the fixture.
 */
using System.IO;
using System.Linq;
using System.Xml;
using MuLogicalMid;
using SysaZo;
using Xunit;

namespace MuLogical.Tests
{
    /// <summary>
    /// Song file, settings and data classes, with the state the main window sets up.
    /// </summary>
    [Collection("App")]
    public class DataTests
    {
        /// <summary>
        /// Shared fixture that supplies the work folder and the Ui runner every test body goes
        /// through. xUnit runs tests in the "App" collection one at a time, and the static ComDatas
        /// state changed below depends on that.
        /// </summary>
        private readonly AppFixture _oApp;

        public DataTests(AppFixture oApp)
        {
            _oApp = oApp;
        }

        [Fact]
        public void SmfWriteAndReadKeepTheNotes()
        {
            _oApp.Ui(() =>
            {
                MidDefs.StRhythm stRhythm = new MidDefs.StRhythm { _usNumerator = 3, _usDenominator = 4, _usClock = 24, _usScoreCount = 8 };
                DawFile oDawFile = ComDatas.setNewDawFile(false, 120, stRhythm);
                ComDatas.addMidTrck(oDawFile, 2);
                // Index 1 must exist after addMidTrck, so the list holds at least two tracks at
                // this point.
                DawTrckData oTrck = oDawFile._oTrckDataList[1];
                // The arguments line up with the asserts below: note-on at tick 960, note-off at
                // 1200, channel 2, note 64, velocity 90.
                oTrck.addEvntData(DawTrckData.makeNoteData(oDawFile, 960, 1200, 2, 64, 90), false);

                string sPath = Path.Combine(_oApp._sWorkDir, "roundtrip.mid");
                using (BinaryWriter oWriter = new BinaryWriter(File.Create(sPath)))
                {
                    oDawFile.write(oWriter, MidDefs.EnFileType.EnFileType_Mid);
                }
                // A fresh DawFile reads the file, so nothing held by the written object can reach
                // the checks. lSeek starts at 0 and is passed to read by ref.
                DawFile oRead = new DawFile(false);
                long lSeek = 0;
                using (BinaryReader oReader = new BinaryReader(File.OpenRead(sPath)))
                {
                    oRead.read(new FileInfo(sPath), oReader, MidDefs.EnFileType.EnFileType_Mid, ref lSeek);
                }

                // Single throws unless exactly one note-on exists across all tracks. The new song
                // and the added track must therefore carry no notes of their own, and the round
                // trip must not duplicate this one.
                MidChannelData oNote = oRead._oTrckDataList.SelectMany(t => t._oMidNoteOnList).Cast<MidChannelData>().Single();
                Assert.Equal(960, oNote._lTime);
                Assert.Equal(64, oNote._usNote);
                Assert.Equal(90, oNote._usVelocity);
                Assert.Equal(2, oNote._usChannelNo);
                // The note-off is reached through the note-on's link, so this also checks that
                // read pairs the two events.
                Assert.Equal(1200, oNote._oMidOffChannelData._lTime);
                int iDenominator = 0, iNumerator = 0;
                // Rhythm is asked for at time 0, where the 3/4 from stRhythm applies.
                oRead.getRhythm(ref iDenominator, ref iNumerator, 0);
                Assert.Equal(3, iNumerator);
            });
        }

        [Fact]
        public void SmfOffsetAndTempoKeepTheirStoredBytes()
        {
            _oApp.Ui(() =>
            {
                // テンポ 500001μs (119.9998 BPM)、SMPTEオフセット 1時2分3秒4フレーム5サブフレーム
                byte[] bTrck = { 0x00, 0xFF, 0x51, 0x03, 0x07, 0xA1, 0x21,
                                 0x00, 0xFF, 0x54, 0x05, 0x01, 0x02, 0x03, 0x04, 0x05,
                                 0x00, 0xFF, 0x2F, 0x00 };
                // The track length goes into a single byte through the cast, so bTrck must stay
                // under 256 bytes for this header to hold.
                byte[] bHead = { 0x4D, 0x54, 0x68, 0x64, 0, 0, 0, 6, 0, 1, 0, 1, 0x01, 0xE0,
                                 0x4D, 0x54, 0x72, 0x6B, 0, 0, 0, (byte)bTrck.Length };
                string sPath = Path.Combine(_oApp._sWorkDir, "offset.mid");
                File.WriteAllBytes(sPath, bHead.Concat(bTrck).ToArray());
                DawFile oRead = new DawFile(false);
                long lSeek = 0;
                using (BinaryReader oReader = new BinaryReader(File.OpenRead(sPath)))
                {
                    oRead.read(new FileInfo(sPath), oReader, MidDefs.EnFileType.EnFileType_Mid, ref lSeek);
                }
                // The meta-type filter plus Single requires exactly one offset event over all
                // tracks.
                MidMetaData oOffset = oRead._oTrckDataList.SelectMany(t => t._oMidMetaList).Cast<MidMetaData>()
                    .Single(m => m._enMetaType == MidDefs.EnMetaType.EnMetaType_Offset);
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { oOffset._stOffset._usHr, oOffset._stOffset._usMn,
                    oOffset._stOffset._usSe, oOffset._stOffset._usFr, oOffset._stOffset._usFf }.Select(u => (int)u));
                // The tempo is compared as the stored microsecond count rather than as BPM, so it
                // only matches if read keeps that count exactly.
                Assert.Equal(500001u, oRead._oTempoList.Single()._uiTempoSec);

                string sSave = Path.Combine(_oApp._sWorkDir, "offset2.mid");
                using (BinaryWriter oWriter = new BinaryWriter(File.Create(sSave)))
                {
                    oRead.write(oWriter, MidDefs.EnFileType.EnFileType_Mid);
                }
                // BitConverter.ToString gives uppercase hex bytes joined by dashes, which is why
                // the expected runs are written that way. Contains only checks that each run
                // appears somewhere in the saved file.
                string sSaved = System.BitConverter.ToString(File.ReadAllBytes(sSave));
                Assert.Contains("FF-51-03-07-A1-21", sSaved);
                Assert.Contains("FF-54-05-01-02-03-04-05", sSaved);
            });
        }

        [Fact]
        public void OptionAndSysDataAreWrittenAndReadBack()
        {
            _oApp.Ui(() =>
            {
                ConfManager oConf = ComDatas._oConfManager;
                // The live option object is kept so finally can put it back whatever the asserts
                // do.
                ConfOption oOrg = oConf._oOption;
                try
                {
                    oConf._oOption = new ConfOption();
                    oConf._oOption._usTimeBase = 240;
                    oConf._oOption._sCultureName = "en-US";
                    oConf._oOption._oVstPluginDirList.Add(Path.Combine(_oApp._sWorkDir, "vst"));
                    oConf._oOption._sMagentaFirstMeloFolder = "melo";
                    oConf._oSysDataList.Add(new ConfSysData { _sName = "GM Reset", _sData = "F0-7E-7F-09-01-F7" });
                    // write gets the writer by ref, starting from null, and the same variable is
                    // passed to the second call.
                    XmlTextWriter oWriter = null;
                    oConf.write(ref oWriter, ConfManager.EnConfType.EnConfType_Option);
                    oConf.write(ref oWriter, ConfManager.EnConfType.EnConfType_SysData);

                    // A new ConfManager reads what was just written, so the checks see the stored
                    // data rather than the objects in memory.
                    ConfManager oRead = new ConfManager();
                    oRead.read();
                    Assert.Equal(240, oRead._oOption._usTimeBase);
                    Assert.Equal("en-US", oRead._oOption._sCultureName);
                    Assert.Equal("melo", oRead._oOption._sMagentaFirstMeloFolder);
                    // The list must come back with exactly the one entry added, equal element by
                    // element.
                    Assert.Equal(new[] { Path.Combine(_oApp._sWorkDir, "vst") }, oRead._oOption._oVstPluginDirList);
                    ConfSysData oSysData = oRead._oSysDataList.Single(o => o._sName == "GM Reset");
                    Assert.Equal("F0-7E-7F-09-01-F7", oSysData._sData);
                }
                finally
                {
                    oConf._oOption = oOrg;
                    // The sys-data list is emptied rather than restored. Both types are then
                    // written again so the stored settings match what the running app now holds.
                    oConf._oSysDataList.Clear();
                    XmlTextWriter oWriter = null;
                    oConf.write(ref oWriter, ConfManager.EnConfType.EnConfType_Option);
                    oConf.write(ref oWriter, ConfManager.EnConfType.EnConfType_SysData);
                }
            });
        }

        [Fact]
        public void SysExShowsItsLibraryName()
        {
            _oApp.Ui(() =>
            {
                // The library entry's data goes through setDataFormat, while the event gets the
                // full string below, so the name lookup in getTypeStr has to match these two
                // forms.
                ComDatas._oConfManager._oSysDataList.Add(new ConfSysData { _sName = "GM Reset", _sData = MidSysData.setDataFormat("7e-7f-09-01-f7-") });
                try
                {
                    MidSysData oSysData = new MidSysData(ComDatas._oDawFile);
                    oSysData.setDataFromStr("F0-7E-7F-09-01-F7");
                    string sType = "", sData = "";
                    oSysData.getTypeStr(ref sType, ref sData);
                    // For a matching sysex, getTypeStr reports the library name in sType.
                    Assert.Equal("GM Reset", sType);
                }
                finally
                {
                    ComDatas._oConfManager._oSysDataList.Clear();
                }
            });
        }

        [Fact]
        public void ProgramChangeShowsInstrumentOrDrumSet()
        {
            _oApp.Ui(() =>
            {
                // A bare channel event is set up by hand; only the type, the program and later the
                // channel feed the text.
                MidChannelData oChange = new MidChannelData(ComDatas._oDawFile);
                oChange._enChType = MidDefs.EnChType.EnChType_Change;
                oChange._usProgramChange = 40;
                string sType = "", sData = "";
                oChange.getTypeStr(ref sType, ref sData);
                Assert.Equal("Violin", sData);

                // The same event is reused. Moving it to channel 9 makes the program number name a
                // drum set instead of an instrument, and the second call overwrites sType and
                // sData.
                oChange._usChannelNo = 9;
                oChange._usProgramChange = 25;
                oChange.getTypeStr(ref sType, ref sData);
                Assert.Contains("TR-808", sData);
            });
        }

        /// <summary>The semitones above the root of each avoid note, as the score and tension code read them.</summary>
        private static int[] avoidSemitones(LGTheoryDefs.EnScaleType enScaleType)
        {
            int[] iScaleArray = null;
            int[] iAvoidNoteArray = null;
            LGScale.setScaleArray(ref iScaleArray, enScaleType);
            LGScale.setAvoidNoteArray(ref iAvoidNoteArray, enScaleType);
            // Each avoid entry is used as an index into the scale array, and the array is summed
            // up to and including that index. The scale array is therefore read as successive
            // intervals.
            return iAvoidNoteArray.Select(i => iScaleArray.Take(i + 1).Sum()).ToArray();
        }

        [Fact]
        public void AvoidNotesFallOnTheRightDegrees()
        {
            Assert.Equal(new[] { 5 }, avoidSemitones(LGTheoryDefs.EnScaleType.EnScaleType_Ionian));
            Assert.Equal(new[] { 9 }, avoidSemitones(LGTheoryDefs.EnScaleType.EnScaleType_Dorian));
            // Phrygian is the only case here with two avoid notes, so the result must keep the
            // order setAvoidNoteArray gives.
            Assert.Equal(new[] { 1, 8 }, avoidSemitones(LGTheoryDefs.EnScaleType.EnScaleType_Phrygian));
            Assert.Equal(new[] { 5 }, avoidSemitones(LGTheoryDefs.EnScaleType.EnScaleType_Spanish8));
        }

        [Fact]
        public void MagentaPitchClassHistogramHoldsTwelveClasses()
        {
            // Dorian ends on a whole step: pitch class 11 is out of the scale, and still counted.
            Assert.Equal("[2,0,1,1,0,1,0,1,0,1,1,0]", LGScale.getMagentaScaleStr(LGTheoryDefs.EnScaleType.EnScaleType_Dorian));
        }
    }
}
