/*
 * Lets the user pick a chord from twelve root radio buttons, a chord-type combo box and a seventh
 * option, and writes that chord into the parent form's chord data. Every change handler leads to
 * setChord, and each one skips it while _isChangeEvntFlg is true. setChord rebuilds the chord,
 * clears the scale choice, updates the chord label, repaints the parent's score and enables the
 * parent's Next button.
 */
using System;
using System.Windows.Forms;
using SysaZo;

namespace MuLogicalSet
{
    public partial class DFLogiSetMidPattern2Control : UserControl
    {
        MuLogical.DFLogiSetMidPatternDataForm _oParent;
        /// <summary>
        /// While true, every handler here returns without calling setChord, so the controls can be
        /// set from code without rebuilding the chord.
        /// </summary>
        public bool _isChangeEvntFlg;

        public DFLogiSetMidPattern2Control(MuLogical.DFLogiSetMidPatternDataForm oParent)
        {
            // Stored before anything else because the handlers fired by the defaults below read
            // _oParent.
            _oParent = oParent;

            InitializeComponent();

            // 初期値設定
            comboBoxChordType.SelectedIndex = 0;
            // Setting these defaults fires the change handlers, which call setChord; it writes
            // nothing unless a root button is already checked.
            radio7thNone.Checked = true;
        }

        /// <summary>
        /// 和音を設定する
        /// </summary>
        private void setChord()
        {
            // -1 means no root is checked. Roots map to 0–11 in the order C, C+, D, D+, E, F, F+,
            // G, G+, A, A+, B; for example radioRootFPlus gives 6.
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

            // Does nothing when no root is checked or the parent has no chord data.
            if (iRootNo != -1 && _oParent._oChordData != null)
            {
                // The combo box index is cast straight to EnChordType, so the item order must
                // match the enum order.
                _oParent._oChordData.setChord(iRootNo, (LGTheoryDefs.EnChordType)comboBoxChordType.SelectedIndex);

                // 7th音を加える
                if (radio7thMinor.Checked)
                {
                    // Added after setChord so the seventh goes onto the freshly set chord. With
                    // radio7thNone checked, no tone is added.
                    _oParent._oChordData.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
                }
                else if (radio7thMajor.Checked)
                {
                    _oParent._oChordData.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
                }

                // 音階タイプリストクリア
                _oParent._oChordData._enScaleTypeList.Clear();
                // Reset so that no scale chosen for the earlier chord stays selected.
                _oParent._oChordData._iScaleTypeIndex = -1;

                LGChordMaking oChordMaking = _oParent._oChordData.getChordMaking();

                string sChord = "", sNecessary = "", sOmit = "", sTen = "", sSeven = "";
                // Only the chord and seventh parts are shown. If getChordName returns false, the
                // label keeps its previous text.
                if (oChordMaking.getChordName(ref sChord, ref sNecessary, ref sOmit, ref sTen, ref sSeven))
                {
                    labelChord.Text = sChord + sSeven;
                }

                // 楽譜を再描画する
                _oParent.dfLogiScoreControl1.paint();

                _oParent.buttonNext.Enabled = true;
            }
        }

        private void comboBoxChordType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isChangeEvntFlg)
                {
                    radio7thMinor.Enabled = true;
                    radio7thMajor.Enabled = true;
                    // Index 1 disables both sevenths, index 4 disables only minor, and index 3
                    // disables only major.
                    if (comboBoxChordType.SelectedIndex == 1)
                    {
                        radio7thMinor.Enabled = false;
                        radio7thMajor.Enabled = false;
                    }
                    else if (comboBoxChordType.SelectedIndex == 4)
                    {
                        radio7thMinor.Enabled = false;
                    }
                    else if (comboBoxChordType.SelectedIndex == 3)
                    {
                        radio7thMajor.Enabled = false;
                    }

                    // A seventh that was checked but is now disabled falls back to none. That
                    // change fires radio7th_Click, so setChord may run twice here.
                    if ((radio7thMinor.Checked && !radio7thMinor.Enabled) || (radio7thMajor.Checked && !radio7thMajor.Enabled))
                    {
                        radio7thNone.Checked = true;
                    }

                    setChord();
                }
            }
            catch (Exception ex)
            {
                // Errors are handed to ComOperation.exception instead of leaving the event
                // handler.
                MuLogical.ComOperation.exception(ex);
            }
        }

        private void radioRoot_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_isChangeEvntFlg)
                {
                    setChord();
                }
            }
            catch (Exception ex)
            {
                MuLogical.ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Wired to CheckedChanged on all three seventh buttons. Switching buttons fires it for
        /// both the unchecked and the newly checked one, so setChord runs twice.
        /// </summary>
        private void radio7th_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_isChangeEvntFlg)
                {
                    setChord();
                }
            }
            catch (Exception ex)
            {
                MuLogical.ComOperation.exception(ex);
            }
        }
    }
}
