namespace MuLogical
{
    partial class DFSetNoteForm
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
            this.dfSetTimeControl1 = new MuLogicalSet.DFSetTimeControl();
            this.groupBoxNote = new System.Windows.Forms.GroupBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.numericNote = new System.Windows.Forms.NumericUpDown();
            this.labelVelocity = new System.Windows.Forms.Label();
            this.numericVelocity = new System.Windows.Forms.NumericUpDown();
            this.labelLength = new System.Windows.Forms.Label();
            this.numericLength = new System.Windows.Forms.NumericUpDown();
            this.buttonSet = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLength)).BeginInit();
            this.SuspendLayout();
            // 
            // dfSetTimeControl1
            // 
            this.dfSetTimeControl1.Location = new System.Drawing.Point(12, 12);
            this.dfSetTimeControl1.Name = "dfSetTimeControl1";
            this.dfSetTimeControl1.Size = new System.Drawing.Size(352, 57);
            this.dfSetTimeControl1.TabIndex = 0;
            // 
            // groupBoxNote
            // 
            this.groupBoxNote.Controls.Add(this.labelNote);
            this.groupBoxNote.Controls.Add(this.numericNote);
            this.groupBoxNote.Controls.Add(this.labelVelocity);
            this.groupBoxNote.Controls.Add(this.numericVelocity);
            this.groupBoxNote.Controls.Add(this.labelLength);
            this.groupBoxNote.Controls.Add(this.numericLength);
            this.groupBoxNote.Location = new System.Drawing.Point(12, 76);
            this.groupBoxNote.Name = "groupBoxNote";
            this.groupBoxNote.Size = new System.Drawing.Size(352, 80);
            this.groupBoxNote.TabIndex = 1;
            this.groupBoxNote.TabStop = false;
            this.groupBoxNote.Text = "ノート";
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(10, 24);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(65, 12);
            this.labelNote.TabIndex = 0;
            this.labelNote.Text = "ノート番号";
            // 
            // numericNote
            // 
            this.numericNote.Location = new System.Drawing.Point(100, 20);
            this.numericNote.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericNote.Name = "numericNote";
            this.numericNote.Size = new System.Drawing.Size(60, 19);
            this.numericNote.TabIndex = 1;
            // 
            // labelVelocity
            // 
            this.labelVelocity.AutoSize = true;
            this.labelVelocity.Location = new System.Drawing.Point(10, 52);
            this.labelVelocity.Name = "labelVelocity";
            this.labelVelocity.Size = new System.Drawing.Size(53, 12);
            this.labelVelocity.TabIndex = 2;
            this.labelVelocity.Text = "ベロシティ";
            // 
            // numericVelocity
            // 
            this.numericVelocity.Location = new System.Drawing.Point(100, 48);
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
            this.numericVelocity.Size = new System.Drawing.Size(60, 19);
            this.numericVelocity.TabIndex = 3;
            this.numericVelocity.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Location = new System.Drawing.Point(180, 24);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(53, 12);
            this.labelLength.TabIndex = 4;
            this.labelLength.Text = "長さ(Tick)";
            // 
            // numericLength
            // 
            this.numericLength.Location = new System.Drawing.Point(240, 20);
            this.numericLength.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericLength.Name = "numericLength";
            this.numericLength.Size = new System.Drawing.Size(100, 19);
            this.numericLength.TabIndex = 5;
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(208, 168);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(75, 23);
            this.buttonSet.TabIndex = 2;
            this.buttonSet.Text = "設定";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(289, 168);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DFSetNoteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 203);
            this.Controls.Add(this.dfSetTimeControl1);
            this.Controls.Add(this.groupBoxNote);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetNoteForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ノートの編集";
            this.groupBoxNote.ResumeLayout(false);
            this.groupBoxNote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLength)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MuLogicalSet.DFSetTimeControl dfSetTimeControl1;
        private System.Windows.Forms.GroupBox groupBoxNote;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.NumericUpDown numericNote;
        private System.Windows.Forms.Label labelVelocity;
        private System.Windows.Forms.NumericUpDown numericVelocity;
        private System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.NumericUpDown numericLength;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Button buttonCancel;
    }
}
