namespace MuLogical
{
    partial class DFSetNewNoteForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSetNewNoteForm));
            this.radioAllWait = new System.Windows.Forms.RadioButton();
            this.radio2Wait = new System.Windows.Forms.RadioButton();
            this.radio2Wait_3Ren = new System.Windows.Forms.RadioButton();
            this.radio4Wait = new System.Windows.Forms.RadioButton();
            this.radio4Wait_3Ren = new System.Windows.Forms.RadioButton();
            this.radio32Wait = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonWaitGo = new System.Windows.Forms.Button();
            this.buttonWaitBack = new System.Windows.Forms.Button();
            this.radio8Wait_3Ren = new System.Windows.Forms.RadioButton();
            this.radio16Wait = new System.Windows.Forms.RadioButton();
            this.radio8Wait = new System.Windows.Forms.RadioButton();
            this.radio16Wait_3Ren = new System.Windows.Forms.RadioButton();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox2_3Ren = new System.Windows.Forms.CheckBox();
            this.checkBox4fu = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox4_3Ren = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox16fu = new System.Windows.Forms.CheckBox();
            this.numericGate = new System.Windows.Forms.NumericUpDown();
            this.checkBox8fu = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.numericVelocity = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxPlus = new System.Windows.Forms.CheckBox();
            this.checkBox8_3Ren = new System.Windows.Forms.CheckBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.checkBox16_3Ren = new System.Windows.Forms.CheckBox();
            this.checkBox32 = new System.Windows.Forms.CheckBox();
            this.groupBoxInput = new System.Windows.Forms.GroupBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.numericTime = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.dfSetTimeControl1 = new MuLogicalSet.DFSetTimeControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericGate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelocity)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTime)).BeginInit();
            this.SuspendLayout();
            // 
            // radioAllWait
            // 
            resources.ApplyResources(this.radioAllWait, "radioAllWait");
            this.radioAllWait.BackColor = System.Drawing.Color.White;
            this.radioAllWait.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radioAllWait.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radioAllWait.Name = "radioAllWait";
            this.radioAllWait.TabStop = true;
            this.toolTip1.SetToolTip(this.radioAllWait, resources.GetString("radioAllWait.ToolTip"));
            this.radioAllWait.UseVisualStyleBackColor = false;
            // 
            // radio2Wait
            // 
            resources.ApplyResources(this.radio2Wait, "radio2Wait");
            this.radio2Wait.BackColor = System.Drawing.Color.White;
            this.radio2Wait.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio2Wait.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio2Wait.Name = "radio2Wait";
            this.radio2Wait.TabStop = true;
            this.toolTip1.SetToolTip(this.radio2Wait, resources.GetString("radio2Wait.ToolTip"));
            this.radio2Wait.UseVisualStyleBackColor = false;
            // 
            // radio2Wait_3Ren
            // 
            resources.ApplyResources(this.radio2Wait_3Ren, "radio2Wait_3Ren");
            this.radio2Wait_3Ren.BackColor = System.Drawing.Color.White;
            this.radio2Wait_3Ren.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio2Wait_3Ren.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio2Wait_3Ren.Name = "radio2Wait_3Ren";
            this.radio2Wait_3Ren.TabStop = true;
            this.toolTip1.SetToolTip(this.radio2Wait_3Ren, resources.GetString("radio2Wait_3Ren.ToolTip"));
            this.radio2Wait_3Ren.UseVisualStyleBackColor = false;
            // 
            // radio4Wait
            // 
            resources.ApplyResources(this.radio4Wait, "radio4Wait");
            this.radio4Wait.BackColor = System.Drawing.Color.White;
            this.radio4Wait.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio4Wait.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio4Wait.Name = "radio4Wait";
            this.radio4Wait.TabStop = true;
            this.toolTip1.SetToolTip(this.radio4Wait, resources.GetString("radio4Wait.ToolTip"));
            this.radio4Wait.UseVisualStyleBackColor = false;
            // 
            // radio4Wait_3Ren
            // 
            resources.ApplyResources(this.radio4Wait_3Ren, "radio4Wait_3Ren");
            this.radio4Wait_3Ren.BackColor = System.Drawing.Color.White;
            this.radio4Wait_3Ren.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio4Wait_3Ren.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio4Wait_3Ren.Name = "radio4Wait_3Ren";
            this.radio4Wait_3Ren.TabStop = true;
            this.toolTip1.SetToolTip(this.radio4Wait_3Ren, resources.GetString("radio4Wait_3Ren.ToolTip"));
            this.radio4Wait_3Ren.UseVisualStyleBackColor = false;
            // 
            // radio32Wait
            // 
            resources.ApplyResources(this.radio32Wait, "radio32Wait");
            this.radio32Wait.BackColor = System.Drawing.Color.White;
            this.radio32Wait.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio32Wait.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio32Wait.Name = "radio32Wait";
            this.radio32Wait.TabStop = true;
            this.toolTip1.SetToolTip(this.radio32Wait, resources.GetString("radio32Wait.ToolTip"));
            this.radio32Wait.UseVisualStyleBackColor = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonWaitGo);
            this.groupBox1.Controls.Add(this.buttonWaitBack);
            this.groupBox1.Controls.Add(this.radio8Wait_3Ren);
            this.groupBox1.Controls.Add(this.radio16Wait);
            this.groupBox1.Controls.Add(this.radio8Wait);
            this.groupBox1.Controls.Add(this.radio16Wait_3Ren);
            this.groupBox1.Controls.Add(this.radioAllWait);
            this.groupBox1.Controls.Add(this.radio2Wait);
            this.groupBox1.Controls.Add(this.radio2Wait_3Ren);
            this.groupBox1.Controls.Add(this.radio4Wait);
            this.groupBox1.Controls.Add(this.radio4Wait_3Ren);
            this.groupBox1.Controls.Add(this.radio32Wait);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonWaitGo
            // 
            this.buttonWaitGo.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonWaitGo, "buttonWaitGo");
            this.buttonWaitGo.Name = "buttonWaitGo";
            this.toolTip1.SetToolTip(this.buttonWaitGo, resources.GetString("buttonWaitGo.ToolTip"));
            this.buttonWaitGo.UseVisualStyleBackColor = true;
            this.buttonWaitGo.Click += new System.EventHandler(this.buttonWaitGo_Click);
            // 
            // buttonWaitBack
            // 
            this.buttonWaitBack.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonWaitBack, "buttonWaitBack");
            this.buttonWaitBack.Name = "buttonWaitBack";
            this.toolTip1.SetToolTip(this.buttonWaitBack, resources.GetString("buttonWaitBack.ToolTip"));
            this.buttonWaitBack.UseVisualStyleBackColor = true;
            this.buttonWaitBack.Click += new System.EventHandler(this.buttonWaitBack_Click);
            // 
            // radio8Wait_3Ren
            // 
            resources.ApplyResources(this.radio8Wait_3Ren, "radio8Wait_3Ren");
            this.radio8Wait_3Ren.BackColor = System.Drawing.Color.White;
            this.radio8Wait_3Ren.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio8Wait_3Ren.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio8Wait_3Ren.Name = "radio8Wait_3Ren";
            this.radio8Wait_3Ren.TabStop = true;
            this.toolTip1.SetToolTip(this.radio8Wait_3Ren, resources.GetString("radio8Wait_3Ren.ToolTip"));
            this.radio8Wait_3Ren.UseVisualStyleBackColor = false;
            // 
            // radio16Wait
            // 
            resources.ApplyResources(this.radio16Wait, "radio16Wait");
            this.radio16Wait.BackColor = System.Drawing.Color.White;
            this.radio16Wait.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio16Wait.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio16Wait.Name = "radio16Wait";
            this.radio16Wait.TabStop = true;
            this.toolTip1.SetToolTip(this.radio16Wait, resources.GetString("radio16Wait.ToolTip"));
            this.radio16Wait.UseVisualStyleBackColor = false;
            // 
            // radio8Wait
            // 
            resources.ApplyResources(this.radio8Wait, "radio8Wait");
            this.radio8Wait.BackColor = System.Drawing.Color.White;
            this.radio8Wait.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio8Wait.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio8Wait.Name = "radio8Wait";
            this.radio8Wait.TabStop = true;
            this.toolTip1.SetToolTip(this.radio8Wait, resources.GetString("radio8Wait.ToolTip"));
            this.radio8Wait.UseVisualStyleBackColor = false;
            // 
            // radio16Wait_3Ren
            // 
            resources.ApplyResources(this.radio16Wait_3Ren, "radio16Wait_3Ren");
            this.radio16Wait_3Ren.BackColor = System.Drawing.Color.White;
            this.radio16Wait_3Ren.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.radio16Wait_3Ren.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.radio16Wait_3Ren.Name = "radio16Wait_3Ren";
            this.radio16Wait_3Ren.TabStop = true;
            this.toolTip1.SetToolTip(this.radio16Wait_3Ren, resources.GetString("radio16Wait_3Ren.ToolTip"));
            this.radio16Wait_3Ren.UseVisualStyleBackColor = false;
            // 
            // checkBoxAll
            // 
            resources.ApplyResources(this.checkBoxAll, "checkBoxAll");
            this.checkBoxAll.BackColor = System.Drawing.Color.White;
            this.checkBoxAll.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBoxAll.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBoxAll.Name = "checkBoxAll";
            this.toolTip1.SetToolTip(this.checkBoxAll, resources.GetString("checkBoxAll.ToolTip"));
            this.checkBoxAll.UseVisualStyleBackColor = false;
            this.checkBoxAll.Click += new System.EventHandler(this.checkBoxAll_Click);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.BackColor = System.Drawing.Color.White;
            this.checkBox2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox2.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox2.Name = "checkBox2";
            this.toolTip1.SetToolTip(this.checkBox2, resources.GetString("checkBox2.ToolTip"));
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.Click += new System.EventHandler(this.checkBox2_Click);
            // 
            // checkBox2_3Ren
            // 
            resources.ApplyResources(this.checkBox2_3Ren, "checkBox2_3Ren");
            this.checkBox2_3Ren.BackColor = System.Drawing.Color.White;
            this.checkBox2_3Ren.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox2_3Ren.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox2_3Ren.Name = "checkBox2_3Ren";
            this.toolTip1.SetToolTip(this.checkBox2_3Ren, resources.GetString("checkBox2_3Ren.ToolTip"));
            this.checkBox2_3Ren.UseVisualStyleBackColor = false;
            this.checkBox2_3Ren.Click += new System.EventHandler(this.checkBox2_3Ren_Click);
            // 
            // checkBox4fu
            // 
            resources.ApplyResources(this.checkBox4fu, "checkBox4fu");
            this.checkBox4fu.BackColor = System.Drawing.Color.White;
            this.checkBox4fu.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox4fu.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox4fu.Name = "checkBox4fu";
            this.toolTip1.SetToolTip(this.checkBox4fu, resources.GetString("checkBox4fu.ToolTip"));
            this.checkBox4fu.UseVisualStyleBackColor = false;
            this.checkBox4fu.Click += new System.EventHandler(this.checkBox4fu_Click);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.BackColor = System.Drawing.Color.White;
            this.checkBox4.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox4.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox4.Name = "checkBox4";
            this.toolTip1.SetToolTip(this.checkBox4, resources.GetString("checkBox4.ToolTip"));
            this.checkBox4.UseVisualStyleBackColor = false;
            this.checkBox4.Click += new System.EventHandler(this.checkBox4_Click);
            // 
            // checkBox4_3Ren
            // 
            resources.ApplyResources(this.checkBox4_3Ren, "checkBox4_3Ren");
            this.checkBox4_3Ren.BackColor = System.Drawing.Color.White;
            this.checkBox4_3Ren.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox4_3Ren.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox4_3Ren.Name = "checkBox4_3Ren";
            this.toolTip1.SetToolTip(this.checkBox4_3Ren, resources.GetString("checkBox4_3Ren.ToolTip"));
            this.checkBox4_3Ren.UseVisualStyleBackColor = false;
            this.checkBox4_3Ren.Click += new System.EventHandler(this.checkBox4_3Ren_Click);
            // 
            // checkBox8
            // 
            resources.ApplyResources(this.checkBox8, "checkBox8");
            this.checkBox8.BackColor = System.Drawing.Color.White;
            this.checkBox8.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox8.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox8.Name = "checkBox8";
            this.toolTip1.SetToolTip(this.checkBox8, resources.GetString("checkBox8.ToolTip"));
            this.checkBox8.UseVisualStyleBackColor = false;
            this.checkBox8.Click += new System.EventHandler(this.checkBox8_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.checkBox16fu);
            this.groupBox2.Controls.Add(this.numericGate);
            this.groupBox2.Controls.Add(this.checkBox8fu);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Controls.Add(this.numericVelocity);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.checkBoxPlus);
            this.groupBox2.Controls.Add(this.checkBox8_3Ren);
            this.groupBox2.Controls.Add(this.checkBox16);
            this.groupBox2.Controls.Add(this.checkBox16_3Ren);
            this.groupBox2.Controls.Add(this.checkBoxAll);
            this.groupBox2.Controls.Add(this.checkBox2);
            this.groupBox2.Controls.Add(this.checkBox2_3Ren);
            this.groupBox2.Controls.Add(this.checkBox4fu);
            this.groupBox2.Controls.Add(this.checkBox4);
            this.groupBox2.Controls.Add(this.checkBox4_3Ren);
            this.groupBox2.Controls.Add(this.checkBox8);
            this.groupBox2.Controls.Add(this.checkBox32);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // checkBox16fu
            // 
            resources.ApplyResources(this.checkBox16fu, "checkBox16fu");
            this.checkBox16fu.BackColor = System.Drawing.Color.White;
            this.checkBox16fu.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox16fu.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox16fu.Name = "checkBox16fu";
            this.toolTip1.SetToolTip(this.checkBox16fu, resources.GetString("checkBox16fu.ToolTip"));
            this.checkBox16fu.UseVisualStyleBackColor = false;
            this.checkBox16fu.Click += new System.EventHandler(this.checkBox16fu_Click);
            // 
            // numericGate
            // 
            resources.ApplyResources(this.numericGate, "numericGate");
            this.numericGate.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numericGate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericGate.Name = "numericGate";
            this.numericGate.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericGate.ValueChanged += new System.EventHandler(this.numericGate_ValueChanged);
            // 
            // checkBox8fu
            // 
            resources.ApplyResources(this.checkBox8fu, "checkBox8fu");
            this.checkBox8fu.BackColor = System.Drawing.Color.White;
            this.checkBox8fu.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox8fu.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox8fu.Name = "checkBox8fu";
            this.toolTip1.SetToolTip(this.checkBox8fu, resources.GetString("checkBox8fu.ToolTip"));
            this.checkBox8fu.UseVisualStyleBackColor = false;
            this.checkBox8fu.Click += new System.EventHandler(this.checkBox8fu_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.BackColor = System.Drawing.Color.White;
            this.checkBox3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox3.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox3.Name = "checkBox3";
            this.toolTip1.SetToolTip(this.checkBox3, resources.GetString("checkBox3.ToolTip"));
            this.checkBox3.UseVisualStyleBackColor = false;
            this.checkBox3.Click += new System.EventHandler(this.checkBox3_Click);
            // 
            // numericVelocity
            // 
            resources.ApplyResources(this.numericVelocity, "numericVelocity");
            this.numericVelocity.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericVelocity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericVelocity.Name = "numericVelocity";
            this.numericVelocity.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxPlus
            // 
            resources.ApplyResources(this.checkBoxPlus, "checkBoxPlus");
            this.checkBoxPlus.Name = "checkBoxPlus";
            this.checkBoxPlus.UseVisualStyleBackColor = true;
            // 
            // checkBox8_3Ren
            // 
            resources.ApplyResources(this.checkBox8_3Ren, "checkBox8_3Ren");
            this.checkBox8_3Ren.BackColor = System.Drawing.Color.White;
            this.checkBox8_3Ren.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox8_3Ren.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox8_3Ren.Name = "checkBox8_3Ren";
            this.toolTip1.SetToolTip(this.checkBox8_3Ren, resources.GetString("checkBox8_3Ren.ToolTip"));
            this.checkBox8_3Ren.UseVisualStyleBackColor = false;
            this.checkBox8_3Ren.Click += new System.EventHandler(this.checkBox8_3Ren_Click);
            // 
            // checkBox16
            // 
            resources.ApplyResources(this.checkBox16, "checkBox16");
            this.checkBox16.BackColor = System.Drawing.Color.White;
            this.checkBox16.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox16.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox16.Name = "checkBox16";
            this.toolTip1.SetToolTip(this.checkBox16, resources.GetString("checkBox16.ToolTip"));
            this.checkBox16.UseVisualStyleBackColor = false;
            this.checkBox16.Click += new System.EventHandler(this.checkBox16_Click);
            // 
            // checkBox16_3Ren
            // 
            resources.ApplyResources(this.checkBox16_3Ren, "checkBox16_3Ren");
            this.checkBox16_3Ren.BackColor = System.Drawing.Color.White;
            this.checkBox16_3Ren.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox16_3Ren.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox16_3Ren.Name = "checkBox16_3Ren";
            this.toolTip1.SetToolTip(this.checkBox16_3Ren, resources.GetString("checkBox16_3Ren.ToolTip"));
            this.checkBox16_3Ren.UseVisualStyleBackColor = false;
            this.checkBox16_3Ren.Click += new System.EventHandler(this.checkBox16_3Ren_Click);
            // 
            // checkBox32
            // 
            resources.ApplyResources(this.checkBox32, "checkBox32");
            this.checkBox32.BackColor = System.Drawing.Color.White;
            this.checkBox32.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBox32.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gold;
            this.checkBox32.Name = "checkBox32";
            this.toolTip1.SetToolTip(this.checkBox32, resources.GetString("checkBox32.ToolTip"));
            this.checkBox32.UseVisualStyleBackColor = false;
            this.checkBox32.Click += new System.EventHandler(this.checkBox32_Click);
            // 
            // groupBoxInput
            // 
            resources.ApplyResources(this.groupBoxInput, "groupBoxInput");
            this.groupBoxInput.Name = "groupBoxInput";
            this.groupBoxInput.TabStop = false;
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonClear);
            this.groupBox4.Controls.Add(this.numericTime);
            this.groupBox4.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // numericTime
            // 
            resources.ApplyResources(this.numericTime, "numericTime");
            this.numericTime.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericTime.Name = "numericTime";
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
            // DFSetNewNoteForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.dfSetTimeControl1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxInput);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFSetNewNoteForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DFSetNewNoteForm_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericGate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelocity)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTime)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton radioAllWait;
        private System.Windows.Forms.RadioButton radio2Wait;
        private System.Windows.Forms.RadioButton radio2Wait_3Ren;
        private System.Windows.Forms.RadioButton radio4Wait;
        private System.Windows.Forms.RadioButton radio4Wait_3Ren;
        private System.Windows.Forms.RadioButton radio32Wait;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox2_3Ren;
        private System.Windows.Forms.CheckBox checkBox4fu;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox4_3Ren;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBoxInput;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ToolTip toolTip1;
        private MuLogicalSet.DFSetTimeControl dfSetTimeControl1;
        private System.Windows.Forms.CheckBox checkBoxPlus;
        private System.Windows.Forms.RadioButton radio8Wait_3Ren;
        private System.Windows.Forms.RadioButton radio16Wait;
        private System.Windows.Forms.RadioButton radio8Wait;
        private System.Windows.Forms.RadioButton radio16Wait_3Ren;
        private System.Windows.Forms.CheckBox checkBox8_3Ren;
        private System.Windows.Forms.CheckBox checkBox16;
        private System.Windows.Forms.CheckBox checkBox16_3Ren;
        private System.Windows.Forms.CheckBox checkBox32;
        private System.Windows.Forms.Button buttonWaitBack;
        private System.Windows.Forms.Button buttonWaitGo;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.NumericUpDown numericTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericGate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericVelocity;
        private System.Windows.Forms.CheckBox checkBox8fu;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox16fu;
    }
}
