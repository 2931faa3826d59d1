/*
 * Builds a merge request from the current song's tracks held in the shared data. The constructor
 * fills a checked list of sources and a drop-down of destinations with the same labels, and keeps
 * the matching track objects so that a control index maps back to a track. The ItemCheck handler
 * enables OK only while the pending number of checked sources is between one and the maximum track
 * size. OK turns the checked indices and the selected index into track numbers and stores them,
 * with the delete flag, in public fields for the caller to read after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// オーディオ結合の指定フォームです。
    /// 結合は呼び出し元が入力値を読んでVSTホストに要求します。
    /// </summary>
    public partial class DFSetAudioMargeForm : Form
    {
        #region メンバ変数
        /// <summary>
        /// 結合元のトラック番号リストです。
        /// </summary>
        public List<int> _oTrckNoList = new List<int>();

        /// <summary>
        /// 結合先のトラック番号です。
        /// </summary>
        public int _iToTrckNo;

        /// <summary>
        /// 結合元のオーディオを削除するかです。
        /// </summary>
        public bool _isDeleteFromAudio;

        /// <summary>
        /// 一覧に表示したトラックです。一覧の位置と同じ並びです。
        /// </summary>
        private List<DawTrckData> _oTrckDataList = new List<DawTrckData>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 現在の曲のトラックを一覧にして生成
        /// </summary>
        public DFSetAudioMargeForm()
        {
            InitializeComponent();

            // Skipped tracks are left out of all three lists, so a control index is not a position
            // in the song's own track list.
            foreach (DawTrckData oDawTrckData in ComDatas._oDawFile._oTrckDataList)
            {
                // テンポ・リズムトラックは除く
                if (oDawTrckData._usChannelNo != 127)
                {
                    // Channels are stored from zero and shown from one: a track with channel
                    // number 9 named Bass is listed as Ch10-Bass.
                    string sItem = string.Format("Ch{0}-{1}", oDawTrckData._usChannelNo + 1, oDawTrckData._sTrckName);
                    _oTrckDataList.Add(oDawTrckData);
                    checkedListBoxFrom.Items.Add(sItem);
                    comboBoxTo.Items.Add(sItem);
                }
            }
            // With no listed tracks the drop-down has no selection, and OK stays disabled because
            // the source list is empty too.
            if (comboBoxTo.Items.Count > 0)
            {
                comboBoxTo.SelectedIndex = 0;
            }

            // 結合元が選ばれるまでOKは押せない
            buttonOK.Enabled = false;
        }
        #endregion

        #region イベント
        /// <summary>
        /// 結合元のチェック変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkedListBoxFrom_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // チェック状態はこのイベントの後で変わるので、変更後の数を数える
                int iCount = checkedListBoxFrom.CheckedIndices.Count;
                // Example: with two boxes checked, checking a third gives 2 + 1 = 3, and
                // unchecking one gives 2 - 1 = 1.
                if (e.NewValue == CheckState.Checked)
                {
                    iCount++;
                }
                else
                {
                    iCount--;
                }

                // 結合元は1つ以上、共有メモリの要求に入る数（最大トラック数）まで
                buttonOK.Enabled = (iCount >= 1 && iCount <= ComOperation.DF_MAX_TRCK_SIZE);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so the list holds only the current checks, even if this handler
                // runs more than once.
                _oTrckNoList.Clear();
                foreach (int iIndex in checkedListBoxFrom.CheckedIndices)
                {
                    _oTrckNoList.Add(_oTrckDataList[iIndex]._iTrckNo);
                }
                // SelectedIndex is valid here because OK can be enabled only when items exist,
                // index 0 was selected in the constructor, and the drop-down-list style does not
                // let the user clear the selection.
                _iToTrckNo = _oTrckDataList[comboBoxTo.SelectedIndex]._iTrckNo;
                _isDeleteFromAudio = checkBoxDeleteFromAudio.Checked;

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception oException)
            {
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
            // Cancel leaves the public fields as they were.
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion
    }
}
