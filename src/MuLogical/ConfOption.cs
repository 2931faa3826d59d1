using System.Collections.Generic;

namespace MuLogical
{
    /// <summary>
    /// オプション設定(デバイス、録音、コード、時間単位、VST、Magenta)
    /// </summary>
    public class ConfOption : ConfBase
    {
        //***********************************************************************
        //クラス定数
        public static readonly string DF_CONF_NAME = "Option";

        //***********************************************************************
        //公開メンバ変数

        /// <summary> MIDI入力デバイス番号(-1は入力無し) </summary>
        public int _iInMidIDNum = -1;
        /// <summary> MIDI出力デバイス番号 </summary>
        public int _iOutMidIDNum = 0;
        /// <summary> Wave入力デバイス番号 </summary>
        public int _iInWavIDNum = 0;
        /// <summary> Wave出力デバイス番号 </summary>
        public int _iOutWavIDNum = 0;
        /// <summary> サンプリングレート </summary>
        public float _fSampleRate = 44100;
        /// <summary> ブロックサイズ </summary>
        public int _iBlockSize = 512;

        /// <summary> 録音時メトロノームを鳴らすか </summary>
        public bool _isRecMetro = false;
        /// <summary> 録音中に再生を許可するか </summary>
        public bool _isPlayInRec = false;
        /// <summary> 録音での同時タイミング(ms) </summary>
        public int _iRecTiming = 0;
        /// <summary> 録音データのベロシティを一定にするか </summary>
        public bool _isRecVel = false;
        /// <summary> 録音データのベロシティ </summary>
        public ushort _usRecVel = 100;

        /// <summary> コードのプログラムチェンジ </summary>
        public ushort _usChordProgramChange = 0;
        /// <summary> コードのBankSelectをするか </summary>
        public bool _isChordBankSelect = false;
        /// <summary> コードのBankSelect MSB </summary>
        public ushort _usBankMsbSelect = 0;
        /// <summary> コードのBankSelect LSB </summary>
        public ushort _usBankLsbSelect = 0;

        /// <summary> 時間単位(48/96/240/480) </summary>
        public ushort _usTimeBase = 480;
        /// <summary> 制御変更の描画精度 </summary>
        public int _iControlDrawPrecision = 1;
        /// <summary> 再生カーソルを表示するか </summary>
        public bool _isPlayCursor = true;

        /// <summary> VSTプラグインフォルダリスト </summary>
        public List<string> _oVstPluginDirList = new List<string>();
        /// <summary> 起動時にVSTプラグインを読み込むか </summary>
        public bool _isInitVstPluginRead = false;
        /// <summary> 起動時にVSTエンジンを開始するか </summary>
        public bool _isInitVstPluginRun = false;
        /// <summary> スレッドトレースを出力するか </summary>
        public bool _isThreadTrace = false;
        /// <summary> ホストトレースを出力するか </summary>
        public bool _isHostTrace = false;

        /// <summary> 言語(ja-JP/en-US) </summary>
        public string _sCultureName = "ja-JP";

        /// <summary> Magentaのドライブ </summary>
        public string _sMagentaDrive = "";
        /// <summary> Magentaの実行フォルダ </summary>
        public string _sMagentaExecFolder = "";
        /// <summary> Magentaの学習データフォルダ </summary>
        public string _sMagentaDataFolder = "";
        /// <summary> Magentaの最初のメロディーフォルダ </summary>
        public string _sMagentaFirstMeloFolder = "";

        /// <summary> コンストラクタ </summary>
        public ConfOption() { }
    }
}
