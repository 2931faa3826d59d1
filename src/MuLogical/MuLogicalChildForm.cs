/*
 * Base child window of the editor. It keeps the selection that copy and cut read, and it forwards
 * cursor, playback-data, plug-in, solo/mute and edit-flag requests to the shared parent in
 * ComDatas._oMuLogical. Most editing and notification methods here are empty virtual hooks.
 * getUserControl and getToolStripTickComboBox return null, so the cursor, paint, paste and tool
 * strip behavior only takes effect in a subclass that overrides them. Shared actions such as
 * setSolo, setMute, cut, copy and removeTrck change global data in ComDatas and then notify the
 * parent, and the parent calls back into the virtual callback methods after a change. Copy and cut
 * first fill ComDatas._oClipboardData from _oSelectDatas and then ask the parent to enable paste.
 */
using System;
using System.Windows.Forms;
using MuLogicalMid;
using System.Reflection;
using Microsoft.VisualBasic.FileIO;

namespace MuLogical
{
    /// <summary>
    /// 子フォーム
    /// </summary>
    public class MuLogicalChildForm : Form
    {
        #region メンバ変数
        /// <summary>
        /// クリップボード
        /// </summary>
        public ComSelectDatas _oSelectDatas;
        #endregion

        #region newFile
        /// <summary>
        /// 初期化
        /// </summary>
        public MuLogicalChildForm()
        {
            // Each child form owns its own selection list, and setClipboard reads it when copying
            // or cutting.
            _oSelectDatas = new ComSelectDatas();
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// 画面レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MuLogicalChildForm));
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MuLogicalChildForm";
            this.ResumeLayout(false);
        }
        #endregion

        #region getCursorTime
        /// <summary>
        /// 位置線Start位置を返す
        /// </summary>
        /// <returns>位置線Start位置</returns>
        public virtual long getCursorTime()
        {
            // Returns 0 when no user control is supplied, which is always the case in this base
            // class. Otherwise the control's own cursor field is the result.
            if (getUserControl() != null)
            {
                return getUserControl()._lCursorTime;
            }
            return 0;
        }
        #endregion

        #region getUserControl
        /// <summary>
        /// メインユーザーコントロールを返す
        /// </summary>
        /// <returns>メインユーザーコントロールを返す</returns>
        protected virtual MuLogicalWpf.MuLogicalUserControl getUserControl()
        {
            // Returns null in the base class. getCursorTime, childPaint, newFile and setCursorTime
            // check for null and then do nothing. showPasteOption and the tool strip handlers use
            // the result directly, so they need an overriding subclass.
            return null;
        }
        #endregion

        #region getToolStripTickComboBox
        /// <summary>
        /// ツールストリップ拍選択コンボボックス
        /// </summary>
        /// <returns>ツールストリップ拍選択コンボボックス</returns>
        protected virtual ToolStripComboBox getToolStripTickComboBox()
        {
            // Returns null here. toolStripTickComboSelectedIndexChanged reads SelectedIndex from
            // the override.
            return null;
        }
        #endregion

        #region changeCursorTime
        /// <summary>
        /// 親画面のカーソル位置を変更
        /// </summary>
        /// <param name="lCursorTime">カーソル位置</param>
        public void changeCursorTime(long lCursorTime)
        {
            // The form does not move its own control here. The position goes to the parent through
            // ComDatas._oMuLogical, with 0 as the second argument.
            ComDatas._oMuLogical.childCursorTime(lCursorTime, 0);
        }
        #endregion

        #region childSetVstPluginSet
        /// <summary>
        /// 親画面に子画面のVSTプラグインリスト出力を変更要請
        /// </summary>
        public void childSetVstPluginSet()
        {
            // Asks the parent to refresh the plug-in list. The parent, not this form, decides
            // which windows react.
            ComDatas._oMuLogical.childSetVstPluginSet();
        }
        #endregion

        #region childChangeMidAudio
        /// <summary>
        /// 子画面の簡易再生データ作成要求
        /// </summary>
        public void childChangeMidAudio(int iTrckNo)
        {
            // Passes the track number to the parent, which is asked to rebuild the quick playback
            // data for that track.
            ComDatas._oMuLogical.childChangeMidAudio(iTrckNo);
        }
        #endregion

