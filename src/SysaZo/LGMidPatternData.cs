/*
 * Holds one MIDI pattern (a name, tempo, rhythm and a list of parts) and moves it between a binary
 * file and the DawFile and event structures used for playback. read and write share one field
 * order: header bytes, a length-prefixed Shift_JIS name, tempo, four rhythm values, a part count,
 * then each part's own data. The static pair turns a chord list into a temporary DawFile and then
 * into a flat event list holding only note on/off and text events. The instance methods build
 * tracks and events by applying each pattern part to a chord list. Callers supply the reader or
 * writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MuLogicalMid;
using MuLogical;
using System.IO;

namespace SysaZo
{
    public class LGMidPatternData
    {
        /// <summary>
        /// Read and written as four ushort values in the order numerator, denominator, clock, score
        /// count.
        /// </summary>
        public MidDefs.StRhythm             _stRhythm;
        public String                       _sName                      = "";
        /// <summary>
        /// Stays at 120 unless the constructor or read sets it.
        /// </summary>
        public UInt32                       _uiTempo                    = 120;
        public List<LGMidPatternDataPart>   _oMidPatternPartList        = new List<LGMidPatternDataPart>();

        public LGMidPatternData()
        {
        }

        /**
         * コンストラクタ（引数あり）
         */
        public LGMidPatternData(UInt32 uiTempo, MidDefs.StRhythm stRhythm)
        {
            // The four rhythm fields are copied one by one; the part list starts empty.
            _uiTempo = uiTempo;
            _stRhythm._usDenominator    = stRhythm._usDenominator;
            _stRhythm._usNumerator      = stRhythm._usNumerator;
            _stRhythm._usClock          = stRhythm._usClock;
            _stRhythm._usScoreCount     = stRhythm._usScoreCount;
        }

        /**
         * TimeBase調整
         */
        public void adjustTimeBase(ushort usNewTimeBase)
        {
            // Every part is rescaled, while the pattern's own tempo and rhythm stay as they are.
            foreach (LGMidPatternDataPart oPart in _oMidPatternPartList)
            {
                oPart.adjustTimeBase(usNewTimeBase);
            }
        }

        /**
         * データ読み出し
         */
        public Boolean read(FileInfo oFileInfo, BinaryReader oBinReader)
        {
            Byte[] bHd;
            Byte[] bSize;
            int iSize;
            int iPartSize;

            // Files too short to hold the header plus 14 more bytes are rejected before anything
            // is read.
            if(oFileInfo.Length < LGTheoryDefs.DF_PATTERN_HD.Length + 14){
                return false;
            }

            //ヘッダ(パターンの場合:MPD)
            bHd         = oBinReader.ReadBytes((int)LGTheoryDefs.DF_PATTERN_HD.Length);
            // A mismatch against the pattern header returns false, so the file manager skips the
            // file.
            if(!ComUtil.isByteValueEquals(bHd, LGTheoryDefs.DF_PATTERN_HD)){
                //ファイル違いなら不許可
                return false;
            }

            //名前の長さ
            bSize       = oBinReader.ReadBytes(4);
            // Name length in bytes, as write encodes it. A length of zero leaves _sName as it was,
            // which is "" for a new object.
            iSize       = ComUtil.int32FromBytes(bSize);
            //名前
            if(iSize != 0) {
                bSize			= oBinReader.ReadBytes( iSize );
            System.Text.Encoding eEncoding = System.Text.Encoding.GetEncoding("Shift_JIS");
            _sName			= eEncoding.GetString(bSize);
            }
            //テンポ
            bSize       = oBinReader.ReadBytes((int)4);
            // Tempo and the rhythm values follow in the same order write emits them.
            _uiTempo    = ComUtil.uint32FromBytes(bSize);
            //リズム
            bSize                           = oBinReader.ReadBytes((int)2);
            _stRhythm._usNumerator          = ComUtil.ushortFromBytes(bSize);
            bSize                           = oBinReader.ReadBytes((int)2);
            _stRhythm._usDenominator        = ComUtil.ushortFromBytes(bSize);
            bSize                           = oBinReader.ReadBytes((int)2);
            _stRhythm._usClock              = ComUtil.ushortFromBytes(bSize);
            bSize                           = oBinReader.ReadBytes((int)2);
            _stRhythm._usScoreCount         = ComUtil.ushortFromBytes(bSize);

            bSize       = oBinReader.ReadBytes((int)4);
            iPartSize   = ComUtil.int32FromBytes(bSize);

            // The list is cleared first so a reused object holds only this file's parts. A zero or
            // negative count leaves it empty. Each part reads its own bytes from the shared reader
            // in turn.
            _oMidPatternPartList.Clear();
            for(int i = 0;i < iPartSize;i ++){
                LGMidPatternDataPart part   = new LGMidPatternDataPart();
                part.read(oFileInfo, oBinReader);
                _oMidPatternPartList.Add(part);
            }

            return true;
        }

        /**
         * データ保存
         */
        public void write(BinaryWriter oBinWriter)
        {
            //ヘッダ(Pattern:MPD)
            oBinWriter.Write(LGTheoryDefs.DF_PATTERN_HD, 0, LGTheoryDefs.DF_PATTERN_HD.Length);
            //名前

            Byte[] bStr         = System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(_sName);
            // The length prefix is the encoded byte count, not the character count, so a
            // multi-byte name reads back whole. Every number passes through convertByte here and
            // is decoded through ComUtil in read, so both sides must keep the same byte order.
            Byte[] bStrLen      = ComUtil.convertByte(BitConverter.GetBytes(bStr.Length));
            oBinWriter.Write(bStrLen, 0, bStrLen.Length);
            oBinWriter.Write(bStr, 0, bStr.Length);
            //テンポ
            Byte[] bTempo       = ComUtil.convertByte(BitConverter.GetBytes(_uiTempo));
            oBinWriter.Write(bTempo, 0, bTempo.Length);
            //リズム
            Byte[] bRhythm      = ComUtil.convertByte(BitConverter.GetBytes(_stRhythm._usNumerator));
            oBinWriter.Write(bRhythm, 0, bRhythm.Length);
            bRhythm             = ComUtil.convertByte(BitConverter.GetBytes(_stRhythm._usDenominator));
            oBinWriter.Write(bRhythm, 0, bRhythm.Length);
            bRhythm             = ComUtil.convertByte(BitConverter.GetBytes(_stRhythm._usClock));
            oBinWriter.Write(bRhythm, 0, bRhythm.Length);
            bRhythm             = ComUtil.convertByte(BitConverter.GetBytes(_stRhythm._usScoreCount));
            oBinWriter.Write(bRhythm, 0, bRhythm.Length);

            // The part count is written before the parts and becomes the loop bound in read.
            Byte[] bPartSize    = ComUtil.convertByte(BitConverter.GetBytes(_oMidPatternPartList.Count));
            oBinWriter.Write(bPartSize, 0, bPartSize.Length);
            foreach(LGMidPatternDataPart part in _oMidPatternPartList){
                part.write(oBinWriter);
            }
        }

        /**
         * パターンのMIDイベント取得
         */
        public void setMidEvntListMap(List<MidEvntData> oMidEvntList, long lAdjustTime, long lPatternTime, ushort usProgramChange, bool isBankSelect, ushort usBankM, ushort usBankL, LGChordData oChordData)
        {

            // Builds one new part named after the pattern, with the given timing, program change
            // and bank settings, lets it fill itself from oMidEvntList with lAdjustTime and
            // oChordData, and appends it. Each call adds another part.
            LGMidPatternDataPart oDataPart      = new LGMidPatternDataPart();
            oDataPart._sPartName            = this._sName;
            oDataPart._lPatternTime         = lPatternTime;
            oDataPart._usProgramChange      = usProgramChange;
            oDataPart._isBankSelect         = isBankSelect;
            oDataPart._usBankM              = usBankM;
            oDataPart._usBankL              = usBankL;
            oDataPart.setMidEvntListMap(lAdjustTime, oMidEvntList, oChordData);

            _oMidPatternPartList.Add(oDataPart);
        }

        /**
         * コードのMIDイベントリスト作成
         */
        public static List<MidEvntData> makeMidEvntListFromChordList(List<LGChordData> oChordList, UInt32 uiChorTempo, long lStartTime, ushort usChannelNo, bool isChordName)
        {
            List<MidEvntData>       oMidEvntList    = new List<MidEvntData>();
            DawFile                 oWorkDawFile;
            DawTrckData             oChordTrck;
            long                    lEvntTime       = 0;
            long                    lNextEvntTime   = 0;
            Boolean                 isLast          = false;

            // A throwaway DawFile; index 1 is the track makeDawFileFromChordList writes every
            // chord event into.
            oWorkDawFile                    = makeDawFileFromChordList(oChordList, uiChorTempo, lStartTime, usChannelNo, false, isChordName);
            oChordTrck                      = (DawTrckData)oWorkDawFile._oTrckDataList[1];

            // The track is walked in chunks. Each getMidEvntList call returns events from
            // lEvntTime and sets lNextEvntTime for the next call, and isLast ends the loop.
            oChordTrck.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
            while (!isLast)
            {
                foreach (MidEvntData oMidEvntData in oChordTrck.getMidEvntList(false, ComOperation.EnNodeType.EnNodeType_Disp, lEvntTime, ref lNextEvntTime, ref isLast, false))
                {
                    //メタの場合は歌詞以外は除外
                    if(
                            oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel &&
                            (((MidChannelData)oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn || ((MidChannelData)oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOff)
                        ||
                            oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Meta &&
                            ((MidMetaData)oMidEvntData)._enMetaType == MidDefs.EnMetaType.EnMetaType_Text
                    )
                    {
                        // Only note on/off channel events and text meta events pass. && binds
                        // tighter than ||, so the test reads as (channel and note) or (meta and
                        // text). Kept events are detached from the temporary file and track.
                        oMidEvntData._oDawFile      = null;
                        oMidEvntData._oTrckData     = null;
                        
                        oMidEvntList.Add(oMidEvntData);
                    }
                }

                lEvntTime = lNextEvntTime;
            }

            return oMidEvntList;
        }

        /**
         * コードからDAWファイルを作る
         */
        public static DawFile makeDawFileFromChordList(List<LGChordData> oChordList, UInt32 uiChordTempo, long lStartTime, ushort usChannelNo, bool isHeader, bool isChordName)
        {
            MidDefs.StRhythm        stRhythm;
            DawFile                 oDawFile;
            long                    lEndTime;
            MidChannelData          oChannelData;
            MidMetaData             oMetaData;
            ushort                  usRootNo;

            // The rhythm is always 4/4 regardless of the chords, and the program change and bank
            // come from the global option settings.
            stRhythm                    = new MidDefs.StRhythm();
            stRhythm._usDenominator     = 4;
            stRhythm._usNumerator       = 4;
            oDawFile                    = ComDatas.setNewDawFile(false, uiChordTempo, stRhythm);
            ComDatas.addMidTrck(oDawFile, 0, 100, ComDatas._oConfManager._oOption._usChordProgramChange, ComDatas._oConfManager._oOption._isChordBankSelect, ComDatas._oConfManager._oOption._usBankMsbSelect, ComDatas._oConfManager._oOption._usBankLsbSelect);
            // lEndTime is the start of the current chord, so chords are laid back to back from
            // lStartTime.
            lEndTime                    = lStartTime;

            foreach (LGChordData oChordData in oChordList)
            {
                //コード名のTEXT設定
                if (isChordName)
                {
                    oMetaData = new MidMetaData(oDawFile);
                    oMetaData._enMetaType = MidDefs.EnMetaType.EnMetaType_Text;
                    oMetaData._lTime = lEndTime;
                    //ルート
                    String sRoot = "", sOn = "", sKey = "", sLengh = "", sAdd = "";
                    // The text is root plus add, with "/" and key appended when key is non-empty.
                    // Root "C" and add "7" give "C7", or "C7/E" with key "E".
                    oChordData.getChordMaking().getChordName(ref sRoot, ref sLengh, ref sKey, ref sOn, ref sAdd);
                    String sChord    = "";
                    if (sKey.Length == 0)
                    {
                        sChord = sRoot + sAdd;
                    }
                    else
                    {
                        sChord = sRoot + sAdd + "/" + sKey;
                    }
                    oMetaData._sText = sChord;
                    oDawFile._oTrckDataList[1].addEvntData(oMetaData, false);
                }

                usRootNo = 0;
                // The bass note uses _iFractNo when it is not -1 and _iRootNo otherwise, at
                // velocity 100 for the chord's full length.
                if (oChordData._iFractNo != -1)
                {
                    usRootNo = (ushort)oChordData._iFractNo;
                }
                else
                {
                    usRootNo = (ushort)oChordData._iRootNo;
                }
                oChannelData = DawTrckData.makeNoteData(oDawFile, lEndTime, lEndTime + oChordData._lTimeLength, usChannelNo, (ushort)(usRootNo), 100);
                oDawFile._oTrckDataList[1].addEvntData(oChannelData, false);

                // Chord tones go out from the last index of _oNoteSortSet down to 0 at velocity
                // 95. iCount is 1 at the last index, so drop2, drop3 and drop4 lower the 2nd, 3rd
                // or 4th note visited by 12. With four notes and _isDrop2, index 2 drops, so 67
                // becomes 55.
                int iKey    = oChordData._oNoteSortSet.count() - 1;
                int iCount  = 1;
                while (iKey >= 0)
                {
                    {
                        ushort          usDownRange     = 0;
                        if(
                            (iCount == 2 && oChordData._isDrop2) ||
                            (iCount == 3 && oChordData._isDrop3) ||
                            (iCount == 4 && oChordData._isDrop4)
                        ){
                            usDownRange = 12;
                        }

                        ushort          usNoteNo        = (ushort)oChordData._oNoteSortSet.at(iKey);
                        MidChannelData  oNoteData       = DawTrckData.makeNoteData(oDawFile, lEndTime, lEndTime + oChordData._lTimeLength, usChannelNo, (ushort)(usNoteNo - usDownRange), 95);
                        oDawFile._oTrckDataList[1].addEvntData(oNoteData, false);
                    }
                    iKey --;
                    iCount ++;
                }

                // The next chord starts where this one ends; lengths 480 and 960 from time 0 give
                // starts 0 and 480.
                lEndTime += oChordData._lTimeLength;
            }

            return oDawFile;
        }

        /**
         * パターンからMIDイベント取得
         */
        public List<MidEvntData> makeMidEvntListFromPattern(List<LGChordData> oChordList, long lStartTime, ushort usChannelNo, bool isChordName, bool isUseFract)
        {
            List<MidEvntData>   oMidEvntList    = new List<MidEvntData>();
            // One working file with this pattern's tempo and rhythm is passed to every part's
            // makeDawFileFromPattern.
            DawFile             oWorkDawFile    = ComDatas.setNewDawFile(false, _uiTempo, _stRhythm);
            DawTrckData         oPatternTrck;
            long                lEvntTime       = 0;
            long                lNextEvntTime   = 0;
            Boolean             isLast          = false;

            foreach (LGMidPatternDataPart oPatternDataPart in _oMidPatternPartList)
            {
                oPatternTrck                    = oPatternDataPart.makeDawFileFromPattern(oWorkDawFile, lStartTime, usChannelNo, oChordList, false, isChordName, isUseFract);
                oPatternTrck.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
                // Time and the end flag are reset per part because each track is walked from time
                // 0. Events are appended part after part, not merged by time, and only _oDawFile
                // is cleared on them.
                lEvntTime       = 0;
                lNextEvntTime   = 0;
                isLast          = false;
                while (!isLast)
                {
                    //パターンの情報を指定時間までイベントリスト
                    foreach (MidEvntData oMidEvntData in oPatternTrck.getMidEvntList(false, ComOperation.EnNodeType.EnNodeType_Disp, lEvntTime, ref lNextEvntTime, ref isLast, false))
                    {
                        oMidEvntData._oDawFile      = null;
                        oMidEvntList.Add(oMidEvntData);
                    }
                    lEvntTime = lNextEvntTime;
                }
            }

            return oMidEvntList;
        }

        /**
         * パターンからDawFile作成
         */
        public DawFile makeDawFileFromPattern(List<LGChordData> oChordList, string sChordProgressName, bool isUseFract)
        {
            long                lEvntTime       = 0;
            DawFile             oWorkDawFile    = ComDatas.setNewDawFile(false, _uiTempo, _stRhythm);
            DawTrckData         oPatternTrck;
            ushort              usChannelNo;
            int                 iPatternNo      = 0;

            // All parts start at the time the work file gives for position (2, 1, 0) under the
            // pattern's tempo and rhythm.
            oWorkDawFile.getTimeFromMeasure(2, 1, 0, ref lEvntTime);

            foreach (LGMidPatternDataPart oPatternDataPart in _oMidPatternPartList)
            {
                usChannelNo         = 0;
                usChannelNo         = (ushort)iPatternNo;
                // The channel is the part index, shifted up by one from 9 onward, so channel 9 is
                // never assigned: parts 0 to 8 get channels 0 to 8, and part 9 gets channel 10.
                if(usChannelNo >= 9)
                {
                    usChannelNo ++;
                }
                iPatternNo ++;
                
                oPatternTrck        = oPatternDataPart.makeDawFileFromPattern(oWorkDawFile, lEvntTime, usChannelNo, oChordList, true, false, isUseFract);
                // Each part's track is appended to the work file, which is returned holding all of
                // them.
                oWorkDawFile._oTrckDataList.Add(oPatternTrck);
            }

            return oWorkDawFile;
        }
    }
}
