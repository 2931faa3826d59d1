/*
 * Changes a track's MIDI channel through the shared do and undo mechanism. The constructor shows
 * the track's zero-based channel as 1 to 16. OK converts the shown value back, has the track fill
 * lists of its original events, their copies on the new channel and the affected tracks, and
 * passes ComDatas.Do the doChannelChange delegate with two argument arrays. The do array holds the
 * new channel with the original and new lists in that order; the undo array holds the track's
 * current channel with the two event lists swapped.
 */
using MuLogicalMid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// トラックのチャンネル変更フォームです。
    /// </summary>
    public partial class DFSetChannelNoForm : Form
    {
        #region メンバ変数
        /// <summary>
        /// チャンネルを変更するトラックです。
        /// </summary>
        private DawTrckData _oTrckData;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// トラックの現在のチャンネルを初期値にして生成
        /// </summary>
        /// <param name="oTrckData">トラックデータ</param>
        public DFSetChannelNoForm(DawTrckData oTrckData)
        {
            _oTrckData = oTrckData;

            // The shown value is set after InitializeComponent so the designer's initial value of
            // 1 does not replace it; a stored channel outside 0 to 15 would make NumericUpDown
            // throw.
            InitializeComponent();

            // 表示は1から16
            numericChannel.Value = _oTrckData._usChannelNo + 1;
        }
        #endregion

        #region イベント
        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The control limits the value to 1 to 16, so the result is 0 to 15: a shown 10
                // becomes 9.
                UInt16 usChannelNo = (UInt16)(numericChannel.Value - 1);

                // トラックのチャンネルイベントを新しいチャンネルに複製したリストを作る
                List<MidEvntData> oMidOrgEvntList = new List<MidEvntData>();
                List<MidEvntData> oMidNewEvntList = new List<MidEvntData>();
                List<DawTrckData> oTrckDataList = new List<DawTrckData>();
                // The lists go into this call empty and are then placed unchanged in both argument
                // arrays, so whatever the call leaves in them is what both directions receive.
                _oTrckData.changeChannelNo(usChannelNo, oMidOrgEvntList, oMidNewEvntList, oTrckDataList);

                // チャンネルはDynamicInvokeで渡るのでUInt16のまま格納する
                delegateChannelChange oMethod = new delegateChannelChange(ComDatas.doChannelChange);
                Object[] doArgs = new Object[] {
                    usChannelNo,
                    _oTrckData,
                    oTrckDataList,
                    oMidOrgEvntList,
                    oMidNewEvntList
                    };
                Object[] undoArgs = new Object[] {
                    _oTrckData._usChannelNo,
                    _oTrckData,
                    oTrckDataList,
                    oMidNewEvntList,
                    oMidOrgEvntList
                    };
                // One delegate serves both directions; only the argument arrays differ.
                ComDatas.Do(oMethod, doArgs, oMethod, undoArgs, MidDefs.DF_DO_CHANGE_CHANNEL);

                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception oException)
            {
                // If anything above throws, Close is not reached, the form stays open, and the
                // exception goes to the shared handler.
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion
    }
}
