/*
 * Shows a chord and the scales permitted over it on a hosted score control. The chord is built
 * from a root, chord type, seventh and key chosen by hand, or taken from a stored chord
 * progression. Key changes create a fresh LGChordData, and setChordAndScale reshapes it from the
 * root, chord type and seventh controls, names it, rebuilds the scale list and redraws. Picking a
 * progression in the list view lays its chords out as toggle buttons in a panel, and checking one
 * loads that chord back into the controls. While the constructor or the chord-button handler sets
 * controls in code, _isLoad is false, so the handlers it gates skip recomputing; closing the form
 * is reported to ComDatas._oMuLogical.
 */
using SysaZo;
using System;
using System.Windows.Forms;

namespace MuLogical
{
    public partial class DFLogiShowScaleForm : Form
    {
        /// <summary>
        /// Progression last picked in the list view. The chord-button handler reads its arti type
        /// index, key index and chord list.
        /// </summary>
        LGChordProgress _oChordProgress;
        /// <summary>
        /// Chord currently shown. The key handler and the chord-button handler replace it,
        /// setChordAndScale modifies it in place, and it is handed to the score control for
        /// drawing.
        /// </summary>
        LGChordData _oChordData;
        /// <summary>
        /// Gate for the chord type, seventh, root and scale handlers. It is false until the
        /// constructor finishes and while radioChord_CheckedChanged is pushing a chord into the
        /// controls.
        /// </summary>
        bool _isLoad;

        /// <summary>
        /// X position for the next chord button in panelChordProgress. It starts at 15, is reset to
        /// 15 whenever a progression is selected, and grows by each button's width plus 3.
        /// </summary>
        int _iAddChordPositionX = 15;

        public DFLogiShowScaleForm()
        {
            InitializeComponent();

            // The list rows are added in the same order as _oChordProgressList, so a selected row
            // index can be used directly as an index into that list.
            foreach (LGChordProgress oChordProgress in ComDatas._oLGFileManager._oChordProgressList)
            {
                ListViewItem lvitem = new ListViewItem(new string[] { oChordProgress._sName });
                this.listViewChordPatternList.Items.Add(lvitem);
            }

            this.dfLogiScoreControl1.setDrawType(
                MuLogicalWpf.DFLogiScoreControl.EnDrawType.EnDrawType_Scale);
            this.dfLogiScoreControl1._iRate = 75;

            // The order matters here. The root and chord type must be set before the arti type.
            // Setting the arti type fills the key combo and selects key 0, whose handler creates
            // _oChordData and calls setChordAndScale, which reads these controls. The chord type
            // handler itself returns early because _isLoad is still false.
            this.radio7thNone.Checked = true;
            this.radioRootC.Checked = true;
            this.comboBoxChordType.SelectedIndex = 0;
            this.comboBoxArtiType.SelectedIndex = 0;
            this._isLoad = true;
        }

