/*
 * Runs one long operation on a BackgroundWorker while showing a fixed progress dialog, with the
 * operation chosen by the EnWaitType passed to the constructor. The Shown handler sets a title in
 * English or Japanese, sets up the progress bar and starts the worker. DoWork waits 1000 ms, runs
 * the chosen operation, then waits 1000 ms again. RunWorkerCompleted does any wrap-up and closes
 * the form. The caller must set the public fields before the form is shown, because Shown and
 * DoWork read them. _sLabelText is written on the worker thread and read on the UI thread in
 * ProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using MuLogicalVst;
using MuLogicalSet;

namespace MuLogical
{
    // 待機フォーム
    public class MuLogicalWaitForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects the branch taken in Shown, DoWork and RunWorkerCompleted; with None, Shown
        /// starts no worker, so RunWorkerCompleted never runs to close the form.
        /// </summary>
        public enum EnWaitType
        {
            EnWaitType_None                  = 0,
            EnWaitType_VstPluginRead         = 1,
            EnWaitType_VstPluginTerminate    = 2,
            EnWaitType_AudioRead             = 3,
            EnWaitType_AudioTrckListRead     = 4, 
            EnWaitType_AudioSave             = 5,
            EnWaitType_AudioTrckListSave     = 6,
            EnWaitType_SendMessage           = 7,
        }

        // 待機種類
        private MuLogicalWaitForm.EnWaitType _enWaitType;

        // ステータスラベルテキスト
        private string _sLabelText = "";
        // VST Plugin Directoryリスト
        public List<string> _oVstPluginDirList;
        // エラーファイルフ名リスト
        private List<string> _oErrFileList = new List<string>();

#region "ファイル読込・書込"

        // オーディオ書込（すべて）
        public bool _isAudioWriteAll;

        // オーディオファイル名
        public string _sAudioFileName = "";
        // オーディオトラック番号
        public int _iAudioTrckNo = -1;

#endregion

#region "VSTプラグイン処理関連"

        // プラグイン送信処理
        public VstPluginDefs.EnVstProcType _enSendVstProcType;
        // プラグイン送信パラメータ
        public int _lSendParam;

#endregion
        
        // コンストラクタ
        public MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType enWaitType)
        {
            // Stored before InitializeComponent and read again in every later handler, so it fixes
            // the dialog's behaviour for its whole life.
            this._enWaitType = enWaitType;

            // 初期化ルーチンの呼出し 
            this.InitializeComponent();
        }

        // VSTプラグイン読込関数群
        //  処理初期化ための関数
        private System.Collections.Generic.List<System.IO.FileInfo> procVstPluginReadInit()
        {
#region "VSTプラグイン読込処理"

            // VST初期化処理
            ComDatas._oVstPluginMgr.pluginTerminate();

            // VSTプラグインフォルダ内すべてのファイルを取得
            List<System.IO.FileInfo> oFileInfoList = new List<System.IO.FileInfo>();
            // If _oVstPluginDirList was never set, Count throws a NullReferenceException here; the
            // catch in Shown reports it and closes the dialog.
            for (int iCount = 0; iCount < this._oVstPluginDirList.Count; iCount++)
            {
                string sPlugDirName = this._oVstPluginDirList[iCount];
                DirectoryInfo oPlugDirInfo = new DirectoryInfo(sPlugDirName);
                // A missing directory is reported and skipped, and the remaining directories are
                // still scanned; the message box is modal because this runs on the UI thread from
                // Shown.
                if (!oPlugDirInfo.Exists)
                {
                    MessageBox.Show(string.Format(VstPluginException.DF_ERR_NO_EXSIST_PLUGIN_DIR, sPlugDirName), ""
                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }

                // GetFiles lists only the top level of the directory, so plugins in subfolders are
                // not found.
                foreach (FileInfo oPlugInfo in oPlugDirInfo.GetFiles())
                {
                    // The string comparison is ordinal and case-sensitive, so a file ending in
                    // ".DLL" is skipped.
                    if (oPlugInfo.Extension != ".dll")
                    {
                        continue;
                    }

                    oFileInfoList.Add(oPlugInfo);
                }
            }

            // プログレスバーをセット
            this.progressBar.Maximum = oFileInfoList.Count;

            // Maximum equals the file count, so with 3 files the bar runs from 0 to 3; the list
            // then becomes the worker's argument.
            return oFileInfoList;

#endregion
        }

        // VSTプラグイン読込処理
        private void procVstPluginRead(List<FileInfo> oFileInfoList)
        {
#region "VSTプラグイン読込処理"

            // The count is reported before each load, so with 3 files the reports are 0, 1 and 2,
            // and the final report after the loop sets 3, which fills the bar.
            int iPgCount = 0;
            foreach (FileInfo oPlugInfo in oFileInfoList)
            {

                // プラグイン名表示
                if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
                {
                    // ReportProgress is asynchronous, so by the time ProgressChanged reads this
                    // field a later file name may already have replaced it.
                    _sLabelText= string.Format("Loading {0}...", Path.GetFileName(oPlugInfo.FullName));
                }
                else
                {
                    _sLabelText = string.Format("{0}を読み込み中・・・", Path.GetFileName(oPlugInfo.FullName));
                }
                // Post-increment reports the current index first, then advances it for the next
                // file.
                backgroundWorker1.ReportProgress(iPgCount++);

                // VSTプラグイン読込
                int iRtnValue = ComDatas._oVstPluginMgr.pluginRead(oPlugInfo);

                // エラー処理
                if (iRtnValue < 0)
                {
                    // エラーをリストに格納
                    string sErrPluginName = string.Format("{0} : return=[{1}]", oPlugInfo.FullName, iRtnValue);
                    // A negative return from pluginRead counts as a failure; each failure is
                    // stored as the full path followed by ": return=[n]" and shown after the
                    // worker finishes.
                    this._oErrFileList.Add(sErrPluginName);
                }
            }

            // プログレス進捗状況報告
            backgroundWorker1.ReportProgress(iPgCount);

#endregion
        }

        // VSTプラグイン読込終了処理
        private void procVstPluginReadTerm()
        {
#region "VSTプラグイン読込終了処理"

            // 読込数をステータスバーに表示
            ComDatas._oMuLogical.statusBarVstPluginNum();

            // エラーがあったら表示
            if (this._oErrFileList.Count > 0)
            {
                // The header is followed by one failed entry per line, in load order.
                string sErrPluginName = VstPluginException.DF_ERR_CANNOT_PLUGIN_READ;
                foreach (string name in this._oErrFileList)
                {
                    sErrPluginName += "\n";
                    sErrPluginName += name;
                }

                // エラー通知
                MessageBox.Show(sErrPluginName, ""
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

#endregion
        }

#region "VSTプラグインプロセス処理"

        // プラグインによる演奏処理
        void procSendMessage()
        {
            // 送出処理
            ComDatas._oVstPluginMgr.sendMessage(this._enSendVstProcType, this._lSendParam);
        }

#endregion

#region "メッセージ処理"

        // 起動表示
        private void MuLogicalWaitForm_Shown(object sender, EventArgs e)
        {
            // Exceptions from setup or from starting the worker are passed to
            // ComOperation.exception. If the worker never starts, RunWorkerCompleted never runs,
            // so the dialog is closed in the catch block instead.
            try
            {
                // Every known type sets its title and starts the worker; only VstPluginRead keeps
                // a determinate bar, while the others report no progress and use a marquee
                // instead.
                switch (this._enWaitType)
                {
                    case EnWaitType.EnWaitType_VstPluginRead:
                        if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
                        {
                            this.Text = "Lodiing VST Plug-ins...";
                        }
                        else
                        {
                            this.Text = "VST-Pluginを読み込んでいます・・・";
                        }
                        // The scan runs here on the UI thread, before the worker starts, so
                        // pluginTerminate, the missing-folder messages and the Maximum setting all
                        // happen first; the list reaches DoWork as e.Argument.
                        var oFileInfoList = this.procVstPluginReadInit();
                        this.backgroundWorker1.RunWorkerAsync(oFileInfoList);
                        break;

                    case EnWaitType.EnWaitType_VstPluginTerminate:
                        if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
                        {
                            this.Text = "VST Plug-ins is closed.";
                        }
                        else
                        {
                            this.Text = "VST-Pluginを閉じています・・・";
                        }
                        // Marquee style needs no Value updates, which fits operations that never
                        // call ReportProgress.
                        this.progressBar.Style = ProgressBarStyle.Marquee;
                        this.progressBar.MarqueeAnimationSpeed = 50;
                        this.backgroundWorker1.RunWorkerAsync();
                        break;

                    case EnWaitType.EnWaitType_AudioRead:
                        if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
                        {
                            this.Text = "Lodiing the file...";
                        }
                        else
                        {
                            this.Text = "ファイルを読み込んでいます・・・";
                        }
                        this.progressBar.Style = ProgressBarStyle.Marquee;
                        this.progressBar.MarqueeAnimationSpeed = 50;
                        this.backgroundWorker1.RunWorkerAsync();
                        break;

                    case EnWaitType.EnWaitType_AudioTrckListRead:
                        if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
                        {
                            this.Text = "Lodiing the file...";
                        }
                        else
                        {
                            this.Text = "ファイルを読み込んでいます・・・";
                        }
                        this.progressBar.Style = ProgressBarStyle.Marquee;
                        this.progressBar.MarqueeAnimationSpeed = 50;
                        this.backgroundWorker1.RunWorkerAsync();
                        break;

                    case EnWaitType.EnWaitType_AudioSave:
                        if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
                        {
                            this.Text = "File is being saved.";
                        }
                        else
                        {
                            this.Text = "ファイルを保存しています・・・";
                        }
                        this.progressBar.Style = ProgressBarStyle.Marquee;
                        this.progressBar.MarqueeAnimationSpeed = 50;
                        this.backgroundWorker1.RunWorkerAsync();
                        break;

                    case EnWaitType.EnWaitType_AudioTrckListSave:
                        if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
                        {
                            this.Text = "File is being saved.";
                        }
                        else
                        {
                            this.Text = "ファイルを保存しています・・・";
                        }
                        this.progressBar.Style = ProgressBarStyle.Marquee;
                        this.progressBar.MarqueeAnimationSpeed = 50;
                        this.backgroundWorker1.RunWorkerAsync();
                        break;

                    case EnWaitType.EnWaitType_SendMessage:
                        if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
                        {
                            this.Text = "Data processing...";
                        }
                        else
                        {
                            this.Text = "データ処理中・・・";
                        }
                        this.progressBar.Style = ProgressBarStyle.Marquee;
                        this.progressBar.MarqueeAnimationSpeed = 50;
                        this.backgroundWorker1.RunWorkerAsync();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
                // 例外処理
                ComOperation.exception(exp);
                // Closes the dialog directly because the worker was never started, so
                // RunWorkerCompleted will not run to close it.
                Close();
            }

            return;
        }

        // 非同期していする動作の定義 
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; exceptions are caught here, so e.Error stays null and
            // RunWorkerCompleted still runs and closes the form.
            try {
                // 1000msecスリープ
                System.Threading.Thread.Sleep(1000);

                // do work
                switch (this._enWaitType)
                {
                    case EnWaitType.EnWaitType_VstPluginRead:
                        // Only this case reads e.Argument; the cast matches the list passed by
                        // Shown.
                        var oFileInfoList = (List<FileInfo>)e.Argument;
                        this.procVstPluginRead(oFileInfoList);
                        break;

                    // Unlike the plugin-read path, termination runs here on the worker thread, not
                    // in Shown.
                    case EnWaitType.EnWaitType_VstPluginTerminate:
                        // VST初期化処理
                        ComDatas._oVstPluginMgr.pluginTerminate();
                        break;

                    case EnWaitType.EnWaitType_AudioRead:
                        // 音源の読込
                        ComDatas._oMuLogical.audioRead(this._sAudioFileName, this._iAudioTrckNo);
                        break;

                    case EnWaitType.EnWaitType_AudioTrckListRead:
                        // トラックリスト読込
                        ComDatas._oMuLogical.audioTrckListRead();
                        break;

                    case EnWaitType.EnWaitType_AudioSave:
                        // 音源の保存
                        ComDatas._oMuLogical.audioSave(this._sAudioFileName, this._iAudioTrckNo, this._isAudioWriteAll);
                        break;

                    case EnWaitType.EnWaitType_AudioTrckListSave:
                        // トラックリスト保存
                        ComDatas._oMuLogical.audioTrckListSave();
                        break;

                    case EnWaitType.EnWaitType_SendMessage:
                        // Passes the caller-set _enSendVstProcType and _lSendParam to the plugin
                        // manager.
                        this.procSendMessage();
                        break;

                    default:
                        break;
                }

                // 1000msecスリープ
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception exp)
            {
                // 例外処理
                ComOperation.exception(exp);
            }
        }

        // 進捗度に変化があった時の表示の定義
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try {
                // Runs on the UI thread; a value outside 0..Maximum makes the ProgressBar throw,
                // and that exception is reported by the catch below.
                this.labelStatus.Text = this._sLabelText;
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception exp) {
                // 例外処理
                ComOperation.exception(exp);
            }
        }

        // 非同期タスクが終了したときの動作の定義
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try {
                // Runs on the UI thread after DoWork returns; only VstPluginRead needs wrap-up,
                // and every other type falls through to Close.
                switch (this._enWaitType)
                {
                    case EnWaitType.EnWaitType_VstPluginRead:
                        // Runs after DoWork, so the status bar shows the final plugin count and
                        // the collected errors are reported together.
                        this.procVstPluginReadTerm();
                        break;

                    case EnWaitType.EnWaitType_VstPluginTerminate:
                        break;
                    case EnWaitType.EnWaitType_AudioRead:
                        break;
                    case EnWaitType.EnWaitType_AudioTrckListRead:
                        break;

                    case EnWaitType.EnWaitType_AudioSave:
                        break;
                    case EnWaitType.EnWaitType_AudioTrckListSave:
                        break;

                    case EnWaitType.EnWaitType_SendMessage:
                        break;

                    default:
                        break;
                }

                // クローズ
                Close();
            }
            catch (Exception exp)
            {
                // 例外処理
                ComOperation.exception(exp);
            }
        }

#endregion

#region "フォーム部品群"

        // 繰り返しの進捗状況
        private System.Windows.Forms.ProgressBar progressBar;

        // ステータスラベルラベル
        private System.Windows.Forms.Label labelStatus;

        // バックグラウンドワーカー
        private BackgroundWorker backgroundWorker1;

        // 使用中のリソースをすべてクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 初期化の設定
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MuLogicalWaitForm));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(16, 32);
            this.progressBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(512, 28);
            this.progressBar.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.ForeColor = System.Drawing.Color.Blue;
            this.labelStatus.Location = new System.Drawing.Point(16, 84);
            this.labelStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 15);
            this.labelStatus.TabIndex = 1;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // MuLogicalWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 158);
            this.ControlBox = false;
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "MuLogicalWaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "読込中";
            this.Shown += new System.EventHandler(this.MuLogicalWaitForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // コンポーネント
        private IContainer components;
#endregion
    }
}
