/*
 * Edits how one display entry is drawn, as a line or a fill, and its ARGB color, through a modal
 * dialog. The constructor loads the entry's current settings into the radio buttons and the color
 * panel, and the panel's click handler changes the color. Only OK writes both back into the entry
 * and sets DialogResult to OK; Cancel leaves the entry unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MuLogical;

namespace MuLogical
{
    public partial class DFConfDispCustomForm : System.Windows.Forms.Form
    {
        ConfDispControl _oConfDispControl;

        public DFConfDispCustomForm(ConfDispControl oConfDispControl)
        {
            _oConfDispControl = oConfDispControl;
            InitializeComponent();
   
            // Any draw type other than Line is shown as Fill, and OK will then save it as Fill.
            if (_oConfDispControl._enEffectDrawType == ConfDispControl.EnEffectDrawType.EnEffectDrawType_Line)
            {
                radioLine.Checked = true;
                radioFill.Checked = false;
            }
            else
            {
                radioLine.Checked = false;
                radioFill.Checked = true;
            }
            // Color.FromArgb throws if any of the four stored components is outside 0 to 255.
            panelColor.BackColor = Color.FromArgb(_oConfDispControl._iDrawA, _oConfDispControl._iDrawR, _oConfDispControl._iDrawG, _oConfDispControl._iDrawB);
        }

        private void panelColor_Click(object sender, EventArgs e)
        {
            try
            {
                // The color dialog starts from the panel's current color, and the panel changes
                // only when that dialog returns OK.
                ColorDialog colorDlalog = new ColorDialog();
                colorDlalog.Color = panelColor.BackColor;
                if (colorDlalog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    panelColor.BackColor = colorDlalog.Color;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (radioLine.Checked)
                {
                    _oConfDispControl._enEffectDrawType = ConfDispControl.EnEffectDrawType.EnEffectDrawType_Line;
                }
                else
                {
                    _oConfDispControl._enEffectDrawType = ConfDispControl.EnEffectDrawType.EnEffectDrawType_Fill;
                }
                // Each component is a byte from 0 to 255, read back from the panel's color.
                _oConfDispControl._iDrawA = panelColor.BackColor.A;
                _oConfDispControl._iDrawR = panelColor.BackColor.R;
                _oConfDispControl._iDrawG = panelColor.BackColor.G;
                _oConfDispControl._iDrawB = panelColor.BackColor.B;

                // The caller can read DialogResult to tell that the entry was changed.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
    }
}
