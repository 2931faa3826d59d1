/*
 * Edits one note-on event of a track through a dialog. The constructor loads the note's time,
 * number and velocity, plus the gap to its paired note-off, into the controls. The set button
 * builds an edited copy and hands the swap to ComDatas.Do so it can be undone. The note object
 * passed in is never modified here and serves as the undo target. The same ComDatas.doSetMidEvnt
 * delegate serves both directions, with its two note arguments swapped.
 */
using MuLogicalMid;
using System;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// ノート（ノートオン）の編集フォームです。
    /// </summary>
    public partial class DFSetNoteForm : Form
    {
        #region メンバ変数
        /// <summary>
        /// 編集対象のトラックです。
        /// </summary>
        private DawTrckData _oMidTrckData;

        /// <summary>
        /// 編集元のノートオンです。アンドゥで戻すため、このフォームでは変更しません。
        /// </summary>
        private MidChannelData _oMidOrgNoteData;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 指定されたノートオンから生成
        /// </summary>
        /// <param name="oTrckData">トラックデータ</param>
        /// <param name="oMidNoteData">ノートオン</param>
        public DFSetNoteForm(DawTrckData oTrckData, MidChannelData oMidNoteData)
        {
            _oMidTrckData = oTrckData;
            _oMidOrgNoteData = oMidNoteData;

            InitializeComponent();

            // 時間
            dfSetTimeControl1.setMidFile(ComDatas._oDawFile);
            dfSetTimeControl1.setTime(_oMidOrgNoteData._lTime);

            // ノート番号、ベロシティ、長さ（ノートオフまでのステップ）
            numericNote.Value = _oMidOrgNoteData._usNote;
            numericVelocity.Value = _oMidOrgNoteData._usVelocity;
            // Length is shown as a step count rather than an absolute time: for a note-on at 480
            // whose note-off is at 720, the control shows 240.
            numericLength.Value = _oMidOrgNoteData._oMidOffChannelData._lTime - _oMidOrgNoteData._lTime;
        }
        #endregion

        #region イベント
        /// <summary>
        /// 設定ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSet_Click(object sender, EventArgs e)
        {
            try
            {
                // 長さは正であること
                if (numericLength.Value <= 0)
                {
                    // Throwing here skips Close, so the catch reports the message and the dialog
                    // stays open with the entered values.
                    throw new MidException(MidDefs.DF_MSG_BAD_STEP_TIME, 0, MessageBoxIcon.Warning);
                }

                // 編集は複製に行い、元のノートはDoの中でだけ入れ替える
                MidChannelData oMidNewNoteData = new MidChannelData(ComDatas._oDawFile);
                oMidNewNoteData.copy(_oMidOrgNoteData);
                oMidNewNoteData._lTime = (long)dfSetTimeControl1.numericTime.Value;
                oMidNewNoteData._usNote = (ushort)numericNote.Value;
                oMidNewNoteData._usVelocity = (ushort)numericVelocity.Value;
                // The note-off is re-placed from the new start plus the length, so moving a note
                // keeps its length: a start of 960 with a length of 240 gives an off time of 1200.
                oMidNewNoteData._oMidOffChannelData._lTime = oMidNewNoteData._lTime + (long)numericLength.Value;
                // The off event takes the new note number so the on/off pair still matches after a
                // pitch change.
                oMidNewNoteData._oMidOffChannelData._usNote = oMidNewNoteData._usNote;

                //実行時処理
                delegateSetMidEvnt doSetMidEvntMethod = new delegateSetMidEvnt(ComDatas.doSetMidEvnt);
                Object[] doSetMidEvntArgs = new Object[] {
                    _oMidTrckData,
                    _oMidOrgNoteData,
                    oMidNewNoteData
                    };

                //アンドゥ時処理
                Object[] undoSetMidEvntArgs = new Object[] {
                    _oMidTrckData,
                    oMidNewNoteData,
                    _oMidOrgNoteData
                    };

                // For undo, the new note is the one to replace and the original is the
                // replacement, which restores the track as it was before this edit.
                ComDatas.Do(doSetMidEvntMethod, doSetMidEvntArgs, doSetMidEvntMethod, undoSetMidEvntArgs, MidDefs.DF_DO_NOTE_EDIT);

                this.Close();
            }
            catch (Exception oException)
            {
                // Reached both for the length check and for errors raised inside Do; in either
                // case the dialog is not closed.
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
