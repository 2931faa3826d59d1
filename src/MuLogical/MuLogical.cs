using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MuLogicalMid;
using MuLogicalVst;
using SysaZo;

namespace MuLogical
{
    /// <summary>
    /// メインウインドウ(MDI親)
    /// </summary>
    public partial class MuLogical : Form
    {
        #region 定数
        /// <summary>MuLogicalHの起動待ち時間(ミリ秒)です。</summary>
        private const int DF_HOST_WAIT_MSEC = 10000;
        /// <summary>オーディオ入出力区分:保存です。</summary>
        private const int DF_AUDIO_IO_SAVE = 1;
        /// <summary>オーディオ入出力区分:読込です。</summary>
        private const int DF_AUDIO_IO_READ = 2;
        #endregion

        #region メンバ変数
        /// <summary>データ編集中かです。</summary>
        public bool _isEdit = false;
        /// <summary>新規ファイル名です。</summary>
        private string _sNewFileName = "";
        /// <summary>アンドゥのドロップダウンです。</summary>
        private DFSetUndoRedoHost _oUndoHost = new DFSetUndoRedoHost(DFSetUndoRedoHost.EnUndoRedoType.EnUndoRedoType_Undo);
        /// <summary>リドゥのドロップダウンです。</summary>
        private DFSetUndoRedoHost _oRedoHost = new DFSetUndoRedoHost(DFSetUndoRedoHost.EnUndoRedoType.EnUndoRedoType_Redo);
        /// <summary>スケール表示画面です。(1つのみ)</summary>
        private Form _oDFLogiShowScaleForm = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 起動時の初期化を行います。
        /// </summary>
        public MuLogical()
        {
            InitializeComponent();
            toolStripUndo.DropDownItems.Add(_oUndoHost);
            toolStripRedo.DropDownItems.Add(_oRedoHost);
            toolStripMenuChordProgress.DropDownOpening += new EventHandler(toolStripMenuChordProgress_DropDownOpening);
            toolStripMenuUseFile.DropDownOpening += new EventHandler(toolStripMenuUseFile_DropDownOpening);

            //ディレクトリ
            ComDatas._oMuLogical = this;
            ComDatas._sExeDir = Path.GetDirectoryName(typeof(MuLogical).Assembly.Location);
            ComDatas._sAppDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MuLogical");
            Directory.CreateDirectory(ComDatas._sAppDir);
            ComDatas._sDeskDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ComDatas._sDataSaveDir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            //文言(設定の読込前は既定の言語)
            setInfomationText("");

            //設定
            ComDatas._oConfManager = new ConfManager();
            ComDatas._oConfManager.read();
            setInfomationText(ComDatas._oConfManager._oOption._sCultureName);
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.initTraceLog();
            }

            //色
            ComDatas._oBackColor = SystemColors.Control;
            ComDatas._oForeColor = SystemColors.ControlText;
            ComDatas._bBackColors = new byte[] { ComDatas._oBackColor.R, ComDatas._oBackColor.G, ComDatas._oBackColor.B };
            ComDatas._bForeColors = new byte[] { ComDatas._oForeColor.R, ComDatas._oForeColor.G, ComDatas._oForeColor.B };

            //アンドゥ／リドゥ
            ComDatas._oUndoRedoManager = new ComUndoRedoManager();

            //コード進行、MIDIパターン
            ComDatas._oLGFileManager = new LGFileManager();
            ComDatas._oLGFileManager.setDirName();
            ComDatas._oLGFileManager.read();

