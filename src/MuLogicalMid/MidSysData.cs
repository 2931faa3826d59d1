/*
 * Holds a system-category MIDI event as one type byte in _enSysType followed by the payload bytes
 * in the inherited _bDataBytes. setDataFromStr fills both from hyphen-separated hex text.
 * getLongMsg and pack read them back, as raw message bytes or as type, length and data. getTypeStr
 * turns the raw bytes back into hex text and looks up a configured display name for it.
 */
using MuLogical;
using MuLogicalMid;
using System;
using System.Globalization;

namespace MuLogicalMid
{
    /// <summary>
    /// ■カテゴリー：MIDIイベント。
    /// ■用途：「MIDIイベント」の内、「システム系(システムエクスクルーシブなど)」のMIDIイベント。
    /// </summary>
    public class MidSysData : MidEvntData
    {
        //---------------------------------------
        //フィールド
        public MidDefs.EnSysType _enSysType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="oDawFile">DawFile</param>
        public MidSysData(DawFile oDawFile)
            : base(MidDefs.EnEvntType.EnEvntType_Sys, oDawFile)
        {
        }

        /// <summary>
        /// イベントデータをコピーする。
        /// </summary>
        /// <param name="oObject">コピーもと</param>
        public override void copy(MidEvntData oObject)
        {
            base.copy(oObject);
            // The type check guards the cast below, so copying from a non-system event only copies
            // the base fields and leaves _enSysType unchanged.
            if (oObject._enEvntType == MidDefs.EnEvntType.EnEvntType_Sys)
            {
                MidSysData oMidSysData = (MidSysData)oObject;
                this._enSysType = oMidSysData._enSysType;
            }
        }

        /// <summary>
        /// データの型を取得する。
        /// </summary>
        /// <param name="sType"></param>
        public override void getTypeStr(ref string sType, ref string sData)
        {
            byte[] bMessage = getLongMsg();
            // BitConverter.ToString yields uppercase hex pairs joined by hyphens, for example type
            // 0x41 with data { 0x10, 0x7F } gives "41-10-7F", so configured _sData entries must
            // use that same form to match.
            sData = BitConverter.ToString(bMessage);
            sType = "SysExEvent";
            // The first matching entry wins; with no match the type stays "SysExEvent".
            foreach (var oData in ComDatas._oConfManager._oSysDataList)
            {
                if (oData._sData.Equals(sData))
                {
                    sType = oData._sName;
                    break;
                }
            }

        }

        /// <summary>
        /// フォーマット別に内部データを展開する。
        /// </summary>
        /// <param name="enFileType">ファイルのフォーマットタイプ(標準MIDI or 公式DAW)</param>
        public override void unpack(MidDefs.EnFileType enFileType)
        {
            //データの内容によって、取扱いを分けることも可能。
            //SysEx以外の機種依存データは、_enSysTypeで区別可能。
        }

        /// <summary>
        /// データをもとに、SysExEventを生成する。
        /// </summary>
        /// <param name="sData">データ列("83-81-20-7F-7F-10-11-07-03-09-5D-05-F7"){"F0"抜きで、ハイフンで前後を区切る}</param>
        public void setDataFromStr(string sData)
        {
            // The first token becomes the type byte and the rest become the payload. "41-10-7F"
            // sets type 0x41 and data { 0x10, 0x7F }. Each token must parse as hex or byte.Parse
            // throws.
            string[] sDataArray = sData.Split('-');
            if (sDataArray.Length > 0)
            { _enSysType = (MidDefs.EnSysType)byte.Parse(sDataArray[0], NumberStyles.HexNumber); }
            if (sDataArray.Length > 1)
            {
                _bDataBytes = new byte[sDataArray.Length - 1];
                for (int iCnt = 1; iCnt < sDataArray.Length; iCnt++)
                {
                    _bDataBytes[iCnt - 1] = byte.Parse(sDataArray[iCnt], NumberStyles.HexNumber);
                }
            }
            else
            {
                // A single token means type only, so the payload is cleared rather than left from
                // earlier data.
                _bDataBytes = null;
            }
        }


        /// <summary>
        /// MIDIデータのフォーマット指定。
        /// </summary>
        /// <param name="sData"></param>
        /// <returns></returns>
        public static string setDataFormat(string sData)
        {
            // Prefixes "F0-", uppercases only a to f, then drops the final character. "41-10-"
            // gives "F0-41-10", and an empty input gives "F0".
            string sReturn = "F0-";
            foreach (char c in sData)
            {
                char convc = c;
                switch (c)
                {
                    case 'a': convc = 'A'; break;
                    case 'b': convc = 'B'; break;
                    case 'c': convc = 'C'; break;
                    case 'd': convc = 'D'; break;
                    case 'e': convc = 'E'; break;
                    case 'f': convc = 'F'; break;
                    default: break;
                }
                sReturn += convc.ToString();
            }
            sReturn = sReturn.Remove(sReturn.Length - 1);
            return sReturn;
        }

        /// <summary>
        /// 現状を、リージョン用のバイトデータに変換する。
        /// </summary>
        /// <param name="enFileType"></param>
        /// <returns></returns>
        public override byte[] pack(MidDefs.EnFileType enFileType)
        {
            //内部データのバイト配列データを生成；ファイルタイプ毎にフォーマットされて戻す。
            byte[] bSysType = null;
            byte[] bLenByte = null;
            // Layout is [type][length bytes from ComUtil.getSmfLenByte][data]. A null payload
            // still writes the encoded length of 0 and no data.
            if (_bDataBytes != null)
            {
                bLenByte = ComUtil.getSmfLenByte(_bDataBytes.Length);
                bSysType = new byte[1 + bLenByte.Length + _bDataBytes.Length];
            }
            else
            {
                bLenByte = ComUtil.getSmfLenByte(0);
                bSysType = new byte[1 + bLenByte.Length];
            }
            bSysType[0] = (byte)_enSysType;
            // The length bytes start at index 1, and the payload starts right after them at 1 +
            // bLenByte.Length.
            bLenByte.CopyTo(bSysType, 1); //データ長のバイト列を、種別の直後にコピー
            if (_bDataBytes != null)
            {
                _bDataBytes.CopyTo(bSysType, 1 + bLenByte.Length);
            }
            return bSysType;
        }

        /// <summary>
        /// メッセージ全体(F0以降)のバイトデータを返す。
        /// </summary>
        /// <returns></returns>
        public byte[] getLongMsg()
        {
            // Unlike pack, no length is inserted: the result is [type][data...], or just the type
            // byte when the payload is null.
            byte[] bMessage = null;
            if (_bDataBytes != null)
            {
                bMessage = new byte[1 + _bDataBytes.Length];
            }
            else
            {
                bMessage = new byte[1];
            }
            bMessage[0] = (byte)_enSysType;
            if (_bDataBytes != null)
            {
                _bDataBytes.CopyTo(bMessage, 1);
            }
            return bMessage;
        }
    }
}
