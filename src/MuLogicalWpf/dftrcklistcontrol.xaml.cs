/*
 * A WPF control that shows each selected track as a horizontal band on a note canvas, with one
 * mixer strip per track in a separate mixer canvas that follows the same vertical scroll. Adding
 * or removing a track keeps the mixer list, the divider-line list and the mixer canvas children in
 * step by index. paint clears _isLoad, then calls setSizeSet to set scale and scroll ranges,
 * paintNoteCanvas to draw bands and notes, and paintMixer to place the strips. Scroll, resize and
 * zoom handlers repeat only the steps they need. Callbacks from outside find mixers by track
 * number or track data and pass the work on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using MuLogical;
using MuLogicalMid;

namespace MuLogicalWpf
{
	/// <summary>
	/// DFTrckListControl.xaml の相互作用ロジック
	/// </summary>
	public partial class DFTrckListControl:MuLogicalEditUserControl
	{
		//ミキサーリスト
		private List<DFTrckMixerControl> _oMixerList=new List<DFTrckMixerControl>();
		//ミキサーライン
		private List<System.Windows.Shapes.Rectangle> _oMixerLineList=new List<Rectangle>();
		//ミキサー上部
		private System.Windows.Shapes.Rectangle _oMixerTopRect=new Rectangle();
		//ミキサー下部
		private System.Windows.Shapes.Rectangle _oMixerButtomRect=new Rectangle();
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DFTrckListControl()
		{
			// Each track band is 128 key rows tall, so 0.4 gives 51.2 pixels per track, the same
			// step paintMixer uses to place the mixer strips.
			_dDefaultKeyHeight=0.4;					//Trckの高さ
			_dDefaultTopHeaderHeight=12;				//小節ヘッダの高さ
			_dDefaultTimeBaseWidth=6;				//Basetimeの幅

			InitializeComponent();

			//最上部のTopRect作成
			this._oMixerTopRect.Height=this._dDefaultTopHeaderHeight;
			// The top strip uses the first three bytes of ComDatas._bBackColors as RGB, with full
			// alpha.
			Color oBackColor=Color.FromArgb(255,ComDatas._bBackColors[0],ComDatas._bBackColors[1],ComDatas._bBackColors[2]);
			_oMixerTopRect.Fill=new SolidColorBrush(oBackColor);

			// The bottom strip's height of 17 matches the ActualHeight-17 offset used in
			// paintMixer.
			this._oMixerButtomRect.Height=17;
		}

		//==============================end constracta
		/// <summary>
		/// メニューアイテム作成
		/// </summary>
		public void makeMenuItem()
		{
			makeNoteMenuItem(canvasNote,false);
		}
		/// <summary>
		/// 構成ファイルからdispstateを設定する
		/// </summary>
		public void setDispFromConf()
		{
			//拡大横
			this._iRateHorizontal=ComDatas._oConfManager._oDispState._iTrckListRateHorizontal;
			// The horizontal zoom runs from 50 to 900 in steps of 25, and a button is disabled
			// only when the rate equals a limit exactly.
			if(this._iRateHorizontal==900)
			{
				this.buttonPlus.IsEnabled=false;
			}
			if(this._iRateHorizontal==50)
			{
				this.buttonMinus.IsEnabled=false;
			}
		}
		/// <summary>
		/// 構成ファイルに書き込むdispstateを設定する
		/// </summary>
		public void setConfFromDisp()
		{
			ComDatas._oConfManager._oDispState._iTrckListRateHorizontal=this._iRateHorizontal;
		}
		/// <summary>
		/// 設定のみ
		/// </summary>
		/// <param name="isEnabled"></param>
		public void setMidAudioEnabled(bool isEnabled)
		{
			for(int i=0;i<this._oMixerList.Count;i++)
			{
				this._oMixerList[i].setMidAudioEnabled(isEnabled);
			}
		}
		public void setTrckName()
		{
			foreach(DFTrckMixerControl item in this._oMixerList)
			{
				item.setTrckName();
			}
		}
		//Soloミュートボタン
		public void setSoloMuteCallback(int iTrckNo)
		{
			for(int i=0;i<this._oMixerList.Count;i++)
			{
				DFTrckMixerControl oMixer=this._oMixerList[i];
				// Only the first mixer whose track number matches is updated, because the loop
				// stops there.
				if(oMixer._oTrckData._iTrckNo==iTrckNo)
				{
					oMixer.setSoloMute();
					break;
				}
			}
		}
		public void setMidAudioCallback(int iTrckNo)
		{
			for(int i=0;i<this._oMixerList.Count;i++)
			{
				DFTrckMixerControl oMixer=this._oMixerList[i];
				if(oMixer._oTrckData._iTrckNo==iTrckNo)
				{
					oMixer.setMidAudio();
					break;
				}
			}
		}
		public void setVst()
		{
			foreach(DFTrckMixerControl oMixerItem in this._oMixerList)
			{
				oMixerItem.setVst();
			}
		}
		/// <summary>
		/// MIDI装置からのコントロールチェンジメッセージ
		/// </summary>
		/// <param name="oMidChannelData"></param>
		public void sendMidControlCallback(MidChannelData oMidChannelData)
		{
			// Controller messages that carry no track are dropped.
			if(oMidChannelData._oTrckData==null){
				return;
			}
			foreach(DFTrckMixerControl oMixerItem in this._oMixerList)
			{
				// This lookup compares track data by reference, not by track number, and it
				// updates every mixer that matches.
				if(oMixerItem._oTrckData==oMidChannelData._oTrckData)
				{
					oMixerItem.setCont(oMidChannelData);
				}
			}
		}
		/// <summary>
		/// トラックNoをリストに追加
		/// </summary>
		public override void addTrckNo(int iTrckNo)
		{
			//Trackリスト追加
			base.addTrckNo(iTrckNo);
			//ミキサー追加
			DFTrckMixerControl oMixer=new DFTrckMixerControl(this._oDawFile.getTrckData(iTrckNo),(DFTrckListForm)_oParent);
			// The mixer and its divider line are added at the same index, and removeTrckNo and
			// paintMixer depend on the two lists staying parallel.
			this._oMixerList.Add(oMixer);
			this.canvasMixer.Children.Add(oMixer);
			//ミキサーラインを追加
			System.Windows.Shapes.Rectangle oMixerLine=new System.Windows.Shapes.Rectangle();
			oMixerLine.Height=1;
			oMixerLine.Fill=System.Windows.Media.Brushes.Gray;
			this._oMixerLineList.Add(oMixerLine);
			this.canvasMixer.Children.Add(oMixerLine);
		}
		/// <summary>
		/// トラックNoをリスとから削除
		/// </summary>
		public override void removeTrckNo(int iTrckNo)
		{
			//Track削除
			base.removeTrckNo(iTrckNo);
			//コントロール削除(線もある）
			for(int i=0;i<this._oMixerList.Count;i++)
			{
				DFTrckMixerControl oMixer=this._oMixerList[i];
				// The line is read at the same index as the mixer, so both lists must have the
				// same length.
				System.Windows.Shapes.Rectangle oMixerLine=this._oMixerLineList[i];
				if(oMixer._oTrckData._iTrckNo==iTrckNo)
				{
					this._oMixerList.RemoveAt(i);
					this._oMixerLineList.RemoveAt(i);
					this.canvasMixer.Children.Remove(oMixer);
					this.canvasMixer.Children.Remove(oMixerLine);
					break;
				}
			}
		}
		/// <summary>
		/// トラックNoリストをクリアする
		/// </summary>
		public override void clearTrckNo()
		{			
			base.clearTrckNo();
			this._oMixerList.Clear();
			this._oMixerLineList.Clear();
			// Clearing the mixer canvas also removes the top and bottom strips, and paintMixer
			// adds them back.
			this.canvasMixer.Children.Clear();
		}
		/// <summary>
		/// ノートキャンパスを描く
		/// </summary>
		protected override void paintNoteCanvas()
		{
			// Each paint rebuilds the canvas from scratch, and the note rectangle list and map are
			// cleared so they hold only the shapes drawn in this pass.
			this.canvasNote.Children.Clear();
			this._oNoteRectList.Clear();
			this._oDFDataMap.clearStNoteRectMap();

			// Clearing the canvas removed the cursor line, so the flag is reset here and
			// showCursor draws it again at the end.
			this._isCursorLineShow=false;

			//小節ヘッダ描画
			this.paintMeasureHeader(false);

			//トラック高さを設定
			int iListIndex=0;
			foreach(int iTrckNo in this._oSelectTrckNoList)
			{
				// Bands are stacked in selection order. For example, with a key height of 0.4 the
				// track at index 2 starts at 102.4, which places it at 12+102.4 minus the scroll
				// value.
				double dTrckTopPos=(iListIndex++)*this._dKeyHeight*128;
				double dMargin=this._dKeyTopHeaderHeight+dTrckTopPos-this.scrollBarV.Value;
				double dHeight=this._dKeyHeight*128;
				// If this band starts below the visible area, every later band does too, so the
				// loop stops.
				if(dMargin>=this.canvasNote.ActualHeight)
				{
					break;
				}

				//上にはみ出した場合
				if(dMargin<this._dKeyTopHeaderHeight)
				{
					// A band that starts above the header is clipped. For example, a margin of 0
					// with a 12-pixel header and a height of 51.2 becomes a height of 39.2 at
					// margin 12. A band that lies wholly above the header ends up with a negative
					// height and is skipped.
					dHeight=dHeight-(this._dKeyTopHeaderHeight-dMargin);
					dMargin=this._dKeyTopHeaderHeight;
				}

				if(dHeight<0)
				{
					continue;
				}
				//下にはみ出した場合
				if(dMargin+dHeight>this.canvasNote.ActualHeight)
				{
					dHeight=this.canvasNote.ActualHeight-dMargin;
				}

				DawTrckData oTrckData=this._oDawFile.getTrckData(iTrckNo);

				//トラック高さ線作成
				Rectangle oKeyRect=new Rectangle();
				oKeyRect.Margin=new Thickness(0,dMargin,0,0);
				oKeyRect.Width=this.canvasNote.ActualWidth;
				oKeyRect.Height=dHeight;
				oKeyRect.Stroke=System.Windows.Media.Brushes.Gray;
				oKeyRect.StrokeThickness=0.5;
				// The fill is translucent (alpha 100) and each channel is 295 minus the track's
				// drawing colour. For example, a component of 100 gives 195.
				oKeyRect.Fill=new SolidColorBrush(Color.FromArgb(100,(byte)(295-oTrckData._iDrawR),(byte)(295-oTrckData._iDrawG),(byte)(295-oTrckData._iDrawB)));
				this.canvasNote.Children.Add(oKeyRect);

				//音符を描画
				this.paintNote(dTrckTopPos+this._dKeyTopHeaderHeight,oTrckData,false);
			}

			//移動中ノート
			this.paintMoveNote();

			//全ノートが描画されたら、カーソルを表示
			this.showCursor();
		}
		/// <summary>
		/// ミキサーの描画
		/// </summary>
		private void paintMixer()
		{
			// The strips are removed first and added back after the mixers are placed, so they are
			// never added twice and they come later in the children than the mixer strips.
			this.canvasMixer.Children.Remove(this._oMixerTopRect);
			this.canvasMixer.Children.Remove(this._oMixerButtomRect);
			for(int i=0;i<this._oMixerList.Count;i++)
			{
				DFTrckMixerControl oMixer=this._oMixerList[i];
				// The mixers step by a fixed 51.2, which equals 128 times the default key height.
				// The divider line sits 50.2 below each mixer's top.
				oMixer.Margin=new Thickness(0,(i)*51.2-this.scrollBarV.Value+this._dKeyTopHeaderHeight,0,0);
				System.Windows.Shapes.Rectangle oMixerLine=this._oMixerLineList[i];
				oMixerLine.Margin=new Thickness(0,oMixer.Margin.Top+50.2,0,0);
				oMixerLine.Width=this.canvasMixer.ActualWidth;
				oMixer.setTrckName();
				oMixer.setChannel();
				oMixer.setCont();
			}

			this._oMixerTopRect.Width=this.canvasMixer.ActualWidth;
			this._oMixerButtomRect.Width=this.canvasMixer.ActualWidth;
			this._oMixerButtomRect.Margin=new Thickness(0,this.canvasMixer.ActualHeight-17,0,0);
			this._oMixerButtomRect.Fill=Brushes.DarkGray;
			this.canvasMixer.Children.Add(_oMixerTopRect);
			this.canvasMixer.Children.Add(_oMixerButtomRect);
		}
		/// <summary>
		/// 縮尺を設定する
		/// </summary>
		private void setSizeSet()
		{
			this._dKeyTopHeaderHeight=this._dDefaultTopHeaderHeight;
			this._dKeyHeight=this._dDefaultKeyHeight;
			// For example, a rate of 150 gives 6*1.5=9 pixels per time base.
			this._dTimeBaseWidth=this._dDefaultTimeBaseWidth*(this._iRateHorizontal/100.0);

			//scrollBarHを合わせる
			double dMargin=this._dTimeBaseWidth*(this._oDawFile.getMaxTrckTime()/this._oDawFile._usTimeBase);
			if(dMargin<this.canvasNote.ActualWidth)
			{
				this.scrollBarH.Maximum=this.canvasNote.ActualWidth;
			}
			else
			{
				this.scrollBarH.Maximum=dMargin;
			}
			this.scrollBarH.ViewportSize=this.canvasNote.ActualWidth*5;

			//scrollBarVを合わせる
			dMargin=this._oSelectTrckNoList.Count*this._dKeyHeight*128-this.canvasNote.ActualHeight+this._dKeyTopHeaderHeight;
			if(dMargin<0)
			{
				this.scrollBarV.Maximum=this.canvasNote.ActualHeight;
			}
			else
			{
				this.scrollBarV.Maximum=dMargin;
			}
			this.scrollBarV.ViewportSize=this.canvasNote.ActualHeight*5;
		}
		/// <summary>
		/// 全体を描く
		/// </summary>
		public override void paint()
		{
			// Nothing is drawn until a file is set and at least one track is selected.
			if(this._oDawFile==null || this._oSelectTrckNoList.Count==0)
			{
				return;
			}
			//DrawNoteStop
			this._isLoad=false;

			// A width of zero means layout has not run yet. Drawing is skipped until the Loaded or
			// SizeChanged handler calls it again.
			if(this.canvasNote.ActualWidth!=0)
			{
				this.setSizeSet();
				this.paintNoteCanvas();
				this.paintMixer();
			}
			//DrawNoteStart
			this._isLoad=true;
		}

		//=================================
		private void canvasNote_MouseDown(object sender,MouseButtonEventArgs e)
		{
			try
			{
				// Mouse input is ignored while a paint is running or nothing is loaded, and
				// exceptions are passed to ComOperation.exception instead of being rethrown.
				if(_isLoad==false || _oDawFile==null || this._oSelectTrckNoList.Count==0)
				{
					return;
				}
				this.canvasNoteMouseDown(null,false,e);
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}

		private void canvasNote_MouseMove(object sender,MouseEventArgs e)
		{
			try
			{
				if(_isLoad==false || _oDawFile==null || this._oSelectTrckNoList.Count==0)
				{
					return;
				}
				this.canvasNoteMouseMove(false,e);
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}

		private void canvasNote_MouseUp(object sender,MouseButtonEventArgs e)
		{
			try
			{
				if(_isLoad==false || _oDawFile==null || this._oSelectTrckNoList.Count==0)
				{
					return;
				}
				this.canvasNoteMouseUp(null,false,e);
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}

		private void MuLogicalEditUserControl_Loaded(object sender,RoutedEventArgs e)
		{
			try
			{
				// The canvas and scroll bar references are assigned here, and this happens before
				// the first paint call.
				_oCanvas=this.canvasNote;
				_oScrollBarH=this.scrollBarH;
				_oScrollBarV=this.scrollBarV;

				if(_oDawFile==null || this._oSelectTrckNoList.Count==0)
				{
					return;
				}
				paint();
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}
		// ズームイン
		private void buttonPlus_Click(object sender,RoutedEventArgs e)
		{
			try
			{
				// Zooming in moves up one step of 25, and leaving the lower limit of 50 re-enables
				// zoom-out. Only the note canvas is redrawn, because the mixers do not depend on
				// horizontal scale.
				_iRateHorizontal=_iRateHorizontal+25;
				if(_iRateHorizontal==900)
				{
					this.buttonPlus.IsEnabled=false;
				}
				if(_iRateHorizontal==50+25)
				{
					this.buttonMinus.IsEnabled=true;
				}
				if(canvasNote.ActualWidth!=0)
				{
					setSizeSet();
					paintNoteCanvas();
				}
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}
		//ズームアウト
		private void buttonMinus_Click(object sender,RoutedEventArgs e)
		{
			try
			{
				// Zooming out moves down one step of 25, and leaving the upper limit of 900
				// re-enables zoom-in.
				_iRateHorizontal=_iRateHorizontal-25;
				if(_iRateHorizontal==50)
				{
					this.buttonMinus.IsEnabled=false;
				}
				if(_iRateHorizontal==900-25)
				{
					this.buttonPlus.IsEnabled=true;
				}
				if(canvasNote.ActualWidth!=0)
				{
					setSizeSet();
					paintNoteCanvas();
				}
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}

		private void canvasNote_SizeChanged(object sender,SizeChangedEventArgs e)
		{
			try
			{
				if(_isLoad==false || _oDawFile==null || this._oSelectTrckNoList.Count==0)
				{
					return;
				}

				if(canvasNote.ActualWidth!=0)
				{
					// A resize changes the visible extent, so the scroll ranges are recomputed
					// before redrawing.
					setSizeSet();
					paintNoteCanvas();
				}
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}

		//垂直スクロール
		private void scrollBarV_ValueChanged(object sender,RoutedPropertyChangedEventArgs<double> e)
		{
			try
			{
				if(_isLoad==false || _oDawFile==null || this._oSelectTrckNoList.Count==0)
				{
					return;
				}

				if(canvasNote.ActualWidth!=0)
				{
					// Vertical scrolling moves both the note bands and the mixer strips, so both
					// are redrawn.
					paintNoteCanvas();
					paintMixer();
				}
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}
		//水平スクロール
		private void scrollBarH_ValueChanged(object sender,RoutedPropertyChangedEventArgs<double> e)
		{
			try
			{
				if(_isLoad==false || _oDawFile==null || this._oSelectTrckNoList.Count==0)
				{
					return;
				}

				if(canvasNote.ActualWidth!=0)
				{
					// Horizontal scrolling affects only the notes, so the mixers are left as they
					// are.
					paintNoteCanvas();
				}
			}
			catch(Exception ex)
			{
				ComOperation.exception(ex);
			}
		}
	}
}
