/*
 * Places a time-signature event at the head of a measure on the given track and removes the
 * signatures after it, all as one undoable step. The constructor seeds the dialog with the head of
 * the measure under the cursor and the signature in effect at the cursor. The OK handler resolves
 * the chosen measure to a time and asks before deleting any later signatures. It then passes
 * delete and add delegates with mirrored arguments to ComDatas.Do.
 */
using MuLogicalMid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// 拍子の設定フォームです。
    /// 拍子は小節の頭に置き、それ以降の拍子は削除します。
    /// </summary>
    public partial class DFSetRhythmForm : Form
    {
        #region メンバ変数
        /// <summary>
        /// 拍子を置くトラック（テンポ・リズムトラック）です。
        /// </summary>
        private DawTrckData _oMidTrckData;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// カーソルのある小節の頭とその時点の拍子を初期値にして生成
        /// </summary>
        /// <param name="oTrckData">トラックデータ</param>
        /// <param name="lCursorTime">カーソル時間</param>
        public DFSetRhythmForm(DawTrckData oTrckData, long lCursorTime)
        {
            _oMidTrckData = oTrckData;

            InitializeComponent();

            // カーソルのある小節の頭
            int iMeasure = 0;
            int iSpur = 0;
            int iRest = 0;
            long lMeasureTime = 0;
            // getMeasurePos fills the measure and the two other refs from the cursor time, but
            // only the measure is used. getTimeFromMeasure with 1 and 0 turns it back into the
            // time where that measure begins, so a cursor partway through measure 3 opens the
            // dialog at the head of measure 3.
            ComDatas._oDawFile.getMeasurePos(ref iMeasure, ref iSpur, ref iRest, lCursorTime);
            ComDatas._oDawFile.getTimeFromMeasure(iMeasure, 1, 0, ref lMeasureTime);

            dfSetTimeControl1.setMidFile(ComDatas._oDawFile);
            dfSetTimeControl1.setTime(lMeasureTime);

            // その時点の拍子（拍子が一つもなければ4/4のまま）
            MidMetaData oMidRhythmData = ComDatas._oDawFile.getRhythm(lCursorTime);
            // getRhythm can return null, and then the rhythm control keeps its own initial values.
            if (oMidRhythmData != null)
            {
                dfSetRhythmControl1.setNumerator(oMidRhythmData._stRhythm._usNumerator);
                dfSetRhythmControl1.setDenominator(oMidRhythmData._stRhythm._usDenominator);
            }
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
                // 拍子は入力された小節の頭に置く
                long lTime = 0;
                // Only the measure number is read from the time control, so any finer position
                // entered there is dropped and the event lands on the measure head.
                ComDatas._oDawFile.getTimeFromMeasure((int)dfSetTimeControl1.numericMeasure.Value, 1, 0, ref lTime);

                // その時間以降の拍子は削除するので確認する
                List<MidMetaData> oDelRhythmList = new List<MidMetaData>();
                // isExistAfterRhythm reports whether signatures follow lTime and collects them
                // into oDelRhythmList, which then goes unchanged into both the do and the undo
                // arguments.
                if (ComDatas._oDawFile.isExistAfterRhythm(lTime, ref oDelRhythmList))
                {
                    if (MessageBox.Show(MidDefs.DF_COMFIRM_RHYTHM_DEL, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        // Answering No returns before anything is built, so the file is unchanged
                        // and the dialog stays open.
                        return;
                    }
                }

                // 拍子イベント
                MidMetaData oMidRhythmData = new MidMetaData(ComDatas._oDawFile);
                oMidRhythmData._enMetaType = MidDefs.EnMetaType.EnMetaType_Rhythm;
                oMidRhythmData._lTime = lTime;
                oMidRhythmData._stRhythm._usNumerator = dfSetRhythmControl1.getNumerator();
                oMidRhythmData._stRhythm._usDenominator = dfSetRhythmControl1.getDenominator();

                // 実行時は以降の拍子を削除して追加、アンドゥ時は追加分を削除して以降の拍子を戻す
                delegateSetMidEvntAndRhythm doMethod = new delegateSetMidEvntAndRhythm(ComDatas.doSetMidEvntAndRhythmDelete);
                delegateSetMidEvntAndRhythm undoMethod = new delegateSetMidEvntAndRhythm(ComDatas.doSetMidEvntAndRhythmAdd);
                // The new event sits in the third slot here and in the second slot of undoArgs,
                // mirroring which direction adds it and which removes it. The same list object
                // appears in both arrays, so do and undo act on the same collected signatures.
                Object[] doArgs = new Object[] {
                    _oMidTrckData,
                    null,
                    oMidRhythmData,
                    oDelRhythmList
                    };
                Object[] undoArgs = new Object[] {
                    _oMidTrckData,
                    oMidRhythmData,
                    null,
                    oDelRhythmList
                    };
                ComDatas.Do(doMethod, doArgs, undoMethod, undoArgs, MidDefs.DF_DO_SET_RHYTHM);

                this.Close();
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
                // Cancel closes without calling Do, so no undo entry is recorded.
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
