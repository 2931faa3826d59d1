/*
 * Lets the user pick a program number, either by category and name or, in drum mode, from a list
 * of 128 drum entries. MidNoteColor converts between list positions and the number. setIsDrum sets
 * the mode used by setProgramChange, getProgramChange and the click preview. A list click sends an
 * optional bank select MSB/LSB pair, the program change and a note-on to _usChannelNo, waits 300
 * ms, then sends the matching note-off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MuLogicalMid;
using MuLogical;
using System.Threading;

namespace MuLogicalSet
{
    public partial class DFSetNoteColorControl : UserControl
    {
        // ドラム指定
        private bool _isDrum = false;

        /// <summary>
        /// MIDI channel used for the preview events.
        /// </summary>
        public ushort _usChannelNo = 0;

        public DFSetNoteColorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ドラムを設定する
        /// </summary>
        /// <param name="isDrum"></param>
        public void setIsDrum(bool isDrum)
        {
            _isDrum = isDrum;

            if (isDrum)
            {
                labelCategoryChange.Hide();
                comboBoxCategoryChange.Hide();

                listBoxChange.Location = new Point(12, 24);
                listBoxChange.Size = new Size(209, 125);

                listBoxChange.Items.Clear();

                // One entry per value 0–127, so in drum mode the list index is the program number
                // itself.
                for (byte i = 0; i < 128; i++)
                {
                    listBoxChange.Items.Add(MidNoteColor.getDrumSetStr(i));
                }
            }
            else
            {
                labelCategoryChange.Show();
                comboBoxCategoryChange.Show();

                listBoxChange.Location = new Point(12, 47);
                listBoxChange.Size = new Size(209, 100);

                // Setting SelectedIndex to its current value raises no event, so the handler is
                // called directly to refill the list that drum mode replaced.
                if (comboBoxCategoryChange.SelectedIndex == 0)
                {
                    comboBoxCategoryChange_SelectedIndexChanged(null, null);
                }
                else
                {
                    comboBoxCategoryChange.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// バンクの有効無効を設定する
        /// </summary>
        /// <param name="isShow"></param>
        public void setIsShowBankSelect(bool isShow)
        {
            if (!isShow)
            {
                checkBoxBankSelect.Hide();
                groupBoxBankSelect.Hide();
            }
            else
            {
                checkBoxBankSelect.Show();
                groupBoxBankSelect.Show();
            }
        }

        /// <summary>
        /// プログラムチェンジを設定する
        /// </summary>
        /// <param name="usProgramChange"></param>
        public void setProgramChange(ushort usProgramChange)
        {
            if (_isDrum)
            {
                // In drum mode the value is used directly as the list index, so values of 128 or
                // more fall outside the list.
                listBoxChange.SelectedIndex = usProgramChange;
            }
            else
            {
                int iCategoryIndex = 0;
                int iNoteNameIndex = 0;

                // Splits the program number into a category index and a position within that
                // category.
                MidNoteColor.getPositionFromNoteColor(usProgramChange, ref iCategoryIndex, ref iNoteNameIndex);

                // Same refill trick as in setIsDrum: the list must hold the category's names
                // before one is selected.
                if (comboBoxCategoryChange.SelectedIndex == iCategoryIndex)
                {
                    comboBoxCategoryChange_SelectedIndexChanged(null, null);
                }
                else
                {
                    comboBoxCategoryChange.SelectedIndex = iCategoryIndex;
                }
                // Must come after the refill, because refilling resets the selection to the first
                // entry.
                listBoxChange.SelectedIndex = iNoteNameIndex;
            }
        }

        public ushort getProgramChange()
        {
            ushort usProgramChange = 0;

            if (_isDrum)
            {
                // If nothing is selected, the -1 casts to 65535.
                usProgramChange = (ushort)listBoxChange.SelectedIndex;
            }
            else
            {
                MidNoteColor.getNoteColorFromPosition(ref usProgramChange, comboBoxCategoryChange.SelectedIndex, listBoxChange.SelectedIndex);
            }
            return usProgramChange;
        }

        private void comboBoxCategoryChange_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the name list for the chosen category and selects its first entry when
                // the list is not empty.
                List<MidNoteColor.StNoteColor> oList = MidNoteColor.getNoteColorList(comboBoxCategoryChange.SelectedIndex);

                listBoxChange.Items.Clear();

                foreach (var oNoteColor in oList)
                {
                    listBoxChange.Items.Add(oNoteColor._sName);
                }

                if (listBoxChange.Items.Count > 0)
                {
                    listBoxChange.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MuLogical.ComOperation.exception(ex);
            }
        }

        private void listBoxChange_Click(object sender, EventArgs e)
        {
            try
            {
                List<MidEvntData> oEvntDataList = new List<MidEvntData>();

                MidChannelData channelData = new MidChannelData(null);
                channelData._enChType = MidDefs.EnChType.EnChType_Change;
                channelData._lTime = 0;
                channelData._usChannelNo = _usChannelNo;
                channelData._usProgramChange = getProgramChange();

                // With bank select on, the MSB and LSB controls are queued before the program
                // change, since MIDI applies bank select at the next program change.
                if (!checkBoxBankSelect.Checked)
                {
                    oEvntDataList.Add(channelData);
                }
                else if (checkBoxBankSelect.Checked)
                {
                    MidChannelData bankMDataO = DawTrckData.makeControlData(null, 0, _usChannelNo, MidDefs.EnContType.EnContType_BankM, (ushort)numericUpDownMSBBankSelect.Value);
                    MidChannelData bankLDataO = DawTrckData.makeControlData(null, 0, _usChannelNo, MidDefs.EnContType.EnContType_BankL, (ushort)numericUpDownLSBBankSelect.Value);

                    oEvntDataList.Add(bankMDataO);
                    oEvntDataList.Add(bankLDataO);
                    oEvntDataList.Add(channelData);
                }

                // The preview key is 60 by default, 38 in drum mode, and 36 for category index 4,
                // which is "Bass" in the list.
                ushort usO = 60;

                if (_isDrum)
                {
                    usO = 38;
                }
                else if (comboBoxCategoryChange.SelectedIndex == 4)
                {
                    usO = 36;
                }

                MidChannelData oNoteData = DawTrckData.makeNoteData(null, 0, 0, _usChannelNo, usO, 100);

                // Added last so the note sounds after the program and bank are set.
                oEvntDataList.Add(oNoteData);

                ComDatas._oPlayControlMgr.sendMidEvntList(oEvntDataList);

                // Blocks the calling UI thread for 300 ms, which is how long the preview note
                // sounds before its note-off.
                Thread.Sleep(300);

                ComDatas._oPlayControlMgr.sendMidEvnt(oNoteData._oMidOffChannelData);
            }
            catch (Exception ex)
            {
                // Errors are handed to ComOperation.exception instead of leaving the click
                // handler.
                MuLogical.ComOperation.exception(ex);
            }
        }
    }
}
