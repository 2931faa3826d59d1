/*
 * A user control that edits one position in two ways: as a raw time, and as a measure, spur and
 * rest triple, kept in step through the DawFile given to setMidFile. Editing the time converts it
 * to the triple, and editing any part of the triple converts back to time. Spur and rest wrap into
 * the neighbouring spur or measure at their limits. Each path reports the resulting time to the
 * time-change delegate, and a shared flag stops assignments made in code from re-entering the
 * handlers. Until setMidFile is called, the value-changed handlers do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MuLogical;

namespace MuLogicalSet
{
    public class DFSetTimeControl : UserControl
    {
        /// <summary>
        /// Supplies the conversions between time and measure position. Each handler returns early
        /// while it is null.
        /// </summary>
        private MuLogical.DawFile _oDawFile;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public delegateTimeChange _doTimeChangeMethod;
        /// <summary>
        /// Raised while values are assigned in code, so the ValueChanged events those assignments
        /// raise return without recomputing.
        /// </summary>
        private bool _isChangeEvntFlg;
        private Label label1;
        private GroupBox groupBox1;
        public NumericUpDown numericTime;
        private Label label2;
        public NumericUpDown numericMeasure;
        public NumericUpDown numericSpur;
        public NumericUpDown numericRest;
        private GroupBox groupBox2;

        //--------------------------------------------------------
        // function

        public DFSetTimeControl()
        {
            InitializeComponent();
        }

        public void setMidFile(MuLogical.DawFile oDawFile)
        {
            _oDawFile = oDawFile;
        }

        /// <summary>
        /// 時刻の設定
        /// </summary>
        public void setTime(long lTime)
        {
            // The flag is raised first, because assigning numericTime and the three measure boxes
            // fires their ValueChanged handlers.
            _isChangeEvntFlg = true;
            numericTime.Value = lTime;
            setMeasure(lTime);
            if (_doTimeChangeMethod != null)
            {
                _doTimeChangeMethod( lTime);
            }
            _isChangeEvntFlg = false;
        }

        /// <summary>
        /// 時刻の設定
        /// </summary>
        private void setTime()
        {
            // Converts the current triple back into a time, then shows and reports it. Callers
            // must already hold the flag, since writing numericTime would otherwise run
            // numericTime_ValueChanged and convert back again.
            int iMeasure = (int)numericMeasure.Value;
            int iSpur = (int)numericSpur.Value;
            int iRest = (int)numericRest.Value;

            long lTime = 0;
            _oDawFile.getTimeFromMeasure(iMeasure, iSpur, iRest, ref lTime);

            numericTime.Value = lTime;
            if (_doTimeChangeMethod != null)
            {
                _doTimeChangeMethod(lTime);
            }
        }

        /// <summary>
        /// scurとrestの最大値を指定
        /// </summary>
        /// <param name="lTime"></param>
        private void setMaxValue(long lTime)
        {
            int iSpur = 0;
            int iRest = 0;

            _oDawFile.getMeasureSize(ref iSpur, ref iRest, lTime);

            // Each limit is set one above the size returned, so reaching Maximum means the value
            // has stepped past the last valid position. The handlers below treat Maximum as a
            // signal to wrap.
            numericSpur.Maximum = iSpur + 1;
            numericRest.Maximum = iRest + 1;
        }

        /// <summary>
        /// 時刻情報の設定
        /// </summary>
        private void setMeasure(long lTime)
        {
            // Limits are refreshed before the values are assigned, because NumericUpDown throws
            // when Value exceeds Maximum.
            setMaxValue(lTime);
            int iMeasure = 0;
            int iSpur = 0;
            int iRest = 0;
            _oDawFile.getMeasurePos(ref iMeasure, ref iSpur, ref iRest, lTime);
            numericMeasure.Value = iMeasure;
            numericSpur.Value = iSpur;
            numericRest.Value = iRest;
        }

        private void numericMeasure_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_oDawFile == null || _isChangeEvntFlg)
                {
                    return;
                }
                _isChangeEvntFlg = true;

                // The time is recomputed first, and the limits are then read at that new time,
                // since getMeasureSize depends on the time.
                setTime();
                setMaxValue((long)numericTime.Value);

                _isChangeEvntFlg = false;
            }
            catch (Exception oExp)
            {
                ComOperation.exception(oExp);
            }
        }

        private void numericSpur_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_oDawFile == null || _isChangeEvntFlg)
                {
                    return;
                }
                _isChangeEvntFlg = true;

                // Reaching the sentinel rolls into spur 1 of the next measure. For example, with 4
                // spurs (Maximum 5), stepping 4 to 5 gives measure + 1, spur 1. The limits are
                // read at the current time plus one time-base unit from the options.
                if (numericSpur.Value == numericSpur.Maximum)
                {
                    numericMeasure.Value = numericMeasure.Value + 1;
                    setMaxValue((long)numericTime.Value + ComDatas._oConfManager._oOption._usTimeBase);
                    numericSpur.Value = 1;
                }
                else if (numericSpur.Value == 0 && numericMeasure.Value == 1 )
                {
                    // Stepping below spur 1 in measure 1 is held at 1, as there is no earlier
                    // measure.
                    numericSpur.Value = 1;
                }
                else if (numericSpur.Value == 0&& numericMeasure.Value > 1)
                {
                    // Below spur 1 in a later measure, the position wraps to the previous
                    // measure's last spur, Maximum - 1, using limits read one time-base unit
                    // before the current time.
                    numericMeasure.Value = numericMeasure.Value - 1;
                    setMaxValue((long)numericTime.Value - ComDatas._oConfManager._oOption._usTimeBase);
                    numericSpur.Value = numericSpur.Maximum - 1;
                }

                setTime();

                _isChangeEvntFlg = false;
            }
            catch (Exception oExp)
            {
                // The flag is also cleared here, so a failed conversion does not leave this
                // control's handlers turned away for good.
                _isChangeEvntFlg = false;
                ComOperation.exception(oExp);
            }
        }

        private void numericRest_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_oDawFile == null || _isChangeEvntFlg)
                {
                    return;
                }
                _isChangeEvntFlg = true;

                // Reaching the sentinel resets rest to 0 and carries into the spur. From the last
                // spur (Maximum - 1), it carries into spur 1 of the next measure.
                if (numericRest.Value == numericRest.Maximum)
                {
                    numericRest.Value = 0;
                    if (numericSpur.Value == numericSpur.Maximum - 1 )
                    {
                        numericMeasure.Value = numericMeasure.Value + 1;
                        setMaxValue((long)numericTime.Value + 1);
                        numericSpur.Value = 1;
                    }
                    else
                    {
                        numericSpur.Value = numericSpur.Value + 1;
                    }
                   
                }
                else if (numericRest.Value == -1 && numericMeasure.Value == 1 && numericSpur.Value == 1)
                {
                    // Going below 0 at measure 1, spur 1 is held at 0, the earliest position.
                    numericRest.Value = 0;
                }
                else if (numericRest.Value == -1)
                {
                    // Otherwise -1 borrows from the previous spur, or from the previous measure's
                    // last spur when on spur 1. Rest then becomes Maximum - 1, from whatever
                    // limits are current at that point.
                    if (numericSpur.Value == 1)
                    {
                        numericMeasure.Value = numericMeasure.Value - 1;
                        setMaxValue((long)numericTime.Value - 1);
                        numericSpur.Value = numericSpur.Maximum - 1;
                    }
                    else
                    {
                        numericSpur.Value = numericSpur.Value - 1;
                    }
                    numericRest.Value = numericRest.Maximum - 1;
                }

                setTime();

                _isChangeEvntFlg = false;
            }
            catch (Exception oExp)
            {
                _isChangeEvntFlg = false;
                ComOperation.exception(oExp);
            }
        }

        private void numericTime_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_oDawFile == null || _isChangeEvntFlg)
                {
                    return;
                }
                _isChangeEvntFlg = true;

                // Editing the raw time rebuilds the whole triple and its limits from the DawFile,
                // then reports the time.
                setMeasure((long)numericTime.Value);
                if (_doTimeChangeMethod != null)
                {
                    _doTimeChangeMethod((long)numericTime.Value);
                }

                _isChangeEvntFlg = false;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSetTimeControl));
            this.numericMeasure = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericRest = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericSpur = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericTime = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericMeasure)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpur)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTime)).BeginInit();
            this.SuspendLayout();
            // 
            // numericMeasure
            // 
            resources.ApplyResources(this.numericMeasure, "numericMeasure");
            this.numericMeasure.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericMeasure.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericMeasure.Name = "numericMeasure";
            this.numericMeasure.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericMeasure.ValueChanged += new System.EventHandler(this.numericMeasure_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.numericRest);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericSpur);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericMeasure);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numericRest
            // 
            resources.ApplyResources(this.numericRest, "numericRest");
            this.numericRest.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.numericRest.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericRest.Name = "numericRest";
            this.numericRest.ValueChanged += new System.EventHandler(this.numericRest_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericSpur
            // 
            resources.ApplyResources(this.numericSpur, "numericSpur");
            this.numericSpur.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericSpur.Name = "numericSpur";
            this.numericSpur.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericSpur.ValueChanged += new System.EventHandler(this.numericSpur_ValueChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.numericTime);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numericTime
            // 
            resources.ApplyResources(this.numericTime, "numericTime");
            this.numericTime.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericTime.Name = "numericTime";
            this.numericTime.ValueChanged += new System.EventHandler(this.numericTime_ValueChanged);
            // 
            // DFSetTimeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "DFSetTimeControl";
            ((System.ComponentModel.ISupportInitialize)(this.numericMeasure)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpur)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
