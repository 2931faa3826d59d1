/*
 * Edits one saved ConfSysData entry in place: the constructor copies the entry's name and data
 * into the embedded DFSetSysDataControl and routes both of that control's change delegates to
 * changeEvnt, which gates the OK button. OK writes the name and the formatted data back into the
 * same object the caller passed in, then closes with DialogResult.OK. Cancel closes with
 * DialogResult.Cancel without touching the object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MuLogicalMid;
using MuLogicalSet;

namespace MuLogical
{
    public partial class DFConfSysDataCustomForm : Form
    {
        public ConfSysData _oConfSysData;

        public DFConfSysDataCustomForm(ConfSysData oConfSysData)
        {
            _oConfSysData = oConfSysData;
            InitializeComponent();

            // Both delegate types point at the same handler, which ignores its argument and
            // rereads both text boxes.
            delegateNameChange doNameChange = new delegateNameChange(changeEvnt);
            delegateSysDataChange doSysDataChange = new delegateSysDataChange(changeEvnt);
            dfSetSysDataControl1._doNameChangeMethod = doNameChange;
            dfSetSysDataControl1._doSysDataChangeMethod = doSysDataChange;

            // 名前表示
            if (oConfSysData._sData.Length != 0)
            {
                // "BF " 3文字取る
                string sData2 = oConfSysData._sData.Remove(0, 3);
                dfSetSysDataControl1.textBoxSysData.Text = sData2;
            }
            if (oConfSysData._sName.Length != 0)
            {
                dfSetSysDataControl1.textBoxName.Text = oConfSysData._sName;
            }
        }
        private void changeEvnt(String sText)
        {
            // A name is required, and the data text must have at least two characters.
            if ((dfSetSysDataControl1.textBoxName.Text.Length != 0) && (dfSetSysDataControl1.textBoxSysData.Text.Length >= 2))
            {
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The caller's object is changed directly, and the name is assigned before
                // setDataFormat runs, so if formatting throws, the name is already updated but
                // DialogResult stays unset.
                _oConfSysData._sName = dfSetSysDataControl1.textBoxName.Text;
                _oConfSysData._sData = MidSysData.setDataFormat(dfSetSysDataControl1.textBoxSysData.Text);
                // Setting DialogResult before Close is what a ShowDialog caller reads to tell OK
                // from Cancel.
                this.DialogResult = DialogResult.OK;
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
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception excp)
            {
                ComOperation.exception(excp);
            }
        }
    }
}