            //VST共有メモリ、VST管理
            ComDatas._oVstPluginShMem = new VstPluginShMem();
            if (!ComDatas._oVstPluginShMem.createShMem())
            {
                MessageBox.Show(string.Format(VstPluginException.DF_ERR_CREATE_SHMEM, ""), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ComDatas._oVstPluginMgr = new VstPluginMgr(Handle);

            //MIDIデバイス
            ComDatas._oPlayControlMgr = new ComPlayControlMgr(this);
            if (!ComDatas._oPlayControlMgr.outDeviceOpen(ComDatas._oConfManager._oOption._iOutMidIDNum))
            {
                MessageBox.Show(MidException.DF_ERR_NOT_OPEN_OUT_DEVICE, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if ((ComDatas._oConfManager._oOption._iInMidIDNum != -1) && !ComDatas._oPlayControlMgr.inDeviceOpen(ComDatas._oConfManager._oOption._iInMidIDNum))
            {
                MessageBox.Show(MidException.DF_ERR_NOT_OPEN_IN_DEVICE, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //新規ファイル
            newFile();

            //ウインドウサイズ
            Size = new Size(ComDatas._oConfManager._oDispState._iMainWidth, ComDatas._oConfManager._oDispState._iMainHeight);
            if (ComDatas._oConfManager._oDispState._isMainMax)
            {
                WindowState = FormWindowState.Maximized;
            }
        }
        #endregion

        #region setInfomationText
        /// <summary>
        /// 言語にあわせたメッセージをセットします。
        /// </summary>
        /// <param name="sCultureName">言語</param>
        private void setInfomationText(string sCultureName)
        {
            ComOperation.setInfomationText(sCultureName);
            MidDefs.setInfomationText(sCultureName);
            MidException.setInfomationText(sCultureName);
            VstPluginException.setInfomationText(sCultureName);
            LGTheoryDefs.setInfomationText(sCultureName);
            MagentaException.setInfomationText(sCultureName);
        }
        #endregion

        #region 起動・終了
        /// <summary>
        /// 表示後にVSTホスト(MuLogicalH)を起動します。
        /// </summary>
        private void MuLogical_Shown(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Path.Combine(ComDatas._sExeDir, "MuLogicalH.exe"));
                Stopwatch oStopwatch = Stopwatch.StartNew();
                while (VstPluginMgr.FindWindow("MuLogicalH0825", null) == IntPtr.Zero)
                {
                    if (oStopwatch.ElapsedMilliseconds > DF_HOST_WAIT_MSEC)
                    {
                        throw new TimeoutException("MuLogicalH0825");
                    }
                    System.Threading.Thread.Sleep(10);
                }
                ComDatas._oVstPluginMgr._isHostProcess = true;
                ComDatas._oVstPluginMgr.muLogicalHStart();
            }
            catch (Exception oException)
            {
                MessageBox.Show(string.Format(VstPluginException.DF_ERR_CHILD_PROC_START, oException.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                toolStripMenuVstEdit.Enabled = true;
                toolStripMenuVstPlugin.Enabled = true;
                setEngineEnabled(true);

                //起動時のVSTプラグイン読込
                if (ComDatas._oConfManager._oOption._isInitVstPluginRead)
                {
                    new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_VstPluginRead)
                    {
                        _oVstPluginDirList = ComDatas._oConfManager._oOption._oVstPluginDirList
                    }.ShowDialog(this);
                    ComDatas._oDawFile.matchingPluginInfoAndSend();
                }
                //起動時のVSTエンジン開始
                if (ComDatas._oConfManager._oOption._isInitVstPluginRun)
                {
                    ComDatas._oVstPluginMgr.engineStart();
                    toolStripMenuEngine.Checked = true;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 終了時の処理を行います。
        /// </summary>
        private void MuLogical_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
                if (!isCloseCheck())
                {
                    e.Cancel = true;
                    return;
                }

                //ウインドウサイズ
                if (WindowState == FormWindowState.Maximized)
                {
                    ComDatas._oConfManager._oDispState._isMainMax = true;
                }
                else
                {
                    ComDatas._oConfManager._oDispState._isMainMax = false;
                    ComDatas._oConfManager._oDispState._iMainWidth = Size.Width;
                    ComDatas._oConfManager._oDispState._iMainHeight = Size.Height;
                }
                //子画面を閉じて状態を保存
                foreach (Form oForm in MdiChildren)
                {
                    oForm.Close();
                }
                XmlTextWriter oXmlTextWriter = null;
                ComDatas._oConfManager.write(ref oXmlTextWriter, ConfManager.EnConfType.EnConfType_DispState);

                //VSTホスト終了
                if (ComDatas._oVstPluginMgr._isHostProcess)
                {
                    new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_VstPluginTerminate).ShowDialog(this);
                    ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_Exit, 0);
                }

                //MIDIデバイス
                ComDatas._oPlayControlMgr.outDeviceClose();
                ComDatas._oPlayControlMgr.inDeviceClose();
            }
            catch (Exception oException)
            {
                ComOperation.exceptionNoKill(oException);
            }
        }

        /// <summary>
        /// 致命的なエラーの後、演奏を止めてホストを終了しアプリケーションを終了します。
        /// </summary>
        public void mulogicalKill()
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_Exit, 0);
            }
            finally
            {
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// VSTホストからのメッセージを受け取ります。
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == VstPluginDefs.WM_USER && ComDatas._oVstPluginMgr != null)
            {
                ComDatas._oVstPluginMgr.OnWndProc(m);
                return;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region タイトル
        /// <summary>
        /// タイトルに曲名と編集中の印を表示します。
        /// </summary>
        public void setTopText()
        {
            string sName = _sNewFileName;
            if (ComDatas._oDawFile._sMidFilePath.Length > 0)
            {
                sName = Path.GetFileName(ComDatas._oDawFile._sMidFilePath);
            }
            Text = string.Format("MuLogical - {0}{1}", sName, _isEdit ? " *" : "");
        }
        #endregion

        #region ファイル
        /// <summary>
        /// 新しい曲を作成します。
        /// </summary>
        private void newFile()
        {
            MidDefs.StRhythm stRhythm = new MidDefs.StRhythm();
            stRhythm._usNumerator = 4;
            stRhythm._usDenominator = 4;
            stRhythm._usClock = 24;
            stRhythm._usScoreCount = 8;
            ComDatas._oDawFile = ComDatas.setNewDawFile(true, 120, stRhythm);
            ComDatas.addTrck(ComDatas._oDawFile, 0, "", false);
            _sNewFileName = string.Format("NewFile{0}", ComDatas._iNewCount++);
            setFileAfter();
        }

        /// <summary>
        /// 曲を読み込みます。
        /// </summary>
        /// <param name="sFileName">ファイル名</param>
        private void readFile(string sFileName)
        {
            DawFile oDawFile = new DawFile(true);
            FileInfo oFileInfo = new FileInfo(sFileName);
            MidDefs.EnFileType enFileType = MidDefs.EnFileType.EnFileType_Mid;
            using (BinaryReader oBinaryReader = new BinaryReader(File.OpenRead(sFileName)))
            {
                //先頭4バイトで判定
                if (ComUtil.isByteValueEquals(oBinaryReader.ReadBytes(MidDefs.DF_MLG_MTHD.Length), MidDefs.DF_MLG_MTHD))
                {
                    enFileType = MidDefs.EnFileType.EnFileType_Mlg;
                }
                oBinaryReader.BaseStream.Seek(0, SeekOrigin.Begin);
                long lFilePos = 0;
                oDawFile.read(oFileInfo, oBinaryReader, enFileType, ref lFilePos);
            }
            oDawFile.adjustTimeBase(ComDatas._oConfManager._oOption._usTimeBase);
            oDawFile._sMidFilePath = (enFileType == MidDefs.EnFileType.EnFileType_Mlg) ? sFileName : "";
            _sNewFileName = Path.GetFileName(sFileName);
            ComDatas._oDawFile = oDawFile;
            ComDatas._sDataSaveDir = Path.GetDirectoryName(sFileName);
            setFileAfter();
            addUseFile(sFileName);

            //オーディオトラック
            if (ComDatas._oVstPluginMgr._isHostProcess && enFileType == MidDefs.EnFileType.EnFileType_Mlg)
            {
                new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_AudioTrckListRead).ShowDialog(this);
            }
        }

        /// <summary>
        /// 曲を保存します。
        /// </summary>
        /// <param name="sFileName">ファイル名</param>
        private void writeFile(string sFileName)
        {
            using (BinaryWriter oBinaryWriter = new BinaryWriter(File.Create(sFileName)))
            {
                ComDatas._oDawFile.write(oBinaryWriter, MidDefs.EnFileType.EnFileType_Mlg);
            }
            ComDatas._oDawFile._sMidFilePath = sFileName;
            ComDatas._sDataSaveDir = Path.GetDirectoryName(sFileName);
            _isEdit = false;
            setTopText();
            addUseFile(sFileName);

            //オーディオトラック
            if (ComDatas._oVstPluginMgr._isHostProcess)
            {
                new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_AudioTrckListSave).ShowDialog(this);
            }
        }

