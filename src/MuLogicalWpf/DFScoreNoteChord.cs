using System.Collections.Generic;

namespace MuLogicalWpf
{
    /// <summary>
    /// One chord: the notes that sound together at one start time, with bar position, timing,
    /// triplet flags and stem and beam geometry for drawing. Only _oNoteList gets a default value,
    /// as an empty list, so a new instance never holds a null list. Every other field starts at
    /// zero or false until it is assigned.
    /// </summary>
    public class DFScoreNoteChord
    {
        /// <summary>
        /// 小節
        /// </summary>
        public int _iMeasure;

        /// <summary>
        /// 小節位置時間
        /// </summary>
        public long _lTopMeasureTime;

        /// <summary>
        /// 次小節位置時間
        /// </summary>
        public long _lNextMeasureTime;

        /// <summary>
        /// 8分位置
        /// </summary>
        public int _i8UnitPos;

        /// <summary>
        /// 16分位置
        /// </summary>
        public int _i16UnitPos;

        /// <summary>
        /// 同時発音のスタート時間
        /// </summary>
        public long _lStartTime;

        /// <summary>
        /// このデータはパーカッションですか
        /// </summary>
        public bool _isDrum;

        /// <summary>
        /// 音符の時間
        /// </summary>
        public long _lNoteTime;

        /// <summary>
        /// このデータは3連符のブロックの中ですか
        /// </summary>
        public bool _is3Ren;

        /// <summary>
        /// このデータは3連符のパイプの1つですか
        /// </summary>
        public bool _isPipe;

        /// <summary>
        /// この要素の左端
        /// </summary>
        public double _dLeft;

        /// <summary>
        /// 楽器情報
        /// </summary>
        public List<DFScoreNote> _oNoteList = new List<DFScoreNote>();

        /// <summary>
        /// 上を使います
        /// </summary>
        public bool _isUp;

        /// <summary>
        /// ハイノート 符頭の上幅
        /// </summary>
        public double _dHighNoteTop;

        /// <summary>
        /// ロウノート 符頭の上幅
        /// </summary>
        public double _dLowNoteTop;

        /// <summary>
        /// 符尾の先
        /// </summary>
        public double _dTip;

        /// <summary>
        /// パイプの棒の上
        /// </summary>
        public double _dPipeLineTop;

        /// <summary>
        /// パイプの棒の左
        /// </summary>
        public double _dPipeLineLeft;
    }
}
