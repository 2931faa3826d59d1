/*
 * Adds or edits a system-data event on one track. The constructor wires the data control's change
 * delegates to checkEnabled, attaches the time control to the current file, fills the list from
 * the saved ConfSysData entries, and preloads time and data when an existing MidSysData is passed.
 * Two radio modes choose the data source: a saved entry picked from the list, or newly typed data,
 * which Register can also save as a named entry. Set builds a new MidSysData and hands it to
 * ComDatas.Do together with the original. Both the do and undo calls use the same delegate, with
 * the old and new events in opposite order.
 */
using System;
using System.Windows.Forms;
using MuLogicalMid;

namespace MuLogical
{
    public partial class DFSetSysDataForm : Form
    {
        /// <summary>
        /// Event being edited, or null when a new one is being added; buttonSet_Click uses this to
        /// pick the add or edit label.
        /// </summary>
        private MidSysData _oMidOrgSysData;
        /// <summary>
        /// Track passed as the first argument in both the do and undo arrays.
        /// </summary>
        private DawTrckData _oMidTrckData;

        public DFSetSysDataForm(DawTrckData oTrckData, MidSysData oMidSysData)
        {
            _oMidTrckData = oTrckData;
            _oMidOrgSysData = oMidSysData;
            InitializeComponent();

            // デリゲート設定
            MuLogicalSet.delegateNameChange doNameChange = new MuLogicalSet.delegateNameChange(changeEvnt);
            MuLogicalSet.delegateSysDataChange doSysDataChange = new MuLogicalSet.delegateSysDataChange(changeEvnt);
            dfSetSysDataControl1._doNameChangeMethod = doNameChange;
            dfSetSysDataControl1._doSysDataChangeMethod = doSysDataChange;

            // 時間設定
            dfSetTimeControl1.setMidFile(ComDatas._oDawFile);

            // リスト設定
            foreach (ConfSysData oConfSysData in ComDatas._oConfManager._oSysDataList)
            {
                // Rows are added in the same order as _oSysDataList, which buttonSet_Click relies
                // on when it maps the selected row index back into that list.
                ListViewItem oItem1 = new ListViewItem(new string[] { oConfSysData._sName, oConfSysData._sData });
                listViewSysData.Items.Add(oItem1);
            }

            if (_oMidOrgSysData != null)
            {
                dfSetTimeControl1.setTime(_oMidOrgSysData._lTime);
                string data1 = "";
                string data2 = "";
                // getTypeStr fills two strings; only the second is shown, and its first three
                // characters are dropped before it goes into the text box.
                _oMidOrgSysData.getTypeStr(ref data1, ref data2);

                dfSetSysDataControl1.textBoxSysData.Text = data2.Substring(3);

            }
            else
            {
                dfSetTimeControl1.setTime(0);
            }
        }

        /// <summary>
        /// In list mode, Register is off and Set needs a selected row. In new mode, a name plus at
        /// least two data characters enables both buttons. Data alone enables only Set, because a
        /// saved entry needs a name. Otherwise both buttons are off.
        /// </summary>
        private void checkEnabled()
        {
            if (radioButtonList.Checked == true)
            {
                buttonRegist.Enabled = false;

                // 選択されているかどうか
                if (listViewSysData.SelectedIndices.Count > 0)
                {
                    buttonSet.Enabled = true;
                }
                else
                {
                    buttonSet.Enabled = false;
                }
            }
            else
            {
                if ((dfSetSysDataControl1.textBoxName.Text.Length != 0) && (dfSetSysDataControl1.textBoxSysData.Text.Length >= 2))
                {
                    buttonRegist.Enabled = true;
                    buttonSet.Enabled = true;
                }
                else if (dfSetSysDataControl1.textBoxSysData.Text.Length >= 2)
                {
                    buttonRegist.Enabled = false;
                    buttonSet.Enabled = true;
                }
                else
                {
                    buttonRegist.Enabled = false;
                    buttonSet.Enabled = false;
                }
            }
        }
        private void changeEvnt(String sText)
        {
            checkEnabled();
        }

