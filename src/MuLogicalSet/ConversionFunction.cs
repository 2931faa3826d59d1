/*
 * Delegate types for callbacks that pass changed text or a time value.
 */
namespace MuLogicalSet
{
    /// <summary>
    /// vstタグ文字列変更デリゲート
    /// </summary>
    public delegate void delegateNameChange(string sText);
    public delegate void delegateSysDataChange(string sText);
    public delegate void delegateTimeChange(long lTime);
}
