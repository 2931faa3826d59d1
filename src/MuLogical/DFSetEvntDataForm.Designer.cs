namespace MuLogical
{
    partial class DFSetEvntDataForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSetEvntDataForm));
            this.listBoxType = new System.Windows.Forms.ListBox();
            this.buttonSet = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupControl = new System.Windows.Forms.GroupBox();
            this.numericUpDownControl = new System.Windows.Forms.NumericUpDown();
            this.labelControl = new System.Windows.Forms.Label();
            this.groupBoxArti = new System.Windows.Forms.GroupBox();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.dfLogiScoreControl1 = new MuLogicalWpf.DFLogiScoreControl();
            this.comboBoxArti = new System.Windows.Forms.ComboBox();
            this.comboBoxArtiType = new System.Windows.Forms.ComboBox();
            this.groupMetaText = new System.Windows.Forms.GroupBox();
            this.textBoxMetaText = new System.Windows.Forms.TextBox();
            this.groupBoxSMPTE = new System.Windows.Forms.GroupBox();
            this.numericUpDownFf = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownFr = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownSe = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownMn = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownHr = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.dfSetTimeControl1 = new MuLogicalSet.DFSetTimeControl();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownControl)).BeginInit();
            this.groupBoxArti.SuspendLayout();
            this.groupMetaText.SuspendLayout();
            this.groupBoxSMPTE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHr)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxType
            // 
            resources.ApplyResources(this.listBoxType, "listBoxType");
            this.listBoxType.FormattingEnabled = true;
            this.listBoxType.Name = "listBoxType";
            this.listBoxType.SelectedIndexChanged += new System.EventHandler(this.listBoxType_SelectedIndexChanged);
            // 
            // buttonSet
            // 
            resources.ApplyResources(this.buttonSet, "buttonSet");
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupControl
            // 
            resources.ApplyResources(this.groupControl, "groupControl");
            this.groupControl.Controls.Add(this.numericUpDownControl);
            this.groupControl.Controls.Add(this.labelControl);
            this.groupControl.Name = "groupControl";
            this.groupControl.TabStop = false;
            // 
            // numericUpDownControl
            // 
            resources.ApplyResources(this.numericUpDownControl, "numericUpDownControl");
            this.numericUpDownControl.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericUpDownControl.Name = "numericUpDownControl";
            // 
            // labelControl
            // 
            resources.ApplyResources(this.labelControl, "labelControl");
            this.labelControl.Name = "labelControl";
            // 
            // groupBoxArti
            // 
            resources.ApplyResources(this.groupBoxArti, "groupBoxArti");
            this.groupBoxArti.Controls.Add(this.elementHost1);
            this.groupBoxArti.Controls.Add(this.comboBoxArti);
            this.groupBoxArti.Controls.Add(this.comboBoxArtiType);
            this.groupBoxArti.Name = "groupBoxArti";
            this.groupBoxArti.TabStop = false;
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.dfLogiScoreControl1;
            // 
            // comboBoxArti
            // 
            resources.ApplyResources(this.comboBoxArti, "comboBoxArti");
            this.comboBoxArti.FormattingEnabled = true;
            this.comboBoxArti.Name = "comboBoxArti";
            this.comboBoxArti.SelectedIndexChanged += new System.EventHandler(this.comboBoxArti_SelectedIndexChanged);
            // 
            // comboBoxArtiType
            // 
            resources.ApplyResources(this.comboBoxArtiType, "comboBoxArtiType");
            this.comboBoxArtiType.FormattingEnabled = true;
            this.comboBoxArtiType.Items.AddRange(new object[] {
            resources.GetString("comboBoxArtiType.Items"),
            resources.GetString("comboBoxArtiType.Items1")});
            this.comboBoxArtiType.Name = "comboBoxArtiType";
            this.comboBoxArtiType.SelectedIndexChanged += new System.EventHandler(this.comboBoxArtiType_SelectedIndexChanged);
            // 
            // groupMetaText
            // 
            resources.ApplyResources(this.groupMetaText, "groupMetaText");
            this.groupMetaText.Controls.Add(this.textBoxMetaText);
            this.groupMetaText.Name = "groupMetaText";
            this.groupMetaText.TabStop = false;
            // 
            // textBoxMetaText
            // 
            resources.ApplyResources(this.textBoxMetaText, "textBoxMetaText");
            this.textBoxMetaText.Name = "textBoxMetaText";
            // 
            // groupBoxSMPTE
            // 
            resources.ApplyResources(this.groupBoxSMPTE, "groupBoxSMPTE");
            this.groupBoxSMPTE.Controls.Add(this.numericUpDownFf);
            this.groupBoxSMPTE.Controls.Add(this.label5);
            this.groupBoxSMPTE.Controls.Add(this.numericUpDownFr);
            this.groupBoxSMPTE.Controls.Add(this.label4);
            this.groupBoxSMPTE.Controls.Add(this.numericUpDownSe);
            this.groupBoxSMPTE.Controls.Add(this.label3);
            this.groupBoxSMPTE.Controls.Add(this.numericUpDownMn);
            this.groupBoxSMPTE.Controls.Add(this.label2);
            this.groupBoxSMPTE.Controls.Add(this.numericUpDownHr);
            this.groupBoxSMPTE.Controls.Add(this.label1);
            this.groupBoxSMPTE.Name = "groupBoxSMPTE";
            this.groupBoxSMPTE.TabStop = false;
            // 
            // numericUpDownFf
            // 
            resources.ApplyResources(this.numericUpDownFf, "numericUpDownFf");
            this.numericUpDownFf.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownFf.Name = "numericUpDownFf";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numericUpDownFr
            // 
            resources.ApplyResources(this.numericUpDownFr, "numericUpDownFr");
            this.numericUpDownFr.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownFr.Name = "numericUpDownFr";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numericUpDownSe
            // 
            resources.ApplyResources(this.numericUpDownSe, "numericUpDownSe");
            this.numericUpDownSe.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownSe.Name = "numericUpDownSe";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericUpDownMn
            // 
            resources.ApplyResources(this.numericUpDownMn, "numericUpDownMn");
            this.numericUpDownMn.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownMn.Name = "numericUpDownMn";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDownHr
            // 
            resources.ApplyResources(this.numericUpDownHr, "numericUpDownHr");
            this.numericUpDownHr.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownHr.Name = "numericUpDownHr";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dfSetTimeControl1
            // 
            resources.ApplyResources(this.dfSetTimeControl1, "dfSetTimeControl1");
            this.dfSetTimeControl1.Name = "dfSetTimeControl1";
            // 
            // DFSetEvntDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSMPTE);
            this.Controls.Add(this.groupMetaText);
            this.Controls.Add(this.groupBoxArti);
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.dfSetTimeControl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.listBoxType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetEvntDataForm";
            this.groupControl.ResumeLayout(false);
            this.groupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownControl)).EndInit();
            this.groupBoxArti.ResumeLayout(false);
            this.groupMetaText.ResumeLayout(false);
            this.groupMetaText.PerformLayout();
            this.groupBoxSMPTE.ResumeLayout(false);
            this.groupBoxSMPTE.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHr)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxType;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Button buttonCancel;
        private MuLogicalSet.DFSetTimeControl dfSetTimeControl1;
        private System.Windows.Forms.GroupBox groupControl;
        private System.Windows.Forms.NumericUpDown numericUpDownControl;
        private System.Windows.Forms.Label labelControl;
        private System.Windows.Forms.GroupBox groupBoxArti;
        private System.Windows.Forms.ComboBox comboBoxArtiType;
        private System.Windows.Forms.ComboBox comboBoxArti;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private MuLogicalWpf.DFLogiScoreControl dfLogiScoreControl1;
        private System.Windows.Forms.GroupBox groupMetaText;
        private System.Windows.Forms.TextBox textBoxMetaText;
        private System.Windows.Forms.GroupBox groupBoxSMPTE;
        private System.Windows.Forms.NumericUpDown numericUpDownHr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownMn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownFf;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownFr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownSe;
        private System.Windows.Forms.Label label3;
    }
}
