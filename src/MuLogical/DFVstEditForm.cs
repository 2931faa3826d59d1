/*
 * Shows one track at a time in a child editor window: the toolbar combo picks a track from
 * ComDatas._oDawFile, and changing it reloads the send-type radios, the plugin list, the solo and
 * mute colours and the waveform. The waveform is built by repeatedly staging a request in
 * ComDatas._oVstPluginShMem, sending a message through ComDatas._oVstPluginMgr and reading the
 * reply; parameter, editor, edit and merge requests use the same stage-then-send order. Plugin
 * list, parameter list and channel radios cascade: selecting a plugin rebuilds its parameters and
 * channel pairs, and selecting a parameter loads its value into the switch or number control,
 * whose changes are written back. Overridden callbacks let the main form push play and stop,
 * cursor, send type, solo and mute, and plugin changes into this form. Waveform repaints run under
 * ComDatas._oSyncSet, and the window size is restored in the constructor and saved on close.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media.Media3D;

using MuLogicalVst;

namespace MuLogical
{
    /// <summary>
    /// DF編集子画面
    /// </summary>
    public partial class DFVstEditForm : MuLogicalEditChildForm
    {
        //抽象
        protected float _fSecondWidth = 6;                       //秒幅(ピクセル単位)
        /// <summary>
        /// Height of the strip at the top of the waveform picture that holds the time labels;
        /// paintWav starts the two channel lanes below it, and the cursor label is made this much
        /// shorter than the picture. The pixels-per-second width above sets the whole time scale:
        /// at 6, ten seconds span 60 px and three minutes span 1080 px.
        /// </summary>
        protected float _fWavHeaderHeight = 15;                  //波形ヘッダー高さ(ピクセル単位)

        //フィールド
        public bool _isAudioRec = false;                        //オーディオ録音フラグ

        //コンストラクタ・デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DFVstEditForm()
        {
            // The designer controls must exist before the colours, size and splitter below are
            // applied, and before newFile fills the track combo.
            InitializeComponent();

            //色設定
            splitContainer1.Panel2.BackColor = ComDatas._oBackColor;
            // Panels, groups and the plugin list take the shared theme colours from ComDatas in
            // place of their designer colours.
            panel3.BackColor = ComDatas._oBackColor;
            groupBoxSendType.ForeColor = ComDatas._oForeColor;
            listViewVstSet.BackColor = ComDatas._oBackColor;
            groupBoxVstParam.ForeColor = ComDatas._oForeColor;
            groupBoxVstParam.BackColor = ComDatas._oBackColor;
            groupBoxVstChannel.ForeColor = ComDatas._oForeColor;
            groupBoxVstChannel.BackColor = ComDatas._oBackColor;

            //画面サイズ設定
            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
            {
                // For the en-US culture, the stored sizes are divided by 1.12 so the window opens
                // smaller. They are multiplied by 1.12 again when saved on close.
                Size = new Size((int)Math.Round(ComDatas._oConfManager._oDispState._iVstEditWidth / 1.12), (int)Math.Round(ComDatas._oConfManager._oDispState._iVstEditHeight / 1.12));
                // Example: a stored splitter distance of 224 opens at round(224 / 1.12) = 200
                // under en-US.
                splitContainer1.SplitterDistance = (int)Math.Round(ComDatas._oConfManager._oDispState._iVstEditWavHeight / 1.12);
            }
            else
            {
                // Other cultures use the stored width, height and splitter distance unchanged,
                // matching the 1.0 scale used when they are saved in DFVstEditForm_FormClosed.
                Size = new Size(ComDatas._oConfManager._oDispState._iVstEditWidth,ComDatas._oConfManager._oDispState._iVstEditHeight);
                splitContainer1.SplitterDistance = ComDatas._oConfManager._oDispState._iVstEditWavHeight;
            }

            //新規ファイル
            newFile();
        }

        //メソッド

        /// <summary>
        /// トラックVST音源設定
        /// </summary>
        private void setTrckVstInstrument()
        {
            // Assumes the combo has a selection. The combo index maps one-to-one onto
            // _oTrckDataList because newFile adds one combo item per track, in list order.
            DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

            //VST情報設定
            listViewVstSet.Items.Clear();
            // One row is added per plugin entry, in list order, so a row index is also the plugin
            // list index; vstParamSet, vstChannelSet and the other handlers rely on this when they
            // read SelectedIndices[0].
            foreach (VstPluginTrckPluginData oVstPluginTrckPluginData in oTrckData._oVstPluginTrckInfo._oVstPluginTrckPluginDataList)
            {
                // An entry with no plugin data is shown in grey with its unique key; selecting it
                // later disables the parameter and channel groups.
                if (oVstPluginTrckPluginData._oVstPluginData == null)
                {
                    //未読み込み
                    ListViewItem oItem = new ListViewItem(string.Format("is not read [UniqueKey:{0}]", oVstPluginTrckPluginData._sUniqId));
                    oItem.ForeColor = Color.LightSlateGray;
                    listViewVstSet.Items.Add(oItem);
                }
                else
                {
                    //VST
                    ListViewItem oItem = new ListViewItem(oVstPluginTrckPluginData._oVstPluginData._sPluginName);
                    // Loaded plugins are coloured by kind: instruments in the theme colour,
                    // effects in gold.
                    if (oVstPluginTrckPluginData._oVstPluginData._isSysth)
                    {
                        //音源
                        oItem.ForeColor = ComDatas._oForeColor;
                    }
                    else
                    {
                        //エフェクト
                        oItem.ForeColor = Color.Gold;
                    }
                    listViewVstSet.Items.Add(oItem);
                }
            }
        }

        /// <summary>
        /// 波形幅の設定
        /// </summary>
        private void setPictureWavWidth()
        {
            //編集初期化
            DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
            // The width comes from the track's sample count, which is fetched by sending an
            // audio-value request for the track number and then reading the reply from shared
            // memory.
            int iWidth = 0;
            ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_AudioValueReq,oTrckData._iTrckNo);
            VstPluginShMem.vstShMemAudioValueRes oShMem = ComDatas._oVstPluginShMem.getAudioDataValueRes();
            // Example at 44100 Hz: 26,460,000 samples is 600 s, or 10 minutes, so the width is 600
            // × 6 = 3600 px. Anything under 3 minutes, an empty track included, gets the fixed 6 ×
            // 180 = 1080 px.
            if (oShMem._iAudioValue / ComDatas._oConfManager._oOption._fSampleRate / 60 < 3)
            {
                //音声ファイルが無い場合は3分の幅にしておく
                iWidth = (int)(_fSecondWidth * 60 * 3);
            }
            else
            {
                //秒幅を加算 (pixel/sec)
                iWidth = (int)(oShMem._iAudioValue / ComDatas._oConfManager._oOption._fSampleRate * _fSecondWidth);
            }
            // The size is set only when it changes, because each resize raises
            // pictureBoxWav_SizeChanged, which repaints the whole waveform. Callers that already
            // hold ComDatas._oSyncSet re-enter it there on the same thread, which lock allows.
            if (pictureBoxWav.Size.Width != iWidth)
            {
                pictureBoxWav.Size = new Size(iWidth, pictureBoxWav.Size.Height);
            }
        }

        /// <summary>
        /// 波形描画
        /// </summary>
        private void paintWav()
        {
            // With no track selected there is nothing to draw, so the method returns before the
            // wait cursor is set.
            if (toolStripTrckCombo.SelectedIndex == -1)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            {
                //オーディオデータ取得
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //編集初期化
                Bitmap oBitmap = new Bitmap(pictureBoxWav.Size.Width, pictureBoxWav.Size.Height);
                // Each repaint replaces the image with a new bitmap the size of the picture. All
                // drawing goes into that bitmap before the Refresh at the end shows it.
                pictureBoxWav.Image = oBitmap;
                Graphics oGrahics = Graphics.FromImage(pictureBoxWav.Image);
                Brush oBackBrush = new SolidBrush(ComDatas._oBackColor);
                Brush oForeBrush = new SolidBrush(ComDatas._oForeColor);

                //時間目盛り等描画
                float fWidthCount = 0;
                int iTime = 0;
                // Header cells are 10 seconds wide (60 px at 6 px per second) and are labelled 0,
                // 10, 20 and so on, with the last cell clipped to the picture edge. A 1080 px
                // picture gives 18 cells labelled 0 to 170.
                while (true)
                {
                    if (pictureBoxWav.Size.Width <= fWidthCount)
                    {
                        break;
                    }

                    float fWidth1 = fWidthCount + (_fSecondWidth * 10);    //10秒間隔
                    if(fWidth1 > pictureBoxWav.Size.Width)
                    {
                        fWidth1 = pictureBoxWav.Size.Width;
                    }
                    oGrahics.FillRectangle(oBackBrush, fWidthCount, 0, fWidth1-fWidthCount,
                        _fWavHeaderHeight);
                    // Each label is drawn 2 px into its cell and 3 px down, in a 7.75 pt bold
                    // font.
                    oGrahics.DrawString(iTime.ToString(), new Font("MS UI Gothic", 7.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128))), oForeBrush, fWidthCount + 2, 3);
                    fWidthCount += _fSecondWidth * 10;
                    iTime += 10;
                }

                //波形描画
                float fPaintTop = _fWavHeaderHeight;
                // The area under the header is split into two equal lanes with a grey divider
                // between them. Example: a 215 px picture gives 100 px lanes, the left channel
                // from 15 to 115 and the right from 115 to 215.
                float fHeight = (pictureBoxWav.Size.Height - fPaintTop) / 2;
                oGrahics.DrawLine(Pens.Gray, 0, fPaintTop + fHeight, pictureBoxWav.Size.Width, fPaintTop + fHeight);
                // The last argument selects which channel is requested from shared memory: 0 for
                // the upper lane and 1 for the lower.
                paintWavPart(oTrckData, oGrahics, fPaintTop, fHeight, 0);   //L
                fPaintTop += fHeight;
                paintWavPart(oTrckData, oGrahics, fPaintTop, fHeight, 1);   //R

                //描画
                pictureBoxWav.Refresh();
            }
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 波形描画
        /// </summary>
        /// <param name="oTrckData">トラックデータ</param>
        /// <param name="oGraphics">描画オブジェクト</param>
        /// <param name="fTop">上</param>
        /// <param name="fHeight">高さ</param>
        /// <param name="iPartCount">パートカウント</param>
        private void paintWavPart(DawTrckData oTrckData, Graphics oGraphics, float fTop, float fHeight, int iPartCount)
        {
            // fCenter is the lane's zero line, drawn first; every sample stroke starts from it.
            float fCenter = fTop + fHeight / 2;
            oGraphics.DrawLine(Pens.DarkGray, 0.0f, fCenter, pictureBoxWav.Size.Width, fCenter);

            //設定幅取得単位
            float fParam = 1 / 5f;

            //波形
            bool isFirst = true;
            // Steps of 1/5 px give five samples per pixel column. Each x maps to a sample index of
            // x × sampleRate ÷ 6, so at 44100 Hz x = 12 is sample 88200, the 2-second mark.
            for (float fPitch = 0; fPitch < pictureBoxWav.Size.Width; fPitch += fParam)
            {
                int iWidthPos = (int)(fPitch * (float)ComDatas._oConfManager._oOption._fSampleRate / _fSecondWidth);

                //オーディオデータ取得
                ComDatas._oVstPluginShMem.setAudioDataReq(oTrckData._iTrckNo, isFirst, iPartCount, iWidthPos);
                // Only the first request in a lane goes out with the first flag set; every later
                // request for that lane sends false.
                isFirst = false;

                //オーディオ取得
                ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_AudioReq, 0);

                //終了判定
                VstPluginShMem.vstShMemAudioDataRes oShMem = ComDatas._oVstPluginShMem.getAudioDataRes();
                // The reply's end flag stops the lane early, so a picture wider than the audio has
                // no strokes past the last sample.
                if (oShMem._isEnd == 1)
                {
                    break;
                }

                //オーディオ描画
                float fAudio = fCenter - fHeight / 2 * oShMem._fValue;
                // fAudio places the value against half the lane height, with positive values drawn
                // upward: in a 100 px lane, 0.5 lands 25 px above the centre. Strokes of one pixel
                // or less are skipped.
                if (Math.Abs(fAudio - fCenter) > 1)
                {
                    // The endpoints are put in top-to-bottom order before the line is drawn.
                    if (fCenter < fAudio)
                    {
                        oGraphics.DrawLine(Pens.DarkGray, fPitch, fCenter, fPitch, fAudio);
                    }
                    else
                    {
                        oGraphics.DrawLine(Pens.DarkGray, fPitch, fAudio, fPitch, fCenter);
                    }
                }
            }
        }

        /// <summary>
        /// 演奏位置取得
        /// </summary>
        /// <returns>演奏位置</returns>
        public override long getCursorTime()
        {
            // The cursor label sits in panel2 client coordinates. Subtracting
            // AutoScrollPosition.X, which is zero or negative when scrolled, gives its position on
            // the whole picture. Example: a label at 200 with scroll −500 is at 700 px, and 700 ÷
            // 6 × 1000 gives 116666 ms, which the DAW file converts to a step time.
            long lMsec = (long)((labelCursor.Location.X - panel2.AutoScrollPosition.X) / _fSecondWidth * 1000);
            return ComDatas._oDawFile.getTimeFromElapsedMsec(lMsec);
        }

        /// <summary>
        /// トラックコンボーボックス返却
        /// </summary>
        /// <returns>トラックコンボーボックス</returns>
        protected override ToolStripComboBox getToolStripTrckComboBox()
        {
            // Gives the base class access to this form's track combo.
            return toolStripTrckCombo;
        }

        /// <summary>
        /// 新規ファイル
        /// </summary>
        public override void newFile()
        {
            //親クラス呼び出し
            base.newFile();

            //初期化
            toolStripTrckCombo.Items.Clear();
            // Combo items are added in track list order; every handler indexes _oTrckDataList with
            // the combo's SelectedIndex.
            foreach (DawTrckData oDawTrckData in ComDatas._oDawFile._oTrckDataList)
            {
                string sItem = oDawTrckData._sTrckName;
                // A channel of 127 keeps the plain track name. Any other channel is shown
                // one-based, so channel 0 named Piano becomes Ch1-Piano.
                if (oDawTrckData._usChannelNo != 127)
                {
                    sItem = string.Format("Ch{0}-{1}",
                            oDawTrckData._usChannelNo + 1, oDawTrckData._sTrckName);
                }
                toolStripTrckCombo.Items.Add(sItem);
            }
            // Selecting index 0 raises toolStripTrckCombo_SelectedIndexChanged, which loads the
            // first track's controls and waveform. The track list must not be empty at this point.
            toolStripTrckCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// 演奏開始コールバック
        /// </summary>
        public override void playCallback()
        {
            // During playback the recording, audio file, edit, merge, clear, track removal and
            // send-type controls are disabled; stopCallback turns the same set back on.
            toolStripVstRecord.Enabled = false;
            toolStripAudioRecord.Enabled = false;
            toolStripAudioImport.Enabled = false;
            toolStripAudioExport.Enabled = false;
            toolStripAudioEdit.Enabled = false;
            toolStripAudioMarge.Enabled = false;
            toolStripAudioClear.Enabled = false;
            toolStripRemoveTrck.Enabled = false;
            groupBoxSendType.Enabled = false;
        }

        /// <summary>
        /// 演奏停止コールバック
        /// </summary>
        public override void stopCallback()
        {
            //値取得
            DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

            // _isAudioRec is set by the two record buttons. Only a stop that ends such a recording
            // resizes and repaints the waveform and marks the track's audio as edited.
            if (_isAudioRec)
            {
                //スレッドログ出力
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    // When thread tracing is on, start and end trace records bracket the lock.
                    ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, "");
                }

                // Waveform reads through shared memory happen under ComDatas._oSyncSet, the same
                // lock used by the track-change and picture-resize paths.
                lock (ComDatas._oSyncSet)
                {
                    setPictureWavWidth();
                    paintWav();
                    oTrckData._isAudioRecEdit = true;
                }

                //スレッドログ出力
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, "");
                }

                // The flag is cleared so that later stops without a recording skip the repaint.
                _isAudioRec = false;
                setEditFlg();
            }
            // The controls are re-enabled whether or not a recording ended.
            toolStripVstRecord.Enabled = true;
            toolStripAudioRecord.Enabled = true;
            toolStripAudioImport.Enabled = true;
            toolStripAudioExport.Enabled = true;
            toolStripAudioEdit.Enabled = true;
            toolStripAudioMarge.Enabled = true;
            toolStripAudioClear.Enabled = true;
            toolStripRemoveTrck.Enabled = true;
            groupBoxSendType.Enabled = true;
        }

        /// <summary>
        /// 演奏位置設定
        /// </summary>
        /// <param name="lCursorTime">演奏ステップ時間</param>
        /// <param name="lCursorMsec">演奏経過時間</param>
        public override void setCursorTime(long lCursorTime, long lCursorMsec)
        {
            //X座標取得
            int iX = 0;     //表示X
            // iAY counts the whole panel widths that the time lies past; the loop below computes
            // it.
            int iAY = 0;    //オートスクロールY
            // The cursor x comes from elapsed time at 6 px per second, so 100000 ms gives 600 px.
            // If x passes the picture's width, the scroll is left as it is and the cursor is
            // parked at the panel's right edge.
            iX = (int)(_fSecondWidth * lCursorMsec / 1000);

            //波形サイズチェック
            if (pictureBoxWav.Size.Width < iX)
            {
                //長くなった分はAuto処理しない
                iX = panel2.Width;
            }
            else
            {
                //X座標分ループ
                while (true)
                {
                    //一行より小さい場合終了
                    if (iX < panel2.Width)
                    {
                        break;
                    }

                    //一行分減算
                    iX -= panel2.Width;
                    // Example: with a 500 px panel and iX of 600, the loop runs once, leaving iAY
                    // at 1 and iX at 100, and the scroll target becomes 500 px.
                    iAY++;
                }

                //オートスクロール設定
                panel2.AutoScrollPosition = new Point(iAY * panel2.Width, panel2.AutoScrollPosition.Y);

                //加算
                if (panel2.AutoScrollPosition.X != 0)
                {
                    // This turns the in-page offset back into a client coordinate relative to the
                    // scrolled picture. When the scroll was clamped short of the full page count,
                    // the skipped page widths plus the negative scroll correct the result.
                    iX += iAY * panel2.Width + panel2.AutoScrollPosition.X;
                }
            }

            //移動
            if (labelCursor.Location.X != iX)
            {
                // Continuing the example: if the scroll reaches −500, iX = 100 + 500 − 500 = 100;
                // if it is clamped to −300, iX = 100 + 500 − 300 = 300, the same point on the
                // picture. The label is moved only when its x differs.
                labelCursor.Location = new Point(iX, labelCursor.Location.Y);
            }
        }

        /// <summary>
        /// MIDOオーディオコールバック
        /// </summary>
        /// <param name="iTrckNo">トラック番号</param>
        public override void setMidAudioCallback(int iTrckNo)
        {
            //入力値取得
            DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

            //判定
            if (iTrckNo == oTrckData._iTrckNo)
            {
                //画面設定
                if (oTrckData._enPlayType == DawTrckData.EnPlayType.EnNodeType_Audio)
                {
                    // Only the selected track's radios are updated, and play types other than
                    // these two leave them as they are. Setting Checked does not raise Click, so
                    // radioSendType_CheckedChanged, which is wired to Click, does not send the
                    // play type again.
                    radioSendTypeAudio.Checked = true;
                }
                else if (oTrckData._enPlayType == DawTrckData.EnPlayType.EnPlayType_Mid)
                {
                    radioSendTypeMid.Checked = true;
                }
            }
        }

        /// <summary>
        /// VST設定コールバック
        /// </summary>
        public override void setVstPluginReadCallback()
        {
            //トラック設定
            setTrckVstInstrument();

            //現在の値を表示
            listViewVstSet_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// VST設定コールバック
        /// </summary>
        public override void setVstPluginSetCallback()
        {
            //現在の値を表示
            setTrckVstInstrument();
            // The list was just rebuilt with no row selected, so this call takes the
            // empty-selection branch and disables the parameter and channel groups.
            listViewVstSet_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// VST設定コールバック
        /// </summary>
        public override void changeVstPluginParamCallback()
        {
            //パラメータ表示
             listBoxVstParam_SelectedIndexChanged(null,null);
        }

        /// <summary>
        /// ソロミュートコールバック
        /// </summary>
        /// <param name="iTrckNo">トラック番号</param>
        public override void setSoloMuteCallback(int iTrckNo)
        {
            //入力値取得
            DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

            //判定
            if (iTrckNo == oTrckData._iTrckNo)
            {
                //画面設定
                if (oTrckData._isSolo)
                {
                    // Solo shows lime green and mute dark salmon when set; otherwise each returns
                    // to the designer's ControlDarkDark background.
                    toolStripSolo.BackColor = Color.LimeGreen;
                }
                else
                {
                    toolStripSolo.BackColor = SystemColors.ControlDarkDark;
                }
                if (oTrckData._isMute)
                {
                    toolStripMute.BackColor = Color.DarkSalmon;
                }
                else
                {
                    toolStripMute.BackColor = SystemColors.ControlDarkDark;
                }
            }
        }

        /// <summary>
        /// VST音源設定
        /// </summary>
        private void vstParamSet()
        {
            // Any failure, such as no plugin row or no parameter being selected, lands in the
            // catch and goes to ComOperation.exception instead of leaving the event handler.
            try
            {
                //パラメータ取得
                VstPluginTrckPluginData oVstPluginTrckPluginData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex]._oVstPluginTrckInfo._oVstPluginTrckPluginDataList[listViewVstSet.SelectedIndices[0]];
                // The list box index equals the index into the plugin's parameter list, because
                // the list box is filled from that list in order. Once the value is set, it is
                // staged in shared memory with that index before the ParamValue message is sent
                // with the plugin's handle.
                VstPluginParamData oVstPluginParamData = oVstPluginTrckPluginData._oVstPluginData._oPramList[listBoxVstParam.SelectedIndex];

                //値セット
                if (oVstPluginParamData._isSwitch)
                {
                    // Switch parameters store exactly 1 or 0; listBoxVstParam_SelectedIndexChanged
                    // shows On only for a value of exactly 1.
                    if (radioButtonVstParamOn.Checked)
                    {
                        oVstPluginParamData._fPramValue = 1;
                    }
                    else
                    {
                        oVstPluginParamData._fPramValue = 0;
                    }
                }
                else
                {
                    // Numeric values come from the up-down control, which is held to the range set
                    // when the parameter was selected.
                    oVstPluginParamData._fPramValue = (float)numericUpDownVstParamValue.Value;
                }

                //共有メモリへ設定
                ComDatas._oVstPluginShMem.setParamValueData((int)listBoxVstParam.SelectedIndex, oVstPluginParamData._fPramValue);

                //処理
                ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_ParamValue, oVstPluginTrckPluginData._oVstPluginData._iHandleNum);
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// チャンネル設定
        /// </summary>
        private void vstChannelSet()
        {
            try
            {
                //パラメータ取得
                VstPluginTrckPluginData oVstPluginTrckPluginData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex]._oVstPluginTrckInfo._oVstPluginTrckPluginDataList[listViewVstSet.SelectedIndices[0]];

                //入力チャンネル
                for (int iNum = 0; iNum < flowLayoutVstChannelInPanel.Controls.Count; iNum++)
                {
                    // The cast assumes the panel holds only the radios built in
                    // listViewVstSet_SelectedIndexChanged. A checked button at index n maps to
                    // position n × 2, the first channel of its pair, so the third button gives 4,
                    // which is channels 5 and 6.
                    if (((RadioButton)flowLayoutVstChannelInPanel.Controls[iNum]).Checked)
                    {
                        oVstPluginTrckPluginData._iChannelInputPos = iNum * 2;
                        break;
                    }
                }

                //出力チャンネル
                for (int iNum = 0; iNum < flowLayoutVstChannelOutPanel.Controls.Count; iNum++)
                {
                    // If no button in a panel is checked, that panel's stored position keeps its
                    // old value. The input and output positions are then sent together by
                    // sendTrckInfo.
                    if (((RadioButton)flowLayoutVstChannelOutPanel.Controls[iNum]).Checked)
                    {
                        oVstPluginTrckPluginData._iChannelOutputPos = iNum * 2;
                        break;
                    }
                }

                //チャンネル設定
                oVstPluginTrckPluginData._oVstPluginTrckInfo.sendTrckInfo();
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        //イベント

        /// <summary>
        /// 編集画面が移動した場合
        /// </summary>
        private void DFVstEditForm_Move(object sender, EventArgs e)
        {
            //メイン画面を再描画する
            this.ParentForm.Refresh();
        }

        /// <summary>
        /// トラックコンボ変更
        /// </summary>
        private void toolStripTrckCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, including the one raised by newFile, and reloads
            // everything shown for the newly selected track.
            try
            {
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //スレッドログ出力
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, "");
                }

                // The play state is read under ComDatas._oSyncPlay, so the enable or disable
                // choice is made against a consistent state.
                lock (ComDatas._oSyncPlay)
                {
                    //操作系制御
                    if (ComDatas._oPlayControlMgr._enPlayState == ComPlayControlMgr.EnPlayState.EnPlayState_Play)
                    {
                        //演奏中は操作系抑止
                        toolStripVstRecord.Enabled = false;
                        toolStripAudioRecord.Enabled = false;
                        toolStripAudioImport.Enabled = false;
                        toolStripAudioExport.Enabled = false;
                        toolStripAudioEdit.Enabled = false;
                        toolStripAudioMarge.Enabled = false;
                        toolStripAudioClear.Enabled = false;
                        groupBoxSendType.Enabled = false;
                    }
                    else
                    {
                        toolStripVstRecord.Enabled = true;
                        toolStripAudioRecord.Enabled = true;
                        toolStripAudioImport.Enabled = true;
                        toolStripAudioExport.Enabled = true;
                        toolStripAudioEdit.Enabled = true;
                        toolStripAudioMarge.Enabled = true;
                        toolStripAudioClear.Enabled = true;
                        groupBoxSendType.Enabled = true;
                    }
                }

                //スレッドログ出力
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncPlay", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, "");
                }

                //シーケンスカット・コピー系処理制御
                _oSelectDatas.clear();
                // Switching tracks drops the current selection, and the main form then updates
                // whether copy, cut and paste are available.
                ComDatas._oMuLogical.setCopyCutEnabled();
                ComDatas._oMuLogical.setPasteEnabled();

                //演奏方式
                if (oTrckData._enPlayType == DawTrckData.EnPlayType.EnPlayType_Mid)
                {
                    // Any play type other than MIDI shows the audio radio. Setting Checked here
                    // does not raise the Click-wired send-type handler.
                    radioSendTypeMid.Checked = true;
                }
                else
                {
                    radioSendTypeAudio.Checked = true;
                }

                //VST
                setTrckVstInstrument();
                listViewVstSet_SelectedIndexChanged(null, null);

                //ミュートソロ設定
                setSoloMuteCallback(oTrckData._iTrckNo);

                //スレッドログ出力
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, "");
                }

                // The width must be set before painting, because paintWav draws at the picture's
                // current size.
                lock (ComDatas._oSyncSet)
                {
                    //波形
                    setPictureWavWidth();
                    paintWav();
                }

                //スレッドログ出力
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, "");
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// VST録音クリック
        /// </summary>
        private void toolStripVstRecord_Click(object sender, EventArgs e)
        {
            try
            {
                //値取得
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //ステップ設定
                oTrckData._oVstPluginTrckInfo._enVstRecType = VstPluginDefs.EnVstRecType.EnVstRecType_Vst;

                //チャンネル設定
                oTrckData._oVstPluginTrckInfo.sendTrckInfo();

                //演奏開始
                ComDatas._oMuLogical.MusicPlay(null, null);
                // The rec type and track info are sent before playback starts. The flag is set
                // after MusicPlay returns, so stopCallback repaints the recorded audio when this
                // play ends.
                _isAudioRec = true;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// オーディオ録音クリック
        /// </summary>
        private void toolStripAudioRecord_Click(object sender, EventArgs e)
        {
            try
            {
                //値取得
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //ステップ設定
                oTrckData._oVstPluginTrckInfo._enVstRecType = VstPluginDefs.EnVstRecType.EnVstRecType_Audio;

                //チャンネル設定
                oTrckData._oVstPluginTrckInfo.sendTrckInfo();

                //演奏開始
                ComDatas._oMuLogical.MusicRecord();
                // This matches the VST record path but uses the audio rec type and MusicRecord;
                // the flag again tells stopCallback to redraw.
                _isAudioRec = true;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// オーディオインポートクリック
        /// </summary>
        private void toolStripAudioImport_Click(object sender, EventArgs e)
        {
            try
            {
                //オーディオファイル取込
                OpenFileDialog fileDialog = new OpenFileDialog();
                // The second filter entry lets any file type be chosen.
                fileDialog.Filter = "WaveFile (*.wav)|*.wav|すべてのファイル (*.*)|*.*";
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    //派生クラスへ取込通知
                    DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
                    // The wait form is handed the file name and track number and shown modally.
                    // The waveform is resized and redrawn only after it closes, and a cancelled
                    // file dialog changes nothing.
                    MuLogicalWaitForm oWaitLogicalForm = new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_AudioRead);
                    oWaitLogicalForm._sAudioFileName = fileDialog.FileName;
                    oWaitLogicalForm._iAudioTrckNo = oTrckData._iTrckNo;
                    oWaitLogicalForm.ShowDialog();

                    //画面設定
                    setPictureWavWidth();
                    paintWav();
                    oTrckData._isAudioRecEdit = true;
                    setEditFlg();
                    return;
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// オーディオファイルエクスポート
        /// </summary>
        private void toolStripAudioExport_Click(object sender, EventArgs e)
        {
            try
            {
                //入力値取得
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //オーディオファイル保存
                SaveFileDialog oDialog = new SaveFileDialog();
                oDialog.Filter = "WaveFile (*.wav)|*.wav|すべてのファイル (*.*)|*.*";
                // The default file name is the track name plus .wav.
                oDialog.FileName = oTrckData._sTrckName + ".wav";
                if (oDialog.ShowDialog(this) == DialogResult.OK)
                {
                    //オーディオ情報取得
                    ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_AudioValueReq, oTrckData._iTrckNo);
                    // The sample count is fetched the same way as in setPictureWavWidth. Above
                    // 1,048,576 (2^20) samples, about 23.8 s at 44100 Hz, the save runs through
                    // the modal wait form; shorter audio is saved directly with audioSave.
                    if (ComDatas._oVstPluginShMem.getAudioDataValueRes()._iAudioValue > 1048576)
                    {
                        //派生クラスへ保存通知
                        MuLogicalWaitForm oMuLogicalWaitForm = new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_AudioSave);
                        oMuLogicalWaitForm._sAudioFileName = oDialog.FileName;
                        oMuLogicalWaitForm._iAudioTrckNo = oTrckData._iTrckNo;
                        oMuLogicalWaitForm.ShowDialog();
                    }
                    else
                    {
                        //派生クラスへ保存通知
                        ComDatas._oMuLogical.audioSave(oDialog.FileName, oTrckData._iTrckNo, false);
                    }
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// オーディオ編集クリック
        /// </summary>
        private void toolStripAudioEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog supplies the edit type and a left/right copy flag; Cancel leaves the
                // track untouched.
                DFSetAudioEditForm oForm = new DFSetAudioEditForm();
                if (oForm.ShowDialog() == DialogResult.OK)
                {
                    //値設定
                    DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                    //オーディオ編集
                    ComDatas._oVstPluginShMem.setAudioEditReq(oTrckData._iTrckNo, oForm._enAudioEditType, oForm._isCopyLR);
                    // The edit request is staged in shared memory before the wait form sends the
                    // AudioEdit message with parameter 0.
                    MuLogicalWaitForm oWaitForm = new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_SendMessage);
                    oWaitForm._enSendVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_AudioEdit;
                    oWaitForm._lSendParam = 0;
                    oWaitForm.ShowDialog();

                    //画面設定
                    setPictureWavWidth();
                    paintWav();
                    // _isAudioRecEdit is set on the edited track, as it is after recording and
                    // import.
                    oTrckData._isAudioRecEdit = true;
                    setEditFlg();
                }

                //終了処理
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// オーディオマージクリック
        /// </summary>
        private void toolStripAudioMarge_Click(object sender, EventArgs e)
        {
            try
            {
                // The merge dialog returns the source track numbers, a target track and whether
                // the sources' audio is deleted; these are staged before the AudioMarge message is
                // sent.
                DFSetAudioMargeForm oForm = new DFSetAudioMargeForm();
                if (oForm.ShowDialog() == DialogResult.OK)
                {
                    //オーディオマージ
                    ComDatas._oVstPluginShMem.setAudioMargeReq(oForm._oTrckNoList, oForm._iToTrckNo, oForm._isDeleteFromAudio);
                    MuLogicalWaitForm oWaitForm = new MuLogicalWaitForm(MuLogicalWaitForm.EnWaitType.EnWaitType_SendMessage);
                    oWaitForm._enSendVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_AudioMarge;
                    oWaitForm._lSendParam = 0;
                    oWaitForm.ShowDialog();

                    //画面設定
                    setPictureWavWidth();
                    // Only the currently selected track is redrawn, whichever tracks the merge
                    // touched.
                    paintWav();
                    setEditFlg();
                }

                //終了処理
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// オーディオクリアクリック
        /// </summary>
        private void toolStripAudioClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is cleared unless the user answers Yes to the delete confirmation.
                if (MessageBox.Show(ComOperation.DF_COMFIRM_DELITE, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //オーディオクリア
                    DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];
                    ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_AudioClear, oTrckData._iTrckNo);

                    //画面設定
                    setPictureWavWidth();
                    // If the cleared track reports under three minutes of samples,
                    // setPictureWavWidth falls back to the 1080 px minimum width.
                    paintWav();
                    setEditFlg();
                }

                //終了処理
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// ソロクリック
        /// </summary>
        private void toolStripSolo_Click(object sender, EventArgs e)
        {
            // setSolo and setMute come from the base class; the button colours are set in
            // setSoloMuteCallback.
            try
            {
                //値取得
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //ソロ
                setSolo(oTrckData);

                //終了処理
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// ミュートクリック
        /// </summary>
        private void toolStripMute_Click(object sender, EventArgs e)
        {
            try
            {
                //値取得
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //ミュート
                setMute(oTrckData);

                //終了処理
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// トラック削除クリック
        /// </summary>
        private void toolStripRemoveTrck_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected combo index is passed as the track position.
                removeTrck(toolStripTrckCombo.SelectedIndex);
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 演奏方式
        /// </summary>
        private void radioSendType_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is wired to Click on both radios, so only user clicks reach it. The
            // type changes only when the checked radio differs from the track's current type, so
            // clicking the radio that is already checked does nothing.
            try
            {
                //設定取得
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex];

                //演奏方式変更
                if (oTrckData._enPlayType == DawTrckData.EnPlayType.EnPlayType_Mid && radioSendTypeAudio.Checked)
                {
                    // On a change, the track info is sent again, the main form is told which track
                    // switched, and the edit flag is set.
                    oTrckData._enPlayType = DawTrckData.EnPlayType.EnNodeType_Audio;
                    oTrckData._oVstPluginTrckInfo.sendTrckInfo();
                    ComDatas._oMuLogical.childChangeMidAudio(oTrckData._iTrckNo);
                    setEditFlg();
                }
                else if (oTrckData._enPlayType == DawTrckData.EnPlayType.EnNodeType_Audio && radioSendTypeMid.Checked)
                {
                    oTrckData._enPlayType = DawTrckData.EnPlayType.EnPlayType_Mid;
                    oTrckData._oVstPluginTrckInfo.sendTrckInfo();
                    ComDatas._oMuLogical.childChangeMidAudio(oTrckData._iTrckNo);
                    setEditFlg();
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// VST音源リスト変更
        /// </summary>
        private void listViewVstSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no row selected, both groups are disabled, and the parameter list and
                // channel radios from the previous selection stay as they were.
                if (listViewVstSet.SelectedIndices.Count == 0)
                {
                    //データ無し
                    groupBoxVstParam.Enabled = false;
                    groupBoxVstChannel.Enabled = false;
                }
                else
                {
                    //値取得
                    VstPluginTrckPluginData oVstPluginTrckPluginData =  ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex]._oVstPluginTrckInfo._oVstPluginTrckPluginDataList[listViewVstSet.SelectedIndices[0]];

                    //パラメータ表示
                    listBoxVstParam.Items.Clear();
                    // Parameter names are listed in the plugin's parameter order, which keeps the
                    // list box index equal to the parameter index.
                    if (oVstPluginTrckPluginData._oVstPluginData != null)
                    {
                        foreach (VstPluginParamData oVstPluginParamData in oVstPluginTrckPluginData._oVstPluginData._oPramList)
                        {
                            listBoxVstParam.Items.Add(oVstPluginParamData._sPramName);
                        }
                    }

                    //入力チャンネル設定
                    flowLayoutVstChannelInPanel.Controls.Clear();
                    if (oVstPluginTrckPluginData._oVstPluginData != null)
                    {
                        // One radio is created per stereo pair, stepping by 2: six inputs give
                        // buttons 1, 2 then 3, 4 then 5, 6 at positions 0, 2 and 4. The button
                        // whose position equals _iChannelInputPos starts checked.
                        for (int iNum = 0; iNum < oVstPluginTrckPluginData._oVstPluginData._iNumInputs; iNum += 2)
                        {
                            RadioButton oButton = new RadioButton();
                            oButton.Name = string.Format("I{0}", iNum);
                            oButton.Text = string.Format("{0}, {1}", iNum + 1, iNum + 2);
                            if (oVstPluginTrckPluginData._iChannelInputPos == iNum)
                            {
                                // Checked is set before the handler is attached, so building the
                                // panel does not call vstChannelSet. Radios in the same panel
                                // exclude each other, so the input pair and the output pair are
                                // chosen independently.
                                oButton.Checked = true;
                            }
                            oButton.CheckedChanged += new EventHandler(radioButtonnVstChannel_CheckedChanged);
                            flowLayoutVstChannelInPanel.Controls.Add(oButton);
                        }
                    }

                    //出力チャンネル設定
                    flowLayoutVstChannelOutPanel.Controls.Clear();
                    if (oVstPluginTrckPluginData._oVstPluginData != null)
                    {
                        for (int iNum = 0; iNum < oVstPluginTrckPluginData._oVstPluginData._iNumOutputs; iNum += 2)
                        {
                            // Output buttons use the same pairing, against _iNumOutputs and
                            // _iChannelOutputPos.
                            RadioButton oButton = new RadioButton();
                            oButton.Name = string.Format("O{0}", iNum);
                            oButton.Text = string.Format("{0}, {1}", iNum + 1, iNum + 2);
                            if (oVstPluginTrckPluginData._iChannelOutputPos == iNum)
                            {
                                oButton.Checked = true;
                            }
                            oButton.CheckedChanged += new EventHandler(radioButtonnVstChannel_CheckedChanged);
                            flowLayoutVstChannelOutPanel.Controls.Add(oButton);
                        }
                    }

                    //有効化
                    if (oVstPluginTrckPluginData._oVstPluginData != null)
                    {
                        // The groups are enabled only for a loaded plugin; an unloaded entry
                        // leaves them disabled, with empty lists.
                        groupBoxVstParam.Enabled = true;
                        groupBoxVstChannel.Enabled = true;
                    }
                    else
                    {
                        groupBoxVstParam.Enabled = false;
                        groupBoxVstChannel.Enabled = false;
                    }

                    //終了処理
                    return;
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// VST音源設定ボタンクリック
        /// </summary>
        private void buttonVstPlugInSet_Click(object sender, EventArgs e)
        {
            try
            {
                //VST音源設定ボタン
                DFSetVstPluginForm oForm = new DFSetVstPluginForm(ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex],this);
                // The dialog is modal and is given the selected track together with this form.
                oForm.ShowDialog();
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// VST音源ダブルクリック
        /// </summary>
        private void listViewVstSet_DoubleClick(object sender, EventArgs e)
        {
            // With no row selected, SelectedIndices[0] throws and the catch reports it; the
            // finally block restores the arrow cursor on every path.
            try
            {
                //値取得
                VstPluginTrckPluginData oVstPluginTrckPluginData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex]._oVstPluginTrckInfo._oVstPluginTrckPluginDataList[listViewVstSet.SelectedIndices[0]];
                // Unloaded entries are ignored. For a loaded plugin, its name is staged in shared
                // memory before the Editor message is sent with the plugin's handle, and focus
                // then returns to the list.
                if (oVstPluginTrckPluginData._oVstPluginData != null)
                {
                    //カーソル変更
                    Cursor = Cursors.WaitCursor;

                    //共有メモリ設定
                    ComDatas._oVstPluginShMem.setEditorInfo(oVstPluginTrckPluginData._oVstPluginData._sPluginName);

                    //エディタ表示
                    ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_Editor, oVstPluginTrckPluginData._oVstPluginData._iHandleNum);
                    listViewVstSet.Focus();
                }
                return;
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
            finally
            {
                //カーソル変更
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// パラメータリスト変更
        /// </summary>
        private void listBoxVstParam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An index of −1, as after the list is cleared, leaves the value controls
                // unchanged.
                if (listBoxVstParam.SelectedIndex != -1)
                {
                    VstPluginParamData oVstPluginParamData = ComDatas._oDawFile._oTrckDataList[toolStripTrckCombo.SelectedIndex]._oVstPluginTrckInfo._oVstPluginTrckPluginDataList[listViewVstSet.SelectedIndices[0]]._oVstPluginData._oPramList[listBoxVstParam.SelectedIndex];

                    // A switch parameter enables only the On/Off radios; a numeric parameter
                    // enables only the up-down control.
                    if (oVstPluginParamData._isSwitch)
                    {
                        //On Off スイッチのため
                        groupBoxVstParamSwitch.Enabled = true;
                        groupBoxVstParamValue.Enabled = false;
                        // Only a stored value of exactly 1 shows On. If this changes which radio
                        // is checked, radioButtonVstParamOn_CheckedChanged fires, because it fires
                        // both when On is checked and when it is unchecked, and vstParamSet writes
                        // the shown state back to the plugin.
                        if (oVstPluginParamData._fPramValue == 1)
                        {
                            radioButtonVstParamOn.Checked = true;
                        }
                        else
                        {
                            radioButtonVstParamOff.Checked = true;
                        }
                    }
                    else
                    {
                        //数値のため
                        groupBoxVstParamSwitch.Enabled = false;
                        groupBoxVstParamValue.Enabled = true;
                        // The handler is detached while the range and step change, because
                        // narrowing Minimum or Maximum can clamp Value and raise ValueChanged,
                        // which would send the clamped value to the plugin.
                        numericUpDownVstParamValue.ValueChanged -= numericUpDownVstParamValue_ValueChanged;
                        if (oVstPluginParamData._isUsesIntegerMinMax)
                        {
                            // Integer ranges come from the parameter; otherwise the range is 0 to
                            // 1.
                            numericUpDownVstParamValue.Maximum = oVstPluginParamData._iMaxInteger;
                            numericUpDownVstParamValue.Minimum = oVstPluginParamData._iMinInteger;
                        }
                        else
                        {
                            numericUpDownVstParamValue.Maximum = 1;
                            numericUpDownVstParamValue.Minimum = 0;
                        }
                        // A float step takes priority over an integer step; with neither, the
                        // previous Increment stays in effect.
                        if (oVstPluginParamData._isUsesFloatStep)
                        {
                            numericUpDownVstParamValue.Increment = (decimal)oVstPluginParamData._fStepFloat;
                        }
                        else if (oVstPluginParamData._isUsesIntStep)
                        {
                            numericUpDownVstParamValue.Increment = oVstPluginParamData._iStepInteger;
                        }
                        // The handler is reattached before Value is set, so loading an in-range
                        // value that differs from the current one does go through vstParamSet.
                        // Values outside the range are not loaded, and the control keeps its
                        // clamped value.
                        numericUpDownVstParamValue.ValueChanged += numericUpDownVstParamValue_ValueChanged;
                        if ((decimal)oVstPluginParamData._fPramValue >= numericUpDownVstParamValue.Minimum && (decimal)oVstPluginParamData._fPramValue <= numericUpDownVstParamValue.Maximum)
                        {
                            numericUpDownVstParamValue.Value = (decimal)oVstPluginParamData._fPramValue;
                        }
                    }
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 数値ラジオタンの値が変更された場合
        /// </summary>
        private void numericUpDownVstParamValue_ValueChanged(object sender, EventArgs e)
        {
            //設定
            vstParamSet();
        }

        /// <summary>
        /// スイッチラジオボタンの値が変更された場合
        /// </summary>
        private void radioButtonVstParamOn_CheckedChanged(object sender, EventArgs e)
        {
            //設定
            vstParamSet();
        }

        /// <summary>
        /// チャンネル設定
        /// </summary>
        private void radioButtonnVstChannel_CheckedChanged(object sender, EventArgs e)
        {
            //設定
            vstChannelSet();
        }

        /// <summary>
        /// 編集画面終了時
        /// </summary>
        private void DFVstEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //表示情報記録
                if (WindowState == FormWindowState.Maximized)
                {
                    // A maximized window stores only the flag; the saved size and splitter
                    // distance keep their earlier values.
                    ComDatas._oConfManager._oDispState._isChildMax = true;
                }
                else
                {
                    // Under en-US the values are multiplied by 1.12 to undo the division in the
                    // constructor: a width of 800 is stored as 896, which reopens as 800.
                    double dScale = (ComDatas._oConfManager._oOption._sCultureName == "en-US") ? 1.12 : 1.0;
                    ComDatas._oConfManager._oDispState._iVstEditHeight = (int)Math.Round(Size.Height * dScale);
                    ComDatas._oConfManager._oDispState._iVstEditWidth = (int)Math.Round(Size.Width * dScale);
                    ComDatas._oConfManager._oDispState._iVstEditWavHeight = (int)Math.Round(splitContainer1.SplitterDistance * dScale);
                    ComDatas._oConfManager._oDispState._isChildMax = false;
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        //ドラッグアンドドロップ判定
        /// <summary>
        /// ドラッグアンドドロップ処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">状態</param>
        public void DFVstEditForm_DragDrop(object sender, DragEventArgs e)
        {
            //親クラスに処理させる
            ComDatas._oMuLogical.MuLogical_DragDrop(sender, e);
        }

        /// <summary>
        /// ドラッグアンドドロップ処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">状態</param>
        public void DFVstEditForm_DragEnter(object sender, DragEventArgs e)
        {
            //親クラスに処理させる
            ComDatas._oMuLogical.MuLogical_DragEnter(sender, e);
        }

        /// <summary>
        /// 波形Picture変更時
        /// </summary>
        private void pictureBoxWav_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                //スレッドログ出力
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_Start, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, "");
                }

                // Runs for every picture resize, including those made by setPictureWavWidth and
                // splitContainer1_Panel1_SizeChanged. lock is re-entrant, so a resize made while
                // ComDatas._oSyncSet is already held on this thread does not block. The cursor
                // label is then sized to the picture height minus the 15 px header.
                lock (ComDatas._oSyncSet)
                {
                    //波形描画
                    paintWav();

                    //演奏赤線
                    labelCursor.Height = pictureBoxWav.Height - (int)_fWavHeaderHeight;
                }

                //スレッドログ出力
                if (ComDatas._oConfManager._oOption._isThreadTrace)
                {
                    ComOperation.writeTraceThread(ComOperation.EnStartEndState.EnPlayState_End, "_oSyncSet", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, "");
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 画像サイズ変更
        /// </summary>
        private void splitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                //パネルサイズ変更
                int iWidth = splitContainer1.Panel1.Width - 35;
                // panel2's width is the panel width less 35 px, at least 20; the picture height is
                // the panel height less 20 px, at least 40.
                if (iWidth < 20)
                {
                    iWidth = 20;
                }
                int iHeight = splitContainer1.Panel1.Height - 20;
                if (iHeight < 40)
                {
                    iHeight = 40;
                }
                // panel2 takes the full Panel1 height, while the picture inside it is 20 px
                // shorter.
                panel2.Size = new Size(iWidth, splitContainer1.Panel1.Height);

                //Wav幅が画面よりも大きかったら小さくしない
                int iPictureWidth = pictureBoxWav.Size.Width;
                // The picture width is kept at no less than 1080 px (three minutes) and is never
                // reduced here; only its height follows the panel.
                if (iPictureWidth < (int)(_fSecondWidth * 60 * 3))
                {
                    iPictureWidth = (int)(_fSecondWidth * 60 * 3);
                }
                pictureBoxWav.Size = new Size(iPictureWidth, iHeight);

                //位置調整
                int iLPos = 22 + (splitContainer1.Panel1.Height - 30) / 4 * 1 - 10;
                // The L and R labels sit at one quarter and three quarters of the height less 30,
                // shifted by 22 − 10, near the centres of the two lanes. With a 230 px panel, 200
                // / 4 = 50 under integer division, so L is at 62 and R at 162.
                labelL.Location = new Point(labelL.Location.X, iLPos);
                int iRPos = 22 + (splitContainer1.Panel1.Height - 30) / 4 * 3 - 10;
                labelR.Location = new Point(labelR.Location.X, iRPos);
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// コンポーネントが変更された場合
        /// </summary>
        private void splitContainer1_Panel2_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // At 100 px or less the heights are left alone. Example at 400 px: the plugin list
                // is 200, both groups are 360, the parameter list is 306 and the channel panels
                // are 270.
                if (splitContainer1.Panel2.Height > 100)
                {
                    listViewVstSet.Height = (int)(splitContainer1.Panel2.Height * 0.5);
                    groupBoxVstParam.Height = (int)(splitContainer1.Panel2.Height * 0.9);
                    listBoxVstParam.Height = (int)(groupBoxVstParam.Height * 0.85);
                    groupBoxVstChannel.Height = (int)(splitContainer1.Panel2.Height * 0.9);
                    flowLayoutVstChannelInPanel.Height = (int)(groupBoxVstChannel.Height * 0.75);
                    flowLayoutVstChannelOutPanel.Height = (int)(groupBoxVstChannel.Height * 0.75);
                }
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// 編集領域クリック
        /// </summary>
        private void pictureBoxWav_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                //カーソル移動
                int iX = e.X + panel2.AutoScrollPosition.X;
                // e.X is measured on the picture; adding panel2.AutoScrollPosition.X, which is
                // zero or negative, converts it to panel2 client coordinates, where the cursor
                // label lives. A click at 700 with scroll −500 puts the label at 200, which
                // getCursorTime maps back to 700 px.
                labelCursor.Location = new Point(iX, labelCursor.Location.Y);
            }
            catch (System.Exception oException)
            {
                ComOperation.exception(oException);
            }
        }
    }
}
