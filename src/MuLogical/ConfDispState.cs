/*
 * Holds the saved window and view state of the application. This covers the main window's size and
 * maximized flag, and the size, zoom rate and tick index of each of the Mid edit, Vst edit, score,
 * multi and track list views. It also holds defaults for entering notes, score display toggles,
 * Magenta parameters and a list of used files. Every field is public and has a default, and the
 * class has a parameterless constructor, as ConfBase asks of derived classes. Instances are saved
 * under "DispState".
 */
using System.Collections.Generic;
using System.Windows;
using MuLogicalWpf;

namespace MuLogical
{
    public class ConfDispState : ConfBase
    {
        //***********************************************************************
        //クラス定数
        public static readonly string DF_CONF_NAME = "DispState";

        //***********************************************************************

        public bool _isMainMax = false;
        public int _iMainHeight = 700;
        public int _iMainWidth = 900;

        /// <summary>
        /// This field has no initializer, so it starts at the enum's zero value.
        /// </summary>
        public MuLogicalWpf.EnEffectLineType _enMidEffectLineType;
        /// <summary>
        /// The pitch effect is filled by default, while ConfDispControl draws its effect as lines
        /// by default.
        /// </summary>
        public ConfDispControl.EnEffectDrawType _enPitchEffectDrawType = ConfDispControl.EnEffectDrawType.EnEffectDrawType_Fill;

        public bool _isChildMax;
        public int _iMidEditHeight = 550;
        public int _iMidEditWidth = 860;
        public int _iMidEditRate = 100;
        public int _iMidEditRateHorizontal = 100;
        public int _iMidEditListViewWidth = 200;
        public int _iMidEditNoteCanvasHeight = 300;
        public int _iMidEditTickIndex = 3;

        public int _iVstEditHeight = 550;
        public int _iVstEditWidth = 860;
        public int _iVstEditWavHeight = 200;
        public int _iVstEditRateHorizontal = 100;

        public int _iScoreHeight = 550;
        public int _iScoreWidth = 860;
        public int _iScoreRate = 100;
        public int _iScoreRateHorizontal = 100;
        public int _iScoreTickIndex = 4;

        public int _iMultiHeight = 550;
        public int _iMultiWidth = 860;
        public int _iMultiRate = 100;
        public int _iMultiRateHorizontal = 100;
        public int _iMultiNoteCanvasHeight = 400;
        public int _iMultiTickIndex = 3;

        public int _iTrckListHeight = 550;
        public int _iTrckListWidth = 860;
        public int _iTrckListRateHorizontal = 100;

        /// <summary>
        /// 初期値入力時に使用する値
        /// </summary>
        public int _iNoteVel = 100;
        public int _iNoteGate = 100;

        /// <summary>
        /// 音符、歌詞表示の位置情報
        /// </summary>
        /// <remarks>
        /// Y座標 GridSize　-　上方向(ｘ)　予想位置=(上)_iNoteScorePosition<=ｘ<=(下)_iNoteWaitPosition
        /// </remarks>
        public int _iNoteScorePosition = 4;
        /// <summary>
        /// Going by the remark above, these defaults place the expected position of notes and
        /// lyrics between 3 and 4 grid units above the Y coordinate.
        /// </summary>
        public int _iNoteWaitPosition = 3;

        /// <summary>
        /// 楽譜表示でのON・OFF情報
        /// </summary>
        public bool _isScoreText = true;
        public bool _isScoreIns = true;
        public bool _isScoreLyrics = true;
        public bool _isScoreMark = true;

        /// <summary>
        /// Magenta AI
        /// </summary>
        public int _iMagentaType = 0;
        public int _iMagentaOutputs = 5;
        public int _iMagentaStep = 16;
        public int _iMagentaTempo = 120;
        public int _iMagentaBeamSize = 1;
        public int _iMagentaBranchFactor = 1;
        public int _iMagentaNotesPerSecond = 2;

        /// <summary>
        /// The list starts empty rather than null, so entries can be added without a null check.
        /// </summary>
        public List<string> _oUseFileList = new List<string>();

        /// <summary> コンストラクタ </summary>
        public ConfDispState() { }
    }
}
