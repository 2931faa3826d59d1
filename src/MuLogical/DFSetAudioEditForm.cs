/*
 * Shows a modal choice for an audio edit and leaves applying it to the caller. OK records the copy
 * edit type and the chosen copy direction in public fields, then closes with DialogResult.OK.
 * Cancel closes with DialogResult.Cancel and leaves those fields unchanged, so the caller should
 * read them only after an OK result.
 */
using MuLogicalVst;
using System;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// オーディオ編集の指定フォームです。
    /// 編集は呼び出し元が入力値を読んでVSTホストに要求します。
    /// </summary>
    public partial class DFSetAudioEditForm : Form
    {
        #region メンバ変数
        /// <summary>
        /// 編集種別です。
        /// </summary>
        public VstPluginDefs.EnAudioEditType _enAudioEditType;

        /// <summary>
        /// コピーの向きです。True:左から右、False:右から左
        /// </summary>
        public bool _isCopyLR;
        #endregion

        #region コンストラクタ
        public DFSetAudioEditForm()
        {
            InitializeComponent();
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
                // Copy is the only edit this dialog offers, so the type is fixed here; until OK
                // runs, the field keeps its default value.
                _enAudioEditType = VstPluginDefs.EnAudioEditType.EnAudioEditType_Copy;
                // Both radio buttons sit in one group box and the left-to-right one starts
                // checked, so one of them is always checked and false means right-to-left.
                _isCopyLR = radioCopyLR.Checked;

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception oException)
            {
                // A failure goes to the shared exception handler instead of escaping the click
                // event.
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
