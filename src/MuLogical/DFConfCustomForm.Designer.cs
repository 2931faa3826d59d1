namespace MuLogical
{
    partial class DFConfCustomForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFConfCustomForm));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.buttonDispDetail = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDispDown = new System.Windows.Forms.Button();
            this.buttonDispUp = new System.Windows.Forms.Button();
            this.buttonDispRemove = new System.Windows.Forms.Button();
            this.buttonDispSet = new System.Windows.Forms.Button();
            this.listBoxSetControl = new System.Windows.Forms.ListBox();
            this.listBoxControl = new System.Windows.Forms.ListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonSysDataDown = new System.Windows.Forms.Button();
            this.buttonSysDataUp = new System.Windows.Forms.Button();
            this.buttonSysDelete = new System.Windows.Forms.Button();
            this.buttonSysEdit = new System.Windows.Forms.Button();
            this.buttonSysAdd = new System.Windows.Forms.Button();
            this.listViewSysData = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tabPage2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.buttonDispDetail);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.buttonDispDown);
            this.tabPage2.Controls.Add(this.buttonDispUp);
            this.tabPage2.Controls.Add(this.buttonDispRemove);
            this.tabPage2.Controls.Add(this.buttonDispSet);
            this.tabPage2.Controls.Add(this.listBoxSetControl);
            this.tabPage2.Controls.Add(this.listBoxControl);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // buttonDispDetail
            // 
            resources.ApplyResources(this.buttonDispDetail, "buttonDispDetail");
            this.buttonDispDetail.Name = "buttonDispDetail";
            this.buttonDispDetail.UseVisualStyleBackColor = true;
            this.buttonDispDetail.Click += new System.EventHandler(this.buttonDispDetail_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonDispDown
            // 
            resources.ApplyResources(this.buttonDispDown, "buttonDispDown");
            this.buttonDispDown.Name = "buttonDispDown";
            this.buttonDispDown.UseVisualStyleBackColor = true;
            this.buttonDispDown.Click += new System.EventHandler(this.buttonDispDown_Click);
            // 
            // buttonDispUp
            // 
            resources.ApplyResources(this.buttonDispUp, "buttonDispUp");
            this.buttonDispUp.Name = "buttonDispUp";
            this.buttonDispUp.UseVisualStyleBackColor = true;
            this.buttonDispUp.Click += new System.EventHandler(this.buttonDispUp_Click);
            // 
            // buttonDispRemove
            // 
            resources.ApplyResources(this.buttonDispRemove, "buttonDispRemove");
            this.buttonDispRemove.Name = "buttonDispRemove";
            this.buttonDispRemove.UseVisualStyleBackColor = true;
            this.buttonDispRemove.Click += new System.EventHandler(this.buttonDispRemove_Click);
            // 
            // buttonDispSet
            // 
            resources.ApplyResources(this.buttonDispSet, "buttonDispSet");
            this.buttonDispSet.Name = "buttonDispSet";
            this.buttonDispSet.UseVisualStyleBackColor = true;
            this.buttonDispSet.Click += new System.EventHandler(this.buttonDispSet_Click);
            // 
            // listBoxSetControl
            // 
            resources.ApplyResources(this.listBoxSetControl, "listBoxSetControl");
            this.listBoxSetControl.FormattingEnabled = true;
            this.listBoxSetControl.Name = "listBoxSetControl";
            this.listBoxSetControl.SelectedIndexChanged += new System.EventHandler(this.listBoxSetControl_SelectedIndexChanged);
            this.listBoxSetControl.DoubleClick += new System.EventHandler(this.listBoxSetControl_DoubleClick);
            // 
            // listBoxControl
            // 
            resources.ApplyResources(this.listBoxControl, "listBoxControl");
            this.listBoxControl.FormattingEnabled = true;
            this.listBoxControl.Name = "listBoxControl";
            this.listBoxControl.SelectedIndexChanged += new System.EventHandler(this.listBoxControl_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.buttonSysDataDown);
            this.tabPage1.Controls.Add(this.buttonSysDataUp);
            this.tabPage1.Controls.Add(this.buttonSysDelete);
            this.tabPage1.Controls.Add(this.buttonSysEdit);
            this.tabPage1.Controls.Add(this.buttonSysAdd);
            this.tabPage1.Controls.Add(this.listViewSysData);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonSysDataDown
            // 
            resources.ApplyResources(this.buttonSysDataDown, "buttonSysDataDown");
            this.buttonSysDataDown.Name = "buttonSysDataDown";
            this.buttonSysDataDown.UseVisualStyleBackColor = true;
            this.buttonSysDataDown.Click += new System.EventHandler(this.buttonSysDataDown_Click);
            // 
            // buttonSysDataUp
            // 
            resources.ApplyResources(this.buttonSysDataUp, "buttonSysDataUp");
            this.buttonSysDataUp.Name = "buttonSysDataUp";
            this.buttonSysDataUp.UseVisualStyleBackColor = true;
            this.buttonSysDataUp.Click += new System.EventHandler(this.buttonSysDataUp_Click);
            // 
            // buttonSysDelete
            // 
            resources.ApplyResources(this.buttonSysDelete, "buttonSysDelete");
            this.buttonSysDelete.Name = "buttonSysDelete";
            this.buttonSysDelete.UseVisualStyleBackColor = true;
            this.buttonSysDelete.Click += new System.EventHandler(this.buttonSysDelete_Click);
            // 
            // buttonSysEdit
            // 
            resources.ApplyResources(this.buttonSysEdit, "buttonSysEdit");
            this.buttonSysEdit.Name = "buttonSysEdit";
            this.buttonSysEdit.UseVisualStyleBackColor = true;
            this.buttonSysEdit.Click += new System.EventHandler(this.buttonSysEdit_Click);
            // 
            // buttonSysAdd
            // 
            resources.ApplyResources(this.buttonSysAdd, "buttonSysAdd");
            this.buttonSysAdd.Name = "buttonSysAdd";
            this.buttonSysAdd.UseVisualStyleBackColor = true;
            this.buttonSysAdd.Click += new System.EventHandler(this.buttonSysAdd_Click);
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
            this.listViewSysData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewSysData_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // DFConfCustomForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFConfCustomForm";
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonDispDetail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonDispDown;
        private System.Windows.Forms.Button buttonDispUp;
        private System.Windows.Forms.Button buttonDispRemove;
        private System.Windows.Forms.Button buttonDispSet;
        private System.Windows.Forms.ListBox listBoxSetControl;
        private System.Windows.Forms.ListBox listBoxControl;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView listViewSysData;
        private System.Windows.Forms.Button buttonSysDelete;
        private System.Windows.Forms.Button buttonSysEdit;
        private System.Windows.Forms.Button buttonSysAdd;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button buttonSysDataDown;
        private System.Windows.Forms.Button buttonSysDataUp;
    }
}
