/*
 * Lets the user add a new MIDI event to a track or edit an existing one, with a shared time picker
 * and one input panel per event kind. In add mode the type list holds blank channel and meta
 * events, and in edit mode it holds a single copy of the chosen event. Each list entry owns its
 * own event object in _oListBoxMap. Changing the selection saves the panel values into the
 * previous object before loading the next one. Set stores the values and time, passes a forward
 * call and a reversed undo call to ComDatas.Do, sends program changes to playback and closes.
 */
using MuLogicalMid;
using MuLogicalSet;
using MuLogicalWpf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MuLogical
{
    public partial class DFSetEvntDataForm : Form
    {
        #region メンバ変数
        /// <summary>
        /// Event whose values the visible panel edits. In edit mode it is the copy made in the
        /// constructor, and in add mode it is the map entry of the selected list row. It stays null
        /// until the user first picks a row.
        /// </summary>
        private MidEvntData _oMidSelectEvntData;
        /// <summary>
        /// Event passed in for editing, or null when adding. Its null test picks the add or edit
        /// label in buttonSet_Click, and it is the "before" value handed to the do and undo calls.
        /// The form never writes to it, because all edits go to a copy.
        /// </summary>
        private MidEvntData _oMidOrgEvntData;
        /// <summary>
        /// Track the event belongs to. Its channel number is copied into new channel events, and
        /// its drum flag and its position in the file's track list shape the offered choices.
        /// </summary>
        private DawTrckData _oMidTrckData;

        /// <summary>
        /// Maps each listBoxType row index to the event object behind that row. Keys come from
        /// Count at insert time, so key i always matches row i as long as rows are only appended
        /// together with map entries.
        /// </summary>
        private Dictionary<int, MidEvntData> _oListBoxMap = new Dictionary<int, MidEvntData>();

        /// <summary>
        /// Created in code by makeParts rather than by the designer, so it exists only after
        /// makeParts has run.
        /// </summary>
        private DFSetTempoControl dfSetTempoControl;
        private DFSetNoteColorControl dfSetNoteColorControl;

        /// <summary>
        /// Stays false for the whole constructor. Setting listBoxType.SelectedIndex there raises
        /// SelectedIndexChanged, and without this guard the handler would save and reload panels
        /// before the form is set up.
        /// </summary>
        private Boolean _isLoad;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 指定されたMidデータから新規に生成
        /// </summary>
        /// <param name="oMidEvntData"></param>
        /// <param name="lCursorTime"></param>
        public DFSetEvntDataForm(DawTrckData oTrckData, MidEvntData oMidEvntData, long lCursorTime)
        {
            _oMidTrckData = oTrckData;
            _oMidOrgEvntData = oMidEvntData;

            // makeParts must follow InitializeComponent because it reads the time control's
            // position and adds the tempo and note-colour controls beside the designer controls.
            InitializeComponent();

            makeParts();

            // The time control gets the global song file before any setTime call below.
            dfSetTimeControl1.setMidFile(ComDatas._oDawFile);
            // The note-colour control is set up for drum tracks and, when editing, loses its
            // bank-select part. That part is what makes buttonSet_Click add two extra controller
            // events.
            if (_oMidTrckData._isDrum)
            {
                dfSetNoteColorControl.setIsDrum(true);
            }

            if (_oMidOrgEvntData != null)
            {
                dfSetNoteColorControl.setIsShowBankSelect(false);
            }

            // 新規作成
            if (oMidEvntData == null)
            {
                // A new event starts at the editor's cursor position. The user can change it, and
                // Set reads the final value back from the time control.
                dfSetTimeControl1.setTime(lCursorTime);

                //チャンネルチェンジ
                if (oTrckData._usChannelNo != 127)
                {
                    addChannelListBox("Program Change", MidDefs.EnChType.EnChType_Change, MidDefs.EnContType.EnContType_BankM);

                    //ピッチベンド
                    this.addChannelListBox("Pitch Bend", MidDefs.EnChType.EnChType_Pitch, MidDefs.EnContType.EnContType_BankM);

                    // Control
                    for (Byte yContType = 0; yContType < 128; yContType++)
                    {
                        // BitConverter.ToString on one byte gives two uppercase hex digits, so
                        // controller 10 becomes the label "0x0A： " followed by the name from
                        // getContTypeStr. The loop adds 128 rows, one per controller number from 0
                        // to 127.
                        String s2 = BitConverter.ToString(new Byte[] { yContType });
                        String sContType = "";
                        MidChannelData.getContTypeStr((MidDefs.EnContType)yContType, ref sContType);
                        this.addChannelListBox(string.Format("0x{0}： {1}", s2, sContType), MidDefs.EnChType.EnChType_Control, (MidDefs.EnContType)yContType);
                    }

                    // チャンネルプレッシャ
                    this.addChannelListBox("Pressure", MidDefs.EnChType.EnChType_Pressure, MidDefs.EnContType.EnContType_BankM);
                }

                this.addMetaListBox("Text", MidDefs.EnMetaType.EnMetaType_Text);
                this.addMetaListBox("Copyright", MidDefs.EnMetaType.EnMetaType_Owner);
                // Only the file's first track labels the track-name meta type "Sequence Name".
                // Every other track shows the same meta type as "Track Name".
                if (ComDatas._oDawFile._oTrckDataList[0] == _oMidTrckData)//シーケンス名
                {
                    this.addMetaListBox("Sequence Name", MidDefs.EnMetaType.EnMetaType_Trck);
                }
                else
                {
                    this.addMetaListBox("Track Name", MidDefs.EnMetaType.EnMetaType_Trck);
                }

                this.addMetaListBox("Instruments", MidDefs.EnMetaType.EnMetaType_Inst);
                this.addMetaListBox("Lyrics", MidDefs.EnMetaType.EnMetaType_Lyrics);
                this.addMetaListBox("Marker", MidDefs.EnMetaType.EnMetaType_Mark);
                this.addMetaListBox("Cue Point", MidDefs.EnMetaType.EnMetaType_Que);
                this.addMetaListBox("Channel Prefix", MidDefs.EnMetaType.EnMetaType_Fix);
                this.addMetaListBox("Port", MidDefs.EnMetaType.EnMetaType_Port);
                this.addMetaListBox("Program Name", MidDefs.EnMetaType.EnMetaType_Program);
                this.addMetaListBox("Device Name", MidDefs.EnMetaType.EnMetaType_Device);
                this.addMetaListBox("Tempo", MidDefs.EnMetaType.EnMetaType_Tempo);
                this.addMetaListBox("SMPTE Offset", MidDefs.EnMetaType.EnMetaType_Offset);
                this.addMetaListBox("Key Signature", MidDefs.EnMetaType.EnMetaType_Arti);

                // The button caption follows the configured culture. Only "en-US" gets English,
                // and every other culture gets the Japanese text.
                if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
                {
                    buttonSet.Text = "Add";
                }
                else
                {
                    buttonSet.Text = "追加";
                }

                // In add mode nothing is selected yet, so every input panel starts hidden.
                hideParts();
            }
            // 編集
            else
            {
                // The time control shows the original event's time. Set overwrites the copy's time
                // from this control even if the user leaves it unchanged.
                dfSetTimeControl1.setTime(_oMidOrgEvntData._lTime);

                MidEvntData clone = null;
                String sListBoxItem = "";
                //指定イベント確保
                switch (_oMidOrgEvntData._enEvntType)
                {
                    case MidDefs.EnEvntType.EnEvntType_Meta:
                        clone = new MidMetaData(ComDatas._oDawFile);
                        break;

                    case MidDefs.EnEvntType.EnEvntType_Channel:
                        clone = new MidChannelData(ComDatas._oDawFile);
                        break;
                }

                // All editing goes to this copy. Cancel can simply close the form, and the
                // untouched original can serve as the undo value.
                clone.copy(oMidEvntData);

                String sType = "";
                String sTypeArg = "";
                clone.getTypeStr(ref sType, ref sTypeArg);

                //Control、特殊対応
                if (clone._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)clone)._enChType == MidDefs.EnChType.EnChType_Control)
                {
                    // Controller events get the same "0x..： name" label format as the add-mode
                    // list, so the single edit row reads like its add-mode counterpart.
                    String s2 = BitConverter.ToString(new Byte[] { (Byte)((MidChannelData)clone)._enContType });
                    sListBoxItem = string.Format("0x{0}： {1}", s2, sType);
                }
                else
                {
                    sListBoxItem = sType;
                }

                _oMidSelectEvntData = clone;
                // In edit mode the map and list hold exactly this one row under key 0.
                _oListBoxMap.Add(_oListBoxMap.Count, clone);
                listBoxType.Items.Add(sListBoxItem);
                // This raises listBoxType_SelectedIndexChanged, but _isLoad is still false, so the
                // handler returns at once. That is why showParts and setControlFromData are called
                // explicitly below.
                listBoxType.SelectedIndex = 0;

                buttonSet.Enabled = true;

                if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
                {
                    buttonSet.Text = "Set up";
                }
                else
                {
                    buttonSet.Text = "設定";
                }

                // showParts must run before setControlFromData. It sets the numeric range, such as
                // -8192..8191 for pitch bend. Assigning a negative pitch value while the range is
                // still 0..127 from the designer would make NumericUpDown throw.
                showParts(clone);

                setControlFromData(clone);
            }
            // From here on, list and Set events run normally.
            _isLoad = true;
        }
        #endregion
        #region メソッド

        /// <summary>
        /// データ→コントロール
        /// </summary>
        /// <param name="oMidEvntData"></param>
        private void setControlFromData(MidEvntData oMidEvntData)
        {
            // A null event, as on the first add-mode selection, leaves every control unchanged.
            if (oMidEvntData != null)
            {
                switch (oMidEvntData._enEvntType)
                {
                    case MidDefs.EnEvntType.EnEvntType_Meta:
                        setControlFromMetaData((MidMetaData)oMidEvntData);
                        break;

                    case MidDefs.EnEvntType.EnEvntType_Channel:
                        setControlFromChannelData((MidChannelData)oMidEvntData);
                        break;
                }
            }
        }

        /// <summary>
        /// コントロール→データ
        /// </summary>
        /// <param name="oMidEvntData"></param>
        private void setDataFromControl(MidEvntData oMidEvntData)
        {
            // Called with null on the first add-mode selection, when no earlier event exists to
            // save into. The null check makes that a no-op.
            if (oMidEvntData != null)
            {
                switch (oMidEvntData._enEvntType)
                {
                    case MidDefs.EnEvntType.EnEvntType_Meta:
                        setMetaDataFromControl((MidMetaData)oMidEvntData);
                        break;

                    case MidDefs.EnEvntType.EnEvntType_Channel:
                        setChannelDataFromControl((MidChannelData)oMidEvntData);
                        break;
                }
            }
        }

        /// <summary>
        /// メタイベントデータ→コントロール
        /// </summary>
        /// <param name="oMidMetaData"></param>
        private void setControlFromMetaData(MidMetaData oMidMetaData)
        {
            // Each meta type fills only the one panel that showMetaParts displays for it. The
            // other panels keep whatever they held.
            switch (oMidMetaData._enMetaType)
            {
                case MidDefs.EnMetaType.EnMetaType_Text:
                case MidDefs.EnMetaType.EnMetaType_Owner:
                case MidDefs.EnMetaType.EnMetaType_Trck:
                case MidDefs.EnMetaType.EnMetaType_Inst:
                case MidDefs.EnMetaType.EnMetaType_Lyrics:
                case MidDefs.EnMetaType.EnMetaType_Mark:
                case MidDefs.EnMetaType.EnMetaType_Que:
                case MidDefs.EnMetaType.EnMetaType_Program:
                case MidDefs.EnMetaType.EnMetaType_Device:
                    textBoxMetaText.Text = oMidMetaData._sText;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Fix:
                    // Channel prefix and port share numericUpDownControl, which showMetaParts has
                    // already limited to 0..15. A larger stored value would make the assignment
                    // throw.
                    numericUpDownControl.Value = oMidMetaData._usChannelPrifix;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Port:
                    numericUpDownControl.Value = oMidMetaData._usPort;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Tempo:
                    dfSetTempoControl.numericTempo.Value = oMidMetaData._uiTempo;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Offset:
                    numericUpDownHr.Value = oMidMetaData._stOffset._usHr;
                    numericUpDownMn.Value = oMidMetaData._stOffset._usMn;
                    numericUpDownSe.Value = oMidMetaData._stOffset._usSe;
                    numericUpDownFr.Value = oMidMetaData._stOffset._usFr;
                    numericUpDownFf.Value = oMidMetaData._stOffset._usFf;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Arti:
                    // Setting comboBoxArtiType.SelectedIndex can raise
                    // comboBoxArtiType_SelectedIndexChanged. That handler rebuilds comboBoxArti
                    // and selects index 0, and the resulting comboBoxArti handler writes 0 back
                    // into this same event. Saving the number first and restoring it on the next
                    // line undoes that.
                    Int16 sArtiNum = oMidMetaData._sArtiNum;
                    if (oMidMetaData._isMinor)
                    {
                        comboBoxArtiType.SelectedIndex = 1;
                    }
                    else
                    {
                        comboBoxArtiType.SelectedIndex = 0;
                    }
                        
                    oMidMetaData._sArtiNum = sArtiNum;
                    // Encoding from key number to combo index: 0 goes to index 0, negative -n goes
                    // to odd index 2n-1, and positive +n goes to even index 2n. For example, -3
                    // goes to index 5 and +3 goes to index 6. This matches the order in which
                    // comboBoxArtiType_SelectedIndexChanged fills the combo.
                    if (oMidMetaData._sArtiNum == 0)
                    {
                        comboBoxArti.SelectedIndex = 0;
                    }
                    else if (oMidMetaData._sArtiNum < 0)
                    {
                        //判定のためコピー
                        Int16 temp = Math.Abs(oMidMetaData._sArtiNum);

                        comboBoxArti.SelectedIndex = (temp * 2) - 1;
                    }
                    else
                    {
                        comboBoxArti.SelectedIndex = oMidMetaData._sArtiNum * 2;
                    }

                    break;

                // Sequence-number and end-of-track events have no input panel, so nothing is
                // loaded.
                case MidDefs.EnMetaType.EnMetaType_Seq:
                case MidDefs.EnMetaType.EnMetaType_End:
                    break;
            }
        }

        /// <summary>
        /// メタイベントコントロール→データ
        /// </summary>
        /// <param name="oMidMetaData"></param>
        private void setMetaDataFromControl(MidMetaData oMidMetaData)
        {
            // Reverse of setControlFromMetaData. Each case reads the same control that the loading
            // case wrote.
            switch (oMidMetaData._enMetaType)
            {
                case MidDefs.EnMetaType.EnMetaType_Text:
                case MidDefs.EnMetaType.EnMetaType_Owner:
                case MidDefs.EnMetaType.EnMetaType_Trck:
                case MidDefs.EnMetaType.EnMetaType_Inst:
                case MidDefs.EnMetaType.EnMetaType_Lyrics:
                case MidDefs.EnMetaType.EnMetaType_Mark:
                case MidDefs.EnMetaType.EnMetaType_Que:
                case MidDefs.EnMetaType.EnMetaType_Program:
                case MidDefs.EnMetaType.EnMetaType_Device:
                    //テキスト
                    oMidMetaData._sText = textBoxMetaText.Text;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Fix:
                    // The decimal values are cast straight to UInt16. The 0..15 range set in
                    // showMetaParts keeps them small.
                    oMidMetaData._usChannelPrifix = (UInt16)numericUpDownControl.Value;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Port:
                    oMidMetaData._usPort = (UInt16)numericUpDownControl.Value;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Tempo:
                    // Reads the numeric inside the tempo control created in makeParts.
                    oMidMetaData._uiTempo = (UInt32)dfSetTempoControl.numericTempo.Value;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Offset:
                    // The five SMPTE fields come from the designer numerics, whose maxima are 23,
                    // 59, 59, 30 and 99 and whose minimum is 0.
                    oMidMetaData._stOffset._usHr = (UInt16)numericUpDownHr.Value;
                    oMidMetaData._stOffset._usMn = (UInt16)numericUpDownMn.Value;
                    oMidMetaData._stOffset._usSe = (UInt16)numericUpDownSe.Value;
                    oMidMetaData._stOffset._usFr = (UInt16)numericUpDownFr.Value;
                    oMidMetaData._stOffset._usFf = (UInt16)numericUpDownFf.Value;
                    break;

                case MidDefs.EnMetaType.EnMetaType_Arti:
                    // Index 1 of the type combo means minor and index 0 means major, matching how
                    // setControlFromMetaData selects it.
                    if(comboBoxArtiType.SelectedIndex == 1)
                    {
                        oMidMetaData._isMinor = true;
                    }
                    else
                    {
                        oMidMetaData._isMinor = false;
                    }
                    // Decoding from combo index to key number: even index 2n gives +n, so 6 gives
                    // 3. Odd index k gives (k+2)/2 minus twice that value, so 5 gives 3 - 6 = -3
                    // and 13 gives 7 - 14 = -7. Integer division makes this the inverse of the
                    // encoding in setControlFromMetaData.
                    if (comboBoxArti.SelectedIndex == 0)
                    {
                        oMidMetaData._sArtiNum = 0;
                    }
                    //プラス
                    else if (comboBoxArti.SelectedIndex % 2 == 0)
                    {
                        //コンボボックスの添え字を２で割った値
                        int temp1 = comboBoxArti.SelectedIndex / 2;
                        oMidMetaData._sArtiNum = (Int16)(temp1);
                    }
                    //マイナス
                    else
                    {
                        //コンボボックスの添え字に２を足して２で割った値にマイナス
                        int temp1 = (comboBoxArti.SelectedIndex + 2) / 2 - (comboBoxArti.SelectedIndex + 2) / 2 * 2;
                        oMidMetaData._sArtiNum = (Int16)(temp1);
                    }
                    break;

                case MidDefs.EnMetaType.EnMetaType_Seq:
                case MidDefs.EnMetaType.EnMetaType_End:
                    break;
            }
        }

        /// <summary>
        /// チャンネルイベントデータ→コントロール
        /// </summary>
        /// <param name="oMidChannelData"></param>
        private void setControlFromChannelData(MidChannelData oMidChannelData)
        {
            switch (oMidChannelData._enChType)
            {
                case MidDefs.EnChType.EnChType_Control:
                    // Controller value and pressure use the 0..127 range that showChannelParts
                    // sets for them.
                    numericUpDownControl.Value = oMidChannelData._usContValue;
                    break;

                case MidDefs.EnChType.EnChType_Pressure:
                    numericUpDownControl.Value = oMidChannelData._usPressure;
                    break;

                case MidDefs.EnChType.EnChType_Pitch:
                    // The pitch value can be negative. showChannelParts widens the range to
                    // -8192..8191 first, and this assignment would throw without that.
                    numericUpDownControl.Value = oMidChannelData._sPitch;
                    break;

                case MidDefs.EnChType.EnChType_Change:
                    // Program change is edited inside the note-colour control, not in
                    // numericUpDownControl.
                    dfSetNoteColorControl.setProgramChange(oMidChannelData._usProgramChange);
                    break;

                // Polyphonic pressure has no panel here. Add mode never offers it, so it is
                // reachable only when editing an existing event of that type.
                case MidDefs.EnChType.EnChType_Poly:
                    break;
            }
        }

        /// <summary>
        /// チャンネルイベントコントロール→データ
        /// </summary>
        /// <param name="oMidChannelData"></param>
        private void setChannelDataFromControl(MidChannelData oMidChannelData)
        {
            switch (oMidChannelData._enChType)
            {
                case MidDefs.EnChType.EnChType_Control:
                    // Same control in every case. Which field receives the value depends only on
                    // the event's channel type.
                    oMidChannelData._usContValue = (UInt16)numericUpDownControl.Value;
                    break;

                case MidDefs.EnChType.EnChType_Pressure:
                    oMidChannelData._usPressure = (UInt16)numericUpDownControl.Value;
                    break;

                case MidDefs.EnChType.EnChType_Pitch:
                    oMidChannelData._sPitch = (Int16)numericUpDownControl.Value;
                    break;

                case MidDefs.EnChType.EnChType_Change:
                    // The program number comes back from the note-colour control. The bank-select
                    // values on that control are read separately in buttonSet_Click.
                    oMidChannelData._usProgramChange = dfSetNoteColorControl.getProgramChange();
                    break;

                case MidDefs.EnChType.EnChType_Poly:
                    break;
            }
        }

        /// <summary>
        /// コントロール位置の調整
        /// </summary>
        private void makeParts()
        {
            // y is the time control's height, not its bottom edge, so the panels start that far
            // below the top of the form's client area.
            int x = dfSetTimeControl1.Location.X;
            int y = dfSetTimeControl1.Size.Height;

            dfSetTempoControl = new DFSetTempoControl();
            dfSetTempoControl.Location = new System.Drawing.Point(x, y);
            dfSetTempoControl.Name = "dfSetTempoControl";
            // Only the tempo control gets an explicit size. The note-colour control keeps its own
            // default size.
            dfSetTempoControl.Size = new System.Drawing.Size(200, 70);
            dfSetTempoControl.Hide();
            Controls.Add(this.dfSetTempoControl);

            dfSetNoteColorControl = new DFSetNoteColorControl();
            // The note-colour control is given the track's channel number before it is shown.
            dfSetNoteColorControl._usChannelNo = _oMidTrckData._usChannelNo;
            dfSetNoteColorControl.Location = new System.Drawing.Point(x + 15, y);
            dfSetNoteColorControl.Name = "dfSetNoteColorControl";
            dfSetNoteColorControl.Hide();
            Controls.Add(this.dfSetNoteColorControl);

            // The four designer group boxes are stacked at the same spot. Only one may be visible
            // at a time, which showParts ensures by calling hideParts first.
            groupBoxArti.Location = new System.Drawing.Point(x + 20, y + 10);
            groupControl.Location = new System.Drawing.Point(x + 20, y + 10);
            groupMetaText.Location = new System.Drawing.Point(x + 20, y + 10);
            groupBoxSMPTE.Location = new System.Drawing.Point(x + 20, y + 10);
        }

        /// <summary>
        /// 入力コントロールを全て隠す
        /// </summary>
        private void hideParts()
        {
            // Used for an empty selection, for the initial add-mode state, and at the start of
            // every showParts call.
            dfSetTempoControl.Hide();
            groupBoxArti.Hide();
            dfSetNoteColorControl.Hide();
            groupControl.Hide();
            groupMetaText.Hide();
            groupBoxSMPTE.Hide();
        }

        /// <summary>
        /// 指定イベントに応じて入力コントロールを表示
        /// </summary>
        private void showParts(MidEvntData oMidEvntData)
        {
            // Hiding everything first means switching from one event kind to another never leaves
            // two overlapping panels visible.
            hideParts();

            if (oMidEvntData != null)
            {
                switch (oMidEvntData._enEvntType)
                {
                    case MidDefs.EnEvntType.EnEvntType_Meta:
                        showMetaParts((MidMetaData)oMidEvntData);
                        break;

                    case MidDefs.EnEvntType.EnEvntType_Channel:
                        showChannelParts((MidChannelData)oMidEvntData);
                        break;
                }
            }
        }

        /// <summary>
        /// メタイベントに応じて入力コントロールを表示
        /// </summary>
        /// <param name="oMidMetaData"></param>
        private void showMetaParts(MidMetaData oMidMetaData)
        {
            // The shown panel gets tab index 2, then Set gets 3 and Cancel gets 4. For kinds with
            // no panel, Set gets 2 and Cancel gets 3.
            int sNum = 2;
            switch (oMidMetaData._enMetaType)
            {
                case MidDefs.EnMetaType.EnMetaType_Text:
                case MidDefs.EnMetaType.EnMetaType_Owner:
                case MidDefs.EnMetaType.EnMetaType_Trck:
                case MidDefs.EnMetaType.EnMetaType_Inst:
                case MidDefs.EnMetaType.EnMetaType_Lyrics:
                case MidDefs.EnMetaType.EnMetaType_Mark:
                case MidDefs.EnMetaType.EnMetaType_Que:
                case MidDefs.EnMetaType.EnMetaType_Program:
                case MidDefs.EnMetaType.EnMetaType_Device:
                    groupMetaText.TabIndex = sNum;
                    sNum++;
                    groupMetaText.Show();
                    break;

                case MidDefs.EnMetaType.EnMetaType_Fix:
                case MidDefs.EnMetaType.EnMetaType_Port:
                    groupControl.Show();
                    groupControl.TabIndex = sNum;
                    sNum++;

                    // The range is narrowed to 0..15 here. It must be set before
                    // setControlFromMetaData assigns the stored prefix or port value.
                    numericUpDownControl.Maximum = new Decimal(15);
                    numericUpDownControl.Minimum = new Decimal(0);
                    break;

                case MidDefs.EnMetaType.EnMetaType_Tempo:
                    dfSetTempoControl.TabIndex = sNum;
                    sNum++;
                    dfSetTempoControl.Show();
                    break;

                case MidDefs.EnMetaType.EnMetaType_Offset:
                    groupBoxSMPTE.TabIndex = sNum;
                    sNum++;
                    groupBoxSMPTE.Show();
                    break;



                case MidDefs.EnMetaType.EnMetaType_Arti:
                    groupBoxArti.TabIndex = sNum;
                    sNum++;
                    groupBoxArti.Show();
                    break;

                // Sequence number, end of track and the Envt type show no panel, so only Set and
                // Cancel get tab indices.
                case MidDefs.EnMetaType.EnMetaType_Seq:
                    break;

                case MidDefs.EnMetaType.EnMetaType_End:
                    break;

                case MidDefs.EnMetaType.EnMetaType_Envt:
                    break;
            }

            buttonSet.TabIndex = sNum;
            sNum++;
            buttonCancel.TabIndex = sNum;
            sNum++;
        }

        /// <summary>
        /// チャンネルイベントに応じて入力コントロールを表示
        /// </summary>
        /// <param name="oMidChannelData"></param>
        private void showChannelParts(MidChannelData oMidChannelData)
        {
            // Same tab numbering as showMetaParts: the panel first, then Set, then Cancel.
            int sNum = 2;
            switch (oMidChannelData._enChType)
            {
                case MidDefs.EnChType.EnChType_Control:
                case MidDefs.EnChType.EnChType_Pressure:
                case MidDefs.EnChType.EnChType_Pitch:
                    groupControl.Show();
                    groupControl.TabIndex = sNum;
                    sNum++;

                    // ピッチベンドは特別対応
                    if (oMidChannelData._enChType == MidDefs.EnChType.EnChType_Pitch)
                    {
                        // Pitch bend uses the signed 14-bit range. Every other numeric channel
                        // value uses the 7-bit range of 0..127.
                        numericUpDownControl.Maximum = new Decimal(8191);
                        numericUpDownControl.Minimum = new Decimal(-8192);
                    }
                    else
                    {
                        numericUpDownControl.Maximum = new Decimal(127);
                        numericUpDownControl.Minimum = new Decimal(0);
                    }

                    break;

                case MidDefs.EnChType.EnChType_Change:
                    dfSetNoteColorControl.Show();
                    dfSetNoteColorControl.TabIndex = sNum;
                    sNum++;
                    break;

                case MidDefs.EnChType.EnChType_Poly:
                    break;
            }

            buttonSet.TabIndex = sNum;
            sNum++;
            buttonCancel.TabIndex = sNum;
            sNum++;
        }

        /// <summary>
        /// メタイベント追加
        /// </summary>
        /// <param name="sItem"></param>
        /// <param name="enMetaType"></param>
        private void addMetaListBox(String sItem, MidDefs.EnMetaType enMetaType)
        {
            // Each row gets a fresh object with only its meta type set. It keeps its other field
            // values until the user edits them.
            MidMetaData oMidMetaData = new MidMetaData(ComDatas._oDawFile);
            oMidMetaData._enMetaType = enMetaType;

            // The key equals the new row's index because the map entry and the list item are added
            // together.
            this._oListBoxMap.Add(this._oListBoxMap.Count, oMidMetaData);
            listBoxType.Items.Add(sItem);
        }

        /// <summary>
        /// チャンネルイベント追加
        /// </summary>
        /// <param name="sItem"></param>
        /// <param name="enChType"></param>
        /// <param name="enContType"></param>
        private void addChannelListBox(String sItem, MidDefs.EnChType enChType, MidDefs.EnContType enContType)
        {
            // Channel rows carry the controller number and the track's channel from the start, so
            // only the value still comes from the panel.
            MidChannelData oMidChannelData = new MidChannelData(ComDatas._oDawFile);
            oMidChannelData._enChType = enChType;
            oMidChannelData._enContType = enContType;
            oMidChannelData._usChannelNo = _oMidTrckData._usChannelNo;

            this._oListBoxMap.Add(this._oListBoxMap.Count, oMidChannelData);
            listBoxType.Items.Add(sItem);
        }
        #endregion

        #region イベント
        /// <summary>
        /// タイプ選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores the selection change raised from inside the constructor.
                if (!_isLoad)
                {
                    return;
                }

                //前回選択されたイベント
                setDataFromControl(_oMidSelectEvntData);

                if (listBoxType.SelectedItems.Count == 0)
                {
                    // With no row selected, no panel is shown and Set stays disabled until a row
                    // is chosen again.
                    hideParts();
                    buttonSet.Enabled = false;
                }
                else
                {
                    Int32 iSelectIndex = listBoxType.SelectedIndex;

                    // Relies on row index and map key matching, as kept by addMetaListBox and
                    // addChannelListBox.
                    _oMidSelectEvntData = this._oListBoxMap[iSelectIndex];
                    showParts(_oMidSelectEvntData);

                    setControlFromData(_oMidSelectEvntData);

                    buttonSet.Enabled = true;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 設定ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicks while _isLoad is false are ignored.
                if (!_isLoad)
                {
                    return;
                }

                // 入力コントロールの内容を現在選択中のイベント情報格納
                setDataFromControl(_oMidSelectEvntData);

                // 時間
                _oMidSelectEvntData._lTime = (long)dfSetTimeControl1.numericTime.Value;

                // An add or edit label is passed to ComDatas.Do with the action. The original
                // being null means add.
                String sDoEditNo = "";

                if (_oMidOrgEvntData == null)
                {
                    sDoEditNo = MidDefs.DF_DO_MIDI_EVNT_ADD;
                }
                else
                {
                    sDoEditNo = MidDefs.DF_DO_MIDI_EVNT_EDIT;
                }

                //プログラムチェンジの場合
                if (_oMidSelectEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)_oMidSelectEvntData)._enChType == MidDefs.EnChType.EnChType_Change
                    && dfSetNoteColorControl.checkBoxBankSelect.Checked)
                {
                    // The controller values come straight from the note-colour control's MSB and
                    // LSB numerics, cast to UInt16.
                    MidChannelData c0Event = DawTrckData.makeControlData(ComDatas._oDawFile, _oMidSelectEvntData._lTime, _oMidTrckData._usChannelNo, MidDefs.EnContType.EnContType_BankM, (UInt16)dfSetNoteColorControl.numericUpDownMSBBankSelect.Value);
                    MidChannelData c20Event = DawTrckData.makeControlData(ComDatas._oDawFile, _oMidSelectEvntData._lTime, _oMidTrckData._usChannelNo, MidDefs.EnContType.EnContType_BankL, (UInt16)dfSetNoteColorControl.numericUpDownLSBBankSelect.Value);

                    List<MidEvntData> oMidEvntDataList = new List<MidEvntData>();
                    List<DawTrckData> oTrckDataList = new List<DawTrckData>();
                    oMidEvntDataList.Add(c0Event);
                    oMidEvntDataList.Add(c20Event);
                    oMidEvntDataList.Add(_oMidSelectEvntData);
                    // The track list runs parallel to the event list, with one entry per event, so
                    // the same track is added three times.
                    oTrckDataList.Add(_oMidTrckData);
                    oTrckDataList.Add(_oMidTrckData);
                    oTrckDataList.Add(_oMidTrckData);

                    //実行時処理
                    delegateSetMidEvntList doMebthod = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                    // The forward arguments put the event list in the third slot and null in the
                    // second. The undo arguments swap those two slots and mirror the trailing
                    // flags.
                    Object[] doArgs = new Object[] {
                        oTrckDataList,
                        null,
                        oMidEvntDataList,
                        false,
                        false,
                        true
                        };

                    //アンドゥ時処理
                    Object[] undoArgs = new Object[] {
                        oTrckDataList,
                        oMidEvntDataList,
                        null,
                        false,
                        true,
                        false
                        };

                    // This path always passes the add label, even when the dialog was opened to
                    // edit an event.
                    ComDatas.Do(doMebthod, doArgs, doMebthod, undoArgs, MidDefs.DF_DO_MIDI_EVNT_ADD);

                    // After the three events are handed to ComDatas.Do, they are also sent to the
                    // playback manager.
                    ComDatas._oPlayControlMgr.sendMidEvntList(oMidEvntDataList);

                    // Returning here keeps the single-event path below from adding the program
                    // change a second time.
                    this.Close();
                    return;
                }

                //実行時処理
                delegateSetMidEvnt doSetMidEvntMethod = new delegateSetMidEvnt(ComDatas.doSetMidEvnt);
                // The forward call passes track, original and edited copy. The undo call swaps
                // original and copy, so undoing swaps the edited event back to the original. In
                // add mode the original is null.
                Object[] doSetMidEvntArgs = new Object[] {
                    _oMidTrckData,
                    _oMidOrgEvntData,
                    _oMidSelectEvntData
                    };

                //アンドゥ時処理
                Object[] undoSetMidEvntArgs = new Object[] {
                    _oMidTrckData,
                    _oMidSelectEvntData,
                    _oMidOrgEvntData
                    };

                ComDatas.Do(doSetMidEvntMethod, doSetMidEvntArgs, doSetMidEvntMethod, undoSetMidEvntArgs, sDoEditNo);

                //プログラムチェンジの場合は送信
                if (_oMidSelectEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)_oMidSelectEvntData)._enChType == MidDefs.EnChType.EnChType_Change)
                {
                    // Program changes are also sent to the playback manager right away. Other
                    // event kinds are only stored.
                    ComDatas._oPlayControlMgr.sendMidEvnt(_oMidSelectEvntData);
                }

                this.Close();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing is enough to discard edits, because only the copy and the map objects
                // were changed.
                this.Close();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 調号の表示を切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxArtiType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //初期値はfalse
                bool kiFlag = false;
                // Index 1 of the type combo selects the minor labels, matching _isMinor in
                // setMetaDataFromControl.
                if(comboBoxArtiType.SelectedIndex == 1)
                {
                    kiFlag = true;
                }

                // The key list is rebuilt from scratch, because each label depends on the major or
                // minor choice.
                comboBoxArti.Items.Clear();

                UInt16 key = 0;
                String typeStr = "";
                

                // Only typeStr is used from getArtiStr here. The key value it returns is ignored.
                ComUtil.getArtiStr(0, kiFlag, ref key, ref typeStr);
                comboBoxArti.Items.Add(typeStr);

                // 15 entries are built: index 0 for 0, then -i and +i for each i. The resulting
                // range is -7..+7, laid out in the order that
                // setMetaDataFromControl and setControlFromMetaData decode.
                for(Int16 i = 1; i <= 7; i++)
                {
                    typeStr = "";
                    // i - i*2 is simply -i, so this adds the negative entry just before the
                    // positive one.
                    ComUtil.getArtiStr((Int16)(i - (i * 2)), kiFlag, ref key, ref typeStr);
                    comboBoxArti.Items.Add(typeStr);
                    {
                        typeStr = "";
                        ComUtil.getArtiStr(i, kiFlag, ref key, ref typeStr);
                        comboBoxArti.Items.Add(typeStr);
                    }                   
                }

                // Resetting to index 0 raises comboBoxArti_SelectedIndexChanged, which writes key
                // number 0 into the selected event. setControlFromMetaData restores the saved
                // number after changing the type combo to undo this.
                comboBoxArti.SelectedIndex = 0;
            }
            catch(Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 調号の表示を切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxArti_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each key choice is written into the selected event immediately, so the preview
                // below draws the current value.
                setDataFromControl(_oMidSelectEvntData);

                // The cast assumes the selected event is a meta event. Any other event type throws
                // here, and the catch reports it.
                dfLogiScoreControl1._oMidArtiData = (MidMetaData)_oMidSelectEvntData;
                dfLogiScoreControl1.paint();
            }
            catch(Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
        #endregion
    }
}
