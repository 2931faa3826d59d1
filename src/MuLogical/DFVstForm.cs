/*
 * Two dialogs manage VST plugins. DFVstPluginForm edits up to 8 plugin directories and two startup
 * flags, loading them from the shared option config in ComDatas._oConfManager and writing them
 * back when Set is pressed. Its Load button passes the listed directories to a modal
 * MuLogicalWaitForm, then re-matches any open DAW file and restarts the engine if it was running
 * before. DFVstPluginInfoForm shows one plugin's fields and builds a program menu in groups of 15.
 * Program changes and fxb bank load/save are each sent by first filling _oVstPluginShMem, then
 * calling _oVstPluginMgr.sendMessage with the plugin's handle number, then reading the
 * shared-memory result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace MuLogical
{
	// ********************************
	// VSTモジュール読み込みフォーム
	// ********************************
	public class DFVstPluginForm : Form
	{
		// ********************************
		// フォームデザイナ作成メンバ変数
		// ********************************
		// フォームデザイナ変数
		private IContainer components = null;
		/// <summary>
		/// Enabled only while a list row is selected, because buttonDirDelete_Click removes the
		/// item at SelectedIndex.
		/// </summary>
		private Button buttonDirDelete;
		private Button buttonDirAdd;
		/// <summary>
		/// Holds plain directory path strings; buttonSet_Click casts each item back to string.
		/// </summary>
		private ListBox listBoxPluginDir;
		private Button buttonPluginLoad;
		private Button buttonClose;
		/// <summary>
		/// Marks unsaved edits: adding, deleting or toggling a checkbox enables it, and a write
		/// that returns without error disables it again.
		/// </summary>
		private Button buttonSet;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private CheckBox checkBoxInitPluginRun;
		private CheckBox checkBoxInitPluginRead;

		// ********************************
		// フォームデザイナ作成メンバ関数
		// ********************************

		// リソースの後始末
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナーのサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFVstPluginForm));
			this.buttonDirDelete = new System.Windows.Forms.Button();
			this.buttonDirAdd = new System.Windows.Forms.Button();
			this.listBoxPluginDir = new System.Windows.Forms.ListBox();
			this.buttonPluginLoad = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonSet = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxInitPluginRun = new System.Windows.Forms.CheckBox();
			this.checkBoxInitPluginRead = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonDirDelete
			// 
			resources.ApplyResources(this.buttonDirDelete, "buttonDirDelete");
			this.buttonDirDelete.Name = "buttonDirDelete";
			this.buttonDirDelete.UseVisualStyleBackColor = true;
			this.buttonDirDelete.Click += new System.EventHandler(this.buttonDirDelete_Click);
			// 
			// buttonDirAdd
			// 
			resources.ApplyResources(this.buttonDirAdd, "buttonDirAdd");
			this.buttonDirAdd.Name = "buttonDirAdd";
			this.buttonDirAdd.UseVisualStyleBackColor = true;
			this.buttonDirAdd.Click += new System.EventHandler(this.buttonDirAdd_Click);
			// 
			// listBoxPluginDir
			// 
			resources.ApplyResources(this.listBoxPluginDir, "listBoxPluginDir");
			this.listBoxPluginDir.FormattingEnabled = true;
			this.listBoxPluginDir.Name = "listBoxPluginDir";
			this.listBoxPluginDir.SelectedIndexChanged += new System.EventHandler(this.listBoxPluginDir_SelectedIndexChanged);
			// 
			// buttonPluginLoad
			// 
			resources.ApplyResources(this.buttonPluginLoad, "buttonPluginLoad");
			this.buttonPluginLoad.Name = "buttonPluginLoad";
			this.buttonPluginLoad.UseVisualStyleBackColor = true;
			this.buttonPluginLoad.Click += new System.EventHandler(this.buttonPluginLoad_Click);
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonSet
			// 
			resources.ApplyResources(this.buttonSet, "buttonSet");
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.UseVisualStyleBackColor = true;
			this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.listBoxPluginDir);
			this.groupBox1.Controls.Add(this.buttonDirDelete);
			this.groupBox1.Controls.Add(this.buttonDirAdd);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.checkBoxInitPluginRun);
			this.groupBox2.Controls.Add(this.checkBoxInitPluginRead);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// checkBoxInitPluginRun
			// 
			resources.ApplyResources(this.checkBoxInitPluginRun, "checkBoxInitPluginRun");
			this.checkBoxInitPluginRun.Name = "checkBoxInitPluginRun";
			this.checkBoxInitPluginRun.UseVisualStyleBackColor = true;
			this.checkBoxInitPluginRun.CheckedChanged += new System.EventHandler(this.checkBoxInitPluginRun_CheckedChanged);
			// 
			// checkBoxInitPluginRead
			// 
			resources.ApplyResources(this.checkBoxInitPluginRead, "checkBoxInitPluginRead");
			this.checkBoxInitPluginRead.Name = "checkBoxInitPluginRead";
			this.checkBoxInitPluginRead.UseVisualStyleBackColor = true;
			this.checkBoxInitPluginRead.CheckedChanged += new System.EventHandler(this.checkBoxInitPluginRead_CheckedChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.buttonPluginLoad);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSet);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DFVstPluginForm";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion



		// ********************************
		// 内部関数
		// ********************************
		// ********************************
		// フォーム関数
		// ********************************
		// メインフォーム
		public DFVstPluginForm()
		{
			// フォームデザイナ作成
			InitializeComponent();

			// 登録プラグインをリストに格納
			foreach (string sDir in ComDatas._oConfManager._oOption._oVstPluginDirList)
			{
				this.listBoxPluginDir.Items.Add(sDir);
			}
			// Setting Checked after InitializeComponent raises CheckedChanged whenever the value
			// changes, so a stored true also enables buttonSet.
			this.checkBoxInitPluginRead.Checked = ComDatas._oConfManager._oOption._isInitVstPluginRead;
			this.checkBoxInitPluginRun.Checked = ComDatas._oConfManager._oOption._isInitVstPluginRun;
		}

		// VST登録プラグイン
		private void listBoxPluginDir_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// 選択行が-1の場合はindexDeleteボタン無効
				if (this.listBoxPluginDir.SelectedIndex == -1)
				{
					// SelectedIndex is -1 when no row is selected, for example right after the
					// selected row has been removed.
					this.buttonDirDelete.Enabled = false;
				}
				else
				{
					this.buttonDirDelete.Enabled = true;
				}
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}

		// プラグインロードボタン
		private void buttonPluginLoad_Click(object sender, EventArgs e)
		{
			// The engine state is read before the wait dialog, so the restart below depends on
			// whether the engine was running beforehand.
			try
			{
				// 現在の状態を取得
				bool isRunning = ComDatas._oVstPluginMgr._isEngineStart;

				// プラグインロード
				List<string> sPluginDir = new List<string>();
				// The list box contents are used, not the saved config, so directories added or
				// removed but not yet saved are still loaded.
				foreach (string sDir in this.listBoxPluginDir.Items)
				{
					sPluginDir.Add(sDir);
				}
				// ShowDialog blocks until the wait form closes, so the re-matching and the restart
				// below run only after the read has finished.
				new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_VstPluginRead)
				{
					_oVstPluginDirList = sPluginDir
				}.ShowDialog();

				// ファイルを開いているなら再読み込み
				if (ComDatas._oDawFile != null)
				{
					// 再読み込み
					ComDatas._oDawFile.matchingPluginInfoAndSend(); 
					// Runs only when a DAW file is open, after its plugin info has been re-matched
					// against the new plugin set.
					ComDatas._oMuLogical.childSetVstPluginRead();
				}

				// VSTエンジン再起動
				if (isRunning)
				{
					// The engine is restarted only if it was running when the button was pressed.
					ComDatas._oVstPluginMgr.engineStart();
				}
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}

		// ディレクトリ追加ボタン
		private void buttonDirAdd_Click(object sender, EventArgs e)
		{
			try
			{
				// Directories are capped at 8. With 8 already listed, Count >= 8 holds, and the
				// thrown warning is shown through ComOperation.exception in the catch below.
				if (this.listBoxPluginDir.Items.Count >= 8)
				{
					throw new MuLogicalVst.VstPluginException(ComOperation.DF_ERR_NOT_ADD, MessageBoxIcon.Warning, false);
				}

				// ディレクトリ選択
				FolderBrowserDialog oFolderDialog = new FolderBrowserDialog();
				oFolderDialog.ShowNewFolderButton = true;
				if (oFolderDialog.ShowDialog(this) == DialogResult.OK)
				{
					// リストに追加
					this.listBoxPluginDir.Items.Add(oFolderDialog.SelectedPath);
					// Only a path confirmed with OK is added. The same path can appear twice,
					// because no duplicate check is made.
					this.buttonSet.Enabled = true;
				}
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}

		// ディレクトリ削除ボタン
		private void buttonDirDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// VST登録プラグインから削除
				this.listBoxPluginDir.Items.RemoveAt(this.listBoxPluginDir.SelectedIndex);
				this.buttonSet.Enabled = true;
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}

		// 起動時に読み込み
		private void checkBoxInitPluginRead_CheckedChanged(object sender, EventArgs e)
		{
			// Checkbox changes only mark the form as unsaved; the Checked values are read when Set
			// is clicked.
			try
			{
				// 設定ボタンを活性化
				this.buttonSet.Enabled = true;
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}

		// 起動時に実行
		private void checkBoxInitPluginRun_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// 設定ボタンを活性化
				this.buttonSet.Enabled = true;
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}

		// 設定ボタン
		private void buttonSet_Click(object sender, EventArgs e)
		{
			// Starts as null and is passed by ref to write, so the catch can close whatever writer
			// write left assigned.
			XmlTextWriter oXmlWriter = null;

			// The config list is cleared and rebuilt in list order, so the order on screen becomes
			// the stored order.
			try
			{
				// コンフィグファイルにVSTのDIR情報セット
				ComDatas._oConfManager._oOption._oVstPluginDirList.Clear();
				for (int iRoop = 0; iRoop < this.listBoxPluginDir.Items.Count; iRoop++)
				{
					string sDir = (string)this.listBoxPluginDir.Items[iRoop];
					ComDatas._oConfManager._oOption._oVstPluginDirList.Add(sDir);
				}

				// コンフィグファイルにVSTの情報セット
				ComDatas._oConfManager._oOption._isInitVstPluginRead = this.checkBoxInitPluginRead.Checked;
				ComDatas._oConfManager._oOption._isInitVstPluginRun = this.checkBoxInitPluginRun.Checked;

				// コンフィグファイル書き込み
				ComDatas._oConfManager.write(ref oXmlWriter, ConfManager.EnConfType.EnConfType_Option);
				// Reached only if write does not throw; on failure Set stays enabled so the user
				// can retry.
				this.buttonSet.Enabled = false;
			}
			catch (Exception oExc)
			{
				if (oXmlWriter != null)
				{
					oXmlWriter.Close();
				}
				ComOperation.exception(oExc);
			}
		}

		// 閉じるボタン
		private void buttonClose_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}
	}

	// ********************************
	// VSTモジュール情報フォーム
	// ********************************
	public class DFVstPluginInfoForm : Form
	{
		// モジュールデータ
		private MuLogicalVst.VstPluginData _oVstPluginData;

		// ********************************
		// フォームデザイナ作成メンバ変数
		// ********************************
		// 標準Dispose関数
		private IContainer components = null;
		private Panel panel1;
		private Label labelDllName;
		private Label labelEffectName;
		private Label labelProduct;
		private Label labelVendor;
		private Label labelVersion;
		private Label labelNumOutputs;
		private Label labelNumInputs;
		private Label labelUniqueID;
		private Label labelCategory;
		private Label labelReceiveMidi;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem bankToolStripMenuItem;
		private ToolStripMenuItem fxbReadToolStripMenuItem;
		private ToolStripMenuItem fxbSaveToolStripMenuItem;
		private ToolStripMenuItem programPToolStripMenuItem;
		private Label labelSendMidi;
		private Label labelVstVersion;
		private Button buttonClose;

		// ********************************
		// フォームデザイナ作成メンバ関数
		// ********************************
		// リソースの後始末
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード
		/// <summary>
		/// デザイナーのサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFVstPluginInfoForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelVstVersion = new System.Windows.Forms.Label();
			this.labelSendMidi = new System.Windows.Forms.Label();
			this.labelReceiveMidi = new System.Windows.Forms.Label();
			this.labelCategory = new System.Windows.Forms.Label();
			this.labelUniqueID = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelNumOutputs = new System.Windows.Forms.Label();
			this.labelNumInputs = new System.Windows.Forms.Label();
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelVendor = new System.Windows.Forms.Label();
			this.labelEffectName = new System.Windows.Forms.Label();
			this.labelDllName = new System.Windows.Forms.Label();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.programPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fxbReadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fxbSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.labelVstVersion);
			this.panel1.Controls.Add(this.labelSendMidi);
			this.panel1.Controls.Add(this.labelReceiveMidi);
			this.panel1.Controls.Add(this.labelCategory);
			this.panel1.Controls.Add(this.labelUniqueID);
			this.panel1.Controls.Add(this.labelVersion);
			this.panel1.Controls.Add(this.labelNumOutputs);
			this.panel1.Controls.Add(this.labelNumInputs);
			this.panel1.Controls.Add(this.labelProduct);
			this.panel1.Controls.Add(this.labelVendor);
			this.panel1.Controls.Add(this.labelEffectName);
			this.panel1.Controls.Add(this.labelDllName);
			this.panel1.Name = "panel1";
			// 
			// labelVstVersion
			// 
			resources.ApplyResources(this.labelVstVersion, "labelVstVersion");
			this.labelVstVersion.Name = "labelVstVersion";
			// 
			// labelSendMidi
			// 
			resources.ApplyResources(this.labelSendMidi, "labelSendMidi");
			this.labelSendMidi.Name = "labelSendMidi";
			// 
			// labelReceiveMidi
			// 
			resources.ApplyResources(this.labelReceiveMidi, "labelReceiveMidi");
			this.labelReceiveMidi.Name = "labelReceiveMidi";
			// 
			// labelCategory
			// 
			resources.ApplyResources(this.labelCategory, "labelCategory");
			this.labelCategory.Name = "labelCategory";
			// 
			// labelUniqueID
			// 
			resources.ApplyResources(this.labelUniqueID, "labelUniqueID");
			this.labelUniqueID.Name = "labelUniqueID";
			// 
			// labelVersion
			// 
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			// 
			// labelNumOutputs
			// 
			resources.ApplyResources(this.labelNumOutputs, "labelNumOutputs");
			this.labelNumOutputs.Name = "labelNumOutputs";
			// 
			// labelNumInputs
			// 
			resources.ApplyResources(this.labelNumInputs, "labelNumInputs");
			this.labelNumInputs.Name = "labelNumInputs";
			// 
			// labelProduct
			// 
			resources.ApplyResources(this.labelProduct, "labelProduct");
			this.labelProduct.Name = "labelProduct";
			// 
			// labelVendor
			// 
			resources.ApplyResources(this.labelVendor, "labelVendor");
			this.labelVendor.Name = "labelVendor";
			// 
			// labelEffectName
			// 
			resources.ApplyResources(this.labelEffectName, "labelEffectName");
			this.labelEffectName.Name = "labelEffectName";
			// 
			// labelDllName
			// 
			resources.ApplyResources(this.labelDllName, "labelDllName");
			this.labelDllName.Name = "labelDllName";
			// 
			// menuStrip1
			// 
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.programPToolStripMenuItem,
            this.bankToolStripMenuItem});
			this.menuStrip1.Name = "menuStrip1";
			// 
			// programPToolStripMenuItem
			// 
			resources.ApplyResources(this.programPToolStripMenuItem, "programPToolStripMenuItem");
			this.programPToolStripMenuItem.Name = "programPToolStripMenuItem";
			// 
			// bankToolStripMenuItem
			// 
			resources.ApplyResources(this.bankToolStripMenuItem, "bankToolStripMenuItem");
			this.bankToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fxbReadToolStripMenuItem,
            this.fxbSaveToolStripMenuItem});
			this.bankToolStripMenuItem.Name = "bankToolStripMenuItem";
			// 
			// fxbReadToolStripMenuItem
			// 
			resources.ApplyResources(this.fxbReadToolStripMenuItem, "fxbReadToolStripMenuItem");
			this.fxbReadToolStripMenuItem.Name = "fxbReadToolStripMenuItem";
			this.fxbReadToolStripMenuItem.Click += new System.EventHandler(this.fxbReadToolStripMenuItem_Click);
			// 
			// fxbSaveToolStripMenuItem
			// 
			resources.ApplyResources(this.fxbSaveToolStripMenuItem, "fxbSaveToolStripMenuItem");
			this.fxbSaveToolStripMenuItem.Name = "fxbSaveToolStripMenuItem";
			this.fxbSaveToolStripMenuItem.Click += new System.EventHandler(this.fxbSaveToolStripMenuItem_Click);
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DFVstPluginInfoForm";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// ********************************
		// フォーム関数
		// ********************************
		// メインフォーム
		public DFVstPluginInfoForm(MuLogicalVst.VstPluginData oVstPluginData)
		{
			// Kept for the menu handlers, which need _iHandleNum and update _iCurrentProgram.
			this._oVstPluginData = oVstPluginData;

			// フォームデザイナ作成
			InitializeComponent();
			// Colors come from the shared ComDatas values rather than from the designer.
			this.panel1.BackColor = ComDatas._oBackColor;
			this.panel1.ForeColor = ComDatas._oForeColor;

			// プラグイン情報の表示
			string sKind = "Systh";
			if (!oVstPluginData._isSysth)
			{
				sKind = "Effect";
			}
			// {0, -13} left-aligns each caption in 13 characters. For example, "DllName" gets 6
			// trailing spaces, so every colon sits in the same column.
			this.labelDllName.Text = string.Format("{0, -13} : {1} [{2}]", "DllName", oVstPluginData._sPluginName, sKind);
			this.labelEffectName.Text = string.Format("{0, -13} : {1}", "EffectName", oVstPluginData._sEffectName);
			this.labelVendor.Text = string.Format("{0, -13} : {1}", "Vendor", oVstPluginData._sVendorName);
			this.labelProduct.Text = string.Format("{0, -13} : {1}", "Product", oVstPluginData._sProductName);
			this.labelNumInputs.Text = string.Format("{0, -13} : {1}", "NumInputs", oVstPluginData._iNumInputs);
			this.labelNumOutputs.Text = string.Format("{0, -13} : {1}", "NumOutputs", oVstPluginData._iNumOutputs);
			this.labelVersion.Text = string.Format("{0, -13} : {1}", "Version", oVstPluginData._iVersion);
			this.labelUniqueID.Text = string.Format("{0, -13} : {1}", "UniqueID", oVstPluginData._sUniqId);
			this.labelCategory.Text = string.Format("{0, -13} : {1}", "Category", oVstPluginData._sCategoryName);
			// F1 gives one decimal place, so a version of 2.4 shows as "2.4" and 2 shows as "2.0".
			this.labelVstVersion.Text = string.Format("{0, -13} : {1}", "VstVersion", oVstPluginData._fVstVersion.ToString("F1"));
			this.labelReceiveMidi.Text = string.Format("{0, -13} : {1}", "ReceiveMidi", oVstPluginData._isReceiveVstMidiEvent ? "OK" : "NO");
			this.labelSendMidi.Text = string.Format("{0, -13} : {1}", "SendMidi", oVstPluginData._isSendVstMidiEvent ? "OK" : "NO");

			// プログラムメニュー作成（15件ごとにまとめる）
			int iPrevGroup = -1;
			// Groups of 15, traced for 40 programs: index 0 starts "Program1-15", index 15 starts
			// "Program16-30", and index 30 gives iEnd 45, which is clamped to 40, so the last
			// group is "Program31-40".
			int iGroup = -1;
			ToolStripMenuItem oGroupMenu = null;
			for (int iRoop = 0; iRoop < oVstPluginData._oProgramList.Count; iRoop++)
			{
				iGroup = iRoop / 15;
				if (iPrevGroup != iGroup)
				{
					iPrevGroup = iGroup;
					int iEnd = iRoop + 15;
					if (iEnd > oVstPluginData._oProgramList.Count)
					{
						iEnd = oVstPluginData._oProgramList.Count;
					}
					// iPrevGroup starts at -1, so a group menu is created at index 0 and
					// oGroupMenu is never null when items are added.
					oGroupMenu = new ToolStripMenuItem(string.Format("Program{0}-{1}", iRoop + 1, iEnd));
					this.programPToolStripMenuItem.DropDownItems.Add(oGroupMenu);
				}
				// The text is "1-based number : name", and programMenuClick parses that number
				// back, so this format must stay in step with that parser.
				ToolStripMenuItem oProgramMenu = new ToolStripMenuItem(
						string.Format("{0} : {1}", iRoop + 1, oVstPluginData._oProgramList[iRoop]),
						null,
						new EventHandler(programMenuClick));
				oGroupMenu.DropDownItems.Add(oProgramMenu);
				// _iCurrentProgram is 0-based, matching iRoop.
				if (iRoop == oVstPluginData._iCurrentProgram)
				{
					oProgramMenu.Checked = true;
				}
			}
		}

		// ********************************
		// 内部関数
		// ********************************
		private void programMenuClick(object sender, EventArgs e)
		{
			try
			{
				// 全てのチェックを外す
				for (int iRoop0 = 0; iRoop0 < this.programPToolStripMenuItem.DropDownItems.Count; iRoop0++)
				{
					// The cast holds because the constructor adds only ToolStripMenuItem groups
					// and items under the program menu.
					ToolStripMenuItem oDropDownitem = (ToolStripMenuItem)this.programPToolStripMenuItem.DropDownItems[iRoop0];
					for (int iRoop1 = 0; iRoop1 < oDropDownitem.DropDownItems.Count; iRoop1++)
					{
						((ToolStripMenuItem)oDropDownitem.DropDownItems[iRoop1]).Checked = false;
					}
				}

				// 選択の取得
				ToolStripMenuItem oSelProgram = (ToolStripMenuItem)sender;
				// For "16 : Piano", Split(':')[0] gives "16 ", and Trim then Parse give 16. Only
				// the first part is used, so a colon inside a program name does no harm.
				int iSelPro = int.Parse(oSelProgram.Text.Split(':')[0].Trim());

				// セット要求
				ComDatas._oVstPluginShMem.setSetProgram(iSelPro - 1);
				// The 0-based index goes into shared memory before the message is sent, so the
				// handler can read it for this handle.
				ComDatas._oVstPluginMgr.sendMessage(MuLogicalVst.VstPluginDefs.EnVstProcType.EnVstProcType_SetProgram, this._oVstPluginData._iHandleNum);

				// VST情報更新
				this._oVstPluginData._iCurrentProgram = iSelPro - 1;
				// The new check and the stored current program are set only after sendMessage
				// returns; if it throws, every item is left unchecked.
				oSelProgram.Checked = true;
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}
		/// <summary>
		/// Loads an fxb bank into this plugin through a shared-memory chunk request.
		/// </summary>
		private void fxbReadToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog oFileDialog = new OpenFileDialog();
				oFileDialog.Filter = "fxb file (*.fxb)|*.fxb|すべてのファイル (*.*)|*.*";
				if (oFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					// ファイル名を共有メモリに置く
					ComDatas._oVstPluginShMem.setChunkReqData(oFileDialog.FileName, 2);
					// The file name is written to shared memory before the request, so it must not
					// be reordered after sendMessage.
					ComDatas._oVstPluginMgr.sendMessage(MuLogicalVst.VstPluginDefs.EnVstProcType.EnVstProcType_ChunkReq, this._oVstPluginData._iHandleNum);

					// ファイル読み込みチェック
					MuLogicalVst.VstPluginShMem.vstShMemRes oVstShMemRes = ComDatas._oVstPluginShMem.getResData();
					// The result is read after sendMessage. Return code 1 counts as success; any
					// other code throws a warning holding the file name and the returned error
					// text, and the success box is skipped.
					if (oVstShMemRes._stVstShMemHeader._iRetCode != 1)
					{
						throw new MuLogicalVst.VstPluginException(
								string.Format(MuLogicalVst.VstPluginException.DF_ERR_LOAD_CHUNK, oFileDialog.FileName, oVstShMemRes._sErrMsg),
								MessageBoxIcon.Warning, false);
					}
					MessageBox.Show(string.Format(MuLogicalVst.VstPluginException.DF_LOAD_CHUNK, oFileDialog.FileName));
				}
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}

		/// <summary>
		/// Saves this plugin's bank to an fxb file, using the same request, send and result-check
		/// sequence as loading.
		/// </summary>
		private void fxbSaveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog oFileDialog = new SaveFileDialog();
				oFileDialog.Filter = "fxb file (*.fxb)|*.fxb|すべてのファイル (*.*)|*.*";
				if (oFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					// ファイル名を共有メモリに置く
					ComDatas._oVstPluginShMem.setChunkReqData(oFileDialog.FileName, 1);
					ComDatas._oVstPluginMgr.sendMessage(MuLogicalVst.VstPluginDefs.EnVstProcType.EnVstProcType_ChunkReq, this._oVstPluginData._iHandleNum);

					// ファイル書き込みチェック
					MuLogicalVst.VstPluginShMem.vstShMemRes oVstShMemRes = ComDatas._oVstPluginShMem.getResData();
					if (oVstShMemRes._stVstShMemHeader._iRetCode != 1)
					{
						throw new MuLogicalVst.VstPluginException(
								string.Format(MuLogicalVst.VstPluginException.DF_ERR_SAVE_CHUNK, oFileDialog.FileName, oVstShMemRes._sErrMsg),
								MessageBoxIcon.Warning, false);
					}
					// Reached only when the return code is 1.
					MessageBox.Show(string.Format(MuLogicalVst.VstPluginException.DF_SAVE_CHUNK, oFileDialog.FileName));
				}
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}
		/// <summary>
		/// Closes only this info form.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception oExc)
			{
				ComOperation.exception(oExc);
			}
		}
	}
}
