/*
 * Base class for one MIDI event. It holds the event's absolute time, its event kind, its raw
 * payload bytes, and links to its owning track and file. Subclasses turn the payload into typed
 * fields in unpack, back into bytes in pack, and into display text in getTypeStr. The constructor
 * links the helper object _oDFMidEvntData back to this event, so that link exists before any
 * subclass constructor body runs. copy duplicates the state of another event into this one.
 */
using System;

using System.Windows;
using System.Windows.Ink;
using System.Xml.Schema;

using System.Windows.Controls;

using MuLogicalWpf;

/// <summary>
/// Midlib
/// </summary>
namespace MuLogicalMid
{
    /// <summary>
    /// MIDIイベントデータ抽象クラス
    /// </summary>
    public abstract class MidEvntData
    {
        // DFMidEditEvntDataを生成。
        public DFMidEditEvntData _oDFMidEvntData = new DFMidEditEvntData();

        // 時間
        public Int64 _lTime;

        // イベント種別
        public MidDefs.EnEvntType _enEvntType;

        // メインデータ
        public byte[] _bDataBytes;

        // 所属トラックデータ
        public MuLogical.DawTrckData _oTrckData;

        // 所属ファイルデータ
        public MuLogical.DawFile _oDawFile;

        #region 純粋仮想関数

        /// <summary>
        /// アンパック
        /// </summary>
        /// <param name="enFileType">ファイルタイプ</param>
        public abstract void unpack(MidDefs.EnFileType enFileType);

        /// <summary>
        /// パック
        /// </summary>
        /// <param name="enFileType">ファイルタイプ</param>
        public abstract byte[] pack(MidDefs.EnFileType enFileType);

        /// <summary>
        /// タイプ文字列取得
        /// </summary>
        /// <param name="sType">タイプ</param>
        /// <param name="sData">データ</param>
        public abstract void getTypeStr(ref string sType, ref string sData);

        #endregion

        #region コンストラクタ／デストラクタ

        protected MidEvntData(MidDefs.EnEvntType enEvntType, MuLogical.DawFile oDawFile)
        {
            _enEvntType = enEvntType;
            _oDawFile = oDawFile;
            // DawDatasを格納。
            _oDFMidEvntData._oMidEvntData = this;
        }

        /// <summary>
        /// The payload is cloned element by element, so the two events never share one array, and a
        /// null payload stays null. The file and track references are shared, not cloned.
        /// Subclasses call this first and then copy their own fields.
        /// </summary>
        public virtual void copy(MidEvntData oObject)
        {
            _oDFMidEvntData.Time = oObject._oDFMidEvntData.Time;
            _oDFMidEvntData.Type = oObject._oDFMidEvntData.Type;
            _oDFMidEvntData.Value = oObject._oDFMidEvntData.Value;
            _lTime = oObject._lTime;
            _enEvntType = oObject._enEvntType;
            if (oObject._bDataBytes == null)
            {
                _bDataBytes = null;
            }
            else
            {
                _bDataBytes = new byte[oObject._bDataBytes.Length];
                for (int i = 0; i < oObject._bDataBytes.Length; i++)
                {
                    _bDataBytes[i] = oObject._bDataBytes[i];
                }
            }
            _oDawFile = oObject._oDawFile;
            _oTrckData = oObject._oTrckData;
        }
        #endregion
    }
}
