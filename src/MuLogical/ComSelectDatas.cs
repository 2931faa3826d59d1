/*
 * Keeps a list of selected MIDI events, each paired with a Ctrl-key clear flag, and answers
 * queries by scanning it with ==. add does not check for duplicates. remove, setCtrlClearFlg and
 * getCtrlClearFlg act only on the first matching entry.
 */
using MuLogicalMid;
using System;
using System.Collections.Generic;

namespace MuLogical
{
    /// <summary>
    /// データクラスです
    /// </summary>
    public class ComSelectDatas
    {

        /// <summary>
        /// 選択メモリです
        /// </summary>
        public struct StSelectData
        {
            /// <summary>ミディデータです。</summary>
            public MidEvntData _oMidEvntData;
            /// <summary>Ctrlキークリアフラグです。</summary>
            public Boolean _isCtrlClearFlg;
        }
        /// <summary>選択メモリです</summary>
        public List<StSelectData> _oSelectList = new List<StSelectData>();

        /// <summary>
        /// コンストラクター
        /// </summary>
        public ComSelectDatas()
        {
        }

        /// <summary>
        /// クリアを行います。
        /// </summary>
        public void clear()
        {
            _oSelectList.Clear();
        }

        /// <summary>
        /// 削除を行います。
        /// </summary>
        /// <param name="oMidEvntData">MidEvntData</param>
        public void remove(MidEvntData oMidEvntData)
        {
            foreach (StSelectData oSelectData in _oSelectList)
            {
                if (oSelectData._oMidEvntData == oMidEvntData)
                {
                    // The break is required: changing the list inside foreach would make the
                    // enumerator throw on its next step.
                    _oSelectList.Remove(oSelectData);
                    break;
                }
            }
        }

        /// <summary>
        /// MidEvntDataが含まれているかを調べます。
        /// </summary>
        /// <param name="oMidEvntData">MidEvntData</param>
        /// <returns>true：含まれる</returns>
        public Boolean isContainEvntData(MidEvntData oMidEvntData)
        {
            foreach (StSelectData oSelectData in _oSelectList)
            {
                if (oSelectData._oMidEvntData == oMidEvntData)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ctrlキークリアフラグをセットします。
        /// </summary>
        /// <param name="oMidEvntData">MidEvntData</param>
        /// <param name="isRet">Ctrlキークリアフラグ</param>
        public void setCtrlClearFlg(MidEvntData oMidEvntData, Boolean isRet)
        {
            for (int i = 0; i < _oSelectList.Count; i++)
            {
                StSelectData oSelectData = _oSelectList[i];
                if (oSelectData._oMidEvntData == oMidEvntData)
                {
                    // StSelectData is a struct, so the local copy has to be written back into the
                    // list for the change to stick.
                    oSelectData._isCtrlClearFlg = isRet;
                    _oSelectList[i] = oSelectData;
                    break;
                }
            }
        }

        /// <summary>
        /// Ctrlキークリアフラグを取得します。
        /// </summary>
        /// <param name="oMidEvntData">MidEvntData</param>
        /// <returns>Ctrlキークリアフラグ</returns>
        public Boolean getCtrlClearFlg(MidEvntData oMidEvntData)
        {
            foreach (StSelectData oSelectData in _oSelectList)
            {
                if (oSelectData._oMidEvntData == oMidEvntData)
                {
                    return oSelectData._isCtrlClearFlg;
                }
            }
            // An event that is not selected reports false.
            return false;
        }

        /// <summary>
        /// 選択データを追加します。
        /// </summary>
        /// <param name="oMidEvntData">MidEvntData</param>
        public void add(MidEvntData oMidEvntData)
        {
            StSelectData oSelectData = new StSelectData();
            oSelectData._oMidEvntData = oMidEvntData;
            oSelectData._isCtrlClearFlg = false;
            // A new entry always starts with its clear flag off.
            _oSelectList.Add(oSelectData);
        }

    }
}
