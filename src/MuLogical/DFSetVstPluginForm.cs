/*
 * Lets the user edit one track's VST plugin set. The left list shows every plugin known to the
 * shared plugin manager, and the right list shows the plugins registered on the track passed to
 * the constructor. Each handler maps a list view's selected index straight back into the matching
 * data list, so each view must keep the same order and length as its list. Adding or deleting
 * changes the track's list and view together, sends the track info, then notifies the parent form
 * and raises its edit flag. Button states are recomputed on each selection change, and the click
 * handlers rely on their buttons being enabled only while something is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MuLogicalVst;

namespace MuLogical {
    /// <summary>
    /// The DFSetVstPluginForm form
    /// </summary>
    public partial class DFSetVstPluginForm : Form {
        /// <summary>
        /// Track whose plugin set this form edits; its plugin list is read at the positions
        /// selected in listViewVstSet.
        /// </summary>
        DawTrckData         _oTrckData;             // DAW トラックデータ
        /// <summary>
        /// Parent child form; childSetVstPluginSet and setEditFlg are called on it after each add
        /// or delete.
        /// </summary>
        MuLogicalChildForm  _oParent;               // 親オブジェクト

        /// <summary>
        /// コンストラクタ（VSTプラグインセット）
        /// </summary>
        /// <param name="oTrckData">DAW トラックデータ</param>
        /// <param name="oParent">親オブジェクト</param>
        public DFSetVstPluginForm( DawTrckData oTrckData, MuLogicalChildForm oParent ) {
            _oParent = oParent;
            _oTrckData = oTrckData;

            // The fields are set first and the lists filled after this call, since the list views
            // exist only once it has run.
            InitializeComponent( );

            // プラグイン一覧
            foreach ( VstPluginData oVstPluginData in ComDatas._oVstPluginMgr._oVstPluginDataList ) {
                // Items are added in the manager's list order, so an item's index in
                // listViewVstPlugin is the index the handlers use to read the manager list.
                ListViewItem oItem = new ListViewItem( oVstPluginData._sPluginName );
                if ( oVstPluginData._isSysth ) {                            // シンセサイザであれば
                    oItem.ForeColor = Color.Black;                              // ブラック
                } else {                                                    // エフェクタの場合
                    oItem.ForeColor = Color.DarkGoldenrod;                      // 黄土色
                }
                listViewVstPlugin.Items.Add( oItem );                       // 追加
            }

            // プラグインセット
            foreach ( VstPluginTrckPluginData oVstPluginTrckPluginData in _oTrckData._oVstPluginTrckInfo._oVstPluginTrckPluginDataList ) {
                // A track entry without plugin data is shown by its unique key in gray; the
                // selection handler keeps the editor button disabled for it, so no click handler
                // reads its missing plugin data.
                if ( oVstPluginTrckPluginData._oVstPluginData == null ) {       // VSTプラグインデータがなければ(パラメータ読みだし)
                    ListViewItem oItem = new ListViewItem( string.Format( "is not read [UniqueKey:{0}]", oVstPluginTrckPluginData._sUniqId ) );
                    oItem.ForeColor = Color.LightSlateGray;
                    listViewVstSet.Items.Add( oItem );
                } else {                     // 読み込み済みであれば…（プラグインデータ）
                    ListViewItem oItem = new ListViewItem( oVstPluginTrckPluginData._oVstPluginData._sPluginName );
                    if ( oVstPluginTrckPluginData._oVstPluginData._isSysth ) {          // シンセサイザであれば
                        oItem.ForeColor = Color.Black;                                      // ブラック
                    } else {                                                           // エフェクタの場合
                        oItem.ForeColor = Color.DarkGoldenrod;                              // 黄土色
                    }
                    listViewVstSet.Items.Add( oItem );                              // 追加
                }
            }
        }

        // プラグイン選択変更
        private void listViewVstPlugin_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // With nothing selected all three buttons are disabled, which is what lets the
                // click handlers read SelectedIndices[0] without a check.
                if ( listViewVstPlugin.SelectedIndices.Count == 0 ) {               // 未選択
                    buttonDetail.Enabled = false;                                       // ロック
                    buttonEditor.Enabled = false;                                       // ロック
                    buttonAdd.Enabled = false;                                          // ロック
                } else {                                                            // 選択
                    VstPluginData oVstPluginData = ComDatas._oVstPluginMgr._oVstPluginDataList[ listViewVstPlugin.SelectedIndices[ 0 ] ];
                    if ( oVstPluginData._isHasEditor ) {                                // エディタあり
                        buttonEditor.Enabled = true;                                        // 有効
                    } else {
                        buttonEditor.Enabled = false;                                       // 無効
                    }
                    buttonDetail.Enabled = true;                                        // 有効
                    // Add is offered only when the track has no plugin with this unique id yet, so
                    // the same plugin cannot be registered twice.
                    if ( !_oTrckData._oVstPluginTrckInfo.isExistPlugin( oVstPluginData._iUniqId ) ) { // ユニークIDは未登録
                        buttonAdd.Enabled = true;                                           // 追加ボタン有効
                    } else {                                                            // ユニークIDは登録済み
                        buttonAdd.Enabled = false;                                          // 追加ボタン無効
                    }
                }
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }

        // プラグイン追加
        private void buttonAdd_Click(object sender, EventArgs e) {
            try {
                // The set holds at most 10 plugins: with 9 entries an add succeeds, with 10 a
                // warning exception is thrown, caught below and passed to ComOperation.exception,
                // and nothing is changed.
                if ( listViewVstSet.Items.Count >= 10 ) {       // MAX10は登録不可
                    throw new VstPluginException( ComOperation.DF_ERR_NOT_ADD, MessageBoxIcon.Warning, false );
                }
                VstPluginData oVstPluginData = ComDatas._oVstPluginMgr._oVstPluginDataList[ listViewVstPlugin.SelectedIndices[ 0 ] ];
                // The track list and the view both receive the same plugin, so the view keeps one
                // item per track entry for the index-based handlers.
                _oTrckData._oVstPluginTrckInfo.addVstPlugin( oVstPluginData );  // プラグイン登録
                ListViewItem oItem = new ListViewItem( oVstPluginData._sPluginName );
                if ( oVstPluginData._isSysth ) {                            // シンセサイザであれば
                    oItem.ForeColor = Color.Black;                              // ブラック
                } else {                                                    // エフェクタの場合
                    oItem.ForeColor = Color.DarkGoldenrod;                      // 黄土色
                }
                listViewVstSet.Items.Add( oItem );                          // を追加       
                _oTrckData._oVstPluginTrckInfo.sendTrckInfo( );                 // 共有メモリ情報送信
                // The selected plugin is now on the track, so add stays disabled, matching what
                // the isExistPlugin check would give until the selection changes.
                buttonAdd.Enabled = false;                                  // ボタンロック
                listViewVstPlugin.Focus( );                                 // フォーカス移動
                _oParent.childSetVstPluginSet( );                           // 親
                _oParent.setEditFlg( );                                     // データ編集フラグon
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }

        // プラグイン詳細
        private void buttonDetail_Click(object sender, EventArgs e) {
            try {
                // The detail dialog is modal, so focus returns to the plugin list only after it
                // closes.
                DFVstPluginInfoForm oForm = new DFVstPluginInfoForm( ComDatas._oVstPluginMgr._oVstPluginDataList[ listViewVstPlugin.SelectedIndices[ 0 ] ] );
                oForm.ShowDialog( );
                listViewVstPlugin.Focus( );
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }

        // プラグインエディタ起動
        private void buttonEditor_Click(object sender, EventArgs e) {
            // The wait cursor is restored in finally, so it returns to the arrow even when the
            // shared-memory write or the message fails.
            Cursor = Cursors.WaitCursor;
            try {
                VstPluginData oVstPluginData = ComDatas._oVstPluginMgr._oVstPluginDataList[ listViewVstPlugin.SelectedIndices[ 0 ] ];
                // The plugin name is written to shared memory before the editor message carrying
                // the plugin's handle number is sent.
                ComDatas._oVstPluginShMem.setEditorInfo( oVstPluginData._sPluginName );                 // 共有メモリにセット
                ComDatas._oVstPluginMgr.sendMessage( VstPluginDefs.EnVstProcType.EnVstProcType_Editor, oVstPluginData._iHandleNum );
                listViewVstPlugin.Focus( );                                 // フォーカス移動
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            } finally {
                Cursor = Cursors.Arrow;
            }
        }
        // プラグイン選択ダブルクリック
        private void listViewVstPlugin_DoubleClick(object sender, EventArgs e) {
            // Double-click opens the editor only when the button is enabled, so it does nothing
            // without a selection or for a plugin without an editor.
            if ( buttonEditor.Enabled ) {                                   // エディタあり
                buttonEditor_Click( sender, e );
            }
        }

        // プラグイン選択変更（プラグインセット）
        private void listViewVstSet_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if ( listViewVstSet.SelectedIndices.Count == 0 ) {              // 未選択
                    buttonDelete.Enabled = false;                                   // ロック
                    buttonEditorSet.Enabled = false;                                // ロック
                } else {                                                        // 選択
                    VstPluginTrckPluginData oVstPluginTrckPluginData = _oTrckData._oVstPluginTrckInfo._oVstPluginTrckPluginDataList[ listViewVstSet.SelectedIndices[ 0 ] ];
                    // Editor is disabled both for entries whose plugin data is not loaded and for
                    // plugins without an editor; delete stays available for either kind.
                    if ( oVstPluginTrckPluginData._oVstPluginData == null || !oVstPluginTrckPluginData._oVstPluginData._isHasEditor ) {   // パラメータ未読み込み or エディタなし
                        buttonEditorSet.Enabled = false;                            // ロック
                    } else {
                        buttonEditorSet.Enabled = true;                             // 有効
                    }
                    buttonDelete.Enabled = true;                                    // 有効
                }
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }

        // プラグインエディタ起動（プラグインセット）
        private void buttonEditorSet_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            try {
                VstPluginTrckPluginData oVstPluginTrckPluginData = _oTrckData._oVstPluginTrckInfo._oVstPluginTrckPluginDataList[ listViewVstSet.SelectedIndices[ 0 ] ];
                // Reads _oVstPluginData without a null check, relying on the button being enabled
                // only for entries whose plugin data is loaded.
                ComDatas._oVstPluginShMem.setEditorInfo( oVstPluginTrckPluginData._oVstPluginData._sPluginName );       // 共有メモリにセット
                ComDatas._oVstPluginMgr.sendMessage( VstPluginDefs.EnVstProcType.EnVstProcType_Editor, oVstPluginTrckPluginData._oVstPluginData._iHandleNum );
                listViewVstSet.Focus( );                                    // フォーカス移動
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
            finally {
                Cursor = Cursors.Arrow;
            }
        }
        // プラグイン選択ダブルクリック（プラグインセット）
        private void listViewVstSet_DoubleClick(object sender, EventArgs e) {
            // Same guard as the plugin list: unloaded entries and plugins without an editor ignore
            // double-click.
            if ( buttonEditorSet.Enabled ) {                                // エディタあり
                buttonEditorSet_Click( sender, e );
            }
        }

        // プラグイン削除（プラグインセット）
        private void buttonDelete_Click(object sender, EventArgs e) {
            try {
                // The track entry is removed before the view item because both read the current
                // selection; removing the item first would drop the selection and make
                // SelectedIndices[0] fail here.
                _oTrckData._oVstPluginTrckInfo._oVstPluginTrckPluginDataList.RemoveAt( listViewVstSet.SelectedIndices[ 0 ] );
                listViewVstSet.Items.RemoveAt( listViewVstSet.SelectedIndices[ 0 ] );
                _oTrckData._oVstPluginTrckInfo.sendTrckInfo( );              // 共有メモリ情報送信
                listViewVstSet.Focus( );                                    // フォーカス移動
                // Re-evaluates the plugin list selection so the add button comes back if the
                // removed plugin is the one currently selected there.
                listViewVstPlugin_SelectedIndexChanged( sender, e );        // 変更イベント
                _oParent.childSetVstPluginSet( );                           // 親
                _oParent.setEditFlg( );                                     // データ編集フラグon
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }

        // 閉じる
        private void buttonClose_Click(object sender, EventArgs e) {
            try {
                // Add and delete already apply their changes, so closing stores nothing further.
                Close( );
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }
    }
}