        /// <summary>
        /// Maps the root radios to a semitone number from 0 (C) to 11 (B) and applies it, with the
        /// chord type and seventh, to _oChordData. It updates both chord labels, refills the scale
        /// combo and points the score control at the first selected scale. It then repaints, but
        /// only if the score control reports that it is loaded.
        /// </summary>
        void setChordAndScale()
        {
            int iRootNo = -1;

            if (this.radioRootC.Checked)
            {
                iRootNo = 0;
            }
            else if (this.radioRootCPlus.Checked)
            {
                iRootNo = 1;
            }
            else if (this.radioRootD.Checked)
            {
                iRootNo = 2;
            }
            else if (this.radioRootDPlus.Checked)
            {
                iRootNo = 3;
            }
            else if (this.radioRootE.Checked)
            {
                iRootNo = 4;
            }
            else if (this.radioRootF.Checked)
            {
                iRootNo = 5;
            }
            else if (this.radioRootFPlus.Checked)
            {
                iRootNo = 6;
            }
            else if (this.radioRootG.Checked)
            {
                iRootNo = 7;
            }
            else if (this.radioRootGPlus.Checked)
            {
                iRootNo = 8;
            }
            else if (this.radioRootA.Checked)
            {
                iRootNo = 9;
            }
            else if (this.radioRootAPlus.Checked)
            {
                iRootNo = 10;
            }
            else if (this.radioRootB.Checked)
            {
                iRootNo = 11;
            }

            if (iRootNo != -1 &&
                _oChordData != null)
            {
                // The chord type combo index is cast straight to EnChordType, so the combo items
                // must stay in enum order.
                _oChordData.setChord(iRootNo, (LGTheoryDefs.EnChordType)this.comboBoxChordType.SelectedIndex);
                if (this.radio7thMinor.Checked)
                {
                    _oChordData.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                }
                else if (this.radio7thMajor.Checked)
                {
                    _oChordData.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                }

                // Clearing the list and setting the index to -1 forces the block below to rebuild
                // the permitted scales for the changed chord.
                _oChordData._enScaleTypeList.Clear();
                _oChordData._iScaleTypeIndex = -1;

                LGChordMaking oChordMaking = _oChordData.getChordMaking();

                string sChord1 = "";
                string sChord2 = "";
                string sBaseChord1 = "";
                string sBaseChord2 = "";
                string sChord7 = "";

                // The labels are only refreshed when getChordName reports success; otherwise they
                // keep their previous text.
                if (oChordMaking.getChordName(ref sChord1,
                   ref sChord2,
                   ref sBaseChord1,
                   ref sBaseChord2,
                   ref sChord7))
                {
                    this.labelChord.Text = sChord1 + sChord7;
                    this.labelChord2.Text = sChord2 + sChord7;
                }

                this.dfLogiScoreControl1._oChordData = _oChordData;
            }

            if (_oChordData._iScaleTypeIndex == -1)
            { 
                LGScale.setPermissionScaleTypeList(_oChordData, _oChordData.getChordMaking());
                LGScale.setScaleNameToCombo(this.comboBoxScaleType, _oChordData);

                // The combo items are used as indexes into _enScaleTypeList, so the two must stay
                // in the same order.
                if (this.comboBoxScaleType.SelectedIndex != -1)
                {
                    LGTheoryDefs.EnScaleType enScaleType =
                       _oChordData._enScaleTypeList[this.comboBoxScaleType.SelectedIndex];
                    this.dfLogiScoreControl1.setScaleType(enScaleType, _oChordData._iRootNo);
                }
            }

            if (this.dfLogiScoreControl1._isLoad)
            {
                this.dfLogiScoreControl1.paint();
            }           
        }

        /// <summary>
        /// Appends one chord of a progression to panelChordProgress as a flat button-style radio
        /// button. The button's colour comes from the chord's arti number and minor flag, and its
        /// width is proportional to the chord's length.
        /// </summary>
        void addChord(LGChordData oChordData)
        {
            LGChordMaking oCM = oChordData.getChordMaking();
            string sChordName1 = "";
            string sChordName2 = "";
            string sBaseChordName1 = "";
            string sBaseChordName2 = "";
            string s7ChordName = "";

            oCM.getChordName(ref sChordName1,
                ref sChordName2,
                ref sBaseChordName1,
                ref sBaseChordName2,
                ref s7ChordName);

            int iR = 0;
            int iG = 0;
            int iB = 0;

            ComUtil.getArtiColor(oChordData._iArtiNum,
                    oChordData._isMinor,
                    ref iR,
                    ref iG,
                    ref iB);

            System.Drawing.Color color1 = new System.Drawing.Color();
            System.Drawing.Color color2 = new System.Drawing.Color();

            color1 = System.Drawing.Color.FromArgb(255, iR, iG, iB);
            // The checked colour is the base colour with each channel reduced by 60.
            color2 = System.Drawing.Color.FromArgb(255, iR - 60, iG - 60, iB - 60);

            RadioButton r = new RadioButton();
            r.AutoSize = false;
            r.Appearance = Appearance.Button;
            r.FlatAppearance.CheckedBackColor = color2;
            r.BackColor = color1;
            r.FlatStyle = FlatStyle.Flat;
            // AutoScrollPosition.X is zero or negative after the panel scrolls, so adding it keeps
            // new buttons placed in the panel's scrolled coordinates.
            r.Location = new System.Drawing.Point(_iAddChordPositionX +
                this.panelChordProgress.AutoScrollPosition.X, 10);
            r.Name = "radioButton" + (this.panelChordProgress.Controls.Count + 1).ToString();
            r.Padding = new Padding(10);
            r.TabIndex = 0;
            r.TabStop = false;
            r.UseVisualStyleBackColor = false;
            r.Font = new System.Drawing.Font(r.Font.FontFamily, 7);
            r.CheckedChanged += new System.EventHandler(this.radioChord_CheckedChanged);
            // The width is 45 pixels per time-base unit. For example, a chord lasting twice
            // _usTimeBase gets a width of 90, and the next button starts 93 pixels further right.
            int iWidth = (int)((double)oChordData._lTimeLength /
                (double)ComDatas._oConfManager._oOption._usTimeBase * 45);
            r.Size = new System.Drawing.Size(iWidth, 45);
            _iAddChordPositionX += iWidth + 3;

            // A non-empty base name is appended after a slash, giving text such as the chord name,
            // then "/", then the bass note name.
            if (sBaseChordName1.Length == 0)
            {
                r.Text = sChordName1 + s7ChordName;
            }
            else
            {
                r.Text = sChordName1 + s7ChordName + "/" + sBaseChordName1;
            }

            System.Windows.Forms.ToolTip oToolTip = new System.Windows.Forms.ToolTip();
            // The tooltip repeats the text because a short chord gives a narrow button that may
            // not show its full label.
            oToolTip.SetToolTip(r, r.Text);

            // The panel's control order matches _oChordList order, and radioChord_CheckedChanged
            // relies on that to find the chord by control index.
            this.panelChordProgress.Controls.Add(r);
        }

