namespace MuLogical {
    partial class DFTrckListForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent( ) {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DFTrckListForm ) );
            this.toolStrip1 = new System.Windows.Forms.ToolStrip( );
            this.panel1 = new System.Windows.Forms.Panel( );
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost( );
            this.dfTrckListControl1 = new MuLogicalWpf.DFTrckListControl( );
            this.panel1.SuspendLayout( );
            this.SuspendLayout( );
            // 
            // toolStrip1
            // 
            resources.ApplyResources( this.toolStrip1, "toolStrip1" );
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.toolStrip1.Name = "toolStrip1";
            // 
            // panel1
            // 
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add( this.elementHost1 );
            this.panel1.Name = "panel1";
            // 
            // elementHost1
            // 
            resources.ApplyResources( this.elementHost1, "elementHost1" );
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.dfTrckListControl1;
            // 
            // DFTrckListForm
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.toolStrip1 );
            this.Name = "DFTrckListForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.DFTrckListForm_FormClosed );
            this.DragDrop += new System.Windows.Forms.DragEventHandler( this.DFTrckListForm_DragDrop );
            this.DragEnter += new System.Windows.Forms.DragEventHandler( this.DFTrckListForm_DragEnter );
            this.Move += new System.EventHandler( this.DFTrckListForm_Move );
            this.panel1.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout( );
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private MuLogicalWpf.DFTrckListControl dfTrckListControl1;
    }
}