        /// <summary>
        /// 新規・読込後の共通処理を行います。
        /// </summary>
        private void setFileAfter()
        {
            ComDatas._oUndoRedoManager.clear();
            _oUndoHost.clear();
            _oRedoHost.clear();
            setUndoRedoEnabled();
            _isEdit = false;
            setTopText();
            //録音トラックは最初のチャンネルトラック
            ComDatas._oPlayControlMgr._iRecordTrckIndex = ComDatas._oDawFile._oTrckDataList.FindIndex(o => o._usChannelNo != 127);
            ComDatas._oDawFile.matchingPluginInfoAndSend();
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.newFile();
            }
        }

        /// <summary>
        /// 編集中のデータを保存するか確認します。
        /// </summary>
        /// <returns>true:続行 false:中止</returns>
        private bool isCloseCheck()
        {
            if (!_isEdit)
            {
                return true;
            }
            DialogResult enResult = MessageBox.Show(string.Format(ComOperation.DF_COMFIRM_CLOSE_CHECK, Text), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (enResult == DialogResult.Cancel)
            {
                return false;
            }
            if (enResult == DialogResult.Yes)
            {
                return saveFile(false);
            }
            return true;
        }

        /// <summary>
        /// 保存します。
        /// </summary>
        /// <param name="isSaveAs">名前を付けて保存か</param>
        /// <returns>保存したか</returns>
        private bool saveFile(bool isSaveAs)
        {
            string sFileName = ComDatas._oDawFile._sMidFilePath;
            if (isSaveAs || sFileName.Length == 0)
            {
                SaveFileDialog oSaveFileDialog = new SaveFileDialog();
                oSaveFileDialog.Filter = "MuLogicalFile (*.mlg)|*.mlg|すべてのファイル (*.*)|*.*";
                oSaveFileDialog.InitialDirectory = ComDatas._sDataSaveDir;
                oSaveFileDialog.FileName = Path.ChangeExtension(_sNewFileName, ".mlg");
                if (oSaveFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                sFileName = oSaveFileDialog.FileName;
            }
            writeFile(sFileName);
            return true;
        }

        /// <summary>
        /// ファイルを開きます。(ドロップ、Magenta、最近使ったファイル)
        /// </summary>
        /// <param name="sFileName">ファイル名</param>
        public void MuLogical_FileOpen(string sFileName)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
                if (isCloseCheck())
                {
                    readFile(sFileName);
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 与えられたDAWファイルをMIDIファイル(SMF)として保存します。
        /// </summary>
        /// <param name="oDawFile">DAWファイル</param>
        public void saveMidFile(DawFile oDawFile)
        {
            SaveFileDialog oSaveFileDialog = new SaveFileDialog();
            oSaveFileDialog.Filter = "MidiFile (*.mid)|*.mid|すべてのファイル (*.*)|*.*";
            oSaveFileDialog.InitialDirectory = ComDatas._sDataSaveDir;
            oSaveFileDialog.FileName = Path.ChangeExtension(_sNewFileName, ".mid");
            if (oSaveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                using (BinaryWriter oBinaryWriter = new BinaryWriter(File.Create(oSaveFileDialog.FileName)))
                {
                    oDawFile.write(oBinaryWriter, MidDefs.EnFileType.EnFileType_Mid);
                }
            }
        }

        /// <summary>
        /// 最近使ったファイルに追加します。
        /// </summary>
        /// <param name="sFileName">ファイル名</param>
        private void addUseFile(string sFileName)
        {
            List<string> oUseFileList = ComDatas._oConfManager._oDispState._oUseFileList;
            oUseFileList.Remove(sFileName);
            oUseFileList.Insert(0, sFileName);
            if (oUseFileList.Count > ComOperation.DF_USE_FILE)
            {
                oUseFileList.RemoveRange(ComOperation.DF_USE_FILE, oUseFileList.Count - ComOperation.DF_USE_FILE);
            }
        }

        private void toolStripMenuUseFile_DropDownOpening(object sender, EventArgs e)
        {
            toolStripMenuUseFile.DropDownItems.Clear();
            List<string> oUseFileList = ComDatas._oConfManager._oDispState._oUseFileList;
            for (int i = 0; i < oUseFileList.Count && i < ComOperation.DF_USE_SHOW_FILE; i++)
            {
                string sFileName = oUseFileList[i];
                toolStripMenuUseFile.DropDownItems.Add(sFileName, null, (o, ev) => MuLogical_FileOpen(sFileName));
            }
        }

        private void toolStripMenuNew_Click(object sender, EventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
                if (isCloseCheck())
                {
                    newFile();
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog oOpenFileDialog = new OpenFileDialog();
            oOpenFileDialog.Filter = "MuLogicalFile (*.mlg;*.mid)|*.mlg;*.mid|すべてのファイル (*.*)|*.*";
            oOpenFileDialog.InitialDirectory = ComDatas._sDataSaveDir;
            if (oOpenFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                MuLogical_FileOpen(oOpenFileDialog.FileName);
            }
        }

        private void toolStripMenuSave_Click(object sender, EventArgs e)
        {
            try
            {
                saveFile(false);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                saveFile(true);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuMidExport_Click(object sender, EventArgs e)
        {
            try
            {
                saveMidFile(ComDatas._oDawFile);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ドラッグされたファイルを受け入れます。
        /// </summary>
        public void MuLogical_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// ドロップされたファイルを開きます。
        /// </summary>
        public void MuLogical_DragDrop(object sender, DragEventArgs e)
        {
            string[] sFileNames = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (sFileNames != null && sFileNames.Length > 0)
            {
                MuLogical_FileOpen(sFileNames[0]);
            }
        }
        #endregion

        #region オーディオ
        /// <summary>
        /// オーディオファイルをトラックへ読み込みます。
        /// </summary>
        public void audioRead(string sFileName, int iTrckNo)
        {
            sendAudioIOReq(sFileName, DF_AUDIO_IO_READ, iTrckNo, false, ComOperation.DF_ERR_CANNOT_READ_AUDIO);
        }

        /// <summary>
        /// トラックのオーディオをファイルへ保存します。
        /// </summary>
        public void audioSave(string sFileName, int iTrckNo, bool isAll)
        {
            sendAudioIOReq(sFileName, DF_AUDIO_IO_SAVE, iTrckNo, isAll, ComOperation.DF_ERR_CANNOT_SAVE_AUDIO);
        }

        /// <summary>
        /// 曲ファイルの横のオーディオファイルを各オーディオトラックへ読み込みます。
        /// </summary>
        public void audioTrckListRead()
        {
            foreach (DawTrckData oTrckData in ComDatas._oDawFile._oTrckDataList)
            {
                string sFileName = getAudioFileName(oTrckData);
                if (oTrckData._enPlayType == DawTrckData.EnPlayType.EnNodeType_Audio && File.Exists(sFileName))
                {
                    audioRead(sFileName, oTrckData._iTrckNo);
                }
            }
        }

        /// <summary>
        /// 各オーディオトラックを曲ファイルの横へ保存します。
        /// </summary>
        public void audioTrckListSave()
        {
            foreach (DawTrckData oTrckData in ComDatas._oDawFile._oTrckDataList)
            {
                if (oTrckData._enPlayType == DawTrckData.EnPlayType.EnNodeType_Audio)
                {
                    audioSave(getAudioFileName(oTrckData), oTrckData._iTrckNo, true);
                    oTrckData._isAudioRecEdit = false;
                }
            }
        }

        /// <summary>
        /// トラックのオーディオファイル名(曲ファイル名_トラック番号.wav)を返します。
        /// </summary>
        private string getAudioFileName(DawTrckData oTrckData)
        {
            string sMidFilePath = ComDatas._oDawFile._sMidFilePath;
            return Path.Combine(Path.GetDirectoryName(sMidFilePath), string.Format("{0}_{1}.wav", Path.GetFileNameWithoutExtension(sMidFilePath), oTrckData._iTrckNo));
        }

        /// <summary>
        /// オーディオ入出力をVSTホストへ要求します。
        /// </summary>
        private void sendAudioIOReq(string sFileName, int iIOType, int iTrckNo, bool isAll, string sErrMsg)
        {
            ComDatas._oVstPluginShMem.setAudioIOReq(sFileName, iIOType, iTrckNo, isAll);
            ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_AudioIOReq, iTrckNo);
            VstPluginShMem.vstShMemRes stRes = ComDatas._oVstPluginShMem.getResData();
            if (stRes._stVstShMemHeader._iRetCode != 1)
            {
                throw new VstPluginException(string.Format(sErrMsg, sFileName, stRes._sErrMsg), MessageBoxIcon.Error, false);
            }
        }
        #endregion

        #region アンドゥ／リドゥ
        /// <summary>
        /// 処理を実行し、アンドゥ対象に保存します。
        /// </summary>
        public void Do(Delegate doMethod, object[] doParamater, Delegate undoMethod, object[] undoParamater, String sDoStr)
        {
            ComDatas._oUndoRedoManager.Do(doMethod, doParamater, undoMethod, undoParamater);
            _oUndoHost.addItem(sDoStr);
            _oRedoHost.clear();
            doAfter();
        }

        /// <summary>
        /// 指定数アンドゥします。
        /// </summary>
        public void Undo(int iCount)
        {
            for (int i = 0; i < iCount && ComDatas._oUndoRedoManager.isCanUndo(); i++)
            {
                ComDatas._oUndoRedoManager.Undo();
                _oRedoHost.addItem(_oUndoHost.removeFirst());
            }
            toolStripUndo.HideDropDown();
            doAfter();
        }

        /// <summary>
        /// 指定数リドゥします。
        /// </summary>
        public void Redo(int iCount)
        {
            for (int i = 0; i < iCount && ComDatas._oUndoRedoManager.isCanRedo(); i++)
            {
                ComDatas._oUndoRedoManager.Redo();
                _oUndoHost.addItem(_oRedoHost.removeFirst());
            }
            toolStripRedo.HideDropDown();
            doAfter();
        }

        /// <summary>
        /// Do・Undo・Redo後の処理を行います。
        /// </summary>
        private void doAfter()
        {
            setUndoRedoEnabled();
            _isEdit = true;
            setTopText();
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.doMethodCallback();
            }
            childRepaint();
        }

        /// <summary>
        /// アンドゥ／リドゥの可否を設定します。
        /// </summary>
        private void setUndoRedoEnabled()
        {
            toolStripUndo.Enabled = ComDatas._oUndoRedoManager.isCanUndo();
            toolStripRedo.Enabled = ComDatas._oUndoRedoManager.isCanRedo();
        }

        private void toolStripUndo_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                Undo(1);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripRedo_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                Redo(1);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion

        #region 編集
        /// <summary>
        /// アクティブな子画面を返します。
        /// </summary>
        public MuLogicalChildForm getActiveChildForm()
        {
            return ActiveMdiChild as MuLogicalChildForm;
        }

        /// <summary>
        /// 子画面の一覧を返します。
        /// </summary>
        private List<MuLogicalChildForm> getChildForms()
        {
            List<MuLogicalChildForm> oChildFormList = new List<MuLogicalChildForm>();
            foreach (Form oForm in MdiChildren)
            {
                if (oForm is MuLogicalChildForm)
                {
                    oChildFormList.Add((MuLogicalChildForm)oForm);
                }
            }
            return oChildFormList;
        }

        /// <summary>
        /// 全子画面の選択から外します。
        /// </summary>
        public void childRemoveSelectDatas(MidEvntData oMidEvntData)
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm._oSelectDatas.remove(oMidEvntData);
            }
        }

        /// <summary>
        /// アクティブな子画面の選択から切り取り・コピー・削除の可否を設定します。
        /// </summary>
        public void setCopyCutEnabled()
        {
            MuLogicalChildForm oActiveChildForm = getActiveChildForm();
            bool isEnable = (oActiveChildForm != null && oActiveChildForm._oSelectDatas._oSelectList.Count > 0);
            toolStripMenuCut.Enabled = isEnable;
            toolStripMenuCopy.Enabled = isEnable;
            toolStripMenuDelete.Enabled = isEnable;
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.setCopyCutEnabled();
            }
        }

        /// <summary>
        /// クリップボードから貼り付けの可否を設定します。
        /// </summary>
        public void setPasteEnabled()
        {
            bool isEnable = ComDatas._oClipboardData._oMidEvntList.Count > 0;
            toolStripMenuPaste.Enabled = isEnable;
            toolStripMenuPasteOption.Enabled = isEnable;
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.setPasteEnabled(isEnable);
            }
        }

        private void toolStripMenuCut_Click(object sender, EventArgs e)
        {
            if (getActiveChildForm() != null)
            {
                getActiveChildForm().cut();
            }
        }

        private void toolStripMenuCopy_Click(object sender, EventArgs e)
        {
            if (getActiveChildForm() != null)
            {
                getActiveChildForm().copy();
            }
        }

        private void toolStripMenuPaste_Click(object sender, EventArgs e)
        {
            if (getActiveChildForm() != null)
            {
                getActiveChildForm().paste();
            }
        }

        private void toolStripMenuPasteOption_Click(object sender, EventArgs e)
        {
            if (getActiveChildForm() != null)
            {
                getActiveChildForm().pasteOption();
            }
        }

        private void toolStripMenuDelete_Click(object sender, EventArgs e)
        {
            if (getActiveChildForm() != null)
            {
                getActiveChildForm().delete(MidDefs.DF_DO_MIDI_EVNT_DEL);
            }
        }

        /// <summary>
        /// トラックを追加します。
        /// </summary>
        private void toolStripMenuAddTrck_Click(object sender, EventArgs e)
        {
            try
            {
                List<DawTrckData> oTrckDataList = ComDatas._oDawFile._oTrckDataList;
                if (oTrckDataList.Count >= ComOperation.DF_MAX_TRCK_SIZE)
                {
                    throw new MidException(ComOperation.DF_ERR_NOT_ADD, 0, MessageBoxIcon.Warning);
                }
                //チャンネルは既存のチャンネルトラック数の次(16で一巡)
                ushort usChannelNo = (ushort)(oTrckDataList.FindAll(o => o._usChannelNo != 127).Count % 16);
                ComDatas.addMidTrck(ComDatas._oDawFile, usChannelNo);
                int iIndex = oTrckDataList.Count - 1;
                DawTrckData oTrckData = oTrckDataList[iIndex];
                oTrckDataList.RemoveAt(iIndex);

                delegateAddTrck oMethod = new delegateAddTrck(ComDatas.doAddTrck);
                delegateRemoveTrck oUndoMethod = new delegateRemoveTrck(ComDatas.doRemoveTrck);
                ComDatas.Do(oMethod, new object[] { oTrckData, iIndex }, oUndoMethod, new object[] { iIndex }, ComOperation.DF_DO_TRCK_ADD);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion

        #region 子画面への通知
        public void childRepaint()
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.childPaint();
            }
        }

        public void childAddMidTrck()
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.addMidTrckCallback(ComDatas._oDawFile._oTrckDataList.Count - 1);
            }
        }