        /// <summary>
        /// Rebuilds the chord buttons for the selected progression. The panel is cleared first, so
        /// deselecting every row leaves the panel empty.
        /// </summary>
        private void listViewChordPatternList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.panelChordProgress.Controls.Clear();

                if (this.listViewChordPatternList.SelectedIndices.Count == 0)
                {
                    return;
                }

                int iSelectedIndex = this.listViewChordPatternList.SelectedIndices[0];

                this._oChordProgress = ComDatas._oLGFileManager._oChordProgressList[iSelectedIndex];
                _iAddChordPositionX = 15;
                foreach(var oData in _oChordProgress._oChordList)
                {
                    addChord(oData);
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Loads the checked chord button's chord into the controls and the score control. All
        /// buttons share one panel, so they form one radio group; the handler ignores the button
        /// that became unchecked.
        /// </summary>
        private void radioChord_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this._isLoad = false;
                int index = -1;

                if(sender != null &&
                    ((RadioButton)sender).Checked)
                {
                    // 選択されたラジオボタンのインデックスを取得する処理
                    for (int i = 0; i < this.panelChordProgress.Controls.Count; i++)
                    {
                        // The index found here is the control's position in the panel, which
                        // matches the chord's position in _oChordProgress._oChordList.
                        if (this.panelChordProgress.Controls[i] == sender)
                        {
                            index = i;
                            break;
                        }
                    }
                }
                else
                {
                    return;
                }

                // Setting the arti type and key can trigger the key handler, which creates a new
                // _oChordData. That is why _oChordData is only assigned after these two lines.
                this.comboBoxArtiType.SelectedIndex = this._oChordProgress._iArtiTypeIndex;
                this.comboBoxKey.SelectedIndex = this._oChordProgress._iKeyIndex;

                this._oChordData = new LGChordData(this._oChordProgress._oChordList[index]);

                LGChordMaking oChordMaking = this._oChordData.getChordMaking();
                this.dfLogiScoreControl1._oChordData =
                   this._oChordData;
                this.dfLogiScoreControl1._oChordMaking = oChordMaking;

                // The chord type combo index equals the enum value. Its handler returns early
                // because _isLoad is false.
                this.comboBoxChordType.SelectedIndex = (int)this._oChordData._enChordType;

                // Both seventh options are re-enabled first, then disabled per chord type. Major6
                // disables both, Dim disables the minor seventh, and Minor_Minus5 disables the
                // major seventh.
                this.radio7thMinor.Enabled = true;
                this.radio7thMajor.Enabled = true;

                if (this._oChordData._enChordType ==
                    LGTheoryDefs.EnChordType.EnChordType_Major6)
                {
                    this.radio7thMinor.Enabled = false;
                    this.radio7thMajor.Enabled = false;
                }
                else if (this._oChordData._enChordType ==
                   LGTheoryDefs.EnChordType.EnChordType_Dim)
                {
                    this.radio7thMinor.Enabled = false;
                }
                else if (this._oChordData._enChordType ==
                   LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5)
                {
                    this.radio7thMajor.Enabled = false;
                }

                // When both seventh flags are set, the minor seventh takes precedence.
                if(oChordMaking._isToneMinor7)
                {
                    this.radio7thMinor.Checked = true;
                }
                else if (oChordMaking._isToneMajor7)
                {
                    this.radio7thMajor.Checked = true;
                }
                else
                {
                    this.radio7thNone.Checked = true;
                }

                // The root is taken modulo 12, so a root of 14 selects D, for example.
                switch (this._oChordData._iRootNo % 12)
                {
                    case 0:
                        this.radioRootC.Checked = true;
                        break;
                    case 1:
                        this.radioRootCPlus.Checked = true;
                        break;
                    case 2:
                        this.radioRootD.Checked = true;
                        break;
                    case 3:
                        this.radioRootDPlus.Checked = true;
                        break;
                    case 4:
                        this.radioRootE.Checked = true;
                        break;
                    case 5:
                        this.radioRootF.Checked = true;
                        break;
                    case 6:
                        this.radioRootFPlus.Checked = true;
                        break;
                    case 7:
                        this.radioRootG.Checked = true;
                        break;
                    case 8:
                        this.radioRootGPlus.Checked = true;
                        break;
                    case 9:
                        this.radioRootA.Checked = true;
                        break;
                    case 10:
                        this.radioRootAPlus.Checked = true;
                        break;
                    case 11:
                        this.radioRootB.Checked = true;
                        break;
                }

                string sChord1 = "";
                string sChord2 = "";
                string sBaseChord1 = "";
                string sBaseChord2 = "";
                string sChord7 = "";

                oChordMaking.getChordName(ref sChord1,
                    ref sChord2,
                    ref sBaseChord1,
                    ref sBaseChord2,
                    ref sChord7);

                if(sBaseChord1.Length == 0)
                {
                    this.labelChord.Text = sChord1 + sChord7;
                    this.labelChord2.Text = sChord2 + sChord7;
                }
                else
                {
                    this.labelChord.Text = sChord1 + sChord7 + "/" + sBaseChord1;
                    this.labelChord2.Text = sChord2 + sChord7 + "/" + sBaseChord2;
                }

                // The stored _iScaleTypeIndex is used rather than a rebuilt scale list. The scale
                // combo handler returns early because _isLoad is false, so the score control is
                // updated explicitly below.
                LGScale.setScaleNameToCombo(this.comboBoxScaleType, this._oChordData);
                this.comboBoxScaleType.SelectedIndex = this._oChordData._iScaleTypeIndex;

                LGTheoryDefs.EnScaleType enScaleType =
                   this._oChordData._enScaleTypeList[this._oChordData._iScaleTypeIndex];
                this.dfLogiScoreControl1.setScaleType(enScaleType, this._oChordData._iRootNo);

                if (this.dfLogiScoreControl1._isLoad)
                {
                    this.dfLogiScoreControl1.paint();
                }

                this._isLoad = true;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Refills the key combo for major (index 0) or minor (index 1), then selects the first
        /// key. That selection fires comboBoxKey_SelectedIndexChanged, which builds a new chord.
        /// </summary>
        private void comboBoxArtiType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bool isMinor = false;
                if(this.comboBoxArtiType.SelectedIndex == 1)
                {
                    isMinor = true;
                }

                this.comboBoxKey.Items.Clear();

                ushort usArtiNum = 0;
                string sArtiSplit = "";

                ComUtil.getArtiStr(0, isMinor, ref usArtiNum, ref sArtiSplit);
                this.comboBoxKey.Items.Add(sArtiSplit);
                // getArtiStr is called with 0, -1, 1, -2, 2, up to -6, giving 12 items. Even combo
                // indexes hold the positive values and odd indexes hold the negative ones.
                for (short i = 1; i <= 6; i++)
                {
                    sArtiSplit = "";
                    ComUtil.getArtiStr((short)(i - i * 2), isMinor,
                       ref usArtiNum, ref sArtiSplit);
                    this.comboBoxKey.Items.Add(sArtiSplit);

                    if (i != 6)
                    {
                        sArtiSplit = "";
                        ComUtil.getArtiStr(i, isMinor,
                           ref usArtiNum, ref sArtiSplit);
                        this.comboBoxKey.Items.Add(sArtiSplit);
                    }
                }


                this.comboBoxKey.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Turns the key selection back into the argument that was used to fill the combo, then
        /// builds a new LGChordData for that key with _usTimeBase used for both of its last two
        /// arguments. It then recalculates the chord and scale.
        /// </summary>
        private void comboBoxKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing the items in comboBoxArtiType_SelectedIndexChanged can leave no
                // selection; this check makes the handler do nothing in that case.
                if(this.comboBoxKey.SelectedIndex < 0)
                {
                    return;
                }

                bool isMinor = false;
                if (this.comboBoxArtiType.SelectedIndex == 1)
                {
                    isMinor = true;
                }

                int iArtiNumIndex = 0;
                if (this.comboBoxKey.SelectedIndex == 0)
                {
                    iArtiNumIndex = 0;
                }
                else if ((this.comboBoxKey.SelectedIndex % 2) == 0)
                {
                    iArtiNumIndex = this.comboBoxKey.SelectedIndex / 2;
                }
                else
                {
                    // This gives -((index + 2) / 2) using integer division. For example, index 1
                    // gives -1, index 3 gives -2, and index 11 gives -6, matching the fill order.
                    iArtiNumIndex =
                       ((this.comboBoxKey.SelectedIndex + 2) / 2) -
                       ((this.comboBoxKey.SelectedIndex + 2) / 2) * 2;
                }

                ushort usArtiNum = 0;
                string sArtiSplit = "";

                ComUtil.getArtiStr((short)iArtiNumIndex, isMinor,
                   ref usArtiNum, ref sArtiSplit);

                this._oChordData =
                    new LGChordData((int)usArtiNum, 
                    isMinor,
                    iArtiNumIndex, 
                    ComDatas._oConfManager._oOption._usTimeBase,
                    (long)ComDatas._oConfManager._oOption._usTimeBase);


                setChordAndScale();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// A user change of chord type recalculates the current chord; changes made in code while
        /// _isLoad is false are ignored.
        /// </summary>
        private void comboBoxChordType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this._isLoad)
                {
                    return;
                }

