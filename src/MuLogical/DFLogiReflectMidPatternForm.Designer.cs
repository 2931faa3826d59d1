namespace MuLogical
{
    partial class DFLogiReflectMidPatternForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.groupBoxPattern = new System.Windows.Forms.GroupBox();
            this.listBoxPattern = new System.Windows.Forms.ListBox();
            this.groupBoxChordProgress = new System.Windows.Forms.GroupBox();
            this.listBoxChordProgress = new System.Windows.Forms.ListBox();
            this.checkBoxChordName = new System.Windows.Forms.CheckBox();
            this.checkBoxUseFract = new System.Windows.Forms.CheckBox();
            this.groupBoxRandom = new System.Windows.Forms.GroupBox();
            this.labelVelRandom = new System.Windows.Forms.Label();
            this.numericVelRandom = new System.Windows.Forms.NumericUpDown();
            this.labelStepRandom = new System.Windows.Forms.Label();
            this.numericStStepRandom = new System.Windows.Forms.NumericUpDown();
            this.labelStepRandomTo = new System.Windows.Forms.Label();
            this.numericEndStepRandom = new System.Windows.Forms.NumericUpDown();
            this.radioBefore = new System.Windows.Forms.RadioButton();
            this.radioAfter = new System.Windows.Forms.RadioButton();
            this.radioBoth = new System.Windows.Forms.RadioButton();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxPattern.SuspendLayout();
            this.groupBoxChordProgress.SuspendLayout();
            this.groupBoxRandom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelRandom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStStepRandom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEndStepRandom)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxPattern
            // 
            this.groupBoxPattern.Controls.Add(this.listBoxPattern);
            this.groupBoxPattern.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPattern.Name = "groupBoxPattern";
            this.groupBoxPattern.Size = new System.Drawing.Size(220, 180);
            this.groupBoxPattern.TabIndex = 0;
            this.groupBoxPattern.TabStop = false;
            this.groupBoxPattern.Text = "パターン";
            // 
            // listBoxPattern
            // 
            this.listBoxPattern.FormattingEnabled = true;
            this.listBoxPattern.ItemHeight = 12;
            this.listBoxPattern.Location = new System.Drawing.Point(10, 18);
            this.listBoxPattern.Name = "listBoxPattern";
            this.listBoxPattern.Size = new System.Drawing.Size(200, 148);
            this.listBoxPattern.TabIndex = 0;
            this.listBoxPattern.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // groupBoxChordProgress
            // 
            this.groupBoxChordProgress.Controls.Add(this.listBoxChordProgress);
            this.groupBoxChordProgress.Location = new System.Drawing.Point(248, 12);
            this.groupBoxChordProgress.Name = "groupBoxChordProgress";
            this.groupBoxChordProgress.Size = new System.Drawing.Size(220, 180);
            this.groupBoxChordProgress.TabIndex = 1;
            this.groupBoxChordProgress.TabStop = false;
            this.groupBoxChordProgress.Text = "コード進行";
            // 
            // listBoxChordProgress
            // 
            this.listBoxChordProgress.FormattingEnabled = true;
            this.listBoxChordProgress.ItemHeight = 12;
            this.listBoxChordProgress.Location = new System.Drawing.Point(10, 18);
            this.listBoxChordProgress.Name = "listBoxChordProgress";
            this.listBoxChordProgress.Size = new System.Drawing.Size(200, 148);
            this.listBoxChordProgress.TabIndex = 0;
            this.listBoxChordProgress.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // checkBoxChordName
            // 
            this.checkBoxChordName.AutoSize = true;
            this.checkBoxChordName.Location = new System.Drawing.Point(22, 200);
            this.checkBoxChordName.Name = "checkBoxChordName";
            this.checkBoxChordName.Size = new System.Drawing.Size(162, 16);
            this.checkBoxChordName.TabIndex = 2;
            this.checkBoxChordName.Text = "コード名をテキストで挿入";
            this.checkBoxChordName.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseFract
            // 
            this.checkBoxUseFract.AutoSize = true;
            this.checkBoxUseFract.Location = new System.Drawing.Point(258, 200);
            this.checkBoxUseFract.Name = "checkBoxUseFract";
            this.checkBoxUseFract.Size = new System.Drawing.Size(174, 16);
            this.checkBoxUseFract.TabIndex = 3;
            this.checkBoxUseFract.Text = "分数コードのベース音を使う";
            this.checkBoxUseFract.UseVisualStyleBackColor = true;
            // 
            // groupBoxRandom
            // 
            this.groupBoxRandom.Controls.Add(this.labelVelRandom);
            this.groupBoxRandom.Controls.Add(this.numericVelRandom);
            this.groupBoxRandom.Controls.Add(this.labelStepRandom);
            this.groupBoxRandom.Controls.Add(this.numericStStepRandom);
            this.groupBoxRandom.Controls.Add(this.labelStepRandomTo);
            this.groupBoxRandom.Controls.Add(this.numericEndStepRandom);
            this.groupBoxRandom.Controls.Add(this.radioBefore);
            this.groupBoxRandom.Controls.Add(this.radioAfter);
            this.groupBoxRandom.Controls.Add(this.radioBoth);
            this.groupBoxRandom.Location = new System.Drawing.Point(12, 226);
            this.groupBoxRandom.Name = "groupBoxRandom";
            this.groupBoxRandom.Size = new System.Drawing.Size(456, 100);
            this.groupBoxRandom.TabIndex = 4;
            this.groupBoxRandom.TabStop = false;
            this.groupBoxRandom.Text = "ランダム";
            // 
            // labelVelRandom
            // 
            this.labelVelRandom.AutoSize = true;
            this.labelVelRandom.Location = new System.Drawing.Point(10, 24);
            this.labelVelRandom.Name = "labelVelRandom";
            this.labelVelRandom.Size = new System.Drawing.Size(53, 12);
            this.labelVelRandom.TabIndex = 0;
            this.labelVelRandom.Text = "ベロシティ";
            // 
            // numericVelRandom
            // 
            this.numericVelRandom.Location = new System.Drawing.Point(110, 20);
            this.numericVelRandom.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericVelRandom.Name = "numericVelRandom";
            this.numericVelRandom.Size = new System.Drawing.Size(60, 19);
            this.numericVelRandom.TabIndex = 1;
            // 
            // labelStepRandom
            // 
            this.labelStepRandom.AutoSize = true;
            this.labelStepRandom.Location = new System.Drawing.Point(10, 52);
            this.labelStepRandom.Name = "labelStepRandom";
            this.labelStepRandom.Size = new System.Drawing.Size(41, 12);
            this.labelStepRandom.TabIndex = 2;
            this.labelStepRandom.Text = "ステップ";
            // 
            // numericStStepRandom
            // 
            this.numericStStepRandom.Location = new System.Drawing.Point(110, 48);
            this.numericStStepRandom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericStStepRandom.Name = "numericStStepRandom";
            this.numericStStepRandom.Size = new System.Drawing.Size(60, 19);
            this.numericStStepRandom.TabIndex = 3;
            // 
            // labelStepRandomTo
            // 
            this.labelStepRandomTo.AutoSize = true;
            this.labelStepRandomTo.Location = new System.Drawing.Point(176, 52);
            this.labelStepRandomTo.Name = "labelStepRandomTo";
            this.labelStepRandomTo.Size = new System.Drawing.Size(17, 12);
            this.labelStepRandomTo.TabIndex = 4;
            this.labelStepRandomTo.Text = "～";
            // 
            // numericEndStepRandom
            // 
            this.numericEndStepRandom.Location = new System.Drawing.Point(196, 48);
            this.numericEndStepRandom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericEndStepRandom.Name = "numericEndStepRandom";
            this.numericEndStepRandom.Size = new System.Drawing.Size(60, 19);
            this.numericEndStepRandom.TabIndex = 5;
            // 
            // radioBefore
            // 
            this.radioBefore.AutoSize = true;
            this.radioBefore.Checked = true;
            this.radioBefore.Location = new System.Drawing.Point(110, 74);
            this.radioBefore.Name = "radioBefore";
            this.radioBefore.Size = new System.Drawing.Size(35, 16);
            this.radioBefore.TabIndex = 6;
            this.radioBefore.TabStop = true;
            this.radioBefore.Text = "前";
            this.radioBefore.UseVisualStyleBackColor = true;
            // 
            // radioAfter
            // 
            this.radioAfter.AutoSize = true;
            this.radioAfter.Location = new System.Drawing.Point(170, 74);
            this.radioAfter.Name = "radioAfter";
            this.radioAfter.Size = new System.Drawing.Size(35, 16);
            this.radioAfter.TabIndex = 7;
            this.radioAfter.Text = "後";
            this.radioAfter.UseVisualStyleBackColor = true;
            // 
            // radioBoth
            // 
            this.radioBoth.AutoSize = true;
            this.radioBoth.Location = new System.Drawing.Point(230, 74);
            this.radioBoth.Name = "radioBoth";
            this.radioBoth.Size = new System.Drawing.Size(47, 16);
            this.radioBoth.TabIndex = 8;
            this.radioBoth.Text = "前後";
            this.radioBoth.UseVisualStyleBackColor = true;
            // 
            // buttonPlay
            // 
            this.buttonPlay.Location = new System.Drawing.Point(12, 338);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(75, 23);
            this.buttonPlay.TabIndex = 5;
            this.buttonPlay.Text = "再生";
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Enabled = false;
            this.buttonStop.Location = new System.Drawing.Point(93, 338);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.TabIndex = 6;
            this.buttonStop.Text = "停止";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(312, 338);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(393, 338);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DFLogiReflectMidPatternForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 373);
            this.Controls.Add(this.groupBoxPattern);
            this.Controls.Add(this.groupBoxChordProgress);
            this.Controls.Add(this.checkBoxChordName);
            this.Controls.Add(this.checkBoxUseFract);
            this.Controls.Add(this.groupBoxRandom);
            this.Controls.Add(this.buttonPlay);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFLogiReflectMidPatternForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "パターンの挿入";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DFLogiReflectMidPatternForm_FormClosing);
            this.groupBoxPattern.ResumeLayout(false);
            this.groupBoxChordProgress.ResumeLayout(false);
            this.groupBoxRandom.ResumeLayout(false);
            this.groupBoxRandom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelRandom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStStepRandom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEndStepRandom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPattern;
        private System.Windows.Forms.ListBox listBoxPattern;
        private System.Windows.Forms.GroupBox groupBoxChordProgress;
        private System.Windows.Forms.ListBox listBoxChordProgress;
        private System.Windows.Forms.CheckBox checkBoxChordName;
        private System.Windows.Forms.CheckBox checkBoxUseFract;
        private System.Windows.Forms.GroupBox groupBoxRandom;
        private System.Windows.Forms.Label labelVelRandom;
        public System.Windows.Forms.NumericUpDown numericVelRandom;
        private System.Windows.Forms.Label labelStepRandom;
        public System.Windows.Forms.NumericUpDown numericStStepRandom;
        private System.Windows.Forms.Label labelStepRandomTo;
        public System.Windows.Forms.NumericUpDown numericEndStepRandom;
        private System.Windows.Forms.RadioButton radioBefore;
        public System.Windows.Forms.RadioButton radioAfter;
        public System.Windows.Forms.RadioButton radioBoth;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
