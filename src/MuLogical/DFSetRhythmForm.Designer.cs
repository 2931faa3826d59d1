namespace MuLogical
{
    partial class DFSetRhythmForm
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
            this.dfSetRhythmControl1 = new MuLogicalSet.DFSetRhythmControl();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dfSetTimeControl1
            // 
            this.dfSetTimeControl1.Location = new System.Drawing.Point(12, 12);
            this.dfSetTimeControl1.Name = "dfSetTimeControl1";
            this.dfSetTimeControl1.Size = new System.Drawing.Size(352, 57);
            this.dfSetTimeControl1.TabIndex = 0;
            // 
            // dfSetRhythmControl1
            // 
            this.dfSetRhythmControl1.Location = new System.Drawing.Point(12, 76);
            this.dfSetRhythmControl1.Name = "dfSetRhythmControl1";
            this.dfSetRhythmControl1.Size = new System.Drawing.Size(161, 57);
            this.dfSetRhythmControl1.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(208, 145);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(289, 145);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DFSetRhythmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 180);
            this.Controls.Add(this.dfSetTimeControl1);
            this.Controls.Add(this.dfSetRhythmControl1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetRhythmForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "拍子の設定";
            this.ResumeLayout(false);

        }

        #endregion

        private MuLogicalSet.DFSetTimeControl dfSetTimeControl1;
        private MuLogicalSet.DFSetRhythmControl dfSetRhythmControl1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
