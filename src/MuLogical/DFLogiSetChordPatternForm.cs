/*
 * Builds, edits and saves one chord progression. Picking a scale type and key fills four chord
 * lists and a table of generated four-chord patterns, and chords from these are appended or
 * inserted into a row of toggle buttons. Each edit handler changes _oChordProgress._oChordList and
 * then the row at the same index, so button i stands for chord i and _iCheckIndex indexes both, or
 * is -1 when nothing is checked. ControlAdded and ControlRemoved on the row keep the play, OK,
 * delete-all and move buttons in step with its size. Playback goes through
 * ComDatas._oPlayControlMgr, which the constructor points at this form and FormClosing clears, and
 * OK writes the progression through ComDatas._oLGFileManager.
 */
using MuLogicalSet;
using SysaZo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MuLogical
{
    public class DFLogiSetChordPatternForm : Form
    {
        /// <summary>
        /// Progression name when the form opened. buttonOK_Click compares it with the name being
        /// saved to decide whether to check for an existing file and whether to delete the stored
        /// copy before writing.
        /// </summary>
        private string _sOrgName;

        /// <summary>
        /// Progression being edited, passed in by the caller and changed in place. Its _oChordList
        /// runs parallel to the radio buttons in panelChordProgress: same count, same order.
        /// </summary>
        private LGChordProgress _oChordProgress;

        /// <summary>
        /// Candidate chords for the current scale type and key, rebuilt by
        /// comboBoxKey_SelectedIndexChanged. Selected indices of the tonic, dominant and two
        /// subdominant list views are used directly as indices into its four lists.
        /// </summary>
        private LGChordProgressData _oChordProgressData;

        /// <summary>
        /// Set by every change to the progression and cleared after the constructor has loaded the
        /// stored chords and after a successful save. While it is set, closing the form asks for
        /// confirmation.
        /// </summary>
        private bool _isChordEdit;

        /// <summary>
        /// Length in ticks given to each chord added from the lists or the pattern table, taken
        /// from comboBoxTimeLength through LGChordData.getTimeLengthFromCombo.
        /// </summary>
        private long _lChordSetTimeLength;

        /// <summary>
        /// Container for components such as toolTip1; Dispose releases it together with the form.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private GroupBox groupBoxKey;
        private GroupBox groupBoxArtiType;
        private ComboBox comboBoxArtiType;
        private ComboBox comboBoxKey;
        private GroupBox groupBoxTonic;
        private Button buttonSetTonic;
        private ListView listViewTonic;
        private GroupBox groupBoxDominant;
        private ListView listViewDominant;
        private GroupBox groupBoxSubDomi;
        private ListView listViewSubDomi;
        private GroupBox groupBoxSubDomiM;
        private ListView listViewSubDomiM;
        private Panel panel2;
        private Label label1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ListView listViewChordPatternList;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private Label label2;
        private Panel panel3;
        private Button buttonInsertSecDomi;
        private GroupBox groupBoxSecDomi;
        private GroupBox groupBoxTwoFive;
        private Button buttonInsertTwoFive;
        private ComboBox comboBoxTwoFiveType;
        private Button buttonPlayChordProgress;
        private Button buttonDeleteChord;
        private Button buttonEditChord;
        private Button buttonAllDeleteChord;
        private Button buttonOK;
        private Button buttonCancel;
        private GroupBox groupBoxName;
        private TextBox textBoxName;
        private GroupBox groupBoxMemo;
        private TextBox textBoxMemo;
        /// <summary>
        /// Holds one radio button per chord of _oChordProgress._oChordList, in the same order, laid
        /// out left to right at y = 10.
        /// </summary>
        private Panel panelChordProgress;
        private Button buttonStopChordProgress;
        private ToolTip toolTip1;
        private ComboBox comboBoxSecDomiType;
        private Button buttonInsertTonic;
        private Button buttonPlayTonic;
        private Button buttonPlaySubDomiM;
        private Button buttonInsertSubDomiM;
        private Button buttonSetSubDomiM;
        private Button buttonPlaySubDomi;
        private Button buttonInsertSubDomi;
        private Button buttonSetSubDomi;
        private Button buttonPlayDominant;
        private Button buttonInsertDominant;
        private Button buttonSetDominant;
        private Button buttonPlayChordPattern;
        private Button buttonInsertChordPattern;
        private Button buttonSetChordPattern;
        private GroupBox groupBoxDivideTwo;
        private Button buttonDivideTwoFive;
        private ComboBox comboBoxDivideTwoType;
        private GroupBox groupBoxInsertDim;
        private Button buttonInsertDim;
        private ComboBox comboBoxInsertDimType;
        private Button buttonRightChord;
        private Button buttonLeftChord;
        private GroupBox groupBox4;
        private ComboBox comboBoxTimeLength;
        /// <summary>
        /// Its numericTempo sets the tempo for pattern and whole-progression playback and is saved
        /// as _uiTempo; single chords from the four lists always play at 90.
        /// </summary>
        private DFSetTempoControl dfSetTempoControl1;

        /// <summary>
        /// One four-chord list per row of listViewChordPatternList, at the same index.
        /// addChordPattern appends to both and a key change clears both, so a row's selected index
        /// can be used here directly.
        /// </summary>
        private List<List<LGChordData>>  _oChordPatternList= new List<List<LGChordData>>();

        /// <summary>
        /// Index of the checked chord button in panelChordProgress, or -1 when none is checked.
        /// Insert handlers put new chords just before it and move it right by the number inserted.
        /// </summary>
        private int _iCheckIndex = -1;

        /// <summary>
        /// X position for the next appended chord button: starts at 15 and grows by each button's
        /// width plus a 3-pixel gap. settingChordPanel resets it and recomputes it while laying the
        /// row out again.
        /// </summary>
        private int _iAddChordPositionX = 15;
  
        /// <summary>
        /// Re-enables each play button whose list has a selection, the progression play button when
        /// the row is not empty, and disables Stop. When called from a thread other than the
        /// form's, it re-calls itself through Invoke so the controls are touched only on the form's
        /// thread.
        /// </summary>
        public void setMusicPlaySet()
        {
            if (InvokeRequired)
            {
                Invoke(new delegateSetMusicPlaySet(setMusicPlaySet));
            }
            else
            {
                if (listViewTonic.SelectedIndices.Count != 0)
                {
                    buttonPlayTonic.Enabled = true;
                }
                if (listViewDominant.SelectedIndices.Count != 0)
                {
                    buttonPlayDominant.Enabled = true;
                }
                if (listViewSubDomi.SelectedIndices.Count != 0)
                {
                    buttonPlaySubDomi.Enabled = true;
                }
                if (listViewSubDomiM.SelectedIndices.Count != 0)
                {
                    buttonPlaySubDomiM.Enabled = true;
                }
                if (listViewChordPatternList.SelectedIndices.Count != 0)
                {
                    buttonPlayChordPattern.Enabled = true;
                }
                if (panelChordProgress.Controls.Count != 0)
                {
                    buttonPlayChordProgress.Enabled = true;
                }
                buttonStopChordProgress.Enabled = false;
            }
        }

        /// <summary>
        /// Disables all six play buttons while playback runs; setMusicPlaySet turns back on the
        /// ones that still have something to play.
        /// </summary>
        private void setMusicStopSet()
        {
            buttonPlayTonic.Enabled = false;
            buttonPlayDominant.Enabled = false;
            buttonPlaySubDomi.Enabled = false;
            buttonPlaySubDomiM.Enabled = false;
            buttonPlayChordPattern.Enabled = false;
            buttonPlayChordProgress.Enabled = false;
        }

        /// <summary>
        /// Signature setMusicPlaySet uses to pass itself to Invoke.
        /// </summary>
        private delegate void delegateSetMusicPlaySet();

        /// <summary>
        /// Builds a two-column row for the tonic, dominant and subdominant lists. The first column
        /// joins the lower name with the fifth part getChordName returns, the second the upper name
        /// with the same part. Chords not marked diatonic are drawn in blue so they stand out from
        /// the diatonic ones.
        /// </summary>
        private ListViewItem makeChordListViewItem(LGChordData oChordData)
        {
            string sCileUpper = "";
            string sCileLower = "";
            string sAVName = "";
            string sTensionName = "";
            string sNum = "";
            oChordData.getChordMaking().getChordName(ref sCileUpper, ref sCileLower, ref sAVName, ref sTensionName, ref sNum);
            ListViewItem oListViewItem = new ListViewItem(new string[]
            {
              sCileLower + sNum,
              sCileUpper + sNum
            });


            if (!oChordData._isDiaTonic)
            {
                oListViewItem.ForeColor = Color.Blue;
            }
            return oListViewItem;
        }
   
        /// <summary>
        /// Appends one sub-item holding the upper chord name to a pattern row and colours it blue
        /// for a non-diatonic chord. The owner row must have UseItemStyleForSubItems turned off, or
        /// the sub-item colour is ignored.
        /// </summary>
        private void setChordPatternListViewSubItem(ListViewItem oOwner, LGChordData oChordData)
        {
            string sCileUpper = "";
            string sCileLower = "";
            string sAVName = "";
            string sTensionName = "";
            string sNum = "";
            oChordData.getChordMaking().getChordName(ref sCileUpper, ref sCileLower, ref sAVName, ref sTensionName, ref sNum);
            ListViewItem.ListViewSubItem oListViewSubItem = new ListViewItem.ListViewSubItem(oOwner, sCileUpper + sNum);
            if (!oChordData._isDiaTonic)
            {
                oListViewSubItem.ForeColor = Color.Blue;
            }
            oOwner.SubItems.Add(oListViewSubItem);
        }
   
        /// <summary>
        /// Adds one pattern. The row gets its empty first column plus four chord-name sub-items,
        /// matching the five columns of listViewChordPatternList. The same four chords go into
        /// _oChordPatternList in the same order, so a row index is also an index into that list.
        /// </summary>
        private void addChordPattern(LGChordData oChordData0, LGChordData oChordData1, LGChordData oChordData2, LGChordData oChordData3)
        {
            ListViewItem listViewItem = new ListViewItem();
            // Without this, every sub-item takes the row's colour and the per-chord blue marking
            // for non-diatonic chords is lost.
            listViewItem.UseItemStyleForSubItems = false;
            setChordPatternListViewSubItem(listViewItem, oChordData0);
            setChordPatternListViewSubItem(listViewItem, oChordData1);
            setChordPatternListViewSubItem(listViewItem, oChordData2);
            setChordPatternListViewSubItem(listViewItem, oChordData3);
            listViewChordPatternList.Items.Add(listViewItem);
            List<LGChordData> oChordDataList = new List<LGChordData>();
            oChordDataList.Add(oChordData0);
            oChordDataList.Add(oChordData1);
            oChordDataList.Add(oChordData2);
            oChordDataList.Add(oChordData3);
            _oChordPatternList.Add(oChordDataList);
        }
        
        
        /// <summary>
        /// Rebuilds the chord row, putting oControl before the control at iIndex, or after the last
        /// one when iIndex equals the count, then lays every control out again from x = 15. With a
        /// null oControl it only lays out again, which closes the gap left by a removal. Example:
        /// widths 90 and 180, inserting a 45-wide button at index 1, give x = 15, 108 and 156.
        /// Clearing and re-adding raises ControlRemoved and ControlAdded for every button.
        /// </summary>
        private void settingChordPanel(int iIndex, Control oControl)
        {
            List<Control> list = new List<Control>();
            int iPosition = 0;
            // The controls are copied to a list first because the collection is cleared and
            // refilled afterwards; the new control is slotted in while copying.
            foreach (Control item in panelChordProgress.Controls)
            {
                if (iPosition == iIndex && oControl != null)
                {
                    list.Add(oControl);
                }
                list.Add(item);
                iPosition++;
            }
            // Handles insertion at the end of the row, a position the loop never reaches.
            if (iPosition == iIndex && oControl != null)
            {
                list.Add(oControl);
            }
            panelChordProgress.Controls.Clear();
            _iAddChordPositionX = 15;
            for (int i = 0; i < list.Count; i++)
            {
                Control control = list[i];
                // AutoScrollPosition.X is zero or negative when the panel is scrolled, so adding
                // it places buttons relative to the start of the content. Example: scrolled by
                // 100, the first button goes to x = 15 - 100 = -85.
                control.Location = new Point(_iAddChordPositionX + panelChordProgress.AutoScrollPosition.X, 10);
                panelChordProgress.Controls.Add(control);
                _iAddChordPositionX += control.Width + 3;
            }
        }
       
        /// <summary>
        /// Makes the toggle button for one chord and places it. An iIndex of -1 appends it at
        /// _iAddChordPositionX; any other index goes through settingChordPanel. The caller must
        /// already have put oChordData at the same position in _oChordProgress._oChordList. The
        /// colour comes from the chord's key number and minor flag, 60 darker per channel when
        /// checked, and the label is the upper name plus sOnChordName, with "/" and the AV name
        /// added when that name is not empty.
        /// </summary>
        private void addChord(int iIndex, LGChordData oChordData)
        {
            LGChordMaking chordMaking = oChordData.getChordMaking();
            // A chord with no scale type index yet gets its permitted scale types set from its
            // chord making before it is shown.
            if (oChordData._iScaleTypeIndex == -1)
            {
                LGScale.setPermissionScaleTypeList(oChordData, chordMaking);
            }
            string sCileUpper = "";
            string sCileLower = "";
            string sAVName = "";
            string sTensionName = "";
            string sOnChordName = "";
            chordMaking.getChordName(ref sCileUpper, ref sCileLower, ref sAVName, ref sTensionName, ref sOnChordName);
            int iRed = 0;
            int iGreen = 0;
            int iBlue = 0;

            ComUtil.getArtiColor(oChordData._iArtiNum,oChordData._isMinor, ref iRed, ref iGreen, ref iBlue);
            Color oBackColor = Color.FromArgb(255, iRed, iGreen, iBlue);
            Color oCheckedBackColor = Color.FromArgb(255, iRed - 60, iGreen - 60, iBlue - 60);
            RadioButton radioButton = new RadioButton();
            radioButton.AutoSize = false;
            // Appearance.Button makes each radio button look like a toggle tile; as siblings in
            // one panel, checking one unchecks the others, which gives single selection in the
            // row.
            radioButton.Appearance = Appearance.Button;
            radioButton.FlatAppearance.CheckedBackColor = oCheckedBackColor;
            radioButton.BackColor = oBackColor;
            radioButton.FlatStyle = FlatStyle.Flat;
            radioButton.Location = new Point(_iAddChordPositionX + panelChordProgress.AutoScrollPosition.X, 10);
            // The name is taken from the count before adding. Handlers find chord buttons by index
            // or by reference, not by this name.
            radioButton.Name = "radioButton" + (panelChordProgress.Controls.Count + 1).ToString();
            radioButton.Padding = new Padding(10);
            // Width scales with length at 45 pixels per time-base unit. Example: time base 480 and
            // length 1920 give 1920 / 480 * 45 = 180 pixels, and the next button starts 183 pixels
            // further right.
            int iWidth = (int)((double)oChordData._lTimeLength / ComDatas._oConfManager._oOption._usTimeBase * 45.0);
            radioButton.Size = new Size(iWidth, 45);
            // Advanced even when iIndex is not -1; settingChordPanel then overwrites it with its
            // own recomputed value.
            _iAddChordPositionX += iWidth + 3;
            radioButton.TabIndex = 0;
            radioButton.TabStop = false;
            radioButton.UseVisualStyleBackColor = false;
            radioButton.Font = new Font(radioButton.Font.FontFamily, 7f);
            // Every chord button shares one handler, which works out from the sender which chord
            // is checked.
            radioButton.CheckedChanged += new EventHandler(radioChord_CheckedChanged);
            if (sAVName.Length==0)
            {
                radioButton.Text = sCileUpper + sOnChordName;
            }
            else
            {
                radioButton.Text = sCileUpper + sOnChordName + "/" + sAVName;
            }
            // Each button gets its own ToolTip showing the full label, which may not fit at font
            // size 7 in a short chord's narrow button.
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(radioButton, radioButton.Text);
            if (iIndex == -1)
            {
                panelChordProgress.Controls.Add(radioButton);
            }
            else
            {
                settingChordPanel(iIndex, radioButton);
            }
            // Marks unsaved changes. The constructor resets this after it has loaded the stored
            // chords, since loading goes through this method too.
            _isChordEdit = true;
        }
 
        /// <summary>
        /// Refills the key list for the chosen scale type. Index 1 is passed on as isMinor, and
        /// any other index as false. Setting SelectedIndex to 0 at the end raises
        /// comboBoxKey_SelectedIndexChanged, which rebuilds all the chord lists.
        /// </summary>
        private void comboBoxArtiType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
    
                bool isMinor = false;
                if (comboBoxArtiType.SelectedIndex == 1)
                {
                    isMinor = true;
                }
                // Clearing leaves the key list with no selection, which
                // comboBoxKey_SelectedIndexChanged skips.
                comboBoxKey.Items.Clear();
                ushort usNotePos = 0;
                string scaleText = "";
                // usNotePos is filled here but only the text is kept while building the list.
                ComUtil.getArtiStr(0, isMinor, ref usNotePos, ref scaleText);
                comboBoxKey.Items.Add(scaleText);
                // Adds key numbers -i and then +i for i = 1 to 6, leaving out +6. The list ends up
                // with twelve entries in the order 0, -1, 1, -2, 2, ..., -5, 5, -6, and
                // comboBoxKey_SelectedIndexChanged turns a list index back into that number.
                for (short i = 1; i <= 6; i++)
                {
                    scaleText = "";
                    // i - i * 2 equals -i.
                    ComUtil.getArtiStr((short)(i - i * 2), isMinor, ref usNotePos, ref scaleText);
                    comboBoxKey.Items.Add(scaleText);
                    if (i != 6)
                    {
                        scaleText = "";
                        ComUtil.getArtiStr(i, isMinor, ref usNotePos, ref scaleText);
                        comboBoxKey.Items.Add(scaleText);
                    }
                }
                comboBoxKey.SelectedIndex = 0;
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Rebuilds everything that depends on the key: the four chord lists, their colours and the
        /// pattern table. It turns the list index back into a key number, asks getArtiStr for the
        /// note position, and has LGChordProgressData build the candidate chords, passing the time
        /// base and four times the time base. Every per-list button is disabled first because
        /// clearing the lists drops their selections.
        /// </summary>
        private void comboBoxKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // -1 means nothing is selected, for example right after the key list has been
                // cleared, so there is no key to build from.
                if (comboBoxKey.SelectedIndex < 0)
                {
                    return;
                }
               
                buttonSetTonic.Enabled = false;
                buttonPlayTonic.Enabled = false;
                buttonInsertTonic.Enabled = false;
                buttonSetDominant.Enabled = false;
                buttonPlayDominant.Enabled = false;
                buttonInsertDominant.Enabled = false;
                buttonSetSubDomi.Enabled = false;
                buttonPlaySubDomi.Enabled = false;
                buttonInsertSubDomi.Enabled = false;
                buttonSetSubDomiM.Enabled = false;
                buttonPlaySubDomiM.Enabled = false;
                buttonInsertSubDomiM.Enabled = false;
                bool isMinor = false;
                if (comboBoxArtiType.SelectedIndex == 1)
                {
                    isMinor = true;
                }
                int iArtiNum = 0;
                // Decodes the order built in comboBoxArtiType_SelectedIndexChanged: index 0 is 0,
                // even indices give positive numbers and odd ones negative. Examples: 2 gives 1, 4
                // gives 2, 1 gives 3/2 - 3/2*2 = 1 - 2 = -1, 3 gives 2 - 4 = -2, and 11 gives 6 -
                // 12 = -6.
                if (comboBoxKey.SelectedIndex == 0)
                {
                    iArtiNum = 0;
                }
                else if (comboBoxKey.SelectedIndex % 2 == 0)
                {
                    iArtiNum = comboBoxKey.SelectedIndex / 2;
                }
                else
                {
                    // With integer division, (n + 2) / 2 - (n + 2) / 2 * 2 equals -((n + 2) / 2).
                    iArtiNum = (comboBoxKey.SelectedIndex + 2) / 2 - (comboBoxKey.SelectedIndex + 2) / 2 * 2;
                }
                ushort usNotePos = 0;
                string usedKeySet = "";
                ComUtil.getArtiStr((short)iArtiNum, isMinor, ref usNotePos, ref usedKeySet);
                _oChordProgressData = new LGChordProgressData();
                // The new data replaces the old, so every list index from the previous key is
                // invalid. All the list views below are cleared and refilled from it before
                // anything reads them again.
                _oChordProgressData.makeChordList(usNotePos, isMinor, iArtiNum, ComDatas._oConfManager._oOption._usTimeBase, ComDatas._oConfManager._oOption._usTimeBase * 4);
                int iRed = 0;
                int iGreen = 0;
                int iBlue = 0;
                // All five list views get the key's colour, the same colour addChord gives the
                // chord buttons of that key.
                ComUtil.getArtiColor(iArtiNum, isMinor, ref iRed, ref iGreen, ref iBlue);
                Color backColor = Color.FromArgb(255, iRed, iGreen, iBlue);
                listViewTonic.Items.Clear();
                foreach (LGChordData oChordData in _oChordProgressData._oTonicChordList)
                {
                    listViewTonic.Items.Add(makeChordListViewItem(oChordData));
                }
                listViewTonic.BackColor = backColor;
                listViewDominant.Items.Clear();
                foreach (LGChordData oChordData in _oChordProgressData._oDomiChordList)
                {
                    listViewDominant.Items.Add(makeChordListViewItem(oChordData));
                }
                listViewDominant.BackColor = backColor;
                listViewSubDomi.Items.Clear();
                foreach (LGChordData oChordData in _oChordProgressData._oSdChordList)
                {
                    listViewSubDomi.Items.Add(makeChordListViewItem(oChordData));
                }
                listViewSubDomi.BackColor = backColor;
                listViewSubDomiM.Items.Clear();
                foreach (LGChordData oChordData in _oChordProgressData._oSdmChordList)
                {
                    listViewSubDomiM.Items.Add(makeChordListViewItem(oChordData));
                }
                listViewSubDomiM.BackColor = backColor;
                listViewChordPatternList.Items.Clear();
                listViewChordPatternList.BackColor = backColor;
                // Cleared together with the view's rows so the two stay index-aligned.
                _oChordPatternList.Clear();

                // First pattern family: tonic[0], another tonic from index 1 on, a subdominant,
                // then a dominant, kept only when the last three are diatonic; tonic[0] itself is
                // not checked. Each nested loop visits every combination, so this family has one
                // row per qualifying triple.
                foreach (LGChordData oDomiChordData in _oChordProgressData._oDomiChordList)
                {
                    foreach (LGChordData oSdChordData in _oChordProgressData._oSdChordList)
                    {
                        for (int i = 1; i < _oChordProgressData._oTonicChordList.Count; i++)
                        {
                            LGChordData oTonicChordData = _oChordProgressData._oTonicChordList[i];
                            if (oTonicChordData._isDiaTonic && oSdChordData._isDiaTonic && oDomiChordData._isDiaTonic)
                            {
                                addChordPattern(_oChordProgressData._oTonicChordList[0], oTonicChordData, oSdChordData, oDomiChordData);
                            }
                        }
                    }
                }
                // Second family: tonic[0], a dominant, a tonic (index 0 included) and a
                // subdominant, with those three required to be diatonic.
                foreach (LGChordData oSdChordData in _oChordProgressData._oSdChordList)
                {
                    foreach (LGChordData oTonicChordData in _oChordProgressData._oTonicChordList)
                    {
                        foreach (LGChordData oDomiChordData in _oChordProgressData._oDomiChordList)
                        {
                            if (oDomiChordData._isDiaTonic && oTonicChordData._isDiaTonic && oSdChordData._isDiaTonic)
                            {
                                addChordPattern(_oChordProgressData._oTonicChordList[0], oDomiChordData, oTonicChordData, oSdChordData);
                            }
                        }
                    }
                }
                // Third family: tonic[0], a subdominant, a dominant and a tonic, again with the
                // last three required to be diatonic.
                foreach (LGChordData oTonicChordData in _oChordProgressData._oTonicChordList)
                {
                    foreach (LGChordData oDomiChordData in _oChordProgressData._oDomiChordList)
                    {
                        foreach (LGChordData oSdChordData in _oChordProgressData._oSdChordList)
                        {
                            if (oSdChordData._isDiaTonic && oDomiChordData._isDiaTonic && oTonicChordData._isDiaTonic)
                            {
                                addChordPattern(_oChordProgressData._oTonicChordList[0], oSdChordData, oDomiChordData, oTonicChordData);
                            }
                        }
                    }
                }
                // Fourth family: subdominant, dominant, tonic k, tonic j, so the pattern ends on
                // two tonic chords rather than starting on tonic[0]. j != k keeps the two tonic
                // chords at different list positions, and all four must be diatonic.
                for (int j = 0; j < _oChordProgressData._oTonicChordList.Count; j++)
                {
                    LGChordData oTonicChordData1 = _oChordProgressData._oTonicChordList[j];
                    for (int k = 0; k < _oChordProgressData._oTonicChordList.Count; k++)
                    {
                        LGChordData oTonicChordData2 = _oChordProgressData._oTonicChordList[k];
                        foreach (LGChordData oDomiChordData in _oChordProgressData._oDomiChordList)
                        {
                            foreach (LGChordData oSdChordData in _oChordProgressData._oSdChordList)
                            {
                                if (j != k && oSdChordData._isDiaTonic && oDomiChordData._isDiaTonic && oTonicChordData2._isDiaTonic && oTonicChordData1._isDiaTonic)
                                {
                                    addChordPattern(oSdChordData, oDomiChordData, oTonicChordData2, oTonicChordData1);
                                }
                            }
                        }
                    }
                }
                // Called directly so the pattern buttons are disabled, since the refilled table
                // has no selection.
                listViewChordPatternList_SelectedIndexChanged(null, null);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
    
        /// <summary>
        /// OK needs both a name and at least one chord; ControlAdded and ControlRemoved apply the
        /// same pair of checks when the row changes.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBoxName.Text.Length != 0 && panelChordProgress.Controls.Count != 0)
                {
                    buttonOK.Enabled = true;
                }
                else
                {
                    buttonOK.Enabled = false;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
 
        /// <summary>
        /// Set and Play need only a selection in the list; Insert also needs a checked chord in the
        /// row. radioChord_CheckedChanged applies the same rule when the checked chord changes.
        /// </summary>
        private void listViewTonic_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                buttonSetTonic.Enabled = false;
                buttonPlayTonic.Enabled = false;
                buttonInsertTonic.Enabled = false;
                if (listViewTonic.SelectedIndices.Count != 0)
                {
                    buttonSetTonic.Enabled = true;
                    buttonPlayTonic.Enabled = true;
                    if (_iCheckIndex != -1)
                    {
                        buttonInsertTonic.Enabled = true;
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Appends a new chord built from the selected tonic entry, with the length from
        /// comboBoxTimeLength, to the end of both the progression list and the row.
        /// </summary>
        private void buttonSetTonic_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws when nothing is selected. The button is enabled only while the list has a
                // selection, and any exception goes to ComOperation.exception.
                int selectedIndex = listViewTonic.SelectedIndices[0];
                LGChordData oChordData = new LGChordData(_oChordProgressData._oTonicChordList[selectedIndex]);
                oChordData._lTimeLength = _lChordSetTimeLength;
                _oChordProgress._oChordList.Add(oChordData);
                addChord(-1, oChordData);
                listViewTonic.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Plays the selected tonic entry alone at a fixed tempo of 90, not the tempo control's
        /// value, then disables the play buttons until setMusicPlaySet runs.
        /// </summary>
        private void buttonPlayTonic_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewTonic.SelectedIndices[0];
                LGChordData oChordData = _oChordProgressData._oTonicChordList[selectedIndex];
                DawFile dawFile = LGMidPatternData.makeDawFileFromChordList(new List<LGChordData>
            {
              oChordData
            }, 90u, ComDatas._oConfManager._oOption._usTimeBase, 0, true, false);
                ComDatas._oPlayControlMgr.start(dawFile, 0L, false);
                setMusicStopSet();
                listViewTonic.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Inserts before the checked chord. _iCheckIndex is raised first, so _iCheckIndex - 1 is
        /// the old position. Example: with chord 2 checked, the new chord goes in at 2 and the
        /// checked chord, now at 3, stays checked with _iCheckIndex = 3.
        /// </summary>
        private void buttonInsertTonic_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewTonic.SelectedIndices[0];
                LGChordData oChordData = new LGChordData(_oChordProgressData._oTonicChordList[selectedIndex]);
                oChordData._lTimeLength = _lChordSetTimeLength;
                _iCheckIndex++;
                _oChordProgress._oChordList.Insert(_iCheckIndex - 1, oChordData);
                addChord(_iCheckIndex - 1, oChordData);
                listViewTonic.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
       
        /// <summary>
        /// Same enabling rule as the tonic list: Set and Play follow the selection, Insert also
        /// needs a checked chord.
        /// </summary>
        private void listViewDominant_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                buttonSetDominant.Enabled = false;
                buttonPlayDominant.Enabled = false;
                buttonInsertDominant.Enabled = false;
                if (listViewDominant.SelectedIndices.Count != 0)
                {
                    buttonSetDominant.Enabled = true;
                    buttonPlayDominant.Enabled = true;
                    if (_iCheckIndex != -1)
                    {
                        buttonInsertDominant.Enabled = true;
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Appends a new chord built from the selected dominant entry, with the current chord
        /// length, to the end of the progression and the row.
        /// </summary>
        private void buttonSetDominant_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewDominant.SelectedIndices[0];
                LGChordData oChordData = new LGChordData(_oChordProgressData._oDomiChordList[selectedIndex]);
                oChordData._lTimeLength = _lChordSetTimeLength;
                _oChordProgress._oChordList.Add(oChordData);
                addChord(-1, oChordData);
                listViewDominant.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Plays the selected dominant entry alone at tempo 90 and disables the play buttons until
        /// playback ends.
        /// </summary>
        private void buttonPlayDominant_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewDominant.SelectedIndices[0];
                LGChordData oChordData = _oChordProgressData._oDomiChordList[selectedIndex];
                DawFile dawFile = LGMidPatternData.makeDawFileFromChordList(new List<LGChordData>
            {
              oChordData
            }, 90u, ComDatas._oConfManager._oOption._usTimeBase, 0, true, false);
                ComDatas._oPlayControlMgr.start(dawFile, 0L, false);
                setMusicStopSet();
                listViewDominant.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        
        /// <summary>
        /// Inserts the new dominant chord at the checked position; the checked chord moves one
        /// place right and stays checked.
        /// </summary>
        private void buttonInsertDominant_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewDominant.SelectedIndices[0];
                LGChordData oChordData = new LGChordData(_oChordProgressData._oDomiChordList[selectedIndex]);
                oChordData._lTimeLength = _lChordSetTimeLength;
                _iCheckIndex++;
                _oChordProgress._oChordList.Insert(_iCheckIndex - 1, oChordData);
                addChord(_iCheckIndex - 1, oChordData);
                listViewDominant.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Same enabling rule as the other chord lists, for the subdominant list.
        /// </summary>
        private void listViewSubDomi_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                buttonSetSubDomi.Enabled = false;
                buttonPlaySubDomi.Enabled = false;
                buttonInsertSubDomi.Enabled = false;
                if (listViewSubDomi.SelectedIndices.Count != 0)
                {
                    buttonSetSubDomi.Enabled = true;
                    buttonPlaySubDomi.Enabled = true;
                    if (_iCheckIndex != -1)
                    {
                        buttonInsertSubDomi.Enabled = true;
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Appends a new chord built from the selected subdominant entry, with the current chord
        /// length, to the end of the progression.
        /// </summary>
        private void buttonSetSubDomi_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewSubDomi.SelectedIndices[0];
                LGChordData oChordData = new LGChordData(_oChordProgressData._oSdChordList[selectedIndex]);
                oChordData._lTimeLength = _lChordSetTimeLength;
                _oChordProgress._oChordList.Add(oChordData);
                addChord(-1, oChordData);
                listViewSubDomi.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Plays the selected subdominant entry alone at tempo 90 and disables the play buttons
        /// until playback ends.
        /// </summary>
        private void buttonPlaySubDomi_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewSubDomi.SelectedIndices[0];
                LGChordData oChordData = _oChordProgressData._oSdChordList[selectedIndex];
                DawFile dawFile = LGMidPatternData.makeDawFileFromChordList(new List<LGChordData>
            {
              oChordData
            }, 90u, ComDatas._oConfManager._oOption._usTimeBase, 0, true, false);
                ComDatas._oPlayControlMgr.start(dawFile, 0L, false);
                setMusicStopSet();
                listViewSubDomi.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
       
        /// <summary>
        /// Inserts before the checked chord, raising _iCheckIndex first so the checked chord keeps
        /// its selection at its new position.
        /// </summary>
        private void buttonInsertSubDomi_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewSubDomi.SelectedIndices[0];
                LGChordData oChordData = new LGChordData(_oChordProgressData._oSdChordList[selectedIndex]);
                oChordData._lTimeLength = _lChordSetTimeLength;
                _iCheckIndex++;
                _oChordProgress._oChordList.Insert(_iCheckIndex - 1, oChordData);
                addChord(_iCheckIndex - 1, oChordData);
                listViewSubDomi.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
      
        /// <summary>
        /// Same enabling rule as the other chord lists, for the fourth list, filled from
        /// _oSdmChordList.
        /// </summary>
        private void listViewSubDomiM_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                buttonSetSubDomiM.Enabled = false;
                buttonPlaySubDomiM.Enabled = false;
                buttonInsertSubDomiM.Enabled = false;
                if (listViewSubDomiM.SelectedIndices.Count != 0)
                {
                    buttonSetSubDomiM.Enabled = true;
                    buttonPlaySubDomiM.Enabled = true;
                    if (_iCheckIndex != -1)
                    {
                        buttonInsertSubDomiM.Enabled = true;
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
  
        /// <summary>
        /// Appends a new chord built from the selected _oSdmChordList entry, with the current chord
        /// length, to the end of the progression.
        /// </summary>
        private void buttonSetSubDomiM_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewSubDomiM.SelectedIndices[0];
                LGChordData oChordData = new LGChordData(_oChordProgressData._oSdmChordList[selectedIndex]);
                oChordData._lTimeLength = _lChordSetTimeLength;
                _oChordProgress._oChordList.Add(oChordData);
                addChord(-1, oChordData);
                listViewSubDomiM.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Plays the selected _oSdmChordList entry alone at tempo 90 and disables the play buttons
        /// until playback ends.
        /// </summary>
        private void buttonPlaySubDomiM_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewSubDomiM.SelectedIndices[0];
                LGChordData oChordData = _oChordProgressData._oSdmChordList[selectedIndex];
                DawFile dawFile = LGMidPatternData.makeDawFileFromChordList(new List<LGChordData>
            {
              oChordData
            }, 90u, ComDatas._oConfManager._oOption._usTimeBase, 0, true, false);
                ComDatas._oPlayControlMgr.start(dawFile, 0L, false);
                setMusicStopSet();
                listViewSubDomiM.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Inserts the new chord before the checked one, which then sits one place to the right and
        /// remains checked.
        /// </summary>
        private void buttonInsertSubDomiM_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewSubDomiM.SelectedIndices[0];
                LGChordData oChordData = new LGChordData(_oChordProgressData._oSdmChordList[selectedIndex]);
                oChordData._lTimeLength = _lChordSetTimeLength;
                _iCheckIndex++;
                _oChordProgress._oChordList.Insert(_iCheckIndex - 1, oChordData);
                addChord(_iCheckIndex - 1, oChordData);
                listViewSubDomiM.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        
        /// <summary>
        /// Same enabling rule for the pattern table: Set and Play follow the selection, Insert also
        /// needs a checked chord in the row.
        /// </summary>
        private void listViewChordPatternList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                buttonSetChordPattern.Enabled = false;
                buttonPlayChordPattern.Enabled = false;
                buttonInsertChordPattern.Enabled = false;
                if (listViewChordPatternList.SelectedIndices.Count != 0)
                {
                    buttonSetChordPattern.Enabled = true;
                    buttonPlayChordPattern.Enabled = true;
                    if (_iCheckIndex != -1)
                    {
                        buttonInsertChordPattern.Enabled = true;
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        
        /// <summary>
        /// Appends all four chords of the chosen pattern in order, each built anew with the current
        /// chord length, so one click adds four buttons to the end of the row.
        /// </summary>
        private void buttonSetChordPattern_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewChordPatternList.SelectedIndices[0];
                foreach (LGChordData oPatternChordData in _oChordPatternList[selectedIndex])
                {
                    LGChordData oChordData = new LGChordData(oPatternChordData);
                    oChordData._lTimeLength = _lChordSetTimeLength;
                    _oChordProgress._oChordList.Add(oChordData);
                    addChord(-1, oChordData);
                }
                listViewChordPatternList.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
   
        /// <summary>
        /// Plays the pattern's stored chords with the lengths they were built with, not
        /// _lChordSetTimeLength, at the tempo control's value.
        /// </summary>
        private void buttonPlayChordPattern_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewChordPatternList.SelectedIndices[0];
                DawFile dawFile = LGMidPatternData.makeDawFileFromChordList(_oChordPatternList[selectedIndex], (uint)dfSetTempoControl1.numericTempo.Value, ComDatas._oConfManager._oOption._usTimeBase, 0, true, false);
                ComDatas._oPlayControlMgr.start(dawFile, 0L, false);
                setMusicStopSet();
                listViewChordPatternList.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
      
        /// <summary>
        /// Inserts the pattern's four chords before the checked one, one at a time. Raising
        /// _iCheckIndex on each pass keeps them in pattern order. Example: with chord 1 checked,
        /// the pattern fills positions 1 to 4 and the checked chord ends up at 5.
        /// </summary>
        private void buttonInsertChordPattern_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listViewChordPatternList.SelectedIndices[0];
                List<LGChordData> list = _oChordPatternList[selectedIndex];
                for (int i = 0; i < list.Count; i++)
                {
                    LGChordData oChordData = new LGChordData(list[i]);
                    oChordData._lTimeLength = _lChordSetTimeLength;
                    _iCheckIndex++;
                    _oChordProgress._oChordList.Insert(_iCheckIndex - 1, oChordData);
                    addChord(_iCheckIndex - 1, oChordData);
                }
                listViewChordPatternList.Focus();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        
        /// <summary>
        /// insertSecDominant is given the checked chord's old position and the selected type. The
        /// button added afterwards is built from whatever chord then sits at that position in the
        /// list.
        /// </summary>
        private void buttonInsertSecDomi_Click(object sender, EventArgs e)
        {
            try
            {
                _iCheckIndex++;
                _oChordProgress.insertSecDominant(_iCheckIndex - 1, (LGChordProgress.EnSecDomiType)comboBoxSecDomiType.SelectedIndex);
                addChord(_iCheckIndex - 1, _oChordProgress._oChordList[_iCheckIndex - 1]);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Raises the checked index by two and, after insertTwoFive runs, adds buttons for the list
        /// entries at the two positions before it. Example: with chord 3 checked, positions 3 and 4
        /// get buttons and the checked chord is at 5.
        /// </summary>
        private void buttonInsertTwoFive_Click(object sender, EventArgs e)
        {
            try
            {
                _iCheckIndex += 2;
                _oChordProgress.insertTwoFive(_iCheckIndex - 2, (LGChordProgress.EnTwoFiveType)comboBoxTwoFiveType.SelectedIndex);
                addChord(_iCheckIndex - 2, _oChordProgress._oChordList[_iCheckIndex - 2]);
                addChord(_iCheckIndex - 1, _oChordProgress._oChordList[_iCheckIndex - 1]);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Puts a chord before the checked one with insertTwo, then gives the new chord half of the
        /// checked chord's length and halves the checked chord too. Integer division drops a tick
        /// on odd lengths: 1921 becomes 960 and 960.
        /// </summary>
        private void buttonDivideTwoFive_Click(object sender, EventArgs e)
        {
            try
            {
                _iCheckIndex++;
                _oChordProgress.insertTwo(_iCheckIndex - 1, (LGChordProgress.EnTwoType)comboBoxDivideTwoType.SelectedIndex);
                // Reads the checked chord's length before the next statement halves it, so both
                // halves come from the full value.
                _oChordProgress._oChordList[_iCheckIndex - 1]._lTimeLength = _oChordProgress._oChordList[_iCheckIndex]._lTimeLength / 2L;
                _oChordProgress._oChordList[_iCheckIndex]._lTimeLength = _oChordProgress._oChordList[_iCheckIndex]._lTimeLength / 2L;
                addChord(_iCheckIndex - 1, _oChordProgress._oChordList[_iCheckIndex - 1]);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Same insertion scheme as the secondary dominant: the checked index moves right by one
        /// and the chord now at its old position gets a button.
        /// </summary>
        private void buttonInsertDim_Click(object sender, EventArgs e)
        {
            try
            {
                _iCheckIndex++;
                _oChordProgress.insertDim(_iCheckIndex - 1, (LGChordProgress.EnDimType)comboBoxInsertDimType.SelectedIndex);
                addChord(_iCheckIndex - 1, _oChordProgress._oChordList[_iCheckIndex - 1]);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Plays the whole progression at the tempo control's value and, unlike the single-chord
        /// and pattern play buttons, enables Stop.
        /// </summary>
        private void buttonPlayChordProgress_Click(object sender, EventArgs e)
        {
            try
            {
                DawFile dawFile = LGMidPatternData.makeDawFileFromChordList(_oChordProgress._oChordList, (uint)dfSetTempoControl1.numericTempo.Value, ComDatas._oConfManager._oOption._usTimeBase, 0, true, false);
                ComDatas._oPlayControlMgr.start(dawFile, 0L, false);
                setMusicStopSet();
                buttonStopChordProgress.Enabled = true;
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Stops playback, then restores the play buttons; called on the form's thread, so
        /// setMusicPlaySet acts directly.
        /// </summary>
        private void buttonStopChordProgress_Click(object sender, EventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        /// <summary>
        /// Stops playback and opens the chord editor modally for the checked chord. On OK the
        /// edited chord replaces the list entry and the button label is rebuilt from the editor's
        /// chord making; only the label of the button is changed.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ComDatas._oPlayControlMgr.stop(true);
                setMusicPlaySet();
                // Needs a checked chord: the Edit button is enabled only while
                // radioChord_CheckedChanged has found one, and the delete handlers disable it.
                DFLogiChordEditForm dFLogiChordEditForm = new DFLogiChordEditForm(_oChordProgress._oChordList[_iCheckIndex]);
                if (dFLogiChordEditForm.ShowDialog() == DialogResult.OK)
                {
                    _oChordProgress._oChordList[_iCheckIndex] = dFLogiChordEditForm._oEditChordData;
                    string sCileUpper = "";
                    string sCileLower = "";
                    string sAVName = "";
                    string sTensionName = "";
                    string sNum = "";
                    dFLogiChordEditForm._oChordMaking.getChordName(ref sCileUpper, ref sCileLower, ref sAVName, ref sTensionName, ref sNum);
                    if (sAVName.Length == 0)
                    {
                        ((RadioButton)panelChordProgress.Controls[_iCheckIndex]).Text = sCileUpper + sNum;
                    }
                    else
                    {
                        ((RadioButton)panelChordProgress.Controls[_iCheckIndex]).Text = sCileUpper + sNum + "/" + sAVName;
                    }
                    _isChordEdit = true;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Moves the checked chord one place left in both the list and the row, keeping it checked.
        /// The button is removed and put back through settingChordPanel so every position is
        /// recomputed. Example: chord 2 of 4 checked moves to index 1, so both Left and Right stay
        /// enabled.
        /// </summary>
        private void buttonLeftChord_Click(object sender, EventArgs e)
        {
            try
            {
                Control control = panelChordProgress.Controls[_iCheckIndex];
                LGChordData oChordData = _oChordProgress._oChordList[_iCheckIndex];
                // RemoveAt followed by Insert at index - 1 swaps the chord with its left
                // neighbour.
                _oChordProgress._oChordList.RemoveAt(_iCheckIndex);
                _oChordProgress._oChordList.Insert(_iCheckIndex - 1, oChordData);
                panelChordProgress.Controls.Remove(control);
                settingChordPanel(_iCheckIndex - 1, control);
                _iCheckIndex--;
                // Recomputed here because ControlAdded ran inside settingChordPanel while
                // _iCheckIndex still held the old position.
                if (_iCheckIndex != -1 && _iCheckIndex < panelChordProgress.Controls.Count - 1)
                {
                    buttonRightChord.Enabled = true;
                }
                else
                {
                    buttonRightChord.Enabled = false;
                }
                if (_iCheckIndex > 0)
                {
                    buttonLeftChord.Enabled = true;
                }
                else
                {
                    buttonLeftChord.Enabled = false;
                }
                _isChordEdit = true;
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
    
        /// <summary>
        /// Moves the checked chord one place right, mirroring the left move. Example: chord 2 of 4
        /// checked moves to index 3, the last place, so Right becomes disabled and Left stays
        /// enabled.
        /// </summary>
        private void buttonRightChord_Click(object sender, EventArgs e)
        {
            try
            {
                Control control = panelChordProgress.Controls[_iCheckIndex];
                LGChordData oChordData = _oChordProgress._oChordList[_iCheckIndex];
                _oChordProgress._oChordList.RemoveAt(_iCheckIndex);
                // After RemoveAt, the right neighbour has shifted into the old slot, so inserting
                // at index + 1 puts the chord just after it.
                _oChordProgress._oChordList.Insert(_iCheckIndex + 1, oChordData);
                panelChordProgress.Controls.Remove(control);
                settingChordPanel(_iCheckIndex + 1, control);
                _iCheckIndex++;
                if (_iCheckIndex != -1 && _iCheckIndex < panelChordProgress.Controls.Count - 1)
                {
                    buttonRightChord.Enabled = true;
                }
                else
                {
                    buttonRightChord.Enabled = false;
                }
                if (_iCheckIndex > 0)
                {
                    buttonLeftChord.Enabled = true;
                }
                else
                {
                    buttonLeftChord.Enabled = false;
                }
                _isChordEdit = true;
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Removes the checked chord from the list and the row and leaves nothing checked.
        /// </summary>
        private void buttonDeleteChord_Click(object sender, EventArgs e)
        {
            try
            {
                _oChordProgress._oChordList.RemoveAt(_iCheckIndex);
                // Removing the button raises ControlRemoved, which updates Play, OK and Delete-all
                // for the shorter row.
                panelChordProgress.Controls.RemoveAt(_iCheckIndex);
                buttonInsertSecDomi.Enabled = false;
                buttonInsertTwoFive.Enabled = false;
                buttonDivideTwoFive.Enabled = false;
                buttonInsertDim.Enabled = false;
                buttonEditChord.Enabled = false;
                buttonDeleteChord.Enabled = false;
                _iCheckIndex = -1;
                // Lays the remaining buttons out again from x = 15 to close the gap left by the
                // removed one.
                settingChordPanel(0, null);
                // A null sender clears every button that needs a checked chord, since the removed
                // button was the checked one.
                radioChord_CheckedChanged(null, null);
                _isChordEdit = true;
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// After confirmation, empties the list and the row together. Clearing the panel raises
        /// ControlRemoved, which disables Play, OK and Delete-all once the row is empty.
        /// </summary>
        private void buttonAllDeleteChord_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(ComOperation.DF_COMFIRM_DELITE, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _oChordProgress._oChordList.Clear();
                    panelChordProgress.Controls.Clear();
                    buttonInsertSecDomi.Enabled = false;
                    buttonInsertTwoFive.Enabled = false;
                    buttonDivideTwoFive.Enabled = false;
                    buttonInsertDim.Enabled = false;
                    buttonEditChord.Enabled = false;
                    buttonDeleteChord.Enabled = false;
                    _iCheckIndex = -1;
                    radioChord_CheckedChanged(null, null);
                    _isChordEdit = true;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Copies the form's fields into _oChordProgress, then saves it. The existence check runs
        /// only for a progression without an original name or a renamed one, and a result of Exist
        /// stops the save and leaves the form open. The stored copy is deleted first when the check
        /// returns Overwrite or the name is unchanged; then the progression is written and the
        /// writer closed.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            BinaryWriter oWriter = null;
            try
            {
                _oChordProgress._sName = textBoxName.Text;
                _oChordProgress._sMemo = textBoxMemo.Text;
                _oChordProgress._uiTempo = (uint)dfSetTempoControl1.numericTempo.Value;
                _oChordProgress._iArtiTypeIndex = comboBoxArtiType.SelectedIndex;
                _oChordProgress._iKeyIndex = comboBoxKey.SelectedIndex;
                _oChordProgress._iTimeLengthIndex = comboBoxTimeLength.SelectedIndex;
                ComOperation.EnComfirmSameFile enComfirmSameFile = ComOperation.EnComfirmSameFile.EnComfirmSameFile_None;
                // Example: opened as "A" and saved as "A" skips the check and goes straight to
                // delete and write; saved as "B", the check for "B" runs first.
                if (_sOrgName.Length == 0 || !_sOrgName.Equals(_oChordProgress._sName))
                {
                     enComfirmSameFile = ComDatas._oLGFileManager.isSameFileExist(ComDatas._oLGFileManager._sProgressDirName, _oChordProgress._sName);
                }
                if (enComfirmSameFile != ComOperation.EnComfirmSameFile.EnComfirmSameFile_Exist)
                {
                    if (enComfirmSameFile == ComOperation.EnComfirmSameFile.EnComfirmSameFile_Overwrite || _sOrgName.Equals(_oChordProgress._sName))
                    {
                        ComDatas._oLGFileManager.deleteChordProgress(_oChordProgress);
                    }
                    // writeChordProgress may hand back a writer through oWriter, which this method
                    // closes here or, if writing throws, in the catch block.
                    ComDatas._oLGFileManager.writeChordProgress(_oChordProgress, ref oWriter);
                    if (oWriter != null)
                    {
                        oWriter.Close();
                    }
                    DialogResult = DialogResult.OK;
                    // Cleared before Close so FormClosing does not ask again about changes that
                    // have just been saved.
                    _isChordEdit = false;
                    Close();
                }
            }
            catch (Exception oException)
            {
                if (oWriter != null)
                {
                    oWriter.Close();
                }
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Close still raises FormClosing, which asks for confirmation when there are unsaved
        /// changes and can keep the form open.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                 DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
   
        /// <summary>
        /// Shared by all chord buttons, and called with a null sender to clear the selection. It
        /// first disables every action that needs a checked chord and sets _iCheckIndex to -1. Only
        /// when the sender is a checked button does it find that button's position, enable Left and
        /// Right by position, each Insert button whose list has a selection, and the edit, delete
        /// and insert actions. An unchecking event therefore leaves them all disabled.
        /// </summary>
        private void radioChord_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                buttonInsertTonic.Enabled = false;
                buttonInsertDominant.Enabled = false;
                buttonInsertSubDomi.Enabled = false;
                buttonInsertSubDomiM.Enabled = false;
                buttonInsertChordPattern.Enabled = false;
                buttonInsertSecDomi.Enabled = false;
                buttonInsertTwoFive.Enabled = false;
                buttonDivideTwoFive.Enabled = false;
                buttonInsertDim.Enabled = false;
                buttonEditChord.Enabled = false;
                buttonLeftChord.Enabled = false;
                buttonRightChord.Enabled = false;
                buttonDeleteChord.Enabled = false;
                _iCheckIndex = -1;
                // A null sender skips the cast, which is how the delete handlers use this method
                // purely to reset.
                if (sender != null && ((RadioButton)sender).Checked)
                {
                    for (int i = 0; i < panelChordProgress.Controls.Count; i++)
                    {
                        if (panelChordProgress.Controls[i] == sender)
                        {
                            if (i != 0)
                            {
                                buttonLeftChord.Enabled = true;
                            }
                            if (i != panelChordProgress.Controls.Count - 1)
                            {
                                buttonRightChord.Enabled = true;
                            }
                            if (listViewTonic.SelectedIndices.Count != 0)
                            {
                                buttonInsertTonic.Enabled = true;
                            }
                            if (listViewDominant.SelectedIndices.Count != 0)
                            {
                                buttonInsertDominant.Enabled = true;
                            }
                            if (listViewSubDomi.SelectedIndices.Count != 0)
                            {
                                buttonInsertSubDomi.Enabled = true;
                            }
                            if (listViewSubDomiM.SelectedIndices.Count != 0)
                            {
                                buttonInsertSubDomiM.Enabled = true;
                            }
                            if (listViewChordPatternList.SelectedIndices.Count != 0)
                            {
                                buttonInsertChordPattern.Enabled = true;
                            }
                            // Dividing into two chords is offered only when the checked chord's
                            // chord making reports a dominant seventh.
                            if (_oChordProgress._oChordList[i].getChordMaking().isDominant7())
                            {
                                buttonDivideTwoFive.Enabled = true;
                            }
                            buttonInsertSecDomi.Enabled = true;
                            buttonInsertTwoFive.Enabled = true;
                            buttonInsertDim.Enabled = true;
                            buttonEditChord.Enabled = true;
                            buttonDeleteChord.Enabled = true;
                            // Stored after the loop has found the sender's position; the insert
                            // and move handlers rely on it indexing both the row and the list.
                            _iCheckIndex = i;
                            break;
                        }
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// With unsaved changes the user is asked; No cancels the close. When the form does close,
        /// playback is stopped and the play control manager's reference to this form, set in the
        /// constructor, is cleared.
        /// </summary>
        private void DFLogiSetChordPatternForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_isChordEdit)
                {
                    if (MessageBox.Show(ComOperation.DF_COMFIRM_DO_CHECK, "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        ComDatas._oPlayControlMgr.stop(true);
                        ComDatas._oPlayControlMgr._oDFLogiSetChordPatternForm = null;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    ComDatas._oPlayControlMgr.stop(true);
                    ComDatas._oPlayControlMgr._oDFLogiSetChordPatternForm = null;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
  
        /// <summary>
        /// Runs for every button added, including each one re-added by settingChordPanel. The move
        /// handlers update _iCheckIndex only after settingChordPanel returns, which is why they
        /// recompute Left and Right themselves afterwards.
        /// </summary>
        private void panelChordProgress_ControlAdded(object sender, ControlEventArgs e)
        {
            try
            {
                buttonPlayChordProgress.Enabled = true;
                if (textBoxName.Text.Length != 0)
                {
                    buttonOK.Enabled = true;
                }
                buttonAllDeleteChord.Enabled = true;
                if (_iCheckIndex != -1 && _iCheckIndex < panelChordProgress.Controls.Count - 1)
                {
                    buttonRightChord.Enabled = true;
                }
                else
                {
                    buttonRightChord.Enabled = false;
                }
                if (_iCheckIndex > 0)
                {
                    buttonLeftChord.Enabled = true;
                }
                else
                {
                    buttonLeftChord.Enabled = false;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
 
        /// <summary>
        /// Also fires for each button while settingChordPanel clears the panel, so the row can
        /// briefly count as empty and turn Play, OK and Delete-all off until ControlAdded runs
        /// again for the re-added buttons.
        /// </summary>
        private void panelChordProgress_ControlRemoved(object sender, ControlEventArgs e)
        {
      
            try
            {
                if (panelChordProgress.Controls.Count == 0)
                {
                    buttonPlayChordProgress.Enabled = false;
                    buttonAllDeleteChord.Enabled = false;
                    buttonOK.Enabled = false;
                }
                else
                {
                    buttonPlayChordProgress.Enabled = true;
                    if (textBoxName.Text.Length != 0)
                    {
                        buttonOK.Enabled = true;
                    }
                    buttonAllDeleteChord.Enabled = true;
                    if (_iCheckIndex != -1 && _iCheckIndex < panelChordProgress.Controls.Count - 1)
                    {
                        buttonRightChord.Enabled = true;
                    }
                    else
                    {
                        buttonRightChord.Enabled = false;
                    }
                    if (_iCheckIndex > 0)
                    {
                        buttonLeftChord.Enabled = true;
                    }
                    else
                    {
                        buttonLeftChord.Enabled = false;
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Stretches the memo box to 20 pixels short of the form's right edge and its text box to
        /// 30 pixels less; the lower panel gets the form width minus 16 and the chord row 30 pixels
        /// less. Example: form width 1000 and memo at x = 600 give 380, 350, 984 and 954.
        /// </summary>
        private void DFLogiSetChordPatternForm_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                groupBoxMemo.Size = new Size(Size.Width - groupBoxMemo.Location.X - 20, groupBoxMemo.Size.Height);
                textBoxMemo.Size = new Size(groupBoxMemo.Size.Width - 30,  textBoxMemo.Size.Height);
                panel3.Size = new Size(Size.Width - 16,  panel3.Size.Height);
                panelChordProgress.Size = new Size( panel3.Size.Width - 30,  panelChordProgress.Size.Height);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Only chords added after this change get the new length; chords already in the
        /// progression keep theirs.
        /// </summary>
        private void comboBoxTimeLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _lChordSetTimeLength = LGChordData.getTimeLengthFromCombo(comboBoxTimeLength.SelectedIndex, ComDatas._oConfManager._oOption._usTimeBase);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Points the play control manager at this form before building the controls, then loads
        /// the progression's saved settings. Setting the scale type selects key 0 and rebuilds the
        /// lists, and setting the key rebuilds them again for the stored key. Stored chords are
        /// appended through addChord, which marks the form edited, so the flag is reset at the end.
        /// </summary>
        public DFLogiSetChordPatternForm(LGChordProgress oChordProgress, string sOrgName)
        {
            _oChordProgress = oChordProgress;
            _sOrgName = sOrgName;
            ComDatas._oPlayControlMgr._oDFLogiSetChordPatternForm = this;
            InitializeComponent();
            if (_oChordProgress._sName.Length != 0)
            {
                textBoxName.Text = _oChordProgress._sName;
            }
            if (_oChordProgress._sMemo.Length != 0)
            {
                textBoxMemo.Text = _oChordProgress._sMemo;
            }
            // numericTempo.Value is a decimal bounded by the control's range; a stored tempo
            // outside that range makes this assignment throw.
            dfSetTempoControl1.numericTempo.Value =  oChordProgress._uiTempo;
            comboBoxArtiType.SelectedIndex = oChordProgress._iArtiTypeIndex;
            comboBoxKey.SelectedIndex = oChordProgress._iKeyIndex;
            comboBoxSecDomiType.SelectedIndex = 0;
            comboBoxTwoFiveType.SelectedIndex = 0;
            comboBoxDivideTwoType.SelectedIndex = 0;
            comboBoxInsertDimType.SelectedIndex = 0;
            comboBoxTimeLength.SelectedIndex = oChordProgress._iTimeLengthIndex;
            // Set directly as well, since the time-length handler runs only when the selected
            // index actually changes.
            _lChordSetTimeLength = LGChordData.getTimeLengthFromCombo(oChordProgress._iTimeLengthIndex, ComDatas._oConfManager._oOption._usTimeBase);
            foreach (LGChordData oChordData in oChordProgress._oChordList)
            {
                addChord(-1, oChordData);
            }
            // Loading the stored chords is not an edit, so closing right away does not ask for
            // confirmation.
            _isChordEdit = false;
        }

        /// <summary>
        /// Disposes the components container, which holds toolTip1, before the base form releases
        /// its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and nests all controls, applies their text, sizes and positions from the form's
        /// resources, and wires the event handlers. The key list and the chord lists are left empty
        /// here and are filled at run time by the scale type and key handlers. The type combos of
        /// the insert actions have no handlers and are read only when their buttons are clicked.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DFLogiSetChordPatternForm));
            panel1 = new Panel();
            groupBoxSubDomiM = new GroupBox();
            buttonPlaySubDomiM = new Button();
            buttonInsertSubDomiM = new Button();
            buttonSetSubDomiM = new Button();
            listViewSubDomiM = new ListView();
            columnHeader7 = new ColumnHeader();
            columnHeader8 = new ColumnHeader();
            groupBoxSubDomi = new GroupBox();
            buttonPlaySubDomi = new Button();
            buttonInsertSubDomi = new Button();
            buttonSetSubDomi = new Button();
            listViewSubDomi = new ListView();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            groupBoxDominant = new GroupBox();
            buttonPlayDominant = new Button();
            buttonInsertDominant = new Button();
            buttonSetDominant = new Button();
            listViewDominant = new ListView();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            groupBoxTonic = new GroupBox();
            buttonPlayTonic = new Button();
            buttonInsertTonic = new Button();
            listViewTonic = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            buttonSetTonic = new Button();
            groupBoxKey = new GroupBox();
            comboBoxKey = new ComboBox();
            groupBoxArtiType = new GroupBox();
            comboBoxArtiType = new ComboBox();
            panel2 = new Panel();
            buttonPlayChordPattern = new Button();
            buttonInsertChordPattern = new Button();
            buttonSetChordPattern = new Button();
            listViewChordPatternList = new ListView();
            columnHeader13 = new ColumnHeader();
            columnHeader9 = new ColumnHeader();
            columnHeader10 = new ColumnHeader();
            columnHeader11 = new ColumnHeader();
            columnHeader12 = new ColumnHeader();
            label1 = new Label();
            label2 = new Label();
            panel3 = new Panel();
            buttonRightChord = new Button();
            buttonLeftChord = new Button();
            groupBoxInsertDim = new GroupBox();
            buttonInsertDim = new Button();
            comboBoxInsertDimType = new ComboBox();
            groupBoxDivideTwo = new GroupBox();
            buttonDivideTwoFive = new Button();
            comboBoxDivideTwoType = new ComboBox();
            buttonStopChordProgress = new Button();
            panelChordProgress = new Panel();
            buttonAllDeleteChord = new Button();
            buttonPlayChordProgress = new Button();
            buttonDeleteChord = new Button();
            buttonEditChord = new Button();
            groupBoxSecDomi = new GroupBox();
            comboBoxSecDomiType = new ComboBox();
            buttonInsertSecDomi = new Button();
            groupBoxTwoFive = new GroupBox();
            buttonInsertTwoFive = new Button();
            comboBoxTwoFiveType = new ComboBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            groupBoxName = new GroupBox();
            textBoxName = new TextBox();
            groupBoxMemo = new GroupBox();
            textBoxMemo = new TextBox();
            toolTip1 = new ToolTip(components);
            groupBox4 = new GroupBox();
            comboBoxTimeLength = new ComboBox();
            dfSetTempoControl1 = new DFSetTempoControl();
            panel1.SuspendLayout();
            groupBoxSubDomiM.SuspendLayout();
            groupBoxSubDomi.SuspendLayout();
            groupBoxDominant.SuspendLayout();
            groupBoxTonic.SuspendLayout();
            groupBoxKey.SuspendLayout();
            groupBoxArtiType.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            groupBoxInsertDim.SuspendLayout();
            groupBoxDivideTwo.SuspendLayout();
            groupBoxSecDomi.SuspendLayout();
            groupBoxTwoFive.SuspendLayout();
            groupBoxName.SuspendLayout();
            groupBoxMemo.SuspendLayout();
            groupBox4.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(groupBoxSubDomiM);
            panel1.Controls.Add(groupBoxSubDomi);
            panel1.Controls.Add(groupBoxDominant);
            panel1.Controls.Add(groupBoxTonic);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // groupBoxSubDomiM
            // 
            groupBoxSubDomiM.Controls.Add(buttonPlaySubDomiM);
            groupBoxSubDomiM.Controls.Add(buttonInsertSubDomiM);
            groupBoxSubDomiM.Controls.Add(buttonSetSubDomiM);
            groupBoxSubDomiM.Controls.Add(listViewSubDomiM);
            resources.ApplyResources(groupBoxSubDomiM, "groupBoxSubDomiM");
            groupBoxSubDomiM.Name = "groupBoxSubDomiM";
            groupBoxSubDomiM.TabStop = false;
            // 
            // buttonPlaySubDomiM
            // 
            resources.ApplyResources(buttonPlaySubDomiM, "buttonPlaySubDomiM");
            buttonPlaySubDomiM.Name = "buttonPlaySubDomiM";
            toolTip1.SetToolTip(buttonPlaySubDomiM, resources.GetString("buttonPlaySubDomiM.ToolTip"));
            buttonPlaySubDomiM.UseVisualStyleBackColor = true;
            buttonPlaySubDomiM.Click += new EventHandler(buttonPlaySubDomiM_Click);
            // 
            // buttonInsertSubDomiM
            // 
            resources.ApplyResources(buttonInsertSubDomiM, "buttonInsertSubDomiM");
            buttonInsertSubDomiM.Name = "buttonInsertSubDomiM";
            buttonInsertSubDomiM.UseVisualStyleBackColor = true;
            buttonInsertSubDomiM.Click += new EventHandler(buttonInsertSubDomiM_Click);
            // 
            // buttonSetSubDomiM
            // 
            resources.ApplyResources(buttonSetSubDomiM, "buttonSetSubDomiM");
            buttonSetSubDomiM.Name = "buttonSetSubDomiM";
            buttonSetSubDomiM.UseVisualStyleBackColor = true;
            buttonSetSubDomiM.Click += new EventHandler(buttonSetSubDomiM_Click);
            // 
            // listViewSubDomiM
            // 
            listViewSubDomiM.Columns.AddRange(new ColumnHeader[] { columnHeader7, columnHeader8 });
            listViewSubDomiM.FullRowSelect = true;
            listViewSubDomiM.HeaderStyle = ColumnHeaderStyle.None;
            listViewSubDomiM.HideSelection = false;
            resources.ApplyResources(listViewSubDomiM, "listViewSubDomiM");
            listViewSubDomiM.MultiSelect = false;
            listViewSubDomiM.Name = "listViewSubDomiM";
            listViewSubDomiM.UseCompatibleStateImageBehavior = false;
            listViewSubDomiM.View = View.Details;
            listViewSubDomiM.SelectedIndexChanged += new EventHandler(listViewSubDomiM_SelectedIndexChanged);
            resources.ApplyResources(columnHeader7, "columnHeader7");
            resources.ApplyResources(columnHeader8, "columnHeader8");
            // 
            // groupBoxSubDomi
            // 
            groupBoxSubDomi.Controls.Add(buttonPlaySubDomi);
            groupBoxSubDomi.Controls.Add(buttonInsertSubDomi);
            groupBoxSubDomi.Controls.Add(buttonSetSubDomi);
            groupBoxSubDomi.Controls.Add(listViewSubDomi);
            resources.ApplyResources(groupBoxSubDomi, "groupBoxSubDomi");
            groupBoxSubDomi.Name = "groupBoxSubDomi";
            groupBoxSubDomi.TabStop = false;
            // 
            // buttonPlaySubDomi
            // 
            resources.ApplyResources(buttonPlaySubDomi, "buttonPlaySubDomi");
            buttonPlaySubDomi.Name = "buttonPlaySubDomi";
            toolTip1.SetToolTip(buttonPlaySubDomi, resources.GetString("buttonPlaySubDomi.ToolTip"));
            buttonPlaySubDomi.UseVisualStyleBackColor = true;
            buttonPlaySubDomi.Click += new EventHandler(buttonPlaySubDomi_Click);
            // 
            // buttonInsertSubDomi
            // 
            resources.ApplyResources(buttonInsertSubDomi, "buttonInsertSubDomi");
            buttonInsertSubDomi.Name = "buttonInsertSubDomi";
            buttonInsertSubDomi.UseVisualStyleBackColor = true;
            buttonInsertSubDomi.Click += new EventHandler(buttonInsertSubDomi_Click);
            // 
            // buttonSetSubDomi
            // 
            resources.ApplyResources(buttonSetSubDomi, "buttonSetSubDomi");
            buttonSetSubDomi.Name = "buttonSetSubDomi";
            buttonSetSubDomi.UseVisualStyleBackColor = true;
            buttonSetSubDomi.Click += new EventHandler(buttonSetSubDomi_Click);
            // 
            // listViewSubDomi
            // 
            listViewSubDomi.Columns.AddRange(new ColumnHeader[] { columnHeader5, columnHeader6 });
            listViewSubDomi.FullRowSelect = true;
            listViewSubDomi.HeaderStyle = ColumnHeaderStyle.None;
            listViewSubDomi.HideSelection = false;
            resources.ApplyResources(listViewSubDomi, "listViewSubDomi");
            listViewSubDomi.MultiSelect = false;
            listViewSubDomi.Name = "listViewSubDomi";
            listViewSubDomi.UseCompatibleStateImageBehavior = false;
            listViewSubDomi.View = View.Details;
            listViewSubDomi.SelectedIndexChanged += new EventHandler(listViewSubDomi_SelectedIndexChanged);
            resources.ApplyResources(columnHeader5, "columnHeader5");
            resources.ApplyResources(columnHeader6, "columnHeader6");
            // 
            // groupBoxDominant
            // 
            groupBoxDominant.Controls.Add(buttonPlayDominant);
            groupBoxDominant.Controls.Add(buttonInsertDominant);
            groupBoxDominant.Controls.Add(buttonSetDominant);
            groupBoxDominant.Controls.Add(listViewDominant);
            resources.ApplyResources(groupBoxDominant, "groupBoxDominant");
            groupBoxDominant.Name = "groupBoxDominant";
            groupBoxDominant.TabStop = false;
            // 
            // buttonPlayDominant
            // 
            resources.ApplyResources(buttonPlayDominant, "buttonPlayDominant");
            buttonPlayDominant.Name = "buttonPlayDominant";
            toolTip1.SetToolTip(buttonPlayDominant, resources.GetString("buttonPlayDominant.ToolTip"));
            buttonPlayDominant.UseVisualStyleBackColor = true;
            buttonPlayDominant.Click += new EventHandler(buttonPlayDominant_Click);
            // 
            // buttonInsertDominant
            // 
            resources.ApplyResources(buttonInsertDominant, "buttonInsertDominant");
            buttonInsertDominant.Name = "buttonInsertDominant";
            buttonInsertDominant.UseVisualStyleBackColor = true;
            buttonInsertDominant.Click += new EventHandler(buttonInsertDominant_Click);
            // 
            // buttonSetDominant
            // 
            resources.ApplyResources(buttonSetDominant, "buttonSetDominant");
            buttonSetDominant.Name = "buttonSetDominant";
            buttonSetDominant.UseVisualStyleBackColor = true;
            buttonSetDominant.Click += new EventHandler(buttonSetDominant_Click);
            // 
            // listViewDominant
            // 
            listViewDominant.Columns.AddRange(new ColumnHeader[] { columnHeader3, columnHeader4 });
            listViewDominant.FullRowSelect = true;
            listViewDominant.HeaderStyle = ColumnHeaderStyle.None;
            listViewDominant.HideSelection = false;
            resources.ApplyResources(listViewDominant, "listViewDominant");
            listViewDominant.MultiSelect = false;
            listViewDominant.Name = "listViewDominant";
            listViewDominant.UseCompatibleStateImageBehavior = false;
            listViewDominant.View = View.Details;
            listViewDominant.SelectedIndexChanged += new EventHandler(listViewDominant_SelectedIndexChanged);
            resources.ApplyResources(columnHeader3, "columnHeader3");
            resources.ApplyResources(columnHeader4, "columnHeader4");
            // 
            // groupBoxTonic
            // 
            groupBoxTonic.Controls.Add(buttonPlayTonic);
            groupBoxTonic.Controls.Add(buttonInsertTonic);
            groupBoxTonic.Controls.Add(listViewTonic);
            groupBoxTonic.Controls.Add(buttonSetTonic);
            resources.ApplyResources(groupBoxTonic, "groupBoxTonic");
            groupBoxTonic.Name = "groupBoxTonic";
            groupBoxTonic.TabStop = false;
            // 
            // buttonPlayTonic
            // 
            resources.ApplyResources(buttonPlayTonic, "buttonPlayTonic");
            buttonPlayTonic.Name = "buttonPlayTonic";
            toolTip1.SetToolTip(buttonPlayTonic, resources.GetString("buttonPlayTonic.ToolTip"));
            buttonPlayTonic.UseVisualStyleBackColor = true;
            buttonPlayTonic.Click += new EventHandler(buttonPlayTonic_Click);
            // 
            // buttonInsertTonic
            // 
            resources.ApplyResources(buttonInsertTonic, "buttonInsertTonic");
            buttonInsertTonic.Name = "buttonInsertTonic";
            buttonInsertTonic.UseVisualStyleBackColor = true;
            buttonInsertTonic.Click += new EventHandler(buttonInsertTonic_Click);
            // 
            // listViewTonic
            // 
            listViewTonic.BackColor = SystemColors.Window;
            listViewTonic.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
            listViewTonic.FullRowSelect = true;
            listViewTonic.HeaderStyle = ColumnHeaderStyle.None;
            listViewTonic.HideSelection = false;
            resources.ApplyResources(listViewTonic, "listViewTonic");
            listViewTonic.MultiSelect = false;
            listViewTonic.Name = "listViewTonic";
            listViewTonic.UseCompatibleStateImageBehavior = false;
            listViewTonic.View = View.Details;
            listViewTonic.SelectedIndexChanged += new EventHandler(listViewTonic_SelectedIndexChanged);
            resources.ApplyResources(columnHeader1, "columnHeader1");
            resources.ApplyResources(columnHeader2, "columnHeader2");
            // 
            // buttonSetTonic
            // 
            resources.ApplyResources(buttonSetTonic, "buttonSetTonic");
            buttonSetTonic.Name = "buttonSetTonic";
            buttonSetTonic.UseVisualStyleBackColor = true;
            buttonSetTonic.Click += new EventHandler(buttonSetTonic_Click);
            // 
            // groupBoxKey
            // 
            groupBoxKey.Controls.Add(comboBoxKey);
            resources.ApplyResources(groupBoxKey, "groupBoxKey");
            groupBoxKey.Name = "groupBoxKey";
            groupBoxKey.TabStop = false;
            // 
            // comboBoxKey
            // 
            comboBoxKey.FormattingEnabled = true;
            resources.ApplyResources(comboBoxKey, "comboBoxKey");
            comboBoxKey.Name = "comboBoxKey";
            comboBoxKey.SelectedIndexChanged += new EventHandler(comboBoxKey_SelectedIndexChanged);
            // 
            // groupBoxArtiType
            // 
            groupBoxArtiType.Controls.Add(comboBoxArtiType);
            resources.ApplyResources(groupBoxArtiType, "groupBoxArtiType");
            groupBoxArtiType.Name = "groupBoxArtiType";
            groupBoxArtiType.TabStop = false;
            // 
            // comboBoxArtiType
            // 
            comboBoxArtiType.FormattingEnabled = true;
            comboBoxArtiType.Items.AddRange(new object[] {
                resources.GetString("comboBoxArtiType.Items"),
                resources.GetString("comboBoxArtiType.Items1") });
            resources.ApplyResources(comboBoxArtiType, "comboBoxArtiType");
            comboBoxArtiType.Name = "comboBoxArtiType";
            comboBoxArtiType.SelectedIndexChanged += new EventHandler(comboBoxArtiType_SelectedIndexChanged);
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(buttonPlayChordPattern);
            panel2.Controls.Add(buttonInsertChordPattern);
            panel2.Controls.Add(buttonSetChordPattern);
            panel2.Controls.Add(listViewChordPatternList);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // buttonPlayChordPattern
            // 
            resources.ApplyResources(buttonPlayChordPattern, "buttonPlayChordPattern");
            buttonPlayChordPattern.Name = "buttonPlayChordPattern";
            toolTip1.SetToolTip(buttonPlayChordPattern, resources.GetString("buttonPlayChordPattern.ToolTip"));
            buttonPlayChordPattern.UseVisualStyleBackColor = true;
            buttonPlayChordPattern.Click += new EventHandler(buttonPlayChordPattern_Click);
            // 
            // buttonInsertChordPattern
            // 
            resources.ApplyResources(buttonInsertChordPattern, "buttonInsertChordPattern");
            buttonInsertChordPattern.Name = "buttonInsertChordPattern";
            buttonInsertChordPattern.UseVisualStyleBackColor = true;
            buttonInsertChordPattern.Click += new EventHandler(buttonInsertChordPattern_Click);
            // 
            // buttonSetChordPattern
            // 
            resources.ApplyResources(buttonSetChordPattern, "buttonSetChordPattern");
            buttonSetChordPattern.Name = "buttonSetChordPattern";
            buttonSetChordPattern.UseVisualStyleBackColor = true;
            buttonSetChordPattern.Click += new EventHandler(buttonSetChordPattern_Click);
            // 
            // listViewChordPatternList
            // 
            listViewChordPatternList.Columns.AddRange(new ColumnHeader[] { columnHeader13, columnHeader9, columnHeader10, columnHeader11, columnHeader12 });
            listViewChordPatternList.FullRowSelect = true;
            listViewChordPatternList.HeaderStyle = ColumnHeaderStyle.None;
            listViewChordPatternList.HideSelection = false;
            resources.ApplyResources(listViewChordPatternList, "listViewChordPatternList");
            listViewChordPatternList.MultiSelect = false;
            listViewChordPatternList.Name = "listViewChordPatternList";
            listViewChordPatternList.UseCompatibleStateImageBehavior = false;
            listViewChordPatternList.View = View.Details;
            listViewChordPatternList.SelectedIndexChanged += new EventHandler(listViewChordPatternList_SelectedIndexChanged);
            resources.ApplyResources(columnHeader13, "columnHeader13");
            resources.ApplyResources(columnHeader9, "columnHeader9");
            resources.ApplyResources(columnHeader10, "columnHeader10");
            resources.ApplyResources(columnHeader11, "columnHeader11");
            resources.ApplyResources(columnHeader12, "columnHeader12");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // panel3
            // 
            resources.ApplyResources(panel3, "panel3");
            panel3.BorderStyle = BorderStyle.FixedSingle;
            panel3.Controls.Add(buttonRightChord);
            panel3.Controls.Add(buttonLeftChord);
            panel3.Controls.Add(groupBoxInsertDim);
            panel3.Controls.Add(groupBoxDivideTwo);
            panel3.Controls.Add(buttonStopChordProgress);
            panel3.Controls.Add(panelChordProgress);
            panel3.Controls.Add(buttonAllDeleteChord);
            panel3.Controls.Add(buttonPlayChordProgress);
            panel3.Controls.Add(buttonDeleteChord);
            panel3.Controls.Add(buttonEditChord);
            panel3.Controls.Add(groupBoxSecDomi);
            panel3.Controls.Add(groupBoxTwoFive);
            panel3.Name = "panel3";
            // 
            // buttonRightChord
            // 
            resources.ApplyResources(buttonRightChord, "buttonRightChord");
            buttonRightChord.Name = "buttonRightChord";
            buttonRightChord.UseVisualStyleBackColor = true;
            buttonRightChord.Click += new EventHandler(buttonRightChord_Click);
            // 
            // buttonLeftChord
            // 
            resources.ApplyResources(buttonLeftChord, "buttonLeftChord");
            buttonLeftChord.Name = "buttonLeftChord";
            buttonLeftChord.UseVisualStyleBackColor = true;
            buttonLeftChord.Click += new EventHandler(buttonLeftChord_Click);
            // 
            // groupBoxInsertDim
            // 
            groupBoxInsertDim.Controls.Add(buttonInsertDim);
            groupBoxInsertDim.Controls.Add(comboBoxInsertDimType);
            resources.ApplyResources(groupBoxInsertDim, "groupBoxInsertDim");
            groupBoxInsertDim.Name = "groupBoxInsertDim";
            groupBoxInsertDim.TabStop = false;
            // 
            // buttonInsertDim
            // 
            resources.ApplyResources(buttonInsertDim, "buttonInsertDim");
            buttonInsertDim.Name = "buttonInsertDim";
            buttonInsertDim.UseVisualStyleBackColor = true;
            buttonInsertDim.Click += new EventHandler(buttonInsertDim_Click);
            // 
            // comboBoxInsertDimType
            // 
            comboBoxInsertDimType.FormattingEnabled = true;
            comboBoxInsertDimType.Items.AddRange(new object[] {
                resources.GetString("comboBoxInsertDimType.Items"),
                resources.GetString("comboBoxInsertDimType.Items1") });
            resources.ApplyResources(comboBoxInsertDimType, "comboBoxInsertDimType");
            comboBoxInsertDimType.Name = "comboBoxInsertDimType";
            // 
            // groupBoxDivideTwo
            // 
            groupBoxDivideTwo.Controls.Add(buttonDivideTwoFive);
            groupBoxDivideTwo.Controls.Add(comboBoxDivideTwoType);
            resources.ApplyResources(groupBoxDivideTwo, "groupBoxDivideTwo");
            groupBoxDivideTwo.Name = "groupBoxDivideTwo";
            groupBoxDivideTwo.TabStop = false;
            // 
            // buttonDivideTwoFive
            // 
            resources.ApplyResources(buttonDivideTwoFive, "buttonDivideTwoFive");
            buttonDivideTwoFive.Name = "buttonDivideTwoFive";
            buttonDivideTwoFive.UseVisualStyleBackColor = true;
            buttonDivideTwoFive.Click += new EventHandler(buttonDivideTwoFive_Click);
            // 
            // comboBoxDivideTwoType
            // 
            comboBoxDivideTwoType.DropDownWidth = 273;
            comboBoxDivideTwoType.FormattingEnabled = true;
            comboBoxDivideTwoType.Items.AddRange(new object[] {
                resources.GetString("comboBoxDivideTwoType.Items"),
                resources.GetString("comboBoxDivideTwoType.Items1") });
            resources.ApplyResources(comboBoxDivideTwoType, "comboBoxDivideTwoType");
            comboBoxDivideTwoType.Name = "comboBoxDivideTwoType";
            // 
            // buttonStopChordProgress
            // 
            resources.ApplyResources(buttonStopChordProgress, "buttonStopChordProgress");
            buttonStopChordProgress.Name = "buttonStopChordProgress";
            buttonStopChordProgress.UseVisualStyleBackColor = true;
            buttonStopChordProgress.Click += new EventHandler(buttonStopChordProgress_Click);
            // 
            // panelChordProgress
            // 
            resources.ApplyResources(panelChordProgress, "panelChordProgress");
            panelChordProgress.BackColor = SystemColors.Control;
            panelChordProgress.BorderStyle = BorderStyle.FixedSingle;
            panelChordProgress.Name = "panelChordProgress";
            panelChordProgress.ControlAdded += new ControlEventHandler(panelChordProgress_ControlAdded);
            panelChordProgress.ControlRemoved += new ControlEventHandler(panelChordProgress_ControlRemoved);
            // 
            // buttonAllDeleteChord
            // 
            resources.ApplyResources(buttonAllDeleteChord, "buttonAllDeleteChord");
            buttonAllDeleteChord.Name = "buttonAllDeleteChord";
            buttonAllDeleteChord.UseVisualStyleBackColor = true;
            buttonAllDeleteChord.Click += new EventHandler(buttonAllDeleteChord_Click);
            // 
            // buttonPlayChordProgress
            // 
            resources.ApplyResources(buttonPlayChordProgress, "buttonPlayChordProgress");
            buttonPlayChordProgress.Name = "buttonPlayChordProgress";
            buttonPlayChordProgress.UseVisualStyleBackColor = true;
            buttonPlayChordProgress.Click += new EventHandler(buttonPlayChordProgress_Click);
            // 
            // buttonDeleteChord
            // 
            resources.ApplyResources(buttonDeleteChord, "buttonDeleteChord");
            buttonDeleteChord.Name = "buttonDeleteChord";
            buttonDeleteChord.UseVisualStyleBackColor = true;
            buttonDeleteChord.Click += new EventHandler(buttonDeleteChord_Click);
            // 
            // buttonEditChord
            // 
            resources.ApplyResources(buttonEditChord, "buttonEditChord");
            buttonEditChord.Name = "buttonEditChord";
            buttonEditChord.UseVisualStyleBackColor = true;
            buttonEditChord.Click += new EventHandler(buttonEdit_Click);
            // 
            // groupBoxSecDomi
            // 
            groupBoxSecDomi.Controls.Add(comboBoxSecDomiType);
            groupBoxSecDomi.Controls.Add(buttonInsertSecDomi);
            resources.ApplyResources(groupBoxSecDomi, "groupBoxSecDomi");
            groupBoxSecDomi.Name = "groupBoxSecDomi";
            groupBoxSecDomi.TabStop = false;
            // 
            // comboBoxSecDomiType
            // 
            comboBoxSecDomiType.DropDownWidth = 273;
            comboBoxSecDomiType.FormattingEnabled = true;
            comboBoxSecDomiType.Items.AddRange(new object[] {
                resources.GetString("comboBoxSecDomiType.Items"),
                resources.GetString("comboBoxSecDomiType.Items1") });
            resources.ApplyResources(comboBoxSecDomiType, "comboBoxSecDomiType");
            comboBoxSecDomiType.Name = "comboBoxSecDomiType";
            // 
            // buttonInsertSecDomi
            // 
            resources.ApplyResources(buttonInsertSecDomi, "buttonInsertSecDomi");
            buttonInsertSecDomi.Name = "buttonInsertSecDomi";
            buttonInsertSecDomi.UseVisualStyleBackColor = true;
            buttonInsertSecDomi.Click += new EventHandler(buttonInsertSecDomi_Click);
            // 
            // groupBoxTwoFive
            // 
            groupBoxTwoFive.Controls.Add(buttonInsertTwoFive);
            groupBoxTwoFive.Controls.Add(comboBoxTwoFiveType);
            resources.ApplyResources(groupBoxTwoFive, "groupBoxTwoFive");
            groupBoxTwoFive.Name = "groupBoxTwoFive";
            groupBoxTwoFive.TabStop = false;
            // 
            // buttonInsertTwoFive
            // 
            resources.ApplyResources(buttonInsertTwoFive, "buttonInsertTwoFive");
            buttonInsertTwoFive.Name = "buttonInsertTwoFive";
            buttonInsertTwoFive.UseVisualStyleBackColor = true;
            buttonInsertTwoFive.Click += new EventHandler(buttonInsertTwoFive_Click);
            // 
            // comboBoxTwoFiveType
            // 
            comboBoxTwoFiveType.FormattingEnabled = true;
            comboBoxTwoFiveType.Items.AddRange(new object[] {
                resources.GetString("comboBoxTwoFiveType.Items"),
                resources.GetString("comboBoxTwoFiveType.Items1"),
                resources.GetString("comboBoxTwoFiveType.Items2"),
                resources.GetString("comboBoxTwoFiveType.Items3"),
                resources.GetString("comboBoxTwoFiveType.Items4") });
            resources.ApplyResources(comboBoxTwoFiveType, "comboBoxTwoFiveType");
            comboBoxTwoFiveType.Name = "comboBoxTwoFiveType";
            // 
            // buttonOK
            // 
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // 
            // groupBoxName
            // 
            groupBoxName.Controls.Add(textBoxName);
            resources.ApplyResources(groupBoxName, "groupBoxName");
            groupBoxName.Name = "groupBoxName";
            groupBoxName.TabStop = false;
            // 
            // textBoxName
            // 
            resources.ApplyResources(textBoxName, "textBoxName");
            textBoxName.Name = "textBoxName";
            textBoxName.TextChanged += new EventHandler(textBoxName_TextChanged);
            // 
            // groupBoxMemo
            // 
            groupBoxMemo.Controls.Add(textBoxMemo);
            resources.ApplyResources(groupBoxMemo, "groupBoxMemo");
            groupBoxMemo.Name = "groupBoxMemo";
            groupBoxMemo.TabStop = false;
            // 
            // textBoxMemo
            // 
            resources.ApplyResources(textBoxMemo, "textBoxMemo");
            textBoxMemo.Name = "textBoxMemo";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(comboBoxTimeLength);
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            // 
            // comboBoxTimeLength
            // 
            comboBoxTimeLength.FormattingEnabled = true;
            comboBoxTimeLength.Items.AddRange(new object[] {
                resources.GetString("comboBoxTimeLength.Items"),
                resources.GetString("comboBoxTimeLength.Items1"),
                resources.GetString("comboBoxTimeLength.Items2"),
                resources.GetString("comboBoxTimeLength.Items3"),
                resources.GetString("comboBoxTimeLength.Items4"),
                resources.GetString("comboBoxTimeLength.Items5"),
                resources.GetString("comboBoxTimeLength.Items6"),
                resources.GetString("comboBoxTimeLength.Items7"),
                resources.GetString("comboBoxTimeLength.Items8"),
                resources.GetString("comboBoxTimeLength.Items9"),
                resources.GetString("comboBoxTimeLength.Items10"),
                resources.GetString("comboBoxTimeLength.Items11"),
                resources.GetString("comboBoxTimeLength.Items12"),
                resources.GetString("comboBoxTimeLength.Items13") });
            resources.ApplyResources(comboBoxTimeLength, "comboBoxTimeLength");
            comboBoxTimeLength.Name = "comboBoxTimeLength";
            comboBoxTimeLength.SelectedIndexChanged += new EventHandler(comboBoxTimeLength_SelectedIndexChanged);
            // 
            // dfSetTempoControl1
            // 
            resources.ApplyResources(dfSetTempoControl1, "dfSetTempoControl1");
            dfSetTempoControl1.Name = "dfSetTempoControl1";
            // 
            // DFLogiSetChordPatternForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dfSetTempoControl1);
            Controls.Add(groupBox4);
            Controls.Add(groupBoxMemo);
            Controls.Add(groupBoxName);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(groupBoxKey);
            Controls.Add(groupBoxArtiType);
            Controls.Add(panel3);
            Name = "DFLogiSetChordPatternForm";
            FormClosing += new FormClosingEventHandler(DFLogiSetChordPatternForm_FormClosing);
            SizeChanged += new EventHandler(DFLogiSetChordPatternForm_SizeChanged);
            panel1.ResumeLayout(false);
            groupBoxSubDomiM.ResumeLayout(false);
            groupBoxSubDomi.ResumeLayout(false);
            groupBoxDominant.ResumeLayout(false);
            groupBoxTonic.ResumeLayout(false);
            groupBoxKey.ResumeLayout(false);
            groupBoxArtiType.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            groupBoxInsertDim.ResumeLayout(false);
            groupBoxDivideTwo.ResumeLayout(false);
            groupBoxSecDomi.ResumeLayout(false);
            groupBoxTwoFive.ResumeLayout(false);
            groupBoxName.ResumeLayout(false);
            groupBoxName.PerformLayout();
            groupBoxMemo.ResumeLayout(false);
            groupBoxMemo.PerformLayout();
            groupBox4.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