                setChordAndScale();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Click is used rather than CheckedChanged, so the recalculation happens once, on the
        /// radio button the user clicked.
        /// </summary>
        private void radio7th_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this._isLoad)
                {
                    return;
                }

                setChordAndScale();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void radioRoot_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this._isLoad)
                {
                    return;
                }

                setChordAndScale();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Points the score control at the scale chosen in the combo. The index is looked up in
        /// _oChordData._enScaleTypeList, which the combo mirrors.
        /// </summary>
        private void comboBoxScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This check sits outside the try block, so during loading the handler returns before
            // touching _oChordData.
            if(!this._isLoad)
            {
                return;
            }

            try
            {
                if (this.comboBoxScaleType.SelectedIndex != -1)
                {
                    LGTheoryDefs.EnScaleType enScaleType =
                       _oChordData._enScaleTypeList[this.comboBoxScaleType.SelectedIndex];
                    this.dfLogiScoreControl1.setScaleType(enScaleType, _oChordData._iRootNo);

                    if (this.dfLogiScoreControl1._isLoad)
                    {
                        this.dfLogiScoreControl1.paint();
                    }
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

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
        /// Runs after Close, whether from buttonClose or from the window frame, and tells
        /// ComDatas._oMuLogical that this form has closed.
        /// </summary>
        private void DFLogiShowScaleForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                ComDatas._oMuLogical.closeLogiShowScaleForm();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
    }
}
