/*
 * Lists the saved chord progressions by name and, on OK, turns the selected one into MIDI events
 * placed at the cursor time on the given channel. The events go into _oMidEvntList, which the
 * caller reads after the dialog returns DialogResult.OK. The list box is filled in the same order
 * as ComDatas._oLGFileManager._oChordProgressList, so a selected index can be used directly as an
 * index into that list. Any exception in a handler is passed to ComOperation.exception, and the
 * dialog stays open.
 */
using MuLogicalMid;
using SysaZo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// 保存されたコード進行からカーソル位置に挿入するMIDIイベントを作るフォームです。
    /// 挿入は呼び出し元が_oMidEvntListを読んで行います。
    /// </summary>
    public partial class DFLogiReflectChordDataForm : Form
    {
        #region メンバ変数
        /// <summary>
        /// 挿入するMIDIイベントリストです。OKで作成します。
        /// </summary>
        public List<MidEvntData> _oMidEvntList = new List<MidEvntData>();

        /// <summary>
        /// 挿入位置（カーソル時間）です。
        /// </summary>
        private long _lCursorTime;

        /// <summary>
        /// 挿入するトラックのチャンネルです。
        /// </summary>
        private ushort _usChannelNo;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 保存されたコード進行を一覧にして生成
        /// </summary>
        /// <param name="lCursorTime">カーソル時間</param>
        /// <param name="usChannelNo">チャンネル番号</param>
        public DFLogiReflectChordDataForm(long lCursorTime, ushort usChannelNo)
        {
            _lCursorTime = lCursorTime;
            _usChannelNo = usChannelNo;

            InitializeComponent();

            // リストの並びは保存リストと同じなので、選択位置がそのまま保存リストの位置になる
            foreach (LGChordProgress oChordProgress in ComDatas._oLGFileManager._oChordProgressList)
            {
                listBoxChordProgress.Items.Add(oChordProgress._sName);
            }
            // Setting index 0 raises SelectedIndexChanged, which is wired in InitializeComponent,
            // so that handler also updates the OK button.
            if (listBoxChordProgress.Items.Count > 0)
            {
                listBoxChordProgress.SelectedIndex = 0;
            }
            // With no saved progressions the index stays -1, and OK is disabled; this stops
            // buttonOK_Click from indexing the saved list with -1.
            buttonOK.Enabled = listBoxChordProgress.SelectedIndex != -1;
        }
        #endregion

        #region イベント
        /// <summary>
        /// コード進行の選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxChordProgress_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                buttonOK.Enabled = listBoxChordProgress.SelectedIndex != -1;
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
                // The list index maps straight onto the saved list, so this assumes the saved list
                // has not been reordered while the dialog is open.
                LGChordProgress oChordProgress = ComDatas._oLGFileManager._oChordProgressList[listBoxChordProgress.SelectedIndex];

                // The progression's own tempo is passed in, and the checkbox decides whether chord
                // names are added as text. If this call throws, the list keeps its previous
                // contents and the dialog stays open.
                _oMidEvntList = LGMidPatternData.makeMidEvntListFromChordList(oChordProgress._oChordList, oChordProgress._uiTempo, _lCursorTime, _usChannelNo, checkBoxChordName.Checked);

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
            try
            {
                // On cancel _oMidEvntList keeps its empty initial list.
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
