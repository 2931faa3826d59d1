/*
 * Holds one note for the score views: timing, note number, drum settings, a link to the previous
 * same-kind note, and drawing results. DFLogiScoreControl.addScoreChord fills the top, position,
 * mark, times and color before a chord of these is painted.
 */
using MuLogicalMid;
using System.Collections.Generic;

namespace MuLogicalWpf
{
    public class DFScoreNote
    {
        public long _lStartTime;	//音符の発音位置
        public long _lNoteTime;		//音の長さ[分解能]
        public ushort _usNote;      //音符番号(0-127) 

        //打楽器の設定
        public bool _isDrum = false;    //打楽器ならtrue
        public MidNoteColor.StDrumScore _stDrumScroe;         //打楽器の設定

        //連打線用
        public DFScoreNote _oLastScoreNote = null;	//同種前の強打
        //描画関連
        public double _dNoteTop;        //音符のtop
        public int _iNotePosition;
        public EnNoteMark _enNoteMark; //narural、シャープ等符
        public double _dNoteLeft;       //音符を描画するためだけの位置、時間情報を使った計算済み
        public EnShiftType _enShiftType; //左と重なるような場合表示位置が前後する
        public bool _isFu = false;
        public List<ushort> _oParentNotePosList = new List<ushort>();
        public List<ushort> _oChildNotePosList = new List<ushort>();
        public EnScoreColorType _enScoreColorType;
    }
}
