/*
 * Track-list child window that hosts a WPF track list control and passes it the application's
 * callbacks for file reset, track add and remove, playback, recording, VST, solo and mute, MIDI
 * control and clipboard commands. The window size is read from the display configuration at
 * construction and written back when the form closes, with a 1.12 scale for en-US applied in both
 * directions. Drag events are forwarded to the main application object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MuLogicalMid;
using MuLogicalVst;
using MuLogicalWpf;

namespace MuLogical {
    /// <summary>
    /// The DFTrckListForm
    /// </summary>
    public partial class DFTrckListForm : MuLogicalChildForm {
        /// <summary>
        /// Marks that audio was recorded; stopCallback consumes it, clearing it and setting the
        /// edit flag once per stop.
        /// </summary>
        protected bool _isAudioRec;                     // オーディオレコードされたか

        // ウィンドウ移動時再描画
        private void DFTrckListForm_Move(object sender, EventArgs e) {
            // Repaints the whole parent form on each move of this window.
            ParentForm.Refresh( );
        }

        /// <summary>
        /// コンストラクタ（DAWトラックリスト表示画面）
        /// </summary>
        public DFTrckListForm( ) {
            InitializeComponent( );
            // The control gets its parent and culture name before makeMenuItem builds its items.
            dfTrckListControl1._oParent = this;
            dfTrckListControl1._sCultureName = ComDatas._oConfManager._oOption._sCultureName;
            dfTrckListControl1.makeMenuItem( );                    // コンボボックスの項目作成
            if ( ComDatas._oConfManager._oOption._sCultureName == "en-US" ) {
                // For en-US the stored size is divided by 1.12, e.g. a stored 1120 x 672 opens at
                // 1000 x 600. The closing handler multiplies it by 1.12 again.
                Size = new Size( (int)Math.Round( ComDatas._oConfManager._oDispState._iTrckListWidth / 1.12 ), (int)Math.Round( ComDatas._oConfManager._oDispState._iTrckListHeight / 1.12 ) );
            } else {
                // Other cultures use the stored size unchanged.
                Size = new Size( ComDatas._oConfManager._oDispState._iTrckListWidth, ComDatas._oConfManager._oDispState._iTrckListHeight );
            }
            dfTrckListControl1.setDispFromConf( );                  // ユーザーコントロールに設定
            // Gives the control the DAW file's time base as its input time unit before newFile
            // runs.
            getUserControl( )._iInputTimeUnit = ComDatas._oDawFile._usTimeBase;     // 同じ時間単位にしておく
            newFile( );                                     // 初期化
        }

        /// <summary>
        /// ユーザーコントロール取得
        /// </summary>
        /// <returns></returns>
        protected override MuLogicalUserControl getUserControl( ) {
            return dfTrckListControl1;
        }

        /// <summary>
        /// ファイル初期化
        /// </summary>
        public override void newFile( ) {
            // Rebuilds the track numbers from the current DAW file: the control's list is cleared
            // and refilled from each track's own number, not its position, so after a deletion the
            // numbers can skip, e.g. 1, 2, 4.
            base.newFile( );
            dfTrckListControl1.clearTrckNo( );              // トラック番号クリア
            dfTrckListControl1._oDawFile = ComDatas._oDawFile;  // DAWファイル
            foreach ( DawTrckData oTrckData in ComDatas._oDawFile._oTrckDataList ) {        // 削除したトラック番号は使われない可能性も
                dfTrckListControl1.addTrckNo( oTrckData._iTrckNo );
            }
            // Paint is called only when the control has already loaded; before that nothing is
            // painted here.
            if ( dfTrckListControl1._isLoad ) {             // 既に設定済みの場合新規作成はダメ
                dfTrckListControl1.paint( );                    // なので再描画
            }
        }

        /// <summary>
        /// データ一括セット（SetData）コールバック
        /// </summary>
        public override void doMethodCallback( ) {
            dfTrckListControl1.setTrckName( );              // トラック名クリア→設定
        }

        /// <summary>
        /// 中間トラック追加（レコード）
        /// </summary>
        /// <param name="iIndex"></param>
        public override void addMidTrckCallback( int iIndex ) {
            // Rebuilds the whole number list from the DAW file rather than inserting one entry at
            // iIndex.
            dfTrckListControl1.clearTrckNo( );              // 一旦クリア
            foreach ( DawTrckData oTrckData in ComDatas._oDawFile._oTrckDataList ) {        // 削除したトラック番号は使われない可能性も
                dfTrckListControl1.addTrckNo( oTrckData._iTrckNo );
            }
        }

        /// <summary>
        /// 中間トラック削除
        /// </summary>
        /// <param name="iIndex"></param>
        /// <param name="iTrckNo"></param>
        public override void removeMidTrckCallback( int iIndex, int iTrckNo ) {
            // Removes by track number, which newFile and addMidTrckCallback take from each track,
            // not by list index.
            dfTrckListControl1.removeTrckNo( iTrckNo );              // 番号削除
        }

        /// <summary>
        /// 再生時のコールバック
        /// </summary>
        public override void playCallback( ) {
            // Playback disables med file operations in the control until stopCallback enables them
            // again.
            dfTrckListControl1.setMidAudioEnabled( false );         // medファイル操作禁止
        }

        /// <summary>
        /// 停止時のコールバック
        /// </summary>
        public override void stopCallback( ) {
            dfTrckListControl1.setMidAudioEnabled( true );          // medファイル操作許可
            if ( _isAudioRec ) {                                // オーディオレコードされたか
                _isAudioRec = false;                                // リセット
                setEditFlg( );              // データ編集フラグon
            }
        }
        /// <summary>
        /// オーディオレコードコールバック
        /// </summary>
        public override void setMidAudioCallback( int iTrckNo ) {
            dfTrckListControl1.setMidAudioCallback( iTrckNo );  // mid.audioファイルセット
        }

        /// <summary>
        /// VST読み込み
        /// </summary>
        public override void setVstPluginReadCallback( ) {
            // Reading and setting a VST plugin both refresh the control the same way through
            // setVst.
            dfTrckListControl1.setVst( );
        }

        /// <summary>
        /// VSTセット
        /// </summary>
        public override void setVstPluginSetCallback( ) {
            dfTrckListControl1.setVst( );
        }

        /// <summary>
        /// ソロミュート
        /// </summary>
        /// <param name="iTrckNo"></param>
        public override void setSoloMuteCallback( int iTrckNo ) {
            dfTrckListControl1.setSoloMuteCallback( iTrckNo );  // ソロミュートをセット
        }

        /// <summary>
        /// MID送信
        /// </summary>
        /// <param name="oMidChannelData">MIDチャンネルデータ</param>
        public override void sendMidControlCallback( MidChannelData oMidChannelData ) {
            dfTrckListControl1.sendMidControlCallback( oMidChannelData );
        }

        /// <summary>
        /// コピー・切り取り可能かをセット
        /// </summary>
        public override void setCopyCutEnabled( ) {
            dfTrckListControl1.setCopyCutEnabled( );
        }

        /// <summary>
        /// 貼り付け実行可能かをセット
        /// </summary>
        public override void setPasteEnabled( bool isEnable ) {
            dfTrckListControl1.setPasteEnabled( isEnable );
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        public override void paste( ) {
            try {
                // Paste, paste option and delete catch exceptions here and pass them to
                // ComOperation.exception, so a failure is reported there instead of leaving the
                // callback.
                dfTrckListControl1.paste( null );   // 貼り付け
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }

        /// <summary>
        /// 貼り付けオプション
        /// </summary>
        public override void pasteOption( ) {
            try {
                showPasteOption( );       // 貼り付けオプション
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }
        /// <summary>
        /// 削除（テーブル以外でメニューを使うと起こるためコールバック）
        /// </summary>
        /// <param name="sDoStr"></param>
        public override void delete( string sDoStr ) {
            try {
                dfTrckListControl1.delete( sDoStr );
            }
            catch( Exception oEx ) {
                ComOperation.exception( oEx );
            }
        }

        /// <summary>
        /// 画面終了時
        /// </summary>
        private void DFTrckListForm_FormClosed(object sender, FormClosedEventArgs e) {
            // When maximized only the flag is stored, so the normal size saved by an earlier close
            // is kept.
            if ( WindowState == FormWindowState.Maximized ) {   // 最大化
                ComDatas._oConfManager._oDispState._isChildMax = true;
            } else {
                // For en-US the size is multiplied by 1.12 before saving, e.g. a 1000 x 600 window
                // is stored as 1120 x 672, the inverse of the constructor's division.
                double dScale = ( ComDatas._oConfManager._oOption._sCultureName == "en-US" ) ? 1.12 : 1.0;
                ComDatas._oConfManager._oDispState._iTrckListHeight = (int)Math.Round( Size.Height * dScale );
                ComDatas._oConfManager._oDispState._iTrckListWidth = (int)Math.Round( Size.Width * dScale );
                ComDatas._oConfManager._oDispState._isChildMax = false;
            }
            // The control then writes its own display settings to the configuration, in both
            // window states.
            dfTrckListControl1.setConfFromDisp( );      // ユーザーコントロールから取得
        }

        private void DFTrckListForm_DragDrop(object sender, DragEventArgs e) {
            // Drops and drag-enter on this window go to the main application object's handlers,
            // with this form as sender.
            ComDatas._oMuLogical.MuLogical_DragDrop( sender, e );
        }

        private void DFTrckListForm_DragEnter(object sender, DragEventArgs e) {
            ComDatas._oMuLogical.MuLogical_DragEnter( sender, e );
        }
    }
}
