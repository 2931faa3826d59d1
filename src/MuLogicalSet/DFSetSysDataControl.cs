/*
 * A user control for editing a name and a block of hex byte data, and for working out a one-byte
 * checksum. In the data box, keystrokes other than hex digits and backspace are blocked. Each
 * change rebuilds the text into dash-separated byte pairs and passes it to the data-change
 * delegate, while name edits go to the name delegate as typed. Six two-character boxes feed the
 * calculate button, and filling one moves focus to the next. The result is (128 minus the sum
 * modulo 128) modulo 128, shown as two hex digits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MuLogical;

namespace MuLogicalSet
{
    public class DFSetSysDataControl : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region デリゲート
        /// <summary>
        /// 名称の変更時イベント
        /// </summary>
        public delegateNameChange _doNameChangeMethod;

        /// <summary>
        /// システムデータの変更時イベント
        /// </summary>
        public delegateSysDataChange _doSysDataChangeMethod;
        #endregion

        /// <summary>
        /// Raised while the data box is being rewritten, so the TextChanged that the rewrite itself
        /// raises returns at once instead of reformatting again.
        /// </summary>
        private bool _isChangeEvntFlg;
        /// <summary>
        /// Length of textBoxSysData.Text after the last rewrite, used to tell a deletion apart.
        /// </summary>
        private int _iPrevSysDataLength;
        private Label label1;
        private Label label2;
        private Label label3;
        private GroupBox groupBox1;
        private Button buttonCalc;
        private TextBox textBoxCheckSumData;
        private Label label4;
        private TextBox textBoxCheckSumData4;
        private TextBox textBoxCheckSumData3;
        private TextBox textBoxCheckSumData2;
        private TextBox textBoxCheckSumData1;
        public TextBox textBoxSysData;
        public TextBox textBoxName;
        private TextBox textBoxCheckSumData6;
        private TextBox textBoxCheckSumData5;

        /// <summary>
        /// Handlers are attached inside InitializeComponent, so the public delegates can be
        /// assigned at any time after construction. While a delegate is null, changes are still
        /// formatted but not reported.
        /// </summary>
        public DFSetSysDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// データが入力された
        /// </summary>
        private void textBoxSysData_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (_isChangeEvntFlg)
                {
                    return;
                }
                _isChangeEvntFlg = true;

                // Dashes already in the text are dropped and rebuilt from the digit count, so the
                // layout is normalized wherever the user typed or deleted.
                string strText = textBoxSysData.Text;

                // 自動置換
                string strTmp = "";
                int iCount = 0;
                foreach (char cNode in strText)
                {
                    if (cNode == '-')
                    {
                        continue;
                    }

                    strTmp += cNode;
                    // A dash follows every second hex digit, counting digits only. For example,
                    // "F043" becomes "F0-43-", so even input ends with a dash unless that dash was
                    // just deleted.
                    if (iCount != 0 && iCount % 2 == 1)
                    {
                        strTmp += "-";
                    }
                    iCount++;
                }
                // A shorter text that no longer ends in a dash means a trailing dash was just
                // deleted. For example, backspace on "F0-" leaves "F0" (length 2 < 3), which
                // rebuilds to "F0-", so the trim restores "F0". Without the trim, the dash could
                // never be removed.
                if (strText.Length < _iPrevSysDataLength && !strText.EndsWith("-") && strTmp.EndsWith("-"))
                {
                    strTmp = strTmp.Substring(0, strTmp.Length - 1);
                }
                // The stored length must be that of the text written back, since the next change
                // compares against it.
                _iPrevSysDataLength = strTmp.Length;
                // This assignment raises TextChanged again, which the flag turns away.
                textBoxSysData.Text = strTmp;
                // Replacing Text moves the caret, so it is placed at the end; an edit in the
                // middle therefore leaves the caret at the end.
                textBoxSysData.SelectionStart = strTmp.Length;

                if (_doSysDataChangeMethod!=null)
                {
                    // Listeners receive the formatted text, dashes included.
                    _doSysDataChangeMethod(strTmp);
                }

                _isChangeEvntFlg = false;
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void textBoxSysData_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key code 8 is backspace and is let through so deletions work. Every other key is
                // swallowed by setting Handled.
                if (('0' <= e.KeyChar && e.KeyChar <= '9') ||
                    ('A' <= e.KeyChar && e.KeyChar <= 'F') ||
                    ('a' <= e.KeyChar && e.KeyChar <= 'f') ||
                    (e.KeyChar == 8))
                {
                    return;
                }

                e.Handled = true;
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                int iCheckSumData1 = 0;
                // A box counts only when it holds exactly two characters, so empty or one-digit
                // boxes add zero. Text that is not hex throws in Parse and lands in the catch
                // block.
                if (textBoxCheckSumData1.Text.Length == 2)
                {
                    iCheckSumData1 = int.Parse(textBoxCheckSumData1.Text,System.Globalization.NumberStyles.HexNumber);
                }

                int iCheckSumData2 = 0;
                if (textBoxCheckSumData2.Text.Length == 2)
                {
                    iCheckSumData2 = int.Parse(textBoxCheckSumData2.Text, System.Globalization.NumberStyles.HexNumber);
                }

                int iCheckSumData3 = 0;
                if (textBoxCheckSumData3.Text.Length == 2)
                {
                    iCheckSumData3 = int.Parse(textBoxCheckSumData3.Text, System.Globalization.NumberStyles.HexNumber);
                }

                int iCheckSumData4 = 0;
                if (textBoxCheckSumData4.Text.Length == 2)
                {
                    iCheckSumData4 = int.Parse(textBoxCheckSumData4.Text,System.Globalization.NumberStyles.HexNumber);
                }

                int iCheckSumData5 = 0;
                if (textBoxCheckSumData5.Text.Length == 2)
                {
                    iCheckSumData5 = int.Parse(textBoxCheckSumData5.Text,System.Globalization.NumberStyles.HexNumber);
                }

                int iCheckSumData6 = 0;
                if (textBoxCheckSumData6.Text.Length == 2)
                {
                    iCheckSumData6 = int.Parse(textBoxCheckSumData6.Text,System.Globalization.NumberStyles.HexNumber);
                }

                // The six values are summed and reduced to 0 to 127. For example, boxes holding
                // "41" and "10" with the rest empty give 65 + 16 = 81.
                int iTmpCheckSum = (iCheckSumData1+ iCheckSumData2+ iCheckSumData3+ iCheckSumData4+ iCheckSumData5+ iCheckSumData6) % 128;
                // This gives 128 - 81 = 47, shown as "2F". A sum that is a multiple of 128 gives
                // 0, shown as "00".
                int iCheckSum = (0x80 - iTmpCheckSum) % 0x80;
                // BitConverter.ToString on a single byte yields two uppercase hex digits with no
                // dash, which is the displayed form.
                byte[] byData = new byte[1];
                byData[0] = (byte)iCheckSum;
                textBoxCheckSumData.Text = BitConverter.ToString(byData);
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The name is passed on at every change, without any formatting.
                if (_doNameChangeMethod != null)
                {
                    _doNameChangeMethod(textBoxName.Text);
                }
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void textBoxCheckSumData1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Reaching two characters hands focus to the next box, so bytes can be typed in
                // one run from box 1 to box 6.
                if (textBoxCheckSumData1.Text.Length == 2)
                {
                    ActiveControl = textBoxCheckSumData2;
                }
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void textBoxCheckSumData2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBoxCheckSumData2.Text.Length == 2)
                {
                    ActiveControl = textBoxCheckSumData3;
                }
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void textBoxCheckSumData3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBoxCheckSumData3.Text.Length == 2)
                {
                    ActiveControl = textBoxCheckSumData4;
                }
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void textBoxCheckSumData4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBoxCheckSumData4.Text.Length == 2)
                {
                    ActiveControl = textBoxCheckSumData5;
                }
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void textBoxCheckSumData5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBoxCheckSumData5.Text.Length == 2)
                {
                    ActiveControl = textBoxCheckSumData6;
                }
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void textBoxCheckSumData6_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBoxCheckSumData6.Text.Length == 2)
                {
                    // After the sixth byte, focus lands on the calculate button.
                    ActiveControl = buttonCalc;
                }
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSetSysDataControl));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSysData = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxCheckSumData6 = new System.Windows.Forms.TextBox();
            this.textBoxCheckSumData5 = new System.Windows.Forms.TextBox();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.textBoxCheckSumData = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxCheckSumData4 = new System.Windows.Forms.TextBox();
            this.textBoxCheckSumData3 = new System.Windows.Forms.TextBox();
            this.textBoxCheckSumData2 = new System.Windows.Forms.TextBox();
            this.textBoxCheckSumData1 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxSysData
            // 
            resources.ApplyResources(this.textBoxSysData, "textBoxSysData");
            this.textBoxSysData.Name = "textBoxSysData";
            this.textBoxSysData.TextChanged += new System.EventHandler(this.textBoxSysData_TextChanged);
            this.textBoxSysData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSysData_KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.textBoxCheckSumData6);
            this.groupBox1.Controls.Add(this.textBoxCheckSumData5);
            this.groupBox1.Controls.Add(this.buttonCalc);
            this.groupBox1.Controls.Add(this.textBoxCheckSumData);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxCheckSumData4);
            this.groupBox1.Controls.Add(this.textBoxCheckSumData3);
            this.groupBox1.Controls.Add(this.textBoxCheckSumData2);
            this.groupBox1.Controls.Add(this.textBoxCheckSumData1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textBoxCheckSumData6
            // 
            resources.ApplyResources(this.textBoxCheckSumData6, "textBoxCheckSumData6");
            this.textBoxCheckSumData6.Name = "textBoxCheckSumData6";
            this.textBoxCheckSumData6.TextChanged += new System.EventHandler(this.textBoxCheckSumData6_TextChanged);
            // 
            // textBoxCheckSumData5
            // 
            resources.ApplyResources(this.textBoxCheckSumData5, "textBoxCheckSumData5");
            this.textBoxCheckSumData5.Name = "textBoxCheckSumData5";
            this.textBoxCheckSumData5.TextChanged += new System.EventHandler(this.textBoxCheckSumData5_TextChanged);
            // 
            // buttonCalc
            // 
            resources.ApplyResources(this.buttonCalc, "buttonCalc");
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // textBoxCheckSumData
            // 
            resources.ApplyResources(this.textBoxCheckSumData, "textBoxCheckSumData");
            this.textBoxCheckSumData.Name = "textBoxCheckSumData";
            this.textBoxCheckSumData.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxCheckSumData4
            // 
            resources.ApplyResources(this.textBoxCheckSumData4, "textBoxCheckSumData4");
            this.textBoxCheckSumData4.Name = "textBoxCheckSumData4";
            this.textBoxCheckSumData4.TextChanged += new System.EventHandler(this.textBoxCheckSumData4_TextChanged);
            this.textBoxCheckSumData4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSysData_KeyPress);
            // 
            // textBoxCheckSumData3
            // 
            resources.ApplyResources(this.textBoxCheckSumData3, "textBoxCheckSumData3");
            this.textBoxCheckSumData3.Name = "textBoxCheckSumData3";
            this.textBoxCheckSumData3.TextChanged += new System.EventHandler(this.textBoxCheckSumData3_TextChanged);
            this.textBoxCheckSumData3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSysData_KeyPress);
            // 
            // textBoxCheckSumData2
            // 
            resources.ApplyResources(this.textBoxCheckSumData2, "textBoxCheckSumData2");
            this.textBoxCheckSumData2.Name = "textBoxCheckSumData2";
            this.textBoxCheckSumData2.TextChanged += new System.EventHandler(this.textBoxCheckSumData2_TextChanged);
            this.textBoxCheckSumData2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSysData_KeyPress);
            // 
            // textBoxCheckSumData1
            // 
            resources.ApplyResources(this.textBoxCheckSumData1, "textBoxCheckSumData1");
            this.textBoxCheckSumData1.Name = "textBoxCheckSumData1";
            this.textBoxCheckSumData1.TextChanged += new System.EventHandler(this.textBoxCheckSumData1_TextChanged);
            this.textBoxCheckSumData1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSysData_KeyPress);
            // 
            // DFSetSysDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxSysData);
            this.Controls.Add(this.label1);
            this.Name = "DFSetSysDataControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
