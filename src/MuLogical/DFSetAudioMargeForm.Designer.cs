namespace MuLogical
{
    partial class DFSetAudioMargeForm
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
            this.groupBoxFrom = new System.Windows.Forms.GroupBox();
            this.checkedListBoxFrom = new System.Windows.Forms.CheckedListBox();
            this.groupBoxTo = new System.Windows.Forms.GroupBox();
            this.comboBoxTo = new System.Windows.Forms.ComboBox();
            this.checkBoxDeleteFromAudio = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxFrom.SuspendLayout();
            this.groupBoxTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFrom
            // 
            this.groupBoxFrom.Controls.Add(this.checkedListBoxFrom);
            this.groupBoxFrom.Location = new System.Drawing.Point(12, 12);
            this.groupBoxFrom.Name = "groupBoxFrom";
            this.groupBoxFrom.Size = new System.Drawing.Size(220, 180);
            this.groupBoxFrom.TabIndex = 0;
            this.groupBoxFrom.TabStop = false;
            this.groupBoxFrom.Text = "結合元";
            // 
            // checkedListBoxFrom
            // 
            this.checkedListBoxFrom.CheckOnClick = true;
            this.checkedListBoxFrom.FormattingEnabled = true;
            this.checkedListBoxFrom.Location = new System.Drawing.Point(10, 18);
            this.checkedListBoxFrom.Name = "checkedListBoxFrom";
            this.checkedListBoxFrom.Size = new System.Drawing.Size(200, 144);
            this.checkedListBoxFrom.TabIndex = 0;
            this.checkedListBoxFrom.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxFrom_ItemCheck);
            // 
            // groupBoxTo
            // 
            this.groupBoxTo.Controls.Add(this.comboBoxTo);
            this.groupBoxTo.Location = new System.Drawing.Point(12, 198);
            this.groupBoxTo.Name = "groupBoxTo";
            this.groupBoxTo.Size = new System.Drawing.Size(220, 50);
            this.groupBoxTo.TabIndex = 1;
            this.groupBoxTo.TabStop = false;
            this.groupBoxTo.Text = "結合先";
            // 
            // comboBoxTo
            // 
            this.comboBoxTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTo.FormattingEnabled = true;
            this.comboBoxTo.Location = new System.Drawing.Point(10, 18);
            this.comboBoxTo.Name = "comboBoxTo";
            this.comboBoxTo.Size = new System.Drawing.Size(200, 20);
            this.comboBoxTo.TabIndex = 0;
            // 
            // checkBoxDeleteFromAudio
            // 
            this.checkBoxDeleteFromAudio.AutoSize = true;
            this.checkBoxDeleteFromAudio.Location = new System.Drawing.Point(22, 256);
            this.checkBoxDeleteFromAudio.Name = "checkBoxDeleteFromAudio";
            this.checkBoxDeleteFromAudio.Size = new System.Drawing.Size(162, 16);
            this.checkBoxDeleteFromAudio.TabIndex = 2;
            this.checkBoxDeleteFromAudio.Text = "結合元のオーディオを削除";
            this.checkBoxDeleteFromAudio.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(76, 282);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(157, 282);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DFSetAudioMargeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 317);
            this.Controls.Add(this.groupBoxFrom);
            this.Controls.Add(this.groupBoxTo);
            this.Controls.Add(this.checkBoxDeleteFromAudio);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetAudioMargeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オーディオ結合";
            this.groupBoxFrom.ResumeLayout(false);
            this.groupBoxTo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxFrom;
        private System.Windows.Forms.CheckedListBox checkedListBoxFrom;
        private System.Windows.Forms.GroupBox groupBoxTo;
        private System.Windows.Forms.ComboBox comboBoxTo;
        private System.Windows.Forms.CheckBox checkBoxDeleteFromAudio;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
