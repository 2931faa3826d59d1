namespace MuLogicalSet
{
    partial class DFLogiSetMidPattern3Control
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
            this.groupBoxScale = new System.Windows.Forms.GroupBox();
            this.comboBoxScaleType = new System.Windows.Forms.ComboBox();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.dfLogiScoreControl1 = new MuLogicalWpf.DFLogiScoreControl();
            this.groupBoxScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxScale
            // 
            this.groupBoxScale.Controls.Add(this.elementHost2);
            this.groupBoxScale.Controls.Add(this.comboBoxScaleType);
            this.groupBoxScale.Location = new System.Drawing.Point(16, 10);
            this.groupBoxScale.Name = "groupBoxScale";
            this.groupBoxScale.Size = new System.Drawing.Size(503, 192);
            this.groupBoxScale.TabIndex = 1;
            this.groupBoxScale.TabStop = false;
            // 
            // comboBoxScaleType
            // 
            this.comboBoxScaleType.FormattingEnabled = true;
            this.comboBoxScaleType.Location = new System.Drawing.Point(15, 18);
            this.comboBoxScaleType.Name = "comboBoxScaleType";
            this.comboBoxScaleType.Size = new System.Drawing.Size(218, 20);
            this.comboBoxScaleType.TabIndex = 0;
            this.comboBoxScaleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxScaleType_SelectedIndexChanged);
            // 
            // elementHost2
            // 
            this.elementHost2.Location = new System.Drawing.Point(15, 46);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(472, 133);
            this.elementHost2.TabIndex = 2;
            this.elementHost2.Text = "elementHost2";
            this.elementHost2.Child = this.dfLogiScoreControl1;
            // 
            // DFLogiSetMidPattern3Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxScale);
            this.Name = "DFLogiSetMidPattern3Control";
            this.Size = new System.Drawing.Size(541, 227);
            this.groupBoxScale.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxScale;
        public System.Windows.Forms.ComboBox comboBoxScaleType;
        public System.Windows.Forms.Integration.ElementHost elementHost2;
        public MuLogicalWpf.DFLogiScoreControl dfLogiScoreControl1;
    }
}
