using System.Collections.Generic;

namespace MuLogicalWpf
{
    /// <summary>
    /// Groups the chords of one triplet block. Holds no logic of its own; the start time, step and
    /// chord list are set and read elsewhere.
    /// </summary>
    class DFScoreNote3Ren
    {
        /// <summary>
        /// このブロックの開始時間
        /// </summary>
        public long _lStartTime;

        /// <summary>
        /// このブロックで使われている刻み
        /// </summary>
        public long _lTickTime;

        /// <summary>
        /// 個々の同時音データ
        /// </summary>
        public List<DFScoreNoteChord> _oNoteChordList = new List<DFScoreNoteChord>();

    }
}
