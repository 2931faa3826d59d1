namespace MuLogical
{
    partial class DFLogiShowScaleForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFLogiShowScaleForm));
            this.groupBoxArtiType = new System.Windows.Forms.GroupBox();
            this.comboBoxArtiType = new System.Windows.Forms.ComboBox();
            this.groupBoxKey = new System.Windows.Forms.GroupBox();
            this.comboBoxKey = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxChordType = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radio7thMajor = new System.Windows.Forms.RadioButton();
            this.radio7thMinor = new System.Windows.Forms.RadioButton();
            this.radio7thNone = new System.Windows.Forms.RadioButton();
            this.groupBoxScale = new System.Windows.Forms.GroupBox();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.dfLogiScoreControl1 = new MuLogicalWpf.DFLogiScoreControl();
            this.comboBoxScaleType = new System.Windows.Forms.ComboBox();
            this.labelChord2 = new System.Windows.Forms.Label();
            this.labelChord = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBoxViewChordPattern = new System.Windows.Forms.GroupBox();
            this.panelChordProgress = new System.Windows.Forms.Panel();
            this.listViewChordPatternList = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxRoot = new System.Windows.Forms.GroupBox();
            this.radioRootB = new System.Windows.Forms.RadioButton();
            this.radioRootAPlus = new System.Windows.Forms.RadioButton();
            this.radioRootFPlus = new System.Windows.Forms.RadioButton();
            this.radioRootG = new System.Windows.Forms.RadioButton();
            this.radioRootGPlus = new System.Windows.Forms.RadioButton();
            this.radioRootA = new System.Windows.Forms.RadioButton();
            this.radioRootF = new System.Windows.Forms.RadioButton();
            this.radioRootE = new System.Windows.Forms.RadioButton();
            this.radioRootDPlus = new System.Windows.Forms.RadioButton();
            this.radioRootD = new System.Windows.Forms.RadioButton();
            this.radioRootCPlus = new System.Windows.Forms.RadioButton();
            this.radioRootC = new System.Windows.Forms.RadioButton();
            this.groupBoxArtiType.SuspendLayout();
            this.groupBoxKey.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxScale.SuspendLayout();
            this.groupBoxViewChordPattern.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxRoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArtiType
            // 
            resources.ApplyResources(this.groupBoxArtiType, "groupBoxArtiType");
            this.groupBoxArtiType.Controls.Add(this.comboBoxArtiType);
            this.groupBoxArtiType.Name = "groupBoxArtiType";
            this.groupBoxArtiType.TabStop = false;
            // 
            // comboBoxArtiType
            // 
            resources.ApplyResources(this.comboBoxArtiType, "comboBoxArtiType");
            this.comboBoxArtiType.FormattingEnabled = true;
            this.comboBoxArtiType.Items.AddRange(new object[] {
            resources.GetString("comboBoxArtiType.Items"),
            resources.GetString("comboBoxArtiType.Items1")});
            this.comboBoxArtiType.Name = "comboBoxArtiType";
            this.comboBoxArtiType.SelectedIndexChanged += new System.EventHandler(this.comboBoxArtiType_SelectedIndexChanged);
            // 
            // groupBoxKey
            // 
            resources.ApplyResources(this.groupBoxKey, "groupBoxKey");
            this.groupBoxKey.Controls.Add(this.comboBoxKey);
            this.groupBoxKey.Name = "groupBoxKey";
            this.groupBoxKey.TabStop = false;
            // 
            // comboBoxKey
            // 
            resources.ApplyResources(this.comboBoxKey, "comboBoxKey");
            this.comboBoxKey.FormattingEnabled = true;
            this.comboBoxKey.Name = "comboBoxKey";
            this.comboBoxKey.SelectedIndexChanged += new System.EventHandler(this.comboBoxKey_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.comboBoxChordType);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // comboBoxChordType
            // 
            resources.ApplyResources(this.comboBoxChordType, "comboBoxChordType");
            this.comboBoxChordType.FormattingEnabled = true;
            this.comboBoxChordType.Items.AddRange(new object[] {
            resources.GetString("comboBoxChordType.Items"),
            resources.GetString("comboBoxChordType.Items1"),
            resources.GetString("comboBoxChordType.Items2"),
            resources.GetString("comboBoxChordType.Items3"),
            resources.GetString("comboBoxChordType.Items4"),
            resources.GetString("comboBoxChordType.Items5"),
            resources.GetString("comboBoxChordType.Items6")});
            this.comboBoxChordType.Name = "comboBoxChordType";
            this.comboBoxChordType.SelectedIndexChanged += new System.EventHandler(this.comboBoxChordType_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.radio7thMajor);
            this.groupBox3.Controls.Add(this.radio7thMinor);
            this.groupBox3.Controls.Add(this.radio7thNone);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // radio7thMajor
            // 
            resources.ApplyResources(this.radio7thMajor, "radio7thMajor");
            this.radio7thMajor.Name = "radio7thMajor";
            this.radio7thMajor.TabStop = true;
            this.radio7thMajor.UseVisualStyleBackColor = true;
            this.radio7thMajor.Click += new System.EventHandler(this.radio7th_Click);
            // 
            // radio7thMinor
            // 
            resources.ApplyResources(this.radio7thMinor, "radio7thMinor");
            this.radio7thMinor.Name = "radio7thMinor";
            this.radio7thMinor.TabStop = true;
            this.radio7thMinor.UseVisualStyleBackColor = true;
            this.radio7thMinor.Click += new System.EventHandler(this.radio7th_Click);
            // 
            // radio7thNone
            // 
            resources.ApplyResources(this.radio7thNone, "radio7thNone");
            this.radio7thNone.Name = "radio7thNone";
            this.radio7thNone.TabStop = true;
            this.radio7thNone.UseVisualStyleBackColor = true;
            this.radio7thNone.Click += new System.EventHandler(this.radio7th_Click);
            // 
            // groupBoxScale
            // 
            resources.ApplyResources(this.groupBoxScale, "groupBoxScale");
            this.groupBoxScale.Controls.Add(this.elementHost2);
            this.groupBoxScale.Controls.Add(this.comboBoxScaleType);
            this.groupBoxScale.Name = "groupBoxScale";
            this.groupBoxScale.TabStop = false;
            // 
            // elementHost2
            // 
            resources.ApplyResources(this.elementHost2, "elementHost2");
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Child = this.dfLogiScoreControl1;
            // 
            // comboBoxScaleType
            // 
            resources.ApplyResources(this.comboBoxScaleType, "comboBoxScaleType");
            this.comboBoxScaleType.FormattingEnabled = true;
            this.comboBoxScaleType.Name = "comboBoxScaleType";
            this.comboBoxScaleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxScaleType_SelectedIndexChanged);
            // 
            // labelChord2
            // 
            resources.ApplyResources(this.labelChord2, "labelChord2");
            this.labelChord2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelChord2.Name = "labelChord2";
            // 
            // labelChord
            // 
            resources.ApplyResources(this.labelChord, "labelChord");
            this.labelChord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelChord.Name = "labelChord";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBoxViewChordPattern
            // 
            resources.ApplyResources(this.groupBoxViewChordPattern, "groupBoxViewChordPattern");
            this.groupBoxViewChordPattern.Controls.Add(this.panelChordProgress);
            this.groupBoxViewChordPattern.Controls.Add(this.listViewChordPatternList);
            this.groupBoxViewChordPattern.Name = "groupBoxViewChordPattern";
            this.groupBoxViewChordPattern.TabStop = false;
            // 
            // panelChordProgress
            // 
            resources.ApplyResources(this.panelChordProgress, "panelChordProgress");
            this.panelChordProgress.BackColor = System.Drawing.SystemColors.Control;
            this.panelChordProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelChordProgress.Name = "panelChordProgress";
            // 
            // listViewChordPatternList
            // 
            resources.ApplyResources(this.listViewChordPatternList, "listViewChordPatternList");
            this.listViewChordPatternList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewChordPatternList.FullRowSelect = true;
            this.listViewChordPatternList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewChordPatternList.HideSelection = false;
            this.listViewChordPatternList.MultiSelect = false;
            this.listViewChordPatternList.Name = "listViewChordPatternList";
            this.listViewChordPatternList.UseCompatibleStateImageBehavior = false;
            this.listViewChordPatternList.View = System.Windows.Forms.View.Details;
            this.listViewChordPatternList.SelectedIndexChanged += new System.EventHandler(this.listViewChordPatternList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.groupBoxRoot);
            this.groupBox1.Controls.Add(this.labelChord2);
            this.groupBox1.Controls.Add(this.labelChord);
            this.groupBox1.Controls.Add(this.groupBoxScale);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBoxKey);
            this.groupBox1.Controls.Add(this.groupBoxArtiType);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBoxRoot
            // 
            resources.ApplyResources(this.groupBoxRoot, "groupBoxRoot");
            this.groupBoxRoot.Controls.Add(this.radioRootB);
            this.groupBoxRoot.Controls.Add(this.radioRootAPlus);
            this.groupBoxRoot.Controls.Add(this.radioRootFPlus);
            this.groupBoxRoot.Controls.Add(this.radioRootG);
            this.groupBoxRoot.Controls.Add(this.radioRootGPlus);
            this.groupBoxRoot.Controls.Add(this.radioRootA);
            this.groupBoxRoot.Controls.Add(this.radioRootF);
            this.groupBoxRoot.Controls.Add(this.radioRootE);
            this.groupBoxRoot.Controls.Add(this.radioRootDPlus);
            this.groupBoxRoot.Controls.Add(this.radioRootD);
            this.groupBoxRoot.Controls.Add(this.radioRootCPlus);
            this.groupBoxRoot.Controls.Add(this.radioRootC);
            this.groupBoxRoot.Name = "groupBoxRoot";
            this.groupBoxRoot.TabStop = false;
            // 
            // radioRootB
            // 
            resources.ApplyResources(this.radioRootB, "radioRootB");
            this.radioRootB.Name = "radioRootB";
            this.radioRootB.TabStop = true;
            this.radioRootB.UseVisualStyleBackColor = true;
            // 
            // radioRootAPlus
            // 
            resources.ApplyResources(this.radioRootAPlus, "radioRootAPlus");
            this.radioRootAPlus.Name = "radioRootAPlus";
            this.radioRootAPlus.TabStop = true;
            this.radioRootAPlus.UseVisualStyleBackColor = true;
            // 
            // radioRootFPlus
            // 
            resources.ApplyResources(this.radioRootFPlus, "radioRootFPlus");
            this.radioRootFPlus.Name = "radioRootFPlus";
            this.radioRootFPlus.TabStop = true;
            this.radioRootFPlus.UseVisualStyleBackColor = true;
            // 
            // radioRootG
            // 
            resources.ApplyResources(this.radioRootG, "radioRootG");
            this.radioRootG.Name = "radioRootG";
            this.radioRootG.TabStop = true;
            this.radioRootG.UseVisualStyleBackColor = true;
            // 
            // radioRootGPlus
            // 
            resources.ApplyResources(this.radioRootGPlus, "radioRootGPlus");
            this.radioRootGPlus.Name = "radioRootGPlus";
            this.radioRootGPlus.TabStop = true;
            this.radioRootGPlus.UseVisualStyleBackColor = true;
            // 
            // radioRootA
            // 
            resources.ApplyResources(this.radioRootA, "radioRootA");
            this.radioRootA.Name = "radioRootA";
            this.radioRootA.TabStop = true;
            this.radioRootA.UseVisualStyleBackColor = true;
            // 
            // radioRootF
            // 
            resources.ApplyResources(this.radioRootF, "radioRootF");
            this.radioRootF.Name = "radioRootF";
            this.radioRootF.TabStop = true;
            this.radioRootF.UseVisualStyleBackColor = true;
            // 
            // radioRootE
            // 
            resources.ApplyResources(this.radioRootE, "radioRootE");
            this.radioRootE.Name = "radioRootE";
            this.radioRootE.TabStop = true;
            this.radioRootE.UseVisualStyleBackColor = true;
            // 
            // radioRootDPlus
            // 
            resources.ApplyResources(this.radioRootDPlus, "radioRootDPlus");
            this.radioRootDPlus.Name = "radioRootDPlus";
            this.radioRootDPlus.TabStop = true;
            this.radioRootDPlus.UseVisualStyleBackColor = true;
            // 
            // radioRootD
            // 
            resources.ApplyResources(this.radioRootD, "radioRootD");
            this.radioRootD.Name = "radioRootD";
            this.radioRootD.TabStop = true;
            this.radioRootD.UseVisualStyleBackColor = true;
            // 
            // radioRootCPlus
            // 
            resources.ApplyResources(this.radioRootCPlus, "radioRootCPlus");
            this.radioRootCPlus.Name = "radioRootCPlus";
            this.radioRootCPlus.TabStop = true;
            this.radioRootCPlus.UseVisualStyleBackColor = true;
            // 
            // radioRootC
            // 
            resources.ApplyResources(this.radioRootC, "radioRootC");
            this.radioRootC.Name = "radioRootC";
            this.radioRootC.TabStop = true;
            this.radioRootC.UseVisualStyleBackColor = true;
            // 
            // DFLogiShowScaleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxViewChordPattern);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFLogiShowScaleForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DFLogiShowScaleForm_FormClosed);
            this.groupBoxArtiType.ResumeLayout(false);
            this.groupBoxKey.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxScale.ResumeLayout(false);
            this.groupBoxViewChordPattern.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxRoot.ResumeLayout(false);
            this.groupBoxRoot.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxArtiType;
        private System.Windows.Forms.ComboBox comboBoxArtiType;
        private System.Windows.Forms.GroupBox groupBoxKey;
        private System.Windows.Forms.ComboBox comboBoxKey;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.ComboBox comboBoxChordType;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.RadioButton radio7thMajor;
        public System.Windows.Forms.RadioButton radio7thMinor;
        public System.Windows.Forms.RadioButton radio7thNone;
        private System.Windows.Forms.GroupBox groupBoxScale;
        public System.Windows.Forms.Integration.ElementHost elementHost2;
        public MuLogicalWpf.DFLogiScoreControl dfLogiScoreControl1;
        public System.Windows.Forms.ComboBox comboBoxScaleType;
        private System.Windows.Forms.Label labelChord2;
        private System.Windows.Forms.Label labelChord;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupBoxViewChordPattern;
        private System.Windows.Forms.ListView listViewChordPatternList;
        private System.Windows.Forms.Panel panelChordProgress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.GroupBox groupBoxRoot;
        private System.Windows.Forms.RadioButton radioRootB;
        private System.Windows.Forms.RadioButton radioRootAPlus;
        private System.Windows.Forms.RadioButton radioRootFPlus;
        private System.Windows.Forms.RadioButton radioRootG;
        private System.Windows.Forms.RadioButton radioRootGPlus;
        private System.Windows.Forms.RadioButton radioRootA;
        private System.Windows.Forms.RadioButton radioRootF;
        private System.Windows.Forms.RadioButton radioRootE;
        private System.Windows.Forms.RadioButton radioRootDPlus;
        private System.Windows.Forms.RadioButton radioRootD;
        private System.Windows.Forms.RadioButton radioRootCPlus;
        private System.Windows.Forms.RadioButton radioRootC;
    }
}