        public void childRemoveMidTrck(int iIndex, int iTrckNo)
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.removeMidTrckCallback(iIndex, iTrckNo);
            }
        }

        public void childChangeCustom()
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.changeCustomCallback();
            }
        }

        /// <summary>
        /// 全子画面のカーソル位置を設定します。(タイマースレッドからも呼ばれます)
        /// </summary>
        public void childCursorTime(long lCursorTime, long lCursorMsec)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<long, long>(childCursorTime), lCursorTime, lCursorMsec);
                return;
            }
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.setCursorTime(lCursorTime, lCursorMsec);
            }
        }

        public void childChangeMidAudio(int iTrckNo)
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.setMidAudioCallback(iTrckNo);
            }
        }

        public void childSetVstPluginRead()
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.setVstPluginReadCallback();
            }
        }

        public void childSetVstPluginSet()
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.setVstPluginSetCallback();
            }
        }

        public void childChangeVstPluginParam()
        {
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.changeVstPluginParamCallback();
            }
        }

        public void childSetSoloMute(int iTrckNo, bool isSolo, bool isMute)
        {
            // ソロ・ミュートはトラック情報でホストへ送る
            ComDatas._oDawFile.getTrckData(iTrckNo)._oVstPluginTrckInfo.sendTrckInfo();
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.setSoloMuteCallback(iTrckNo);
            }
        }

        /// <summary>
        /// 演奏中の制御データを全子画面へ送ります。(タイマースレッドから呼ばれます)
        /// </summary>
        public void childSendMidControl(MidChannelData oMidChannelData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<MidChannelData>(childSendMidControl), oMidChannelData);
                return;
            }
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.sendMidControlCallback(oMidChannelData);
            }
        }
        #endregion

        #region 演奏
        /// <summary>
        /// 演奏を開始します。
        /// </summary>
        public void MusicPlay(object sender, EventArgs e)
        {
            try
            {
                long lCursorTime = (getActiveChildForm() != null) ? getActiveChildForm().getCursorTime() : 0;
                ComDatas._oPlayControlMgr.start(ComDatas._oDawFile, lCursorTime, true);
                setMusicPlayingSet();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 録音を開始します。
        /// </summary>
        public void MusicRecord()
        {
            try
            {
                long lCursorTime = (getActiveChildForm() != null) ? getActiveChildForm().getCursorTime() : 0;
                ComDatas._oPlayControlMgr.record(ComDatas._oDawFile, lCursorTime);
                setMusicPlayingSet();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 演奏中の表示にします。
        /// </summary>
        private void setMusicPlayingSet()
        {
            toolStripPlay.Enabled = false;
            toolStripRecord.Enabled = false;
            toolStripStop.Enabled = true;
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.playCallback();
            }
        }

        /// <summary>
        /// 停止中の表示に戻します。(演奏終了時にタイマースレッドからも呼ばれます)
        /// </summary>
        public void setMusicPlaySet()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(setMusicPlaySet));
                return;
            }
            toolStripPlay.Enabled = true;
            toolStripRecord.Enabled = true;
            toolStripStop.Enabled = false;
            // 録音の終わったプラグインの録音フラグを戻す
            ComDatas._oDawFile.sendVstClearRecFlg();
            foreach (MuLogicalChildForm oChildForm in getChildForms())
            {
                oChildForm.stopCallback();
            }
        }

        /// <summary>
        /// 演奏時間を表示します。(タイマースレッドから呼ばれます)
        /// </summary>
        public void statusBarPlayTime(long lMsec)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<long>(statusBarPlayTime), lMsec);
                return;
            }
            toolStripStatusPlayTime.Text = TimeSpan.FromMilliseconds(lMsec).ToString(@"hh\:mm\:ss\.fff");
        }

        /// <summary>
        /// 読み込んだVSTプラグイン数を表示します。
        /// </summary>
        public void statusBarVstPluginNum()
        {
            toolStripStatusVstPluginNum.Text = string.Format("VST: {0}", ComDatas._oVstPluginMgr._oVstPluginDataList.Count);
        }

        private void toolStripRecord_Click(object sender, EventArgs e)
        {
            MusicRecord();
        }

        private void toolStripStop_Click(object sender, EventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripFirst_Click(object sender, EventArgs e)
        {
            ComDatas._oPlayControlMgr.moveFirst();
        }

        private void toolStripPrevious_Click(object sender, EventArgs e)
        {
            ComDatas._oPlayControlMgr.previous();
        }

        private void toolStripNext_Click(object sender, EventArgs e)
        {
            ComDatas._oPlayControlMgr.next();
        }
        #endregion

        #region ウインドウ
        /// <summary>
        /// 子画面をさらに開けるか確認します。
        /// </summary>
        private bool isCanOpenChild()
        {
            if (MdiChildren.Length >= ComOperation.DF_MAX_CHILD_WINDOW_SIZE)
            {
                MessageBox.Show(ComOperation.DF_ERR_NOT_OPEN_WINDOW, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 子画面を表示します。
        /// </summary>
        private void showChildForm(MuLogicalChildForm oChildForm)
        {
            oChildForm.MdiParent = this;
            if (ComDatas._oConfManager._oDispState._isChildMax)
            {
                oChildForm.WindowState = FormWindowState.Maximized;
            }
            oChildForm.Show();
        }

        private void toolStripMenuMidEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (isCanOpenChild())
                {
                    showChildForm(new DFMidEditForm());
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuMultiTrck_Click(object sender, EventArgs e)
        {
            try
            {
                if (isCanOpenChild())
                {
                    showChildForm(new DFMultiTrckForm());
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuScore_Click(object sender, EventArgs e)
        {
            try
            {
                if (isCanOpenChild())
                {
                    showChildForm(new DFScoreForm());
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuTrckList_Click(object sender, EventArgs e)
        {
            try
            {
                if (isCanOpenChild())
                {
                    showChildForm(new DFTrckListForm());
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuVstEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (isCanOpenChild())
                {
                    showChildForm(new DFVstEditForm());
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion

        #region ツール
        private void toolStripMenuChordProgress_DropDownOpening(object sender, EventArgs e)
        {
            toolStripMenuChordProgress.DropDownItems.Clear();
            toolStripMenuChordProgress.DropDownItems.Add("新規作成(&N)...", null, (o, ev) => showChordProgress(new LGChordProgress(), ""));
            foreach (LGChordProgress oChordProgress in ComDatas._oLGFileManager._oChordProgressList)
            {
                LGChordProgress oOrgChordProgress = oChordProgress;
                toolStripMenuChordProgress.DropDownItems.Add(oChordProgress._sName, null, (o, ev) => showChordProgress(new LGChordProgress(oOrgChordProgress), oOrgChordProgress._sName));
            }
        }

        /// <summary>
        /// コード進行画面を表示し、保存したコード進行を一覧に反映します。
        /// </summary>
        private void showChordProgress(LGChordProgress oChordProgress, string sOrgName)
        {
            try
            {
                DFLogiSetChordPatternForm oForm = new DFLogiSetChordPatternForm(oChordProgress, sOrgName);
                if (oForm.ShowDialog(this) == DialogResult.OK)
                {
                    List<LGChordProgress> oChordProgressList = ComDatas._oLGFileManager._oChordProgressList;
                    oChordProgressList.RemoveAll(o => o._sName == oChordProgress._sName);
                    oChordProgressList.Add(oChordProgress);
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuShowScale_Click(object sender, EventArgs e)
        {
            try
            {
                if (_oDFLogiShowScaleForm == null)
                {
                    _oDFLogiShowScaleForm = new DFLogiShowScaleForm();
                    _oDFLogiShowScaleForm.Show(this);
                }
                else
                {
                    _oDFLogiShowScaleForm.Activate();
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// スケール表示画面が閉じられました。
        /// </summary>
        public void closeLogiShowScaleForm()
        {
            _oDFLogiShowScaleForm = null;
        }

        private void toolStripMenuMagenta_Click(object sender, EventArgs e)
        {
            try
            {
                DFMagentaForm oForm = new DFMagentaForm();
                if (oForm.checkEnv())
                {
                    oForm.ShowDialog(this);
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion

        #region 設定
        private void toolStripMenuOption_Click(object sender, EventArgs e)
        {
            try
            {
                ushort usOrgTimeBase = ComDatas._oDawFile._usTimeBase;
                string sOrgCultureName = ComDatas._oConfManager._oOption._sCultureName;
                new DFConfOptionForm().ShowDialog(this);

                //時間単位の変更
                if (usOrgTimeBase != ComDatas._oConfManager._oOption._usTimeBase)
                {
                    ComDatas.adjustTimeBase();
                    foreach (MuLogicalChildForm oChildForm in getChildForms())
                    {
                        oChildForm.tickChangeCallback(usOrgTimeBase);
                    }
                    childRepaint();
                }
                //言語の変更
                if (sOrgCultureName != ComDatas._oConfManager._oOption._sCultureName)
                {
                    setInfomationText(ComDatas._oConfManager._oOption._sCultureName);
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuCustom_Click(object sender, EventArgs e)
        {
            try
            {
                new DFConfCustomForm().ShowDialog(this);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void toolStripMenuVstPlugin_Click(object sender, EventArgs e)
        {
            try
            {
                new DFVstPluginForm().ShowDialog(this);
                statusBarVstPluginNum();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// VSTエンジンの有効無効を設定します。
        /// </summary>
        public void setEngineEnabled(bool isEnable)
        {
            toolStripMenuEngine.Enabled = isEnable;
            toolStripMenuEngine.Checked = ComDatas._oVstPluginMgr._isEngineStart;
        }

        private void toolStripMenuEngine_Click(object sender, EventArgs e)
        {
            try
            {
                if (ComDatas._oVstPluginMgr._isEngineStart)
                {
                    ComDatas._oVstPluginMgr.engineStop();
                }
                else
                {
                    ComDatas._oVstPluginMgr.engineStart();
                }
                toolStripMenuEngine.Checked = ComDatas._oVstPluginMgr._isEngineStart;
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion
    }
}
