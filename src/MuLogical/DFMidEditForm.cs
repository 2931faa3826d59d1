/*
 * Child editor window for one track of the shared song in ComDatas._oDawFile. A WinForms toolbar
 * sits around a hosted WPF edit control, dfMidEditControl1, and most toolbar actions find their
 * track through the track combo's SelectedIndex, which newFile keeps index-aligned with
 * _oTrckDataList. Selecting a track sets which buttons are enabled, sets the edit mode and updates
 * the shared new-note form, while the play and stop callbacks turn off and on the buttons that
 * must not run during playback. MIDI import, pattern insertion and chord insertion each build an
 * event list plus a parallel per-event track list and pass both to ComDatas.Do as a do/undo pair.
 * Window size and tick resolution are read from the display config in the constructor and written
 * back when the form closes.
 */
using MuLogicalMid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MuLogical
{
    /// <summary>
    /// Supplies the base edit child form with its concrete controls through the get overrides
    /// below, and adds the toolbar handlers for this editor.
    /// </summary>
    public class DFMidEditForm : MuLogicalEditChildForm
    {
        /// <summary>
        /// 新規ノートの設定フォーム
        /// </summary>
        public static DFSetNewNoteForm _oSetNewNoteForm;

        /// <summary>
        /// DFMidEditFormの新規作成
        /// フォーム作成イベント
        /// </summary>
        public DFMidEditForm()
        {
            //フォーム自動作成
            InitializeComponent();

            // Links the hosted WPF control back to this form; the same control is returned by both
            // getUserControl and getEditUserControl, so every base-class edit call reaches it.
            dfMidEditControl1._oParent = this;

            // The culture is copied onto the control before makeMenuItem runs on the next line, so
            // the value is already in place when the menu is built.
            dfMidEditControl1._sCultureName = ComDatas._oConfManager._oOption._sCultureName;

            dfMidEditControl1.makeMenuItem();

            //新規
            newFile();

            //大きさの設定
            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
            {
                // Stored sizes are kept at the non-English scale. For en-US they are divided by
                // 1.12 here and multiplied back on close, so a stored width of 1120 opens at 1000,
                // and closing at 1000 stores 1120 again.
                Size = new System.Drawing.Size((int)Math.Round((ComDatas._oConfManager._oDispState._iMidEditWidth) / 1.12), (int)Math.Round((ComDatas._oConfManager._oDispState._iMidEditHeight) / 1.12));
            }
            else
            {
                Size = new System.Drawing.Size(ComDatas._oConfManager._oDispState._iMidEditWidth, ComDatas._oConfManager._oDispState._iMidEditHeight);
            }

            //1Tick表示
            if (ComDatas._oConfManager._oDispState._iMidEditTickIndex != -1)
            {
                // This runs after newFile, which has already filled the tick combo; setting
                // SelectedIndex on an empty combo would throw. A stored -1 means no saved choice.
                getToolStripTickComboBox().SelectedIndex = ComDatas._oConfManager._oDispState._iMidEditTickIndex;
            }
            else
            {
                // Index 3 is the TimeBase/4 entry, the sixteenth note, which is 120 ticks when the
                // time base is 480.
                getToolStripTickComboBox().SelectedIndex = 3;
            }


            // Only the toolbar check state is restored here. If the stored type matches none of
            // the three values, no effect-line button is checked.
            if (ComDatas._oConfManager._oDispState._enMidEffectLineType == MuLogicalWpf.EnEffectLineType.EnEffectLineType_Line)
            {
                toolStripEffectLine.Checked = true;
            }
            else if (ComDatas._oConfManager._oDispState._enMidEffectLineType == MuLogicalWpf.EnEffectLineType.EnEffectLineType_Curve1)
            {
                toolStripEffectCurve1.Checked = true;
            }
            else if (ComDatas._oConfManager._oDispState._enMidEffectLineType == MuLogicalWpf.EnEffectLineType.EnEffectLineType_Curve2)
            {
                toolStripEffectCurve2.Checked = true;
            }

            // The control's remaining display state is applied last, after tracks, size and tick
            // index; setConfFromDisp in the close handler writes it back.
            dfMidEditControl1.setDispFromConf();
        }

        /// <summary>
        /// ユーザコントロールの取得
        /// </summary>
        /// <returns></returns>
        protected override MuLogicalWpf.MuLogicalUserControl getUserControl() { return dfMidEditControl1; }

        /// <summary>
        /// 編集ユーザコントロールの取得
        /// </summary>
        /// <returns></returns>
        protected override MuLogicalWpf.MuLogicalEditUserControl getEditUserControl() { return dfMidEditControl1; }

        /// <summary>
        /// 分解能コンボボックスの取得
        /// </summary>
        /// <returns></returns>
        protected override ToolStripComboBox getToolStripTickComboBox() { return toolStripTickCombo; }

        /// <summary>
        /// トラックコンボボックスの取得
        /// </summary>
        /// <returns></returns>
        protected override ToolStripComboBox getToolStripTrckComboBox() { return toolStripTrckCombo; }

        /// <summary>
        /// コピー・カット可能判定の設定
        /// </summary>
        public override void setCopyCutEnabled()
        {
            // The null check guards every forwarding override here; the call reaches the edit
            // control unchanged.
            if (getEditUserControl() != null) getEditUserControl().setCopyCutEnabled();
        }

        /// <summary>
        /// 貼り付け可能判定の設定
        /// </summary>
        /// <param name="isEnable"></param>
        public override void setPasteEnabled(bool isEnable)
        {
            // Passes the paste flag from the main window through to the edit control; with no
            // control the call does nothing.
            if (getEditUserControl() != null) getEditUserControl().setPasteEnabled(isEnable);
        }

        /// <summary>
        /// 貼付け
        /// </summary>
        public override void paste()
        {
            try
            {
                if (getEditUserControl() != null)
                {
                    // Paste targets the track selected in the combo. Combo index i is
                    // _oTrckDataList[i] because newFile adds combo entries in list order.
                    DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[getToolStripTrckComboBox().SelectedIndex];
                    getEditUserControl().paste(oDawTrckData);
                }
            }
            catch (Exception oException)
            {
                // Any error, including an index of -1 when no track is selected, goes to the
                // shared exception handler and does not leave the UI event.
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 貼付けオプション表示
        /// </summary>
        public override void pasteOption()
        {
            try
            {
                // The base class shows the option dialog; this override only wraps it in the
                // shared exception handling.
                showPasteOption();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="sDoStr">削除定数</param>
        public override void delete(string sDoStr)
        {
            try
            {
                if (getEditUserControl() != null)
                {
                    // sDoStr, the delete constant, goes to the edit control unchanged.
                    getEditUserControl().delete(sDoStr);
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 新規
        /// </summary>
        public override void newFile()
        {
            // The base class resets its state first. The tick list is then rebuilt from the new
            // file's time base, which is also passed in as the previous time base.
            base.newFile();

            tickChangeCallback(ComDatas._oDawFile._usTimeBase);

            // Points the control at the current shared file object, so later edits and paints use
            // the new song.
            dfMidEditControl1._oDawFile = ComDatas._oDawFile;

            //トラック表示の設定
            toolStripTrckCombo.Items.Clear();
            // Adds one combo entry per track in list order; the handlers below rely on this to
            // index _oTrckDataList with the combo's SelectedIndex.
            foreach (DawTrckData oDawTrckData in ComDatas._oDawFile._oTrckDataList)
            {
                string sView = oDawTrckData._sTrckName;
                // Channel 127 marks the conductor track, which is shown by its name only. Other
                // tracks get a 1-based channel prefix, so a track on channel 0 named Piano shows
                // as Ch1-Piano.
                if (oDawTrckData._usChannelNo != 127)
                {
                    sView = string.Format("Ch{0}-{1}", (oDawTrckData._usChannelNo + 1), oDawTrckData._sTrckName);
                }
                toolStripTrckCombo.Items.Add(sView);

            }
            // Items.Clear left no selection, so setting 0 changes the index and raises
            // toolStripTrckCombo_SelectedIndexChanged, which sets the buttons for the first track.
            // The list must hold at least one track, or this assignment throws.
            toolStripTrckCombo.SelectedIndex = 0;

            // If the shared new-note form is open, it is refreshed with the current cursor time of
            // this window.
            if (_oSetNewNoteForm != null) _oSetNewNoteForm.setDawData(getCursorTime());
        }

        /// <summary>
        /// Tick数のコンボボックスの値を変更した際のコールバック
        /// </summary>
        public override void tickChangeCallback(UInt16 usOrgTimeBase)
        {
            // The selection is saved before Items.Clear drops it and restored after the rebuild,
            // so the chosen resolution survives a time-base change. On the first call, from the
            // constructor through newFile, the value is -1 and stays unselected until the
            // constructor sets it.
            int iOldTickIndex = getToolStripTickComboBox().SelectedIndex;

            //Tick数コンボボックスの作成
            getToolStripTickComboBox().Items.Clear();

            // Both branches build the same nine entries in fixed order, indices 0 to 8, and the
            // saved _iMidEditTickIndex depends on that order. The values are TimeBase divided by
            // 1, 2, 3, 4, 6, 8, 12 and 16 with integer division, then a fixed 1; at 480 they are
            // 480, 240, 160, 120, 80, 60, 40, 30 and 1. {0, 4} right-aligns each number to four
            // characters.
            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
            {
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - quarter note", ComDatas._oDawFile._usTimeBase));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - eighth note", ComDatas._oDawFile._usTimeBase / 2));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - eighth note triplet", ComDatas._oDawFile._usTimeBase / 3));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - sixteenth note", ComDatas._oDawFile._usTimeBase / 4));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - sixteenth note triplet", ComDatas._oDawFile._usTimeBase / 6));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - thirty - second note", ComDatas._oDawFile._usTimeBase / 8));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - thirty - second note  triplet", ComDatas._oDawFile._usTimeBase / 12));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - sixty - fourth note", ComDatas._oDawFile._usTimeBase / 16));
            }
            else
            {
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 4分音符", ComDatas._oDawFile._usTimeBase));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 8分音符", ComDatas._oDawFile._usTimeBase / 2));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 4分3連符", ComDatas._oDawFile._usTimeBase / 3));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 16分音符", ComDatas._oDawFile._usTimeBase / 4));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 8分3連符", ComDatas._oDawFile._usTimeBase / 6));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 32分音符", ComDatas._oDawFile._usTimeBase / 8));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 16分3連符", ComDatas._oDawFile._usTimeBase / 12));
                getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick - 64分音符", ComDatas._oDawFile._usTimeBase / 16));
            }

            // The last entry is always a single tick, whatever the time base.
            getToolStripTickComboBox().Items.Add(string.Format("{0, 4}Tick", 1));

            getToolStripTickComboBox().SelectedIndex = iOldTickIndex;

            // The new-note form is given usOrgTimeBase, the time base passed in by the caller,
            // after the list has been rebuilt.
            if (_oSetNewNoteForm != null) _oSetNewNoteForm.setTickChange(usOrgTimeBase);
        }

        /// <summary>
        /// 設定変更のコールバック
        /// </summary>
        public override void changeCustomCallback()
        {
            // After a settings change the effect tab is rebuilt first, so the following paint
            // shows the new tabs.
            dfMidEditControl1.makeEffectTab();
            dfMidEditControl1.paint();
        }

        /// <summary>
        /// 再生操作処理のコールバック
        /// </summary>
        public override void playCallback()
        {
            // During playback this disables recording, track removal, and pattern and chord
            // insertion; stopCallback enables them again for the current track.
            toolStripRecord.Enabled = false;
            toolStripRemoveTrck.Enabled = false;
            toolStripNewPattern.Enabled = false;
            toolStripReflectPattern.Enabled = false;
            toolStripReflectChord.Enabled = false;
        }

        /// <summary>
        /// 停止操作処理のコールバック
        /// </summary>
        public override void stopCallback()
        {
            // Re-enables buttons for the selected track: track removal always, recording for any
            // non-conductor track, and pattern and chord buttons only for non-conductor tracks
            // that are not drums. These are the same rules the track-selection handler applies
            // while stopped.
            DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
            toolStripRemoveTrck.Enabled = true;
            //レコード
            if (oDawTrckData._usChannelNo != 127)
            {
                toolStripRecord.Enabled = true;
            }
            //新規パターン
            if (oDawTrckData._usChannelNo != 127 && !oDawTrckData._isDrum)
            {
                toolStripNewPattern.Enabled = true;
                toolStripReflectPattern.Enabled = true;
                toolStripReflectChord.Enabled = true;
            }
        }

        /// <summary>
        /// カーソル時間表記のコールバック設定
        /// </summary>
        /// <param name="lCursorTime"></param>
        /// <param name="lCursorMsec"></param>
        public override void setCursorTime(long lCursorTime, long lCursorMsec)
        {
            base.setCursorTime(lCursorTime, lCursorMsec);

            if (_oSetNewNoteForm != null) _oSetNewNoteForm.setCursorTime(lCursorTime);
        }

        /// <summary>
        /// ソロミュートボタンの描画のコールバック設定
        /// </summary>
        /// <produces>ソロ/ミュートボタンの背景色を変更する</produces>
        public override void setSoloMuteCallback(int iTrckNo)
        {
            // Only the visible track's buttons are recolored; calls for any other track number
            // leave them unchanged.
            DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

            if (iTrckNo == oDawTrckData._iTrckNo)
            {
                if (oDawTrckData._isSolo)
                {
                    // LimeGreen shows solo on and DarkSalmon shows mute on; ControlDarkDark is the
                    // off color, the same one InitializeComponent sets.
                    toolStripSolo.BackColor = System.Drawing.Color.LimeGreen;
                }
                else
                {
                    toolStripSolo.BackColor = System.Drawing.SystemColors.ControlDarkDark;
                }

                if (oDawTrckData._isMute)
                {
                    toolStripMute.BackColor = System.Drawing.Color.DarkSalmon;
                }
                else
                {
                    toolStripMute.BackColor = System.Drawing.SystemColors.ControlDarkDark;
                }
            }
        }



        /// <summary>
        /// DFMidEditFormの移動イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DFEditForm_Move(object sender, EventArgs e)
        {
            //画面更新
            this.ParentForm.Refresh();
        }

        /// <summary>
        /// トラックコンボボックスの値変更確定後の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripTrckCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reading the list by combo index relies on the alignment newFile sets up; an
                // index of -1 throws and goes to the catch below.
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //Conductorの場合
                if (oDawTrckData._usChannelNo == 127)
                {
                    // For the conductor track, note, quantize, channel, record and pattern tools
                    // are turned off, and only the rhythm button is turned on.
                    toolStripRecord.Enabled = false;
                    toolStripNewNote.Enabled = false;
                    toolStripRhythm.Enabled = true;
                    toolStripQuantize.Enabled = false;
                    toolStripChangeChannel.Enabled = false;
                    toolStripNewPattern.Enabled = false;
                    toolStripReflectPattern.Enabled = false;
                    toolStripReflectChord.Enabled = false;

                    //v285 編集モードボタン表示変更
                    toolStripEditPen.Enabled = false;
                    // Pen editing is not offered on the conductor track, so cursor mode is forced
                    // on both the buttons and the control.
                    toolStripEditCur.Checked = true;
                    toolStripEditPen.Checked = false;
                    dfMidEditControl1._enEditMode = MuLogicalWpf.MuLogicalEditUserControl.EnEditMode.EnEditMode_Cur;

                }
                else
                {
                    // For a channel track, the rhythm button turns off and the note tools turn on;
                    // the record and pattern buttons depend on the play state checked below.
                    toolStripNewNote.Enabled = true;
                    toolStripRhythm.Enabled = false;
                    toolStripQuantize.Enabled = true;
                    toolStripChangeChannel.Enabled = true;

                    //v285 編集モードボタン表示変更
                    toolStripEditPen.Enabled = true;

                    //スレッドトレース
                    if (ComDatas._oConfManager._oOption._isThreadTrace) ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                    // The play state is read inside the shared _oSyncPlay lock. When thread
                    // tracing is on, the trace calls before and after record entry to and exit
                    // from that lock.
                    lock (ComDatas._oSyncPlay)
                    {
                        // While playing, the record and pattern buttons stay disabled, matching
                        // what playCallback sets.
                        if (ComDatas._oPlayControlMgr._enPlayState == ComPlayControlMgr.EnPlayState.EnPlayState_Play)
                        {
                            //記録・新規パターン
                            toolStripRecord.Enabled = false;
                            toolStripNewPattern.Enabled = false;
                            toolStripReflectPattern.Enabled = false;
                            toolStripReflectChord.Enabled = false;
                        }
                        else
                        {
                            //記録
                            toolStripRecord.Enabled = true;

                            //新規パターン
                            if (!oDawTrckData._isDrum)
                            {
                                // Pattern and chord tools are offered only for non-drum tracks;
                                // drum tracks get them disabled.
                                toolStripNewPattern.Enabled = true;
                                toolStripReflectPattern.Enabled = true;
                                toolStripReflectChord.Enabled = true;
                            }
                            else
                            {
                                toolStripNewPattern.Enabled = false;
                                toolStripReflectPattern.Enabled = false;
                                toolStripReflectChord.Enabled = false;
                            }
                        }
                    }
                    //スレッドトレース
                    if (ComDatas._oConfManager._oOption._isThreadTrace) ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                }

                //選択情報のクリア
                _oSelectDatas.clear();

                //コピーカット
                ComDatas._oMuLogical.setCopyCutEnabled();

                //貼付
                ComDatas._oMuLogical.setPasteEnabled();

                //ソロミュートボタン
                setSoloMuteCallback(oDawTrckData._iTrckNo);

                // The control is switched to the new track number before any repaint, so the paint
                // shows the chosen track.
                dfMidEditControl1.setTrckNo(oDawTrckData._iTrckNo);

                // Painting and list-view setup run only once the WPF control has loaded; before
                // that, only the track number is stored.
                if (dfMidEditControl1._isLoad)
                {
                    dfMidEditControl1.paint();
                    dfMidEditControl1.setFirstListViewEvnt();
                }

                if (_oSetNewNoteForm != null)
                {
                    if (oDawTrckData._usChannelNo == 127)
                    {
                        // The shared new-note form is closed when the conductor is chosen;
                        // otherwise it is pointed at the new track.
                        _oSetNewNoteForm.Close();
                    }
                    else
                    {
                        _oSetNewNoteForm.setSetTrckData(oDawTrckData);
                    }
                }

                if (oDawTrckData._usChannelNo != 127)
                {
                    // The record target follows only channel tracks; choosing the conductor keeps
                    // the previous record track index.
                    ComDatas._oPlayControlMgr._iRecordTrckIndex = toolStripTrckCombo.SelectedIndex;
                }

            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// P3 追加（レコードボタンのクリックイベント）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // Recording is started by the main window object; this handler only adds exception
                // handling.
                ComDatas._oMuLogical.MusicRecord();

            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 新規ノート設定フォームをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripNewNote_Click(object sender, EventArgs e)
        {
            try
            {
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
                // The new-note form is held in a static field, so one instance is shared by every
                // editor window. The first click creates and shows it, and later clicks bring it
                // to the front.
                if (_oSetNewNoteForm == null)
                {
                    // The form opens with the selected track and this window's current cursor
                    // time.
                    _oSetNewNoteForm = new DFSetNewNoteForm(oDawTrckData, getCursorTime());
                    _oSetNewNoteForm.Show();
                }
                else
                {
                    _oSetNewNoteForm.Activate();
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 新規データ設定フォームをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripNewData_Click(object sender, EventArgs e)
        {
            try
            {
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                // The new-data dialog is shown by the base class for the selected track, with null
                // as its second argument.
                showNewDataForm(oDawTrckData, null);

            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 新規システムデータ設定フォームをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripNewSys_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the system-data dialog modally for the selected track; the song changes
                // only through whatever the dialog does.
                DFSetSysDataForm oDFSetSysDataForm = new DFSetSysDataForm(ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex], null);
                oDFSetSysDataForm.ShowDialog();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }


        /// <summary>
        /// 新規リズム定義をクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripRhythm_Click(object sender, EventArgs e)
        {
            try
            {
                // The rhythm dialog opens at the control's cursor time. The rhythm button is
                // enabled only while the conductor track is selected.
                DFSetRhythmForm oDFSetRhythmForm = new DFSetRhythmForm(ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex],
                    dfMidEditControl1._lCursorTime);

                oDFSetRhythmForm.ShowDialog();

            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 分解能値変更確定後の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripTickCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards to the base-class handler. A programmatic SelectedIndex change, as in
            // tickChangeCallback or the constructor, also reaches it when the index actually
            // changes.
            toolStripTickComboSelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// P3 追加（量子化ボタンのクリックイベント）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripQuantize_Click(object sender, EventArgs e)
        {
            // Quantizing is done entirely by the base-class handler.
            toolStripQuantizeClick(sender, e);
        }

        /// <summary>
        /// ソロボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripSolo_Click(object sender, EventArgs e)
        {
            try
            {
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
                // Solo and mute act on the selected track through the base-class setSolo and
                // setMute.
                setSolo(oDawTrckData);

            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// ミュートボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMute_Click(object sender, EventArgs e)
        {
            try
            {
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
                setMute(oDawTrckData);

            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// カーソルボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripEditCur_Click(object sender, EventArgs e)
        {
            try
            {
                // A click on the button that is already checked changes nothing. Otherwise the two
                // edit-mode buttons swap and the control's mode follows them.
                if (!toolStripEditCur.Checked)
                {
                    toolStripEditCur.Checked = true;
                    toolStripEditPen.Checked = false;

                    dfMidEditControl1._enEditMode = MuLogicalWpf.MuLogicalEditUserControl.EnEditMode.EnEditMode_Cur;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// ペンボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripEditPen_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirror of the cursor handler. The pen button cannot be reached on the conductor
                // track, because the track-selection handler disables it there.
                if (!toolStripEditPen.Checked)
                {
                    toolStripEditCur.Checked = false;
                    toolStripEditPen.Checked = true;

                    dfMidEditControl1._enEditMode = MuLogicalWpf.MuLogicalEditUserControl.EnEditMode.EnEditMode_Pen;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 直線ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripEffectLine_Click(object sender, EventArgs e)
        {
            try
            {
                // The three effect-line buttons work as a radio group: after a click exactly one
                // is checked, and the control's line type matches it.
                if (!toolStripEffectLine.Checked)
                {
                    toolStripEffectCurve1.Checked = false;
                    toolStripEffectCurve2.Checked = false;
                    toolStripEffectLine.Checked = true;
                    dfMidEditControl1._enEffectLineType = MuLogicalWpf.EnEffectLineType.EnEffectLineType_Line;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 曲線1ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripEffectCurve1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!toolStripEffectCurve1.Checked)
                {
                    toolStripEffectCurve1.Checked = true;
                    toolStripEffectCurve2.Checked = false;
                    toolStripEffectLine.Checked = false;
                    dfMidEditControl1._enEffectLineType = MuLogicalWpf.EnEffectLineType.EnEffectLineType_Curve1;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 曲線2ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripEffectCurve2_Click(object sender, EventArgs e)
        {
            try
            {
                if (!toolStripEffectCurve2.Checked)
                {
                    toolStripEffectCurve2.Checked = true;
                    toolStripEffectCurve1.Checked = false;
                    toolStripEffectLine.Checked = false;
                    dfMidEditControl1._enEffectLineType = MuLogicalWpf.EnEffectLineType.EnEffectLineType_Curve2;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// P3 追加（MIDIインポートボタンのクリックイベント）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMidImport_Click(object sender, EventArgs e)
        {
            // The target track is fixed before the dialog opens. Its conductor status and channel
            // decide which imported track is used and where its events go.
            DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

            BinaryReader oBinaryReader = null;
            try
            {
                // Playback is stopped and the main window's play settings are reset before the
                // file dialog opens.
                ComDatas._oPlayControlMgr.stop(true);

                ComDatas._oMuLogical.setMusicPlaySet();

                OpenFileDialog oOpenFileDialog = new OpenFileDialog();

                oOpenFileDialog.Filter = "MidiFile (*.mid)|*.mid|すべてのファイル (*.*)|*.*";

                //ダイアログを表示する
                if (oOpenFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The file is parsed into a separate DawFile, not the shared one; only its
                    // events are later moved into the current song.
                    DawFile oDawFile = new DawFile(false);
                    FileInfo oFileInfo = new FileInfo(oOpenFileDialog.FileName);
                    oBinaryReader = new BinaryReader(File.OpenRead(oOpenFileDialog.FileName));
                    long lFilePos = 0;

                    // lFilePos starts at 0 and is passed by reference for the reader to advance.
                    oDawFile.read(oFileInfo, oBinaryReader, MidDefs.EnFileType.EnFileType_Mid, ref lFilePos);
                    // The reader is closed right after parsing; the catch block closes it if
                    // parsing or anything before this line throws.
                    oBinaryReader.Close();
                    // Imported timing is adjusted to the time base set in the options before any
                    // events are copied.
                    oDawFile.adjustTimeBase(ComDatas._oConfManager._oOption._usTimeBase);

                    // isMatch is never reset. The first imported track whose conductor status
                    // (channel 127 or not) equals the target's is used, and the loop then breaks,
                    // so at most one track is imported.
                    bool isMatch = false;
                    foreach (DawTrckData oDawTrckData2 in oDawFile._oTrckDataList)
                    {
                        if (oDawTrckData2._usChannelNo == 127 && oDawTrckData._usChannelNo == 127)
                        {
                            isMatch = true;
                        }
                        else if (oDawTrckData2._usChannelNo != 127 && oDawTrckData._usChannelNo != 127)
                        {
                            isMatch = true;
                        }

                        if (isMatch)
                        {
                            List<MidEvntData> undoMidEvntList = new List<MidEvntData>();
                            List<DawTrckData> undoDawTrckDataList = new List<DawTrckData>();
                            long lNowTime = 0;
                            long lNextTime = 0;
                            bool isEnd = false;
                            // Events are read in chunks. Each getMidEvntList call returns the
                            // events from lNowTime and sets lNextTime and isEnd, and the loop
                            // moves lNowTime forward until isEnd is true.
                            oDawTrckData2.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
                            while (!isEnd)
                            {
                                foreach (MidEvntData oMidEvntData in oDawTrckData2.getMidEvntList(false, ComOperation.EnNodeType.EnNodeType_Disp, lNowTime, ref lNextTime, ref isEnd, false))
                                {
                                    // Each event is moved onto the shared file. Channel events and
                                    // their paired note-off are set to the target track's channel,
                                    // so an imported note on channel 3 ends up on channel 0 when
                                    // the target track uses channel 0.
                                    oMidEvntData._oDawFile = ComDatas._oDawFile;
                                    //チャンネルイベントの場合
                                    if (oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
                                    {
                                        ((MidChannelData)oMidEvntData)._usChannelNo = oDawTrckData._usChannelNo;

                                        if (((MidChannelData)oMidEvntData)._oMidOffChannelData != null)
                                        {
                                            ((MidChannelData)oMidEvntData)._oMidOffChannelData._usChannelNo = oDawTrckData._usChannelNo;
                                        }
                                    }
                                    // The two lists grow in step: one target-track entry per
                                    // event, which the undo call expects.
                                    undoMidEvntList.Add(oMidEvntData);
                                    undoDawTrckDataList.Add(oDawTrckData);
                                }
                                lNowTime = lNextTime;
                            }

                            delegateSetMidEvntList oSetMidEvntList = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                            // Do and undo use the same delegate with mirrored argument arrays.
                            // Undo gets the per-event track list first and the events in the third
                            // slot, do gets the events in the second slot, and the last two flags
                            // are swapped.
                            object[] undoTargetObj = new object[] { undoDawTrckDataList, null, undoMidEvntList, false, false, true };
                            object[] doTargetObj = new object[] { null, undoMidEvntList, null, false, true, false };
                            // The operation is recorded under DF_DO_MIDI_FILE_IMPORT and then
                            // stops the search.
                            ComDatas.Do(oSetMidEvntList, undoTargetObj, oSetMidEvntList, doTargetObj, ComOperation.DF_DO_MIDI_FILE_IMPORT);
                            break;
                        }
                    }

                    // This happens when no imported track matched, for example a file with only
                    // channel tracks imported into the conductor track.
                    if (!isMatch)
                    {
                        MessageBox.Show(ComOperation.DF_MSG_NOT_MIDI_IMPORT_TRCK, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception oException)
            {
                if (oBinaryReader != null)
                {
                    oBinaryReader.Close();
                }
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// P3 追加（MIDIエキスポートボタンのクリックイベント）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMidExport_Click(object sender, EventArgs e)
        {
            try
            {
                DawFile oDawFile = null;
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
                // A new DawFile is built that holds only the selected track, and it goes to the
                // main window's MIDI save.
                oDawFile = new DawFile(true);
                oDawFile._oTrckDataList.Add(oDawTrckData);

                ComDatas._oMuLogical.saveMidFile(oDawFile);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// チャンネル変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripChangeChannel_Click(object sender, EventArgs e)
        {
            try
            {
                DawTrckData oHitDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                DFSetChannelNoForm oDFSetChannelNoForm = new DFSetChannelNoForm(oHitDawTrckData);

                oDFSetChannelNoForm.ShowDialog();

                // After OK the drum flag is read again, and the pattern and chord buttons are set
                // to match it.
                if (oDFSetChannelNoForm.DialogResult == DialogResult.OK)
                {
                    if (!oHitDawTrckData._isDrum)
                    {
                        toolStripNewPattern.Enabled = true;
                        toolStripReflectPattern.Enabled = true;
                        toolStripReflectChord.Enabled = true;
                    }
                    else
                    {
                        toolStripNewPattern.Enabled = false;
                        toolStripReflectPattern.Enabled = false;
                        toolStripReflectChord.Enabled = false;
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// トラック削除ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripRemoveTrck_Click(object sender, EventArgs e)
        {
            try
            {
                // The base class removes the track at the selected combo index.
                removeTrck(toolStripTrckCombo.SelectedIndex);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 新規パターンボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripNewPattern_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the pattern-definition dialog modally for the selected track.
                DFLogiSetMidPatternDataForm oDFLogiSetMidPatternDataForm = new DFLogiSetMidPatternDataForm(ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex]);
                oDFLogiSetMidPatternDataForm.ShowDialog();
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// パターン記録ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripReflectPattern_Click(object sender, EventArgs e)
        {
            try
            {
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
                // The dialog gets the cursor time and the track's channel. On OK, its
                // _oMidEvntList holds the events to insert.
                DFLogiReflectMidPatternForm oDFLogiReflectMidPatternForm = new DFLogiReflectMidPatternForm(getUserControl()._lCursorTime, oDawTrckData._usChannelNo);
                if (oDFLogiReflectMidPatternForm.ShowDialog() == DialogResult.OK)
                {
                    // Random ranges for velocity and for note start and end steps come from the
                    // dialog. The step mode is Before unless the After or Both radio button is
                    // checked.
                    int iVelRandam = (int)oDFLogiReflectMidPatternForm.numericVelRandom.Value;
                    int iNoteStStepRandam = (int)oDFLogiReflectMidPatternForm.numericStStepRandom.Value;
                    int iNoteEndStepRandam = (int)oDFLogiReflectMidPatternForm.numericEndStepRandom.Value;
                    DFSetPasteOptionForm.EnStepRandType enStepRandType = DFSetPasteOptionForm.EnStepRandType.EnStepRandType_Before;
                    if (oDFLogiReflectMidPatternForm.radioAfter.Checked)
                    {
                        enStepRandType = DFSetPasteOptionForm.EnStepRandType.EnStepRandType_After;
                    }
                    else if (oDFLogiReflectMidPatternForm.radioBoth.Checked)
                    {
                        enStepRandType = DFSetPasteOptionForm.EnStepRandType.EnStepRandType_Both;
                    }

                    List<DawTrckData> undoDawTrckDataList = new List<DawTrckData>();
                    foreach (MidEvntData oMidEvntData in oDFLogiReflectMidPatternForm._oMidEvntList)
                    {
                        oMidEvntData._oDawFile = ComDatas._oDawFile;
                        undoDawTrckDataList.Add(oDawTrckData);
                        // Only note-on channel events get the random offsets; every other event is
                        // inserted as returned.
                        if (oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
                        {
                            if (((MidChannelData)oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                            {
                                //パターンランダム処理
                                getUserControl().setNewNoteRandam((MidChannelData)oMidEvntData, iVelRandam, iNoteStStepRandam, iNoteEndStepRandam, enStepRandType);
                            }
                        }
                    }

                    delegateSetMidEvntList oSetMidEvntList = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                    // Uses the same mirrored do/undo arrays as the MIDI import, recorded as
                    // DF_DO_PATTERN_INSERT.
                    object[] undoTargetObj = new object[] { undoDawTrckDataList, null, oDFLogiReflectMidPatternForm._oMidEvntList, false, false, true };
                    object[] doTargetObj = new object[] { null, oDFLogiReflectMidPatternForm._oMidEvntList, null, false, true, false };
                    ComDatas.Do(oSetMidEvntList, undoTargetObj, oSetMidEvntList, doTargetObj, SysaZo.LGTheoryDefs.DF_DO_PATTERN_INSERT);
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// コード記録ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripReflectChord_Click(object sender, EventArgs e)
        {
            try
            {
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
                DFLogiReflectChordDataForm oDFLogiReflectChordDataForm = new DFLogiReflectChordDataForm(getUserControl()._lCursorTime, oDawTrckData._usChannelNo);

                if (oDFLogiReflectChordDataForm.ShowDialog() == DialogResult.OK)
                {
                    // Chord events are inserted as the dialog returns them, without random
                    // offsets, with one target-track entry per event for undo.
                    List<DawTrckData> undoDawTrckDataList = new List<DawTrckData>();
                    foreach (MidEvntData oMidEvntData in oDFLogiReflectChordDataForm._oMidEvntList)
                    {
                        oMidEvntData._oDawFile = ComDatas._oDawFile;
                        undoDawTrckDataList.Add(oDawTrckData);
                    }

                    delegateSetMidEvntList oSetMidEvntList = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                    object[] undoTargetObj = new object[] { undoDawTrckDataList, null, oDFLogiReflectChordDataForm._oMidEvntList, false, false, true };
                    object[] doTargetObj = new object[] { null, oDFLogiReflectChordDataForm._oMidEvntList, null, false, true, false };
                    ComDatas.Do(oSetMidEvntList, undoTargetObj, oSetMidEvntList, doTargetObj, SysaZo.LGTheoryDefs.DF_DO_CHORD_INSERT);
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// P3 追加 (フォームクローズイベント)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DFMidEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // When the window is maximized only the flag is saved, so the stored restore size
                // keeps its previous values.
                if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
                {
                    ComDatas._oConfManager._oDispState._isChildMax = true;
                }
                else
                {
                    // Reverses the constructor's scaling: en-US sizes are multiplied by 1.12, so
                    // 1000 by 800 is stored as 1120 by 896, and other cultures are stored as they
                    // are.
                    double dScale = (ComDatas._oConfManager._oOption._sCultureName == "en-US") ? 1.12 : 1.0;
                    ComDatas._oConfManager._oDispState._iMidEditHeight = (int)Math.Round(Size.Height * dScale);
                    ComDatas._oConfManager._oDispState._iMidEditWidth = (int)Math.Round(Size.Width * dScale);
                    ComDatas._oConfManager._oDispState._isChildMax = false;
                }

                // The constructor restores this index into the nine-entry list built by
                // tickChangeCallback.
                ComDatas._oConfManager._oDispState._iMidEditTickIndex = getToolStripTickComboBox().SelectedIndex;

                // The control writes its own display settings back, the reverse of setDispFromConf
                // in the constructor.
                dfMidEditControl1.setConfFromDisp();

                // The shared new-note form closes together with this window.
                if (_oSetNewNoteForm != null) _oSetNewNoteForm.Close();

            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// アクティブ化イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DFMidEditForm_Activated(object sender, EventArgs e)
        {
            try
            {
                // The new-note form and the record track index are shared state, so on activation
                // this repeats the last steps of the track-selection handler for the track shown
                // here.
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                if (_oSetNewNoteForm != null)
                {
                    if (oDawTrckData._usChannelNo == 127)
                    {
                        _oSetNewNoteForm.Close();
                    }
                    else
                    {
                        _oSetNewNoteForm.setSetTrckData(oDawTrckData);
                    }
                }

                if (oDawTrckData._usChannelNo != 127)
                {
                    ComDatas._oPlayControlMgr._iRecordTrckIndex = toolStripTrckCombo.SelectedIndex;
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        public void DFMidEditForm_DragDrop(object sender, DragEventArgs e)
        {
            // Drag-and-drop is passed to the main window object's handlers; this form adds no drop
            // logic of its own.
            ComDatas._oMuLogical.MuLogical_DragDrop(sender, e);
        }

        public void DFMidEditForm_DragEnter(object sender, DragEventArgs e)
        {
            ComDatas._oMuLogical.MuLogical_DragEnter(sender, e);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Designer-created toolbar and host controls; the order of items in InitializeComponent
        /// sets their order on screen.
        /// </summary>
        private ToolStrip toolStrip1;
        private Panel panel1;
        private ToolStripComboBox toolStripTrckCombo;
        private ToolStripButton toolStripNewSys;
        private ToolStripButton toolStripNewData;
        private ToolStripButton toolStripRhythm;
        private ToolStripButton toolStripRemoveTrck;
        private ToolStripComboBox toolStripTickCombo;
        private ToolStripButton toolStripQuantize;
        private ToolStripButton toolStripSolo;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripMute;
        /// <summary>
        /// elementHost1 sits in panel1 and hosts the WPF edit control, which is set as its Child.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private MuLogicalWpf.DFMidEditControl dfMidEditControl1;
        private ToolStripButton toolStripRecord;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripChangeChannel;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripEffectLine;
        private ToolStripButton toolStripEffectCurve1;
        private ToolStripButton toolStripNewPattern;
        private ToolStripButton toolStripEffectCurve2;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripReflectPattern;
        private ToolStripButton toolStripReflectChord;
        private ToolStripButton toolStripMidImport;
        private ToolStripButton toolStripMidExport;
        private ToolStripButton toolStripNewNote;
        private ToolStripButton toolStripEditPen;
        private ToolStripButton toolStripEditCur;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not from a
            // finalizer; the base class then releases the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFMidEditForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripTrckCombo = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripEditCur = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditPen = new System.Windows.Forms.ToolStripButton();
            this.toolStripTickCombo = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripNewNote = new System.Windows.Forms.ToolStripButton();
            this.toolStripRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripNewData = new System.Windows.Forms.ToolStripButton();
            this.toolStripNewSys = new System.Windows.Forms.ToolStripButton();
            this.toolStripRhythm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripQuantize = new System.Windows.Forms.ToolStripButton();
            this.toolStripSolo = new System.Windows.Forms.ToolStripButton();
            this.toolStripMute = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripEffectLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripEffectCurve1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripEffectCurve2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMidImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripMidExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripChangeChannel = new System.Windows.Forms.ToolStripButton();
            this.toolStripRemoveTrck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripNewPattern = new System.Windows.Forms.ToolStripButton();
            this.toolStripReflectPattern = new System.Windows.Forms.ToolStripButton();
            this.toolStripReflectChord = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.dfMidEditControl1 = new MuLogicalWpf.DFMidEditControl();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTrckCombo,
            this.toolStripEditCur,
            this.toolStripEditPen,
            this.toolStripTickCombo,
            this.toolStripNewNote,
            this.toolStripRecord,
            this.toolStripNewData,
            this.toolStripNewSys,
            this.toolStripRhythm,
            this.toolStripSeparator3,
            this.toolStripQuantize,
            this.toolStripSolo,
            this.toolStripMute,
            this.toolStripSeparator6,
            this.toolStripEffectLine,
            this.toolStripEffectCurve1,
            this.toolStripEffectCurve2,
            this.toolStripSeparator7,
            this.toolStripMidImport,
            this.toolStripMidExport,
            this.toolStripChangeChannel,
            this.toolStripRemoveTrck,
            this.toolStripSeparator5,
            this.toolStripNewPattern,
            this.toolStripReflectPattern,
            this.toolStripReflectChord});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripTrckCombo
            // 
            resources.ApplyResources(this.toolStripTrckCombo, "toolStripTrckCombo");
            this.toolStripTrckCombo.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripTrckCombo.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.toolStripTrckCombo.Name = "toolStripTrckCombo";
            this.toolStripTrckCombo.SelectedIndexChanged += new System.EventHandler(this.toolStripTrckCombo_SelectedIndexChanged);
            // 
            // toolStripEditCur
            // 
            resources.ApplyResources(this.toolStripEditCur, "toolStripEditCur");
            this.toolStripEditCur.Checked = true;
            this.toolStripEditCur.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripEditCur.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEditCur.Name = "toolStripEditCur";
            this.toolStripEditCur.Click += new System.EventHandler(this.toolStripEditCur_Click);
            // 
            // toolStripEditPen
            // 
            resources.ApplyResources(this.toolStripEditPen, "toolStripEditPen");
            this.toolStripEditPen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEditPen.Name = "toolStripEditPen";
            this.toolStripEditPen.Click += new System.EventHandler(this.toolStripEditPen_Click);
            // 
            // toolStripTickCombo
            // 
            resources.ApplyResources(this.toolStripTickCombo, "toolStripTickCombo");
            this.toolStripTickCombo.AutoToolTip = true;
            this.toolStripTickCombo.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.toolStripTickCombo.Name = "toolStripTickCombo";
            this.toolStripTickCombo.SelectedIndexChanged += new System.EventHandler(this.toolStripTickCombo_SelectedIndexChanged);
            // 
            // toolStripNewNote
            // 
            resources.ApplyResources(this.toolStripNewNote, "toolStripNewNote");
            this.toolStripNewNote.Checked = true;
            this.toolStripNewNote.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripNewNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNewNote.Name = "toolStripNewNote";
            this.toolStripNewNote.Click += new System.EventHandler(this.toolStripNewNote_Click);
            // 
            // toolStripRecord
            // 
            resources.ApplyResources(this.toolStripRecord, "toolStripRecord");
            this.toolStripRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripRecord.Name = "toolStripRecord";
            this.toolStripRecord.Click += new System.EventHandler(this.toolStripRecord_Click);
            // 
            // toolStripNewData
            // 
            resources.ApplyResources(this.toolStripNewData, "toolStripNewData");
            this.toolStripNewData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNewData.Name = "toolStripNewData";
            this.toolStripNewData.Click += new System.EventHandler(this.toolStripNewData_Click);
            // 
            // toolStripNewSys
            // 
            resources.ApplyResources(this.toolStripNewSys, "toolStripNewSys");
            this.toolStripNewSys.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNewSys.Name = "toolStripNewSys";
            this.toolStripNewSys.Click += new System.EventHandler(this.toolStripNewSys_Click);
            // 
            // toolStripRhythm
            // 
            resources.ApplyResources(this.toolStripRhythm, "toolStripRhythm");
            this.toolStripRhythm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripRhythm.Name = "toolStripRhythm";
            this.toolStripRhythm.Click += new System.EventHandler(this.toolStripRhythm_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripQuantize
            // 
            resources.ApplyResources(this.toolStripQuantize, "toolStripQuantize");
            this.toolStripQuantize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripQuantize.Name = "toolStripQuantize";
            this.toolStripQuantize.Click += new System.EventHandler(this.toolStripQuantize_Click);
            // 
            // toolStripSolo
            // 
            resources.ApplyResources(this.toolStripSolo, "toolStripSolo");
            this.toolStripSolo.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolStripSolo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSolo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 5);
            this.toolStripSolo.Name = "toolStripSolo";
            this.toolStripSolo.Click += new System.EventHandler(this.toolStripSolo_Click);
            // 
            // toolStripMute
            // 
            resources.ApplyResources(this.toolStripMute, "toolStripMute");
            this.toolStripMute.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolStripMute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMute.Margin = new System.Windows.Forms.Padding(3, 6, 3, 5);
            this.toolStripMute.Name = "toolStripMute";
            this.toolStripMute.Click += new System.EventHandler(this.toolStripMute_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripEffectLine
            // 
            resources.ApplyResources(this.toolStripEffectLine, "toolStripEffectLine");
            this.toolStripEffectLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEffectLine.Name = "toolStripEffectLine";
            this.toolStripEffectLine.Click += new System.EventHandler(this.toolStripEffectLine_Click);
            // 
            // toolStripEffectCurve1
            // 
            resources.ApplyResources(this.toolStripEffectCurve1, "toolStripEffectCurve1");
            this.toolStripEffectCurve1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEffectCurve1.Name = "toolStripEffectCurve1";
            this.toolStripEffectCurve1.Click += new System.EventHandler(this.toolStripEffectCurve1_Click);
            // 
            // toolStripEffectCurve2
            // 
            resources.ApplyResources(this.toolStripEffectCurve2, "toolStripEffectCurve2");
            this.toolStripEffectCurve2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEffectCurve2.Name = "toolStripEffectCurve2";
            this.toolStripEffectCurve2.Click += new System.EventHandler(this.toolStripEffectCurve2_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripMidImport
            // 
            resources.ApplyResources(this.toolStripMidImport, "toolStripMidImport");
            this.toolStripMidImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMidImport.Name = "toolStripMidImport";
            this.toolStripMidImport.Click += new System.EventHandler(this.toolStripMidImport_Click);
            // 
            // toolStripMidExport
            // 
            resources.ApplyResources(this.toolStripMidExport, "toolStripMidExport");
            this.toolStripMidExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMidExport.Name = "toolStripMidExport";
            this.toolStripMidExport.Click += new System.EventHandler(this.toolStripMidExport_Click);
            // 
            // toolStripChangeChannel
            // 
            resources.ApplyResources(this.toolStripChangeChannel, "toolStripChangeChannel");
            this.toolStripChangeChannel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripChangeChannel.Name = "toolStripChangeChannel";
            this.toolStripChangeChannel.Click += new System.EventHandler(this.toolStripChangeChannel_Click);
            // 
            // toolStripRemoveTrck
            // 
            resources.ApplyResources(this.toolStripRemoveTrck, "toolStripRemoveTrck");
            this.toolStripRemoveTrck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripRemoveTrck.Name = "toolStripRemoveTrck";
            this.toolStripRemoveTrck.Click += new System.EventHandler(this.toolStripRemoveTrck_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripNewPattern
            // 
            resources.ApplyResources(this.toolStripNewPattern, "toolStripNewPattern");
            this.toolStripNewPattern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNewPattern.Name = "toolStripNewPattern";
            this.toolStripNewPattern.Click += new System.EventHandler(this.toolStripNewPattern_Click);
            // 
            // toolStripReflectPattern
            // 
            resources.ApplyResources(this.toolStripReflectPattern, "toolStripReflectPattern");
            this.toolStripReflectPattern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripReflectPattern.Name = "toolStripReflectPattern";
            this.toolStripReflectPattern.Click += new System.EventHandler(this.toolStripReflectPattern_Click);
            // 
            // toolStripReflectChord
            // 
            resources.ApplyResources(this.toolStripReflectChord, "toolStripReflectChord");
            this.toolStripReflectChord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripReflectChord.Name = "toolStripReflectChord";
            this.toolStripReflectChord.Click += new System.EventHandler(this.toolStripReflectChord_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.elementHost1);
            this.panel1.Name = "panel1";
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.dfMidEditControl1;
            // 
            // DFMidEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DFMidEditForm";
            this.Activated += new System.EventHandler(this.DFMidEditForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DFMidEditForm_FormClosed);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DFMidEditForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DFMidEditForm_DragEnter);
            this.Move += new System.EventHandler(this.DFEditForm_Move);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

    }
}
