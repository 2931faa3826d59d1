namespace MuLogicalSet
{
	public partial class DFLogiSetMidPattern5Control : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFLogiSetMidPattern5Control));
			this.groupName = new System.Windows.Forms.GroupBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.groupName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupName
			// 
			resources.ApplyResources(this.groupName, "groupName");
			this.groupName.Controls.Add(this.textBoxName);
			this.groupName.Name = "groupName";
			this.groupName.TabStop = false;
			// 
			// textBoxName
			// 
			resources.ApplyResources(this.textBoxName, "textBoxName");
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// DFLogiSetMidPattern5Control
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupName);
			this.Name = "DFLogiSetMidPattern5Control";
			this.groupName.ResumeLayout(false);
			this.groupName.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private MuLogical.DFLogiSetMidPatternDataForm _oParent;
		private System.Windows.Forms.GroupBox groupName;
		public System.Windows.Forms.TextBox textBoxName;

		public DFLogiSetMidPattern5Control(MuLogical.DFLogiSetMidPatternDataForm oParent)
		{
			this._oParent = oParent;
			InitializeComponent();
		}

		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if (textBoxName.TextLength == 0)
			{
				_oParent.buttonNext.Enabled = false;
			}
			else
			{
				_oParent.buttonNext.Enabled = true;
			}
		}
	}
}
