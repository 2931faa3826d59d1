namespace MuLogicalSet
{
	public partial class DFLogiSetMidPattern1Control : System.Windows.Forms.UserControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFLogiSetMidPattern1Control));
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dfSetTimeControlEnd = new DFSetTimeControl();
			this.dfSetTimeControlStart = new DFSetTimeControl();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dfSetTimeControlEnd
			// 
			resources.ApplyResources(this.dfSetTimeControlEnd, "dfSetTimeControlEnd");
			this.dfSetTimeControlEnd.Name = "dfSetTimeControlEnd";
			// 
			// dfSetTimeControlStart
			// 
			resources.ApplyResources(this.dfSetTimeControlStart, "dfSetTimeControlStart");
			this.dfSetTimeControlStart.Name = "dfSetTimeControlStart";
			// 
			// DFLogiSetMidPattern1Control
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dfSetTimeControlEnd);
			this.Controls.Add(this.dfSetTimeControlStart);
			this.Name = "DFLogiSetMidPattern1Control";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public DFSetTimeControl dfSetTimeControlStart;
		public DFSetTimeControl dfSetTimeControlEnd;

		public DFLogiSetMidPattern1Control()
		{
			InitializeComponent();
		}
	}
}
