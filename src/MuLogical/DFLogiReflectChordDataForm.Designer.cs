namespace MuLogical
{
    partial class DFLogiReflectChordDataForm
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
            this.groupBoxChordProgress = new System.Windows.Forms.GroupBox();
            this.listBoxChordProgress = new System.Windows.Forms.ListBox();
            this.checkBoxChordName = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxChordProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxChordProgress
            // 
            this.groupBoxChordProgress.Controls.Add(this.listBoxChordProgress);
            this.groupBoxChordProgress.Location = new System.Drawing.Point(12, 12);
            this.groupBoxChordProgress.Name = "groupBoxChordProgress";
            this.groupBoxChordProgress.Size = new System.Drawing.Size(220, 180);
            this.groupBoxChordProgress.TabIndex = 0;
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
            this.listBoxChordProgress.SelectedIndexChanged += new System.EventHandler(this.listBoxChordProgress_SelectedIndexChanged);
            // 
            // checkBoxChordName
            // 
            this.checkBoxChordName.AutoSize = true;
            this.checkBoxChordName.Location = new System.Drawing.Point(22, 200);
            this.checkBoxChordName.Name = "checkBoxChordName";
            this.checkBoxChordName.Size = new System.Drawing.Size(162, 16);
            this.checkBoxChordName.TabIndex = 1;
            this.checkBoxChordName.Text = "コード名をテキストで挿入";
            this.checkBoxChordName.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(76, 226);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(157, 226);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DFLogiReflectChordDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 261);
            this.Controls.Add(this.groupBoxChordProgress);
            this.Controls.Add(this.checkBoxChordName);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFLogiReflectChordDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "コードの挿入";
            this.groupBoxChordProgress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxChordProgress;
        private System.Windows.Forms.ListBox listBoxChordProgress;
        private System.Windows.Forms.CheckBox checkBoxChordName;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
