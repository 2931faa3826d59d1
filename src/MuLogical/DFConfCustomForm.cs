/*
 * Lets the user choose which controller types are displayed and in what order, and keep a list of
 * named system data entries, then saves both to the configuration manager on OK. The constructor
 * copies the manager's display list and system data list into local lists and fills the list boxes
 * and list view from them. It builds the list of not-yet-displayed types from a fixed set of
 * controller types. Each local list is kept index for index in step with its control, so every
 * handler changes the list and the control together at the same position. The manager's lists are
 * replaced only on OK; Cancel only closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using MuLogical;

using MuLogicalMid;

namespace MuLogical
{
    public partial class DFConfCustomForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Controller types not yet chosen for display; position i matches item i of
        /// listBoxControl.
        /// </summary>
        List<ConfDispControl> _oNoSetDispControlList = new List<ConfDispControl>();
        /// <summary>
        /// Chosen display entries in display order; position i matches item i of listBoxSetControl,
        /// and this order is what OK hands to the manager.
        /// </summary>
        List<ConfDispControl> _oDispControlList = new List<ConfDispControl>();
        /// <summary>
        /// System data entries; position i matches row i of listViewSysData.
        /// </summary>
        List<ConfSysData> _oSysDataList = new List<ConfSysData>();

        public DFConfCustomForm()
        {
            // The controls must exist before the loops below fill them.
            InitializeComponent();

            // Each entry goes into the local list and its name into listBoxSetControl in the same
            // pass, so both start aligned.
            foreach (ConfDispControl controlData in ComDatas._oConfManager._oDispControlList)
            {
                _oDispControlList.Add(controlData);
                listBoxSetControl.Items.Add(controlData._sName);
            }

            // Each call adds its type to the available list unless the manager already displays
            // it, so the available list follows this call order with displayed types skipped. For
            // example, if only BreM is configured, listBoxControl starts with ModM, FootM, PortM
            // and so on.
            addNoSetControlList(MidDefs.EnContType.EnContType_ModM);
            addNoSetControlList(MidDefs.EnContType.EnContType_BreM);
            addNoSetControlList(MidDefs.EnContType.EnContType_FootM);
            addNoSetControlList(MidDefs.EnContType.EnContType_PortM);
            addNoSetControlList(MidDefs.EnContType.EnContType_VolM);
            addNoSetControlList(MidDefs.EnContType.EnContType_BalaM);
            addNoSetControlList(MidDefs.EnContType.EnContType_PanM);
            addNoSetControlList(MidDefs.EnContType.EnContType_ExM);
            addNoSetControlList(MidDefs.EnContType.EnContType_Hold);
            addNoSetControlList(MidDefs.EnContType.EnContType_PortS);
            addNoSetControlList(MidDefs.EnContType.EnContType_SosT);
            addNoSetControlList(MidDefs.EnContType.EnContType_SoftP);
            addNoSetControlList(MidDefs.EnContType.EnContType_Legato);
            addNoSetControlList(MidDefs.EnContType.EnContType_Hold2);
            addNoSetControlList(MidDefs.EnContType.EnContType_Sound);
            addNoSetControlList(MidDefs.EnContType.EnContType_Timbre);
            addNoSetControlList(MidDefs.EnContType.EnContType_Release);
            addNoSetControlList(MidDefs.EnContType.EnContType_Attack);
            addNoSetControlList(MidDefs.EnContType.EnContType_Bright);
            addNoSetControlList(MidDefs.EnContType.EnContType_Decay);
            addNoSetControlList(MidDefs.EnContType.EnContType_VibRate);
            addNoSetControlList(MidDefs.EnContType.EnContType_VibDepth);
            addNoSetControlList(MidDefs.EnContType.EnContType_VibDelay);
            addNoSetControlList(MidDefs.EnContType.EnContType_Rev);
            addNoSetControlList(MidDefs.EnContType.EnContType_Tre);
            addNoSetControlList(MidDefs.EnContType.EnContType_Cho);
            addNoSetControlList(MidDefs.EnContType.EnContType_Var);
            addNoSetControlList(MidDefs.EnContType.EnContType_Fei);

            // Each row shows the name in the first column and the data in the second; the add and
            // edit handlers rebuild rows with the same two-column layout.
            foreach (ConfSysData sysData in ComDatas._oConfManager._oSysDataList)
            {
                _oSysDataList.Add(sysData);
                var item = new ListViewItem(new string[] { sysData._sName, sysData._sData });
                listViewSysData.Items.Add(item);
            }
        }

        /// <summary>
        /// Checks the manager's list rather than the local one; during construction both hold the
        /// same entries. An already configured type is skipped by the early return. Otherwise a new
        /// entry is created, named by the display string from MidChannelData.getContTypeStr, and
        /// appended to both listBoxControl and _oNoSetDispControlList.
        /// </summary>
        private void addNoSetControlList(MidDefs.EnContType enContType)
        {
            string sContType;
            ConfDispControl oConfDispControl;

            for (int i = 0; i < ComDatas._oConfManager._oDispControlList.Count; i++)
            {
                if (ComDatas._oConfManager._oDispControlList[i]._enContType == enContType)
                {
                    return;
                }
            }

            // getContTypeStr fills sContType through ref, which requires the variable to be
            // assigned first.
            sContType = string.Empty;
            MidChannelData.getContTypeStr(enContType, ref sContType);
            listBoxControl.Items.Add(sContType);
            oConfDispControl = new ConfDispControl();
            oConfDispControl._sName = sContType;
            oConfDispControl._enContType = enContType;
            _oNoSetDispControlList.Add(oConfDispControl);
        }

        /// <summary>
        /// Replaces the manager's lists with the local ones and writes the display and system data
        /// configurations in that order. If a DAW file is open, it then rebuilds that file's track
        /// custom list map and tells the main logic to refresh. On any failure the form stays open
        /// and the exception goes to ComOperation.exception.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            XmlTextWriter oXmlTextWriter = null;

            try
            {
                // The lists are assigned before write, so the written configuration reflects the
                // edits.
                ComDatas._oConfManager._oDispControlList = _oDispControlList;
                ComDatas._oConfManager._oSysDataList = _oSysDataList;
                // The writer variable is passed by ref, so the catch below can close whatever
                // writer it holds when an exception is thrown.
                ComDatas._oConfManager.write(ref oXmlTextWriter, ConfManager.EnConfType.EnConfType_DispControl);
                ComDatas._oConfManager.write(ref oXmlTextWriter, ConfManager.EnConfType.EnConfType_SysData);

                // Without an open DAW file there is nothing to refresh, so only the configuration
                // is saved.
                if (ComDatas._oDawFile != null)
                {
                    ComDatas._oDawFile.makeTrckCustomListMap();
                    ComDatas._oMuLogical.childChangeCustom();
                }

                // Reached only when saving and refreshing both succeeded.
                this.Close();
            }
            catch (Exception ex)
            {
                if (oXmlTextWriter != null) oXmlTextWriter.Close();

                ComOperation.exception(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Set is enabled only while an available type is selected.
        /// </summary>
        private void listBoxControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxControl.SelectedItems.Count == 0)
                {
                    buttonDispSet.Enabled = false;
                }
                else
                {
                    buttonDispSet.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Moves the selected available type to the end of the display list. The entry is taken
        /// from _oNoSetDispControlList at the list box's selected index, which works because the
        /// two are kept aligned. It is removed from both at that index and appended to both display
        /// collections.
        /// </summary>
        private void buttonDispSet_Click(object sender, EventArgs e)
        {
            try
            {
                int index;

                index = listBoxControl.SelectedIndex;
                var controlData = _oNoSetDispControlList[index];

                _oNoSetDispControlList.RemoveAt(index);
                listBoxControl.Items.RemoveAt(index);
                listBoxSetControl.Items.Add(controlData._sName);
                _oDispControlList.Add(controlData);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Reverse of buttonDispSet_Click: the entry is removed from both display collections at
        /// its index and appended to the end of the available ones. Returned types therefore no
        /// longer keep their original order.
        /// </summary>
        private void buttonDispRemove_Click(object sender, EventArgs e)
        {
            try
            {
                int index;

                index = listBoxSetControl.SelectedIndex;
                var controlData = _oDispControlList[index];

                _oDispControlList.RemoveAt(index);
                listBoxSetControl.Items.RemoveAt(index);
                listBoxControl.Items.Add(controlData._sName);
                _oNoSetDispControlList.Add(controlData);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Remove and Detail need a selection. Up is disabled on the first item and Down on the
        /// last, which keeps the index arithmetic in the move handlers within range.
        /// </summary>
        private void listBoxSetControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxSetControl.SelectedItems.Count == 0)
                {
                    buttonDispRemove.Enabled = false;
                    buttonDispDetail.Enabled = false;
                    buttonDispUp.Enabled = false;
                    buttonDispDown.Enabled = false;
                }
                else
                {
                    buttonDispRemove.Enabled = true;
                    buttonDispDetail.Enabled = true;

                    if(listBoxSetControl.SelectedIndex == 0)
                    {
                        buttonDispUp.Enabled = false;
                    }
                    else
                    {
                        buttonDispUp.Enabled = true;
                    }

                    if (listBoxSetControl.SelectedIndex == (listBoxSetControl.Items.Count - 1))
                    {
                        buttonDispDown.Enabled = false;
                    }
                    else
                    {
                        buttonDispDown.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Moves the selected entry one place earlier by removing it and reinserting it at index -
        /// 1 in both the list and the list box. For example, with three items and index 2 selected,
        /// the entry is reinserted at 1 and the selection moves to 1, so Up and Down both become
        /// enabled.
        /// </summary>
        private void buttonDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                int index;

                index = listBoxSetControl.SelectedIndex;
                var controlData = _oDispControlList[index];

                _oDispControlList.RemoveAt(index);
                listBoxSetControl.Items.RemoveAt(index);
                _oDispControlList.Insert(index - 1, controlData);
                listBoxSetControl.Items.Insert(index - 1, controlData._sName);
                // Setting the selection raises listBoxSetControl_SelectedIndexChanged, which
                // re-evaluates the button states for the new position.
                listBoxSetControl.SelectedIndex = index - 1;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Mirror of buttonDispUp_Click, moving one place later. Down is disabled on the last item,
        /// so index + 1 is at most the count after removal, which Insert accepts.
        /// </summary>
        private void buttonDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                int index;

                index = listBoxSetControl.SelectedIndex;
                var controlData = _oDispControlList[index];

                _oDispControlList.RemoveAt(index);
                listBoxSetControl.Items.RemoveAt(index);
                _oDispControlList.Insert(index + 1, controlData);
                listBoxSetControl.Items.Insert(index + 1, controlData._sName);
                listBoxSetControl.SelectedIndex = index + 1;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Opens the draw style and color dialog for the selected display entry. The result is not
        /// checked here, because that dialog writes its changes into the entry it was given when
        /// the user presses OK.
        /// </summary>
        private void buttonDispDetail_Click(object sender, EventArgs e)
        {
            try
            {
                int index;

                index = listBoxSetControl.SelectedIndex;
                var oDFConfDispCustomForm = new DFConfDispCustomForm(_oDispControlList[index]);
                oDFConfDispCustomForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void listBoxSetControl_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking empty space leaves no selection, so there would be no entry for the
            // detail dialog.
            if (listBoxSetControl.SelectedItems.Count == 0) return;

            buttonDispDetail_Click(sender, e);
        }

        /// <summary>
        /// A new empty entry is handed to the sys data dialog. It is appended to the list and the
        /// list view only when that dialog returns OK, so cancelling discards it.
        /// </summary>
        private void buttonSysAdd_Click(object sender, EventArgs e)
        {
            try
            {
                var oSysData = new ConfSysData();
                var oDFSysDataCustomForm = new DFConfSysDataCustomForm(oSysData);
                oDFSysDataCustomForm.ShowDialog();

                if (oDFSysDataCustomForm.DialogResult == DialogResult.OK)
                {
                    _oSysDataList.Add(oSysData);
                    var item = new ListViewItem(new string[] { oSysData._sName, oSysData._sData });
                    listViewSysData.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void buttonSysEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int iIndex;

                // MultiSelect is off, so SelectedIndices holds at most one index; this handler
                // expects exactly one.
                iIndex = listViewSysData.SelectedIndices[0];
                var oSysData = _oSysDataList[iIndex];

                var oDFSysDataCustomForm = new DFConfSysDataCustomForm(oSysData);
                oDFSysDataCustomForm.ShowDialog();

                if (oDFSysDataCustomForm.DialogResult == DialogResult.OK)
                {
                    // The row is rebuilt from the entry's _sName and _sData and reselected, so the
                    // edited row stays highlighted.
                    _oSysDataList[iIndex] = oSysData;
                    var item = new ListViewItem(new string[] { oSysData._sName, oSysData._sData });
                    listViewSysData.Items[iIndex] = item;
                    item.Selected = true;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void buttonSysDelete_Click(object sender, EventArgs e)
        {
            int iIndex;

            try
            {
                // Deletion happens only after the user answers Yes; either way, focus returns to
                // the list view.
                if (MessageBox.Show(ComOperation.DF_COMFIRM_DELITE, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    iIndex = listViewSysData.SelectedIndices[0];

                    _oSysDataList.RemoveAt(iIndex);
                    listViewSysData.Items.RemoveAt(iIndex);
                }

                listViewSysData.Focus();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Edit and Delete need a selection. Up is disabled on the first row and Down on the last,
        /// so the move handlers stay within range.
        /// </summary>
        private void listViewSysData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listViewSysData.SelectedItems.Count == 0)
                {
                    buttonSysEdit.Enabled = false;
                    buttonSysDelete.Enabled = false;
                    buttonSysDataDown.Enabled = false;
                    buttonSysDataUp.Enabled = false;
                }
                else
                {
                    buttonSysEdit.Enabled = true;
                    buttonSysDelete.Enabled = true;
                    if (listViewSysData.SelectedIndices[0] == 0)
                    {
                        buttonSysDataUp.Enabled = false;
                    }
                    else
                    {
                        buttonSysDataUp.Enabled = true;
                    }
                    if (listViewSysData.SelectedIndices[0] == (listViewSysData.Items.Count - 1))
                    {
                        buttonSysDataDown.Enabled = false;
                    }
                    else
                    {
                        buttonSysDataDown.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Removes the same entry and ListViewItem at iIndex and reinserts them at iIndex - 1,
        /// keeping list and rows aligned. It then reselects the item and refocuses the list view so
        /// the moved row stays selected.
        /// </summary>
        private void buttonSysDataUp_Click(object sender, EventArgs e)
        {
            try
            {
                int iIndex;

                iIndex = listViewSysData.SelectedIndices[0];
                var oSysData = _oSysDataList[iIndex];
                var item = listViewSysData.Items[iIndex];

                _oSysDataList.RemoveAt(iIndex);
                listViewSysData.Items.RemoveAt(iIndex);
                _oSysDataList.Insert(iIndex - 1, oSysData);
                listViewSysData.Items.Insert(iIndex - 1, item);
                item.Selected = true;
                listViewSysData.Focus();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Same as buttonSysDataUp_Click but reinserting at iIndex + 1. Down is disabled on the
        /// last row, so that position is at most the count after removal.
        /// </summary>
        private void buttonSysDataDown_Click(object sender, EventArgs e)
        {
            try
            {
                int iIndex;

                iIndex = listViewSysData.SelectedIndices[0];
                var oSysData = _oSysDataList[iIndex];
                var item = listViewSysData.Items[iIndex];

                _oSysDataList.RemoveAt(iIndex);
                listViewSysData.Items.RemoveAt(iIndex);
                _oSysDataList.Insert(iIndex + 1, oSysData);
                listViewSysData.Items.Insert(iIndex + 1, item);
                item.Selected = true;
                listViewSysData.Focus();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// Double-clicking a row opens the same edit dialog as the Edit button.
        /// </summary>
        private void listViewSysData_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            buttonSysEdit_Click(sender, e);
        }
    }
}
