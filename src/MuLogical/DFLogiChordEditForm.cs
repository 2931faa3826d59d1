/*
 * Edits one chord in a fixed-size dialog. The constructor builds a working LGChordData from the
 * chord passed in, loads every control from it, and exposes it as _oEditChordData for the caller
 * to read. Each user change (chord type, 7th, scale, tensions, omitted tones, slash bass, length)
 * writes into that chord data, re-derives _oChordMaking from it, then refreshes the name labels,
 * the dependent controls and the two hosted score views. Handlers check _isLoad, which stays false
 * until the constructor ends, and the tension, omit, 7th and scale handlers also check
 * _isChangeEvntFlg, which is held true while code sets controls, so those changes are not taken as
 * edits. The form registers with ComDatas._oPlayControlMgr on creation, clears that on closing,
 * and disables its play buttons when playback starts until setMusicPlaySet enables them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SysaZo;
using MuLogicalWpf;
using static SysaZo.LGTheoryDefs;

namespace MuLogical
{
  //--------------------------------------------------------------------------------------------------

  public class DFLogiChordEditForm : Form
  {
    // private
    private bool _isLoad;

    // public
    public LGChordData _oEditChordData;
    /// <summary>
    /// Derived view of _oEditChordData from getChordMaking. The name labels, the 7th radios and the
    /// tension checks are read from it, so it is reassigned after each change to the chord data;
    /// until then it describes the earlier state.
    /// </summary>
    public LGChordMaking _oChordMaking;

    // private
    private bool _isChangeEvntFlg;

    //--------------------------------------------------------------------------------------------------

    public DFLogiChordEditForm(LGChordData oChordData)
    {
      // Registers this form with the play control manager; DFLogiChordEditForm_FormClosing sets
      // the reference back to null.
      ComDatas._oPlayControlMgr._oDFLogiChordEditForm = this;

      // Edits go to this new instance, built from the chord passed in, not to the argument object.
      _oEditChordData = new LGChordData(oChordData);
      _oChordMaking = _oEditChordData.getChordMaking();

      // Must run before any control field is used, because it creates the controls and wires all
      // the event handlers.
      InitializeComponent();

      // The first view draws the chord and the second the scale, both from the same edit chord
      // data; later edits only call paint on them.
      dfLogiScoreControl1.setDrawType(DFLogiScoreControl.EnDrawType.EnDrawType_Chord);
      dfLogiScoreControl1._oChordData = _oEditChordData;
      dfLogiScoreControl1._dDefaultKeyMiddleHeight = 80;

      dfLogiScoreControl2.setDrawType(DFLogiScoreControl.EnDrawType.EnDrawType_Scale);
      dfLogiScoreControl2._oChordData = _oEditChordData;
      dfLogiScoreControl2._iRate = 75;

      // Name labels come first because they only need _oChordMaking, which is already set.
      setChordName();

      // Time length combo init
      if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase * 4)
      {
        // Selects the length entry from the chord's length as a multiple of the configured time
        // base. With a base of 480 the lengths 1920, 1440, 960, 720, 640, 480, 360, 320, 240, 180,
        // 160, 120, 80 and 60 select indexes 0 to 13 in that order.
        // comboBoxTimeLength_SelectedIndexChanged converts the index back through
        // LGChordData.getTimeLengthFromCombo, so both mappings must list the same lengths in the
        // same order.
        comboBoxTimeLength.SelectedIndex = 0;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase * 3)
      {
        comboBoxTimeLength.SelectedIndex = 1;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase * 2)
      {
        comboBoxTimeLength.SelectedIndex = 2;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase * 1.5)
      {
        // Multiplying by 1.5 makes this a floating point comparison; it matches only when the
        // product is a whole number equal to the length, e.g. a base of 480 against 720.
        comboBoxTimeLength.SelectedIndex = 3;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase * 4 / 3)
      {
        comboBoxTimeLength.SelectedIndex = 4;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase)
      {
        comboBoxTimeLength.SelectedIndex = 5;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase / 4 * 3)
      {
        // Integer division happens before the multiply, so a base of 100 gives 100 / 4 = 25, times
        // 3 = 75, and for index 9 100 / 8 = 12, times 3 = 36 rather than 37.5.
        comboBoxTimeLength.SelectedIndex = 6;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase * 2 / 3)
      {
        comboBoxTimeLength.SelectedIndex = 7;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase / 2)
      {
        comboBoxTimeLength.SelectedIndex = 8;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase / 8 * 3)
      {
        comboBoxTimeLength.SelectedIndex = 9;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase / 3)
      {
        comboBoxTimeLength.SelectedIndex = 10;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase / 4)
      {
        comboBoxTimeLength.SelectedIndex = 11;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase / 2 / 3)
      {
        comboBoxTimeLength.SelectedIndex = 12;
      }
      else if (_oEditChordData._lTimeLength == ComDatas._oConfManager._oOption._usTimeBase / 8)
      {
        // If no case matches, SelectedIndex is left as set by the designer, which sets none, so
        // the combo shows no selection.
        comboBoxTimeLength.SelectedIndex = 13;
      }

      // Arti Name
      {
        // getArtiStr returns a channel and a text through its ref arguments; only the text is
        // shown here, prefixed with "on ".
        ushort usChannel = 0;
        string strArtiStr = "";
        ComUtil.getArtiStr((short)_oEditChordData._iArtiNum, _oEditChordData._isMinor, ref usChannel, ref strArtiStr);
        labelArtiName.Text = "on " + strArtiStr;
      }

      // Fract Setting
      if (_oEditChordData._iFractNo != -1)
      {
        // Only the value modulo 12 picks the radio, so 14 selects D the same as 2. A negative
        // value other than -1 matches no case and leaves every bass radio unchecked.
        switch (_oEditChordData._iFractNo % 12)
        {
          case 0: radioFractC.Checked = true; break;
          case 1: radioFractCPlus.Checked = true; break;
          case 2: radioFractD.Checked = true; break;
          case 3: radioFractDPlus.Checked = true; break;
          case 4: radioFractE.Checked = true; break;
          case 5: radioFractF.Checked = true; break;
          case 6: radioFractFPlus.Checked = true; break;
          case 7: radioFractG.Checked = true; break;
          case 8: radioFractGPlus.Checked = true; break;
          case 9: radioFractA.Checked = true; break;
          case 10: radioFractAPlus.Checked = true; break;
          case 11: radioFractB.Checked = true; break;
        }
      }
      else
      {
        // -1 marks a chord with no separate bass note.
        radioFractNone.Checked = true;
      }

      // Chord Type
      comboBoxChordType.SelectedIndex = (int)_oEditChordData._enChordType;

      radio7thMinor.Enabled = true;
      radio7thMajor.Enabled = true;

      if (_oEditChordData._enChordType == EnChordType.EnChordType_Major6)
      {
        radio7thMinor.Enabled = false;
        radio7thMajor.Enabled = false;
      }
      else if (_oEditChordData._enChordType == EnChordType.EnChordType_Dim)
      {
        radio7thMinor.Enabled = false;
      }
      else if (_oEditChordData._enChordType == EnChordType.EnChordType_Minor_Minus5)
      {
        radio7thMajor.Enabled = false;
      }

      // Sets the 7th radio under _isChangeEvntFlg after the enable rules above, so the radio
      // handlers ignore it.
      set7th();

      // setScale fills the scale combo before setTensionPermission computes which tension boxes to
      // enable.
      setScale();
      setTensionPermission();

      // Restores the tension checks from the chord. This must follow setTensionPermission, which
      // clears every tension box first; because _isLoad is still false, these changes do not reach
      // checkBoxTension_CheckedChanged. A box is checked here even if setTensionPermission left it
      // disabled.
      if (_oChordMaking._isTensionMinus9) checkBoxMinus9.Checked = true;
      if (_oChordMaking._isTension9) checkBox9.Checked = true;
      if (_oChordMaking._isTensionPlus9) checkBoxPlus9.Checked = true;
      if (_oChordMaking._isTension11) checkBox11.Checked = true;
      if (_oChordMaking._isTensionPlus11) checkBoxPlus11.Checked = true;
      if (_oChordMaking._isTensionMinus13) checkBoxMinus13.Checked = true;
      if (_oChordMaking._isTension13) checkBox13.Checked = true;

      // Checks the omit boxes for chord tones the chord data does not contain.
      setOmitTone();

      // Must stay the last statement; every handler relies on it being false during loading.
      _isLoad = true; // !!!IMPORTANT MUST
    }

    //--------------------------------------------------------------------------------------------------

    delegate void delegateSetMusicPlaySet();
    /// <summary>
    /// Enables the play buttons again after buttonPlay_Click or buttonScalePlay_Click disabled
    /// them. When called off the UI thread it calls itself through Invoke with no arguments and
    /// returns, so control access only happens on the thread that owns the form.
    /// </summary>
    public void setMusicPlaySet()
    {
      if (InvokeRequired)
      {
        delegateSetMusicPlaySet oD = new delegateSetMusicPlaySet(setMusicPlaySet);
        Invoke(oD, new object[] { });
        return;
      }

      buttonPlay.Enabled = true;

      // Scale play needs a selected scale, because buttonScalePlay_Click plays the scale held by
      // the scale view.
      if (comboBoxScaleType.SelectedIndex != -1)
      {
        buttonScalePlay.Enabled = true;
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void setChordName()
    {
      string strChordName = "", strSubChordName = "", strOnChordName = "", strSubOnChordName = "", strOmitToneStr = "";
      // getChordName returns all five parts through its ref arguments; the omit text is placed
      // after the chord name in both labels.
      _oChordMaking.getChordName(ref strChordName, ref strSubChordName, ref strOnChordName, ref strSubOnChordName, ref strOmitToneStr);
      // An empty on chord name gives a plain name; otherwise the slash form is built, e.g. "C7",
      // "" and "E" give "C7/E". labelChord2 shows the sub name in the same layout.
      if (strOnChordName.Length == 0)
      {
        labelChord.Text = strChordName + strOmitToneStr;
        labelChord2.Text = strSubChordName + strOmitToneStr;
      }
      else
      {
        labelChord.Text = strChordName + strOmitToneStr + "/" + strOnChordName;
        labelChord2.Text = strSubChordName + strOmitToneStr + "/" + strSubOnChordName;
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void set7th()
    {
      // Checking one radio raises CheckedChanged on it and on the one it unchecks; the flag makes
      // both handlers return.
      _isChangeEvntFlg = true;

      // If the chord reports both a minor and a major 7th, the minor radio wins.
      if (_oChordMaking._isToneMinor7) radio7thMinor.Checked = true;
      else if (_oChordMaking._isToneMajor7) radio7thMajor.Checked = true;
      else radio7thNone.Checked = true;

      _isChangeEvntFlg = false;
    }

    //--------------------------------------------------------------------------------------------------

    private void setScale()
    {
      _isChangeEvntFlg = true;

      // Fills the combo for this chord and selects an entry. The selected index is then used in
      // _enScaleTypeList, so the combo items and that list must be in the same order.
      LGScale.setScaleNameToCombo(comboBoxScaleType, _oEditChordData);

      if (comboBoxScaleType.SelectedIndex != -1)
      {
        EnScaleType enType = _oEditChordData._enScaleTypeList[comboBoxScaleType.SelectedIndex];
        dfLogiScoreControl1.setScaleType(enType, _oEditChordData._iRootNo);
        dfLogiScoreControl2.setScaleType(enType, _oEditChordData._iRootNo);
        buttonScalePlay.Enabled = true;
      }
      else
      {
        dfLogiScoreControl1.setScaleType(EnScaleType.EnScaleType_None, _oEditChordData._iRootNo);
        dfLogiScoreControl2.setScaleType(EnScaleType.EnScaleType_None, _oEditChordData._iRootNo);
        buttonScalePlay.Enabled = false;
      }

      // During construction only the type is set here and the scale view is not repainted.
      if (_isLoad) dfLogiScoreControl2.paint();

      _isChangeEvntFlg = false;
    }

    //--------------------------------------------------------------------------------------------------

    private void setTensionPermission()
    {
      // Clears and disables all seven tension boxes, then enables only the tensions
      // getPermissionTension allows for the chord's current scale. It does not re-check anything,
      // so callers that must keep existing tensions restore the checks afterwards, as the
      // constructor does.
      _isChangeEvntFlg = true;

      checkBoxMinus9.Checked = false;
      checkBox9.Checked = false;
      checkBoxPlus9.Checked = false;
      checkBox11.Checked = false;
      checkBoxPlus11.Checked = false;
      checkBoxMinus13.Checked = false;
      checkBox13.Checked = false;

      checkBoxMinus9.Enabled = false;
      checkBox9.Enabled = false;
      checkBoxPlus9.Enabled = false;
      checkBox11.Enabled = false;
      checkBoxPlus11.Enabled = false;
      checkBoxMinus13.Enabled = false;
      checkBox13.Enabled = false;

      EnScaleType enType = EnScaleType.EnScaleType_None;
      // The scale comes from the stored _iScaleTypeIndex, not from the combo, so
      // comboBoxScaleType_SelectedIndexChanged stores the new index before calling this.
      if (_oEditChordData._iScaleTypeIndex != -1)
      {
        enType = _oEditChordData._enScaleTypeList[_oEditChordData._iScaleTypeIndex];
      }
      var oPermissionList = _oEditChordData.getPermissionTension(enType, _oChordMaking);
      foreach (EnTensionType enTensionType in oPermissionList)
      {
        switch (enTensionType)
        {
          case EnTensionType.EnTensionType_Minus9:
            checkBoxMinus9.Enabled = true;
            break;
          case EnTensionType.EnTensionType_9:
            checkBox9.Enabled = true;
            break;
          case EnTensionType.EnTensionType_Plus9:
            checkBoxPlus9.Enabled = true;
            break;
          case EnTensionType.EnTensionType_11:
            checkBox11.Enabled = true;
            break;
          case EnTensionType.EnTensionType_Plus11:
            checkBoxPlus11.Enabled = true;
            break;
          case EnTensionType.EnTensionType_Minus13:
            checkBoxMinus13.Enabled = true;
            break;
          case EnTensionType.EnTensionType_13:
            checkBox13.Enabled = true;
            break;
        }
      }

      _isChangeEvntFlg = false;
    }

    //--------------------------------------------------------------------------------------------------

    private void setOmitTone()
    {
      // Sets the enable state and the checks of the root, third and fifth omit boxes from the
      // chord type and the notes the chord data contains.
      _isChangeEvntFlg = true;

      checkBox1.Checked = false;
      checkBox3.Checked = false;
      checkBox5.Checked = false;

      // Dim disables all three boxes and never checks any of them.
      if (_oEditChordData._enChordType == EnChordType.EnChordType_Dim)
      {
        checkBox1.Enabled = false;
        checkBox3.Enabled = false;
        checkBox5.Enabled = false;
      }
      else if (_oEditChordData._enChordType == EnChordType.EnChordType_Minor_Minus5 ||
          _oEditChordData._enChordType == EnChordType.EnChordType_Aug)
      {
        checkBox1.Enabled = true;
        checkBox3.Enabled = true;
        checkBox5.Enabled = false;
      }
      else if (_oEditChordData._enChordType == EnChordType.EnChordType_Sus4)
      {
        checkBox1.Enabled = true;
        checkBox3.Enabled = false;
        checkBox5.Enabled = true;
      }
      else
      {
        checkBox1.Enabled = true;
        checkBox3.Enabled = true;
        checkBox5.Enabled = true;
      }

      // A box is checked when the matching note is missing from the chord data: the root, root + 4
      // for Major, Major6 and Aug, root + 3 for Minor and Minor_Minus5, and root + 7 for Major,
      // Major6, Minor and Sus4. For example a Major chord whose isContainNote(_iRootNo + 4)
      // returns false gets checkBox3 checked.
      if (_oEditChordData._enChordType != EnChordType.EnChordType_Dim)
      {
        if (!_oEditChordData.isContainNote(_oEditChordData._iRootNo)) checkBox1.Checked = true;

        if (_oEditChordData._enChordType == EnChordType.EnChordType_Major ||
            _oEditChordData._enChordType == EnChordType.EnChordType_Major6 ||
            _oEditChordData._enChordType == EnChordType.EnChordType_Aug)
        {
          if (!_oEditChordData.isContainNote(_oEditChordData._iRootNo + 4)) checkBox3.Checked = true;
        }
        if (_oEditChordData._enChordType == EnChordType.EnChordType_Minor ||
            _oEditChordData._enChordType == EnChordType.EnChordType_Minor_Minus5)
        {
          if (!_oEditChordData.isContainNote(_oEditChordData._iRootNo + 3)) checkBox3.Checked = true;
        }

        if (_oEditChordData._enChordType == EnChordType.EnChordType_Major ||
            _oEditChordData._enChordType == EnChordType.EnChordType_Major6 ||
            _oEditChordData._enChordType == EnChordType.EnChordType_Minor ||
            _oEditChordData._enChordType == EnChordType.EnChordType_Sus4)
        {
          if (!_oEditChordData.isContainNote(_oEditChordData._iRootNo + 7)) checkBox5.Checked = true;
        }
      }

      _isChangeEvntFlg = false;
    }

    //--------------------------------------------------------------------------------------------------

    private void buttonOK_Click(object sender, EventArgs e)
    {
      try
      {
        // The caller gets OK and reads _oEditChordData.
        DialogResult = DialogResult.OK;

        Close();
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      try
      {
        // Only the result is set; _oEditChordData still holds every edit made so far, so the
        // caller must check DialogResult before using it.
        DialogResult = DialogResult.Cancel;

        Close();
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void checkBoxTension_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        // Returns during loading and while code is changing the boxes, including the unchecks this
        // handler makes itself.
        if (!_isLoad || _isChangeEvntFlg) return;

        // Set here so that unchecking a conflicting box below does not run this handler again; the
        // tension that box stood for is removed directly by omitTension instead.
        _isChangeEvntFlg = true;

        CheckBox oCheckBox = (CheckBox)sender;

        // Shared by all seven tension boxes and dispatched by control Name, so these strings must
        // match the Name values set in InitializeComponent.
        if (oCheckBox.Name == "checkBoxMinus9")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.addTension(EnTensionType.EnTensionType_Minus9);
            // Outside Dim, checking one 9th clears the other 9ths, and the pairs 11 / +11 and -13
            // / 13 exclude each other the same way. Dim keeps any combination.
            if (_oEditChordData._enChordType != EnChordType.EnChordType_Dim)
            {
              if (_oChordMaking._isTension9)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_9);
                checkBox9.Checked = false;
              }
              if (_oChordMaking._isTensionPlus9)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_Plus9);
                checkBoxPlus9.Checked = false;
              }
            }
          }
          else
          {
            _oEditChordData.omitTension(EnTensionType.EnTensionType_Minus9);
          }
        }
        else if (oCheckBox.Name == "checkBox9")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.addTension(EnTensionType.EnTensionType_9);
            if (_oEditChordData._enChordType != EnChordType.EnChordType_Dim)
            {
              if (_oChordMaking._isTensionMinus9)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_Minus9);
                checkBoxMinus9.Checked = false;
              }
              else if (_oChordMaking._isTensionPlus9)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_Plus9);
                checkBoxPlus9.Checked = false;
              }
            }
          }
          else
          {
            _oEditChordData.omitTension(EnTensionType.EnTensionType_9);
          }
        }
        else if (oCheckBox.Name == "checkBoxPlus9")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.addTension(EnTensionType.EnTensionType_Plus9);
            if (_oEditChordData._enChordType != EnChordType.EnChordType_Dim)
            {
              if (_oChordMaking._isTensionMinus9)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_Minus9);
                checkBoxMinus9.Checked = false;
              }
              if (_oChordMaking._isTension9)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_9);
                checkBox9.Checked = false;
              }
            }
          }
          else
          {
            _oEditChordData.omitTension(EnTensionType.EnTensionType_Plus9);
          }
        }
        else if (oCheckBox.Name == "checkBox11")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.addTension(EnTensionType.EnTensionType_11);
            if (_oEditChordData._enChordType != EnChordType.EnChordType_Dim)
            {
              if (_oChordMaking._isTensionPlus11)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_Plus11);
                checkBoxPlus11.Checked = false;
              }
            }
          }
          else
          {
            _oEditChordData.omitTension(EnTensionType.EnTensionType_11);
          }
        }
        else if (oCheckBox.Name == "checkBoxPlus11")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.addTension(EnTensionType.EnTensionType_Plus11);
            if (_oEditChordData._enChordType != EnChordType.EnChordType_Dim)
            {
              if (_oChordMaking._isTension11)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_11);
                checkBox11.Checked = false;
              }
            }
          }
          else
          {
            _oEditChordData.omitTension(EnTensionType.EnTensionType_Plus11);
          }
        }
        else if (oCheckBox.Name == "checkBoxMinus13")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.addTension(EnTensionType.EnTensionType_Minus13);
            if (_oEditChordData._enChordType != EnChordType.EnChordType_Dim)
            {
              if (_oChordMaking._isTension13)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_13);
                checkBox13.Checked = false;
              }
            }
          }
          else
          {
            _oEditChordData.omitTension(EnTensionType.EnTensionType_Minus13);
          }
        }
        else if (oCheckBox.Name == "checkBox13")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.addTension(EnTensionType.EnTensionType_13);
            if (_oEditChordData._enChordType != EnChordType.EnChordType_Dim)
            {
              if (_oChordMaking._isTensionMinus13)
              {
                _oEditChordData.omitTension(EnTensionType.EnTensionType_Minus13);
                checkBoxMinus13.Checked = false;
              }
            }
          }
          else
          {
            _oEditChordData.omitTension(EnTensionType.EnTensionType_13);
          }
        }

        // For Dim, checking 9 takes out the root, 11 the minor third and -13 the flat fifth, and
        // unchecking the box puts that tone back.
        if (_oEditChordData._enChordType == EnChordType.EnChordType_Dim)
        {
          if (oCheckBox.Name == "checkBox9" && oCheckBox.Checked)
            _oEditChordData.omitTone(EnToneType.EnToneType_1);
          else if (oCheckBox.Name == "checkBox9" && !oCheckBox.Checked)
            _oEditChordData.addTone(EnToneType.EnToneType_1);
          else if (oCheckBox.Name == "checkBox11" && oCheckBox.Checked)
            _oEditChordData.omitTone(EnToneType.EnToneType_Minor3);
          else if (oCheckBox.Name == "checkBox11" && !oCheckBox.Checked)
            _oEditChordData.addTone(EnToneType.EnToneType_Minor3);
          else if (oCheckBox.Name == "checkBoxMinus13" && oCheckBox.Checked)
            _oEditChordData.omitTone(EnToneType.EnToneType_Minus5);
          else if (oCheckBox.Name == "checkBoxMinus13" && !oCheckBox.Checked)
            _oEditChordData.addTone(EnToneType.EnToneType_Minus5);
        }
        else
        {
          // When the chord has more than four notes the root is dropped first; each later test
          // reads the count again, so a third or fifth is dropped only while it is still above
          // four. For example four notes plus a 9th make five, the root is omitted, and if that
          // leaves four nothing else goes.
          if (_oEditChordData._oNoteSortSet.count() > 4)
          {
            _oEditChordData.omitTone(EnToneType.EnToneType_1);
          }

          // A checked 11 takes out the minor third, a checked +11 the major third, and -13 or 13
          // the fifth.
          if (_oEditChordData._oNoteSortSet.count() > 4 && oCheckBox.Name == "checkBox11" && oCheckBox.Checked)
          {
            _oEditChordData.omitTone(EnToneType.EnToneType_Minor3);
          }
          if (_oEditChordData._oNoteSortSet.count() > 4 && oCheckBox.Name == "checkBoxPlus11" && oCheckBox.Checked)
          {
            _oEditChordData.omitTone(EnToneType.EnToneType_Major3);
          }
          if (_oEditChordData._oNoteSortSet.count() > 4 &&
              ((oCheckBox.Name == "checkBoxMinus13" && oCheckBox.Checked) ||
               (oCheckBox.Name == "checkBox13" && oCheckBox.Checked))
             )
          {
            _oEditChordData.omitTone(EnToneType.EnToneType_5);
          }
        }

        // Re-derives the chord view before setChordName reads it; setOmitTone then checks the omit
        // boxes for tones the steps above removed.
        _oChordMaking = _oEditChordData.getChordMaking();
        setChordName();
        setOmitTone();

        dfLogiScoreControl1.paint();

        _isChangeEvntFlg = false;
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void checkBoxOmit_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        // This handler sets no controls, so it does not set _isChangeEvntFlg itself.
        if (!_isLoad || _isChangeEvntFlg) return;

        CheckBox oCheckBox = (CheckBox)sender;

        if (oCheckBox.Name == "checkBox1")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.omitTone(EnToneType.EnToneType_1);
          }
          else
          {
            _oEditChordData.addTone(EnToneType.EnToneType_1);
          }
        }
        else if (oCheckBox.Name == "checkBox3")
        {
          if (oCheckBox.Checked)
          {
            // The third box removes the major or the minor third depending on the chord type; for
            // other types, such as Sus4 where the box is disabled, it does nothing.
            if (_oEditChordData._enChordType == EnChordType.EnChordType_Major ||
                _oEditChordData._enChordType == EnChordType.EnChordType_Major6 ||
                _oEditChordData._enChordType == EnChordType.EnChordType_Aug)
            {
              _oEditChordData.omitTone(EnToneType.EnToneType_Major3);
            }
            else if (_oEditChordData._enChordType == EnChordType.EnChordType_Minor ||
                     _oEditChordData._enChordType == EnChordType.EnChordType_Minor_Minus5)
            {
              _oEditChordData.omitTone(EnToneType.EnToneType_Minor3);
            }
          }
          else
          {
            if (_oEditChordData._enChordType == EnChordType.EnChordType_Major ||
                _oEditChordData._enChordType == EnChordType.EnChordType_Major6 ||
                _oEditChordData._enChordType == EnChordType.EnChordType_Aug)
            {
              _oEditChordData.addTone(EnToneType.EnToneType_Major3);
            }
            else if (_oEditChordData._enChordType == EnChordType.EnChordType_Minor ||
                     _oEditChordData._enChordType == EnChordType.EnChordType_Minor_Minus5)
            {
              _oEditChordData.addTone(EnToneType.EnToneType_Minor3);
            }
          }
        }
        else if (oCheckBox.Name == "checkBox5")
        {
          if (oCheckBox.Checked)
          {
            _oEditChordData.omitTone(EnToneType.EnToneType_5);
          }
          else
          {
            _oEditChordData.addTone(EnToneType.EnToneType_5);
          }
        }

        // Only the chord view is repainted; the name labels are not refreshed here.
        dfLogiScoreControl1.paint();
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void buttonPlay_Click(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad) return;

        // Builds a file from this single chord, with the arguments as given, and starts the play
        // manager on it at 0.
        DawFile oFile = LGMidPatternData.makeDawFileFromChordList(new List<LGChordData> { _oEditChordData }, 90, ComDatas._oConfManager._oOption._usTimeBase, 0, true, false);
        ComDatas._oPlayControlMgr.start(oFile, 0, false);

        // Both play buttons stay disabled until setMusicPlaySet enables them.
        buttonPlay.Enabled = false;
        buttonScalePlay.Enabled = false;
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void buttonScalePlay_Click(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad) return;

        // Plays the scale base and notes held by the scale view, which setScaleType set.
        LGScale.playScale(dfLogiScoreControl2._iScaleBaseNo, dfLogiScoreControl2._oScaleArray);
        buttonPlay.Enabled = false;
        buttonScalePlay.Enabled = false;
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void comboBoxChordType_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad) return;

        // The combo index is cast directly to EnChordType, and the constructor selects by
        // (int)_enChordType, so the combo items must be in enum order. setChord rebuilds the chord
        // with no 7th.
        _oEditChordData.setChord(_oEditChordData._iRootNo, (EnChordType)comboBoxChordType.SelectedIndex);
        _oChordMaking = _oEditChordData.getChordMaking();

        radio7thMinor.Enabled = true;
        radio7thMajor.Enabled = true;

        if (_oEditChordData._enChordType == EnChordType.EnChordType_Major6)
        {
          radio7thMinor.Enabled = false;
          radio7thMajor.Enabled = false;
        }
        else if (_oEditChordData._enChordType == EnChordType.EnChordType_Dim)
        {
          radio7thMinor.Enabled = false;
        }
        else if (_oEditChordData._enChordType == EnChordType.EnChordType_Minor_Minus5)
        {
          radio7thMajor.Enabled = false;
        }

        // The scale list must be recomputed before setScale, which fills the combo and indexes
        // _enScaleTypeList with the selected index.
        setChordName();
        set7th();

        LGScale.setPermissionScaleTypeList(_oEditChordData, _oChordMaking);

        setScale();
        setTensionPermission();
        setOmitTone();

        // Setting Checked in code raises CheckedChanged, not Click, so radioFract_Click does not
        // run and _iFractNo is not written here.
        radioFractNone.Checked = true;

        dfLogiScoreControl1.paint();
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void radio7thNone_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad || _isChangeEvntFlg) return;

        // CheckedChanged fires on the radio being unchecked as well; only the newly checked one
        // acts.
        if (radio7thNone.Checked)
        {
          // Rebuilds the chord from its root and the selected type, which gives the chord without
          // a 7th.
          _oEditChordData.setChord(_oEditChordData._iRootNo, (EnChordType)comboBoxChordType.SelectedIndex);
          _oChordMaking = _oEditChordData.getChordMaking();

          setChordName();

          LGScale.setPermissionScaleTypeList(_oEditChordData, _oChordMaking);

          setScale();
          setTensionPermission();
          setOmitTone();

          radioFractNone.Checked = true;

          dfLogiScoreControl1.paint();
        }
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void radio7thMinor_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad || _isChangeEvntFlg) return;

        if (radio7thMinor.Checked)
        {
          _oEditChordData.setChord(_oEditChordData._iRootNo, (EnChordType)comboBoxChordType.SelectedIndex);
          // Adds the 7th to the rebuilt chord and drops any 6th.
          _oEditChordData.addTone(EnToneType.EnToneType_Minor7);
          _oEditChordData.omitTone(EnToneType.EnToneType_6);
          _oChordMaking = _oEditChordData.getChordMaking();

          setChordName();
          setOmitTone();

          LGScale.setPermissionScaleTypeList(_oEditChordData, _oChordMaking);

          setScale();
          setTensionPermission();

          radioFractNone.Checked = true;

          dfLogiScoreControl1.paint();
        }
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void radio7thMajor_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad || _isChangeEvntFlg) return;

        if (radio7thMajor.Checked)
        {
          _oEditChordData.setChord(_oEditChordData._iRootNo, (EnChordType)comboBoxChordType.SelectedIndex);
          _oEditChordData.addTone(EnToneType.EnToneType_Major7);
          _oEditChordData.omitTone(EnToneType.EnToneType_6);
          _oChordMaking = _oEditChordData.getChordMaking();

          setChordName();

          LGScale.setPermissionScaleTypeList(_oEditChordData, _oChordMaking);

          setScale();
          setTensionPermission();
          setOmitTone();

          radioFractNone.Checked = true;

          dfLogiScoreControl1.paint();
        }
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void comboBoxTimeLength_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad) return;

        // Inverse of the length mapping in the constructor; the index has to be in range for the
        // list that getTimeLengthFromCombo uses.
        _oEditChordData._lTimeLength = LGChordData.getTimeLengthFromCombo(comboBoxTimeLength.SelectedIndex, ComDatas._oConfManager._oOption._usTimeBase);

        dfLogiScoreControl1.paint();
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void radioFract_Click(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad) return;

        // Runs on Click of any bass radio, and reads which one is now checked: none gives -1, C to
        // B give 0 to 11.
        if (radioFractNone.Checked) _oEditChordData._iFractNo = -1;
        else if (radioFractC.Checked) _oEditChordData._iFractNo = 0;
        else if (radioFractCPlus.Checked) _oEditChordData._iFractNo = 1;
        else if (radioFractD.Checked) _oEditChordData._iFractNo = 2;
        else if (radioFractDPlus.Checked) _oEditChordData._iFractNo = 3;
        else if (radioFractE.Checked) _oEditChordData._iFractNo = 4;
        else if (radioFractF.Checked) _oEditChordData._iFractNo = 5;
        else if (radioFractFPlus.Checked) _oEditChordData._iFractNo = 6;
        else if (radioFractG.Checked) _oEditChordData._iFractNo = 7;
        else if (radioFractGPlus.Checked) _oEditChordData._iFractNo = 8;
        else if (radioFractA.Checked) _oEditChordData._iFractNo = 9;
        else if (radioFractAPlus.Checked) _oEditChordData._iFractNo = 10;
        else if (radioFractB.Checked) _oEditChordData._iFractNo = 11;

        // The bass note is part of the name, so the chord view is re-derived and the labels
        // refreshed.
        _oChordMaking = _oEditChordData.getChordMaking();
        setChordName();

        dfLogiScoreControl1.paint();
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void comboBoxScaleType_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (!_isLoad || _isChangeEvntFlg) return;

        // Rebuilds the chord from the type combo and the 7th radios, so permitted tensions are
        // recomputed from that base for the new scale.
        _oEditChordData.setChord(_oEditChordData._iRootNo, (EnChordType)comboBoxChordType.SelectedIndex);
        if (radio7thMajor.Checked)
        {
          _oEditChordData.addTone(EnToneType.EnToneType_Major7);
          _oEditChordData.omitTone(EnToneType.EnToneType_6);
        }
        else if (radio7thMinor.Checked)
        {
          _oEditChordData.addTone(EnToneType.EnToneType_Minor7);
          _oEditChordData.omitTone(EnToneType.EnToneType_6);
        }
        _oChordMaking = _oEditChordData.getChordMaking();
        setChordName();

        // Stored before setTensionPermission, which reads this index rather than the combo.
        _oEditChordData._iScaleTypeIndex = comboBoxScaleType.SelectedIndex;

        setTensionPermission();
        setOmitTone();

        // Same scale view update as in setScale, but both views are repainted afterwards.
        if (comboBoxScaleType.SelectedIndex != -1)
        {
          EnScaleType enType = _oEditChordData._enScaleTypeList[comboBoxScaleType.SelectedIndex];
          dfLogiScoreControl1.setScaleType(enType, _oEditChordData._iRootNo);
          dfLogiScoreControl2.setScaleType(enType, _oEditChordData._iRootNo);
          buttonScalePlay.Enabled = true;
        }
        else
        {
          dfLogiScoreControl1.setScaleType(EnScaleType.EnScaleType_None, _oEditChordData._iRootNo);
          dfLogiScoreControl2.setScaleType(EnScaleType.EnScaleType_None, _oEditChordData._iRootNo);
          buttonScalePlay.Enabled = false;
        }

        dfLogiScoreControl1.paint();
        dfLogiScoreControl2.paint();
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------

    private void DFLogiChordEditForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        // Stops playback with true, then removes this form from the manager so it no longer holds
        // a closed form.
        ComDatas._oPlayControlMgr.stop(true);
        ComDatas._oPlayControlMgr._oDFLogiChordEditForm = null;
      }
      catch (Exception oExcep)
      {
        ComOperation.exception(oExcep);
      }
    }

    //--------------------------------------------------------------------------------------------------
    // Designer-generated fields and methods
    //--------------------------------------------------------------------------------------------------

    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label labelChord;
    private System.Windows.Forms.GroupBox groupBox1;
    /// <summary>
    /// All seven tension boxes are wired to checkBoxTension_CheckedChanged, which tells them apart
    /// by Name.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBox13;
    private System.Windows.Forms.CheckBox checkBoxMinus13;
    private System.Windows.Forms.CheckBox checkBoxPlus11;
    private System.Windows.Forms.CheckBox checkBox11;
    private System.Windows.Forms.CheckBox checkBoxPlus9;
    private System.Windows.Forms.CheckBox checkBox9;
    private System.Windows.Forms.CheckBox checkBoxMinus9;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.GroupBox groupBox2;
    /// <summary>
    /// Seven items, whose positions are cast to EnChordType.
    /// </summary>
    private System.Windows.Forms.ComboBox comboBoxChordType;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.RadioButton radio7thMajor;
    private System.Windows.Forms.RadioButton radio7thMinor;
    private System.Windows.Forms.RadioButton radio7thNone;
    private System.Windows.Forms.Button buttonPlay;
    private System.Windows.Forms.GroupBox groupBox4;
    /// <summary>
    /// Fourteen items, indexes 0 to 13, matching the length mapping in the constructor.
    /// </summary>
    private System.Windows.Forms.ComboBox comboBoxTimeLength;
    private System.Windows.Forms.GroupBox groupBoxScale;
    private System.Windows.Forms.Button buttonScalePlay;
    private System.Windows.Forms.Integration.ElementHost elementHost2;
    private DFLogiScoreControl dfLogiScoreControl2;
    private System.Windows.Forms.ComboBox comboBoxScaleType;
    private System.Windows.Forms.GroupBox groupBoxFract;
    /// <summary>
    /// Bass radios are wired to Click, not CheckedChanged, so only user clicks update _iFractNo.
    /// </summary>
    private System.Windows.Forms.RadioButton radioFractB;
    private System.Windows.Forms.RadioButton radioFractAPlus;
    private System.Windows.Forms.RadioButton radioFractFPlus;
    private System.Windows.Forms.RadioButton radioFractG;
    private System.Windows.Forms.RadioButton radioFractGPlus;
    private System.Windows.Forms.RadioButton radioFractA;
    private System.Windows.Forms.RadioButton radioFractF;
    private System.Windows.Forms.RadioButton radioFractE;
    private System.Windows.Forms.RadioButton radioFractDPlus;
    private System.Windows.Forms.RadioButton radioFractD;
    private System.Windows.Forms.RadioButton radioFractCPlus;
    private System.Windows.Forms.RadioButton radioFractC;
    private System.Windows.Forms.RadioButton radioFractNone;
    private System.Windows.Forms.Label labelChord2;
    private DFLogiScoreControl dfLogiScoreControl1;
    private System.Windows.Forms.GroupBox groupBox5;
    /// <summary>
    /// Root, third and fifth omit boxes, all wired to checkBoxOmit_CheckedChanged.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBox5;
    private System.Windows.Forms.CheckBox checkBox3;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.Integration.ElementHost elementHost1;
    private System.Windows.Forms.Label labelArtiName;

    //--------------------------------------------------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
      // Disposes only the designer container when disposing is true; the base class disposes the
      // controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    //--------------------------------------------------------------------------------------------------

    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(DFLogiChordEditForm));
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.checkBox5 = new System.Windows.Forms.CheckBox();
      this.checkBox3 = new System.Windows.Forms.CheckBox();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.labelChord2 = new System.Windows.Forms.Label();
      this.groupBoxFract = new System.Windows.Forms.GroupBox();
      this.radioFractB = new System.Windows.Forms.RadioButton();
      this.radioFractAPlus = new System.Windows.Forms.RadioButton();
      this.radioFractFPlus = new System.Windows.Forms.RadioButton();
      this.radioFractG = new System.Windows.Forms.RadioButton();
      this.radioFractGPlus = new System.Windows.Forms.RadioButton();
      this.radioFractA = new System.Windows.Forms.RadioButton();
      this.radioFractF = new System.Windows.Forms.RadioButton();
      this.radioFractE = new System.Windows.Forms.RadioButton();
      this.radioFractDPlus = new System.Windows.Forms.RadioButton();
      this.radioFractD = new System.Windows.Forms.RadioButton();
      this.radioFractCPlus = new System.Windows.Forms.RadioButton();
      this.radioFractC = new System.Windows.Forms.RadioButton();
      this.radioFractNone = new System.Windows.Forms.RadioButton();
      this.groupBoxScale = new System.Windows.Forms.GroupBox();
      this.buttonScalePlay = new System.Windows.Forms.Button();
      this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
      this.dfLogiScoreControl2 = new MuLogicalWpf.DFLogiScoreControl();
      this.comboBoxScaleType = new System.Windows.Forms.ComboBox();
      this.buttonPlay = new System.Windows.Forms.Button();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.radio7thMajor = new System.Windows.Forms.RadioButton();
      this.radio7thMinor = new System.Windows.Forms.RadioButton();
      this.radio7thNone = new System.Windows.Forms.RadioButton();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.comboBoxChordType = new System.Windows.Forms.ComboBox();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.checkBox13 = new System.Windows.Forms.CheckBox();
      this.checkBoxMinus13 = new System.Windows.Forms.CheckBox();
      this.checkBoxPlus11 = new System.Windows.Forms.CheckBox();
      this.checkBox11 = new System.Windows.Forms.CheckBox();
      this.checkBoxPlus9 = new System.Windows.Forms.CheckBox();
      this.checkBox9 = new System.Windows.Forms.CheckBox();
      this.checkBoxMinus9 = new System.Windows.Forms.CheckBox();
      this.labelChord = new System.Windows.Forms.Label();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.comboBoxTimeLength = new System.Windows.Forms.ComboBox();
      this.labelArtiName = new System.Windows.Forms.Label();
      this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
      this.dfLogiScoreControl1 = new MuLogicalWpf.DFLogiScoreControl();
      this.panel1.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.groupBoxFract.SuspendLayout();
      this.groupBoxScale.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel1.Controls.Add(this.groupBox5);
      this.panel1.Controls.Add(this.labelChord2);
      this.panel1.Controls.Add(this.groupBoxFract);
      this.panel1.Controls.Add(this.groupBoxScale);
      this.panel1.Controls.Add(this.buttonPlay);
      this.panel1.Controls.Add(this.groupBox3);
      this.panel1.Controls.Add(this.groupBox2);
      this.panel1.Controls.Add(this.buttonCancel);
      this.panel1.Controls.Add(this.buttonOK);
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Controls.Add(this.labelChord);
      this.panel1.Name = "panel1";
      // 
      // groupBox5
      // 
      resources.ApplyResources(this.groupBox5, "groupBox5");
      this.groupBox5.Controls.Add(this.checkBox5);
      this.groupBox5.Controls.Add(this.checkBox3);
      this.groupBox5.Controls.Add(this.checkBox1);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.TabStop = false;
      // 
      // checkBox5
      // 
      resources.ApplyResources(this.checkBox5, "checkBox5");
      this.checkBox5.Name = "checkBox5";
      this.checkBox5.UseVisualStyleBackColor = true;
      this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBoxOmit_CheckedChanged);
      // 
      // checkBox3
      // 
      resources.ApplyResources(this.checkBox3, "checkBox3");
      this.checkBox3.Name = "checkBox3";
      this.checkBox3.UseVisualStyleBackColor = true;
      this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBoxOmit_CheckedChanged);
      // 
      // checkBox1
      // 
      resources.ApplyResources(this.checkBox1, "checkBox1");
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.UseVisualStyleBackColor = true;
      this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBoxOmit_CheckedChanged);
      // 
      // labelChord2
      // 
      resources.ApplyResources(this.labelChord2, "labelChord2");
      this.labelChord2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelChord2.Name = "labelChord2";
      // 
      // groupBoxFract
      // 
      resources.ApplyResources(this.groupBoxFract, "groupBoxFract");
      this.groupBoxFract.Controls.Add(this.radioFractB);
      this.groupBoxFract.Controls.Add(this.radioFractAPlus);
      this.groupBoxFract.Controls.Add(this.radioFractFPlus);
      this.groupBoxFract.Controls.Add(this.radioFractG);
      this.groupBoxFract.Controls.Add(this.radioFractGPlus);
      this.groupBoxFract.Controls.Add(this.radioFractA);
      this.groupBoxFract.Controls.Add(this.radioFractF);
      this.groupBoxFract.Controls.Add(this.radioFractE);
      this.groupBoxFract.Controls.Add(this.radioFractDPlus);
      this.groupBoxFract.Controls.Add(this.radioFractD);
      this.groupBoxFract.Controls.Add(this.radioFractCPlus);
      this.groupBoxFract.Controls.Add(this.radioFractC);
      this.groupBoxFract.Controls.Add(this.radioFractNone);
      this.groupBoxFract.Name = "groupBoxFract";
      this.groupBoxFract.TabStop = false;
      // 
      // radioFractB
      // 
      resources.ApplyResources(this.radioFractB, "radioFractB");
      this.radioFractB.Name = "radioFractB";
      this.radioFractB.TabStop = true;
      this.radioFractB.UseVisualStyleBackColor = true;
      this.radioFractB.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractAPlus
      // 
      resources.ApplyResources(this.radioFractAPlus, "radioFractAPlus");
      this.radioFractAPlus.Name = "radioFractAPlus";
      this.radioFractAPlus.TabStop = true;
      this.radioFractAPlus.UseVisualStyleBackColor = true;
      this.radioFractAPlus.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractFPlus
      // 
      resources.ApplyResources(this.radioFractFPlus, "radioFractFPlus");
      this.radioFractFPlus.Name = "radioFractFPlus";
      this.radioFractFPlus.TabStop = true;
      this.radioFractFPlus.UseVisualStyleBackColor = true;
      this.radioFractFPlus.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractG
      // 
      resources.ApplyResources(this.radioFractG, "radioFractG");
      this.radioFractG.Name = "radioFractG";
      this.radioFractG.TabStop = true;
      this.radioFractG.UseVisualStyleBackColor = true;
      this.radioFractG.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractGPlus
      // 
      resources.ApplyResources(this.radioFractGPlus, "radioFractGPlus");
      this.radioFractGPlus.Name = "radioFractGPlus";
      this.radioFractGPlus.TabStop = true;
      this.radioFractGPlus.UseVisualStyleBackColor = true;
      this.radioFractGPlus.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractA
      // 
      resources.ApplyResources(this.radioFractA, "radioFractA");
      this.radioFractA.Name = "radioFractA";
      this.radioFractA.TabStop = true;
      this.radioFractA.UseVisualStyleBackColor = true;
      this.radioFractA.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractF
      // 
      resources.ApplyResources(this.radioFractF, "radioFractF");
      this.radioFractF.Name = "radioFractF";
      this.radioFractF.TabStop = true;
      this.radioFractF.UseVisualStyleBackColor = true;
      this.radioFractF.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractE
      // 
      resources.ApplyResources(this.radioFractE, "radioFractE");
      this.radioFractE.Name = "radioFractE";
      this.radioFractE.TabStop = true;
      this.radioFractE.UseVisualStyleBackColor = true;
      this.radioFractE.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractDPlus
      // 
      resources.ApplyResources(this.radioFractDPlus, "radioFractDPlus");
      this.radioFractDPlus.Name = "radioFractDPlus";
      this.radioFractDPlus.TabStop = true;
      this.radioFractDPlus.UseVisualStyleBackColor = true;
      this.radioFractDPlus.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractD
      // 
      resources.ApplyResources(this.radioFractD, "radioFractD");
      this.radioFractD.Name = "radioFractD";
      this.radioFractD.TabStop = true;
      this.radioFractD.UseVisualStyleBackColor = true;
      this.radioFractD.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractCPlus
      // 
      resources.ApplyResources(this.radioFractCPlus, "radioFractCPlus");
      this.radioFractCPlus.Name = "radioFractCPlus";
      this.radioFractCPlus.TabStop = true;
      this.radioFractCPlus.UseVisualStyleBackColor = true;
      this.radioFractCPlus.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractC
      // 
      resources.ApplyResources(this.radioFractC, "radioFractC");
      this.radioFractC.Name = "radioFractC";
      this.radioFractC.TabStop = true;
      this.radioFractC.UseVisualStyleBackColor = true;
      this.radioFractC.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // radioFractNone
      // 
      resources.ApplyResources(this.radioFractNone, "radioFractNone");
      this.radioFractNone.Name = "radioFractNone";
      this.radioFractNone.TabStop = true;
      this.radioFractNone.UseVisualStyleBackColor = true;
      this.radioFractNone.Click += new System.EventHandler(this.radioFract_Click);
      // 
      // groupBoxScale
      // 
      resources.ApplyResources(this.groupBoxScale, "groupBoxScale");
      this.groupBoxScale.Controls.Add(this.buttonScalePlay);
      this.groupBoxScale.Controls.Add(this.elementHost2);
      this.groupBoxScale.Controls.Add(this.comboBoxScaleType);
      this.groupBoxScale.Name = "groupBoxScale";
      this.groupBoxScale.TabStop = false;
      // 
      // buttonScalePlay
      // 
      resources.ApplyResources(this.buttonScalePlay, "buttonScalePlay");
      this.buttonScalePlay.Name = "buttonScalePlay";
      this.buttonScalePlay.UseVisualStyleBackColor = true;
      this.buttonScalePlay.Click += new System.EventHandler(this.buttonScalePlay_Click);
      // 
      // elementHost2
      // 
      resources.ApplyResources(this.elementHost2, "elementHost2");
      this.elementHost2.Name = "elementHost2";
      this.elementHost2.Child = this.dfLogiScoreControl2;
      // 
      // comboBoxScaleType
      // 
      resources.ApplyResources(this.comboBoxScaleType, "comboBoxScaleType");
      this.comboBoxScaleType.FormattingEnabled = true;
      this.comboBoxScaleType.Name = "comboBoxScaleType";
      this.comboBoxScaleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxScaleType_SelectedIndexChanged);
      // 
      // buttonPlay
      // 
      resources.ApplyResources(this.buttonPlay, "buttonPlay");
      this.buttonPlay.Name = "buttonPlay";
      this.buttonPlay.UseVisualStyleBackColor = true;
      this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
      // 
      // groupBox3
      // 
      resources.ApplyResources(this.groupBox3, "groupBox3");
      this.groupBox3.Controls.Add(this.radio7thMajor);
      this.groupBox3.Controls.Add(this.radio7thMinor);
      this.groupBox3.Controls.Add(this.radio7thNone);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.TabStop = false;
      // 
      // radio7thMajor
      // 
      resources.ApplyResources(this.radio7thMajor, "radio7thMajor");
      this.radio7thMajor.Name = "radio7thMajor";
      this.radio7thMajor.TabStop = true;
      this.radio7thMajor.UseVisualStyleBackColor = true;
      this.radio7thMajor.CheckedChanged += new System.EventHandler(this.radio7thMajor_CheckedChanged);
      // 
      // radio7thMinor
      // 
      resources.ApplyResources(this.radio7thMinor, "radio7thMinor");
      this.radio7thMinor.Name = "radio7thMinor";
      this.radio7thMinor.TabStop = true;
      this.radio7thMinor.UseVisualStyleBackColor = true;
      this.radio7thMinor.CheckedChanged += new System.EventHandler(this.radio7thMinor_CheckedChanged);
      // 
      // radio7thNone
      // 
      resources.ApplyResources(this.radio7thNone, "radio7thNone");
      this.radio7thNone.Name = "radio7thNone";
      this.radio7thNone.TabStop = true;
      this.radio7thNone.UseVisualStyleBackColor = true;
      this.radio7thNone.CheckedChanged += new System.EventHandler(this.radio7thNone_CheckedChanged);
      // 
      // groupBox2
      // 
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Controls.Add(this.comboBoxChordType);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // comboBoxChordType
      // 
      resources.ApplyResources(this.comboBoxChordType, "comboBoxChordType");
      this.comboBoxChordType.FormattingEnabled = true;
      this.comboBoxChordType.Items.AddRange(new object[] {
            resources.GetString("comboBoxChordType.Items"),
            resources.GetString("comboBoxChordType.Items1"),
            resources.GetString("comboBoxChordType.Items2"),
            resources.GetString("comboBoxChordType.Items3"),
            resources.GetString("comboBoxChordType.Items4"),
            resources.GetString("comboBoxChordType.Items5"),
            resources.GetString("comboBoxChordType.Items6")});
      this.comboBoxChordType.Name = "comboBoxChordType";
      this.comboBoxChordType.SelectedIndexChanged += new System.EventHandler(this.comboBoxChordType_SelectedIndexChanged);
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.checkBox13);
      this.groupBox1.Controls.Add(this.checkBoxMinus13);
      this.groupBox1.Controls.Add(this.checkBoxPlus11);
      this.groupBox1.Controls.Add(this.checkBox11);
      this.groupBox1.Controls.Add(this.checkBoxPlus9);
      this.groupBox1.Controls.Add(this.checkBox9);
      this.groupBox1.Controls.Add(this.checkBoxMinus9);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // checkBox13
      // 
      resources.ApplyResources(this.checkBox13, "checkBox13");
      this.checkBox13.Name = "checkBox13";
      this.checkBox13.UseVisualStyleBackColor = true;
      this.checkBox13.CheckedChanged += new System.EventHandler(this.checkBoxTension_CheckedChanged);
      // 
      // checkBoxMinus13
      // 
      resources.ApplyResources(this.checkBoxMinus13, "checkBoxMinus13");
      this.checkBoxMinus13.Name = "checkBoxMinus13";
      this.checkBoxMinus13.UseVisualStyleBackColor = true;
      this.checkBoxMinus13.CheckedChanged += new System.EventHandler(this.checkBoxTension_CheckedChanged);
      // 
      // checkBoxPlus11
      // 
      resources.ApplyResources(this.checkBoxPlus11, "checkBoxPlus11");
      this.checkBoxPlus11.Name = "checkBoxPlus11";
      this.checkBoxPlus11.UseVisualStyleBackColor = true;
      this.checkBoxPlus11.CheckedChanged += new System.EventHandler(this.checkBoxTension_CheckedChanged);
      // 
      // checkBox11
      // 
      resources.ApplyResources(this.checkBox11, "checkBox11");
      this.checkBox11.Name = "checkBox11";
      this.checkBox11.UseVisualStyleBackColor = true;
      this.checkBox11.CheckedChanged += new System.EventHandler(this.checkBoxTension_CheckedChanged);
      // 
      // checkBoxPlus9
      // 
      resources.ApplyResources(this.checkBoxPlus9, "checkBoxPlus9");
      this.checkBoxPlus9.Name = "checkBoxPlus9";
      this.checkBoxPlus9.UseVisualStyleBackColor = true;
      this.checkBoxPlus9.CheckedChanged += new System.EventHandler(this.checkBoxTension_CheckedChanged);
      // 
      // checkBox9
      // 
      resources.ApplyResources(this.checkBox9, "checkBox9");
      this.checkBox9.Name = "checkBox9";
      this.checkBox9.UseVisualStyleBackColor = true;
      this.checkBox9.CheckedChanged += new System.EventHandler(this.checkBoxTension_CheckedChanged);
      // 
      // checkBoxMinus9
      // 
      resources.ApplyResources(this.checkBoxMinus9, "checkBoxMinus9");
      this.checkBoxMinus9.Name = "checkBoxMinus9";
      this.checkBoxMinus9.UseVisualStyleBackColor = true;
      this.checkBoxMinus9.CheckedChanged += new System.EventHandler(this.checkBoxTension_CheckedChanged);
      // 
      // labelChord
      // 
      resources.ApplyResources(this.labelChord, "labelChord");
      this.labelChord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelChord.Name = "labelChord";
      // 
      // groupBox4
      // 
      resources.ApplyResources(this.groupBox4, "groupBox4");
      this.groupBox4.Controls.Add(this.comboBoxTimeLength);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.TabStop = false;
      // 
      // comboBoxTimeLength
      // 
      resources.ApplyResources(this.comboBoxTimeLength, "comboBoxTimeLength");
      this.comboBoxTimeLength.FormattingEnabled = true;
      this.comboBoxTimeLength.Items.AddRange(new object[] {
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
            resources.GetString("comboBoxTimeLength.Items13")});
      this.comboBoxTimeLength.Name = "comboBoxTimeLength";
      this.comboBoxTimeLength.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimeLength_SelectedIndexChanged);
      // 
      // labelArtiName
      // 
      resources.ApplyResources(this.labelArtiName, "labelArtiName");
      this.labelArtiName.BackColor = System.Drawing.Color.White;
      this.labelArtiName.Name = "labelArtiName";
      // 
      // elementHost1
      // 
      resources.ApplyResources(this.elementHost1, "elementHost1");
      this.elementHost1.Name = "elementHost1";
      this.elementHost1.Child = this.dfLogiScoreControl1;
      // 
      // DFLogiChordEditForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelArtiName);
      this.Controls.Add(this.groupBox4);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.elementHost1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DFLogiChordEditForm";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DFLogiChordEditForm_FormClosing);
      this.panel1.ResumeLayout(false);
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.groupBoxFract.ResumeLayout(false);
      this.groupBoxFract.PerformLayout();
      this.groupBoxScale.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    //--------------------------------------------------------------------------------------------------
  } // DFLogiChordEditForm
} // MuLogical
