/*
 * Meta event: decodes the payload bytes into typed fields chosen by _enMetaType, encodes those
 * fields back, and builds a label/value pair for display. A reader fills _bDataBytes and
 * _enMetaType and then calls unpack. Edits change the typed fields, and pack rebuilds _bDataBytes
 * from them before it prefixes the FF marker, the type byte and the length. Tempo is kept in two
 * linked forms, whole BPM and microseconds per quarter note. Sequence number, end of track and the
 * generic 0x7F type are not decoded, so pack emits their payload bytes unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MuLogicalMid
{
    // Midメタデータクラス
    public class MidMetaData : MidEvntData
    {
        // メタタイプ
        public MidDefs.EnMetaType _enMetaType;

        // SMPTEオフセット
        public MidDefs.StSmpteOffset _stOffset;

        // テンポ
        public uint _uiTempo
        {
            // _uiTempo is in beats per minute. _uiTempoSec is the matching microseconds per
            // quarter note, kept in step by this setter; unpack keeps the read value in it.
            get { return _uiTempoP; }
            // For example, 120 gives 500000 µs and 90 gives 666666, because integer division drops
            // the fraction.
            set
            {
                _uiTempoP = value;
                _uiTempoSecP = 60000000 / _uiTempoP;
            }
        }
        /// <summary>
        /// Read-only. From outside, the only way to change it is by assigning _uiTempo.
        /// </summary>
        public uint _uiTempoSec
        {
            get { return _uiTempoSecP; }
        }

        // 拍子
        public MidDefs.StRhythm _stRhythm;

        // 調号
        public Int16 _sArtiNum;
        /// <summary>
        /// Set from the second key-signature byte; only the value 1 means minor.
        /// </summary>
        public bool _isMinor;

        // ポート
        public ushort _usPort;

        // チャネルプリフィックス
        public ushort _usChannelPrifix;

        // テキスト
        public string _sText;

        // テンポプログラムフィールド
        private uint _uiTempoP;
        /// <summary>
        /// Backing fields. unpack and copy write _uiTempoSecP directly, without the setter's
        /// division, so an exact microsecond value read from a file is kept.
        /// </summary>
        private uint _uiTempoSecP;
        #region コンストラクタ

        /// <summary>
        /// New events start at 120 BPM (500000 µs) and 4/4 with empty text. _enMetaType starts at
        /// 0, which is the sequence-number type, until the caller sets it.
        /// </summary>
        public MidMetaData(MuLogical.DawFile oDawFile) : base(MidDefs.EnEvntType.EnEvntType_Meta, oDawFile)
        {
            // テンポ
            _uiTempoP = 120;
            _uiTempoSecP = 500000;

            // 拍子
            _stRhythm._usNumerator = 4;
            _stRhythm._usDenominator = 4;

            // テキスト
            _sText = "";
        }

        /// <summary>
        /// The meta fields are copied only when the source is a meta event; otherwise only the base
        /// fields change.
        /// </summary>
        public override void copy(MidEvntData oObject)
        {
            base.copy(oObject);
            if (oObject._enEvntType == MidDefs.EnEvntType.EnEvntType_Meta)
            {
                MidMetaData oMid = (MidMetaData)oObject;
                _enMetaType = oMid._enMetaType;
                _sText = oMid._sText;
                // SMPTEオフセット
                _stOffset._usHr = oMid._stOffset._usHr;
                _stOffset._usMn = oMid._stOffset._usMn;
                _stOffset._usSe = oMid._stOffset._usSe;
                _stOffset._usFr = oMid._stOffset._usFr;
                _stOffset._usFf = oMid._stOffset._usFf;
                // テンポ
                _uiTempo = oMid._uiTempo;
                // Assigning _uiTempo above recomputed the microseconds from the rounded BPM, so
                // this line restores the source's exact value. For example, 500001 would otherwise
                // become 504201.
                _uiTempoSecP = oMid._uiTempoSecP;
                // 拍子
                _stRhythm._usNumerator = oMid._stRhythm._usNumerator;
                _stRhythm._usDenominator = oMid._stRhythm._usDenominator;
                _stRhythm._usScoreCount = oMid._stRhythm._usScoreCount;
                _stRhythm._usClock = oMid._stRhythm._usClock;
                // 調号
                _sArtiNum = oMid._sArtiNum;
                _isMinor = oMid._isMinor;
                // ポート
                _usPort = oMid._usPort;
                // チャネルプリフィックス
                _usChannelPrifix = oMid._usChannelPrifix;
            }
        }

        #endregion
        #region オーバーライド関数
        /// <summary>
        /// タイプ文字列取得
        /// </summary>
        /// <param name="sType">タイプ</param>
        /// <param name="sData">データ</param>
        public override void getTypeStr(ref string sType, ref string sData)
        {
            // Types with no case leave sType and sData as the caller passed them, and End sets
            // only sType.
            switch (_enMetaType)
            {
                case MidDefs.EnMetaType.EnMetaType_Seq:
                    sType = "Sequence No";
                    sData = BitConverter.ToString(_bDataBytes);
                    break;
                case MidDefs.EnMetaType.EnMetaType_Text:
                    sType = "Text";
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Owner:
                    sType = "Copyright";
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Trck:
                    // A track-name event is labeled "Sequence Name" only when its track is, by
                    // reference, the first entry of the file's track list. If the file or track
                    // link is unset, or the list is empty, it is labeled "Track Name".
                    if ((_oDawFile != null) && (_oTrckData != null) && (_oDawFile._oTrckDataList.Count != 0) && ((object)_oDawFile._oTrckDataList[0] == (object)_oTrckData))
                    {
                        sType = "Sequence Name";
                    }
                    else
                    {
                        sType = "Track Name";
                    }
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Inst:
                    sType = "Instruments";
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Lyrics:
                    sType = "Lyrics";
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Mark:
                    sType = "Marker";
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Que:
                    sType = "Cue Point";
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Program:
                    sType = "Program Name";
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Device:
                    sType = "Device Name";
                    sData = _sText;
                    break;
                case MidDefs.EnMetaType.EnMetaType_Fix:
                    sType = "Channel Prefix";
                    sData = string.Format("{0}", _usChannelPrifix);
                    break;
                case MidDefs.EnMetaType.EnMetaType_Port:
                    sType = "Port";
                    sData = string.Format("{0}", _usPort);
                    break;
                case MidDefs.EnMetaType.EnMetaType_End:
                    sType = "End Track";
                    break;
                case MidDefs.EnMetaType.EnMetaType_Tempo:
                    sType = "Tempo";
                    sData = string.Format("{0}", _uiTempo);
                    break;
                case MidDefs.EnMetaType.EnMetaType_Offset:
                    sType = "SMPTE Offset";
                    // Each field is zero-padded to two digits, so 1,2,3,4,5 shows as
                    // "01:02:03:04:05".
                    sData = string.Format("{0,2:D2}:{1,2:D2}:{2,2:D2}:{3,2:D2}:{4,2:D2}",
                                        _stOffset._usHr, _stOffset._usMn, _stOffset._usSe, _stOffset._usFr, _stOffset._usFf);
                    break;
                case MidDefs.EnMetaType.EnMetaType_Rhythm:
                    sType = "Time Signature";
                    // Shows the actual denominator, not the exponent stored in the file, for
                    // example "6/8".
                    sData = string.Format("{0}/{1}", _stRhythm._usNumerator, _stRhythm._usDenominator);
                    break;
                case MidDefs.EnMetaType.EnMetaType_Arti:
                    sType = "Key Signature";
                    ushort usAritType = 0;
                    // The key text comes from getArtiStr; the value written to usAritType is not
                    // used here.
                    MuLogical.ComUtil.getArtiStr(_sArtiNum, _isMinor, ref usAritType, ref sData);
                    break;
                case MidDefs.EnMetaType.EnMetaType_Envt:
                    sType = "Meta Event";
                    // BitConverter.ToString shows the bytes as dash-separated hex pairs, for
                    // example "01-02-FF".
                    sData = BitConverter.ToString(_bDataBytes);
                    break;
            }
        }

        /// <summary>
        /// アンパック
        /// </summary>
        /// <param name="enFileType">ファイルタイプ</param>
        public override void unpack(MidDefs.EnFileType enFileType)
        {
            // Types with no case, such as End and 0x7F, leave every typed field as it was.
            switch (_enMetaType)
            {
                case MidDefs.EnMetaType.EnMetaType_Seq:
                    break;
                case MidDefs.EnMetaType.EnMetaType_Text:
                case MidDefs.EnMetaType.EnMetaType_Owner:
                case MidDefs.EnMetaType.EnMetaType_Trck:
                case MidDefs.EnMetaType.EnMetaType_Inst:
                case MidDefs.EnMetaType.EnMetaType_Lyrics:
                case MidDefs.EnMetaType.EnMetaType_Mark:
                case MidDefs.EnMetaType.EnMetaType_Que:
                case MidDefs.EnMetaType.EnMetaType_Program:
                case MidDefs.EnMetaType.EnMetaType_Device:
                    _unpackText();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Fix:
                    _unpackChannelPrifix();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Port:
                    _unpackPort();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Tempo:
                    _unpackTempo();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Offset:
                    _unpackOffset();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Rhythm:
                    _unpackRhythm();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Arti:
                    _unpackArti();
                    break;
            }
        }

        /// <summary>
        /// パック
        /// </summary>
        /// <param name="enFileType">ファイルタイプ</param>
        public override byte[] pack(MidDefs.EnFileType enFileType)
        {
            byte[] byRet = null;
            byte[] byLenBytes = null;
            switch (_enMetaType)
            {
                case MidDefs.EnMetaType.EnMetaType_Seq:
                    break;
                case MidDefs.EnMetaType.EnMetaType_Text:
                case MidDefs.EnMetaType.EnMetaType_Owner:
                case MidDefs.EnMetaType.EnMetaType_Trck:
                case MidDefs.EnMetaType.EnMetaType_Inst:
                case MidDefs.EnMetaType.EnMetaType_Lyrics:
                case MidDefs.EnMetaType.EnMetaType_Mark:
                case MidDefs.EnMetaType.EnMetaType_Que:
                case MidDefs.EnMetaType.EnMetaType_Program:
                case MidDefs.EnMetaType.EnMetaType_Device:
                    _packText();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Fix:
                    _packChannelPrifix();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Port:
                    _packPort();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Tempo:
                    _packTempo();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Offset:
                    _packOffset();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Rhythm:
                    _packRhythm();
                    break;
                case MidDefs.EnMetaType.EnMetaType_Arti:
                    _packArti();
                    break;
            }

            // The output is laid out as FF, the type byte, the length bytes, then the payload. A
            // null payload (for example, end of track) gets a length encoded from 0 and no data
            // bytes, so its size is 2 plus the length bytes.
            if (_bDataBytes != null)
            {
                // 可変長領域
                byLenBytes = MuLogical.ComUtil.getSmfLenByte((long)_bDataBytes.Length);
                // 格納
                byRet = new byte[2 + byLenBytes.Length + _bDataBytes.Length];
            }
            else
            {
                // 可変長領域
                byLenBytes = MuLogical.ComUtil.getSmfLenByte(0);
                // 格納
                byRet = new byte[2 + byLenBytes.Length];
            }
            byRet[0] = MidDefs.DF_MID_EVNT_META;
            // The enum values are the meta type bytes themselves, so the cast writes the type code
            // directly.
            byRet[1] = (byte)_enMetaType;
            byLenBytes.CopyTo(byRet, 2);
            if (_bDataBytes != null)
            {
                _bDataBytes.CopyTo(byRet, 2+byLenBytes.Length);
            }
            return byRet;
        }
        #endregion

        #region プライベート

        /// <summary>
        /// アンパック_テキスト
        /// </summary>
        private void _unpackText()
        {
            if ((_bDataBytes != null) && (_bDataBytes.Length != 0))
            {
                // A null or empty payload leaves _sText as it was, which is "" for a new event.
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                _sText = enc.GetString(_bDataBytes);
            }
        }

        /// <summary>
        /// パック_テキスト
        /// </summary>
        private void _packText()
        {
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // The payload length follows the encoded byte count, not the character count; a
            // Japanese character takes two bytes in Shift_JIS.
            _bDataBytes = enc.GetBytes(_sText);
        }

        /// <summary>
        /// アンパック_ポート
        /// </summary>
        private void _unpackPort()
        {
            // A payload of any other length leaves _usPort unchanged.
            if (_bDataBytes.Length == 1)
            {
                _usPort = (ushort)_bDataBytes[0];
            }
        }

        /// <summary>
        /// パック_ポート
        /// </summary>
        private void _packPort()
        {
            _bDataBytes = new byte[1];
            // Only the low 8 bits are kept, so 300 would be written as 44.
            _bDataBytes[0] = (byte)_usPort;
        }

        /// <summary>
        /// アンパック_チャネルプリフィックス
        /// </summary>
        private void _unpackChannelPrifix()
        {
            // A payload of any other length leaves _usChannelPrifix unchanged.
            if (_bDataBytes.Length == 1)
            {
                _usChannelPrifix = (ushort)_bDataBytes[0];
            }
        }

        /// <summary>
        /// パック_チャネルプリフィックス
        /// </summary>
        private void _packChannelPrifix()
        {
            _bDataBytes = new byte[1];
            _bDataBytes[0] = (byte)_usChannelPrifix;
        }

        /// <summary>
        /// アンパック_テンポ
        /// </summary>
        private void _unpackTempo()
        {
            uint uiTempo = MuLogical.ComUtil.uint32FromBytes(_bDataBytes);
            // A zero tempo is ignored, so the previous values (by default 120 BPM and 500000 µs)
            // remain.
            if (uiTempo != 0)
            {
                // Integer division truncates the shown BPM. For example, 500001 µs becomes 119
                // BPM; the read microseconds stay in _uiTempoSec for playback and packing.
                _uiTempo = 60000000 / uiTempo;
                // Set after _uiTempo because the setter just overwrote this field with a value
                // recomputed from the rounded BPM.
                _uiTempoSecP = uiTempo;
            }
        }

        /// <summary>
        /// パック_テンポ
        /// </summary>
        private void _packTempo()
        {
            // Microseconds per quarter note: the read value, or the one the _uiTempo setter
            // computed. For example, 120 gives 500000.
            uint uiTempo = _uiTempoSec;
            byte[] byTempo = BitConverter.GetBytes(uiTempo);
            // The result is reduced to 3 bytes via convertByte.
            _bDataBytes = MuLogical.ComUtil.convertByte(byTempo,3);
        }

        /// <summary>
        /// アンパック_オフセット
        /// </summary>
        private void _unpackOffset()
        {
            // Bytes are in SMF order: hours, minutes, seconds, frames, subframes.
            // _packOffset mirrors this exactly.
            if (_bDataBytes.Length == 5)
            {
                _stOffset._usHr = (ushort)(_bDataBytes[0]);
                _stOffset._usMn = (ushort)(_bDataBytes[1]);
                _stOffset._usSe = (ushort)(_bDataBytes[2]);
                _stOffset._usFr = (ushort)(_bDataBytes[3]);
                _stOffset._usFf = (ushort)(_bDataBytes[4]);
            }
        }

        /// <summary>
        /// パック_オフセット
        /// </summary>
        private void _packOffset()
        {
            // Each field is truncated to one byte when packed.
            _bDataBytes = new byte[5];
            _bDataBytes[0] = (byte)(_stOffset._usHr);
            _bDataBytes[1] = (byte)(_stOffset._usMn);
            _bDataBytes[2] = (byte)(_stOffset._usSe);
            _bDataBytes[3] = (byte)(_stOffset._usFr);
            _bDataBytes[4] = (byte)(_stOffset._usFf);
        }

        /// <summary>
        /// アンパック_拍子
        /// </summary>
        private void _unpackRhythm()
        {
            // Only a 4-byte payload is decoded; any other length keeps the current signature, 4/4
            // for a new event.
            if (_bDataBytes.Length == 4)
            {
                _stRhythm._usNumerator = _bDataBytes[0];
                // Byte 1 is a power-of-two exponent. The denominator starts at 2 and doubles
                // usNum-1 times, so 2 gives 4 and 3 gives 8, while 0 and 1 both give 2.
                ushort usNum = _bDataBytes[1];
                _stRhythm._usDenominator = 2;
                for (ushort i = 1; i < usNum; i++)
                {
                    _stRhythm._usDenominator = (ushort)(_stRhythm._usDenominator * 2);
                }
                // The clock and the fourth byte are stored as read, with no conversion.
                _stRhythm._usClock = _bDataBytes[2];
                _stRhythm._usScoreCount = _bDataBytes[3];
            }
        }

        /// <summary>
        /// パック_拍子
        /// </summary>
        private void _packRhythm()
        {
            byte[] byHex = null;
            _bDataBytes = new byte[4];
            // byHex[0] is the low byte of the value on a little-endian host, and the same applies
            // to the other fields below.
            byHex = BitConverter.GetBytes(_stRhythm._usNumerator);
            _bDataBytes[0] = byHex[0];
            ushort usDen = _stRhythm._usDenominator;
            ushort usNum = (ushort)1;
            // This reverses the exponent decoding by halving down to 2 and counting the steps. For
            // example, 8 goes to 4 and then 2, giving 3, and 2 gives 1.
            while(usDen != 2)
            {
                usDen = (ushort)(usDen / 2);
                usNum = (ushort)(usNum + 1);
            }
            byHex = BitConverter.GetBytes(usNum);
            _bDataBytes[1] = byHex[0];

            byHex = BitConverter.GetBytes(_stRhythm._usClock);
            _bDataBytes[2] = byHex[0];

            byHex = BitConverter.GetBytes(_stRhythm._usScoreCount);
            _bDataBytes[3] = byHex[0];
        }


        /// <summary>
        /// アンパック_調号
        /// </summary>
        private void _unpackArti()
        {
            if (_bDataBytes.Length == 2)
            {
                // A set high bit means a negative, two's-complement count (flats). XOR with 0xFF
                // and then x-2x-1 gives -(x+1). For example, 0xFD becomes 2 and then -3.
                if ((_bDataBytes[0] & 0x80) == 0x80)
                {
                    _sArtiNum = (Int16)(_bDataBytes[0] ^ 0xFF);
                    _sArtiNum = (Int16)( _sArtiNum - _sArtiNum * 2 - 1);
                }
                else
                {
                    // Values 0 to 127 are taken as they are, for example 2 for two sharps.
                    _sArtiNum  = _bDataBytes[0];
                }

                // Only the exact value 1 means minor; every other byte value is read as major.
                if (_bDataBytes[1] == 1)
                {
                    _isMinor = true;
                }
                else
                {
                    _isMinor = false;
                }
            }
        }

        /// <summary>
        /// パック_調号
        /// </summary>
        private void _packArti()
        {
            byte[] byHex = null;
            _bDataBytes = new byte[2];
            // For -3 the Int16 bytes begin with 0xFD on a little-endian host, which is what
            // _unpackArti turns back into -3.
            byHex = BitConverter.GetBytes(_sArtiNum);
            _bDataBytes[0] = byHex[0];
            if (_isMinor)
            {
                // Minor is written as 1 and major as 0, the two values _unpackArti tells apart.
                _bDataBytes[1] = 1;
            }
            else
            {
                _bDataBytes[1] = 0;
            }
        }
        #endregion
    }
}
