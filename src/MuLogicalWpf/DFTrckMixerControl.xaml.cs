/*
 * Shows one track's mixer strip and writes its edits back to the track and the playback manager.
 * The constructor sets the name-label colour, the solo and mute colours, the VST marker and the
 * MID/Audio choice. The parent list form calls the public set methods to refresh the display.
 * setCont() binds the volume, pan, reverb and chorus sliders to the track's first control event of
 * each type. When a bound slider moves, its handler updates that event, sends it for playback,
 * refreshes the event list views and tells the parent that the song was edited.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media;
using MuLogicalMid;
using MuLogical;

namespace MuLogicalWpf
{
    public partial class DFTrckMixerControl : UserControl
    {
        /// <summary>
        /// Track shown by this strip. It is read on every refresh and changed directly by the
        /// play-type radio buttons.
        /// </summary>
        public DawTrckData _oTrckData;

        /// <summary>
        /// Owning list form. Solo, mute, MID/Audio changes and the edited flag go through it.
        /// </summary>
        DFTrckListForm _oParent;

        /// <summary>
        /// Control events bound to each slider by setCont. A null field means the slider has no
        /// event, so its ValueChanged handler does nothing.
        /// </summary>
        MidChannelData _oMidVolData;
        MidChannelData _oMidPanData;
        MidChannelData _oMidRevData;
        MidChannelData _oMidChoData;

        public DFTrckMixerControl(DawTrckData oTrckData, DFTrckListForm oParent)
        {
            _oParent = oParent;
            _oTrckData = oTrckData;

            // The fields above are assigned before the XAML is loaded, so handlers raised while
            // the controls are built can already read them.
            InitializeComponent();

            //名称ラベルの描画設定
            labelTrck.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(100, (byte)(295 - _oTrckData._iDrawR), (byte)(295 - _oTrckData._iDrawG), (byte)(295 - _oTrckData._iDrawB)));
            // Each colour channel is 295 minus the track's draw colour at alpha 100; for example,
            // a draw red of 100 gives 195.
            setSoloMute();
            setVst();
            setMidAudio();
        }

        //トラック名称
        public void setTrckName()
        {
            labelTrck.Content = _oTrckData._sTrckName;
        }

        //Ch番号設定
        public void setChannel()
        {
            // Channel 127 means no channel: the button is blanked, greyed and disabled. Otherwise
            // the stored 0-based number is shown 1-based, so 0 shows as "Ch-1".
            if(_oTrckData._usChannelNo == 127)
            {
                buttonCh.Content = "";
                buttonCh.Background = Brushes.DarkGray;
                buttonCh.IsEnabled = false;
            }
            else
            {
                buttonCh.Content = string.Format("Ch-{0}", _oTrckData._usChannelNo + 1);
                buttonCh.IsEnabled = true;
            }
        }

        //ソロ、ミュート情報設定
        public void setSoloMute()
        {
            // Each button goes back to white when its flag is off, so repeated refreshes never
            // leave a stale colour.
            if (_oTrckData._isSolo)
            {
                buttonSolo.Background = Brushes.LimeGreen;
            }
            else
            {
                buttonSolo.Background = Brushes.White;
            }

            if (_oTrckData._isMute)
            {
                buttonMute.Background = Brushes.DarkSalmon;
            }
            else
            {
                buttonMute.Background = Brushes.White;
            }
        }

        public void setVst()
        {
            // Gold marks a track with a VST plugin set.
            if(_oTrckData._oVstPluginTrckInfo.isSetVstPlugin())
            {
                labelVst.Background = Brushes.Gold;
            }
            else
            {
                labelVst.Background = Brushes.White;
            }
        }

        //MID/AUDIO MIDI/AUDIO再生
        public void setMidAudio()
        {
            // Any play type other than these two leaves both radio buttons as they were.
            if(_oTrckData._enPlayType == DawTrckData.EnPlayType.EnPlayType_Mid)
            {
                radioButtonMid.IsChecked = true;
            }
            else if(_oTrckData._enPlayType == DawTrckData.EnPlayType.EnNodeType_Audio)
            {
                radioButtonAudio.IsChecked = true;
            }
        }

        /// <summary>
        /// Enables or disables both play-type radio buttons together.
        /// </summary>
        public void setMidAudioEnabled(bool isEnabled)
        {
            radioButtonMid.IsEnabled = isEnabled;
            radioButtonAudio.IsEnabled = isEnabled;
        }

        //制御値設定
        public void setCont(MidChannelData oMidChnnelData)
        {
            // Stays null for a null event or any other control type, so the call then changes no
            // slider.
            Slider oSlider = null;

            if (oMidChnnelData != null)
            {
                switch (oMidChnnelData._enContType)
                {
                    case MidDefs.EnContType.EnContType_VolM:    //音量マスター
                        // The field is set before the slider value, so the ValueChanged handler
                        // finds the two equal and sends nothing while loading, unless the slider
                        // coerces the value into its range.
                        _oMidVolData = oMidChnnelData;
                        oSlider = sliderVol;
                        break;
                    case MidDefs.EnContType.EnContType_PanM:    //パンマスター
                        _oMidPanData = oMidChnnelData;
                        oSlider = sliderPan;
                        break;
                    case MidDefs.EnContType.EnContType_Rev:     //リバーブ
                        _oMidRevData = oMidChnnelData;
                        oSlider = sliderRev;
                        break;
                    case MidDefs.EnContType.EnContType_Cho:     //コーラス
                        _oMidChoData = oMidChnnelData;
                        oSlider = sliderCho;
                        break;
                }
            }
            if (oSlider != null)
            {
                oSlider.Value = oMidChnnelData._usContValue;
                // Enabling the slider tells the parameterless setCont that an event of this type
                // was found.
                oSlider.IsEnabled = true;
            }
        }

        public void setCont()
        {
            // Each slider is disabled first; if it is still disabled after setCont, the track has
            // no event of that type.
            sliderVol.IsEnabled = false;
            setCont(_oTrckData.getFirstControlData(MidDefs.EnContType.EnContType_VolM));
            if (!sliderVol.IsEnabled)
            {
                // The handler field for a missing control is cleared first, so resetting to 0 only
                // changes the display; the handler sends nothing while the field is null.
                _oMidVolData = null;
                sliderVol.Value = 0;
            }

            sliderPan.IsEnabled = false;
            setCont(_oTrckData.getFirstControlData(MidDefs.EnContType.EnContType_PanM));
            if (!sliderPan.IsEnabled)
            {
                _oMidPanData = null;
                sliderPan.Value = 0;
            }

            sliderRev.IsEnabled = false;
            setCont(_oTrckData.getFirstControlData(MidDefs.EnContType.EnContType_Rev));
            if (!sliderRev.IsEnabled)
            {
                _oMidRevData = null;
                sliderRev.Value = 0;
            }

            sliderCho.IsEnabled = false;
            setCont(_oTrckData.getFirstControlData(MidDefs.EnContType.EnContType_Cho));
            if (!sliderCho.IsEnabled)
            {
                _oMidChoData = null;
                sliderCho.Value = 0;
            }
        }

        private void setEvntListData(MidChannelData oMidChannelData)
        {
            // getTypeStr fills both strings; only the text part is used, as the displayed value of
            // the linked list row.
            string strNo = "";
            string strText = "";

            oMidChannelData.getTypeStr(ref strNo, ref strText);
            oMidChannelData._oDFMidEvntData.Value = strText;

            //リビルド
            foreach (ListView oListView in DFMidEditEvntData._oListViewList)
            {
                // Every list view in the shared static list is refreshed, because any of them may
                // show this event.
                oListView.Items.Refresh();
            }
        }

        //ボタンCh番号クリック(Ch-OFFB)
        private void buttonCh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog is modal and receives the track itself, so any channel change is made
                // on the shared track data.
                DFSetChannelNoForm oSetChannelNoForm = new DFSetChannelNoForm(_oTrckData);

                oSetChannelNoForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }

        //ボタンソロクリック(ON/OFF)
        private void buttonSolo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Solo and mute go through the parent, which can then handle other tracks as well
                // and redraw the strips.
                _oParent.setSolo(_oTrckData);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }
        //ボタンミュートクリック(ON/OFF)
        private void buttonMute_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _oParent.setMute(_oTrckData);
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }
        //スライダーVol値変更
        private void sliderVol_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // The equality check stops a second send when the slider is set to the value it
                // already holds. The cast cuts off any fraction, so 64.7 is stored as 64. The
                // order is: store the value, send it to the player, update the list text, then
                // mark the song edited.
                if (_oMidVolData != null)
                {
                    if (_oMidVolData._usContValue != sliderVol.Value)
                    {
                        _oMidVolData._usContValue = (ushort) sliderVol.Value;
                        ComDatas._oPlayControlMgr.sendMidEvnt(_oMidVolData);
                        setEvntListData(_oMidVolData);
                        _oParent.setEditFlg();
                    }
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }
        //スライダーPan値変更
        private void sliderPan_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Same steps as the volume handler, for the pan event.
                if (_oMidPanData != null)
                { 
                    if (_oMidPanData._usContValue != sliderPan.Value)
                    {
                        _oMidPanData._usContValue = (ushort)sliderPan.Value;
                        ComDatas._oPlayControlMgr.sendMidEvnt(_oMidPanData);
                        setEvntListData(_oMidPanData);
                        _oParent.setEditFlg();
                    }
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }
        //スライダRev値変更
        private void sliderRev_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Same steps as the volume handler, for the reverb event.
                if (_oMidRevData != null)
                {
                    if (_oMidRevData._usContValue != sliderRev.Value)
                    {
                        _oMidRevData._usContValue = (ushort) sliderRev.Value;
                        ComDatas._oPlayControlMgr.sendMidEvnt(_oMidRevData);
                        setEvntListData(_oMidRevData);
                        _oParent.setEditFlg();
                    }
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }
        //スライダCho値変更
        private void sliderCho_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Same steps as the volume handler, for the chorus event.
                if (_oMidChoData != null)
                {
                    if (_oMidChoData._usContValue != sliderCho.Value)
                    {
                        _oMidChoData._usContValue = (ushort) sliderCho.Value;
                        ComDatas._oPlayControlMgr.sendMidEvnt(_oMidChoData);
                        setEvntListData(_oMidChoData);
                        _oParent.setEditFlg();
                    }
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }

        //ラジオボタンMID/Audio値変更
        private void radioButtonPlayType_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Acts only when the checked button differs from the current play type, so
                // clicking the button already selected changes nothing.
                if (_oTrckData._enPlayType == DawTrckData.EnPlayType.EnPlayType_Mid)
                {
                    if (radioButtonAudio.IsChecked == true)
                    {
                        _oTrckData._enPlayType = DawTrckData.EnPlayType.EnNodeType_Audio;
                        // The new type is stored before sendTrckInfo, so the track info it sends
                        // reflects the change; the parent is then told which track number
                        // switched.
                        _oTrckData._oVstPluginTrckInfo.sendTrckInfo();
                        _oParent.childChangeMidAudio(_oTrckData._iTrckNo);

                        _oParent.setEditFlg();
                    }
                }
                else if (_oTrckData._enPlayType == DawTrckData.EnPlayType.EnNodeType_Audio)
                {
                    if (radioButtonMid.IsChecked == true)
                    {
                        _oTrckData._enPlayType = DawTrckData.EnPlayType.EnPlayType_Mid;
                        _oTrckData._oVstPluginTrckInfo.sendTrckInfo();
                        _oParent.childChangeMidAudio(_oTrckData._iTrckNo);

                        _oParent.setEditFlg();
                    }
                }
            }
            catch (Exception ex)
            {
                ComOperation.exception(ex);
            }

        }

    }

}
