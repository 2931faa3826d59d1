/*
 * Collects paste settings in a modal dialog without pasting anything itself. The constructor seeds
 * the copy range from the clipboard data and sets the time step of both range controls. The caller
 * reads the public controls once the dialog returns DialogResult.OK. The OK handler only validates
 * the two ranges before closing.
 */
using MuLogicalMid;
using System;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// 貼り付けオプションの入力フォームです。
    /// 貼り付けは呼び出し元が入力値を読んで行います。
    /// </summary>
    public partial class DFSetPasteOptionForm : Form
    {
        #region 列挙
        /// <summary>
        /// ステップのランダムでずらす向きです。
        /// </summary>
        public enum EnStepRandType
        {
            /// <summary>前にずらす</summary>
            EnStepRandType_Before,
            /// <summary>後ろにずらす</summary>
            EnStepRandType_After,
            /// <summary>前後どちらかにずらす</summary>
            EnStepRandType_Both
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// クリップボードの範囲を初期値にして生成します。
        /// </summary>
        /// <param name="iInputTimeUnit">入力時間単位（時間の増減の刻み）</param>
        public DFSetPasteOptionForm(int iInputTimeUnit)
        {
            InitializeComponent();

            // 時間コントロールの設定
            dfSetTimeControlCopyStart.setMidFile(ComDatas._oDawFile);
            dfSetTimeControlCopyEnd.setMidFile(ComDatas._oDawFile);
            dfSetTimeControlCopyStart.numericTime.Increment = iInputTimeUnit;
            // Increment sets how far each arrow press moves the time, so both ends of the range
            // step by the same input unit.
            dfSetTimeControlCopyEnd.numericTime.Increment = iInputTimeUnit;

            // コピー範囲
            dfSetTimeControlCopyStart.setTime(ComDatas._oClipboardData._lStartTime);
            dfSetTimeControlCopyEnd.setTime(ComDatas._oClipboardData._lEndTime);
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
                // 開始は終了より前であること
                // ステップのランダムは下限が上限以下であること（貼り付け時の乱数の範囲になる）
                if (dfSetTimeControlCopyStart.numericTime.Value >= dfSetTimeControlCopyEnd.numericTime.Value
                    || numericStStepRandom.Value > numericEndStepRandom.Value)
                {
                    // The throw skips setting DialogResult, so the caller never sees OK for a bad
                    // range and the dialog stays open after the message.
                    throw new MidException(ComOperation.DF_MSG_BAD_RANGE, 0, MessageBoxIcon.Warning);
                }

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
                // An explicit Cancel lets the caller tell this apart from OK and skip the paste.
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
