/*
 * A user control holding a single public numeric box for a tempo value, ranging from 1 to 1000
 * with a default of 120. It has no handlers of its own, so callers read and write numericTempo
 * directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MuLogicalSet
{
    public class DFSetTempoControl : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        /// <summary>
        /// Assigning a value outside 1 to 1000 throws, as NumericUpDown enforces its Minimum and
        /// Maximum.
        /// </summary>
        public NumericUpDown numericTempo;


        //---------------------------------------------------------
        // function
        public DFSetTempoControl()
        {
            InitializeComponent();
        }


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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSetTempoControl));
            this.numericTempo = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericTempo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericTempo
            // 
            resources.ApplyResources(this.numericTempo, "numericTempo");
            this.numericTempo.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericTempo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericTempo.Name = "numericTempo";
            this.numericTempo.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.numericTempo);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // DFSetTempoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "DFSetTempoControl";
            ((System.ComponentModel.ISupportInitialize)(this.numericTempo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
