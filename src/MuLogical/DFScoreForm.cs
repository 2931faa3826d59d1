/*
 * Shows a WPF score control inside a WinForms child window and keeps it tied to the shared
 * configuration and the open song data. The constructor links the control to this form, creates
 * the file state and restores the saved window size and display settings. It then fills the tick
 * combo and selects an entry, which fires the selection handler, sets the control's rounding
 * lengths and paints. Closing the form writes the size, maximized state, tick index and control
 * settings back to the configuration. Drag-and-drop on this window is passed to the main window's
 * handlers.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace MuLogical
{
    public partial class DFScoreForm : MuLogicalMultiTrckChildForm
    {
        public DFScoreForm()
        {
            // InitializeComponent must run first, because every following step uses
            // designer-created controls.
            InitializeComponent();

            this.splitContainer1.BackColor = ComDatas._oBackColor;

            //
            // DFScoreControlクラスの各変数に値を設定
            //
            dfScoreControl1._oParent = this;
            dfScoreControl1._sCultureName = ComDatas._oConfManager._oOption._sCultureName;
            // The left split panel goes to the inherited _oPanel field, and _isScore marks this
            // child as the score view for inherited code.
            _oPanel = this.splitContainer1.Panel1;
            _isScore = true;

            //
            // ファイルクラスのインスタンス化
            //
            newFile();

            //
            // ウィンドウサイズ
            //
            if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
            {
                // For en-US, the stored size is divided by 1.12 before it is applied. Closing the
                // form multiplies the size by 1.12 again before saving it.
                this.Size = new System.Drawing.Size((int)Math.Round(ComDatas._oConfManager._oDispState._iScoreWidth / 1.12), (int)Math.Round(ComDatas._oConfManager._oDispState._iScoreHeight / 1.12));
            }
            else
            {
                // Other cultures apply the stored size unchanged, and FormClosed saves it with a
                // scale of 1.0.
                this.Size = new System.Drawing.Size(ComDatas._oConfManager._oDispState._iScoreWidth, ComDatas._oConfManager._oDispState._iScoreHeight);
            }

            dfScoreControl1.setDispFromConf();

            //
            // 表示用コンボボックスの値を設定
            //
            this.toolStripTickCombo.Items.Clear();
            // Both language lists use the same order, because the index alone picks the case in
            // toolStripTickCombo_SelectedIndexChanged. Even indices exclude triplets and odd
            // indices include them.
            if (ComDatas._oConfManager._oOption._sCultureName == @"en-US")
            {
                this.toolStripTickCombo.Items.Add(@"quarter note - not including triplets");
                this.toolStripTickCombo.Items.Add(@"quarter note");
                this.toolStripTickCombo.Items.Add(@"eighth note - not including triplets");
                this.toolStripTickCombo.Items.Add(@"eighth note");
                this.toolStripTickCombo.Items.Add(@"sixteenth note - not including triplets");
                this.toolStripTickCombo.Items.Add(@"sixteenth note");
                this.toolStripTickCombo.Items.Add(@"thirty second note - not including triplets");
                this.toolStripTickCombo.Items.Add(@"thirty second note");
            }
            else
            {
                this.toolStripTickCombo.Items.Add(@"4分音符-3連符含めない");
                this.toolStripTickCombo.Items.Add(@"4分音符");
                this.toolStripTickCombo.Items.Add(@"8分音符-3連符含めない");
                this.toolStripTickCombo.Items.Add(@"8分音符");
                this.toolStripTickCombo.Items.Add(@"16分音符-3連符含めない");
                this.toolStripTickCombo.Items.Add(@"16分音符");
                this.toolStripTickCombo.Items.Add(@"32分音符-3連符含めない");
                this.toolStripTickCombo.Items.Add(@"32分音符");
            }


            //表示エリアのサイズ
            if (ComDatas._oConfManager._oDispState._iScoreTickIndex != -1)
            {
                // The items were just cleared, so the index moves from -1 and
                // SelectionIndexChanged fires, which sets the rounding values and paints. The
                // stored index must lie within the eight items.
                this.toolStripTickCombo.SelectedIndex = ComDatas._oConfManager._oDispState._iScoreTickIndex;
            }
            else
            {
                // A stored -1 means no earlier choice was saved, so index 4 (sixteenth note
                // without triplets) is the default.
                this.toolStripTickCombo.SelectedIndex = 4;
            }
        }

        /// <summary>
        /// Gives inherited code access to the score control without knowing its concrete type.
        /// </summary>
        protected override MuLogicalWpf.MuLogicalUserControl getUserControl()
        {
            return dfScoreControl1;
        }

        protected override ToolStripComboBox getToolStripTickComboBox()
        {
            return this.toolStripTickCombo;
        }

        /// <summary>
        /// The control receives the shared file object that exists after base.newFile has run. It
        /// repaints only once its _isLoad flag is set, so a call from the constructor before the
        /// control has loaded just stores the reference.
        /// </summary>
        public override void newFile()
        {
            base.newFile();

            dfScoreControl1._oDawFile = ComDatas._oDawFile;
            if (dfScoreControl1._isLoad)
            {
                dfScoreControl1.paint();
            }
        }

        private void DFScoreForm_Move(object sender, EventArgs e)
        {
            // Redraws the parent form after every move of this child window.
            this.ParentForm.Refresh();
        }

        private void DFScoreForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // When the window is maximized, the stored width and height keep their previous
                // values and only the flag is saved.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    ComDatas._oConfManager._oDispState._isChildMax = true;
                }
                else
                {
                    // This scale undoes the constructor's division. For example, an en-US window
                    // of 896x672 is saved as 1004x753, and 1004/1.12 rounds back to 896 on the
                    // next open.
                    double dScale = (ComDatas._oConfManager._oOption._sCultureName == @"en-US") ? 1.12 : 1.0;
                    ComDatas._oConfManager._oDispState._iScoreHeight = (int)Math.Round(this.Size.Height * dScale);
                    ComDatas._oConfManager._oDispState._iScoreWidth = (int)Math.Round(this.Size.Width * dScale);
                    ComDatas._oConfManager._oDispState._isChildMax = false;
                }
                // If nothing is selected, this saves -1, which the constructor then replaces with
                // the default index.
                ComDatas._oConfManager._oDispState._iScoreTickIndex = this.toolStripTickCombo.SelectedIndex;
                dfScoreControl1.setConfFromDisp();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void splitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (CheckBox checkBox in _oCheckBoxList)
                {
                    // Each checkbox fills the panel width minus 52 pixels at a fixed height of 27.
                    // A 200-pixel panel gives 148x27.
                    checkBox.Size = new Size(this.splitContainer1.Panel1.Width - 52, 27);
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }



       
        protected void toolStripTickCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cases map each index to a plain grid length and a triplet length in ticks,
                // using integer division. With a timebase of 480, cases 4 and 5 give 120 and 160,
                // and cases 6 and 7 give 60 and 80. Each pair of cases differs only in _isNot3Ren.
                switch (this.toolStripTickCombo.SelectedIndex)
                {
                    case 0:
                        //4分音符-3連符含めない
                        dfScoreControl1._lRoundTime = ComDatas._oDawFile._usTimeBase;
                        // The multiplication is done in int before the division, so it keeps
                        // precision. A timebase of 480 gives 640.
                        dfScoreControl1._lRoundTime3 = ComDatas._oDawFile._usTimeBase * 4 / 3;
                        dfScoreControl1._isNot3Ren = true;
                        break;

                    case 1:
                        //4分音符
                        dfScoreControl1._lRoundTime = ComDatas._oDawFile._usTimeBase;
                        dfScoreControl1._lRoundTime3 = ComDatas._oDawFile._usTimeBase * 4 / 3;
                        dfScoreControl1._isNot3Ren = false;
                        break;

                    case 2:
                        //8分音符-3連符含めない
                        dfScoreControl1._lRoundTime = ComDatas._oDawFile._usTimeBase / 2;
                        dfScoreControl1._lRoundTime3 = ComDatas._oDawFile._usTimeBase * 2 / 3;
                        dfScoreControl1._isNot3Ren = true;
                        break;

                    case 3:
                        //8分音符
                        dfScoreControl1._lRoundTime = ComDatas._oDawFile._usTimeBase / 2;
                        dfScoreControl1._lRoundTime3 = ComDatas._oDawFile._usTimeBase * 2 / 3;
                        dfScoreControl1._isNot3Ren = false;
                        break;

                    case 4:
                        //16分音符-3連符含めない
                        dfScoreControl1._lRoundTime = ComDatas._oDawFile._usTimeBase / 4;
                        dfScoreControl1._lRoundTime3 = ComDatas._oDawFile._usTimeBase / 3;
                        dfScoreControl1._isNot3Ren = true;
                        break;

                    case 5:
                        //16分音符
                        dfScoreControl1._lRoundTime = ComDatas._oDawFile._usTimeBase / 4;
                        dfScoreControl1._lRoundTime3 = ComDatas._oDawFile._usTimeBase / 3;
                        dfScoreControl1._isNot3Ren = false;
                        break;

                    case 6:
                        //32分音符-3連符含めない
                        dfScoreControl1._lRoundTime = ComDatas._oDawFile._usTimeBase / 8;
                        dfScoreControl1._lRoundTime3 = ComDatas._oDawFile._usTimeBase / 6;
                        dfScoreControl1._isNot3Ren = true;
                        break;

                    case 7:
                        //32分音符
                        dfScoreControl1._lRoundTime = ComDatas._oDawFile._usTimeBase / 8;
                        dfScoreControl1._lRoundTime3 = ComDatas._oDawFile._usTimeBase / 6;
                        dfScoreControl1._isNot3Ren = false;
                        break;

                }


                // The control repaints after every selection. An index that matches no case leaves
                // the previous lengths in place.
                dfScoreControl1.paint();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void DFScoreForm_DragDrop(object sender, DragEventArgs e)
        {
            // Dropping onto this child window behaves the same as dropping onto the main window.
            ComDatas._oMuLogical.MuLogical_DragDrop(sender, e);
        }

        private void DFScoreForm_DragEnter(object sender, DragEventArgs e)
        {
            ComDatas._oMuLogical.MuLogical_DragEnter(sender, e);
        }


    }
}
