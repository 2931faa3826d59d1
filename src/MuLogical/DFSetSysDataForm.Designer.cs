namespace MuLogical
{
    partial class DFSetSysDataForm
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
        /// デザイナー サ ポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSetSysDataForm));
            this.listViewSysData = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSet = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonNew = new System.Windows.Forms.RadioButton();
            this.dfSetSysDataControl1 = new MuLogicalSet.DFSetSysDataControl();
            this.dfSetTimeControl1 = new MuLogicalSet.DFSetTimeControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonList = new System.Windows.Forms.RadioButton();
            this.buttonRegist = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewSysData
            // 
            resources.ApplyResources(this.listViewSysData, "listViewSysData");
            this.listViewSysData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewSysData.FullRowSelect = true;
            this.listViewSysData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewSysData.HideSelection = false;
            this.listViewSysData.MultiSelect = false;
            this.listViewSysData.Name = "listViewSysData";
            this.listViewSysData.UseCompatibleStateImageBehavior = false;
            this.listViewSysData.View = System.Windows.Forms.View.Details;
            this.listViewSysData.SelectedIndexChanged += new System.EventHandler(this.listViewSysData_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSet
            // 
            resources.ApplyResources(this.buttonSet, "buttonSet");
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonNew);
            this.groupBox1.Controls.Add(this.dfSetSysDataControl1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonNew
            // 
            resources.ApplyResources(this.radioButtonNew, "radioButtonNew");
            this.radioButtonNew.Checked = true;
            this.radioButtonNew.Name = "radioButtonNew";
            this.radioButtonNew.TabStop = true;
            this.radioButtonNew.UseVisualStyleBackColor = true;
            this.radioButtonNew.Click += new System.EventHandler(this.radioButtonNew_Click);
            // 
            // dfSetSysDataControl1
            // 
            resources.ApplyResources(this.dfSetSysDataControl1, "dfSetSysDataControl1");
            this.dfSetSysDataControl1.Name = "dfSetSysDataControl1";
            // 
            // dfSetTimeControl1
            // 
            resources.ApplyResources(this.dfSetTimeControl1, "dfSetTimeControl1");
            this.dfSetTimeControl1.Name = "dfSetTimeControl1";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioButtonList);
            this.groupBox2.Controls.Add(this.listViewSysData);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonList
            // 
            resources.ApplyResources(this.radioButtonList, "radioButtonList");
            this.radioButtonList.Name = "radioButtonList";
            this.radioButtonList.TabStop = true;
            this.radioButtonList.UseVisualStyleBackColor = true;
            this.radioButtonList.Click += new System.EventHandler(this.radioButtonList_Click);
            // 
            // buttonRegist
            // 
            resources.ApplyResources(this.buttonRegist, "buttonRegist");
            this.buttonRegist.Name = "buttonRegist";
            this.buttonRegist.UseVisualStyleBackColor = true;
            this.buttonRegist.Click += new System.EventHandler(this.buttonRegist_Click);
            // 
            // DFSetSysDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonRegist);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.dfSetTimeControl1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetSysDataForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MuLogicalSet.DFSetTimeControl dfSetTimeControl1;
        private System.Windows.Forms.ListView listViewSysData;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.GroupBox groupBox1;
        private MuLogicalSet.DFSetSysDataControl dfSetSysDataControl1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonList;
        private System.Windows.Forms.Button buttonRegist;
        private System.Windows.Forms.RadioButton radioButtonNew;
    }
}