        #region setEditFlg
        /// <summary>
        /// 編集フラグを設定
        /// </summary>
        public void setEditFlg()
        {
            // Only the first change from unedited to edited sets the flag and calls setTopText.
            // Later calls find the flag already set and do nothing, so this can be called after
            // every edit.
            if (!ComDatas._oMuLogical._isEdit)
            {
                ComDatas._oMuLogical._isEdit = true;
                ComDatas._oMuLogical.setTopText();
            }

        }
        #endregion

        #region childPaint
        /// <summary>
        /// 親画面に子画面の描画を要求
        /// </summary>
        public virtual void childPaint()
        {
            // Repaints the user control when one exists; in the base class this does nothing.
            if (getUserControl() != null)
            {
                getUserControl().paint();
            }
        }
        #endregion

        #region newFile
        /// <summary>
        /// 新規作成時の処理を行う
        /// </summary>
        public virtual void newFile()
        {
            // A new document starts with the cursor at time 0 on the user control, if there is
            // one.
            if (getUserControl() != null)
            {
                getUserControl().setCursorTime(0);
            }
        }
        #endregion

        #region doMethodCallback
        /// <summary>
        /// 後処理を行う
        /// </summary>
        public virtual void doMethodCallback()
        {
        }
        #endregion

        #region tickChangeCallback
        /// <summary>
        /// 拍単位変更のコールバックを行う
        /// </summary>
        /// <param name="usOrgTimeBase">変更前時間単位</param>
        public virtual void tickChangeCallback(ushort usOrgTimeBase)
        {
        }
        #endregion

        #region addMidTrckCallback
        /// <summary>
        /// Midiトラック追加後コールバック処理
        /// </summary>
        /// <param name="iIndex">追加位置</param>
        public virtual void addMidTrckCallback(int iIndex)
        {
        }
        #endregion

        #region removeMidTrckCallback
        /// <summary>
        /// Midiトラック削除後コールバック処理
        /// </summary>
        /// <param name="iIndex">削除位置</param>
        /// <param name="iTrckNo">削除トラック番号</param>
        public virtual void removeMidTrckCallback(int iIndex, int iTrckNo)
        {
        }
        #endregion

        #region changeCustomCallback
        /// <summary>
        /// オプション設定変更後処理を行う
        /// </summary>
        public virtual void changeCustomCallback()
        {
        }
        #endregion

        #region playCallback
        /// <summary>
        /// 再生開始コールバック処理
        /// </summary>
        public virtual void playCallback()
        {
        }
        #endregion

        #region stopCallback
        /// <summary>
        /// 中止コールバック処理
        /// </summary>
        public virtual void stopCallback()
        {
        }
        #endregion

        #region setCursorTime
        /// <summary>
        /// カーソル位置を設定する
        /// </summary>
        /// <param name="lCursorTime">カーソル位置</param>
        /// <param name="lCursorMsec">カーソル位置(ミリ単位)</param>
        public virtual void setCursorTime(long lCursorTime, long lCursorMsec)
        {
            // Forwards the tick position to the user control when one exists.
            if (getUserControl() != null)
            {
                getUserControl().setCursorTime(lCursorTime);
            }
        }
        #endregion

        #region setMidAudioCallback
        /// <summary>
        /// 再生データ再作成処理
        /// </summary>
        /// <param name="iTrckNo">トラック番号</param>
        public virtual void setMidAudioCallback(int iTrckNo)
        {
        }
        #endregion

        #region setVstPluginReadCallback
        /// <summary>
        /// VST情報読込処理
        /// </summary>
        public virtual void setVstPluginReadCallback()
        {
        }
        #endregion

        #region setVstPluginSetCallback
        /// <summary>
        /// VSTプラグイン情報設定処理
        /// </summary>
        public virtual void setVstPluginSetCallback()
        {
        }
        #endregion

        #region changeVstPluginParamCallback
        /// <summary>
        /// VSTプラグインパラメータ変更
        /// </summary>
        public virtual void changeVstPluginParamCallback()
        {
        }
        #endregion

