/*
 * Lets the user pick or build the chord for one analysed segment and choose its scale, writing
 * each change straight into the segment object given to the constructor. The constructor fills the
 * controls from that segment while _isLoad is false, so list and manual handlers that fire during
 * setup skip their work; only then is _isLoad set. After that the user either picks a prepared
 * chord in the chord list combo or switches to manual mode, where setManualChord builds a new
 * chord from the root, type, seventh, tension and bass-note controls. Each path refreshes the two
 * chord labels, points both score controls at the current chord and refills the scale combo, whose
 * selection drives the score display and is stored on OK.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using MuLogicalWpf;
using SysaZo;

namespace MuLogical
{
    /// <summary>
    /// analysisで作成された音程区切りデータを編集するクラスのコントロール
    /// </summary>
    public partial class DFSetAnalySepaForm : Form
    {
        //表示の都合上ロードを追ったか
        private bool _isLoad;

        /// <summary>
        /// The caller's segment. Handlers write into its fields as the user works, so the caller
        /// sees the edits in this object whichever way the form closes.
        /// </summary>
        private DFAnalySepaData _oEditSepaData;

        //
        //表示# 区切りセグメントデータを編集するフォーム
        //戻り値# OK or CANCEL
        //
        public DFSetAnalySepaForm(DFAnalySepaData oSepaData)
        {
            InitializeComponent();
            // These defaults are set while _isLoad is still false, so the chord type combo's
            // SelectedIndexChanged reaches setManualChord and returns at once. The seventh and
            // bass-note defaults ensure a chord without a seventh or bass note still shows a
            // checked option in those groups.
            comboBoxChordType.SelectedIndex = 0;
            radio7thNone.Checked = true;
            radioFractNone.Checked = true;

            _oEditSepaData = oSepaData;
            labelChord.Text = _oEditSepaData.Chord1;
            labelChord2.Text = _oEditSepaData.Chord2;

            // List mode is chosen only when prepared chords exist and the segment was not last set
            // by hand; otherwise the form opens in manual mode, even if a list exists.
            if (oSepaData._oChordDataList != null && oSepaData._oChordDataList.Count != 0 && oSepaData._isManualChord == false)
            {
                comboBoxChord.Enabled = true;
                groupBoxManual.Enabled = false;
                radioButtonChordList.Checked = true;
            }
            else
            {
                comboBoxChord.Enabled = false;
                groupBoxManual.Enabled = true;
                radioButtonManual.Checked = true;
            }

            //コードのコンボボックスを構築する
            if (oSepaData._oChordDataList != null && oSepaData._oChordDataList.Count != 0)
            {
                // Chords whose name cannot be built get an empty item, so combo positions match list positions.
                foreach (LGChordData oChordData in oSepaData._oChordDataList)
                {
                    //コードデータからコードメイキングデータを取得
                    LGChordMaking chordMakng = oChordData.getChordMaking();
                    string sCode = "";
                    string sStageName = "";
                    string sOmitNoteName = "";
                    string sTensionName = "";
                    string sOnChordName = "";

                    //コードメイキングデータからコード名を取得
                    if (chordMakng.getChordName(ref sCode, ref sStageName, ref sOmitNoteName, ref sTensionName, ref sOnChordName) == false)
                    {
                        comboBoxChord.Items.Add("");
                        continue;
                    }

                    string sChordName = "";
                    // The parts are joined as code, then on-chord name, then a slash and the
                    // omitted-note name only when that name is non-empty.
                    if (sOmitNoteName.Length == 0)
                    {
                        sChordName = sCode + sOnChordName;
                    }
                    else
                    {
                        sChordName = sCode + sOnChordName + "/" + sOmitNoteName;
                    }
                    comboBoxChord.Items.Add(sChordName);
                }

                // Setting SelectedIndex raises comboBoxChord_SelectedIndexChanged, which returns
                // because _isLoad is still false, so the segment's current chord is not swapped
                // for the list entry here. The guard keeps the stored index below the item count;
                // -1 leaves the combo unselected.
                if (oSepaData._iSelectChordDataIndex < comboBoxChord.Items.Count)
                {
                    comboBoxChord.SelectedIndex = oSepaData._iSelectChordDataIndex;
                }
            }

            //楽譜の初期化を行う
            dfLogiScoreControl1.setDrawType(DFLogiScoreControl.EnDrawType.EnDrawType_Note);
            dfLogiScoreControl1._dDefaultKeyMiddleHeight = 100;
            dfLogiScoreControl1._iRate = 110;
            dfLogiScoreControl1._oNoteSortSet = _oEditSepaData._oNoteSortSet;

            dfLogiScoreControl2.setDrawType(DFLogiScoreControl.EnDrawType.EnDrawType_Scale);
            dfLogiScoreControl2._iRate = 75;

            //コードから楽譜を描画する
            if (_oEditSepaData._oChordData != null)
            {
                //アーティキュレーションの表示
                ushort usPrgNo = 0;
                string sArtiName = "";
                // The articulation number is narrowed to short for getArtiStr; usPrgNo is filled
                // as well, but only the name is shown.
                ComUtil.getArtiStr((short)(_oEditSepaData._oChordData._iArtiNum), _oEditSepaData._oChordData._isMinor, ref usPrgNo, ref sArtiName);
                labelArtiName.Text = "on " + sArtiName;

                LGChordMaking chordMakng = _oEditSepaData._oChordData.getChordMaking();
                dfLogiScoreControl1._oChordData = _oEditSepaData._oChordData;
                dfLogiScoreControl2._oChordData = _oEditSepaData._oChordData;

                // The root is reduced to a pitch class, e.g. 62 % 12 = 2 checks radioRootD. A
                // negative root gives a negative remainder that matches no case, leaving no root
                // radio checked; setManualChord then keeps iRootNo at -1 and does nothing.
                switch (_oEditSepaData._oChordData._iRootNo % 12)
                {
                    case 0:
                        radioRootC.Checked = true;
                        break;
                    case 1:
                        radioRootCPlus.Checked = true;
                        break;
                    case 2:
                        radioRootD.Checked = true;
                        break;
                    case 3:
                        radioRootDPlus.Checked = true;
                        break;
                    case 4:
                        radioRootE.Checked = true;
                        break;
                    case 5:
                        radioRootF.Checked = true;
                        break;
                    case 6:
                        radioRootFPlus.Checked = true;
                        break;
                    case 7:
                        radioRootG.Checked = true;
                        break;
                    case 8:
                        radioRootGPlus.Checked = true;
                        break;
                    case 9:
                        radioRootA.Checked = true;
                        break;
                    case 10:
                        radioRootAPlus.Checked = true;
                        break;
                    case 11:
                        radioRootB.Checked = true;
                        break;
                }

                LGTheoryDefs.EnChordType enTheoryChordType = LGTheoryDefs.EnChordType.EnChordType_None;
                // The enum value is used directly as the combo index, so EnChordType values must
                // line up with the seven items loaded in InitializeComponent. If getChordType
                // returns false, the index 0 set above stays.
                if (chordMakng.getChordType(ref enTheoryChordType))
                {
                    comboBoxChordType.SelectedIndex = (int)enTheoryChordType;
                }

                // The minor seventh is tested first, so if both flags are set the minor radio
                // wins; with neither, radio7thNone stays checked. Checking radio7thMinor raises
                // its CheckedChanged into setManualChord, which returns because _isLoad is false.
                if (chordMakng._isToneMinor7)
                {
                    radio7thMinor.Checked = true;
                }
                else if (chordMakng._isToneMajor7)
                {
                    radio7thMajor.Checked = true;
                }

                // The tension check boxes' CheckedChanged handlers do not test _isLoad. Each box
                // checked here therefore immediately calls addTension on this same chord, runs
                // chordRename(false) and refreshes the labels.
                if (chordMakng._isTensionMinus9)
                {
                    checkBoxMinus9.Checked = true;
                }
                if (chordMakng._isTension9)
                {
                    checkBox9.Checked = true;
                }
                if (chordMakng._isTensionPlus9)
                {
                    checkBoxPlus9.Checked = true;
                }
                if (chordMakng._isTension11)
                {
                    checkBox11.Checked = true;
                }
                if (chordMakng._isTensionPlus11)
                {
                    checkBoxPlus11.Checked = true;
                }
                if (chordMakng._isTensionMinus13)
                {
                    checkBoxMinus13.Checked = true;
                }
                if (chordMakng._isTension13)
                {
                    checkBox13.Checked = true;
                }

                // -1 marks no bass note and leaves radioFractNone checked. Otherwise the root's
                // pitch-class mapping applies, e.g. 43 % 12 = 7 checks radioFractG.
                if (_oEditSepaData._oChordData._iFractNo != -1)
                {
                    switch (_oEditSepaData._oChordData._iFractNo % 12)
                    {
                        case 0:
                            radioFractC.Checked = true;
                            break;
                        case 1:
                            radioFractCPlus.Checked = true;
                            break;
                        case 2:
                            radioFractD.Checked = true;
                            break;
                        case 3:
                            radioFractDPlus.Checked = true;
                            break;
                        case 4:
                            radioFractE.Checked = true;
                            break;
                        case 5:
                            radioFractF.Checked = true;
                            break;
                        case 6:
                            radioFractFPlus.Checked = true;
                            break;
                        case 7:
                            radioFractG.Checked = true;
                            break;
                        case 8:
                            radioFractGPlus.Checked = true;
                            break;
                        case 9:
                            radioFractA.Checked = true;
                            break;
                        case 10:
                            radioFractAPlus.Checked = true;
                            break;
                        case 11:
                            radioFractB.Checked = true;
                            break;
                    }
                }

                // The scale combo is filled only when the chord has candidate scales.
                // comboBoxScaleType_SelectedIndexChanged has no _isLoad check, so any selection
                // change made while filling reaches the score controls even during setup.
                if (_oEditSepaData._oChordData._enScaleTypeList.Count > 0)
                {
                    LGScale.setScaleNameToCombo(comboBoxScaleType, _oEditSepaData._oChordData);
                }
            }

            // From here on, list and manual handlers act on changes.
            _isLoad = true;
        }

        //========================
        //マニュアルのコードをセットする
        //========================
        private void setManualChord()
        {
            // Skips the rebuild while the constructor is still setting controls. Otherwise those
            // early events would replace the segment's chord with one built from partly
            // initialised controls.
            if (_isLoad == false)
            {
                return;
            }

            // Maps the checked root radio to a pitch class from 0 (C) to 11 (B). With no root
            // radio checked, iRootNo stays -1 and the whole rebuild, labels included, is skipped.
            int iRootNo = -1;
            if (radioRootC.Checked)
            {
                iRootNo = 0;
            }
            else if (radioRootCPlus.Checked)
            {
                iRootNo = 1;
            }
            else if (radioRootD.Checked)
            {
                iRootNo = 2;
            }
            else if (radioRootDPlus.Checked)
            {
                iRootNo = 3;
            }
            else if (radioRootE.Checked)
            {
                iRootNo = 4;
            }
            else if (radioRootF.Checked)
            {
                iRootNo = 5;
            }
            else if (radioRootFPlus.Checked)
            {
                iRootNo = 6;
            }
            else if (radioRootG.Checked)
            {
                iRootNo = 7;
            }
            else if (radioRootGPlus.Checked)
            {
                iRootNo = 8;
            }
            else if (radioRootA.Checked)
            {
                iRootNo = 9;
            }
            else if (radioRootAPlus.Checked)
            {
                iRootNo = 10;
            }
            else if (radioRootB.Checked)
            {
                iRootNo = 11;
            }

            if (iRootNo != -1)
            {
                ushort sArtiPrg = 0;
                bool isMinor = false;
                short sArtiNum = 0;

                // The articulation comes from the DAW file at the segment's start time. If none is
                // found, number 0 and major are passed to getArtiStr, which supplies the program
                // number for the new chord.
                MuLogicalMid.MidMetaData oArti = ComDatas._oDawFile.getArti(_oEditSepaData._lStartTime);
                if (oArti != null)
                {
                    sArtiNum = oArti._sArtiNum;
                    isMinor = oArti._isMinor;
                }
                string sName = "";
                ComUtil.getArtiStr(sArtiNum, isMinor, ref sArtiPrg, ref sName);

                // Each run replaces the segment's current chord with a new object, dropping any
                // list chord or earlier manual chord from _oChordData; _oChordDataList itself is
                // not touched here. The two time values are the option's time base and four times
                // it, e.g. 480 and 1920.
                _oEditSepaData._oChordData = new LGChordData(sArtiPrg,
                    isMinor,
                    sArtiNum,
                    ComDatas._oConfManager._oOption._usTimeBase,
                    ComDatas._oConfManager._oOption._usTimeBase * 4);

                // The combo index is cast straight to EnChordType, mirroring the mapping the
                // constructor uses in the other direction.
                LGTheoryDefs.EnChordType enCodeType = (LGTheoryDefs.EnChordType)comboBoxChordType.SelectedIndex;
                _oEditSepaData._oChordData.setChord(iRootNo, enCodeType);

                // Each seventh and tension is explicitly added or omitted, so the new chord
                // matches the controls whatever setChord put in for the chosen type. The radio
                // group allows at most one seventh; with radio7thNone checked, both sevenths are
                // omitted.
                if (radio7thMajor.Checked)
                {
                    _oEditSepaData._oChordData.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                }

                if (radio7thMinor.Checked)
                {
                    _oEditSepaData._oChordData.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                }

                if (checkBoxMinus9.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_Minus9);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_Minus9);
                }

                if (checkBox9.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_9);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_9);
                }

                if (checkBoxPlus9.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_Plus9);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_Plus9);
                }

                if (checkBox11.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_11);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_11);
                }

                if (checkBoxPlus11.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_Plus11);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_Plus11);
                }

                if (checkBoxMinus13.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_Minus13);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_Minus13);
                }

                if (checkBox13.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_13);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_13);
                }

                // Bass-note radios use the root's 0 to 11 numbering, with -1 for none. If no radio
                // in the group is checked, _iFractNo keeps the value it had after construction.
                if (radioFractNone.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = -1;
                }
                else if (radioFractC.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 0;
                }
                else if (radioFractCPlus.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 1;
                }
                else if (radioFractD.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 2;
                }
                else if (radioFractDPlus.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 3;
                }
                else if (radioFractE.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 4;
                }
                else if (radioFractF.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 5;
                }
                else if (radioFractFPlus.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 6;
                }
                else if (radioFractG.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 7;
                }
                else if (radioFractGPlus.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 8;
                }
                else if (radioFractA.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 9;
                }
                else if (radioFractAPlus.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 10;
                }
                else if (radioFractB.Checked)
                {
                    _oEditSepaData._oChordData._iFractNo = 11;
                }

                // Renaming has to follow every edit so that Chord1 and Chord2, read just below,
                // describe the finished chord.
                _oEditSepaData.chordRename(true);

                // Both score controls are repointed because the chord object was replaced.
                dfLogiScoreControl1._oChordData = _oEditSepaData._oChordData;
                dfLogiScoreControl2._oChordData = _oEditSepaData._oChordData;

                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;

                if (_oEditSepaData._oChordData._enScaleTypeList.Count > 0)
                {
                    LGScale.setScaleNameToCombo(comboBoxScaleType, _oEditSepaData._oChordData);
                }
                else
                {
                    // Deselecting first raises comboBoxScaleType_SelectedIndexChanged with -1,
                    // which resets both score controls to no scale and repaints them. Items.Clear
                    // then removes the previous chord's scale names.
                    comboBoxScaleType.SelectedIndex = -1;
                    comboBoxScaleType.Items.Clear();
                }
            }
        }

        //=======================
        // チェンジボックスのコード変更
        //=======================
        private void comboBoxChord_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Returns during construction so that restoring the stored index does not swap out
                // the segment's chord.
                if (_isLoad == false)
                {
                    return;
                }

                // Depends on combo items and list entries sharing positions, so a blank item still
                // selects its chord.
                _oEditSepaData._oChordData = _oEditSepaData._oChordDataList[comboBoxChord.SelectedIndex];

                _oEditSepaData.chordRename(true);

                dfLogiScoreControl1._oChordData = _oEditSepaData._oChordData;
                dfLogiScoreControl2._oChordData = _oEditSepaData._oChordData;

                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;

                // With no candidate scales, the scale combo is left as it was.
                if (_oEditSepaData._oChordData._enScaleTypeList.Count > 0)
                {
                    LGScale.setScaleNameToCombo(comboBoxScaleType, _oEditSepaData._oChordData);
                }

                // Stored so that a later construction of this form for the segment reselects this
                // entry.
                _oEditSepaData._iSelectChordDataIndex = comboBoxChord.SelectedIndex;
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void radioButtonChordList_Click(object sender, EventArgs e)
        {
            try
            {
                // Click also fires on a radio that is already checked, so clicking it again
                // reapplies the list chord.
                if (radioButtonChordList.Checked == true)
                {
                    // The two mode radios sit in different containers (panel2 and panel1), so they
                    // are not grouped automatically and each mode handler unchecks the other.
                    radioButtonManual.Checked = false;
                    comboBoxChord.Enabled = true;
                    groupBoxManual.Enabled = false;

                    // Reads the list at the combo's SelectedIndex, so this needs a selection in
                    // comboBoxChord. Any exception goes to ComOperation.exception after the mode
                    // controls have already been switched.
                    _oEditSepaData._oChordData = _oEditSepaData._oChordDataList[comboBoxChord.SelectedIndex];

                    _oEditSepaData.chordRename(true);

                    dfLogiScoreControl1._oChordData = _oEditSepaData._oChordData;
                    dfLogiScoreControl2._oChordData = _oEditSepaData._oChordData;

                    labelChord.Text = _oEditSepaData.Chord1;
                    labelChord2.Text = _oEditSepaData.Chord2;

                    if (_oEditSepaData._oChordData._enScaleTypeList.Count > 0)
                    {
                        LGScale.setScaleNameToCombo(comboBoxScaleType, _oEditSepaData._oChordData);
                    }

                    _oEditSepaData._iSelectChordDataIndex = comboBoxChord.SelectedIndex;
                    // Recorded so that the constructor reopens in list mode.
                    _oEditSepaData._isManualChord = false;
                }
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }

        }

        private void radioButtonManual_Click(object sender, EventArgs e)
        {
            try
            {
                if (radioButtonManual.Checked == true)
                {
                    radioButtonChordList.Checked = false;
                    comboBoxChord.Enabled = false;
                    groupBoxManual.Enabled = true;

                    // Rebuilds at once from the current manual controls, so the segment's chord
                    // matches them as soon as manual mode is chosen.
                    setManualChord();
                    // Recorded so that the constructor reopens in manual mode even when a chord
                    // list exists.
                    _oEditSepaData._isManualChord = true;
                }
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            try
            {
                // With no scale selected, the chord keeps its earlier _iScaleTypeIndex. The scale
                // combo handler already stores each selection, so this writes the final one again.
                if (comboBoxScaleType.SelectedIndex != -1)
                {
                    _oEditSepaData._oChordData._iScaleTypeIndex = comboBoxScaleType.SelectedIndex;
                }
                // Setting DialogResult before Close makes ShowDialog return OK to the caller.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only reports Cancel. Edits the handlers have already written into the segment
                // stay in it.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void comboBoxScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Combo positions index the chord's _enScaleTypeList, so the combo must have been
                // filled from the current chord. Each score control receives the scale together
                // with the chord's root.
                if (comboBoxScaleType.SelectedIndex != -1)
                {
                    LGTheoryDefs.EnScaleType enScaleType = _oEditSepaData._oChordData._enScaleTypeList[comboBoxScaleType.SelectedIndex];
                    dfLogiScoreControl1.setScaleType(enScaleType, _oEditSepaData._oChordData._iRootNo);
                    dfLogiScoreControl2.setScaleType(enScaleType, _oEditSepaData._oChordData._iRootNo);
                    _oEditSepaData._oChordData._iScaleTypeIndex = comboBoxScaleType.SelectedIndex;
                }
                else
                {
                    // -1 occurs when setManualChord clears the combo; the score controls then show
                    // no scale.
                    dfLogiScoreControl1.setScaleType(LGTheoryDefs.EnScaleType.EnScaleType_None, _oEditSepaData._oChordData._iRootNo);
                    dfLogiScoreControl2.setScaleType(LGTheoryDefs.EnScaleType.EnScaleType_None, _oEditSepaData._oChordData._iRootNo);
                }

                // A score control is painted only once it has set its own _isLoad flag.
                if (dfLogiScoreControl1._isLoad)
                {
                    dfLogiScoreControl1.paint();
                }
                if (dfLogiScoreControl2._isLoad)
                {
                    dfLogiScoreControl2.paint();
                }
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void setManualChord(object sender, EventArgs e)
        {
            try
            {
                // Event wrapper shared by the seventh radios and the chord type combo; rebuild
                // exceptions are reported through ComOperation.exception instead of escaping the
                // event. radio7thMinor uses CheckedChanged while the other seventh radios use
                // Click, so moving the selection off the minor seventh also lands here, and one
                // click can rebuild twice with the same result.
                setManualChord();
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void checkBoxMinus9_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Edits the current chord in place instead of rebuilding it. The manual group box
                // is disabled in list mode, so user clicks reach here only for manual chords, but
                // the constructor's setup triggers it for whatever chord the segment holds.
                if (checkBoxMinus9.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_Minus9);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_Minus9);
                }
                // Names are refreshed after the tension change so the labels show it. The score
                // controls are not repointed because the chord object is unchanged.
                _oEditSepaData.chordRename(false);
                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void checkBox9_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same add-or-omit pattern as the -9 handler, here for the 9th.
                if (checkBox9.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_9);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_9);
                }
                _oEditSepaData.chordRename(false);
                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }

        }

        private void checkBoxPlus9_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for the +9 tension.
                if (checkBoxPlus9.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_Plus9);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_Plus9);
                }
                _oEditSepaData.chordRename(false);
                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }

        }

        private void checkBox11_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for the 11th.
                if (checkBox11.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_11);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_11);
                }
                _oEditSepaData.chordRename(false);
                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void checkBoxPlus11_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for the +11 tension.
                if (checkBoxPlus11.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_Plus11);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_Plus11);
                }
                _oEditSepaData.chordRename(false);
                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void checkBoxMinus13_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for the -13 tension.
                if (checkBoxMinus13.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_Minus13);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_Minus13);
                }
                _oEditSepaData.chordRename(false);
                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }

        private void checkBox13_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for the 13th. Like the other tension handlers, it has no _isLoad
                // check and also runs when the constructor checks this box.
                if (checkBox13.Checked)
                {
                    _oEditSepaData._oChordData.addTension(LGTheoryDefs.EnTensionType.EnTensionType_13);
                }
                else
                {
                    _oEditSepaData._oChordData.omitTension(LGTheoryDefs.EnTensionType.EnTensionType_13);
                }
                // chordRename(false) is used here, whereas the rebuild and list paths pass true;
                // the labels read the names it produces.
                _oEditSepaData.chordRename(false);
                labelChord.Text = _oEditSepaData.Chord1;
                labelChord2.Text = _oEditSepaData.Chord2;
            }
            catch (Exception e2)
            {
                ComOperation.exception(e2);
            }
        }
    }
}
