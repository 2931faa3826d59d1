namespace MuLogical
{
    /// <summary>
    /// システムエクスクルーシブのライブラリデータ
    /// </summary>
    public class ConfSysData : ConfBase
    {
        //***********************************************************************
        //クラス定数
        public static readonly string DF_CONF_NAME = "SysData";

        //***********************************************************************
        //公開メンバ変数

        /// <summary> データ("F0-..."の'-'区切りの16進) </summary>
        public string _sData = "";

        /// <summary> コンストラクタ </summary>
        public ConfSysData() { }
    }
}
