namespace MuLogical
{
    partial class DFSetAudioEditForm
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
            this.groupBoxCopy = new System.Windows.Forms.GroupBox();
            this.radioCopyLR = new System.Windows.Forms.RadioButton();
            this.radioCopyRL = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxCopy.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCopy
            // 
            this.groupBoxCopy.Controls.Add(this.radioCopyLR);
            this.groupBoxCopy.Controls.Add(this.radioCopyRL);
            this.groupBoxCopy.Location = new System.Drawing.Point(12, 12);
            this.groupBoxCopy.Name = "groupBoxCopy";
            this.groupBoxCopy.Size = new System.Drawing.Size(220, 70);
            this.groupBoxCopy.TabIndex = 0;
            this.groupBoxCopy.TabStop = false;
            this.groupBoxCopy.Text = "コピー";
            // 
            // radioCopyLR
            // 
            this.radioCopyLR.AutoSize = true;
            this.radioCopyLR.Checked = true;
            this.radioCopyLR.Location = new System.Drawing.Point(10, 20);
            this.radioCopyLR.Name = "radioCopyLR";
            this.radioCopyLR.Size = new System.Drawing.Size(131, 16);
            this.radioCopyLR.TabIndex = 0;
            this.radioCopyLR.TabStop = true;
            this.radioCopyLR.Text = "左チャンネルを右へ";
            this.radioCopyLR.UseVisualStyleBackColor = true;
            // 
            // radioCopyRL
            // 
            this.radioCopyRL.AutoSize = true;
            this.radioCopyRL.Location = new System.Drawing.Point(10, 44);
            this.radioCopyRL.Name = "radioCopyRL";
            this.radioCopyRL.Size = new System.Drawing.Size(131, 16);
            this.radioCopyRL.TabIndex = 1;
            this.radioCopyRL.Text = "右チャンネルを左へ";
            this.radioCopyRL.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(76, 94);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(157, 94);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DFSetAudioEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 129);
            this.Controls.Add(this.groupBoxCopy);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetAudioEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オーディオ編集";
            this.groupBoxCopy.ResumeLayout(false);
            this.groupBoxCopy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxCopy;
        private System.Windows.Forms.RadioButton radioCopyLR;
        private System.Windows.Forms.RadioButton radioCopyRL;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
