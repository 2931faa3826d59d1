namespace MuLogical
{
    partial class DFSetAnalySepaForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージドリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSetAnalySepaForm));
            this.buttonSet = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.groupBoxManual = new System.Windows.Forms.GroupBox();
            this.groupBoxFract = new System.Windows.Forms.GroupBox();
            this.radioFractB = new System.Windows.Forms.RadioButton();
            this.radioFractAPlus = new System.Windows.Forms.RadioButton();
            this.radioFractFPlus = new System.Windows.Forms.RadioButton();
            this.radioFractG = new System.Windows.Forms.RadioButton();
            this.radioFractGPlus = new System.Windows.Forms.RadioButton();
            this.radioFractA = new System.Windows.Forms.RadioButton();
            this.radioFractF = new System.Windows.Forms.RadioButton();
            this.radioFractE = new System.Windows.Forms.RadioButton();
            this.radioFractDPlus = new System.Windows.Forms.RadioButton();
            this.radioFractD = new System.Windows.Forms.RadioButton();
            this.radioFractCPlus = new System.Windows.Forms.RadioButton();
            this.radioFractC = new System.Windows.Forms.RadioButton();
            this.radioFractNone = new System.Windows.Forms.RadioButton();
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radio7thMajor = new System.Windows.Forms.RadioButton();
            this.radio7thMinor = new System.Windows.Forms.RadioButton();
            this.radio7thNone = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxChordType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.checkBoxMinus13 = new System.Windows.Forms.CheckBox();
            this.checkBoxPlus11 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBoxPlus9 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBoxMinus9 = new System.Windows.Forms.CheckBox();
            this.groupBoxScale = new System.Windows.Forms.GroupBox();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.dfLogiScoreControl2 = new MuLogicalWpf.DFLogiScoreControl();
            this.comboBoxScaleType = new System.Windows.Forms.ComboBox();
            this.radioButtonChordList = new System.Windows.Forms.RadioButton();
            this.comboBoxChord = new System.Windows.Forms.ComboBox();
            this.labelChord2 = new System.Windows.Forms.Label();
            this.labelChord = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelArtiName = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.dfLogiScoreControl1 = new MuLogicalWpf.DFLogiScoreControl();
            this.panel1.SuspendLayout();
            this.groupBoxManual.SuspendLayout();
            this.groupBoxFract.SuspendLayout();
            this.groupBoxRoot.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxScale.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSet
            // 
            resources.ApplyResources(this.buttonSet, "buttonSet");
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.radioButtonManual);
            this.panel1.Controls.Add(this.groupBoxManual);
            this.panel1.Controls.Add(this.groupBoxScale);
            this.panel1.Controls.Add(this.buttonSet);
            this.panel1.Name = "panel1";
            // 
            // radioButtonManual
            // 
            resources.ApplyResources(this.radioButtonManual, "radioButtonManual");
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.TabStop = true;
            this.radioButtonManual.UseVisualStyleBackColor = true;
            this.radioButtonManual.Click += new System.EventHandler(this.radioButtonManual_Click);
            // 
            // groupBoxManual
            // 
            resources.ApplyResources(this.groupBoxManual, "groupBoxManual");
            this.groupBoxManual.Controls.Add(this.groupBoxFract);
            this.groupBoxManual.Controls.Add(this.groupBoxRoot);
            this.groupBoxManual.Controls.Add(this.groupBox3);
            this.groupBoxManual.Controls.Add(this.groupBox2);
            this.groupBoxManual.Controls.Add(this.groupBox1);
            this.groupBoxManual.Name = "groupBoxManual";
            this.groupBoxManual.TabStop = false;
            // 
            // groupBoxFract
            // 
            resources.ApplyResources(this.groupBoxFract, "groupBoxFract");
            this.groupBoxFract.Controls.Add(this.radioFractB);
            this.groupBoxFract.Controls.Add(this.radioFractAPlus);
            this.groupBoxFract.Controls.Add(this.radioFractFPlus);
            this.groupBoxFract.Controls.Add(this.radioFractG);
            this.groupBoxFract.Controls.Add(this.radioFractGPlus);
            this.groupBoxFract.Controls.Add(this.radioFractA);
            this.groupBoxFract.Controls.Add(this.radioFractF);
            this.groupBoxFract.Controls.Add(this.radioFractE);
            this.groupBoxFract.Controls.Add(this.radioFractDPlus);
            this.groupBoxFract.Controls.Add(this.radioFractD);
            this.groupBoxFract.Controls.Add(this.radioFractCPlus);
            this.groupBoxFract.Controls.Add(this.radioFractC);
            this.groupBoxFract.Controls.Add(this.radioFractNone);
            this.groupBoxFract.Name = "groupBoxFract";
            this.groupBoxFract.TabStop = false;
            // 
            // radioFractB
            // 
            resources.ApplyResources(this.radioFractB, "radioFractB");
            this.radioFractB.Name = "radioFractB";
            this.radioFractB.TabStop = true;
            this.radioFractB.UseVisualStyleBackColor = true;
            // 
            // radioFractAPlus
            // 
            resources.ApplyResources(this.radioFractAPlus, "radioFractAPlus");
            this.radioFractAPlus.Name = "radioFractAPlus";
            this.radioFractAPlus.TabStop = true;
            this.radioFractAPlus.UseVisualStyleBackColor = true;
            // 
            // radioFractFPlus
            // 
            resources.ApplyResources(this.radioFractFPlus, "radioFractFPlus");
            this.radioFractFPlus.Name = "radioFractFPlus";
            this.radioFractFPlus.TabStop = true;
            this.radioFractFPlus.UseVisualStyleBackColor = true;
            // 
            // radioFractG
            // 
            resources.ApplyResources(this.radioFractG, "radioFractG");
            this.radioFractG.Name = "radioFractG";
            this.radioFractG.TabStop = true;
            this.radioFractG.UseVisualStyleBackColor = true;
            // 
            // radioFractGPlus
            // 
            resources.ApplyResources(this.radioFractGPlus, "radioFractGPlus");
            this.radioFractGPlus.Name = "radioFractGPlus";
            this.radioFractGPlus.TabStop = true;
            this.radioFractGPlus.UseVisualStyleBackColor = true;
            // 
            // radioFractA
            // 
            resources.ApplyResources(this.radioFractA, "radioFractA");
            this.radioFractA.Name = "radioFractA";
            this.radioFractA.TabStop = true;
            this.radioFractA.UseVisualStyleBackColor = true;
            // 
            // radioFractF
            // 
            resources.ApplyResources(this.radioFractF, "radioFractF");
            this.radioFractF.Name = "radioFractF";
            this.radioFractF.TabStop = true;
            this.radioFractF.UseVisualStyleBackColor = true;
            // 
            // radioFractE
            // 
            resources.ApplyResources(this.radioFractE, "radioFractE");
            this.radioFractE.Name = "radioFractE";
            this.radioFractE.TabStop = true;
            this.radioFractE.UseVisualStyleBackColor = true;
            // 
            // radioFractDPlus
            // 
            resources.ApplyResources(this.radioFractDPlus, "radioFractDPlus");
            this.radioFractDPlus.Name = "radioFractDPlus";
            this.radioFractDPlus.TabStop = true;
            this.radioFractDPlus.UseVisualStyleBackColor = true;
            // 
            // radioFractD
            // 
            resources.ApplyResources(this.radioFractD, "radioFractD");
            this.radioFractD.Name = "radioFractD";
            this.radioFractD.TabStop = true;
            this.radioFractD.UseVisualStyleBackColor = true;
            // 
            // radioFractCPlus
            // 
            resources.ApplyResources(this.radioFractCPlus, "radioFractCPlus");
            this.radioFractCPlus.Name = "radioFractCPlus";
            this.radioFractCPlus.TabStop = true;
            this.radioFractCPlus.UseVisualStyleBackColor = true;
            // 
            // radioFractC
            // 
            resources.ApplyResources(this.radioFractC, "radioFractC");
            this.radioFractC.Name = "radioFractC";
            this.radioFractC.TabStop = true;
            this.radioFractC.UseVisualStyleBackColor = true;
            // 
            // radioFractNone
            // 
            resources.ApplyResources(this.radioFractNone, "radioFractNone");
            this.radioFractNone.Name = "radioFractNone";
            this.radioFractNone.TabStop = true;
            this.radioFractNone.UseVisualStyleBackColor = true;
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
            this.radio7thMajor.Click += new System.EventHandler(this.setManualChord);
            // 
            // radio7thMinor
            // 
            resources.ApplyResources(this.radio7thMinor, "radio7thMinor");
            this.radio7thMinor.Name = "radio7thMinor";
            this.radio7thMinor.TabStop = true;
            this.radio7thMinor.UseVisualStyleBackColor = true;
            this.radio7thMinor.CheckedChanged += new System.EventHandler(this.setManualChord);
            // 
            // radio7thNone
            // 
            resources.ApplyResources(this.radio7thNone, "radio7thNone");
            this.radio7thNone.Name = "radio7thNone";
            this.radio7thNone.TabStop = true;
            this.radio7thNone.UseVisualStyleBackColor = true;
            this.radio7thNone.Click += new System.EventHandler(this.setManualChord);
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
            this.comboBoxChordType.SelectedIndexChanged += new System.EventHandler(this.setManualChord);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkBox13);
            this.groupBox1.Controls.Add(this.checkBoxMinus13);
            this.groupBox1.Controls.Add(this.checkBoxPlus11);
            this.groupBox1.Controls.Add(this.checkBox11);
            this.groupBox1.Controls.Add(this.checkBoxPlus9);
            this.groupBox1.Controls.Add(this.checkBox9);
            this.groupBox1.Controls.Add(this.checkBoxMinus9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBox13
            // 
            resources.ApplyResources(this.checkBox13, "checkBox13");
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.UseVisualStyleBackColor = true;
            this.checkBox13.CheckedChanged += new System.EventHandler(this.checkBox13_CheckedChanged);
            // 
            // checkBoxMinus13
            // 
            resources.ApplyResources(this.checkBoxMinus13, "checkBoxMinus13");
            this.checkBoxMinus13.Name = "checkBoxMinus13";
            this.checkBoxMinus13.UseVisualStyleBackColor = true;
            this.checkBoxMinus13.CheckedChanged += new System.EventHandler(this.checkBoxMinus13_CheckedChanged);
            // 
            // checkBoxPlus11
            // 
            resources.ApplyResources(this.checkBoxPlus11, "checkBoxPlus11");
            this.checkBoxPlus11.Name = "checkBoxPlus11";
            this.checkBoxPlus11.UseVisualStyleBackColor = true;
            this.checkBoxPlus11.CheckedChanged += new System.EventHandler(this.checkBoxPlus11_CheckedChanged);
            // 
            // checkBox11
            // 
            resources.ApplyResources(this.checkBox11, "checkBox11");
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.UseVisualStyleBackColor = true;
            this.checkBox11.CheckedChanged += new System.EventHandler(this.checkBox11_CheckedChanged);
            // 
            // checkBoxPlus9
            // 
            resources.ApplyResources(this.checkBoxPlus9, "checkBoxPlus9");
            this.checkBoxPlus9.Name = "checkBoxPlus9";
            this.checkBoxPlus9.UseVisualStyleBackColor = true;
            this.checkBoxPlus9.CheckedChanged += new System.EventHandler(this.checkBoxPlus9_CheckedChanged);
            // 
            // checkBox9
            // 
            resources.ApplyResources(this.checkBox9, "checkBox9");
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.UseVisualStyleBackColor = true;
            this.checkBox9.CheckedChanged += new System.EventHandler(this.checkBox9_CheckedChanged);
            // 
            // checkBoxMinus9
            // 
            resources.ApplyResources(this.checkBoxMinus9, "checkBoxMinus9");
            this.checkBoxMinus9.Name = "checkBoxMinus9";
            this.checkBoxMinus9.UseVisualStyleBackColor = true;
            this.checkBoxMinus9.CheckedChanged += new System.EventHandler(this.checkBoxMinus9_CheckedChanged);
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
            this.elementHost2.Child = this.dfLogiScoreControl2;
            // 
            // comboBoxScaleType
            // 
            resources.ApplyResources(this.comboBoxScaleType, "comboBoxScaleType");
            this.comboBoxScaleType.FormattingEnabled = true;
            this.comboBoxScaleType.Name = "comboBoxScaleType";
            this.comboBoxScaleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxScaleType_SelectedIndexChanged);
            // 
            // radioButtonChordList
            // 
            resources.ApplyResources(this.radioButtonChordList, "radioButtonChordList");
            this.radioButtonChordList.Name = "radioButtonChordList";
            this.radioButtonChordList.TabStop = true;
            this.radioButtonChordList.UseVisualStyleBackColor = true;
            this.radioButtonChordList.Click += new System.EventHandler(this.radioButtonChordList_Click);
            // 
            // comboBoxChord
            // 
            resources.ApplyResources(this.comboBoxChord, "comboBoxChord");
            this.comboBoxChord.FormattingEnabled = true;
            this.comboBoxChord.Name = "comboBoxChord";
            this.comboBoxChord.SelectedIndexChanged += new System.EventHandler(this.comboBoxChord_SelectedIndexChanged);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Name = "label1";
            // 
            // labelArtiName
            // 
            resources.ApplyResources(this.labelArtiName, "labelArtiName");
            this.labelArtiName.BackColor = System.Drawing.Color.White;
            this.labelArtiName.Name = "labelArtiName";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.comboBoxChord);
            this.panel2.Controls.Add(this.radioButtonChordList);
            this.panel2.Name = "panel2";
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.dfLogiScoreControl1;
            // 
            // DFSetAnalySepaForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.labelArtiName);
            this.Controls.Add(this.labelChord2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelChord);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.elementHost1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetAnalySepaForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxManual.ResumeLayout(false);
            this.groupBoxFract.ResumeLayout(false);
            this.groupBoxFract.PerformLayout();
            this.groupBoxRoot.ResumeLayout(false);
            this.groupBoxRoot.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxScale.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private MuLogicalWpf.DFLogiScoreControl dfLogiScoreControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelChord2;
        private System.Windows.Forms.Label labelChord;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxChord;
        private System.Windows.Forms.GroupBox groupBoxManual;
        private System.Windows.Forms.RadioButton radioButtonChordList;
        private System.Windows.Forms.RadioButton radioButtonManual;
        private System.Windows.Forms.Label labelArtiName;
        private System.Windows.Forms.GroupBox groupBoxScale;
        private System.Windows.Forms.Integration.ElementHost elementHost2;
        private MuLogicalWpf.DFLogiScoreControl dfLogiScoreControl2;
        private System.Windows.Forms.ComboBox comboBoxScaleType;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radio7thMajor;
        private System.Windows.Forms.RadioButton radio7thMinor;
        private System.Windows.Forms.RadioButton radio7thNone;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBoxChordType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.CheckBox checkBoxMinus13;
        private System.Windows.Forms.CheckBox checkBoxPlus11;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.CheckBox checkBoxPlus9;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.CheckBox checkBoxMinus9;
        private System.Windows.Forms.Panel panel2;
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
        private System.Windows.Forms.GroupBox groupBoxFract;
        private System.Windows.Forms.RadioButton radioFractB;
        private System.Windows.Forms.RadioButton radioFractAPlus;
        private System.Windows.Forms.RadioButton radioFractFPlus;
        private System.Windows.Forms.RadioButton radioFractG;
        private System.Windows.Forms.RadioButton radioFractGPlus;
        private System.Windows.Forms.RadioButton radioFractA;
        private System.Windows.Forms.RadioButton radioFractF;
        private System.Windows.Forms.RadioButton radioFractE;
        private System.Windows.Forms.RadioButton radioFractDPlus;
        private System.Windows.Forms.RadioButton radioFractD;
        private System.Windows.Forms.RadioButton radioFractCPlus;
        private System.Windows.Forms.RadioButton radioFractC;
        private System.Windows.Forms.RadioButton radioFractNone;
    }
}
