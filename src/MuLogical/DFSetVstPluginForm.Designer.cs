namespace MuLogical {
    partial class DFSetVstPluginForm {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DFSetVstPluginForm ) );
            this.listViewVstPlugin = new System.Windows.Forms.ListView( );
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader( );
            this.buttonEditor = new System.Windows.Forms.Button( );
            this.buttonDetail = new System.Windows.Forms.Button( );
            this.buttonAdd = new System.Windows.Forms.Button( );
            this.buttonEditorSet = new System.Windows.Forms.Button( );
            this.buttonDelete = new System.Windows.Forms.Button( );
            this.listViewVstSet = new System.Windows.Forms.ListView( );
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader( );
            this.buttonClose = new System.Windows.Forms.Button( );
            this.SuspendLayout( );
            // 
            // listViewVstPlugin
            // 
            resources.ApplyResources( this.listViewVstPlugin, "listViewVstPlugin" );
            this.listViewVstPlugin.Columns.AddRange( new System.Windows.Forms.ColumnHeader[ ] {
            this.columnHeader1} );
            this.listViewVstPlugin.FullRowSelect = true;
            this.listViewVstPlugin.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewVstPlugin.HideSelection = false;
            this.listViewVstPlugin.MultiSelect = false;
            this.listViewVstPlugin.Name = "listViewVstPlugin";
            this.listViewVstPlugin.UseCompatibleStateImageBehavior = false;
            this.listViewVstPlugin.View = System.Windows.Forms.View.Details;
            this.listViewVstPlugin.SelectedIndexChanged += new System.EventHandler( this.listViewVstPlugin_SelectedIndexChanged );
            this.listViewVstPlugin.DoubleClick += new System.EventHandler( this.listViewVstPlugin_DoubleClick );
            // 
            // columnHeader1
            // 
            resources.ApplyResources( this.columnHeader1, "columnHeader1" );
            // 
            // buttonEditor
            // 
            resources.ApplyResources( this.buttonEditor, "buttonEditor" );
            this.buttonEditor.Name = "buttonEditor";
            this.buttonEditor.Click += new System.EventHandler( this.buttonEditor_Click );
            // 
            // buttonDetail
            // 
            resources.ApplyResources( this.buttonDetail, "buttonDetail" );
            this.buttonDetail.Name = "buttonDetail";
            this.buttonDetail.Click += new System.EventHandler( this.buttonDetail_Click );
            // 
            // buttonAdd
            // 
            resources.ApplyResources( this.buttonAdd, "buttonAdd" );
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Click += new System.EventHandler( this.buttonAdd_Click );
            // 
            // buttonEditorSet
            // 
            resources.ApplyResources( this.buttonEditorSet, "buttonEditorSet" );
            this.buttonEditorSet.Name = "buttonEditorSet";
            this.buttonEditorSet.Click += new System.EventHandler( this.buttonEditorSet_Click );
            // 
            // buttonDelete
            // 
            resources.ApplyResources( this.buttonDelete, "buttonDelete" );
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler( this.buttonDelete_Click );
            // 
            // listViewVstSet
            // 
            resources.ApplyResources( this.listViewVstSet, "listViewVstSet" );
            this.listViewVstSet.Columns.AddRange( new System.Windows.Forms.ColumnHeader[ ] {
            this.columnHeader2} );
            this.listViewVstSet.FullRowSelect = true;
            this.listViewVstSet.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewVstSet.HideSelection = false;
            this.listViewVstSet.MultiSelect = false;
            this.listViewVstSet.Name = "listViewVstSet";
            this.listViewVstSet.UseCompatibleStateImageBehavior = false;
            this.listViewVstSet.View = System.Windows.Forms.View.Details;
            this.listViewVstSet.SelectedIndexChanged += new System.EventHandler( this.listViewVstSet_SelectedIndexChanged );
            this.listViewVstSet.DoubleClick += new System.EventHandler( this.listViewVstSet_DoubleClick );
            // 
            // columnHeader2
            // 
            resources.ApplyResources( this.columnHeader2, "columnHeader2" );
            // 
            // buttonClose
            // 
            resources.ApplyResources( this.buttonClose, "buttonClose" );
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler( this.buttonClose_Click );
            // 
            // DFSetVstPluginForm
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.buttonClose );
            this.Controls.Add( this.buttonEditorSet );
            this.Controls.Add( this.buttonDelete );
            this.Controls.Add( this.listViewVstSet );
            this.Controls.Add( this.buttonEditor );
            this.Controls.Add( this.buttonDetail );
            this.Controls.Add( this.buttonAdd );
            this.Controls.Add( this.listViewVstPlugin );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetVstPluginForm";
            this.ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.ListView listViewVstPlugin;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttonEditor;
        private System.Windows.Forms.Button buttonDetail;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEditorSet;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ListView listViewVstSet;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button buttonClose;
    }
}