        #region setSoloMuteCallback
        /// <summary>
        /// ソロ、ミュートセット 
        /// </summary>
        /// <param name="iTrckNo">トラック番号</param>
        public virtual void setSoloMuteCallback(int iTrckNo)
        {

        }
        #endregion

        #region sendMidControlCallback
        /// <summary>
        /// ＭＩＤＩ再生コントロール送信
        /// </summary>
        /// <param name="oMidChannelData">MIDIコントロール情報</param>
        public virtual void sendMidControlCallback(MidChannelData oMidChannelData)
        {
        }
        #endregion

        #region setCopyCutEnabled
        /// <summary>
        /// コピー、貼り付け可否の設定
        /// </summary>
        public virtual void setCopyCutEnabled()
        {
        }
        #endregion

        #region setPasteEnabled
        /// <summary>
        /// 貼り付け処理可否の設定
        /// </summary>
        /// <param name="isEnable">true=可能、false=不可能</param>
        public virtual void setPasteEnabled(bool isEnable)
        {
        }
        #endregion

        #region paste
        /// <summary>
        /// 貼り付け処理
        /// </summary>
        public virtual void paste()
        {
        }
        #endregion

        #region pasteOption
        /// <summary>
        /// 貼り付けオプション処理
        /// </summary>
        public virtual void pasteOption()
        {
        }
        #endregion

        #region delete
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="sDoStr">削除文字</param>
        public virtual void delete(string sDoStr)
        {
        }
        #endregion

        #region setSolo
        /// <summary>
        /// ソロ設定
        /// </summary>
        /// <param name="oTrckData">トラック情報</param>
        public void setSolo(DawTrckData oTrckData)
        {
            // When thread tracing is enabled, start and end trace entries surround the lock on
            // ComDatas._oSyncSet. This makes it visible when the method entered and left the
            // shared section.
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");
            }
            // The toggle runs while holding ComDatas._oSyncSet, so it does not interleave with
            // other code that locks the same object.
            lock (ComDatas._oSyncSet)
            {
                // Flips the solo flag: true becomes false, and false becomes true.
                if (oTrckData._isSolo)
                {
                    oTrckData._isSolo = false;
                }
                else
                {
                    oTrckData._isSolo = true;
                }
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");
            }

            // After the lock is released, the parent is told which track changed. The flags (true,
            // false) mark this as a solo change, not a mute change.
            ComDatas._oMuLogical.childSetSoloMute(oTrckData._iTrckNo, true, false);

            // Marks the document as edited, so a solo toggle counts as a change to the file.
            setEditFlg();
        }
        #endregion

        #region setMute
        /// <summary>
        /// ミュート設定
        /// </summary>
        /// <param name="oTrckData">トラック情報</param>
        public void setMute(DawTrckData oTrckData)
        {
            // Same trace-and-lock pattern as setSolo, applied to the mute flag.
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");
            }
            // Flips the mute flag under the shared ComDatas._oSyncSet lock.
            lock (ComDatas._oSyncSet)
            {
                if (oTrckData._isMute)
                {
                    oTrckData._isMute = false;
                }
                else
                {
                    oTrckData._isMute = true;
                }
            }
            if (ComDatas._oConfManager._oOption._isThreadTrace)
            {
                ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");
            }
            // The flags (false, true) tell the parent this is a mute change for the given track
            // number.
            ComDatas._oMuLogical.childSetSoloMute(oTrckData._iTrckNo, false, true);