        /// <summary>
        /// The two radio buttons sit in different group boxes, so WinForms does not uncheck one
        /// when the other is checked; each Click handler clears the other itself and swaps which
        /// input is enabled.
        /// </summary>
        private void radioButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                if (radioButtonList.Checked == true)
                {
                    radioButtonNew.Checked = false;
                    listViewSysData.Enabled = true;
                    dfSetSysDataControl1.Enabled = false;
                    checkEnabled();
                    listViewSysData.Focus();
                }
            }
            catch (Exception excp)
            {
                ComOperation.exception(excp);
            }
        }

        private void radioButtonNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (radioButtonNew.Checked == true)
                {
                    radioButtonList.Checked = false;
                    listViewSysData.Enabled = false;
                    dfSetSysDataControl1.Enabled = true;
                    checkEnabled();
                }
            }
            catch (Exception excp)
            {
                ComOperation.exception(excp);
            }
        }

        private void listViewSysData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                checkEnabled();
            }
            catch (Exception excp)
            {
                ComOperation.exception(excp);
            }
        }

        // 登録ボタン
        private void buttonRegist_Click(object sender, EventArgs e)
        {
            // write receives the writer by ref; the catch closes it only if write had already
            // assigned it before failing.
            System.Xml.XmlTextWriter writer = null;
            try
            {
                ConfSysData oConfSysData = new ConfSysData();
                oConfSysData._sName = dfSetSysDataControl1.textBoxName.Text;
                oConfSysData._sData = MidSysData.setDataFormat(dfSetSysDataControl1.textBoxSysData.Text);

                // オプションに追加
                ComDatas._oConfManager._oSysDataList.Add(oConfSysData);
                ComDatas._oConfManager.write(ref writer, ConfManager.EnConfType.EnConfType_SysData);

                // リスト設定
                ListViewItem oItem1 = new ListViewItem(new string[] { oConfSysData._sName, oConfSysData._sData });
                listViewSysData.Items.Add(oItem1);
            }
            catch (Exception excp)
            {
                if (writer != null)
                {
                    writer.Close();
                }
                ComOperation.exception(excp);
            }
        }

        // 設定ボタン
        private void buttonSet_Click(object sender, EventArgs e)
        {
            try
            {
                String sDoStr = "";

                // 新規と変更
                if (_oMidOrgSysData == null)
                {
                    sDoStr = MidDefs.DF_DO_MIDI_EVNT_ADD;
                }
                else
                {
                    sDoStr = MidDefs.DF_DO_MIDI_EVNT_EDIT;
                }

                MidSysData oMidSysData = new MidSysData(ComDatas._oDawFile);
                // numericTime holds a decimal, which is truncated to a long tick time.
                oMidSysData._lTime = (long)dfSetTimeControl1.numericTime.Value;
                if (radioButtonList.Checked == true)
                {
                    // checkEnabled enables Set in list mode only when a row is selected, so
                    // SelectedIndices[0] exists here.
                    int index = listViewSysData.SelectedIndices[0];
                    ConfSysData oConfSysData = ComDatas._oConfManager._oSysDataList[index];
                    oMidSysData.setDataFromStr(oConfSysData._sData);
                }
                else
                {
                    string data2 = MidSysData.setDataFormat(dfSetSysDataControl1.textBoxSysData.Text);
                    oMidSysData.setDataFromStr(data2);

                }

                // データセット
                delegateSetMidEvnt delSetMidEvnt = new delegateSetMidEvnt(ComDatas.doSetMidEvnt);
                // Do gets (track, original, new) and undo gets (track, new, original); the
                // original is null when adding.
                object[] oObjectDo = new object[3];
                oObjectDo[0] = _oMidTrckData;
                oObjectDo[1] = _oMidOrgSysData;
                oObjectDo[2] = oMidSysData;
                object[] oObjectUndo = new object[3];
                oObjectUndo[0] = _oMidTrckData;
                oObjectUndo[1] = oMidSysData;
                oObjectUndo[2] = _oMidOrgSysData;
                ComDatas.Do(delSetMidEvnt, oObjectDo, delSetMidEvnt, oObjectUndo, sDoStr);

                // Only Close is called here, with no DialogResult set; the change itself was
                // already applied through ComDatas.Do.
                Close();
            }
            catch (Exception excp)
            {
                ComOperation.exception(excp);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception excp)
            {
                ComOperation.exception(excp);
            }
        }
    }
}
