using MuLogicalWpf;
namespace MuLogical
{
    partial class DFMultiTrckForm
    {
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// コンポーネント デザイナのサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFMultiTrckForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.dfMultiTrckControl1 = new MuLogicalWpf.DFMultiTrckControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripTickCombo = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripQuantize = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripChordAnaly = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.SizeChanged += new System.EventHandler(this.splitContainer1_Panel1_SizeChanged);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.elementHost1);
            this.splitContainer1.TabStop = false;
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.BackColor = System.Drawing.SystemColors.Control;
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.dfMultiTrckControl1;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTickCombo,
            this.toolStripQuantize,
            this.toolStripSeparator1,
            this.toolStripChordAnaly});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripTickCombo
            // 
            resources.ApplyResources(this.toolStripTickCombo, "toolStripTickCombo");
            this.toolStripTickCombo.AutoToolTip = true;
            this.toolStripTickCombo.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.toolStripTickCombo.Name = "toolStripTickCombo";
            this.toolStripTickCombo.SelectedIndexChanged += new System.EventHandler(this.toolStripTickCombo_SelectedIndexChanged);
            // 
            // toolStripQuantize
            // 
            resources.ApplyResources(this.toolStripQuantize, "toolStripQuantize");
            this.toolStripQuantize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripQuantize.Name = "toolStripQuantize";
            this.toolStripQuantize.Click += new System.EventHandler(this.toolStripQuantize_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripChordAnaly
            // 
            resources.ApplyResources(this.toolStripChordAnaly, "toolStripChordAnaly");
            this.toolStripChordAnaly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripChordAnaly.Name = "toolStripChordAnaly";
            this.toolStripChordAnaly.Click += new System.EventHandler(this.toolStripChordAnaly_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Name = "panel1";
            // 
            // DFMultiTrckForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DFMultiTrckForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DFMultiTrckForm_FormClosed);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DFMultiTrckForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DFMultiTrckForm_DragEnter);
            this.Move += new System.EventHandler(this.DFMultiTrckForm_Move);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private DFMultiTrckControl dfMultiTrckControl1;
        private System.Windows.Forms.ToolStripButton toolStripChordAnaly;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox toolStripTickCombo;
        private System.Windows.Forms.ToolStripButton toolStripQuantize;
    }
}
