/*
 * Holds one row of the event list: the MIDI event it shows and the three strings bound as Time,
 * Type and Value. setDispStr rebuilds the strings from the event, so after the event's time or
 * content changes it must run again before the row shows the change. The static list is shared by
 * all rows and holds the open list views as plain objects.
 */
using System.Collections.Generic;
using MuLogicalMid;

namespace MuLogicalWpf
{
    /// <summary>
    /// イベント一覧の1行(MIDIイベントごとに1つ持つ)
    /// 全イベントが持つためMonoでも読めるよう、WPFの型のフィールドを持たない
    /// </summary>
    public class DFMidEditEvntData
    {
        #region メンバ変数
        /// <summary>
        /// 開いているイベント一覧(ListView)
        /// WPFの型を名指さないようobjectで持つ。使う側がforeachでListViewとして取り出す
        /// </summary>
        public static List<object> _oListViewList = new List<object>();

        /// <summary>
        /// この行のMIDIイベント
        /// </summary>
        public MidEvntData _oMidEvntData;

        /// <summary>
        /// 時間の表示文字列
        /// </summary>
        private string _sTime = "";

        /// <summary>
        /// 種別の表示文字列
        /// </summary>
        private string _sType = "";

        /// <summary>
        /// 値の表示文字列
        /// </summary>
        private string _sValue = "";
        #endregion

        #region プロパティ
        /// <summary>
        /// 時間(小節:拍:Tick)
        /// </summary>
        public string Time
        {
            get { return _sTime; }
            set { _sTime = value; }
        }

        /// <summary>
        /// 種別
        /// </summary>
        public string Type
        {
            get { return _sType; }
            set { _sType = value; }
        }

        /// <summary>
        /// 値
        /// </summary>
        public string Value
        {
            get { return _sValue; }
            set { _sValue = value; }
        }
        #endregion

        #region setDispStr
        /// <summary>
        /// イベントの今の時間と内容から表示文字列を作る
        /// </summary>
        public void setDispStr()
        {
            // Locals collect both results, so the three fields change together only after both
            // calls return; the event and its file must be set before this call.
            string sTime = "";
            string sType = "";
            string sValue = "";
            // 時間は曲の小節・拍で表す(例: "002:01:000")
            _oMidEvntData._oDawFile.getTimeStr(ref sTime, _oMidEvntData._lTime);
            // Type and value text come from the event itself, while the time text comes from the
            // file, which knows the measures and beats.
            _oMidEvntData.getTypeStr(ref sType, ref sValue);
            _sTime = sTime;
            _sType = sType;
            _sValue = sValue;
        }
        #endregion
    }
}
