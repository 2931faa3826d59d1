namespace MuLogical
{
    partial class DFSetPasteOptionForm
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
            this.groupBoxCopyRange = new System.Windows.Forms.GroupBox();
            this.labelCopyStart = new System.Windows.Forms.Label();
            this.dfSetTimeControlCopyStart = new MuLogicalSet.DFSetTimeControl();
            this.labelCopyEnd = new System.Windows.Forms.Label();
            this.dfSetTimeControlCopyEnd = new MuLogicalSet.DFSetTimeControl();
            this.labelCount = new System.Windows.Forms.Label();
            this.numericCount = new System.Windows.Forms.NumericUpDown();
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxCopyRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCount)).BeginInit();
            this.groupBoxRandom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelRandom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStStepRandom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEndStepRandom)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxCopyRange
            // 
            this.groupBoxCopyRange.Controls.Add(this.labelCopyStart);
            this.groupBoxCopyRange.Controls.Add(this.dfSetTimeControlCopyStart);
            this.groupBoxCopyRange.Controls.Add(this.labelCopyEnd);
            this.groupBoxCopyRange.Controls.Add(this.dfSetTimeControlCopyEnd);
            this.groupBoxCopyRange.Location = new System.Drawing.Point(12, 12);
            this.groupBoxCopyRange.Name = "groupBoxCopyRange";
            this.groupBoxCopyRange.Size = new System.Drawing.Size(420, 145);
            this.groupBoxCopyRange.TabIndex = 0;
            this.groupBoxCopyRange.TabStop = false;
            this.groupBoxCopyRange.Text = "コピー範囲";
            // 
            // labelCopyStart
            // 
            this.labelCopyStart.AutoSize = true;
            this.labelCopyStart.Location = new System.Drawing.Point(10, 42);
            this.labelCopyStart.Name = "labelCopyStart";
            this.labelCopyStart.Size = new System.Drawing.Size(29, 12);
            this.labelCopyStart.TabIndex = 0;
            this.labelCopyStart.Text = "開始";
            // 
            // dfSetTimeControlCopyStart
            // 
            this.dfSetTimeControlCopyStart.Location = new System.Drawing.Point(50, 18);
            this.dfSetTimeControlCopyStart.Name = "dfSetTimeControlCopyStart";
            this.dfSetTimeControlCopyStart.Size = new System.Drawing.Size(352, 57);
            this.dfSetTimeControlCopyStart.TabIndex = 1;
            // 
            // labelCopyEnd
            // 
            this.labelCopyEnd.AutoSize = true;
            this.labelCopyEnd.Location = new System.Drawing.Point(10, 104);
            this.labelCopyEnd.Name = "labelCopyEnd";
            this.labelCopyEnd.Size = new System.Drawing.Size(29, 12);
            this.labelCopyEnd.TabIndex = 2;
            this.labelCopyEnd.Text = "終了";
            // 
            // dfSetTimeControlCopyEnd
            // 
            this.dfSetTimeControlCopyEnd.Location = new System.Drawing.Point(50, 80);
            this.dfSetTimeControlCopyEnd.Name = "dfSetTimeControlCopyEnd";
            this.dfSetTimeControlCopyEnd.Size = new System.Drawing.Size(352, 57);
            this.dfSetTimeControlCopyEnd.TabIndex = 3;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(22, 172);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(77, 12);
            this.labelCount.TabIndex = 1;
            this.labelCount.Text = "貼り付け回数";
            // 
            // numericCount
            // 
            this.numericCount.Location = new System.Drawing.Point(122, 168);
            this.numericCount.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericCount.Name = "numericCount";
            this.numericCount.Size = new System.Drawing.Size(60, 19);
            this.numericCount.TabIndex = 2;
            this.numericCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            this.groupBoxRandom.Location = new System.Drawing.Point(12, 196);
            this.groupBoxRandom.Name = "groupBoxRandom";
            this.groupBoxRandom.Size = new System.Drawing.Size(420, 100);
            this.groupBoxRandom.TabIndex = 3;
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
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(276, 308);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(357, 308);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DFSetPasteOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 343);
            this.Controls.Add(this.groupBoxCopyRange);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.numericCount);
            this.Controls.Add(this.groupBoxRandom);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetPasteOptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "貼り付けオプション";
            this.groupBoxCopyRange.ResumeLayout(false);
            this.groupBoxCopyRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCount)).EndInit();
            this.groupBoxRandom.ResumeLayout(false);
            this.groupBoxRandom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelRandom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStStepRandom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEndStepRandom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxCopyRange;
        private System.Windows.Forms.Label labelCopyStart;
        public MuLogicalSet.DFSetTimeControl dfSetTimeControlCopyStart;
        private System.Windows.Forms.Label labelCopyEnd;
        public MuLogicalSet.DFSetTimeControl dfSetTimeControlCopyEnd;
        private System.Windows.Forms.Label labelCount;
        public System.Windows.Forms.NumericUpDown numericCount;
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
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
