/*
 * Lists saved patterns and chord progressions, previews the selected pattern played over the
 * selected progression, and on OK builds the MIDI events to insert at the cursor. The form
 * registers itself with ComDatas._oPlayControlMgr, which calls setMusicPlaySet when playback ends.
 * FormClosing stops playback and removes that registration. buttonStop.Enabled serves as the
 * "playing" flag, and checkEnabled reads it. The randomization controls are public so the caller
 * can read them. This form only checks that the step range is in order.
 */
using MuLogicalMid;
using SysaZo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// 保存されたパターンとコード進行からカーソル位置に挿入するMIDIイベントを作るフォームです。
    /// 挿入は呼び出し元が_oMidEvntListとランダムの入力値を読んで行います。
    /// </summary>
    public partial class DFLogiReflectMidPatternForm : Form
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

        /// <summary>
        /// Matches setMusicPlaySet so that method can marshal itself onto the UI thread.
        /// </summary>
        private delegate void delegateSetMusicPlaySet();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 保存されたパターンとコード進行を一覧にして生成
        /// </summary>
        /// <param name="lCursorTime">カーソル時間</param>
        /// <param name="usChannelNo">チャンネル番号</param>
        public DFLogiReflectMidPatternForm(long lCursorTime, ushort usChannelNo)
        {
            _lCursorTime = lCursorTime;
            _usChannelNo = usChannelNo;
            // 演奏終了の通知先
            ComDatas._oPlayControlMgr._oDFLogiReflectMidPatternForm = this;

            InitializeComponent();

            // リストの並びは保存リストと同じなので、選択位置がそのまま保存リストの位置になる
            foreach (LGMidPatternData oMidPatternData in ComDatas._oLGFileManager._oMidPatternList)
            {
                listBoxPattern.Items.Add(oMidPatternData._sName);
            }
            foreach (LGChordProgress oChordProgress in ComDatas._oLGFileManager._oChordProgressList)
            {
                listBoxChordProgress.Items.Add(oChordProgress._sName);
            }
            // Selecting index 0 raises listBox_SelectedIndexChanged, which calls checkEnabled.
            if (listBoxPattern.Items.Count > 0)
            {
                listBoxPattern.SelectedIndex = 0;
            }
            if (listBoxChordProgress.Items.Count > 0)
            {
                listBoxChordProgress.SelectedIndex = 0;
            }
            // Called explicitly because, if either list is empty, no selection event fires, and
            // the buttons must still reflect that.
            checkEnabled();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 演奏終了時にボタンを戻します。演奏スレッドから呼ばれるのでInvokeします。
        /// </summary>
        public void setMusicPlaySet()
        {
            // When called from the playback thread, Invoke blocks until the same method runs on
            // the UI thread, where InvokeRequired is false.
            if (InvokeRequired)
            {
                Invoke(new delegateSetMusicPlaySet(setMusicPlaySet));
            }
            else
            {
                // Stop is disabled first because checkEnabled enables Play only when Stop is
                // disabled.
                buttonStop.Enabled = false;
                checkEnabled();
            }
        }

        /// <summary>
        /// 演奏中はボタンを止めます。
        /// </summary>
        private void setMusicStopSet()
        {
            buttonPlay.Enabled = false;
            buttonStop.Enabled = true;
        }

        /// <summary>
        /// パターンとコード進行の両方が選択されていればOKと再生（停止中のみ）を有効にします。
        /// </summary>
        private void checkEnabled()
        {
            // For example, if a pattern is selected but there are no saved progressions, the
            // progression index is -1, so isSelect is false and both OK and Play stay disabled.
            bool isSelect = listBoxPattern.SelectedIndex != -1 && listBoxChordProgress.SelectedIndex != -1;
            buttonOK.Enabled = isSelect;
            buttonPlay.Enabled = isSelect && !buttonStop.Enabled;
        }
        #endregion

        #region イベント
        /// <summary>
        /// パターン、コード進行の選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                checkEnabled();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 再生ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPlay_Click(object sender, EventArgs e)
        {
            try
            {
                LGMidPatternData oMidPatternData = ComDatas._oLGFileManager._oMidPatternList[listBoxPattern.SelectedIndex];
                LGChordProgress oChordProgress = ComDatas._oLGFileManager._oChordProgressList[listBoxChordProgress.SelectedIndex];

                // The preview is a standalone DawFile named after the progression. It uses the
                // fraction-chord bass setting, while the chord-name text option applies only to
                // insertion.
                DawFile oDawFile = oMidPatternData.makeDawFileFromPattern(oChordProgress._oChordList, oChordProgress._sName, checkBoxUseFract.Checked);
                // The preview plays from time 0, not from the cursor time.
                ComDatas._oPlayControlMgr.start(oDawFile, 0L, false);
                // Reached only if start did not throw, so the buttons switch to the playing state
                // only after playback has started.
                setMusicStopSet();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 停止ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            try
            {
                // This runs on the UI thread, so setMusicPlaySet updates the buttons directly
                // without Invoke.
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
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
                // ステップのランダムは下限が上限以下であること（挿入時の乱数の範囲になる）
                if (numericStStepRandom.Value > numericEndStepRandom.Value)
                {
                    // Thrown as a MidException so the catch below reports it as a warning and the
                    // dialog stays open. For example, 100 to 50 is rejected, while 50 to 50 is
                    // allowed.
                    throw new MidException(ComOperation.DF_MSG_BAD_RANGE, 0, MessageBoxIcon.Warning);
                }

                LGMidPatternData oMidPatternData = ComDatas._oLGFileManager._oMidPatternList[listBoxPattern.SelectedIndex];
                LGChordProgress oChordProgress = ComDatas._oLGFileManager._oChordProgressList[listBoxChordProgress.SelectedIndex];

                // The random velocity, step and direction settings are not applied here. The
                // caller applies them using the public controls.
                _oMidEvntList = oMidPatternData.makeMidEvntListFromPattern(oChordProgress._oChordList, _lCursorTime, _usChannelNo, checkBoxChordName.Checked, checkBoxUseFract.Checked);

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
                // _oMidEvntList keeps its empty initial list.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 閉じるときは演奏を止め、演奏終了の通知先から外します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DFLogiReflectMidPatternForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Runs on every close, whether by OK, Cancel or the close box, so a preview never
                // keeps playing after the dialog is gone. Unregistering afterwards keeps a later
                // playback end from calling into this closed form.
                ComDatas._oPlayControlMgr.stop(true);
                ComDatas._oPlayControlMgr._oDFLogiReflectMidPatternForm = null;
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion
    }
}
