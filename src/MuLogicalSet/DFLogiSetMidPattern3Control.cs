/*
 * Shows a scale-type combo box over a small score preview. Picking an entry takes the scale type
 * at the same index in the parent's _enScaleTypeList and draws it with the chord's root, both here
 * and on the parent's score. The parent then checks the scale notes.
 */
using System;
using System.Windows.Forms;
using SysaZo;

namespace MuLogicalSet
{
    public partial class DFLogiSetMidPattern3Control : UserControl
    {
        MuLogical.DFLogiSetMidPatternDataForm _oParent;
        public bool _isChangeEvntFlg;

        public DFLogiSetMidPattern3Control(MuLogical.DFLogiSetMidPatternDataForm oParent)
        {
            _oParent = oParent;

            InitializeComponent();

            // Scale drawing mode is set before any paint.
            dfLogiScoreControl1.setDrawType(MuLogicalWpf.DFLogiScoreControl.EnDrawType.EnDrawType_Scale);
            dfLogiScoreControl1._iRate = 75;
        }

        private void comboBoxScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isChangeEvntFlg)
                {
                    // -1 means nothing is selected, which would be an invalid list index. The
                    // combo items must line up with _enScaleTypeList.
                    if (comboBoxScaleType.SelectedIndex != -1)
                    {
                        LGTheoryDefs.EnScaleType enScaleType = _oParent._oChordData._enScaleTypeList[comboBoxScaleType.SelectedIndex];

                        dfLogiScoreControl1.setScaleType(enScaleType, _oParent._oChordData._iRootNo);

                        dfLogiScoreControl1.paint();

                        _oParent.dfLogiScoreControl1.setScaleType(enScaleType, _oParent._oChordData._iRootNo);

                        _oParent.dfLogiScoreControl1.paint();

                        _oParent.checkScaleNote();
                    }
                }
            }
            catch (Exception ex)
            {
                MuLogical.ComOperation.exception(ex);
            }
        }
    }
}
