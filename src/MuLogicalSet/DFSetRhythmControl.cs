/*
 * A user control for picking a numerator and a denominator. A numeric box holds the numerator,
 * from 1 to 18 with a default of 4. A four-entry drop-down holds the denominator, and
 * setDenominator and getDenominator translate between its index and the values 2, 4, 8 and 16.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MuLogicalSet
{
    public class DFSetRhythmControl : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private NumericUpDown numericNumerator;
        private ComboBox comboDenominator;


        //------------------------------------------------
        // function

        public DFSetRhythmControl()
        {
            InitializeComponent();
            // Index 1 maps to 4 in the translations below, so a new control reports a denominator
            // of 4 beside the designer's default numerator of 4.
            comboDenominator.SelectedIndex = 1;
        }

        public void setNumerator(UInt16 usNumerator)
        {
            // NumericUpDown throws when a value falls outside its Minimum and Maximum, so values
            // outside 1 to 18 fail here.
            numericNumerator.Value = usNumerator;
        }

        public UInt16 getNumerator()
        {
            // The designer bounds the value to 1 to 18, which fits in UInt16.
            return (UInt16)numericNumerator.Value;
        }

        public void setDenominator(UInt16 usDenominator)
        {
            // Only 2, 4, 8 and 16 change the selection; any other value leaves the previous choice
            // in place.
            switch (usDenominator)
            {
                case 2:
                    comboDenominator.SelectedIndex = 0;
                    break;
                case 4:
                    comboDenominator.SelectedIndex = 1;
                    break;
                case 8:
                    comboDenominator.SelectedIndex = 2;
                    break;
                case 16:
                    comboDenominator.SelectedIndex = 3;
                    break;
            }
        }

        public UInt16 getDenominator()
        {
            // 4 is returned when nothing is selected (index -1) or when the index is outside 0 to
            // 3.
            UInt16 usDenominator = 4;
            switch (comboDenominator.SelectedIndex)
            {
                case 0:
                    usDenominator = 2;
                    break;
                case 1:
                    usDenominator = 4;
                    break;
                case 2:
                    usDenominator = 8;
                    break;
                case 3:
                    usDenominator = 16;
                    break;
            }
            return usDenominator;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-owned components are released only on an explicit dispose, where disposing
            // is true.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSetRhythmControl));
            this.numericNumerator = new System.Windows.Forms.NumericUpDown();
            this.comboDenominator = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericNumerator)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericNumerator
            // 
            resources.ApplyResources(this.numericNumerator, "numericNumerator");
            this.numericNumerator.Maximum = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.numericNumerator.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNumerator.Name = "numericNumerator";
            this.numericNumerator.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // comboDenominator
            // 
            resources.ApplyResources(this.comboDenominator, "comboDenominator");
            this.comboDenominator.FormattingEnabled = true;
            this.comboDenominator.Items.AddRange(new object[] {
            resources.GetString("comboDenominator.Items"),
            resources.GetString("comboDenominator.Items1"),
            resources.GetString("comboDenominator.Items2"),
            resources.GetString("comboDenominator.Items3")});
            this.comboDenominator.Name = "comboDenominator";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboDenominator);
            this.groupBox1.Controls.Add(this.numericNumerator);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // DFSetRhythmControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "DFSetRhythmControl";
            ((System.ComponentModel.ISupportInitialize)(this.numericNumerator)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
