/*
 * Provides a step-entry window that writes one note per click into a single track. The user picks
 * a length from the note-length check boxes, a gate percentage and a velocity, then clicks one of
 * 128 generated key buttons. The note is written at the time control's position through
 * ComDatas.Do, the cursor then advances by the chosen length, and the note is previewed through
 * the play manager. The shared field _lSetLengthTime is set by setLengthTime and by Clear, and it
 * is read by the gate handler and the note click. Velocity, gate, length choice and rest choice
 * are loaded from ComDatas._oConfManager._oDispState in the constructor and written back on close,
 * so the index numbers in both places must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MuLogicalMid;

namespace MuLogical
{
    public partial class DFSetNewNoteForm : Form
    {
        //-------
        // member
        //-------
        // 書き込みタイム
        private long _lSetLengthTime;

        // 書きトラック
        private DawTrckData _oSetTrckData;

        /// <summary>
        /// Holds the key buttons indexed by note number 0–127 once makeNoteButton has run;
        /// setToopTip reads it by note number.
        /// </summary>
        private List<Button> _oScoreButtonList = new List<Button>();

        // 初期化
        public DFSetNewNoteForm(DawTrckData oSetDawTrckData, long lCursorTime)
        {
            // Must run first, because every later step touches the designer controls, such as
            // groupBoxInput, numericGate and dfSetTimeControl1.
            InitializeComponent();

            // 各データを設定
            setDawData(lCursorTime);
            // The track stored here supplies the channel for every note written and previewed, and
            // it is the track whose end time buttonWaitGo may extend.
            setSetTrckData(oSetDawTrckData);

            // 音符ボタンを作成
            makeNoteButton();
            // Runs after makeNoteButton because it indexes _oScoreButtonList by note number, and
            // that list is empty before the buttons are built.
            setToopTip();

            // 前回調整データを出す
            if (ComDatas._oConfManager._oDispState._iNoteVel >= 1 &&
                ComDatas._oConfManager._oDispState._iNoteVel <= 127)
            {
                // The range check matches numericVelocity's Minimum and Maximum (1–127), so a
                // saved value outside that range is ignored and the designer default stays.
                numericVelocity.Value = ComDatas._oConfManager._oDispState._iNoteVel;
            }

            if (ComDatas._oConfManager._oDispState._iNoteGate >= 1 &&
                ComDatas._oConfManager._oDispState._iNoteGate <= 400)
            {
                // The range check matches numericGate's 1–400 limits. Setting Value here raises
                // numericGate_ValueChanged while _lSetLengthTime is still 0, so the length display
                // shows 0 until the switch below sets a length. The gate is restored before that
                // switch, so the displayed gated length uses the restored percentage.
                numericGate.Value = ComDatas._oConfManager._oDispState._iNoteGate;
            }

            // Each case number is the value that DFSetNewNoteForm_FormClosed stores for that check
            // box, and each length is in ticks with _usTimeBase as one quarter. With a time base
            // of 480, case 0 gives 1920, case 3 gives 720, case 6 gives 320, case 9 gives 160 and
            // case 13 gives 40. Any value outside 0–13 falls back to a quarter and checkBox4.
            switch (ComDatas._oConfManager._oDispState._iNoteScorePosition)
            {
                case 0:
                    setLengthTime(4 * ComDatas._oDawFile._usTimeBase);
                    checkBoxAll.Checked = true;
                    break;
                case 1:
                    setLengthTime(3 * ComDatas._oDawFile._usTimeBase);
                    checkBox3.Checked = true;
                    break;
                case 2:
                    setLengthTime(2 * ComDatas._oDawFile._usTimeBase);
                    checkBox2.Checked = true;
                    break;
                case 3:
                    setLengthTime((long)(1.5 * ComDatas._oDawFile._usTimeBase));
                    checkBox4fu.Checked = true;
                    break;
                case 4:
                    setLengthTime(ComDatas._oDawFile._usTimeBase);
                    checkBox4.Checked = true;
                    break;
                case 5:
                    // Division comes before multiplication, so the result truncates first. With a
                    // time base of 100, this gives 100/4*3 = 75, but case 8 gives 100/8*3 = 36
                    // rather than 37.5.
                    setLengthTime(ComDatas._oDawFile._usTimeBase / 4 * 3);
                    checkBox8fu.Checked = true;
                    break;
                case 6:
                    setLengthTime(2 * ComDatas._oDawFile._usTimeBase / 3);
                    checkBox2_3Ren.Checked = true;
                    break;
                case 7:
                    setLengthTime(ComDatas._oDawFile._usTimeBase / 2);
                    checkBox8.Checked = true;
                    break;
                case 8:
                    setLengthTime(ComDatas._oDawFile._usTimeBase / 8 * 3);
                    checkBox16fu.Checked = true;
                    break;
                case 9:
                    setLengthTime(ComDatas._oDawFile._usTimeBase / 3);
                    checkBox4_3Ren.Checked = true;
                    break;
                case 10:
                    setLengthTime(ComDatas._oDawFile._usTimeBase / 4);
                    checkBox16.Checked = true;
                    break;
                case 11:
                    setLengthTime(ComDatas._oDawFile._usTimeBase / 2 / 3);
                    checkBox8_3Ren.Checked = true;
                    break;
                case 12:
                    setLengthTime(ComDatas._oDawFile._usTimeBase / 8);
                    checkBox32.Checked = true;
                    break;
                case 13:
                    setLengthTime(ComDatas._oDawFile._usTimeBase / 4 / 3);
                    checkBox16_3Ren.Checked = true;
                    break;

                default:
                    setLengthTime(ComDatas._oDawFile._usTimeBase);
                    checkBox4.Checked = true;
                    break;
            }

            // Maps the saved rest index to a radio button using the same 0–9 numbering that
            // DFSetNewNoteForm_FormClosed writes. Any other value checks radio4Wait.
            switch (ComDatas._oConfManager._oDispState._iNoteWaitPosition)
            {
                case 0:
                    radioAllWait.Checked = true;
                    break;
                case 1:
                    radio2Wait.Checked = true;
                    break;
                case 2:
                    radio2Wait_3Ren.Checked = true;
                    break;
                case 3:
                    radio4Wait.Checked = true;
                    break;
                case 4:
                    radio4Wait_3Ren.Checked = true;
                    break;
                case 5:
                    radio8Wait.Checked = true;
                    break;
                case 6:
                    radio8Wait_3Ren.Checked = true;
                    break;
                case 7:
                    radio16Wait.Checked = true;
                    break;
                case 8:
                    radio16Wait_3Ren.Checked = true;
                    break;
                case 9:
                    radio32Wait.Checked = true;
                    break;

                default:
                    radio4Wait.Checked = true;
                    break;
            }
        }

        private void setToopTip()
        {
            // Gives every key button a tooltip made from the note name and octave number returned
            // by ComUtil.getNoteValue. buttonNote_Click later reads this text back as the note
            // name for its operation message.
            for (ushort usNote = (0); usNote < 128; usNote++)
            {
                bool cuttentIsBlack = false;
                string strChance = "";
                int usScale = 0;
                ComUtil.getNoteValue(usNote, true, false, ref cuttentIsBlack, ref strChance, ref usScale);

                Button button = _oScoreButtonList[usNote];

                //toolTip文字列生成
                string toolTipTxt = "";

                toolTipTxt = string.Format("{0}{1}", strChance, usScale);

                if (toolTipTxt.Length > 0)
                {
                    toolTip1.SetToolTip(button, toolTipTxt);
                }
            }
        }

        /// <summary>
        /// The time control is given the shared file before its time is set.
        /// </summary>
        public void setDawData(long lCursorTime)
        {
            dfSetTimeControl1.setMidFile(ComDatas._oDawFile);
            dfSetTimeControl1.setTime(lCursorTime);
        }

        public void setSetTrckData(DawTrckData oSetTrckData)
        {
            _oSetTrckData = oSetTrckData;
        }
        public void setCursorTime(long lCursorTime)
        {
            dfSetTimeControl1.setTime(lCursorTime);
        }

        /// <summary>
        /// Rescales the chosen length after the file's time base has changed, multiplying before
        /// dividing so no precision is lost. With 480 ticks under an old base of 480 and a new base
        /// of 960, this gives 480*960/480 = 960. usOrgTimeBase must be non-zero, or the long
        /// division throws.
        /// </summary>
        public void setTickChange(ushort usOrgTimeBase)
        {
            _lSetLengthTime = _lSetLengthTime * ComDatas._oDawFile._usTimeBase / usOrgTimeBase;
        }

        //--------------
        // 音符ボタン生成
        //--------------
        private void makeNoteButton()
        {
            // Black and white buttons are collected apart so that they can be added to the group
            // box in a set order after the loop.
            List<Button> blackButtonList = new List<Button>();
            List<Button> whiteButtonList = new List<Button>();

            //button保持
            _oScoreButtonList.Clear();

            //1オクターブ分の幅
            int buttonWidth = groupBoxInput.Size.Width / 82;
            // Halving and doubling rounds the width down to an even number, so buttonWidth / 2 is
            // a whole half. For example, a group box 1066 wide gives 1066/82 = 13, which becomes
            // 12.
            buttonWidth /= 2;
            buttonWidth *= 2;

            //ボタン高さ
            int buttonHeight = groupBoxInput.Size.Height - 40;

            // Starting as true means note 0, a white key in the black-key branch test, moves only
            // half a width from the left margin of 5.
            bool beforIsBlack = true;
            int currentPosi = 5;
            for (ushort usNote = (0); usNote < 128; usNote++)
            {
                bool cuttentIsBlack = false;
                string strChance = "";
                int usScale = 0;
                // Only cuttentIsBlack is used here. The name and octave are used again in
                // setToopTip.
                ComUtil.getNoteValue(usNote, true, false, ref cuttentIsBlack, ref strChance, ref usScale);

                Button button = new Button();

                _oScoreButtonList.Add(button);

                // The name carries the note number after one leading character. buttonNote_Click
                // recovers the number by removing that first character and parsing the rest.
                string stButtonName = string.Format("b{0}", usNote);

                if (cuttentIsBlack == false)
                {
                    button.BackColor = Color.White;
                    if (beforIsBlack == true)
                    {
                        currentPosi += buttonWidth / 2;
                        button.Location = new Point(currentPosi, 20);
                    }
                    else
                    {
                        // White keys stay evenly spaced at width + 1. Two white keys in a row step
                        // by 11 when buttonWidth is 10. A white, black, white sequence also gives
                        // 11 in total: +6 for the black key, then +5 for the next white key.
                        currentPosi += buttonWidth + 1;
                        button.Location = new Point(currentPosi, 20);
                    }
                    button.Size = new Size(buttonWidth, buttonHeight);

                    whiteButtonList.Add(button);

                }
                else
                {
                    // The black key starts just past the middle of the preceding white key, so it
                    // overlaps both neighbours. It is made 20 pixels shorter so the lower part of
                    // the white keys stays clickable.
                    currentPosi += (buttonWidth / 2) + 1;
                    button.BackColor = Color.Black;
                    button.Location = new Point(currentPosi, 20);
                    button.Size = new Size(buttonWidth, buttonHeight - 20);

                    blackButtonList.Add(button);
                }

                button.FlatStyle = FlatStyle.Flat;
                button.Name = stButtonName;
                button.TabIndex = (int)usNote;
                button.UseVisualStyleBackColor = false;
                button.FlatAppearance.MouseDownBackColor = Color.Gold;

                button.Click += buttonNote_Click;

                beforIsBlack = cuttentIsBlack;
            }

            // In WinForms, controls added earlier sit higher in the z-order. Adding the black keys
            // first keeps them drawn over the white keys they overlap.
            foreach (Button button in blackButtonList)
            {
                this.groupBoxInput.Controls.Add(button);
            }

            foreach (Button button in whiteButtonList)
            {
                this.groupBoxInput.Controls.Add(button);
            }
        }

        //-------------------
        // 音符の長さを指定するライン設定
        //-------------------
        private void setLengthTime(long lTime)
        {
            //押下しながらのとき、プラスする
            if (checkBoxPlus.Checked)
            {
                // With checkBoxPlus checked, successive length clicks add up. For example, a
                // quarter (480) plus an eighth (240) gives 720 with a time base of 480.
                _lSetLengthTime += lTime;
            }
            else //違えば、初期化する
            {
                // The display below shows the gated length, length × gate / 100, while
                // _lSetLengthTime keeps the full length. For example, 480 at 80 % shows 384.
                _lSetLengthTime = lTime;
            }
            // 長さを表示する

            numericTime.Value = _lSetLengthTime * numericGate.Value / (decimal)100;
        }

        //-------------------
        // 音符の長さを指定するチェック初期化
        //-------------------
        private void clearCheckNote(Object sender)
        {
            // Replace mode clears all 14 length boxes and re-checks only the one clicked, so only
            // one choice appears selected. This lets DFSetNewNoteForm_FormClosed save a single
            // index. Plus mode leaves the earlier choices checked.
            if (checkBoxPlus.Checked == false)
            {
                //初期化
                this.checkBoxAll.Checked = false;
                this.checkBox3.Checked = false;
                this.checkBox2.Checked = false;
                this.checkBox4fu.Checked = false;
                this.checkBox4.Checked = false;
                this.checkBox8fu.Checked = false;
                this.checkBox2_3Ren.Checked = false;
                this.checkBox8.Checked = false;
                this.checkBox16fu.Checked = false;
                this.checkBox4_3Ren.Checked = false;
                this.checkBox16.Checked = false;
                this.checkBox8_3Ren.Checked = false;
                this.checkBox32.Checked = false;
                this.checkBox16_3Ren.Checked = false;

                // Since a check box toggles itself before its Click handler runs, re-checking the
                // sender makes sure the clicked box ends up checked even when the click has just
                // cleared it.
                if (sender == this.checkBoxAll)
                {
                    this.checkBoxAll.Checked = true;
                }
                else if (sender == this.checkBox3)
                {
                    this.checkBox3.Checked = true;
                }
                else if (sender == this.checkBox2)
                {
                    this.checkBox2.Checked = true;
                }
                else if (sender == this.checkBox4fu)
                {
                    this.checkBox4fu.Checked = true;
                }
                else if (sender == this.checkBox4)
                {
                    this.checkBox4.Checked = true;
                }
                else if (sender == this.checkBox8fu)
                {
                    this.checkBox8fu.Checked = true;
                }
                else if (sender == this.checkBox2_3Ren)
                {
                    this.checkBox2_3Ren.Checked = true;
                }
                else if (sender == this.checkBox8)
                {
                    this.checkBox8.Checked = true;
                }
                else if (sender == this.checkBox16fu)
                {
                    this.checkBox16fu.Checked = true;
                }
                else if (sender == this.checkBox4_3Ren)
                {
                    this.checkBox4_3Ren.Checked = true;
                }
                else if (sender == this.checkBox16)
                {
                    this.checkBox16.Checked = true;
                }
                else if (sender == this.checkBox8_3Ren)
                {
                    this.checkBox8_3Ren.Checked = true;
                }
                else if (sender == this.checkBox32)
                {
                    this.checkBox32.Checked = true;

                }
                else if (sender == this.checkBox16_3Ren)
                {
                    this.checkBox16_3Ren.Checked = true;
                }
            }
            else
            {
                ((CheckBox)sender).Checked = true;
            }
        }

        /// <summary>
        /// Returns the time control's position moved by the selected rest: forward when iType is 1,
        /// back when iType is 0, and unchanged for any other iType. If no radio button is checked,
        /// the rest is 0. With a time base of 480 and radio8Wait_3Ren checked, the rest is 480/2/3
        /// = 80, so 1000 moved back gives 920.
        /// </summary>
        private long getWaitTime(int iType)
        {
            long lTargetTime = (long)dfSetTimeControl1.numericTime.Value;
            long lWaitTime = 0;


            if (this.radioAllWait.Checked == true)
            {
                lWaitTime = 4 * ComDatas._oDawFile._usTimeBase;
            }
            else if (this.radio2Wait.Checked == true)
            {
                lWaitTime = 2 * ComDatas._oDawFile._usTimeBase;
            }
            else if (this.radio2Wait_3Ren.Checked == true)
            {
                lWaitTime = 2 * ComDatas._oDawFile._usTimeBase/3;
            }
            else if (this.radio4Wait.Checked == true)
            {
                lWaitTime = 1 * ComDatas._oDawFile._usTimeBase;
            }
            else if (this.radio4Wait_3Ren.Checked == true)
            {
                lWaitTime = 1 * ComDatas._oDawFile._usTimeBase/3;
            }
            else if (this.radio8Wait.Checked == true)
            {
                lWaitTime = 1 * ComDatas._oDawFile._usTimeBase/2;
            }
            else if (this.radio8Wait_3Ren.Checked == true)
            {
                lWaitTime = 1 * ComDatas._oDawFile._usTimeBase / 2 / 3;
            }
            else if (this.radio16Wait.Checked == true)
            {
                lWaitTime = 1 * ComDatas._oDawFile._usTimeBase / 4;
            }
            else if (this.radio16Wait_3Ren.Checked == true)
            {
                lWaitTime = 1 * ComDatas._oDawFile._usTimeBase / 4 / 3;
            }
            else if (this.radio32Wait.Checked == true)
            {
                lWaitTime = 1 * ComDatas._oDawFile._usTimeBase / 8;
            }

            // The result is not clamped, so moving back from near the start can give a negative
            // time. buttonWaitBack checks for this.
            if (iType == 1)
            {
                lTargetTime += lWaitTime;
            }
            else if (iType == 0)
            {
                lTargetTime -= lWaitTime;
            }

            return lTargetTime;
        }

        //------------
        // ノートボタン処理
        //------------
        private void buttonNote_Click(object sender, EventArgs e)
        {
            // Any exception is passed to ComOperation.exception, so a failed write or preview does
            // not escape the click handler.
            try
            {
                // 時刻
                long lTargetTime = (long)dfSetTimeControl1.numericTime.Value;

                // 終了時刻
                long lEndTime = lTargetTime + (long)(_lSetLengthTime * numericGate.Value / (decimal)100);

                // 長さ取得
                if (lEndTime - lTargetTime <= 0)
                {
                    // This return happens when no length is chosen, for example after Clear set
                    // _lSetLengthTime to 0. It also happens when the gated length truncates to 0
                    // ticks.
                    return;
                }

                // 音符ボタンを取得
                Button sourceButton = (Button)sender;
                // Parsing the button name recovers the note number 0–127 set in makeNoteButton.
                ushort usNote = ushort.Parse(sourceButton.Name.Remove(0, 1));

                string strNoteName = toolTip1.GetToolTip(sourceButton);

                ushort usVelocity= (ushort)this.numericVelocity.Value;

                // 書き込みNOTEチャンネルデータ
                MidChannelData oSetMidChannelData = DawTrckData.makeNoteData(
                        ComDatas._oDawFile,
                        lTargetTime,
                        lEndTime,
                        _oSetTrckData._usChannelNo,
                        usNote,
                        usVelocity);

                // The gate percentage is stored on the note as well as being used to shorten its
                // end time above.
                oSetMidChannelData._usGate = (ushort)numericGate.Value;

                // 次の先頭にしたいカーソル
                long lNextCursorTime = lTargetTime;
                // The cursor advances by the full length, not the gated one. For example, at time
                // 1920 with a length of 480 and a gate of 80, the note ends at 2304 and the next
                // cursor is 2400.
                lNextCursorTime += _lSetLengthTime;

                // The parent is told the new cursor position before the note is written, and this
                // form's own time control is updated after the write.
                ComDatas._oMuLogical.childCursorTime(lNextCursorTime, 0);

                //---------
                // 挿入操作
                //---------
                string stMes = string.Format(MidDefs.DF_DO_NOTE_ADD, strNoteName);
                // 操作を行う
                delegateSetMidEvnt dg = new delegateSetMidEvnt(ComDatas.doSetMidEvnt);
                // Both argument sets use the same delegate, with the null and the note data in
                // swapped positions: the first set has no old event and the new note, and the
                // second has the note and no new event.
                ComDatas.Do(dg, new object[] { _oSetTrckData, null, oSetMidChannelData }, dg, new Object[] { _oSetTrckData, oSetMidChannelData, null }, stMes);

                // The next click writes at the advanced time, so notes can be entered one after
                // another.
                dfSetTimeControl1.setTime(lNextCursorTime);

                //---------------
                // * スコアプレイ *
                //---------------
                MidChannelData oSendChannelData = DawTrckData.makeNoteData(null, 0, 0, _oSetTrckData._usChannelNo, usNote, usVelocity);
                // The preview note gets its track assignment separately for both its note-on and
                // its paired note-off data, so both messages go through the same track.
                oSendChannelData._oTrckData = _oSetTrckData;
                oSendChannelData._oMidOffChannelData._oTrckData = _oSetTrckData;
                ComDatas._oPlayControlMgr.sendMidEvnt(oSendChannelData);

                // The note sounds for 200 ms before the note-off is sent, and the wait blocks the
                // calling UI thread during that time.
                System.Threading.Thread.Sleep(200);

                ComDatas._oPlayControlMgr.sendMidEvnt(oSendChannelData._oMidOffChannelData);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        /// <summary>
        /// 閉じるボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which saves the current settings.
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void DFSetNewNoteForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //---------------
                // 前回値を格納
                //---------------
                ComDatas._oConfManager._oDispState._iNoteVel = (int)this.numericVelocity.Value;
                // Each value is within its control's range, so the range checks in the constructor
                // accept it on the next open.
                ComDatas._oConfManager._oDispState._iNoteGate = (int)this.numericGate.Value;

                // If no length box is checked, for example after Clear, no branch matches and the
                // previously saved length index is kept.
                if (checkBoxAll.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 0;
                }
                else if (checkBox3.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 1;
                }
                else if (checkBox2.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 2;
                }
                else if (checkBox4fu.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 3;
                }
                else if (checkBox4.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 4;
                }
                else if (checkBox8fu.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 5;
                }
                else if (checkBox2_3Ren.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 6;
                }
                else if (checkBox8.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 7;
                }
                else if (checkBox16fu.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 8;
                }
                else if (checkBox4_3Ren.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 9;
                }
                else if (checkBox16.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 10;
                }
                else if (checkBox8_3Ren.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 11;
                }
                else if (checkBox32.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 12;
                }
                else if (checkBox16_3Ren.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteScorePosition = 13;
                }


                // The rest index uses the numbering that the constructor's second switch reads. If
                // no radio button is checked, the previous index is kept.
                if (this.radioAllWait.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 0;
                }
                else if (this.radio2Wait.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 1;
                }
                else if (this.radio2Wait_3Ren.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 2;
                }
                else if (this.radio4Wait.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 3;
                }
                else if (this.radio4Wait_3Ren.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 4;
                }
                else if (this.radio8Wait.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 5;
                }
                else if (this.radio8Wait_3Ren.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 6;
                }
                else if (this.radio16Wait.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 7;
                }
                else if (this.radio16Wait_3Ren.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 8;
                }
                else if (this.radio32Wait.Checked == true)
                {
                    ComDatas._oConfManager._oDispState._iNoteWaitPosition = 9;
                }

                // Clears the reference to this form held in the static field on DFMidEditForm.
                DFMidEditForm._oSetNewNoteForm = null;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            try
            {
                //初期化
                this.checkBoxAll.Checked = false;
                this.checkBox3.Checked = false;
                this.checkBox2.Checked = false;
                this.checkBox4fu.Checked = false;
                this.checkBox4.Checked = false;
                this.checkBox8fu.Checked = false;
                this.checkBox2_3Ren.Checked = false;
                this.checkBox8.Checked = false;
                this.checkBox16fu.Checked = false;
                this.checkBox4_3Ren.Checked = false;
                this.checkBox16.Checked = false;
                this.checkBox8_3Ren.Checked = false;
                this.checkBox32.Checked = false;
                this.checkBox16_3Ren.Checked = false;

                // ボタン解除
                numericTime.Value = 0;
                // With the length at 0, a note-button click returns without writing anything until
                // a new length is picked.
                _lSetLengthTime = 0;
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void checkBoxAll_Click(object sender, EventArgs e)
        {
            try
            {
                // １小節分
                setLengthTime(4 * ComDatas._oDawFile._usTimeBase);
                // setLengthTime runs before clearCheckNote. It reads only checkBoxPlus, which
                // clearCheckNote does not change.
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox3_Click(object sender, EventArgs e)
        {
            try
            {
                // 付点2分音符
                setLengthTime(3 * ComDatas._oDawFile._usTimeBase);
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox2_Click(object sender, EventArgs e)
        {
            try
            {
                // 2分音符
                setLengthTime(2 * ComDatas._oDawFile._usTimeBase);
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox4fu_Click(object sender, EventArgs e)
        {
            try
            {
                // 付点4分音符
                setLengthTime((long)(1.5 * ComDatas._oDawFile._usTimeBase));
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox4_Click(object sender, EventArgs e)
        {
            try
            {
                // 4分音符
                setLengthTime(ComDatas._oDawFile._usTimeBase);
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox8fu_Click(object sender, EventArgs e)
        {
            try
            {
                // 付点8分音符
                setLengthTime(ComDatas._oDawFile._usTimeBase / 4 * 3);
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox2_3Ren_Click(object sender, EventArgs e)
        {
            try
            {
                // Multiplying before dividing keeps precision: a time base of 480 gives 960/3 =
                // 320 ticks for each note of the half-note triplet.
                setLengthTime(2 * ComDatas._oDawFile._usTimeBase / 3);
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox8_Click(object sender, EventArgs e)
        {
            try
            {
                // ８分音符
                setLengthTime(ComDatas._oDawFile._usTimeBase / 2);
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox16fu_Click(object sender, EventArgs e)
        {
            try
            {
                // 付点16分音符
                setLengthTime(ComDatas._oDawFile._usTimeBase / 8 * 3);
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }
        private void checkBox4_3Ren_Click(object sender, EventArgs e)
        {
            try
            {
                // 4の3連
                setLengthTime((long)(ComDatas._oDawFile._usTimeBase / 3));
                // With a time base of 480, this gives 160. Integer division truncates when the
                // time base is not a multiple of 3, so 100 gives 33.
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void checkBox16_Click(object sender, EventArgs e)
        {
            try
            {
                // 16分音符
                setLengthTime(ComDatas._oDawFile._usTimeBase / 4);
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void checkBox8_3Ren_Click(object sender, EventArgs e)
        {
            try
            {
                // 8の3連
                setLengthTime(ComDatas._oDawFile._usTimeBase / 2 / 3);
                // With a time base of 480, this gives 80. Two truncating divisions mean a time
                // base of 100 gives 50/3 = 16.
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void checkBox32_Click(object sender, EventArgs e)
        {
            try
            {
                // 32分音符
                setLengthTime(ComDatas._oDawFile._usTimeBase / 8);
                // With a time base of 480, this gives 60.
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void checkBox16_3Ren_Click(object sender, EventArgs e)
        {
            try
            {
                // 16の3連
                setLengthTime(ComDatas._oDawFile._usTimeBase / 4 / 3);
                // With a time base of 480, this gives 40. Because of the truncating divisions, a
                // time base of 96 gives 8.
                clearCheckNote(sender);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void buttonWaitBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses iType 0 to step back by the selected rest.
                long lWaitTime = getWaitTime(0);
                // A non-negative target moves both the form's time control and the parent's
                // cursor. A negative target moves nothing and disables this button until
                // buttonWaitGo enables it again.
                if (lWaitTime >= 0)
                {
                    this.dfSetTimeControl1.setTime(lWaitTime);
                    ComDatas._oMuLogical.childCursorTime(lWaitTime,0);
                }
                else
                {
                    this.buttonWaitBack.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void buttonWaitGo_Click(object sender, EventArgs e)
        {
            try
            {
                //指定された方向にずらし、ターゲット時間とする
                long lWaitTime = getWaitTime(1);

                // Moving forward always leaves a position that can be stepped back from, so the
                // back button is enabled again here.
                if (this.buttonWaitBack.Enabled == false)
                {
                    this.buttonWaitBack.Enabled = true;
                }

                this.dfSetTimeControl1.setTime(lWaitTime);
                ComDatas._oMuLogical.childCursorTime(lWaitTime,0);

                // When the new position is past the track's recorded end time, that end time is
                // raised to the new position and the parent is repainted. Moving within the track
                // changes only the cursor.
                if (lWaitTime > _oSetTrckData._lTrckTime)
                {
                    _oSetTrckData._lTrckTime = lWaitTime;
                    ComDatas._oMuLogical.childRepaint();
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }
        }

        private void numericGate_ValueChanged(object sender, EventArgs e)
        {
            // Uses the same formula as setLengthTime, so the display follows the gate while the
            // stored full length stays the same. For example, 480 ticks at a gate of 150 shows
            // 720.
            numericTime.Value = _lSetLengthTime * numericGate.Value / (decimal)100;

        }
    }
}
