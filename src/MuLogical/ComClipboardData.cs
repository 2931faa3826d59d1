/*
 * Holds a copied span as a list of event records plus start and end times, all measured against
 * the span's own time base, which is 480 by default. adjustTimeBase rescales only the two times to
 * a new base.
 */
using System;
using System.Collections.Generic;
using MuLogicalMid;

namespace MuLogical
{
    /// <summary>
    /// クリップボードのデータを保持する
    /// </summary>
    public class ComClipboardData
    {
        /// <summary>
        /// 開始時刻
        /// </summary>
        public Int64 _lStartTime;

        /// <summary>
        /// 終了時刻
        /// </summary>
        public Int64 _lEndTime;

        /// <summary>
        /// midのイベント
        /// </summary>
        public List<MidEvntData> _oMidEvntList = new List<MidEvntData>();

        /// <summary>
        /// TimeBase
        /// </summary>
        public UInt16 _usTimeBase = 480;

        public ComClipboardData()
        {

        }

        /// <summary>
        /// TimeBaseを調整する
        /// </summary>
        public void adjustTimeBase(UInt16 usNewTimeBase)
        {
            if (_usTimeBase == usNewTimeBase)
            {
                return;
            }

            // Multiplying before dividing keeps integer precision. For example, 960 at base 480
            // moved to base 96 gives 960 * 96 / 480 = 192.
            _lStartTime = _lStartTime * usNewTimeBase / _usTimeBase;
            _lEndTime = _lEndTime * usNewTimeBase / _usTimeBase;
            // The base is replaced only after both times are converted, because each division
            // above must use the old base.
            _usTimeBase = usNewTimeBase;
        }
    }
}
