namespace MuLogicalSet
{
    partial class DFSetNoteColorControl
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxBankSelect = new System.Windows.Forms.GroupBox();
            this.checkBoxBankSelect = new System.Windows.Forms.CheckBox();
            this.numericUpDownLSBBankSelect = new System.Windows.Forms.NumericUpDown();
            this.labelLSBBankSekect = new System.Windows.Forms.Label();
            this.numericUpDownMSBBankSelect = new System.Windows.Forms.NumericUpDown();
            this.labelMSBBankSekect = new System.Windows.Forms.Label();
            this.groupBoxChange = new System.Windows.Forms.GroupBox();
            this.comboBoxCategoryChange = new System.Windows.Forms.ComboBox();
            this.listBoxChange = new System.Windows.Forms.ListBox();
            this.labelCategoryChange = new System.Windows.Forms.Label();
            this.groupBoxBankSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSBBankSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMSBBankSelect)).BeginInit();
            this.groupBoxChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxBankSelect
            // 
            this.groupBoxBankSelect.Controls.Add(this.checkBoxBankSelect);
            this.groupBoxBankSelect.Controls.Add(this.numericUpDownLSBBankSelect);
            this.groupBoxBankSelect.Controls.Add(this.labelLSBBankSekect);
            this.groupBoxBankSelect.Controls.Add(this.numericUpDownMSBBankSelect);
            this.groupBoxBankSelect.Controls.Add(this.labelMSBBankSekect);
            this.groupBoxBankSelect.Location = new System.Drawing.Point(3, 168);
            this.groupBoxBankSelect.Name = "groupBoxBankSelect";
            this.groupBoxBankSelect.Size = new System.Drawing.Size(251, 52);
            this.groupBoxBankSelect.TabIndex = 1;
            this.groupBoxBankSelect.TabStop = false;
            // 
            // checkBoxBankSelect
            // 
            this.checkBoxBankSelect.AutoSize = true;
            this.checkBoxBankSelect.Location = new System.Drawing.Point(6, -1);
            this.checkBoxBankSelect.Name = "checkBoxBankSelect";
            this.checkBoxBankSelect.Size = new System.Drawing.Size(82, 16);
            this.checkBoxBankSelect.TabIndex = 0;
            this.checkBoxBankSelect.Text = "BankSelect";
            this.checkBoxBankSelect.UseVisualStyleBackColor = true;
            // 
            // numericUpDownLSBBankSelect
            // 
            this.numericUpDownLSBBankSelect.Location = new System.Drawing.Point(163, 22);
            this.numericUpDownLSBBankSelect.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericUpDownLSBBankSelect.Name = "numericUpDownLSBBankSelect";
            this.numericUpDownLSBBankSelect.Size = new System.Drawing.Size(43, 19);
            this.numericUpDownLSBBankSelect.TabIndex = 3;
            // 
            // labelLSBBankSekect
            // 
            this.labelLSBBankSekect.AutoSize = true;
            this.labelLSBBankSekect.Location = new System.Drawing.Point(128, 24);
            this.labelLSBBankSekect.Name = "labelLSBBankSekect";
            this.labelLSBBankSekect.Size = new System.Drawing.Size(26, 12);
            this.labelLSBBankSekect.TabIndex = 2;
            this.labelLSBBankSekect.Text = "LSB";
            // 
            // numericUpDownMSBBankSelect
            // 
            this.numericUpDownMSBBankSelect.Location = new System.Drawing.Point(62, 22);
            this.numericUpDownMSBBankSelect.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericUpDownMSBBankSelect.Name = "numericUpDownMSBBankSelect";
            this.numericUpDownMSBBankSelect.Size = new System.Drawing.Size(43, 19);
            this.numericUpDownMSBBankSelect.TabIndex = 1;
            // 
            // labelMSBBankSekect
            // 
            this.labelMSBBankSekect.AutoSize = true;
            this.labelMSBBankSekect.Location = new System.Drawing.Point(25, 24);
            this.labelMSBBankSekect.Name = "labelMSBBankSekect";
            this.labelMSBBankSekect.Size = new System.Drawing.Size(29, 12);
            this.labelMSBBankSekect.TabIndex = 0;
            this.labelMSBBankSekect.Text = "MSB";
            // 
            // groupBoxChange
            // 
            this.groupBoxChange.Controls.Add(this.comboBoxCategoryChange);
            this.groupBoxChange.Controls.Add(this.listBoxChange);
            this.groupBoxChange.Controls.Add(this.labelCategoryChange);
            this.groupBoxChange.Location = new System.Drawing.Point(3, 1);
            this.groupBoxChange.Name = "groupBoxChange";
            this.groupBoxChange.Size = new System.Drawing.Size(251, 163);
            this.groupBoxChange.TabIndex = 0;
            this.groupBoxChange.TabStop = false;
            // 
            // comboBoxCategoryChange
            // 
            this.comboBoxCategoryChange.FormattingEnabled = true;
            this.comboBoxCategoryChange.Items.AddRange(new object[] {
            "Piano",
            "Chromatic Percussion",
            "Organ",
            "Guitar",
            "Bass",
            "Strings",
            "Ensemble",
            "Brass",
            "Reed",
            "Pipe",
            "Synth Lead",
            "Synth Pad",
            "Synth Effects",
            "Ethnic",
            "Percussive",
            "Sound effects"});
            this.comboBoxCategoryChange.Location = new System.Drawing.Point(82, 18);
            this.comboBoxCategoryChange.Name = "comboBoxCategoryChange";
            this.comboBoxCategoryChange.Size = new System.Drawing.Size(155, 20);
            this.comboBoxCategoryChange.TabIndex = 1;
            this.comboBoxCategoryChange.SelectedIndexChanged += new System.EventHandler(this.comboBoxCategoryChange_SelectedIndexChanged);
            // 
            // listBoxChange
            // 
            this.listBoxChange.FormattingEnabled = true;
            this.listBoxChange.ItemHeight = 12;
            this.listBoxChange.Location = new System.Drawing.Point(12, 47);
            this.listBoxChange.Name = "listBoxChange";
            this.listBoxChange.Size = new System.Drawing.Size(225, 100);
            this.listBoxChange.TabIndex = 2;
            this.listBoxChange.Click += new System.EventHandler(this.listBoxChange_Click);
            // 
            // labelCategoryChange
            // 
            this.labelCategoryChange.AutoSize = true;
            this.labelCategoryChange.Location = new System.Drawing.Point(13, 24);
            this.labelCategoryChange.Name = "labelCategoryChange";
            this.labelCategoryChange.Size = new System.Drawing.Size(51, 12);
            this.labelCategoryChange.TabIndex = 0;
            this.labelCategoryChange.Text = "Category";
            // 
            // DFSetNoteColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxBankSelect);
            this.Controls.Add(this.groupBoxChange);
            this.Name = "DFSetNoteColorControl";
            this.Size = new System.Drawing.Size(265, 233);
            this.groupBoxBankSelect.ResumeLayout(false);
            this.groupBoxBankSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSBBankSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMSBBankSelect)).EndInit();
            this.groupBoxChange.ResumeLayout(false);
            this.groupBoxChange.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxBankSelect;
        private System.Windows.Forms.Label labelLSBBankSekect;
        private System.Windows.Forms.Label labelMSBBankSekect;
        private System.Windows.Forms.GroupBox groupBoxChange;
        private System.Windows.Forms.ComboBox comboBoxCategoryChange;
        private System.Windows.Forms.ListBox listBoxChange;
        private System.Windows.Forms.Label labelCategoryChange;
        public System.Windows.Forms.NumericUpDown numericUpDownLSBBankSelect;
        public System.Windows.Forms.NumericUpDown numericUpDownMSBBankSelect;
        public System.Windows.Forms.CheckBox checkBoxBankSelect;


    }
}
