/*
 * Shows the options dialog. The constructor loads the shared option object
 * (ComDatas._oConfManager._oOption) into the controls. The OK handler writes the controls back,
 * reopens any MIDI device whose index changed, reopens the audio device through the plugin manager
 * when a WAVE setting changed, and saves the options. Each WAVE driver query is a sendMessage
 * request followed by a read of the matching record from ComDatas._oVstPluginShMem, so the read
 * always comes after its request. Picking a WAVE driver re-queries it and reshapes the block-size
 * control around that driver's sizes, while Cancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MuLogical;
using MuLogicalMid;
using MuLogicalVst;
using EnVstProcType = MuLogicalVst.VstPluginDefs.EnVstProcType;
using vstShMemWavInDriverNum = MuLogicalVst.VstPluginShMem.vstShMemWavInDriverNum;
using vstShMemWavInDriverInfo = MuLogicalVst.VstPluginShMem.vstShMemWavInDriverInfo;
using vstShMemWavOutDriverNum = MuLogicalVst.VstPluginShMem.vstShMemWavOutDriverNum;
using vstShMemWavOutDriverInfo = MuLogicalVst.VstPluginShMem.vstShMemWavOutDriverInfo;
using vstShMemRes = MuLogicalVst.VstPluginShMem.vstShMemRes;

namespace MuLogical
{
	/// <summary>
	/// DFConfOptionForm の概要の説明です。
	/// </summary>
	public class DFConfOptionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and the null check in
		/// Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Button buttonCancel;
		private Button buttonOK;
		private TabPage tabPage2;
		/// <summary>
		/// Designer range is 1 to 10. The constructor assigns the stored precision unchecked, so
		/// that value must already lie in this range or the Value setter throws.
		/// </summary>
		private NumericUpDown numericControlPrecision;
		private Label label4;
		/// <summary>
		/// Positions 0 to 3 stand for time bases 48, 96, 240 and 480, both when loading and when
		/// saving. The four item texts come from the resource file.
		/// </summary>
		private ComboBox comboBoxTimeBase;
		private Label label3;
		private TabPage tabPage3;
		private Label label6;
		private MuLogicalSet.DFSetNoteColorControl dfSetNoteColorControl1;
		private TabPage tabPage1;
		private Label label2;
		private ComboBox comboBoxOutDevice;
		private TabControl tabControl1;
		private TabPage tabPage4;
		private CheckBox checkBoxPlayInRecord;
		private CheckBox checkBoxMetro;
		private GroupBox groupBox1;
		private CheckBox checkBoxIsRecVel;
		/// <summary>
		/// Range is 1 to 127 with a default of 100. checkBoxIsRecVel_CheckedChanged enables this
		/// control only while the checkbox is checked.
		/// </summary>
		private NumericUpDown numericVelocity;
		private Label label7;
		/// <summary>
		/// Range is -5000 to 5000: the Minimum decimal carries the sign flag. The stored timing is
		/// assigned unchecked in the constructor, so it must fall in this range.
		/// </summary>
		private NumericUpDown numericUpDownRecTiming;
		private Label label8;
		private GroupBox groupBox3;
		private TabPage tabPage6;
		private GroupBox groupBox6;
		private Label label13;
		private ComboBox comboBoxInWavDevice;
		private GroupBox groupBox5;
		/// <summary>
		/// Shows the selected driver's preferred block size, and is emptied when the driver reports
		/// 0.
		/// </summary>
		private Label labelPreferredBlockSize;
		/// <summary>
		/// Designer range is 128 to 6400 in steps of 8, default 512. Each WAVE combo handler
		/// replaces this range with the selected driver's limits.
		/// </summary>
		private NumericUpDown numericUpDownBlockSize;
		private Label label11;
		/// <summary>
		/// Range is 8000 to 192000, default 44100. A stored rate outside this range is not loaded,
		/// so the default remains.
		/// </summary>
		private NumericUpDown numericUpDownSampleRate;
		private Label label10;
		private GroupBox groupBox4;
		private Label label9;
		private ComboBox comboBoxOutWavDevice;
		private GroupBox groupBox2;
		private Label label1;
		private ComboBox comboBoxInDevice;
		private GroupBox groupBox7;
		/// <summary>
		/// Checked means the play cursor is off: it holds the inverse of _isPlayCursor.
		/// </summary>
		private CheckBox checkBoxIsNoPlayCur;
		private GroupBox groupBox8;
		/// <summary>
		/// A stored culture of exactly "en-US" checks English, and any other value checks Japanese.
		/// OK writes back "en-US" or "ja-JP".
		/// </summary>
		private RadioButton radioButtonEnglish;
		private RadioButton radioButtonJapanease;
		private TabPage tabPage5;
		private Label label5;
		private TextBox textBoxMagentaFolder;
		private Button buttonShowFolderMagenta;
		private Label label12;
		/// <summary>
		/// Holds DriveInfo names such as "C:\". A drive is matched to the stored _sMagentaDrive by
		/// exact string comparison.
		/// </summary>
		private ComboBox comboBoxDrive;
		private Button buttonShowFolderData;
		private TextBox textBoxMagentaDataFolder;
		private Label label14;
		private Button buttonShowFolderFirstMelo;
		private TextBox textBoxMagentaFirstMeloFolder;
		private Label label15;

		/// <summary>
		/// Items are added to each list before SelectedIndex is set, because an index past
		/// Items.Count throws. A stored index outside the filled list falls back to 0, and stays -1
		/// when the list is empty.
		/// </summary>
		public DFConfOptionForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// MIDI入力デバイス
			int i;
			// Device ID i goes to list position i, so SelectedIndex can be saved directly as the
			// device ID.
			for( i=0; i<MidControl._iInDevNum; i++ ) {

				// デバイス名取得
				string sDevName = MidControl.getMIDIInDeviceName( i );

				// 追加
				comboBoxInDevice.Items.Add( sDevName );
			}

			// 設定されているデバイス取得
			if( ( ComDatas._oConfManager._oOption._iInMidIDNum >= 0 ) && ( ComDatas._oConfManager._oOption._iInMidIDNum < comboBoxInDevice.Items.Count ) ) {
				// Example: a stored 2 with three devices selects the third entry, while a stored 5
				// with three devices falls through to entry 0.
				comboBoxInDevice.SelectedIndex = ComDatas._oConfManager._oOption._iInMidIDNum;
			}else {
				// With no input devices the selection stays -1, and OK then stores -1, which later
				// means no input device is opened.
				if( comboBoxInDevice.Items.Count != 0 ) {
					comboBoxInDevice.SelectedIndex = 0;
				}
			}

			// MIDI出力デバイス
			for( i=0; i<MidControl._iOutDevNum; i++ ) {

				// デバイス名取得
				string sDevName = MidControl.getMIDIOutDeviceName( i );

				// 追加
				comboBoxOutDevice.Items.Add( sDevName );
			}

			// 設定されているデバイス取得
			if( ( ComDatas._oConfManager._oOption._iOutMidIDNum >= 0 ) && ( ComDatas._oConfManager._oOption._iOutMidIDNum < comboBoxOutDevice.Items.Count ) ) {
				// Same rule as for input: an in-range stored ID is selected, otherwise the first
				// device.
				comboBoxOutDevice.SelectedIndex = ComDatas._oConfManager._oOption._iOutMidIDNum;
			}else {
				if( comboBoxOutDevice.Items.Count != 0 ) {
					comboBoxOutDevice.SelectedIndex = 0;
				}
			}

			//---------------------------------------------------
			if( ComDatas._oVstPluginMgr._isHostProcess )
			{
				// WAVE入力ドライバ数取得
				ComDatas._oVstPluginMgr.sendMessage( EnVstProcType.EnVstProcType_WavInDriverNumReq, 0 );
				// The count is read right after the count request, and the two calls form a pair.
				// When _isHostProcess is false, both WAVE combos stay empty with SelectedIndex -1.
				vstShMemWavInDriverNum stWavInDriverNum = ComDatas._oVstPluginShMem.getWavInDriverNum();
				for( i=0; i<stWavInDriverNum._iWavInDriverCount; i++ )
				{
					// ドライバ情報取得
					ComDatas._oVstPluginMgr.sendMessage( EnVstProcType.EnVstProcType_WavInDriverReq, i );
					// Request i is followed by reading one info record, so combo position i equals
					// driver index i.
					vstShMemWavInDriverInfo stWavInDriverInfo = ComDatas._oVstPluginShMem.getWavInDriverInfo();

					// 追加
					comboBoxInWavDevice.Items.Add( stWavInDriverInfo._sDriverName );
				}

				// 設定されているデバイス取得
				if( ( ComDatas._oConfManager._oOption._iInWavIDNum >= 0 ) && ( ComDatas._oConfManager._oOption._iInWavIDNum < comboBoxInWavDevice.Items.Count ) )
				{
					// Setting SelectedIndex raises comboBoxInWavDevice_SelectedIndexChanged, which
					// sends a new driver request and resets the block-size range and value before
					// the stored block size is applied further down.
					comboBoxInWavDevice.SelectedIndex = ComDatas._oConfManager._oOption._iInWavIDNum;
				}
				else
				{
					if( comboBoxInWavDevice.Items.Count != 0 )
					{
						comboBoxInWavDevice.SelectedIndex = 0;
					}
				}
			}
			//---------------------------------------------------
			if( ComDatas._oVstPluginMgr._isHostProcess )
			{
				// WAVE出力ドライバ数取得
				ComDatas._oVstPluginMgr.sendMessage( EnVstProcType.EnVstProcType_WavOutDriverNumReq, 0 );
				// The output count is fetched the same way, with the count request and then the
				// shared-memory read.
				vstShMemWavOutDriverNum stWavOutDriverNum = ComDatas._oVstPluginShMem.getWavOutDriverNum();
				for( i=0; i<stWavOutDriverNum._iWavOutDriverCount; i++ )
				{
					// ドライバ情報取得
					ComDatas._oVstPluginMgr.sendMessage( EnVstProcType.EnVstProcType_WavOutDriverReq, i );
					vstShMemWavOutDriverInfo stWavOutDriverInfo = ComDatas._oVstPluginShMem.getWavOutDriverInfo();

					// 追加
					comboBoxOutWavDevice.Items.Add( stWavOutDriverInfo._sDriverName );
				}

				// 設定されているデバイス取得
				if( ( ComDatas._oConfManager._oOption._iOutWavIDNum >= 0 ) && ( ComDatas._oConfManager._oOption._iOutWavIDNum < comboBoxOutWavDevice.Items.Count ) )
				{
					// This raises comboBoxOutWavDevice_SelectedIndexChanged after the input
					// handler has run. The output driver's limits are applied last and are the
					// ones in force when the stored block size is checked.
					comboBoxOutWavDevice.SelectedIndex = ComDatas._oConfManager._oOption._iOutWavIDNum;
				}
				else
				{
					if( comboBoxOutWavDevice.Items.Count != 0 )
					{
						comboBoxOutWavDevice.SelectedIndex = 0;
					}
				}
			}
			//---------------------------------------------------
			// サンプルレート
			if((decimal)ComDatas._oConfManager._oOption._fSampleRate >= numericUpDownSampleRate.Minimum && (decimal)ComDatas._oConfManager._oOption._fSampleRate <= numericUpDownSampleRate.Maximum )
			{
				// Example: a stored 48000 is shown, while a stored 0 fails the range test and
				// 44100 stays.
				numericUpDownSampleRate.Value = (decimal)ComDatas._oConfManager._oOption._fSampleRate;
			}

			// バッファーサイズ
			if( ((decimal)ComDatas._oConfManager._oOption._iBlockSize) >= numericUpDownBlockSize.Minimum && ((decimal)ComDatas._oConfManager._oOption._iBlockSize) <= numericUpDownBlockSize.Maximum )
			{
				// This check uses the range left by the WAVE handlers, not the designer range. If
				// the output driver's maximum is 1024, a stored 2048 is skipped and the handler's
				// value remains.
				numericUpDownBlockSize.Value = (decimal)ComDatas._oConfManager._oOption._iBlockSize;
			}
			//---------------------------------------------------

			// 録音時メトロノームを鳴らすか
			checkBoxMetro.Checked = ComDatas._oConfManager._oOption._isRecMetro;

			// 録音中に再生を許可するか
			checkBoxPlayInRecord.Checked = ComDatas._oConfManager._oOption._isPlayInRec;

			// 録音での同時タイミング(ms)
			numericUpDownRecTiming.Value = (decimal)ComDatas._oConfManager._oOption._iRecTiming;

			// 録音データのベロシティを一定にするか
			checkBoxIsRecVel.Checked = ComDatas._oConfManager._oOption._isRecVel;

			// 録音データのベロシティ
			numericVelocity.Value = (decimal)ComDatas._oConfManager._oOption._usRecVel;

			// コードプログラムチェンジ
			dfSetNoteColorControl1.setProgramChange( ComDatas._oConfManager._oOption._usChordProgramChange );

			// コード BankSelect
			dfSetNoteColorControl1.checkBoxBankSelect.Checked = ComDatas._oConfManager._oOption._isChordBankSelect;
			// These bank-select controls are public members of the note-colour control and are
			// filled directly from the stored MSB and LSB.
			dfSetNoteColorControl1.numericUpDownMSBBankSelect.Value = (decimal)ComDatas._oConfManager._oOption._usBankMsbSelect;
			dfSetNoteColorControl1.numericUpDownLSBBankSelect.Value = (decimal)ComDatas._oConfManager._oOption._usBankLsbSelect;

			// 時間単位
			if( ComDatas._oConfManager._oOption._usTimeBase == 48 ) {
				// Any other stored value, for example 120, falls to position 3 and is saved as 480
				// on OK.
				comboBoxTimeBase.SelectedIndex = 0;
			}else if( ComDatas._oConfManager._oOption._usTimeBase == 96 ) {
				comboBoxTimeBase.SelectedIndex = 1;
			}else if( ComDatas._oConfManager._oOption._usTimeBase == 240 ) {
				comboBoxTimeBase.SelectedIndex = 2;
			}else if( ComDatas._oConfManager._oOption._usTimeBase == 480 ) {
				comboBoxTimeBase.SelectedIndex = 3;
			}else {

				// その他の場合
				comboBoxTimeBase.SelectedIndex = 3;
			}

			// 制御変更の精度
			numericControlPrecision.Value = ComDatas._oConfManager._oOption._iControlDrawPrecision;

			// カーソルの初期化
			checkBoxIsNoPlayCur.Checked = !ComDatas._oConfManager._oOption._isPlayCursor;

			// 言語
			if( ComDatas._oConfManager._oOption._sCultureName == "en-US" ) {
				radioButtonEnglish.Checked = true;
			}else {
				radioButtonJapanease.Checked = true;
			}
			// Driveリストの取得
			foreach( DriveInfo di in DriveInfo.GetDrives() ) {
				// Each DriveInfo name is listed as returned, including its trailing separator.
				comboBoxDrive.Items.Add( di.Name );
			}

			// Selectの選択
			for( i=0; i<comboBoxDrive.Items.Count; i++ ) {

				// The comparison is exact and case-sensitive, so "c:\" does not match "C:\".
				if( comboBoxDrive.Items[ i ].ToString() == ComDatas._oConfManager._oOption._sMagentaDrive ) {

					// Stops at the first match, so the stored drive selects at most one entry.
					comboBoxDrive.SelectedIndex = i;
					break;
				}
			}
			// Falls back to the first drive when the stored drive is absent. With no drives the
			// selection stays -1.
			if( comboBoxDrive.Items.Count > 0 ) {

				if( comboBoxDrive.SelectedIndex == -1 ) {
					comboBoxDrive.SelectedIndex = 0;
				}
			}

			// Magentaフォルダーの設定
			textBoxMagentaFolder.Text = ComDatas._oConfManager._oOption._sMagentaExecFolder;

			// 学習データフォルダの設定
			textBoxMagentaDataFolder.Text = ComDatas._oConfManager._oOption._sMagentaDataFolder;

			// 最初のフレーズデータ
			textBoxMagentaFirstMeloFolder.Text = ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder;
		}

		/// <summary>
		/// [OK]ボタン
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The wait cursor stays until the finally block resets it, whether saving succeeds or
			// throws.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// Passed by ref to the write call; if it is non-null when an exception reaches the
			// catch, the catch closes it.
			XmlTextWriter oXmlTextWriter= null;

			try
			{
				// オプション情報変更
				bool isOutMidDeviceChange = ( ComDatas._oConfManager._oOption._iOutMidIDNum != comboBoxOutDevice.SelectedIndex | false );
				// The change flags compare stored values with the controls, so they are computed
				// before the option fields are overwritten. The "| false" term leaves each result
				// unchanged.
				bool isInMidDeviceChange = ( ComDatas._oConfManager._oOption._iInMidIDNum != comboBoxInDevice.SelectedIndex | false );

				//---------------------------------------------------
				bool isWavDeviceChange = ( ComDatas._oConfManager._oOption._iInWavIDNum != comboBoxInWavDevice.SelectedIndex 
				                           | ComDatas._oConfManager._oOption._iOutWavIDNum != comboBoxOutWavDevice.SelectedIndex 
				                           | ComDatas._oConfManager._oOption._fSampleRate != (float)numericUpDownSampleRate.Value 
				                           | ComDatas._oConfManager._oOption._iBlockSize != (int)numericUpDownBlockSize.Value 
				                         );
				//---------------------------------------------------

				// MIDI出力デバイス
				ComDatas._oConfManager._oOption._iOutMidIDNum = comboBoxOutDevice.SelectedIndex;
				// MIDI入力デバイス
				ComDatas._oConfManager._oOption._iInMidIDNum = comboBoxInDevice.SelectedIndex;
				//---------------------------------------------------
				// WAVE入力デバイス
				ComDatas._oConfManager._oOption._iInWavIDNum = comboBoxInWavDevice.SelectedIndex;
				// WAVE出力デバイス
				ComDatas._oConfManager._oOption._iOutWavIDNum = comboBoxOutWavDevice.SelectedIndex;

				// サンプルレート
				ComDatas._oConfManager._oOption._fSampleRate = (float)numericUpDownSampleRate.Value;

				// バッファサイズ
				ComDatas._oConfManager._oOption._iBlockSize = (int)numericUpDownBlockSize.Value;
				//---------------------------------------------------

				// 録音時メトロノームを鳴らすか
				ComDatas._oConfManager._oOption._isRecMetro = checkBoxMetro.Checked;

				// 録音中に再生を許可するか
				ComDatas._oConfManager._oOption._isPlayInRec = checkBoxPlayInRecord.Checked;

				// 録音での同時タイミング(ms)
				ComDatas._oConfManager._oOption._iRecTiming = (int)numericUpDownRecTiming.Value;

				// 録音データのベロシティを一定にするか
				ComDatas._oConfManager._oOption._isRecVel = checkBoxIsRecVel.Checked;

				// 録音データのベロシティ
				ComDatas._oConfManager._oOption._usRecVel = (ushort)numericVelocity.Value;

				// コードプログラムチェンジ
				ComDatas._oConfManager._oOption._usChordProgramChange = dfSetNoteColorControl1.getProgramChange();

				// コード BankSelect
				ComDatas._oConfManager._oOption._isChordBankSelect = dfSetNoteColorControl1.checkBoxBankSelect.Checked;
				// Casting the decimal to ushort drops any fraction; these controls hold whole
				// numbers.
				ComDatas._oConfManager._oOption._usBankMsbSelect = (ushort)dfSetNoteColorControl1.numericUpDownMSBBankSelect.Value;
				ComDatas._oConfManager._oOption._usBankLsbSelect = (ushort)dfSetNoteColorControl1.numericUpDownLSBBankSelect.Value;

				// 時間単位
				switch( comboBoxTimeBase.SelectedIndex ) {
				// No default branch: a selection of -1 would leave _usTimeBase unchanged, though
				// the constructor always selects 0 to 3.
				case 0:
					ComDatas._oConfManager._oOption._usTimeBase = 48;
					break;
				case 1:
					ComDatas._oConfManager._oOption._usTimeBase = 96;
					break;
				case 2:
					ComDatas._oConfManager._oOption._usTimeBase = 240;
					break;
				case 3:
					ComDatas._oConfManager._oOption._usTimeBase = 480;
					break;
				}

				// 制御変更の精度
				ComDatas._oConfManager._oOption._iControlDrawPrecision = (int)numericControlPrecision.Value;

				// カーソルの初期化
				ComDatas._oConfManager._oOption._isPlayCursor = !checkBoxIsNoPlayCur.Checked;

				// 言語
				if( radioButtonJapanease.Checked ) {
					// Language is decided only by the Japanese radio button, so any other state
					// saves "en-US".
					ComDatas._oConfManager._oOption._sCultureName = "ja-JP";
				}else {
					ComDatas._oConfManager._oOption._sCultureName = "en-US";
				}

				//Driveの取得
				if( comboBoxDrive.SelectedIndex != -1 ) {
					// With no drive selected, the stored drive string is left as it was.
					ComDatas._oConfManager._oOption._sMagentaDrive = comboBoxDrive.SelectedItem.ToString();
				}

				// Magentaフォルダの取得
				ComDatas._oConfManager._oOption._sMagentaExecFolder = textBoxMagentaFolder.Text;

				// 学習データフォルダの取得
				ComDatas._oConfManager._oOption._sMagentaDataFolder = textBoxMagentaDataFolder.Text;

				// 最初のフレーズデータ
				ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder = textBoxMagentaFirstMeloFolder.Text;

				//　MIDI出力デバイス変更
				if( isOutMidDeviceChange ) {

					// デバイスクローズ
					ComDatas._oPlayControlMgr.outDeviceClose();

					// デバイスオープン
					if( !ComDatas._oPlayControlMgr.outDeviceOpen( ComDatas._oConfManager._oOption._iOutMidIDNum ) ) {
						// An output open failure only shows a message: saving and closing still go
						// ahead.
						MessageBox.Show( MidException.DF_ERR_NOT_OPEN_OUT_DEVICE, "", MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}

				//　MIDI入力デバイス変更
				if( isInMidDeviceChange ) {

					// デバイスクローズ
					ComDatas._oPlayControlMgr.inDeviceClose();

					// デバイスオープン
					if( ( ComDatas._oConfManager._oOption._iInMidIDNum != -1 ) && !ComDatas._oPlayControlMgr.inDeviceOpen( ComDatas._oConfManager._oOption._iInMidIDNum ) ) {
						// An input ID of -1 closes the current device and opens nothing, so no
						// error appears for "no device".
						MessageBox.Show( MidException.DF_ERR_NOT_OPEN_IN_DEVICE, "", MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
				//---------------------------------------------------
				//　WAVE入出力デバイス変更
				if( isWavDeviceChange )
				{
					// エンジンが実行中か取得
					bool isEngineStart = ComDatas._oVstPluginMgr._isEngineStart;
					// エンジンを止める
					ComDatas._oVstPluginMgr.engineStop();
					// メモリマップトファイル情報の同期・初期化
					ComDatas._oVstPluginShMem.setMuLogicalInit();

					// デバイスオープン
					ComDatas._oVstPluginMgr.sendMessage( EnVstProcType.EnVstProcType_DevReOpen, 0 );
					// The result is read from shared memory after the DevReOpen request. A return
					// code of 1 is treated as success.
					vstShMemRes stShMemRes = ComDatas._oVstPluginShMem.getResData();
					// On any other code the engine stays stopped and is marked disabled, whatever
					// its state before.
					if( stShMemRes._stVstShMemHeader._iRetCode != 1 )
					{
						// エラーメッセージ表示
						MessageBox.Show( String.Format("{0} RetCode=[{1}]", stShMemRes._sErrMsg, stShMemRes._stVstShMemHeader._iRetCode ),
						                      "", MessageBoxButtons.OK, MessageBoxIcon.Error );

						// エンジン無効にする
						ComDatas._oMuLogical.setEngineEnabled(false);
					}
					else
					{
						// エンジン有効にする
						ComDatas._oMuLogical.setEngineEnabled(true);

						// The engine is restarted only if it was running before engineStop.
						// Otherwise it is enabled but left stopped.
						if( isEngineStart )
						{
							// 途中で止めてたものを再開
							ComDatas._oVstPluginMgr.engineStart();
						}
					}
				}
				//---------------------------------------------------

				// 保存
				ComDatas._oConfManager.write( ref oXmlTextWriter, ConfManager.EnConfType.EnConfType_Option );

				// オプション画面を閉じる
				Close();
			}
			catch( System.Exception oException )
			{
				// If the write call threw after opening a writer, this closes it before the error
				// is shown; the form then stays open.
				if( oXmlTextWriter != null )
				{
					oXmlTextWriter.Close();
				}

				// エラー表示
				ComOperation.exception(oException);
			}
			finally
			{
				// Resets the cursor on every path, including after Close has already run.
				this.Cursor = System.Windows.Forms.Cursors.Arrow;
			}
		}

		/// <summary>
		/// Nothing is written to the options, so control edits are dropped. Driver requests already
		/// sent by the WAVE combo handlers are not undone.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// ダイアログを閉じる
			try
			{
				// Close hands the dialog's shutdown to WinForms; any exception is reported through
				// ComOperation.exception.
				Close();
			}
			catch( System.Exception oException )
			{
				// エラー表示
				ComOperation.exception(oException);
			}
		}

		/// <summary>
		/// リソースに後片付けをします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container only on an explicit dispose. The base class then
			// disposes the child controls.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFConfOptionForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.radioButtonEnglish = new System.Windows.Forms.RadioButton();
			this.radioButtonJapanease = new System.Windows.Forms.RadioButton();
			this.checkBoxIsNoPlayCur = new System.Windows.Forms.CheckBox();
			this.numericControlPrecision = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxTimeBase = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.dfSetNoteColorControl1 = new MuLogicalSet.DFSetNoteColorControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxOutDevice = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxInDevice = new System.Windows.Forms.ComboBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.labelPreferredBlockSize = new System.Windows.Forms.Label();
			this.numericUpDownBlockSize = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.numericUpDownSampleRate = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxOutWavDevice = new System.Windows.Forms.ComboBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBoxInWavDevice = new System.Windows.Forms.ComboBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkBoxMetro = new System.Windows.Forms.CheckBox();
			this.numericUpDownRecTiming = new System.Windows.Forms.NumericUpDown();
			this.checkBoxPlayInRecord = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.numericVelocity = new System.Windows.Forms.NumericUpDown();
			this.checkBoxIsRecVel = new System.Windows.Forms.CheckBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.comboBoxDrive = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonShowFolderFirstMelo = new System.Windows.Forms.Button();
			this.buttonShowFolderData = new System.Windows.Forms.Button();
			this.buttonShowFolderMagenta = new System.Windows.Forms.Button();
			this.textBoxMagentaFirstMeloFolder = new System.Windows.Forms.TextBox();
			this.textBoxMagentaDataFolder = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxMagentaFolder = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tabPage2.SuspendLayout();
			this.groupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericControlPrecision)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlockSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleRate)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecTiming)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericVelocity)).BeginInit();
			this.tabPage5.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.BackColor = System.Drawing.Color.White;
			this.tabPage2.Controls.Add(this.groupBox8);
			this.tabPage2.Controls.Add(this.checkBoxIsNoPlayCur);
			this.tabPage2.Controls.Add(this.numericControlPrecision);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Controls.Add(this.comboBoxTimeBase);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Name = "tabPage2";
			// 
			// groupBox8
			// 
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Controls.Add(this.radioButtonEnglish);
			this.groupBox8.Controls.Add(this.radioButtonJapanease);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// radioButtonEnglish
			// 
			resources.ApplyResources(this.radioButtonEnglish, "radioButtonEnglish");
			this.radioButtonEnglish.Name = "radioButtonEnglish";
			this.radioButtonEnglish.TabStop = true;
			this.radioButtonEnglish.UseVisualStyleBackColor = true;
			// 
			// radioButtonJapanease
			// 
			resources.ApplyResources(this.radioButtonJapanease, "radioButtonJapanease");
			this.radioButtonJapanease.Name = "radioButtonJapanease";
			this.radioButtonJapanease.TabStop = true;
			this.radioButtonJapanease.UseVisualStyleBackColor = true;
			// 
			// checkBoxIsNoPlayCur
			// 
			resources.ApplyResources(this.checkBoxIsNoPlayCur, "checkBoxIsNoPlayCur");
			this.checkBoxIsNoPlayCur.Name = "checkBoxIsNoPlayCur";
			this.checkBoxIsNoPlayCur.UseVisualStyleBackColor = true;
			// 
			// numericControlPrecision
			// 
			resources.ApplyResources(this.numericControlPrecision, "numericControlPrecision");
			this.numericControlPrecision.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericControlPrecision.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericControlPrecision.Name = "numericControlPrecision";
			this.numericControlPrecision.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// comboBoxTimeBase
			// 
			resources.ApplyResources(this.comboBoxTimeBase, "comboBoxTimeBase");
			this.comboBoxTimeBase.FormattingEnabled = true;
			this.comboBoxTimeBase.Items.AddRange(new object[] {
            resources.GetString("comboBoxTimeBase.Items"),
            resources.GetString("comboBoxTimeBase.Items1"),
            resources.GetString("comboBoxTimeBase.Items2"),
            resources.GetString("comboBoxTimeBase.Items3")});
			this.comboBoxTimeBase.Name = "comboBoxTimeBase";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// tabPage3
			// 
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.BackColor = System.Drawing.Color.White;
			this.tabPage3.Controls.Add(this.label6);
			this.tabPage3.Controls.Add(this.dfSetNoteColorControl1);
			this.tabPage3.Name = "tabPage3";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// dfSetNoteColorControl1
			// 
			resources.ApplyResources(this.dfSetNoteColorControl1, "dfSetNoteColorControl1");
			this.dfSetNoteColorControl1.Name = "dfSetNoteColorControl1";
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.BackColor = System.Drawing.Color.White;
			this.tabPage1.Controls.Add(this.groupBox7);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Name = "tabPage1";
			// 
			// groupBox7
			// 
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Controls.Add(this.label2);
			this.groupBox7.Controls.Add(this.comboBoxOutDevice);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// comboBoxOutDevice
			// 
			resources.ApplyResources(this.comboBoxOutDevice, "comboBoxOutDevice");
			this.comboBoxOutDevice.FormattingEnabled = true;
			this.comboBoxOutDevice.Name = "comboBoxOutDevice";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.comboBoxInDevice);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBoxInDevice
			// 
			resources.ApplyResources(this.comboBoxInDevice, "comboBoxInDevice");
			this.comboBoxInDevice.FormattingEnabled = true;
			this.comboBoxInDevice.Name = "comboBoxInDevice";
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage6
			// 
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Controls.Add(this.groupBox5);
			this.tabPage6.Controls.Add(this.groupBox4);
			this.tabPage6.Controls.Add(this.groupBox6);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Controls.Add(this.labelPreferredBlockSize);
			this.groupBox5.Controls.Add(this.numericUpDownBlockSize);
			this.groupBox5.Controls.Add(this.label11);
			this.groupBox5.Controls.Add(this.numericUpDownSampleRate);
			this.groupBox5.Controls.Add(this.label10);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// labelPreferredBlockSize
			// 
			resources.ApplyResources(this.labelPreferredBlockSize, "labelPreferredBlockSize");
			this.labelPreferredBlockSize.Name = "labelPreferredBlockSize";
			// 
			// numericUpDownBlockSize
			// 
			resources.ApplyResources(this.numericUpDownBlockSize, "numericUpDownBlockSize");
			this.numericUpDownBlockSize.Increment = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numericUpDownBlockSize.Maximum = new decimal(new int[] {
            6400,
            0,
            0,
            0});
			this.numericUpDownBlockSize.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.numericUpDownBlockSize.Name = "numericUpDownBlockSize";
			this.numericUpDownBlockSize.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// numericUpDownSampleRate
			// 
			resources.ApplyResources(this.numericUpDownSampleRate, "numericUpDownSampleRate");
			this.numericUpDownSampleRate.Maximum = new decimal(new int[] {
            192000,
            0,
            0,
            0});
			this.numericUpDownSampleRate.Minimum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
			this.numericUpDownSampleRate.Name = "numericUpDownSampleRate";
			this.numericUpDownSampleRate.Value = new decimal(new int[] {
            44100,
            0,
            0,
            0});
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// groupBox4
			// 
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.comboBoxOutWavDevice);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// comboBoxOutWavDevice
			// 
			resources.ApplyResources(this.comboBoxOutWavDevice, "comboBoxOutWavDevice");
			this.comboBoxOutWavDevice.FormattingEnabled = true;
			this.comboBoxOutWavDevice.Name = "comboBoxOutWavDevice";
			this.comboBoxOutWavDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxOutWavDevice_SelectedIndexChanged);
			// 
			// groupBox6
			// 
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.comboBoxInWavDevice);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// comboBoxInWavDevice
			// 
			resources.ApplyResources(this.comboBoxInWavDevice, "comboBoxInWavDevice");
			this.comboBoxInWavDevice.FormattingEnabled = true;
			this.comboBoxInWavDevice.Name = "comboBoxInWavDevice";
			this.comboBoxInWavDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxInWavDevice_SelectedIndexChanged);
			// 
			// tabPage4
			// 
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Controls.Add(this.groupBox3);
			this.tabPage4.Controls.Add(this.groupBox1);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.checkBoxMetro);
			this.groupBox3.Controls.Add(this.numericUpDownRecTiming);
			this.groupBox3.Controls.Add(this.checkBoxPlayInRecord);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// checkBoxMetro
			// 
			resources.ApplyResources(this.checkBoxMetro, "checkBoxMetro");
			this.checkBoxMetro.Name = "checkBoxMetro";
			this.checkBoxMetro.UseVisualStyleBackColor = true;
			// 
			// numericUpDownRecTiming
			// 
			resources.ApplyResources(this.numericUpDownRecTiming, "numericUpDownRecTiming");
			this.numericUpDownRecTiming.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.numericUpDownRecTiming.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
			this.numericUpDownRecTiming.Name = "numericUpDownRecTiming";
			// 
			// checkBoxPlayInRecord
			// 
			resources.ApplyResources(this.checkBoxPlayInRecord, "checkBoxPlayInRecord");
			this.checkBoxPlayInRecord.Name = "checkBoxPlayInRecord";
			this.checkBoxPlayInRecord.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.numericVelocity);
			this.groupBox1.Controls.Add(this.checkBoxIsRecVel);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// numericVelocity
			// 
			resources.ApplyResources(this.numericVelocity, "numericVelocity");
			this.numericVelocity.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.numericVelocity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericVelocity.Name = "numericVelocity";
			this.numericVelocity.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// checkBoxIsRecVel
			// 
			resources.ApplyResources(this.checkBoxIsRecVel, "checkBoxIsRecVel");
			this.checkBoxIsRecVel.Name = "checkBoxIsRecVel";
			this.checkBoxIsRecVel.UseVisualStyleBackColor = true;
			this.checkBoxIsRecVel.CheckedChanged += new System.EventHandler(this.checkBoxIsRecVel_CheckedChanged);
			// 
			// tabPage5
			// 
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Controls.Add(this.comboBoxDrive);
			this.tabPage5.Controls.Add(this.label12);
			this.tabPage5.Controls.Add(this.buttonShowFolderFirstMelo);
			this.tabPage5.Controls.Add(this.buttonShowFolderData);
			this.tabPage5.Controls.Add(this.buttonShowFolderMagenta);
			this.tabPage5.Controls.Add(this.textBoxMagentaFirstMeloFolder);
			this.tabPage5.Controls.Add(this.textBoxMagentaDataFolder);
			this.tabPage5.Controls.Add(this.label15);
			this.tabPage5.Controls.Add(this.label14);
			this.tabPage5.Controls.Add(this.textBoxMagentaFolder);
			this.tabPage5.Controls.Add(this.label5);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// comboBoxDrive
			// 
			resources.ApplyResources(this.comboBoxDrive, "comboBoxDrive");
			this.comboBoxDrive.FormattingEnabled = true;
			this.comboBoxDrive.Name = "comboBoxDrive";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// buttonShowFolderFirstMelo
			// 
			resources.ApplyResources(this.buttonShowFolderFirstMelo, "buttonShowFolderFirstMelo");
			this.buttonShowFolderFirstMelo.Name = "buttonShowFolderFirstMelo";
			this.buttonShowFolderFirstMelo.UseVisualStyleBackColor = true;
			this.buttonShowFolderFirstMelo.Click += new System.EventHandler(this.buttonShowFolderFirstMelo_Click);
			// 
			// buttonShowFolderData
			// 
			resources.ApplyResources(this.buttonShowFolderData, "buttonShowFolderData");
			this.buttonShowFolderData.Name = "buttonShowFolderData";
			this.buttonShowFolderData.UseVisualStyleBackColor = true;
			this.buttonShowFolderData.Click += new System.EventHandler(this.buttonShowFolderData_Click);
			// 
			// buttonShowFolderMagenta
			// 
			resources.ApplyResources(this.buttonShowFolderMagenta, "buttonShowFolderMagenta");
			this.buttonShowFolderMagenta.Name = "buttonShowFolderMagenta";
			this.buttonShowFolderMagenta.UseVisualStyleBackColor = true;
			this.buttonShowFolderMagenta.Click += new System.EventHandler(this.buttonShowFolderMagenta_Click);
			// 
			// textBoxMagentaFirstMeloFolder
			// 
			resources.ApplyResources(this.textBoxMagentaFirstMeloFolder, "textBoxMagentaFirstMeloFolder");
			this.textBoxMagentaFirstMeloFolder.Name = "textBoxMagentaFirstMeloFolder";
			// 
			// textBoxMagentaDataFolder
			// 
			resources.ApplyResources(this.textBoxMagentaDataFolder, "textBoxMagentaDataFolder");
			this.textBoxMagentaDataFolder.Name = "textBoxMagentaDataFolder";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// textBoxMagentaFolder
			// 
			resources.ApplyResources(this.textBoxMagentaFolder, "textBoxMagentaFolder");
			this.textBoxMagentaFolder.Name = "textBoxMagentaFolder";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// DFConfOptionForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DFConfOptionForm";
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericControlPrecision)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlockSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleRate)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecTiming)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericVelocity)).EndInit();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Accepts the digits 0 to 9 and backspace (0x8). Every other key sets Handled, so the text
		/// box ignores it: '7' is typed, '-' is dropped.
		/// </summary>
		private void textBoxControlTickUnit_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// 入力は[0-9]のみ可能
				if( ( e.KeyChar >= '0' && e.KeyChar <= '9' ) ) {
					return;
				}else if( e.KeyChar == 0x8 ) {

					// BackSpaceは処理する
					return;
				}

				// 入力を破棄する
				e.Handled = true;
			}
			catch( System.Exception oException )
			{
				// エラー表示
				ComOperation.exception(oException);
			}
		}

		private void checkBoxIsRecVel_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Only enables or disables the velocity box; OK still saves its value in both
				// states.
				if( checkBoxIsRecVel.Checked ) {
					numericVelocity.Enabled = true;
				}else {
					numericVelocity.Enabled = false;
				}
			}
			catch( System.Exception oException )
			{
				// エラー表示
				ComOperation.exception(oException);
			}
		}
		//---------------------------------------------

		private void comboBoxInWavDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// デバイスドライバ情報変更
				int iIndex = comboBoxInWavDevice.SelectedIndex;
				// Requests the info for the chosen driver and reads it back from shared memory
				// next. The result drives the label and the block-size limits below.
				ComDatas._oVstPluginMgr.sendMessage( EnVstProcType.EnVstProcType_WavInDriverReq, iIndex );

				// ドライバ情報取得
				vstShMemWavInDriverInfo stWavInDriverInfo = ComDatas._oVstPluginShMem.getWavInDriverInfo();

				// 推奨バッファサイズが設定されている時
				if(stWavInDriverInfo._iPreferredBlockSize != 0)
				{
					// Example: a preferred size of 512 shows "※推奨 512".
					String sPreferred = String.Format( "※推奨 {0}", stWavInDriverInfo._iPreferredBlockSize );
					labelPreferredBlockSize.Text = sPreferred;
					// The preferred size is written before Minimum and Maximum are updated for
					// this driver. NumericUpDown.Value must lie inside the current
					// Minimum..Maximum, or the setter throws, so the current limits are first
					// widened to include it.
					numericUpDownBlockSize.Maximum = Math.Max( numericUpDownBlockSize.Maximum, (decimal)stWavInDriverInfo._iPreferredBlockSize );
					// Example: with range 128 to 6400 and a preferred 64, Minimum drops to 64 and
					// Value becomes 64. If the driver's minimum is 0, Minimum is then reset to
					// 128, which raises Value to 128.
					numericUpDownBlockSize.Minimum = Math.Min( numericUpDownBlockSize.Minimum, (decimal)stWavInDriverInfo._iPreferredBlockSize );
					numericUpDownBlockSize.Value = (decimal)stWavInDriverInfo._iPreferredBlockSize;
				}
				else
				{
					// With no preferred size the current value is kept and only clamped by the
					// limits set below.
					labelPreferredBlockSize.Text = "";
				}

				// 許容バッファサイズ最小
				if( stWavInDriverInfo._iPreferredBlockSize == 0 && stWavInDriverInfo._iMinBlockSize != 0 && numericUpDownBlockSize.Value < (Decimal)stWavInDriverInfo._iMinBlockSize )
				{
					// Without a preferred size, the value is pulled up to the driver minimum
					// before Minimum changes. Example: value 256 with minimum 512 becomes 512.
					numericUpDownBlockSize.Value = (Decimal)stWavInDriverInfo._iMinBlockSize;
				}
				if( stWavInDriverInfo._iMinBlockSize != 0 )
				{
					numericUpDownBlockSize.Minimum = (Decimal)stWavInDriverInfo._iMinBlockSize;
				}
				else
				{
					// A driver minimum of 0 means none reported, so 128 is used as the lower
					// bound.
					numericUpDownBlockSize.Minimum = 128;
				}

				// 許容バッファサイズ最大
				if( stWavInDriverInfo._iPreferredBlockSize == 0 && stWavInDriverInfo._iMaxBlockSize != 0 && numericUpDownBlockSize.Value > (Decimal)stWavInDriverInfo._iMaxBlockSize )
				{
					// Example: without a preferred size, a value of 2048 with a driver maximum of
					// 1024 is lowered to 1024.
					numericUpDownBlockSize.Value = (Decimal)stWavInDriverInfo._iMaxBlockSize;
				}
				if( stWavInDriverInfo._iMaxBlockSize != 0 )
				{
					numericUpDownBlockSize.Maximum = (Decimal)stWavInDriverInfo._iMaxBlockSize;
				}
				else
				{
					// A driver maximum of 0 falls back to 11024, which differs from the designer's
					// 6400, so after any driver selection values up to 11024 are allowed.
					numericUpDownBlockSize.Maximum = 11024;
				}
			}
			catch( System.Exception oException )
			{
				// エラー表示
				ComOperation.exception(oException);
			}
		}

		private void comboBoxOutWavDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// デバイスドライバ情報変更
				int iIndex = comboBoxOutWavDevice.SelectedIndex;
				// Follows the same steps as the input handler. Both handlers write the same label
				// and block-size control, so whichever combo changed last sets the range.
				ComDatas._oVstPluginMgr.sendMessage( EnVstProcType.EnVstProcType_WavOutDriverReq, iIndex );

				// ドライバ情報取得
				vstShMemWavOutDriverInfo stWavOutDriverInfo = ComDatas._oVstPluginShMem.getWavOutDriverInfo();

				// 推奨バッファサイズが設定されている時
				if(stWavOutDriverInfo._iPreferredBlockSize != 0)
				{
					String sPreferred = String.Format( "※推奨 {0}", stWavOutDriverInfo._iPreferredBlockSize );
					labelPreferredBlockSize.Text = sPreferred;
					// Widens the current limits to hold the preferred size before Value is set, as
					// in the input handler.
					numericUpDownBlockSize.Maximum = Math.Max( numericUpDownBlockSize.Maximum, (decimal)stWavOutDriverInfo._iPreferredBlockSize );
					numericUpDownBlockSize.Minimum = Math.Min( numericUpDownBlockSize.Minimum, (decimal)stWavOutDriverInfo._iPreferredBlockSize );
					numericUpDownBlockSize.Value = (decimal)stWavOutDriverInfo._iPreferredBlockSize;
				}
				else
				{
					// Clears the preferred-size text when this driver reports none.
					labelPreferredBlockSize.Text = "";
				}

				// 許容バッファサイズ最小
				if( stWavOutDriverInfo._iPreferredBlockSize == 0 && stWavOutDriverInfo._iMinBlockSize != 0 && numericUpDownBlockSize.Value < (Decimal)stWavOutDriverInfo._iMinBlockSize )
				{
					// Pulls the value up to this driver's minimum when no preferred size was
					// applied.
					numericUpDownBlockSize.Value = (decimal)stWavOutDriverInfo._iMinBlockSize;
				}
				if( stWavOutDriverInfo._iMinBlockSize != 0 )
				{
					numericUpDownBlockSize.Minimum = (decimal)stWavOutDriverInfo._iMinBlockSize;
				}
				else
				{
					// A reported minimum of 0 falls back to 128.
					numericUpDownBlockSize.Minimum = 128;
				}

				// 許容バッファサイズ最大
				if( stWavOutDriverInfo._iPreferredBlockSize == 0 && stWavOutDriverInfo._iMaxBlockSize != 0 && numericUpDownBlockSize.Value > (decimal)stWavOutDriverInfo._iMaxBlockSize )
				{
					numericUpDownBlockSize.Value = (decimal)stWavOutDriverInfo._iMaxBlockSize;
				}
				if( stWavOutDriverInfo._iMaxBlockSize != 0 )
				{
					// If Maximum is set below the current value, NumericUpDown lowers the value to
					// the new Maximum.
					numericUpDownBlockSize.Maximum = (Decimal)stWavOutDriverInfo._iMaxBlockSize;
				}
				else
				{
					// A reported maximum of 0 falls back to 11024.
					numericUpDownBlockSize.Maximum = 11024;
				}
			}
			catch( System.Exception oException )
			{
				// エラー表示
				ComOperation.exception(oException);
			}
		}

		//---------------------------------------------

		private void buttonShowFolderMagenta_Click(object sender, EventArgs e)
		{
			// The text box changes only when the dialog returns OK, so cancelling keeps the
			// previous path. The path is not checked here and is saved verbatim on OK.
			try {

				// インスタンス生成
				FolderBrowserDialog fbd = new FolderBrowserDialog();

				// タイトル表示
				fbd.Description = "Magentaの実行フォルダの設定";

				// 新しいファイルを作成するボタンの表示
				fbd.ShowNewFolderButton = true;

				// フォルダーを選択
				if( fbd.ShowDialog() == DialogResult.OK ) {

					// フォルダーのパス取得
					textBoxMagentaFolder.Text = fbd.SelectedPath;
				}

				// 解放
				fbd.Dispose();
			}
			catch( System.Exception oException ) {

				// エラー表示
				ComOperation.exception( oException );
			}
		}

		/// <summary>
		/// Same pattern for the data folder: the text box is updated only when the dialog returns
		/// OK.
		/// </summary>
		private void buttonShowFolderData_Click( object sender, EventArgs e )
		{
			try {

				// インスタンス生成
				FolderBrowserDialog fbd = new FolderBrowserDialog();

				// タイトル表示
				fbd.Description = "学習データフォルダの設定";

				// 新しいファイルを作成するボタンの表示
				fbd.ShowNewFolderButton = true;

				// フォルダーを選択
				if( fbd.ShowDialog() == DialogResult.OK ) {

					// フォルダーのパス取得
					textBoxMagentaDataFolder.Text = fbd.SelectedPath;
				}

				// 解放
				fbd.Dispose();
			}
			catch( System.Exception oException ) {

				// エラー表示
				ComOperation.exception( oException );
			}
		}

		/// <summary>
		/// Same pattern for the first-phrase folder. The chosen path is saved when OK is pressed on
		/// the options dialog.
		/// </summary>
		private void buttonShowFolderFirstMelo_Click( object sender, EventArgs e )
		{
			try {

				// インスタンス生成
				FolderBrowserDialog fbd = new FolderBrowserDialog();

				// タイトル表示
				fbd.Description = "初めのフレーズデータの設定";

				// 新しいファイルを作成するボタンの表示
				fbd.ShowNewFolderButton = true;

				// フォルダーを選択
				if( fbd.ShowDialog() == DialogResult.OK ) {

					// フォルダーのパス取得
					textBoxMagentaFirstMeloFolder.Text = fbd.SelectedPath;
				}

				// 解放
				fbd.Dispose();
			}
			catch( System.Exception oException ) {

				// エラー表示
				ComOperation.exception( oException );
			}
		}
	}
}