            setEditFlg();
        }
        #endregion

        #region setParentCopyCutEnabled
        /// <summary>
        /// メニューコピー、カット操作可能か設定する
        /// </summary>
        public void setParentCopyCutEnabled()
        {
            // Lets the parent re-evaluate whether its copy and cut menu items are enabled.
            ComDatas._oMuLogical.setCopyCutEnabled();
        }
        #endregion

        #region cut
        /// <summary>
        /// イベント削除前処理
        /// </summary>
        public void cut()
        {
            // Any exception from the copy, delete or paste-enable step goes to
            // ComOperation.exception instead of reaching the caller.
            try
            {
                // setClipboard runs before delete, so the events are saved while they are still in
                // the selection.
                setClipboard();

                // delete receives the cut operation string. It is an empty hook here, so events
                // are only removed when a subclass overrides it.
                delete(MidDefs.DF_DO_MIDI_EVNT_CUT);

                //貼り付け可否の設定
                ComDatas._oMuLogical.setPasteEnabled();
            }
            catch (Exception ex)
            {
                //エラー処理
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region copy
        /// <summary>
        /// コピー
        /// </summary>
        public void copy()
        {
            try
            {
                // Same as cut but without deleting, so the selection stays in the document.
                setClipboard();

                //貼り付け可否の設定
                ComDatas._oMuLogical.setPasteEnabled();
            }
            catch (Exception ex)
            {
                //エラー処理
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region setClipboard
        /// <summary>
        /// クリップボードにイベント情報を退避する
        /// </summary>
        private void setClipboard()
        {
            // The first selected event sets both bounds, and later events can only lower the start
            // or raise the end. For a Note On, the end is the time of its paired Note Off, so the
            // range covers the whole note. Example: a note at 480 ending at 960, followed by
            // another event at 240, gives start 240 and end 960.
            bool isSetFst = true;
            // The clipboard list is emptied first. With an empty selection it stays empty, and the
            // start and end times keep their earlier values.
            ComDatas._oClipboardData._oMidEvntList.Clear();
            foreach (ComSelectDatas.StSelectData oSelectData in _oSelectDatas._oSelectList)
            {
                ComDatas._oClipboardData._oMidEvntList.Add(oSelectData._oMidEvntData);
                //先頭を退避
                if (isSetFst)
                {
                    ComDatas._oClipboardData._lStartTime = oSelectData._oMidEvntData._lTime;
                    // The cast to MidChannelData only runs when the event type is Channel, because
                    // && stops at the first false test.
                    if (oSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel
                        && ((MidChannelData)oSelectData._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn
                        )
                    {
                        ComDatas._oClipboardData._lEndTime = ((MidChannelData)oSelectData._oMidEvntData)._oMidOffChannelData._lTime;
                    }
                    else
                    {
                        ComDatas._oClipboardData._lEndTime = oSelectData._oMidEvntData._lTime;
                    }
                    isSetFst = false;
                }

                //先頭、最後を退避
                if (oSelectData._oMidEvntData._lTime < ComDatas._oClipboardData._lStartTime)
                {
                    ComDatas._oClipboardData._lStartTime = oSelectData._oMidEvntData._lTime;
                }
                // End of this event: the Note Off time for a Note On, otherwise the event's own
                // time.
                long lEndTime = 0;
                if (oSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel
                    && ((MidChannelData)oSelectData._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn
                    )
                {
                    lEndTime = ((MidChannelData)oSelectData._oMidEvntData)._oMidOffChannelData._lTime;
                }
                else
                {
                    lEndTime = oSelectData._oMidEvntData._lTime;
                }
                // Keeps the latest end seen so far, so a long note earlier in the list can still
                // set the end.
                if (lEndTime > ComDatas._oClipboardData._lEndTime)
                {
                    ComDatas._oClipboardData._lEndTime = lEndTime;
                }
            }
        }
        #endregion

        #region showNewDataForm
        /// <summary>
        /// 新規登録時の入力フォーム表示をあらわす
        /// </summary>
        /// <param name="oTrckData">トラック情報</param>
        /// <param name="oMidEvntData">イベント情報</param>
        public void showNewDataForm(DawTrckData oTrckData, MidEvntData oMidEvntData)
        {
            // The tests run in order and the first match wins. A null event skips every typed
            // branch and opens the generic event dialog at the current cursor time. Rhythm meta
            // events are refused with an information message, and Envt meta events are reported as
            // unsupported, both by throwing MidException for the caller to handle.
            if (oMidEvntData != null &&
                oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Meta
                && ((MidMetaData)oMidEvntData)._enMetaType == MidDefs.EnMetaType.EnMetaType_Rhythm
                )
            {
                throw new MidException(MidException.DF_INFO_CANNAT_EDIT_RHYTHM,0, MessageBoxIcon.Information);
            }
            else if (oMidEvntData != null &&
                oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Meta
                && ((MidMetaData)oMidEvntData)._enMetaType == MidDefs.EnMetaType.EnMetaType_Envt
                )
            {
                throw new MidException(MidException.DF_INFO_NO_SUPPORTED, 0, MessageBoxIcon.Information);
            }
            else if (oMidEvntData != null &&
                oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel
                && ((MidChannelData)oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn
                )
            {
                // A Note On opens the note dialog modally for the given track.
                DFSetNoteForm oDFSetNote = new DFSetNoteForm(oTrckData, (MidChannelData)oMidEvntData);
                oDFSetNote.ShowDialog();
            }
            else if (oMidEvntData != null &&
                oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Sys)
            {
                // System events get their own modal dialog, with the event cast to MidSysData.
                DFSetSysDataForm oDFSetSysData = new DFSetSysDataForm(oTrckData, (MidSysData)oMidEvntData);
                oDFSetSysData.ShowDialog();
            }
            else
            {
                // Every other case, including new entries with no event, uses the generic dialog
                // and is given the current cursor time.
                DFSetEvntDataForm oDFEvntData = new DFSetEvntDataForm(oTrckData, oMidEvntData,getCursorTime());
                oDFEvntData.ShowDialog();
            }
        }
        #endregion

        #region removeTrck
        /// <summary>
        /// トラック削除処理 
        /// </summary>
        /// <param name="iIndex">削除位置</param>
        protected void removeTrck(int iIndex)
        {
            // A file must keep at least one track, so trying to delete the only remaining track
            // throws a warning instead.
            if (ComDatas._oDawFile._oTrckDataList.Count == 1)
            {
                throw new MidException(ComOperation.DF_ERR_NOT_DEL, 0, MessageBoxIcon.Warning);
            }
            //削除確認
            string sSlectTrckName;
            // The track label in the confirmation text follows the configured culture: English for
            // en-US, Japanese otherwise.
            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
            {
                sSlectTrckName = "selected track";
            }
            else
            {
                sSlectTrckName = "選択トラック";
            }
            // The track is only deleted when the user answers Yes; No leaves the file unchanged.
            if (MessageBox.Show(string.Format(ComOperation.DF_COMFIRM_DELITE2, sSlectTrckName), "",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The track object is captured before removal, so the undo step can reinsert that
                // same object at the same index.
                DawTrckData oDawTrckData = ComDatas._oDawFile._oTrckDataList[iIndex];
                delegateRemoveTrck oMethod = new delegateRemoveTrck(ComDatas.doRemoveTrck);
                delegateAddTrck oUndoMethod = new delegateAddTrck(ComDatas.doAddTrck);
                object[] aobjParam = { iIndex };
                object[] aobjUndoParam = { oDawTrckData, iIndex };
                // ComDatas.Do pairs doRemoveTrck(iIndex) with the undo step doAddTrck(track,
                // iIndex) and labels the action with DF_DO_TRCK_DEL.
                ComDatas.Do(oMethod, aobjParam, oUndoMethod, aobjUndoParam, ComOperation.DF_DO_TRCK_DEL);
            }
        }
        #endregion

        #region showPasteOption
        /// <summary>
        /// 貼り付けオプション表示
        /// </summary>
        protected void showPasteOption()
        {
            //調整入力フォームの表示
            DFSetPasteOptionForm oDFSetPasteOptionForm = new DFSetPasteOptionForm(getUserControl()._iInputTimeUnit);
            // The dialog starts with the control's current input time unit, and nothing is pasted
            // unless it closes with OK.
            oDFSetPasteOptionForm.ShowDialog();
            //OKでなければ貼り付けはしない
            if (oDFSetPasteOptionForm.DialogResult == DialogResult.OK)
            {
                // The paste starts at the cursor position. The copy range comes from the dialog's
                // two time controls.
                long lCursorStart = getCursorTime();

                // NumericUpDown values are decimals and are truncated here to the long and int
                // values that pasteOption expects.
                long lInputStartTime = (long)oDFSetPasteOptionForm.dfSetTimeControlCopyStart.numericTime.Value;
                long lInputEndTime = (long)oDFSetPasteOptionForm.dfSetTimeControlCopyEnd.numericTime.Value;
                int iCount = (int)oDFSetPasteOptionForm.numericCount.Value;
                int iVelRandom = (int)oDFSetPasteOptionForm.numericVelRandom.Value;
                int iStartStepRandom = (int)oDFSetPasteOptionForm.numericStStepRandom.Value;
                int iEndStepRandom = (int)oDFSetPasteOptionForm.numericEndStepRandom.Value;
                // Before is the default when neither After nor Both is checked.
                DFSetPasteOptionForm.EnStepRandType enStepRandType = DFSetPasteOptionForm.EnStepRandType.EnStepRandType_Before;
                if (oDFSetPasteOptionForm.radioAfter.Checked) { enStepRandType = DFSetPasteOptionForm.EnStepRandType.EnStepRandType_After; }
                else if (oDFSetPasteOptionForm.radioBoth.Checked) { enStepRandType = DFSetPasteOptionForm.EnStepRandType.EnStepRandType_Both; }

                //貼り付けオプション
                getUserControl().pasteOption(lCursorStart, lInputStartTime, lInputEndTime, iCount, iVelRandom,
                        iStartStepRandom, iEndStepRandom, enStepRandType);
            }
        }
        #endregion

        #region toolStripTickComboSelectedIndexChanged
        /// <summary>
        /// ツールストリップコンボボックスのインデックス変更時処理
        /// </summary>
        /// <param name="sender">objectパラメータ</param>
        /// <param name="e">EventArgsパラメータ</param>
        protected void toolStripTickComboSelectedIndexChanged(object sender, EventArgs e)
        {
            //編集エリア拍ごとを設定
            try
            {
                // Maps the combo index to an input grid in ticks by dividing the file time base
                // with integer division. With a time base of 480: index 0 gives 480, 3 gives 120,
                // 4 gives 80, 7 gives 30, and index 8 gives a 1-tick grid. Any other index,
                // including -1, leaves the unit unchanged.
                switch (getToolStripTickComboBox().SelectedIndex)
                {
                    case 0:
                        getUserControl()._iInputTimeUnit = ComDatas._oDawFile._usTimeBase;
                        break;
                    case 1:
                        getUserControl()._iInputTimeUnit = ComDatas._oDawFile._usTimeBase / 2;
                        break;
                    case 2:
                        getUserControl()._iInputTimeUnit = ComDatas._oDawFile._usTimeBase / 3;
                        break;
                    case 3:
                        getUserControl()._iInputTimeUnit = ComDatas._oDawFile._usTimeBase / 4;
                        break;
                    case 4:
                        getUserControl()._iInputTimeUnit = ComDatas._oDawFile._usTimeBase / 6;
                        break;
                    case 5:
                        getUserControl()._iInputTimeUnit = ComDatas._oDawFile._usTimeBase / 8;
                        break;
                    case 6:
                        getUserControl()._iInputTimeUnit = ComDatas._oDawFile._usTimeBase / 12;
                        break;
                    case 7:
                        getUserControl()._iInputTimeUnit = ComDatas._oDawFile._usTimeBase / 16;
                        break;
                    case 8:
                        getUserControl()._iInputTimeUnit = 1;
                        break;
                }
            }
            catch (Exception ex)
            {
                //エラー処理
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region toolStripQuantizeClick
        /// <summary>
        /// ツールストリップのクォンタイズクリック時処理
        /// </summary>
        /// <param name="sender">objectパラメータ</param>
        /// <param name="e">EventArgsパラメータ</param>
        protected void toolStripQuantizeClick(object sender, EventArgs e)
        {
            try
            {
                // Quantize is carried out by the user control's tickLine. Errors are reported
                // through ComOperation.exception.
                getUserControl().tickLine();
            }
            catch (Exception ex)
            {
                //エラー処理
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region MuLogicalChildForm_DragDrop
        /// <summary>
        /// ドラッグドロップイベント
        /// </summary>
        /// <param name="sFileName">ファイル名</param>
        public void MuLogicalChildForm_DragDrop(string sFileName)
        {
            // A dropped file is opened by the parent, not by this child form.
            ComDatas._oMuLogical.MuLogical_FileOpen(sFileName);
        }
        #endregion
    }
}
