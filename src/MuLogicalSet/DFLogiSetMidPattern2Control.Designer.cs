namespace MuLogicalSet
{
    partial class DFLogiSetMidPattern2Control
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFLogiSetMidPattern2Control));
            this.labelChord = new System.Windows.Forms.Label();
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxChordType = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radio7thMajor = new System.Windows.Forms.RadioButton();
            this.radio7thMinor = new System.Windows.Forms.RadioButton();
            this.radio7thNone = new System.Windows.Forms.RadioButton();
            this.groupBoxRoot.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelChord
            // 
            resources.ApplyResources(this.labelChord, "labelChord");
            this.labelChord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelChord.Name = "labelChord";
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
            this.radioRootB.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootAPlus
            // 
            resources.ApplyResources(this.radioRootAPlus, "radioRootAPlus");
            this.radioRootAPlus.Name = "radioRootAPlus";
            this.radioRootAPlus.TabStop = true;
            this.radioRootAPlus.UseVisualStyleBackColor = true;
            this.radioRootAPlus.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootFPlus
            // 
            resources.ApplyResources(this.radioRootFPlus, "radioRootFPlus");
            this.radioRootFPlus.Name = "radioRootFPlus";
            this.radioRootFPlus.TabStop = true;
            this.radioRootFPlus.UseVisualStyleBackColor = true;
            this.radioRootFPlus.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootG
            // 
            resources.ApplyResources(this.radioRootG, "radioRootG");
            this.radioRootG.Name = "radioRootG";
            this.radioRootG.TabStop = true;
            this.radioRootG.UseVisualStyleBackColor = true;
            this.radioRootG.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootGPlus
            // 
            resources.ApplyResources(this.radioRootGPlus, "radioRootGPlus");
            this.radioRootGPlus.Name = "radioRootGPlus";
            this.radioRootGPlus.TabStop = true;
            this.radioRootGPlus.UseVisualStyleBackColor = true;
            this.radioRootGPlus.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootA
            // 
            resources.ApplyResources(this.radioRootA, "radioRootA");
            this.radioRootA.Name = "radioRootA";
            this.radioRootA.TabStop = true;
            this.radioRootA.UseVisualStyleBackColor = true;
            this.radioRootA.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootF
            // 
            resources.ApplyResources(this.radioRootF, "radioRootF");
            this.radioRootF.Name = "radioRootF";
            this.radioRootF.TabStop = true;
            this.radioRootF.UseVisualStyleBackColor = true;
            this.radioRootF.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootE
            // 
            resources.ApplyResources(this.radioRootE, "radioRootE");
            this.radioRootE.Name = "radioRootE";
            this.radioRootE.TabStop = true;
            this.radioRootE.UseVisualStyleBackColor = true;
            this.radioRootE.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootDPlus
            // 
            resources.ApplyResources(this.radioRootDPlus, "radioRootDPlus");
            this.radioRootDPlus.Name = "radioRootDPlus";
            this.radioRootDPlus.TabStop = true;
            this.radioRootDPlus.UseVisualStyleBackColor = true;
            this.radioRootDPlus.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootD
            // 
            resources.ApplyResources(this.radioRootD, "radioRootD");
            this.radioRootD.Name = "radioRootD";
            this.radioRootD.TabStop = true;
            this.radioRootD.UseVisualStyleBackColor = true;
            this.radioRootD.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootCPlus
            // 
            resources.ApplyResources(this.radioRootCPlus, "radioRootCPlus");
            this.radioRootCPlus.Name = "radioRootCPlus";
            this.radioRootCPlus.TabStop = true;
            this.radioRootCPlus.UseVisualStyleBackColor = true;
            this.radioRootCPlus.Click += new System.EventHandler(this.radioRoot_Click);
            // 
            // radioRootC
            // 
            resources.ApplyResources(this.radioRootC, "radioRootC");
            this.radioRootC.Name = "radioRootC";
            this.radioRootC.TabStop = true;
            this.radioRootC.UseVisualStyleBackColor = true;
            this.radioRootC.Click += new System.EventHandler(this.radioRoot_Click);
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
            this.radio7thMajor.CheckedChanged += new System.EventHandler(this.radio7th_Click);
            // 
            // radio7thMinor
            // 
            resources.ApplyResources(this.radio7thMinor, "radio7thMinor");
            this.radio7thMinor.Name = "radio7thMinor";
            this.radio7thMinor.TabStop = true;
            this.radio7thMinor.UseVisualStyleBackColor = true;
            this.radio7thMinor.CheckedChanged += new System.EventHandler(this.radio7th_Click);
            // 
            // radio7thNone
            // 
            resources.ApplyResources(this.radio7thNone, "radio7thNone");
            this.radio7thNone.Name = "radio7thNone";
            this.radio7thNone.TabStop = true;
            this.radio7thNone.UseVisualStyleBackColor = true;
            this.radio7thNone.CheckedChanged += new System.EventHandler(this.radio7th_Click);
            // 
            // DFLogiSetMidPattern2Control
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBoxRoot);
            this.Controls.Add(this.labelChord);
            this.Name = "DFLogiSetMidPattern2Control";
            this.groupBoxRoot.ResumeLayout(false);
            this.groupBoxRoot.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label labelChord;
        public System.Windows.Forms.RadioButton radioRootB;
        public System.Windows.Forms.RadioButton radioRootAPlus;
        public System.Windows.Forms.RadioButton radioRootFPlus;
        public System.Windows.Forms.RadioButton radioRootG;
        public System.Windows.Forms.RadioButton radioRootGPlus;
        public System.Windows.Forms.RadioButton radioRootA;
        public System.Windows.Forms.RadioButton radioRootF;
        public System.Windows.Forms.RadioButton radioRootE;
        public System.Windows.Forms.RadioButton radioRootDPlus;
        public System.Windows.Forms.RadioButton radioRootD;
        public System.Windows.Forms.RadioButton radioRootCPlus;
        public System.Windows.Forms.RadioButton radioRootC;
        private System.Windows.Forms.GroupBox groupBoxRoot;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.ComboBox comboBoxChordType;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.RadioButton radio7thMajor;
        public System.Windows.Forms.RadioButton radio7thMinor;
        public System.Windows.Forms.RadioButton radio7thNone;
    }
}
