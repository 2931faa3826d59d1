/*
 * Child form variant that ties editing to one track, chosen in a tool strip combo box. The combo
 * lists the tracks of ComDatas._oDawFile in list order, so getSelectDawTrck uses the selected
 * index directly as the track list index. The parent's callbacks keep that order. Adding a track
 * rebuilds the whole list and selects the added position. Removing one deletes the matching item.
 * The general after-action callback renames items whose label changed. getEditUserControl and
 * getToolStripTrckComboBox return null here and are supplied by subclasses.
 */
using System;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// （基本子）編集フォーム
    /// （基本）。SMFファイルで使用
    /// </summary>
    public class MuLogicalEditChildForm : MuLogicalChildForm
    {
        #region メンバ変数
        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region newFile
        /// <summary>
        /// 初期化
        /// </summary>
        public MuLogicalEditChildForm()
        {
        }
        #endregion

        #region getEditUserControl
        /// <summary>
        /// 編集専用ユーザーコントロールを返す
        /// </summary>
        /// <returns>編集専用ユーザーコントロールを返す</returns>
        protected virtual MuLogicalWpf.MuLogicalEditUserControl getEditUserControl()
        {
            return null;
        }
        #endregion

        #region getToolStripTrckComboBox
        /// <summary>
        /// ツールストリップ編集トラック選択コンボボックス
        /// </summary>
        /// <returns>ツールストリップトラック選択コンボボックス</returns>
        protected virtual ToolStripComboBox getToolStripTrckComboBox()
        {
            return null;
        }
        #endregion

        #region getSelectDawTrck
        /// <summary>
        /// 選択トラック情報を返す
        /// </summary>
        /// <returns>選択トラック情報</returns>
        public DawTrckData getSelectDawTrck()
        {
            // The combo index equals the track list index because both hold the tracks in the same
            // order.
            return (ComDatas._oDawFile._oTrckDataList[getToolStripTrckComboBox().SelectedIndex]);
        }
        #endregion

        #region doMethodCallback
        /// <summary>
        /// 後処理を行う
        /// </summary>
        public override void doMethodCallback()
        {
            //選択トラックコンボボックスの内容を変更する
            int iIndex = 0;
            foreach (DawTrckData oTrckData in ComDatas._oDawFile._oTrckDataList)
            {
                string sSelectTrkc = oTrckData._sTrckName;
                // Channel 127 marks a track with no channel. Other tracks show a 1-based channel
                // prefix, so channel 0 named Bass appears as Ch1-Bass.
                if (oTrckData._usChannelNo != 127)
                {
                    sSelectTrkc = string.Format("Ch{0}-{1}", oTrckData._usChannelNo + 1, oTrckData._sTrckName);
                }
                // Walks the combo items in step with the track list, which assumes one item per
                // track in the same order. Only items whose text differs are replaced.
                if (!getToolStripTrckComboBox().Items[iIndex].ToString().Equals(sSelectTrkc))
                {
                    getToolStripTrckComboBox().Items[iIndex] = sSelectTrkc;
                }
                iIndex++;
            }
        }
        #endregion

        #region addMidTrckCallback
        /// <summary>
        /// Midiトラック追加後コールバック処理
        /// </summary>
        /// <param name="iIndex">追加位置</param>
        public override void addMidTrckCallback(int iIndex)
        {
            // The list is rebuilt from scratch rather than inserted into, so every label and
            // position matches the track list after the add.
            getToolStripTrckComboBox().Items.Clear();
            foreach (DawTrckData oTrckData in ComDatas._oDawFile._oTrckDataList)
            {
                string sSelectTrkc = oTrckData._sTrckName;
                if (oTrckData._usChannelNo != 127)
                {
                    sSelectTrkc = string.Format("Ch{0}-{1}", oTrckData._usChannelNo + 1, oTrckData._sTrckName);
                }
                getToolStripTrckComboBox().Items.Add(sSelectTrkc);
            }
            // Selects the track at the added position.
            getToolStripTrckComboBox().SelectedIndex = iIndex;
        }
        #endregion

        #region removeMidTrckCallback
        /// <summary>
        /// Midiトラック削除後コールバック処理
        /// </summary>
        /// <param name="iIndex">削除位置</param>
        /// <param name="iTrckNo">削除トラック番号</param>
        public override void removeMidTrckCallback(int iIndex, int iTrckNo)
        {
            // Remembers the selection before removal to tell whether the removed item was the
            // selected one.
            int iRemovePos = getToolStripTrckComboBox().SelectedIndex;
            getToolStripTrckComboBox().Items.RemoveAt(iIndex);
            // If the removed item was selected, the index is set to -1 and then to 0. This makes
            // the move to the first track a real index change.
            if (iRemovePos == iIndex)
            {
                getToolStripTrckComboBox().SelectedIndex = -1;
                getToolStripTrckComboBox().SelectedIndex = 0;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when disposing managed resources, then lets the base
            // form clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// 画面レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "MuLogicalEditChildForm";
            this.Text = "MuLogicalEditChildForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
