namespace MuLogical
{
    partial class DFVstEditForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFVstEditForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelR = new System.Windows.Forms.Label();
            this.labelL = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelCursor = new System.Windows.Forms.Label();
            this.pictureBoxWav = new System.Windows.Forms.PictureBox();
            this.groupBoxVstChannel = new System.Windows.Forms.GroupBox();
            this.labelVstChanneOut = new System.Windows.Forms.Label();
            this.labelVstChanneIn = new System.Windows.Forms.Label();
            this.flowLayoutVstChannelOutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutVstChannelInPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxVstParam = new System.Windows.Forms.GroupBox();
            this.groupBoxVstParamSwitch = new System.Windows.Forms.GroupBox();
            this.radioButtonVstParamOff = new System.Windows.Forms.RadioButton();
            this.radioButtonVstParamOn = new System.Windows.Forms.RadioButton();
            this.groupBoxVstParamValue = new System.Windows.Forms.GroupBox();
            this.numericUpDownVstParamValue = new System.Windows.Forms.NumericUpDown();
            this.listBoxVstParam = new System.Windows.Forms.ListBox();
            this.buttonVstPlugInSet = new System.Windows.Forms.Button();
            this.listViewVstSet = new System.Windows.Forms.ListView();
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.groupBoxSendType = new System.Windows.Forms.GroupBox();
            this.radioSendTypeAudio = new System.Windows.Forms.RadioButton();
            this.radioSendTypeMid = new System.Windows.Forms.RadioButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripTrckCombo = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripVstRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripAudioRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripAudioImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripAudioExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripAudioEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripAudioMarge = new System.Windows.Forms.ToolStripButton();
            this.toolStripAudioClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSolo = new System.Windows.Forms.ToolStripButton();
            this.toolStripMute = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripRemoveTrck = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWav)).BeginInit();
            this.groupBoxVstChannel.SuspendLayout();
            this.groupBoxVstParam.SuspendLayout();
            this.groupBoxVstParamSwitch.SuspendLayout();
            this.groupBoxVstParamValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVstParamValue)).BeginInit();
            this.groupBoxSendType.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            this.splitContainer1.Panel1.Controls.Add(this.labelR);
            this.splitContainer1.Panel1.Controls.Add(this.labelL);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.SizeChanged += new System.EventHandler(this.splitContainer1_Panel1_SizeChanged);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxVstChannel);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxVstParam);
            this.splitContainer1.Panel2.Controls.Add(this.buttonVstPlugInSet);
            this.splitContainer1.Panel2.Controls.Add(this.listViewVstSet);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxSendType);
            this.splitContainer1.Panel2.SizeChanged += new System.EventHandler(this.splitContainer1_Panel2_SizeChanged);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // labelR
            // 
            resources.ApplyResources(this.labelR, "labelR");
            this.labelR.Name = "labelR";
            // 
            // labelL
            // 
            resources.ApplyResources(this.labelL, "labelL");
            this.labelL.Name = "labelL";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.labelCursor);
            this.panel2.Controls.Add(this.pictureBoxWav);
            this.panel2.Name = "panel2";
            // 
            // labelCursor
            // 
            this.labelCursor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCursor, "labelCursor");
            this.labelCursor.Name = "labelCursor";
            // 
            // pictureBoxWav
            // 
            this.pictureBoxWav.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pictureBoxWav, "pictureBoxWav");
            this.pictureBoxWav.Name = "pictureBoxWav";
            this.pictureBoxWav.TabStop = false;
            this.pictureBoxWav.SizeChanged += new System.EventHandler(this.pictureBoxWav_SizeChanged);
            this.pictureBoxWav.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxWav_MouseDown);
            // 
            // groupBoxVstChannel
            // 
            resources.ApplyResources(this.groupBoxVstChannel, "groupBoxVstChannel");
            this.groupBoxVstChannel.Controls.Add(this.labelVstChanneOut);
            this.groupBoxVstChannel.Controls.Add(this.labelVstChanneIn);
            this.groupBoxVstChannel.Controls.Add(this.flowLayoutVstChannelOutPanel);
            this.groupBoxVstChannel.Controls.Add(this.flowLayoutVstChannelInPanel);
            this.groupBoxVstChannel.Name = "groupBoxVstChannel";
            this.groupBoxVstChannel.TabStop = false;
            // 
            // labelVstChanneOut
            // 
            resources.ApplyResources(this.labelVstChanneOut, "labelVstChanneOut");
            this.labelVstChanneOut.Name = "labelVstChanneOut";
            // 
            // labelVstChanneIn
            // 
            resources.ApplyResources(this.labelVstChanneIn, "labelVstChanneIn");
            this.labelVstChanneIn.Name = "labelVstChanneIn";
            // 
            // flowLayoutVstChannelOutPanel
            // 
            this.flowLayoutVstChannelOutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.flowLayoutVstChannelOutPanel, "flowLayoutVstChannelOutPanel");
            this.flowLayoutVstChannelOutPanel.Name = "flowLayoutVstChannelOutPanel";
            // 
            // flowLayoutVstChannelInPanel
            // 
            this.flowLayoutVstChannelInPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.flowLayoutVstChannelInPanel, "flowLayoutVstChannelInPanel");
            this.flowLayoutVstChannelInPanel.Name = "flowLayoutVstChannelInPanel";
            // 
            // groupBoxVstParam
            // 
            resources.ApplyResources(this.groupBoxVstParam, "groupBoxVstParam");
            this.groupBoxVstParam.Controls.Add(this.groupBoxVstParamSwitch);
            this.groupBoxVstParam.Controls.Add(this.groupBoxVstParamValue);
            this.groupBoxVstParam.Controls.Add(this.listBoxVstParam);
            this.groupBoxVstParam.Name = "groupBoxVstParam";
            this.groupBoxVstParam.TabStop = false;
            // 
            // groupBoxVstParamSwitch
            // 
            resources.ApplyResources(this.groupBoxVstParamSwitch, "groupBoxVstParamSwitch");
            this.groupBoxVstParamSwitch.Controls.Add(this.radioButtonVstParamOff);
            this.groupBoxVstParamSwitch.Controls.Add(this.radioButtonVstParamOn);
            this.groupBoxVstParamSwitch.Name = "groupBoxVstParamSwitch";
            this.groupBoxVstParamSwitch.TabStop = false;
            // 
            // radioButtonVstParamOff
            // 
            resources.ApplyResources(this.radioButtonVstParamOff, "radioButtonVstParamOff");
            this.radioButtonVstParamOff.Name = "radioButtonVstParamOff";
            this.radioButtonVstParamOff.TabStop = true;
            this.radioButtonVstParamOff.UseVisualStyleBackColor = true;
            // 
            // radioButtonVstParamOn
            // 
            resources.ApplyResources(this.radioButtonVstParamOn, "radioButtonVstParamOn");
            this.radioButtonVstParamOn.Name = "radioButtonVstParamOn";
            this.radioButtonVstParamOn.TabStop = true;
            this.radioButtonVstParamOn.UseVisualStyleBackColor = true;
            this.radioButtonVstParamOn.CheckedChanged += new System.EventHandler(this.radioButtonVstParamOn_CheckedChanged);
            // 
            // groupBoxVstParamValue
            // 
            resources.ApplyResources(this.groupBoxVstParamValue, "groupBoxVstParamValue");
            this.groupBoxVstParamValue.Controls.Add(this.numericUpDownVstParamValue);
            this.groupBoxVstParamValue.Name = "groupBoxVstParamValue";
            this.groupBoxVstParamValue.TabStop = false;
            // 
            // numericUpDownVstParamValue
            // 
            resources.ApplyResources(this.numericUpDownVstParamValue, "numericUpDownVstParamValue");
            this.numericUpDownVstParamValue.DecimalPlaces = 10;
            this.numericUpDownVstParamValue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownVstParamValue.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownVstParamValue.Name = "numericUpDownVstParamValue";
            this.numericUpDownVstParamValue.ValueChanged += new System.EventHandler(this.numericUpDownVstParamValue_ValueChanged);
            // 
            // listBoxVstParam
            // 
            resources.ApplyResources(this.listBoxVstParam, "listBoxVstParam");
            this.listBoxVstParam.FormattingEnabled = true;
            this.listBoxVstParam.Name = "listBoxVstParam";
            this.listBoxVstParam.SelectedIndexChanged += new System.EventHandler(this.listBoxVstParam_SelectedIndexChanged);
            // 
            // buttonVstPlugInSet
            // 
            this.buttonVstPlugInSet.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonVstPlugInSet, "buttonVstPlugInSet");
            this.buttonVstPlugInSet.Name = "buttonVstPlugInSet";
            this.buttonVstPlugInSet.UseVisualStyleBackColor = false;
            this.buttonVstPlugInSet.Click += new System.EventHandler(this.buttonVstPlugInSet_Click);
            // 
            // listViewVstSet
            // 
            this.listViewVstSet.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            resources.ApplyResources(this.listViewVstSet, "listViewVstSet");
            this.listViewVstSet.FullRowSelect = true;
            this.listViewVstSet.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewVstSet.HideSelection = false;
            this.listViewVstSet.MultiSelect = false;
            this.listViewVstSet.Name = "listViewVstSet";
            this.listViewVstSet.UseCompatibleStateImageBehavior = false;
            this.listViewVstSet.View = System.Windows.Forms.View.List;
            this.listViewVstSet.SelectedIndexChanged += new System.EventHandler(this.listViewVstSet_SelectedIndexChanged);
            this.listViewVstSet.DoubleClick += new System.EventHandler(this.listViewVstSet_DoubleClick);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // groupBoxSendType
            // 
            resources.ApplyResources(this.groupBoxSendType, "groupBoxSendType");
            this.groupBoxSendType.Controls.Add(this.radioSendTypeAudio);
            this.groupBoxSendType.Controls.Add(this.radioSendTypeMid);
            this.groupBoxSendType.Name = "groupBoxSendType";
            this.groupBoxSendType.TabStop = false;
            // 
            // radioSendTypeAudio
            // 
            this.radioSendTypeAudio.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.radioSendTypeAudio, "radioSendTypeAudio");
            this.radioSendTypeAudio.Name = "radioSendTypeAudio";
            this.radioSendTypeAudio.TabStop = true;
            this.radioSendTypeAudio.UseVisualStyleBackColor = true;
            this.radioSendTypeAudio.Click += new System.EventHandler(this.radioSendType_CheckedChanged);
            // 
            // radioSendTypeMid
            // 
            this.radioSendTypeMid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.radioSendTypeMid, "radioSendTypeMid");
            this.radioSendTypeMid.Name = "radioSendTypeMid";
            this.radioSendTypeMid.TabStop = true;
            this.radioSendTypeMid.UseVisualStyleBackColor = true;
            this.radioSendTypeMid.Click += new System.EventHandler(this.radioSendType_CheckedChanged);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTrckCombo,
            this.toolStripSeparator1,
            this.toolStripVstRecord,
            this.toolStripAudioRecord,
            this.toolStripSeparator3,
            this.toolStripAudioImport,
            this.toolStripAudioExport,
            this.toolStripAudioEdit,
            this.toolStripAudioMarge,
            this.toolStripAudioClear,
            this.toolStripSeparator2,
            this.toolStripSolo,
            this.toolStripMute,
            this.toolStripSeparator6,
            this.toolStripRemoveTrck});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripTrckCombo
            // 
            resources.ApplyResources(this.toolStripTrckCombo, "toolStripTrckCombo");
            this.toolStripTrckCombo.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripTrckCombo.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.toolStripTrckCombo.Name = "toolStripTrckCombo";
            this.toolStripTrckCombo.SelectedIndexChanged += new System.EventHandler(this.toolStripTrckCombo_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripVstRecord
            // 
            this.toolStripVstRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripVstRecord, "toolStripVstRecord");
            this.toolStripVstRecord.Name = "toolStripVstRecord";
            this.toolStripVstRecord.Click += new System.EventHandler(this.toolStripVstRecord_Click);
            // 
            // toolStripAudioRecord
            // 
            this.toolStripAudioRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripAudioRecord, "toolStripAudioRecord");
            this.toolStripAudioRecord.Name = "toolStripAudioRecord";
            this.toolStripAudioRecord.Click += new System.EventHandler(this.toolStripAudioRecord_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripAudioImport
            // 
            this.toolStripAudioImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripAudioImport, "toolStripAudioImport");
            this.toolStripAudioImport.Name = "toolStripAudioImport";
            this.toolStripAudioImport.Click += new System.EventHandler(this.toolStripAudioImport_Click);
            // 
            // toolStripAudioExport
            // 
            this.toolStripAudioExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripAudioExport, "toolStripAudioExport");
            this.toolStripAudioExport.Name = "toolStripAudioExport";
            this.toolStripAudioExport.Click += new System.EventHandler(this.toolStripAudioExport_Click);
            // 
            // toolStripAudioEdit
            // 
            this.toolStripAudioEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripAudioEdit, "toolStripAudioEdit");
            this.toolStripAudioEdit.Name = "toolStripAudioEdit";
            this.toolStripAudioEdit.Click += new System.EventHandler(this.toolStripAudioEdit_Click);
            // 
            // toolStripAudioMarge
            // 
            this.toolStripAudioMarge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripAudioMarge, "toolStripAudioMarge");
            this.toolStripAudioMarge.Name = "toolStripAudioMarge";
            this.toolStripAudioMarge.Click += new System.EventHandler(this.toolStripAudioMarge_Click);
            // 
            // toolStripAudioClear
            // 
            this.toolStripAudioClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripAudioClear, "toolStripAudioClear");
            this.toolStripAudioClear.Name = "toolStripAudioClear";
            this.toolStripAudioClear.Click += new System.EventHandler(this.toolStripAudioClear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripSolo
            // 
            this.toolStripSolo.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolStripSolo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripSolo, "toolStripSolo");
            this.toolStripSolo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 5);
            this.toolStripSolo.Name = "toolStripSolo";
            this.toolStripSolo.Click += new System.EventHandler(this.toolStripSolo_Click);
            // 
            // toolStripMute
            // 
            this.toolStripMute.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolStripMute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripMute, "toolStripMute");
            this.toolStripMute.Margin = new System.Windows.Forms.Padding(3, 6, 3, 5);
            this.toolStripMute.Name = "toolStripMute";
            this.toolStripMute.Click += new System.EventHandler(this.toolStripMute_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // toolStripRemoveTrck
            // 
            this.toolStripRemoveTrck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripRemoveTrck, "toolStripRemoveTrck");
            this.toolStripRemoveTrck.Name = "toolStripRemoveTrck";
            this.toolStripRemoveTrck.Click += new System.EventHandler(this.toolStripRemoveTrck_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Name = "panel1";
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            // 
            // DFVstEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DFVstEditForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DFVstEditForm_FormClosed);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DFVstEditForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DFVstEditForm_DragEnter);
            this.Move += new System.EventHandler(this.DFVstEditForm_Move);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWav)).EndInit();
            this.groupBoxVstChannel.ResumeLayout(false);
            this.groupBoxVstChannel.PerformLayout();
            this.groupBoxVstParam.ResumeLayout(false);
            this.groupBoxVstParamSwitch.ResumeLayout(false);
            this.groupBoxVstParamSwitch.PerformLayout();
            this.groupBoxVstParamValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVstParamValue)).EndInit();
            this.groupBoxSendType.ResumeLayout(false);
            this.groupBoxSendType.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripComboBox toolStripTrckCombo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripVstRecord;
        private System.Windows.Forms.ToolStripButton toolStripSolo;
        private System.Windows.Forms.ToolStripButton toolStripMute;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripButton toolStripRemoveTrck;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelR;
        private System.Windows.Forms.Label labelL;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBoxWav;
        private System.Windows.Forms.Label labelCursor;
        private System.Windows.Forms.ToolStripButton toolStripAudioRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripAudioExport;
        private System.Windows.Forms.ToolStripButton toolStripAudioMarge;
        private System.Windows.Forms.ToolStripButton toolStripAudioClear;
        private System.Windows.Forms.ToolStripButton toolStripAudioEdit;
        private System.Windows.Forms.ToolStripButton toolStripAudioImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Button buttonVstPlugInSet;
        private System.Windows.Forms.ListView listViewVstSet;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox groupBoxSendType;
        private System.Windows.Forms.RadioButton radioSendTypeAudio;
        private System.Windows.Forms.RadioButton radioSendTypeMid;
        private System.Windows.Forms.GroupBox groupBoxVstParam;
        private System.Windows.Forms.GroupBox groupBoxVstParamSwitch;
        private System.Windows.Forms.RadioButton radioButtonVstParamOff;
        private System.Windows.Forms.RadioButton radioButtonVstParamOn;
        private System.Windows.Forms.GroupBox groupBoxVstParamValue;
        private System.Windows.Forms.NumericUpDown numericUpDownVstParamValue;
        private System.Windows.Forms.ListBox listBoxVstParam;
        private System.Windows.Forms.GroupBox groupBoxVstChannel;
        private System.Windows.Forms.Label labelVstChanneOut;
        private System.Windows.Forms.Label labelVstChanneIn;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutVstChannelOutPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutVstChannelInPanel;
    }
}
