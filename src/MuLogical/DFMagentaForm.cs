/*
 * Builds command lines for the Magenta music generators, runs them from a console, and lists,
 * plays, deletes or opens the MIDI files they produce. The generator combo drives most of the
 * form: its index decides which options are enabled, which output subfolder is listed, and which
 * branch of the Exec handler writes go.bat. Playback goes through the shared
 * ComDatas._oPlayControlMgr. setMusicStopSet and setMusicPlaySet switch the buttons between the
 * playing and idle states. Settings are read from ComDatas._oConfManager._oDispState on Load and
 * written back on FormClosed, which also stops playback and unregisters the form from the play
 * manager.
 */
using SysaZo;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using MuLogicalMid;
using System.Text;
using System.Diagnostics;

namespace MuLogical
{
    /// <summary>
    /// Dialog whose only state is its controls plus the chord progression list that backs
    /// listBoxChord. Generator indices 0 to 6 mean Melody, Drums, MusicVAE, Improv, Polyphony,
    /// Pianoroll and Performance, and every handler below relies on that same order.
    /// </summary>
    public class DFMagentaForm : Form
    {
        /// <summary>
        /// Designer container. Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard form disposal: the component container is released only on an explicit dispose,
        /// and the base class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control from the form's resources and wires the event
        /// handlers. The decimal bit arrays set these spinner ranges: tempo 40 to 216, steps 4 to
        /// 48 in fours, beam size and branch factor 1 to 10, outputs 1 to 20. The temperature
        /// arrays carry scale 1 in the flags word, giving a range of 0.1 to 2.0 in steps of 0.1.
        /// Load later assigns stored values to these spinners, and any stored value outside these
        /// ranges makes the setter throw.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFMagentaForm));
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxScale = new System.Windows.Forms.ListBox();
            this.buttonStopScale = new System.Windows.Forms.Button();
            this.listBoxChord = new System.Windows.Forms.ListBox();
            this.buttonPlayScale = new System.Windows.Forms.Button();
            this.buttonStopChord = new System.Windows.Forms.Button();
            this.buttonPlayChord = new System.Windows.Forms.Button();
            this.listBoxFirstMelo = new System.Windows.Forms.ListBox();
            this.buttonStopFirstMelo = new System.Windows.Forms.Button();
            this.buttonPlayFirstMelo = new System.Windows.Forms.Button();
            this.buttonExec = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownTempo = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownTemparature = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownNumStep = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBranchFactor = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownBeamSize = new System.Windows.Forms.NumericUpDown();
            this.comboBoxVaeMode = new System.Windows.Forms.ComboBox();
            this.numericUpDownNumOutputs = new System.Windows.Forms.NumericUpDown();
            this.comboBoxNotes = new System.Windows.Forms.ComboBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxConfig = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonStopOutput = new System.Windows.Forms.Button();
            this.listBoxOutputFile = new System.Windows.Forms.ListBox();
            this.buttonPlayOutput = new System.Windows.Forms.Button();
            this.buttonReflectMuLogical = new System.Windows.Forms.Button();
            this.buttonDeleteOutput = new System.Windows.Forms.Button();
            this.groupBoxVAEMidi = new System.Windows.Forms.GroupBox();
            this.buttonShowVaeMidi2 = new System.Windows.Forms.Button();
            this.buttonShowVaeMidi1 = new System.Windows.Forms.Button();
            this.textBoxVaeMidiFile2 = new System.Windows.Forms.TextBox();
            this.textBoxVaeMidiFile1 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTemparature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBranchFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBeamSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumOutputs)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBoxVAEMidi.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxScale);
            this.groupBox1.Controls.Add(this.buttonStopScale);
            this.groupBox1.Controls.Add(this.listBoxChord);
            this.groupBox1.Controls.Add(this.buttonPlayScale);
            this.groupBox1.Controls.Add(this.buttonStopChord);
            this.groupBox1.Controls.Add(this.buttonPlayChord);
            this.groupBox1.Controls.Add(this.listBoxFirstMelo);
            this.groupBox1.Controls.Add(this.buttonStopFirstMelo);
            this.groupBox1.Controls.Add(this.buttonPlayFirstMelo);
            this.groupBox1.Controls.Add(this.buttonExec);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numericUpDownTempo);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numericUpDownTemparature);
            this.groupBox1.Controls.Add(this.numericUpDownNumStep);
            this.groupBox1.Controls.Add(this.numericUpDownBranchFactor);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numericUpDownBeamSize);
            this.groupBox1.Controls.Add(this.comboBoxVaeMode);
            this.groupBox1.Controls.Add(this.numericUpDownNumOutputs);
            this.groupBox1.Controls.Add(this.comboBoxNotes);
            this.groupBox1.Controls.Add(this.comboBoxType);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboBoxConfig);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listBoxScale
            // 
            this.listBoxScale.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxScale, "listBoxScale");
            this.listBoxScale.Name = "listBoxScale";
            this.listBoxScale.SelectedIndexChanged += new System.EventHandler(this.listBoxChord_SelectedIndexChanged);
            // 
            // buttonStopScale
            // 
            resources.ApplyResources(this.buttonStopScale, "buttonStopScale");
            this.buttonStopScale.Name = "buttonStopScale";
            this.buttonStopScale.UseVisualStyleBackColor = true;
            this.buttonStopScale.Click += new System.EventHandler(this.buttonStopScale_Click);
            // 
            // listBoxChord
            // 
            this.listBoxChord.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxChord, "listBoxChord");
            this.listBoxChord.Name = "listBoxChord";
            this.listBoxChord.SelectedIndexChanged += new System.EventHandler(this.listBoxChord_SelectedIndexChanged);
            // 
            // buttonPlayScale
            // 
            resources.ApplyResources(this.buttonPlayScale, "buttonPlayScale");
            this.buttonPlayScale.Name = "buttonPlayScale";
            this.buttonPlayScale.UseVisualStyleBackColor = true;
            this.buttonPlayScale.Click += new System.EventHandler(this.buttonPlayScale_Click);
            // 
            // buttonStopChord
            // 
            resources.ApplyResources(this.buttonStopChord, "buttonStopChord");
            this.buttonStopChord.Name = "buttonStopChord";
            this.buttonStopChord.UseVisualStyleBackColor = true;
            this.buttonStopChord.Click += new System.EventHandler(this.buttonStopChord_Click);
            // 
            // buttonPlayChord
            // 
            resources.ApplyResources(this.buttonPlayChord, "buttonPlayChord");
            this.buttonPlayChord.Name = "buttonPlayChord";
            this.buttonPlayChord.UseVisualStyleBackColor = true;
            this.buttonPlayChord.Click += new System.EventHandler(this.buttonPlayChord_Click);
            // 
            // listBoxFirstMelo
            // 
            this.listBoxFirstMelo.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxFirstMelo, "listBoxFirstMelo");
            this.listBoxFirstMelo.Name = "listBoxFirstMelo";
            this.listBoxFirstMelo.SelectedIndexChanged += new System.EventHandler(this.listBoxFirstMelo_SelectedIndexChanged);
            // 
            // buttonStopFirstMelo
            // 
            resources.ApplyResources(this.buttonStopFirstMelo, "buttonStopFirstMelo");
            this.buttonStopFirstMelo.Name = "buttonStopFirstMelo";
            this.buttonStopFirstMelo.UseVisualStyleBackColor = true;
            this.buttonStopFirstMelo.Click += new System.EventHandler(this.buttonStopFirstMelo_Click);
            // 
            // buttonPlayFirstMelo
            // 
            resources.ApplyResources(this.buttonPlayFirstMelo, "buttonPlayFirstMelo");
            this.buttonPlayFirstMelo.Name = "buttonPlayFirstMelo";
            this.buttonPlayFirstMelo.UseVisualStyleBackColor = true;
            this.buttonPlayFirstMelo.Click += new System.EventHandler(this.buttonPlayFirstMelo_Click);
            // 
            // buttonExec
            // 
            resources.ApplyResources(this.buttonExec, "buttonExec");
            this.buttonExec.Name = "buttonExec";
            this.buttonExec.UseVisualStyleBackColor = true;
            this.buttonExec.Click += new System.EventHandler(this.buttonExec_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Firebrick;
            this.label8.Name = "label8";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numericUpDownTempo
            // 
            resources.ApplyResources(this.numericUpDownTempo, "numericUpDownTempo");
            this.numericUpDownTempo.Maximum = new decimal(new int[] {
            216,
            0,
            0,
            0});
            this.numericUpDownTempo.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownTempo.Name = "numericUpDownTempo";
            this.numericUpDownTempo.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numericUpDownTemparature
            // 
            this.numericUpDownTemparature.DecimalPlaces = 1;
            this.numericUpDownTemparature.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownTemparature, "numericUpDownTemparature");
            this.numericUpDownTemparature.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.numericUpDownTemparature.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownTemparature.Name = "numericUpDownTemparature";
            this.numericUpDownTemparature.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            // 
            // numericUpDownNumStep
            // 
            this.numericUpDownNumStep.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownNumStep, "numericUpDownNumStep");
            this.numericUpDownNumStep.Maximum = new decimal(new int[] {
            48,
            0,
            0,
            0});
            this.numericUpDownNumStep.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownNumStep.Name = "numericUpDownNumStep";
            this.numericUpDownNumStep.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // numericUpDownBranchFactor
            // 
            resources.ApplyResources(this.numericUpDownBranchFactor, "numericUpDownBranchFactor");
            this.numericUpDownBranchFactor.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownBranchFactor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownBranchFactor.Name = "numericUpDownBranchFactor";
            this.numericUpDownBranchFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numericUpDownBeamSize
            // 
            resources.ApplyResources(this.numericUpDownBeamSize, "numericUpDownBeamSize");
            this.numericUpDownBeamSize.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownBeamSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownBeamSize.Name = "numericUpDownBeamSize";
            this.numericUpDownBeamSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxVaeMode
            // 
            this.comboBoxVaeMode.FormattingEnabled = true;
            this.comboBoxVaeMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxVaeMode.Items"),
            resources.GetString("comboBoxVaeMode.Items1")});
            resources.ApplyResources(this.comboBoxVaeMode, "comboBoxVaeMode");
            this.comboBoxVaeMode.Name = "comboBoxVaeMode";
            this.comboBoxVaeMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxVaeMode_SelectedIndexChanged);
            // 
            // numericUpDownNumOutputs
            // 
            resources.ApplyResources(this.numericUpDownNumOutputs, "numericUpDownNumOutputs");
            this.numericUpDownNumOutputs.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownNumOutputs.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumOutputs.Name = "numericUpDownNumOutputs";
            this.numericUpDownNumOutputs.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxNotes
            // 
            this.comboBoxNotes.FormattingEnabled = true;
            this.comboBoxNotes.Items.AddRange(new object[] {
            resources.GetString("comboBoxNotes.Items"),
            resources.GetString("comboBoxNotes.Items1"),
            resources.GetString("comboBoxNotes.Items2"),
            resources.GetString("comboBoxNotes.Items3"),
            resources.GetString("comboBoxNotes.Items4"),
            resources.GetString("comboBoxNotes.Items5"),
            resources.GetString("comboBoxNotes.Items6")});
            resources.ApplyResources(this.comboBoxNotes, "comboBoxNotes");
            this.comboBoxNotes.Name = "comboBoxNotes";
            // 
            // comboBoxType
            // 
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            resources.GetString("comboBoxType.Items"),
            resources.GetString("comboBoxType.Items1"),
            resources.GetString("comboBoxType.Items2"),
            resources.GetString("comboBoxType.Items3"),
            resources.GetString("comboBoxType.Items4"),
            resources.GetString("comboBoxType.Items5"),
            resources.GetString("comboBoxType.Items6")});
            resources.ApplyResources(this.comboBoxType, "comboBoxType");
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // comboBoxConfig
            // 
            this.comboBoxConfig.FormattingEnabled = true;
            this.comboBoxConfig.Items.AddRange(new object[] {
            resources.GetString("comboBoxConfig.Items"),
            resources.GetString("comboBoxConfig.Items1"),
            resources.GetString("comboBoxConfig.Items2"),
            resources.GetString("comboBoxConfig.Items3")});
            resources.ApplyResources(this.comboBoxConfig, "comboBoxConfig");
            this.comboBoxConfig.Name = "comboBoxConfig";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonStopOutput);
            this.groupBox2.Controls.Add(this.listBoxOutputFile);
            this.groupBox2.Controls.Add(this.buttonPlayOutput);
            this.groupBox2.Controls.Add(this.buttonReflectMuLogical);
            this.groupBox2.Controls.Add(this.buttonDeleteOutput);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // buttonStopOutput
            // 
            resources.ApplyResources(this.buttonStopOutput, "buttonStopOutput");
            this.buttonStopOutput.Name = "buttonStopOutput";
            this.buttonStopOutput.UseVisualStyleBackColor = true;
            this.buttonStopOutput.Click += new System.EventHandler(this.buttonStopOutput_Click);
            // 
            // listBoxOutputFile
            // 
            this.listBoxOutputFile.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxOutputFile, "listBoxOutputFile");
            this.listBoxOutputFile.Name = "listBoxOutputFile";
            this.listBoxOutputFile.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxOutputFile.SelectedIndexChanged += new System.EventHandler(this.listBoxOutputFile_SelectedIndexChanged);
            // 
            // buttonPlayOutput
            // 
            resources.ApplyResources(this.buttonPlayOutput, "buttonPlayOutput");
            this.buttonPlayOutput.Name = "buttonPlayOutput";
            this.buttonPlayOutput.UseVisualStyleBackColor = true;
            this.buttonPlayOutput.Click += new System.EventHandler(this.buttonPlayOutput_Click);
            // 
            // buttonReflectMuLogical
            // 
            resources.ApplyResources(this.buttonReflectMuLogical, "buttonReflectMuLogical");
            this.buttonReflectMuLogical.Name = "buttonReflectMuLogical";
            this.buttonReflectMuLogical.UseVisualStyleBackColor = true;
            this.buttonReflectMuLogical.Click += new System.EventHandler(this.buttonReflectMuLogical_Click);
            // 
            // buttonDeleteOutput
            // 
            resources.ApplyResources(this.buttonDeleteOutput, "buttonDeleteOutput");
            this.buttonDeleteOutput.Name = "buttonDeleteOutput";
            this.buttonDeleteOutput.UseVisualStyleBackColor = true;
            this.buttonDeleteOutput.Click += new System.EventHandler(this.buttonDeleteOutput_Click);
            // 
            // groupBoxVAEMidi
            // 
            this.groupBoxVAEMidi.Controls.Add(this.buttonShowVaeMidi2);
            this.groupBoxVAEMidi.Controls.Add(this.buttonShowVaeMidi1);
            this.groupBoxVAEMidi.Controls.Add(this.textBoxVaeMidiFile2);
            this.groupBoxVAEMidi.Controls.Add(this.textBoxVaeMidiFile1);
            resources.ApplyResources(this.groupBoxVAEMidi, "groupBoxVAEMidi");
            this.groupBoxVAEMidi.Name = "groupBoxVAEMidi";
            this.groupBoxVAEMidi.TabStop = false;
            // 
            // buttonShowVaeMidi2
            // 
            resources.ApplyResources(this.buttonShowVaeMidi2, "buttonShowVaeMidi2");
            this.buttonShowVaeMidi2.Name = "buttonShowVaeMidi2";
            this.buttonShowVaeMidi2.UseVisualStyleBackColor = true;
            this.buttonShowVaeMidi2.Click += new System.EventHandler(this.buttonShowVaeMidi2_Click);
            // 
            // buttonShowVaeMidi1
            // 
            resources.ApplyResources(this.buttonShowVaeMidi1, "buttonShowVaeMidi1");
            this.buttonShowVaeMidi1.Name = "buttonShowVaeMidi1";
            this.buttonShowVaeMidi1.UseVisualStyleBackColor = true;
            this.buttonShowVaeMidi1.Click += new System.EventHandler(this.buttonShowVaeMidi1_Click);
            // 
            // textBoxVaeMidiFile2
            // 
            resources.ApplyResources(this.textBoxVaeMidiFile2, "textBoxVaeMidiFile2");
            this.textBoxVaeMidiFile2.Name = "textBoxVaeMidiFile2";
            // 
            // textBoxVaeMidiFile1
            // 
            resources.ApplyResources(this.textBoxVaeMidiFile1, "textBoxVaeMidiFile1");
            this.textBoxVaeMidiFile1.Name = "textBoxVaeMidiFile1";
            // 
            // DFMagentaForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxVAEMidi);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFMagentaForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DFMagentaForm_FormClosed);
            this.Load += new System.EventHandler(this.DFMagentaForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTemparature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBranchFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBeamSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumOutputs)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBoxVAEMidi.ResumeLayout(false);
            this.groupBoxVAEMidi.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Chord progressions in the same order as the listBoxChord entries, so
        /// listBoxChord.SelectedIndex indexes this list directly. It is filled once in Load and
        /// read by the chord playback and ImprovRNN branches.
        /// </summary>
        private List<LGChordProgress> _oChordProgressList;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonExec;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Spinner value is written as --qpm for the RNN generators. MusicVAE and PerformanceRNN do
        /// not write it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownTempo;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Spinner value is multiplied by 16 to get --num_steps, so the range 4 to 48 becomes 64 to
        /// 768 steps.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownNumStep;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownNumOutputs;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxConfig;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonReflectMuLogical;
        private System.Windows.Forms.Button buttonDeleteOutput;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxType;
        /// <summary>
        /// Extended multi-selection is allowed here. Play and Reflect need exactly one selected
        /// item, while Delete works on all selected items.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxOutputFile;
        private System.Windows.Forms.Button buttonStopFirstMelo;
        private System.Windows.Forms.Button buttonPlayFirstMelo;
        private System.Windows.Forms.Button buttonStopOutput;
        private System.Windows.Forms.Button buttonPlayOutput;
        /// <summary>
        /// Index 0 is always the "default" entry added in Load. It means "use the built-in primer",
        /// and later indices are file names in the first-melody folder.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxFirstMelo;
        private System.Windows.Forms.ListBox listBoxChord;
        private System.Windows.Forms.Button buttonStopChord;
        private System.Windows.Forms.Button buttonPlayChord;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// The temperature value is written only by the ImprovRNN and PolyphonyRNN branches.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownTemparature;
        private System.Windows.Forms.ListBox listBoxScale;
        private System.Windows.Forms.Button buttonStopScale;
        private System.Windows.Forms.Button buttonPlayScale;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxNotes;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBoxVaeMode;
        private System.Windows.Forms.GroupBox groupBoxVAEMidi;
        private System.Windows.Forms.Button buttonShowVaeMidi1;
        private System.Windows.Forms.TextBox textBoxVaeMidiFile1;
        private System.Windows.Forms.Button buttonShowVaeMidi2;
        private System.Windows.Forms.TextBox textBoxVaeMidiFile2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDownBeamSize;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numericUpDownBranchFactor;

        /// <summary>
        /// Builds the controls. Data loading waits for the Load event.
        /// </summary>
        public DFMagentaForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the configured Magenta folders before the form is used. It returns false after
        /// reporting the error when the exec, data or first-melody folder is missing. It creates
        /// the output folder and one subfolder per generator type, with the same names getOutputDir
        /// appends, so later directory listings and generator runs find their target.
        /// </summary>
        public bool checkEnv()
        {
            try
            {
                // Each missing folder throws a MagentaException carrying the path. The catch turns
                // the throw into a reported error and a false return, so later checks are skipped.
                if (!Directory.Exists(ComDatas._oConfManager._oOption._sMagentaExecFolder))
                {
                    throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_EXIST_MAGENTA_FOLDER, ComDatas._oConfManager._oOption._sMagentaExecFolder), MessageBoxIcon.Exclamation);
                }
                if (!Directory.Exists(ComDatas._oConfManager._oOption._sMagentaDataFolder))
                {
                    throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_EXIST_MAGENTA_DATA_FOLDER, ComDatas._oConfManager._oOption._sMagentaDataFolder), MessageBoxIcon.Exclamation);
                }
                if (!Directory.Exists(ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder))
                {
                    throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_EXIST_MAGENTA_FIRST_MELO_FOLDER, ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder), MessageBoxIcon.Exclamation);
                }
                // Output lives under the exec folder. getOutputDir builds the same base path, so
                // the two must change together.
                string sOutputFolder = ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\output";
                if (!Directory.Exists(sOutputFolder))
                {
                    Directory.CreateDirectory(sOutputFolder);
                }
                if (!Directory.Exists(sOutputFolder + "\\MelodyRNN"))
                {
                    Directory.CreateDirectory(sOutputFolder + "\\MelodyRNN");
                }
                if (!Directory.Exists(sOutputFolder + "\\DrumsRNN"))
                {
                    Directory.CreateDirectory(sOutputFolder + "\\DrumsRNN");
                }
                if (!Directory.Exists(sOutputFolder + "\\MusicVAE"))
                {
                    Directory.CreateDirectory(sOutputFolder + "\\MusicVAE");
                }
                if (!Directory.Exists(sOutputFolder + "\\ImprovRNN"))
                {
                    Directory.CreateDirectory(sOutputFolder + "\\ImprovRNN");
                }
                if (!Directory.Exists(sOutputFolder + "\\PolyphonyRNN"))
                {
                    Directory.CreateDirectory(sOutputFolder + "\\PolyphonyRNN");
                }
                if (!Directory.Exists(sOutputFolder + "\\PianorollRNN"))
                {
                    Directory.CreateDirectory(sOutputFolder + "\\PianorollRNN");
                }
                if (!Directory.Exists(sOutputFolder + "\\PerformanceRNN"))
                {
                    Directory.CreateDirectory(sOutputFolder + "\\PerformanceRNN");
                }
                // Reached only when all three configured folders exist and the output tree is in
                // place.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed CreateDirectory, is reported through the shared
                // handler instead of propagating.
                ComOperation.exception(ex);
                return false;
            }
        }

        /// <summary>
        /// Maps the generator combo index to its output subfolder. For example, index 3 gives
        /// "&lt;exec&gt;\output\ImprovRNN".
        /// </summary>
        private string getOutputDir()
        {
            string sOutputDir = ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\output";

            // The order of these branches must match the combo items and the subfolders made in
            // checkEnv.
            if (comboBoxType.SelectedIndex == 0)
            {
                sOutputDir += "\\MelodyRNN";
            }
            else if (comboBoxType.SelectedIndex == 1)
            {
                sOutputDir += "\\DrumsRNN";
            }
            else if (comboBoxType.SelectedIndex == 2)
            {
                sOutputDir += "\\MusicVAE";
            }
            else if (comboBoxType.SelectedIndex == 3)
            {
                sOutputDir += "\\ImprovRNN";
            }
            else if (comboBoxType.SelectedIndex == 4)
            {
                sOutputDir += "\\PolyphonyRNN";
            }
            else if (comboBoxType.SelectedIndex == 5)
            {
                sOutputDir += "\\PianorollRNN";
            }
            else if (comboBoxType.SelectedIndex == 6)
            {
                sOutputDir += "\\PerformanceRNN";
            }

            // With no selection (index -1), or any index outside 0 to 6, the base output folder
            // itself is returned.
            return sOutputDir;
        }

        /// <summary>
        /// Refills the output list with the .mid files of the current generator's folder, newest
        /// first, then refreshes the buttons that depend on the selection.
        /// </summary>
        private void setOutputFile()
        {
            var directory = new DirectoryInfo(getOutputDir());
            // Sorting by date and then by time of day gives the same order as sorting by the full
            // LastWriteTime, newest first. A missing folder makes GetFiles throw, and each
            // caller's catch reports it.
            string[] sMidiFileNames = directory.GetFiles("*.mid")
                                  .OrderByDescending(f => f.LastWriteTime.Date)
                                  .ThenByDescending(f => f.LastWriteTime.TimeOfDay)
                                  .Select(f => f.Name)
                                  .ToArray();
            // Clearing the list also drops the selection, so no stale file name stays selected
            // after a run or a delete.
            listBoxOutputFile.Items.Clear();
            foreach (string sMidiFile in sMidiFileNames)
            {
                // f.Name is already a bare file name, so this call leaves it unchanged.
                string sMidiFile2 = Path.GetFileName(sMidiFile);
                listBoxOutputFile.Items.Add(sMidiFile2);
            }
            // Calls the selection handler directly, because after the refill nothing is selected
            // and Play, Reflect and Delete must all go disabled.
            listBoxOutputFile_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Puts the form in its playing state by disabling every play button, Exec, Delete, Reflect
        /// and Close. Callers then enable only the stop button that matches what they started, so
        /// one stop button is the only way back.
        /// </summary>
        private void setMusicStopSet()
        {
            buttonExec.Enabled = false;
            buttonDeleteOutput.Enabled = false;
            buttonPlayFirstMelo.Enabled = false;
            buttonPlayOutput.Enabled = false;
            buttonPlayChord.Enabled = false;
            buttonPlayScale.Enabled = false;
            buttonReflectMuLogical.Enabled = false;
            // Close stays disabled during playback, so the form cannot close while its play
            // control is running.
            buttonClose.Enabled = false;
        }

        /// <summary>
        /// Delegate type used to re-invoke setMusicPlaySet on the UI thread.
        /// </summary>
        private delegate void delegateSetMusicPlaySet();

        /// <summary>
        /// Returns the form to its idle state after playback stops. It is public and marshals
        /// itself onto the UI thread, so it can be called from outside the form as well as from the
        /// stop handlers here.
        /// </summary>
        public void setMusicPlaySet()
        {
            // When called from another thread, the method runs itself again through Invoke on the
            // UI thread and returns, so controls are only touched on the thread that owns them.
            if (InvokeRequired)
            {
                var par = new delegateSetMusicPlaySet(setMusicPlaySet);
                Invoke(par);
                return;
            }
            buttonExec.Enabled = true;
            // First-melody playback needs a real file (index above 0, not "default"), and MusicVAE
            // (index 2) does not use a primer.
            if (listBoxFirstMelo.SelectedIndex > 0 && comboBoxType.SelectedIndex != 2)
            {
                buttonPlayFirstMelo.Enabled = true;
            }
            // Chord playback is offered only for ImprovRNN (index 3), the one generator that uses
            // the chord list.
            if (listBoxChord.SelectedIndex >= 0 && comboBoxType.SelectedIndex == 3)
            {
                buttonPlayChord.Enabled = true;
            }
            // Play and Reflect read SelectedItem, so they need exactly one selection.
            if (listBoxOutputFile.SelectedItems.Count == 1)
            {
                buttonPlayOutput.Enabled = true;
                buttonReflectMuLogical.Enabled = true;
            }
            // Delete handles any number of selected files.
            if (listBoxOutputFile.SelectedItems.Count >= 1)
            {
                buttonDeleteOutput.Enabled = true;

            }
            // The scale list is used only by PerformanceRNN (index 6).
            if (comboBoxType.SelectedIndex == 6)
            {
                buttonPlayScale.Enabled = true;
            }

            // Every stop button is turned off, whichever one the caller used.
            buttonStopFirstMelo.Enabled = false;
            buttonStopOutput.Enabled = false;
            buttonStopChord.Enabled = false;
            buttonStopScale.Enabled = false;

            // Close comes back last, after the other buttons are set.
            buttonClose.Enabled = true;
        }

        /// <summary>
        /// Registers the form with the play manager, restores the saved spinner values, and fills
        /// the first-melody, chord and scale lists. The generator combo is set last, so its
        /// SelectedIndexChanged handler runs when the lists it reads already have selections.
        /// </summary>
        private void DFMagentaForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The play manager keeps this reference until FormClosed clears it.
                ComDatas._oPlayControlMgr._oDFMagentaForm = this;

                // NumericUpDown.Value throws when the stored value is outside the spinner's range.
                // The catch reports it, and the rest of Load is skipped.
                numericUpDownNumOutputs.Value = ComDatas._oConfManager._oDispState._iMagentaOutputs;
                numericUpDownNumStep.Value = ComDatas._oConfManager._oDispState._iMagentaStep;
                numericUpDownTempo.Value = ComDatas._oConfManager._oDispState._iMagentaTempo;
                numericUpDownBeamSize.Value = ComDatas._oConfManager._oDispState._iMagentaBeamSize;
                numericUpDownBranchFactor.Value = ComDatas._oConfManager._oDispState._iMagentaBranchFactor;
                comboBoxNotes.SelectedIndex = ComDatas._oConfManager._oDispState._iMagentaNotesPerSecond;
                numericUpDownTemparature.Value = 1;
                comboBoxNotes.SelectedIndex = 2;

                // Picks the first VAE mode. This runs before the generator combo is set, so the
                // MusicVAE branch sees a defined mode index.
                comboBoxVaeMode.SelectedIndex = 0;

                var directory = new DirectoryInfo(ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder);
                string[] sMidiFileNames = directory.GetFiles("*.mid")
                                      .OrderByDescending(f => f.LastWriteTime.Date)
                                      .ThenByDescending(f => f.LastWriteTime.TimeOfDay)
                                      .Select(f => f.Name)
                                      .ToArray();
                // "default" always takes index 0, ahead of the files. Exec and the play buttons
                // treat index 0 as "built-in primer" and any later index as a file name.
                listBoxFirstMelo.Items.Add("default");
                foreach (string sMidiFile in sMidiFileNames)
                {
                    string sMidiFile2 = Path.GetFileName(sMidiFile);
                    listBoxFirstMelo.Items.Add(sMidiFile2);
                }
                // Selecting index 0 fires listBoxFirstMelo_SelectedIndexChanged, which leaves the
                // first-melody Play button disabled.
                listBoxFirstMelo.SelectedIndex = 0;

                // The list order sets the listBoxChord indices. Each entry shows the progression
                // name plus its chord names in the form passed to Magenta.
                _oChordProgressList = ComDatas._oLGFileManager.getSameLengthChordProgressList();
                foreach (LGChordProgress oChordProgress in _oChordProgressList)
                {
                    listBoxChord.Items.Add(oChordProgress._sName + " (" + oChordProgress.getChordNameListForMagenta() + ")");
                }
                // Only a non-empty list gets a selection. With no chords, listBoxChord stays at
                // -1, and the ImprovRNN branch of the type handler then disables Exec.
                if (_oChordProgressList.Count > 0)
                {
                    listBoxChord.SelectedIndex = 0;
                }

                // Entries follow the order of LGTheoryDefs.EnScaleType shifted by one: list index
                // i is cast to the enum and then 1 is added. So the count and order of these items
                // must track that enum.
                listBoxScale.Items.Add("Ionian Scale");
                listBoxScale.Items.Add("Dorian Scale");
                listBoxScale.Items.Add("Phrygian Scale");
                listBoxScale.Items.Add("Lydian Scale");
                listBoxScale.Items.Add("Mixo-Lydian Scale");
                listBoxScale.Items.Add("Aeolian Scale");
                listBoxScale.Items.Add("Locrian Scale");
                listBoxScale.Items.Add("Locrian ♯2 Scale");
                listBoxScale.Items.Add("Mixo-Lydian ♭6 Scale");
                listBoxScale.Items.Add("Harmonic Minor P5th Below");
                listBoxScale.Items.Add("Combination of Diminished Scale");
                listBoxScale.Items.Add("Harmonic Minor Scale");
                listBoxScale.Items.Add("Melodic Minor Scale");
                listBoxScale.Items.Add("Altered Dominant Scale");
                listBoxScale.Items.Add("Lydian Dominant Scale");
                listBoxScale.Items.Add("Spanish 8 notes Scale");
                listBoxScale.Items.Add("Wholetone");
                listBoxScale.Items.Add("Diminish");
                listBoxScale.SelectedIndex = 0;

                // Setting the combo fires comboBoxType_SelectedIndexChanged. It sets up the config
                // items and control states and lists that generator's output files. If the stored
                // index matches the combo's current index, no event fires.
                comboBoxType.SelectedIndex = ComDatas._oConfManager._oDispState._iMagentaType;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Close triggers FormClosed, which saves the settings and stops playback.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Loads the selected first-melody MIDI file into a DawFile and starts playback from
        /// position 0. The form then enters the playing state, with only this stop button active.
        /// </summary>
        private void buttonPlayFirstMelo_Click(object sender, EventArgs e)
        {
            BinaryReader oFileFh = null;
            try
            {
                // SelectedItem is null when nothing is selected. The resulting exception is
                // reported by the catch.
                string sPath = ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder + "\\" + listBoxFirstMelo.SelectedItem.ToString();

                DawFile oDawFile = new DawFile(true);
                FileInfo oFi = new FileInfo(sPath);
                oFileFh = new BinaryReader(File.OpenRead(sPath));
                long lSize = 0;

                // lSize is passed by reference as required by read. Its value is not used
                // afterwards.
                oDawFile.read(oFi, oFileFh, MidDefs.EnFileType.EnFileType_Mid, ref lSize);

                oDawFile._sMidFilePath = sPath;
                // The reader is closed before playback starts. On failure the catch closes it
                // instead, so the file handle is released on both paths.
                oFileFh.Close();

                // The last two arguments are 0 and false, as in every other playback call in this
                // form.
                ComDatas._oPlayControlMgr.start(oDawFile, 0, false);

                // The button states change only after start returns, so a failed start leaves the
                // form idle.
                setMusicStopSet();

                buttonStopFirstMelo.Enabled = true;
            }
            catch (Exception ex)
            {
                // oFileFh is null if the path lookup or the open failed, so it is closed only when
                // it was actually opened.
                if (oFileFh != null)
                {
                    oFileFh.Close();
                }
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Stops the shared play manager and restores the idle button set. The other stop handlers
        /// do exactly the same.
        /// </summary>
        private void buttonStopFirstMelo_Click(object sender, EventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Same flow as the first-melody playback, but the file comes from the current generator's
        /// output folder. The button is enabled only when exactly one file is selected.
        /// </summary>
        private void buttonPlayOutput_Click(object sender, EventArgs e)
        {
            BinaryReader oFileFh = null;
            try
            {
                // The folder is worked out again from the current generator combo, which matches
                // the folder that setOutputFile listed.
                string sPath = getOutputDir() + "\\" + listBoxOutputFile.SelectedItem.ToString();

                DawFile oDawFile = new DawFile(true);
                FileInfo oFi = new FileInfo(sPath);
                oFileFh = new BinaryReader(File.OpenRead(sPath));
                long lSize = 0;

                oDawFile.read(oFi, oFileFh, MidDefs.EnFileType.EnFileType_Mid, ref lSize);

                oDawFile._sMidFilePath = sPath;
                oFileFh.Close();

                ComDatas._oPlayControlMgr.start(oDawFile, 0, false);

                setMusicStopSet();

                buttonStopOutput.Enabled = true;
            }
            catch (Exception ex)
            {
                if (oFileFh != null)
                {
                    oFileFh.Close();
                }
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Stops output playback and returns to the idle state.
        /// </summary>
        private void buttonStopOutput_Click(object sender, EventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        /// <summary>
        /// Builds a DawFile in memory from the selected chord progression, using its own tempo and
        /// the configured time base, and plays it. No file is read.
        /// </summary>
        private void buttonPlayChord_Click(object sender, EventArgs e)
        {
            try
            {
                // Works because _oChordProgressList and listBoxChord share indices. Index -1
                // throws, and the catch reports it.
                LGChordProgress oChordProgress = _oChordProgressList[listBoxChord.SelectedIndex];

                DawFile oDawFile = LGMidPatternData.makeDawFileFromChordList(oChordProgress._oChordList, oChordProgress._uiTempo, ComDatas._oConfManager._oOption._usTimeBase, 0, true, false);

                ComDatas._oPlayControlMgr.start(oDawFile, 0, false);

                setMusicStopSet();

                buttonStopChord.Enabled = true;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Stops chord playback and returns to the idle state.
        /// </summary>
        private void buttonStopChord_Click(object sender, EventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Plays the scale selected in listBoxScale. The enum value is the list index plus 1, the
        /// same mapping the PerformanceRNN branch of Exec uses for its histogram.
        /// </summary>
        private void buttonPlayScale_Click(object sender, EventArgs e)
        {
            try
            {
                int[] iScaleArray = null;
                // The cast binds before the addition, so list index 0 becomes enum value 1, index
                // 5 becomes 6, and so on.
                LGScale.setScaleArray(ref iScaleArray, (LGTheoryDefs.EnScaleType)listBoxScale.SelectedIndex + 1);

                LGScale.playScale(60, iScaleArray);

                setMusicStopSet();

                buttonStopScale.Enabled = true;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Stops scale playback through the same play manager and returns to the idle state.
        /// </summary>
        private void buttonStopScale_Click(object sender, EventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Writes the generator command for the selected type to go.bat in the Magenta exec folder.
        /// It then writes magentaExec.bat, which switches to that drive and folder and activates
        /// the environment, and opens it in a console. After the console closes, the output list is
        /// refreshed. A missing model file throws before go.bat is opened, so the previous go.bat
        /// stays unchanged.
        /// </summary>
        private void buttonExec_Click(object sender, EventArgs e)
        {
            try
            {
                // Worked out once and written as --output_dir. The final refresh lists the same
                // folder, as long as the type combo does not change.
                string outputDir = getOutputDir();
                // UTF-8 without a byte-order mark. cmd would treat a leading BOM as part of the
                // first command.
                UTF8Encoding oUTF8 = new UTF8Encoding(false);

                // Each generator branch writes a single command with one option per line. Every
                // line but the last ends in "^", cmd's line continuation, so the last option
                // written must not end in it.
                if (comboBoxType.SelectedIndex == 0)
                {
                    // Melody RNN
                    string conf = comboBoxConfig.Text;
                    string dataDir = ComDatas._oConfManager._oOption._sMagentaDataFolder;
                    // The bundle file name is "<config>.mag", so each of the four configs is
                    // checked for its own bundle before anything is written.
                    if ((conf == "basic_rnn") && (!File.Exists(dataDir + "\\basic_rnn.mag")))
                    {
                        throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "basic_rnn.mag"), MessageBoxIcon.Exclamation);
                    }
                    if ((conf == "lookback_rnn") && (!File.Exists(dataDir + "\\lookback_rnn.mag")))
                    {
                        throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "lookback_rnn.mag"), MessageBoxIcon.Exclamation);
                    }
                    if ((conf == "mono_rnn") && (!File.Exists(dataDir + "\\mono_rnn.mag")))
                    {
                        throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "mono_rnn.mag"), MessageBoxIcon.Exclamation);
                    }
                    if ((conf == "attention_rnn") && (!File.Exists(dataDir + "\\attention_rnn.mag")))
                    {
                        throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "attention_rnn.mag"), MessageBoxIcon.Exclamation);
                    }

                    // The second argument, false, truncates any earlier go.bat.
                    using (var writer = new StreamWriter(ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\go.bat", false, oUTF8))
                    {
                        // For example, a spinner value of 8 gives 128 steps.
                        int steps = (int)numericUpDownNumStep.Value * 16;
                        writer.WriteLine("melody_rnn_generate ^");
                        // Beam size and branch factor are written only when they differ from 1, so
                        // the tool's own defaults apply otherwise. The Drums, Improv, Polyphony,
                        // Pianoroll and Performance branches repeat this rule.
                        if (numericUpDownBeamSize.Value != 1)
                        {
                            writer.WriteLine("--beam_size=" + numericUpDownBeamSize.Value.ToString() + " ^");
                        }
                        if (numericUpDownBranchFactor.Value != 1)
                        {
                            writer.WriteLine("--branch_factor=" + numericUpDownBranchFactor.Value.ToString() + " ^");
                        }
                        writer.WriteLine("--config=" + conf + " ^");
                        writer.WriteLine("--bundle_file=" + dataDir + "\\" + conf + ".mag ^");
                        writer.WriteLine("--output_dir=" + outputDir + " ^");
                        writer.WriteLine("--num_outputs=" + numericUpDownNumOutputs.Value.ToString() + " ^");
                        writer.WriteLine("--num_steps=" + steps.ToString() + " ^");
                        writer.WriteLine("--qpm=" + numericUpDownTempo.Value.ToString() + " ^");
                        // Index 0 ("default") uses an inline primer melody. Any other index passes
                        // the chosen file by its full path.
                        if (listBoxFirstMelo.SelectedIndex == 0)
                        {
                            writer.WriteLine("--primer_melody=\"[60]\"");
                        }
                        else
                        {
                            string sFirstMelo = ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder + "\\" + listBoxFirstMelo.SelectedItem.ToString();
                            writer.WriteLine("--primer_midi=\"" + sFirstMelo + "\"");
                        }
                    }
                }
                else if (comboBoxType.SelectedIndex == 1)
                {
                    // Drum RNN
                    string conf = comboBoxConfig.Text;
                    string dataDir = ComDatas._oConfManager._oOption._sMagentaDataFolder;
                    // The same drum_kit_rnn.mag bundle is checked and passed whichever of the two
                    // Drums configs is selected. Only --config changes.
                    if (!File.Exists(dataDir + "\\drum_kit_rnn.mag"))
                    {
                        throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "drum_kit_rnn.mag"), MessageBoxIcon.Exclamation);
                    }

                    using (var writer = new StreamWriter(ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\go.bat", false, oUTF8))
                    {
                        int steps = (int)numericUpDownNumStep.Value * 16;
                        writer.WriteLine("drums_rnn_generate ^");
                        if (numericUpDownBeamSize.Value != 1)
                        {
                            writer.WriteLine("--beam_size=" + numericUpDownBeamSize.Value.ToString() + " ^");
                        }
                        if (numericUpDownBranchFactor.Value != 1)
                        {
                            writer.WriteLine("--branch_factor=" + numericUpDownBranchFactor.Value.ToString() + " ^");
                        }
                        writer.WriteLine("--config=" + conf + " ^");
                        writer.WriteLine("--bundle_file=" + dataDir + "\\drum_kit_rnn.mag ^");
                        writer.WriteLine("--output_dir=" + outputDir + " ^");
                        writer.WriteLine("--num_outputs=" + numericUpDownNumOutputs.Value.ToString() + " ^");
                        writer.WriteLine("--num_steps=" + steps.ToString() + " ^");
                        writer.WriteLine("--qpm=" + numericUpDownTempo.Value.ToString() + " ^");
                        // The default primer is given in the drums form with a tuple per step, in
                        // place of primer_melody.
                        if (listBoxFirstMelo.SelectedIndex == 0)
                        {
                            writer.WriteLine("--primer_drums=\"[(36,)]\"");
                        }
                        else
                        {
                            string sFirstMelo = ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder + "\\" + listBoxFirstMelo.SelectedItem.ToString();
                            writer.WriteLine("--primer_midi=\"" + sFirstMelo + "\"");
                        }
                    }
                }
                else if (comboBoxType.SelectedIndex == 2)
                {
                    // MusicVAE
                    string conf = comboBoxConfig.Text;
                    string dataDir = ComDatas._oConfManager._oOption._sMagentaDataFolder;

                    // Each MusicVAE config has its own "<config>.tar" checkpoint. A config name
                    // typed in that matches none of these branches is not checked here.
                    if (conf == "cat-mel_2bar_big")
                    {
                        if (!File.Exists(dataDir + "\\cat-mel_2bar_big.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "cat-mel_2bar_big.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "hierdec-mel_16bar")
                    {
                        if (!File.Exists(dataDir + "\\hierdec-mel_16bar.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "hierdec-mel_16bar.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "hierdec-trio_16bar")
                    {
                        if (!File.Exists(dataDir + "\\hierdec-trio_16bar.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "hierdec-trio_16bar.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "cat-drums_2bar_small.lokl")
                    {
                        if (!File.Exists(dataDir + "\\cat-drums_2bar_small.lokl.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "cat-drums_2bar_small.lokl.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "cat-drums_2bar_small.hikl")
                    {
                        if (!File.Exists(dataDir + "\\cat-drums_2bar_small.hikl.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "cat-drums_2bar_small.hikl.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "nade-drums_2bar_full")
                    {
                        if (!File.Exists(dataDir + "\\nade-drums_2bar_full.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "nade-drums_2bar_full.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "groovae_4bar")
                    {
                        if (!File.Exists(dataDir + "\\groovae_4bar.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "groovae_4bar.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "groovae_2bar_humanize")
                    {
                        if (!File.Exists(dataDir + "\\groovae_2bar_humanize.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "groovae_2bar_humanize.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "groovae_2bar_tap_fixed_velocity")
                    {
                        if (!File.Exists(dataDir + "\\groovae_2bar_tap_fixed_velocity.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "groovae_2bar_tap_fixed_velocity.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "groovae_2bar_add_closed_hh")
                    {
                        if (!File.Exists(dataDir + "\\groovae_2bar_add_closed_hh.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "groovae_2bar_add_closed_hh.tar"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "groovae_2bar_hits_control")
                    {
                        if (!File.Exists(dataDir + "\\groovae_2bar_hits_control.tar"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "groovae_2bar_hits_control.tar"), MessageBoxIcon.Exclamation);
                        }
                    }

                    using (var writer = new StreamWriter(ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\go.bat", false, oUTF8))
                    {
                        writer.WriteLine("music_vae_generate ^");
                        // The two cat-drums variants share one --config name, but the checkpoint
                        // line below keeps the full variant name. For example,
                        // "cat-drums_2bar_small.hikl" loads "cat-drums_2bar_small.hikl.tar".
                        if ((conf == "cat-drums_2bar_small.lokl") || (conf == "cat-drums_2bar_small.hikl"))
                        {
                            writer.WriteLine("--config=cat-drums_2bar_small ^");
                        }
                        else
                        {
                            writer.WriteLine("--config=" + conf + " ^");
                        }
                        // MusicVAE takes no steps, tempo or primer. This matches the controls
                        // disabled for index 2 in comboBoxType_SelectedIndexChanged.
                        writer.WriteLine("--checkpoint_file=" + dataDir + "\\" + conf + ".tar ^");
                        // The mode text goes straight onto the command line, so the combo's
                        // resource strings must be valid mode names.
                        writer.WriteLine("--mode=" + comboBoxVaeMode.Text + " ^");
                        writer.WriteLine("--output_dir=" + outputDir + " ^");
                        writer.WriteLine("--num_outputs=" + numericUpDownNumOutputs.Value.ToString() + " ^");
                        // In any other mode the --num_outputs line above stays last, and its
                        // trailing "^" is followed only by the end of the file.
                        if (comboBoxVaeMode.Text == "interpolate")
                        {
                            // Quotes are removed so the path can be wrapped in one pair of quotes.
                            // "%" is doubled because cmd expands single percent signs in batch
                            // files. For example, C:\a%b.mid is written as "C:\a%%b.mid".
                            writer.WriteLine("--input_midi_1=\"" + textBoxVaeMidiFile1.Text.Replace("\"", "").Replace("%", "%%") + "\" ^");
                            writer.WriteLine("--input_midi_2=\"" + textBoxVaeMidiFile2.Text.Replace("\"", "").Replace("%", "%%") + "\"");
                        }
                    }
                }
                else if (comboBoxType.SelectedIndex == 3)
                {
                    // Improviser RNN
                    string conf = comboBoxConfig.Text;
                    string dataDir = ComDatas._oConfManager._oOption._sMagentaDataFolder;
                    // The bundle checked and passed is always chord_pitches_improv.mag, while
                    // --config takes whichever Improv config is selected.
                    if (!File.Exists(dataDir + "\\chord_pitches_improv.mag"))
                    {
                        throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "chord_pitches_improv.mag"), MessageBoxIcon.Exclamation);
                    }

                    using (var writer = new StreamWriter(ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\go.bat", false, oUTF8))
                    {
                        writer.WriteLine("improv_rnn_generate ^");

                        if (numericUpDownBeamSize.Value != 1)
                        {
                            writer.WriteLine("--beam_size=" + numericUpDownBeamSize.Value.ToString() + " ^");
                        }
                        if (numericUpDownBranchFactor.Value != 1)
                        {
                            writer.WriteLine("--branch_factor=" + numericUpDownBranchFactor.Value.ToString() + " ^");
                        }

                        writer.WriteLine("--config=" + conf + " ^");
                        writer.WriteLine("--bundle_file=" + dataDir + "\\chord_pitches_improv.mag ^");
                        writer.WriteLine("--output_dir=" + outputDir + " ^");
                        writer.WriteLine("--num_outputs=" + numericUpDownNumOutputs.Value.ToString() + " ^");
                        writer.WriteLine("--temperature=" + numericUpDownTemparature.Value.ToString() + " ^");
                        writer.WriteLine("--qpm=" + numericUpDownTempo.Value.ToString() + " ^");
                        // Throws when no chord is selected (index -1). The type handler disables
                        // Exec in that case, but the catch still covers it.
                        string sChordList = _oChordProgressList[listBoxChord.SelectedIndex].getChordNameListForMagenta();
                        writer.WriteLine("--backing_chords=\"" + sChordList + "\" ^");
                        // Uses only the first chord's length. The division by the time base runs
                        // before the multiplication by 4. For example, a length of 1920 with a
                        // time base of 480 gives 1920 / 480 * 4 = 16 steps per chord.
                        int ichordSteps = (int)(_oChordProgressList[listBoxChord.SelectedIndex]._oChordList[0]._lTimeLength / ComDatas._oConfManager._oOption._usTimeBase * 4);
                        writer.WriteLine("--steps_per_chord=" + ichordSteps.ToString() + " ^");
                        writer.WriteLine("--render_chords=True ^");
                        // Same primer rule as MelodyRNN: index 0 writes the inline melody,
                        // otherwise the file path.
                        if (listBoxFirstMelo.SelectedIndex == 0)
                        {
                            writer.WriteLine("--primer_melody=\"[60]\"");
                        }
                        else
                        {
                            string sFirstMelo = ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder + "\\" + listBoxFirstMelo.SelectedItem.ToString();
                            writer.WriteLine("--primer_midi=\"" + sFirstMelo + "\"");
                        }
                    }
                }
                else if (comboBoxType.SelectedIndex == 4)
                {
                    // PolyphonyRNN
                    string dataDir = ComDatas._oConfManager._oOption._sMagentaDataFolder;
                    // PolyphonyRNN writes no --config line. The bundle alone selects the model,
                    // and the single config item is only shown in the combo.
                    if (!File.Exists(dataDir + "\\polyphony_rnn.mag"))
                    {
                        throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "polyphony_rnn.mag"), MessageBoxIcon.Exclamation);
                    }

                    using (var writer = new StreamWriter(ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\go.bat", false, oUTF8))
                    {
                        int steps = (int)numericUpDownNumStep.Value * 16;
                        writer.WriteLine("polyphony_rnn_generate ^");
                        if (numericUpDownBeamSize.Value != 1)
                        {
                            writer.WriteLine("--beam_size=" + numericUpDownBeamSize.Value.ToString() + " ^");
                        }
                        if (numericUpDownBranchFactor.Value != 1)
                        {
                            writer.WriteLine("--branch_factor=" + numericUpDownBranchFactor.Value.ToString() + " ^");
                        }
                        writer.WriteLine("--bundle_file=" + dataDir + "\\polyphony_rnn.mag ^");
                        writer.WriteLine("--output_dir=" + outputDir + " ^");
                        writer.WriteLine("--num_outputs=" + numericUpDownNumOutputs.Value.ToString() + " ^");
                        writer.WriteLine("--qpm=" + numericUpDownTempo.Value.ToString() + " ^");
                        writer.WriteLine("--temperature=" + numericUpDownTemparature.Value.ToString() + " ^");
                        // Both primer cases set --inject_primer_during_generation=False. They
                        // differ in steps, primer source and --condition_on_primer.
                        if (listBoxFirstMelo.SelectedIndex == 0)
                        {
                            writer.WriteLine("--inject_primer_during_generation=False ^");
                            // The built-in primer case adds 5 to the step count. For example, a
                            // spinner value of 4 gives 64 + 5 = 69.
                            steps = steps + 5;
                            writer.WriteLine("--num_steps=" + steps + " ^");
                            writer.WriteLine("--primer_pitches=\"[67,64,60]\" ^");
                            writer.WriteLine("--condition_on_primer=True");
                        }
                        else
                        {
                            writer.WriteLine("--inject_primer_during_generation=False ^");
                            writer.WriteLine("--num_steps=" + steps + " ^");
                            string sFirstMelo = ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder + "\\" + listBoxFirstMelo.SelectedItem.ToString();
                            writer.WriteLine("--primer_midi=\"" + sFirstMelo + "\" ^");
                            writer.WriteLine("--condition_on_primer=False");
                        }
                    }

                }
                else if (comboBoxType.SelectedIndex == 5)
                {
                    // PianorollRNN
                    string dataDir = ComDatas._oConfManager._oOption._sMagentaDataFolder;
                    if (!File.Exists(dataDir + "\\pianoroll_rnn_nade.mag"))
                    {
                        throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "pianoroll_rnn_nade.mag"), MessageBoxIcon.Exclamation);
                    }

                    using (var writer = new StreamWriter(ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\go.bat", false, oUTF8))
                    {
                        int steps = (int)numericUpDownNumStep.Value * 16;
                        writer.WriteLine("pianoroll_rnn_nade_generate ^");
                        if (numericUpDownBeamSize.Value != 1)
                        {
                            writer.WriteLine("--beam_size=" + numericUpDownBeamSize.Value.ToString() + " ^");
                        }
                        if (numericUpDownBranchFactor.Value != 1)
                        {
                            writer.WriteLine("--branch_factor=" + numericUpDownBranchFactor.Value.ToString() + " ^");
                        }
                        writer.WriteLine("--bundle_file=" + dataDir + "\\pianoroll_rnn_nade.mag ^");
                        writer.WriteLine("--output_dir=" + outputDir + " ^");
                        writer.WriteLine("--num_outputs=" + numericUpDownNumOutputs.Value.ToString() + " ^");
                        writer.WriteLine("--num_steps=" + steps + " ^");
                        writer.WriteLine("--qpm=" + numericUpDownTempo.Value.ToString() + " ^");

                        // PianorollRNN uses the same built-in primer pitches as PolyphonyRNN but
                        // keeps the plain step count and writes no temperature.
                        if (listBoxFirstMelo.SelectedIndex == 0)
                        {
                            writer.WriteLine("--primer_pitches=\"[67,64,60]\" ^");
                        }
                        else
                        {
                            string sFirstMelo = ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder + "\\" + listBoxFirstMelo.SelectedItem.ToString();
                            writer.WriteLine("--primer_midi=\"" + sFirstMelo + "\"");
                        }
                    }


                }
                else if (comboBoxType.SelectedIndex == 6)
                {
                    // PerformanceRNN
                    string conf = comboBoxConfig.Text;
                    string dataDir = ComDatas._oConfManager._oOption._sMagentaDataFolder;

                    // Each Performance config is checked for its own "<config>.mag" bundle, which
                    // the bundle_file line below builds from the same name.
                    if (conf == "performance")
                    {
                        if (!File.Exists(dataDir + "\\performance.mag"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "performance.mag"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "performance_with_dynamics")
                    {
                        if (!File.Exists(dataDir + "\\performance_with_dynamics.mag"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "performance_with_dynamics.mag"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "performance_with_dynamics_and_modulo_encoding")
                    {
                        if (!File.Exists(dataDir + "\\performance_with_dynamics_and_modulo_encoding.mag"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "performance_with_dynamics_and_modulo_encoding.mag"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "density_conditioned_performance_with_dynamics")
                    {
                        if (!File.Exists(dataDir + "\\density_conditioned_performance_with_dynamics.mag"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "density_conditioned_performance_with_dynamics.mag"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "pitch_conditioned_performance_with_dynamics")
                    {
                        if (!File.Exists(dataDir + "\\pitch_conditioned_performance_with_dynamics.mag"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "pitch_conditioned_performance_with_dynamics.mag"), MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (conf == "multiconditioned_performance_with_dynamics")
                    {
                        if (!File.Exists(dataDir + "\\multiconditioned_performance_with_dynamics.mag"))
                        {
                            throw new MagentaException(string.Format(MagentaException.DF_MSG_NOT_LEARN_DATA, "multiconditioned_performance_with_dynamics.mag"), MessageBoxIcon.Exclamation);
                        }
                    }

                    using (var writer = new StreamWriter(ComDatas._oConfManager._oOption._sMagentaExecFolder + "\\go.bat", false, oUTF8))
                    {
                        writer.WriteLine("performance_rnn_generate ^");
                        if (numericUpDownBeamSize.Value != 1)
                        {
                            writer.WriteLine("--beam_size=" + numericUpDownBeamSize.Value.ToString() + " ^");
                        }
                        if (numericUpDownBranchFactor.Value != 1)
                        {
                            writer.WriteLine("--branch_factor=" + numericUpDownBranchFactor.Value.ToString() + " ^");
                        }
                        writer.WriteLine("--config=" + conf + " ^");
                        writer.WriteLine("--bundle_file=" + dataDir + "\\" + conf + ".mag ^");
                        writer.WriteLine("--output_dir=" + outputDir + " ^");
                        writer.WriteLine("--num_outputs=" + numericUpDownNumOutputs.Value.ToString() + " ^");
                        // The step count is fixed at 3000 here. The steps and tempo spinners are
                        // disabled for this type.
                        writer.WriteLine("--num_steps=" + 3000.ToString() + " ^");
                        // The combo text is passed as written. Its items come from the form's
                        // resources.
                        writer.WriteLine("--notes_per_second=" + comboBoxNotes.Text + " ^");

                        // Uses the same index-plus-one enum mapping as buttonPlayScale_Click, so
                        // the histogram matches the scale that the scale Play button plays.
                        string sHistogram = LGScale.getMagentaScaleStr((LGTheoryDefs.EnScaleType)listBoxScale.SelectedIndex + 1);
                        writer.WriteLine("--pitch_class_histogram=\"" + sHistogram + "\" ^");

                        if (listBoxFirstMelo.SelectedIndex == 0)
                        {
                            writer.WriteLine("--primer_pitches=\"[60]\"");
                        }
                        else
                        {
                            string sFirstMelo = ComDatas._oConfManager._oOption._sMagentaFirstMeloFolder + "\\" + listBoxFirstMelo.SelectedItem.ToString();
                            writer.WriteLine("--primer_midi=\"" + sFirstMelo + "\"");
                        }
                    }

                }

                // Written for every generator type, after go.bat. Any exception above skips this,
                // so no console is opened for a failed setup.
                using (var writer = new StreamWriter(ComDatas._sAppDir + "\\magentaExec.bat", false, oUTF8))
                {
                    // Backslashes are removed so the drive turns into a bare drive switch, for
                    // example "D:\" into "D:". A drive line is needed because cd alone does not
                    // change cmd's current drive.
                    string drive = ComDatas._oConfManager._oOption._sMagentaDrive.Replace("\\", "");
                    writer.WriteLine(drive);
                    writer.WriteLine("cd " + ComDatas._oConfManager._oOption._sMagentaExecFolder);
                    // The batch file ends once the environment is active. go.bat is left in the
                    // folder that is now current, ready to be run from the open console.
                    writer.WriteLine("magenta-env\\Scripts\\activate");
                }
                // /k keeps the console open after the batch finishes. The extra outer quotes are
                // needed because cmd strips the first and last quote of a /k argument that starts
                // with a quote, and the inner pair must survive around a path with spaces.
                Process hProcess = Process.Start(new ProcessStartInfo("cmd.exe", "/k \"\"" + ComDatas._sAppDir + "\\magentaExec.bat\"\""));
                // Blocks the UI thread until the user closes the console window. Only then is the
                // output list refreshed.
                hProcess.WaitForExit();
                hProcess.Close();

                // Lists the generator's folder again, so new files appear at the top, newest
                // first.
                setOutputFile();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Deletes every selected output file in the current generator's folder, then refreshes the
        /// list.
        /// </summary>
        private void buttonDeleteOutput_Click(object sender, EventArgs e)
        {
            try
            {
                string outputDir = getOutputDir();
                // The list is only read here and refilled after the loop, so the SelectedItems
                // being enumerated stays unchanged during the deletes.
                foreach (string sFileName in listBoxOutputFile.SelectedItems)
                {
                    File.Delete(outputDir + "\\" + sFileName);
                }

                // The refresh clears the selection and disables Play, Reflect and Delete.
                setOutputFile();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Opens the single selected output file in the main MuLogical window through
        /// ComDatas._oMuLogical. The form stays open.
        /// </summary>
        private void buttonReflectMuLogical_Click(object sender, EventArgs e)
        {
            try
            {
                string sPath = getOutputDir() + "\\" + listBoxOutputFile.SelectedItem.ToString();
                ComDatas._oMuLogical.MuLogical_FileOpen(sPath);

            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Switches the form to one generator type. It refills the config combo with that
        /// generator's config names, enables only the controls that buttonExec_Click reads for the
        /// type, and lists the matching output folder. Because the config combo is refilled each
        /// time, its selection always goes back to the first config.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxType.SelectedIndex == 0)
                {
                    // Melody RNN
                    comboBoxConfig.Items.Clear();
                    comboBoxConfig.Enabled = true;
                    comboBoxConfig.Items.Add("basic_rnn");
                    comboBoxConfig.Items.Add("lookback_rnn");
                    comboBoxConfig.Items.Add("attention_rnn");
                    comboBoxConfig.Items.Add("mono_rnn");
                    // Selecting the first config makes sure comboBoxConfig.Text, which Exec writes
                    // as --config, is never empty after a type change.
                    comboBoxConfig.SelectedIndex = 0;

                    numericUpDownNumOutputs.Enabled = true;
                    numericUpDownNumStep.Enabled = true;
                    numericUpDownTempo.Enabled = true;
                    numericUpDownBeamSize.Enabled = true;
                    numericUpDownBranchFactor.Enabled = true;
                    numericUpDownTemparature.Enabled = false;
                    comboBoxNotes.Enabled = false;
                    comboBoxVaeMode.Enabled = false;
                    listBoxFirstMelo.Enabled = true;
                    // The first-melody Play button is turned on only for a real file. It is not
                    // turned off here, because listBoxFirstMelo_SelectedIndexChanged or
                    // setMusicPlaySet handle that.
                    if (listBoxFirstMelo.SelectedIndex >= 1)
                    {
                        buttonPlayFirstMelo.Enabled = true;
                    }
                    listBoxChord.Enabled = false;
                    buttonPlayChord.Enabled = false;
                    listBoxScale.Enabled = false;
                    buttonPlayScale.Enabled = false;
                    groupBoxVAEMidi.Enabled = false;

                    // Exec is enabled unconditionally for every type except ImprovRNN, which needs
                    // a selected chord.
                    buttonExec.Enabled = true;
                }
                else if (comboBoxType.SelectedIndex == 1)
                {
                    // Drum RNN
                    comboBoxConfig.Items.Clear();
                    comboBoxConfig.Enabled = true;
                    comboBoxConfig.Items.Add("one_drum");
                    comboBoxConfig.Items.Add("drum_kit");
                    comboBoxConfig.SelectedIndex = 0;

                    numericUpDownNumOutputs.Enabled = true;
                    numericUpDownNumStep.Enabled = true;
                    numericUpDownTempo.Enabled = true;
                    numericUpDownBeamSize.Enabled = true;
                    numericUpDownBranchFactor.Enabled = true;
                    numericUpDownTemparature.Enabled = false;
                    comboBoxNotes.Enabled = false;
                    comboBoxVaeMode.Enabled = false;
                    listBoxFirstMelo.Enabled = true;
                    if (listBoxFirstMelo.SelectedIndex >= 1)
                    {
                        buttonPlayFirstMelo.Enabled = true;
                    }
                    listBoxChord.Enabled = false;
                    buttonPlayChord.Enabled = false;
                    listBoxScale.Enabled = false;
                    buttonPlayScale.Enabled = false;
                    groupBoxVAEMidi.Enabled = false;

                    buttonExec.Enabled = true;
                }
                else if (comboBoxType.SelectedIndex == 2)
                {
                    // MusicVAE
                    comboBoxConfig.Items.Clear();
                    comboBoxConfig.Enabled = true;
                    comboBoxConfig.Items.Add("cat-mel_2bar_big");
                    comboBoxConfig.Items.Add("hierdec-mel_16bar");
                    comboBoxConfig.Items.Add("hierdec-trio_16bar");
                    comboBoxConfig.Items.Add("cat-drums_2bar_small.lokl");
                    comboBoxConfig.Items.Add("cat-drums_2bar_small.hikl");
                    comboBoxConfig.Items.Add("nade-drums_2bar_full");
                    comboBoxConfig.Items.Add("groovae_4bar");
                    comboBoxConfig.Items.Add("groovae_2bar_humanize");
                    comboBoxConfig.Items.Add("groovae_2bar_tap_fixed_velocity");
                    comboBoxConfig.Items.Add("groovae_2bar_add_closed_hh");
                    comboBoxConfig.Items.Add("groovae_2bar_hits_control");
                    comboBoxConfig.SelectedIndex = 0;

                    numericUpDownNumOutputs.Enabled = true;
                    // MusicVAE uses only the output count and the mode, and every RNN-only control
                    // is disabled.
                    numericUpDownNumStep.Enabled = false;
                    numericUpDownTempo.Enabled = false;
                    numericUpDownBeamSize.Enabled = false;
                    numericUpDownBranchFactor.Enabled = false;
                    numericUpDownTemparature.Enabled = false;
                    comboBoxNotes.Enabled = false;
                    comboBoxVaeMode.Enabled = true;
                    listBoxFirstMelo.Enabled = false;
                    buttonPlayFirstMelo.Enabled = false;
                    listBoxChord.Enabled = false;
                    buttonPlayChord.Enabled = false;
                    listBoxScale.Enabled = false;
                    buttonPlayScale.Enabled = false;
                    // The interpolate file pickers follow the current mode index, the same rule as
                    // comboBoxVaeMode_SelectedIndexChanged.
                    if (comboBoxVaeMode.SelectedIndex == 1)
                    {
                        groupBoxVAEMidi.Enabled = true;
                    }
                    else
                    {
                        groupBoxVAEMidi.Enabled = false;
                    }

                    buttonExec.Enabled = true;
                }
                else if (comboBoxType.SelectedIndex == 3)
                {
                    // ImprovRNN
                    comboBoxConfig.Items.Clear();
                    comboBoxConfig.Enabled = true;
                    comboBoxConfig.Items.Add("chord_pitches_improv");
                    comboBoxConfig.Items.Add("basic_improv");
                    comboBoxConfig.Items.Add("attention_improv");
                    comboBoxConfig.SelectedIndex = 0;

                    numericUpDownNumOutputs.Enabled = true;
                    numericUpDownNumStep.Enabled = false;
                    numericUpDownTempo.Enabled = true;
                    numericUpDownBeamSize.Enabled = true;
                    numericUpDownBranchFactor.Enabled = true;
                    numericUpDownTemparature.Enabled = true;
                    comboBoxNotes.Enabled = false;
                    comboBoxVaeMode.Enabled = false;
                    listBoxFirstMelo.Enabled = true;
                    if (listBoxFirstMelo.SelectedIndex >= 1)
                    {
                        buttonPlayFirstMelo.Enabled = true;
                    }

                    // ImprovRNN is the only type that needs a chord. Without a selected chord,
                    // both chord Play and Exec stay off, because the Exec branch indexes
                    // _oChordProgressList by the chord selection.
                    listBoxChord.Enabled = true;
                    if (listBoxChord.SelectedIndex >= 0)
                    {
                        buttonPlayChord.Enabled = true;
                        buttonExec.Enabled = true;
                    }
                    else
                    {
                        buttonPlayChord.Enabled = false;
                        buttonExec.Enabled = false;
                    }
                    groupBoxVAEMidi.Enabled = false;
                    listBoxScale.Enabled = false;
                    buttonPlayScale.Enabled = false;
                }
                else if (comboBoxType.SelectedIndex == 4)
                {
                    // PolyphonyRNN
                    comboBoxConfig.Items.Clear();
                    comboBoxConfig.Enabled = true;
                    comboBoxConfig.Items.Add("polyphony_rnn");
                    comboBoxConfig.SelectedIndex = 0;

                    numericUpDownNumOutputs.Enabled = true;
                    numericUpDownNumStep.Enabled = true;
                    numericUpDownTempo.Enabled = true;
                    numericUpDownBeamSize.Enabled = true;
                    numericUpDownBranchFactor.Enabled = true;
                    numericUpDownTemparature.Enabled = true;
                    comboBoxNotes.Enabled = false;
                    comboBoxVaeMode.Enabled = false;
                    listBoxFirstMelo.Enabled = true;
                    if (listBoxFirstMelo.SelectedIndex >= 1)
                    {
                        buttonPlayFirstMelo.Enabled = true;
                    }
                    listBoxChord.Enabled = false;
                    buttonPlayChord.Enabled = false;
                    listBoxScale.Enabled = false;
                    buttonPlayScale.Enabled = false;
                    groupBoxVAEMidi.Enabled = false;

                    buttonExec.Enabled = true;
                }
                else if (comboBoxType.SelectedIndex == 5)
                {
                    // PianorollRNN
                    comboBoxConfig.Items.Clear();
                    comboBoxConfig.Enabled = true;
                    comboBoxConfig.Items.Add("pianoroll_rnn_nade");
                    comboBoxConfig.SelectedIndex = 0;

                    numericUpDownNumOutputs.Enabled = true;
                    numericUpDownNumStep.Enabled = true;
                    numericUpDownTempo.Enabled = true;
                    numericUpDownBeamSize.Enabled = true;
                    numericUpDownBranchFactor.Enabled = true;
                    numericUpDownTemparature.Enabled = false;
                    comboBoxNotes.Enabled = false;
                    comboBoxVaeMode.Enabled = false;
                    listBoxFirstMelo.Enabled = true;
                    if (listBoxFirstMelo.SelectedIndex >= 1)
                    {
                        buttonPlayFirstMelo.Enabled = true;
                    }
                    listBoxChord.Enabled = false;
                    buttonPlayChord.Enabled = false;
                    listBoxScale.Enabled = false;
                    buttonPlayScale.Enabled = false;
                    groupBoxVAEMidi.Enabled = false;

                    buttonExec.Enabled = true;
                }
                else if (comboBoxType.SelectedIndex == 6)
                {
                    // PerformanceRNN
                    comboBoxConfig.Items.Clear();
                    comboBoxConfig.Enabled = true;
                    comboBoxConfig.Items.Add("performance");
                    comboBoxConfig.Items.Add("performance_with_dynamics");
                    comboBoxConfig.Items.Add("performance_with_dynamics_and_modulo_encoding");
                    comboBoxConfig.Items.Add("density_conditioned_performance_with_dynamics");
                    comboBoxConfig.Items.Add("pitch_conditioned_performance_with_dynamics");
                    comboBoxConfig.Items.Add("multiconditioned_performance_with_dynamics");
                    comboBoxConfig.SelectedIndex = 0;

                    numericUpDownNumOutputs.Enabled = true;
                    // PerformanceRNN writes a fixed step count and no tempo, so those spinners are
                    // off. The notes-per-second combo and the scale list are on because their
                    // values go into the command.
                    numericUpDownNumStep.Enabled = false;
                    numericUpDownTempo.Enabled = false;
                    numericUpDownBeamSize.Enabled = true;
                    numericUpDownBranchFactor.Enabled = true;
                    numericUpDownTemparature.Enabled = false;
                    comboBoxNotes.Enabled = true;
                    comboBoxVaeMode.Enabled = false;
                    listBoxFirstMelo.Enabled = true;
                    if (listBoxFirstMelo.SelectedIndex >= 1)
                    {
                        buttonPlayFirstMelo.Enabled = true;
                    }
                    listBoxChord.Enabled = false;
                    buttonPlayChord.Enabled = false;
                    // The scale list and its Play button are enabled only in this branch. Every
                    // other type turns them off.
                    listBoxScale.Enabled = true;
                    buttonPlayScale.Enabled = true;
                    groupBoxVAEMidi.Enabled = false;

                    buttonExec.Enabled = true;

                }
                // Runs for every index, so the output list always shows the folder for the newly
                // chosen type.
                setOutputFile();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Keeps Play and Reflect tied to exactly one selection and Delete to at least one.
        /// setOutputFile also calls it with null arguments after a refill.
        /// </summary>
        private void listBoxOutputFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Play and Reflect both read SelectedItem, which is only meaningful for a single
                // selection.
                if (listBoxOutputFile.SelectedItems.Count == 1)
                {
                    buttonPlayOutput.Enabled = true;
                    buttonReflectMuLogical.Enabled = true;
                }
                else
                {
                    buttonPlayOutput.Enabled = false;
                    buttonReflectMuLogical.Enabled = false;
                }

                if (listBoxOutputFile.SelectedItems.Count > 0)
                {
                    buttonDeleteOutput.Enabled = true;
                }
                else
                {
                    buttonDeleteOutput.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Index 0 is the built-in primer and has no file to play, and MusicVAE (index 2) takes no
        /// primer, so Play is offered only outside those cases.
        /// </summary>
        private void listBoxFirstMelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxFirstMelo.SelectedIndex > 0 && comboBoxType.SelectedIndex != 2)
                {
                    buttonPlayFirstMelo.Enabled = true;
                }
                else
                {
                    buttonPlayFirstMelo.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Also wired to listBoxScale. When the config combo is at index 3, Exec follows whether a
        /// chord is selected. In every other case Exec is enabled.
        /// </summary>
        private void listBoxChord_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxConfig.SelectedIndex == 3)
                {
                    if (listBoxChord.SelectedIndex >= 0)
                    {
                        buttonExec.Enabled = true;
                    }
                    else
                    {
                        buttonExec.Enabled = false;
                    }
                }
                else
                {
                    buttonExec.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Lets the user pick the first interpolate input file. The chosen path goes into the text
        /// box, from which the MusicVAE branch writes --input_midi_1.
        /// </summary>
        private void buttonShowVaeMidi1_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog oDialog = new System.Windows.Forms.OpenFileDialog();

                oDialog.Title = "VAE InterpolateモードMidiファイルの設定";

                if (oDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    textBoxVaeMidiFile1.Text = oDialog.FileName;
                }

                // The dialog is disposed only on the normal path. If ShowDialog throws, the catch
                // reports the error and Dispose is not reached.
                oDialog.Dispose();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Same as buttonShowVaeMidi1_Click, but fills the text box that becomes --input_midi_2.
        /// </summary>
        private void buttonShowVaeMidi2_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog oDialog = new System.Windows.Forms.OpenFileDialog();

                oDialog.Title = "VAE InterpolateモードMidiファイルの設定";

                if (oDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    textBoxVaeMidiFile2.Text = oDialog.FileName;
                }

                oDialog.Dispose();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Enables the interpolate file pickers only when the second mode item is selected. The
        /// MusicVAE branch of the type handler applies the same rule.
        /// </summary>
        private void comboBoxVaeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxVaeMode.SelectedIndex == 1)
                {
                    groupBoxVAEMidi.Enabled = true;
                }
                else
                {
                    groupBoxVAEMidi.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Saves the spinner and combo values to the display state that Load reads, stops any
        /// playback, and clears the play manager's reference to this form.
        /// </summary>
        private void DFMagentaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The casts drop the fraction. The saved spinners are all integer spinners, so no
                // value changes.
                ComDatas._oConfManager._oDispState._iMagentaOutputs = (int)numericUpDownNumOutputs.Value;
                ComDatas._oConfManager._oDispState._iMagentaStep = (int)numericUpDownNumStep.Value;
                ComDatas._oConfManager._oDispState._iMagentaTempo = (int)numericUpDownTempo.Value;
                ComDatas._oConfManager._oDispState._iMagentaBeamSize = (int)numericUpDownBeamSize.Value;
                ComDatas._oConfManager._oDispState._iMagentaBranchFactor = (int)numericUpDownBranchFactor.Value;
                ComDatas._oConfManager._oDispState._iMagentaNotesPerSecond = comboBoxNotes.SelectedIndex;
                ComDatas._oConfManager._oDispState._iMagentaType = comboBoxType.SelectedIndex;
                // Playback is stopped before the reference is cleared, so the play manager no
                // longer refers to this closing form.
                ComDatas._oPlayControlMgr.stop(true);
                ComDatas._oPlayControlMgr._oDFMagentaForm = null;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
    }
}
