using System.Collections.Generic;

namespace MuLogical
{
    /// <summary>
    /// トラック追加デリゲート
    /// </summary>
    internal delegate void delegateAddTrck(DawTrckData oTrckData, int iIndex);

    /// <summary>
    /// チャネルの音色変更デリゲート
    /// </summary>
    internal delegate void delegateChannelChange(ushort usChannelNo, DawTrckData oTrckData, List<DawTrckData> oTrckList, List<MuLogicalMid.MidEvntData> oMidOrgEvntList, List<MuLogicalMid.MidEvntData> oMidNewEvntList);

    /// <summary>
    /// トラック削除デリゲート
    /// </summary>
    internal delegate void delegateRemoveTrck(int iIndex);

    /// <summary>
    /// メッセージデリゲート
    /// </summary>
    internal delegate void delegateSetMidEvnt(DawTrckData oTrckData, MuLogicalMid.MidEvntData oMidOrgEvntData, MuLogicalMid.MidEvntData oMidNewEvntData);

    /// <summary>
    /// メッセージリズムデリゲート
    /// </summary>
    internal delegate void delegateSetMidEvntAndRhythm(DawTrckData oTrckData, MuLogicalMid.MidEvntData oMidOrgEvntData, MuLogicalMid.MidEvntData oMidNewEvntData, List<MuLogicalMid.MidMetaData> oRhythmList);

    /// <summary>
    /// メッセージ一覧デリゲート
    /// </summary>
    internal delegate void delegateSetMidEvntList(List<DawTrckData> oTrckList, List<MuLogicalMid.MidEvntData> oMidOrgEvntList, List<MuLogicalMid.MidEvntData> oMidNewEvntList,bool isSelect,bool isOrgRemove,bool isNewAdd);

}
