namespace MuLogical
{
    /// <summary>
    /// 設定ファイルのBase
    /// </summary>
    /// <remarks>
    /// 継承側はシリアライズ可能で
    /// コンストラクタを作成すること(引数なし)
    /// </remarks>
    public abstract class ConfBase
    {
        //********************************************************************
        //公開メンバ変数
        /// <summary> KEY 必要になれば </summary>
        public int _iKey;

        /// <summary> 設定ファイルに保存する名前 </summary>
        public string _sName = "";

        /// <summary> コンストラクタ </summary>
        public ConfBase() { }
    }
}
