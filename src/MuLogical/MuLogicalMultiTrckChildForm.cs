/*
 * Child form variant that shows every track as a row of three toggle buttons in a panel: solo,
 * mute, and a track button that adds or removes the track from the user control's displayed set.
 * makeTrckButton rebuilds all rows from ComDatas._oDawFile and keeps three lists in track order.
 * Button names hold the track number after a one-letter prefix, and the click handlers parse that
 * number back. When _isScore is set, each track button also gets a context menu for clef or drum
 * display, whose item names hold the list index instead. Parent callbacks rebuild the rows after
 * tracks are added or removed, relabel them after other actions, and copy solo and mute changes
 * back onto the buttons.
 */
using MuLogicalMid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace MuLogical
{
    /// <summary>
    /// 複数トラック編集フォーム
    /// （基本）：（未使用）SMFファイルで使用
    /// </summary>
    public class MuLogicalMultiTrckChildForm : MuLogicalChildForm
    {
        #region メンバ変数
        /// <summary>
        /// Soloチェックボタンリスト
        /// </summary>
        protected List<CheckBox> _oCheckBoxSoloList = new List<CheckBox>();
        /// <summary>
        /// Muteチェックボタンリスト
        /// </summary>
        protected List<CheckBox> _oCheckBoxMuteList = new List<CheckBox>();
        /// <summary>
        /// チェックボタンリスト
        /// </summary>
        protected List<CheckBox> _oCheckBoxList = new List<CheckBox>();
        /// <summary>
        /// 親ペイン
        /// </summary>
        protected System.Windows.Forms.SplitterPanel _oPanel;
        /// <summary>
        /// 譜面チェックボックス追加フラグ
        /// </summary>
        protected bool _isScore;
        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region newFile
        /// <summary>
        /// 初期化処理
        /// </summary>
        public MuLogicalMultiTrckChildForm()
        {
        }
        #endregion

        #region makeTrckButton
        /// <summary>
        /// トラック選択ボタン設定
        /// </summary>
        protected void makeTrckButton()
        {
            //全部消す
            _oPanel.Controls.Clear();
            // All three lists are cleared together with the panel, so index i in each list stays
            // row i and track i.
            _oCheckBoxSoloList.Clear();
            _oCheckBoxMuteList.Clear();
            _oCheckBoxList.Clear();
            // iIndex counts rows. Each row sits 28 pixels below the previous one, starting at y=2,
            // so row 3 is at y=86.
            int iIndex = 0;
            for (int iLoop = 0; iLoop < ComDatas._oDawFile._oTrckDataList.Count; iLoop++)
            {
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[iLoop];
                ushort usChannelNum = oTrckData._usChannelNo;
                CheckBox oCheckBox = new CheckBox();
                CheckBox oCheckBoxS = new CheckBox();
                CheckBox oCheckBoxM = new CheckBox();
                oCheckBoxS.Text = "S";
                oCheckBoxS.Font = new Font("MS UI Gothic", 7.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                oCheckBoxM.Text = "M";
                oCheckBoxM.Font = new Font("MS UI Gothic", 7.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                oCheckBoxS.BackColor = ComDatas._oBackColor;
                oCheckBoxM.BackColor = ComDatas._oBackColor;
                oCheckBox.BackColor = ComDatas._oBackColor;

                oCheckBoxS.ForeColor = ComDatas._oForeColor;
                oCheckBoxM.ForeColor = ComDatas._oForeColor;
                oCheckBox.ForeColor = ComDatas._oForeColor;
                // Channel 127 shows the bare track name. Otherwise the label is a 1-based channel
                // plus the name, so channel 9 becomes CH10.
                if (usChannelNum == 127)//127はチャンネル指定なし
                {
                    oCheckBox.Text = oTrckData._sTrckName;
                }
                else
                {
                    oCheckBox.Text = "CH" + (usChannelNum + 1).ToString() + "-" + oTrckData._sTrckName;
                }
                if (oTrckData._isSolo)
                {
                    oCheckBoxS.Checked = true;
                }
                if (oTrckData._isMute)
                {
                    oCheckBoxM.Checked = true;
                }
                // Tracks whose score flags were never set get them from setToHeScoreFlg before the
                // menu reflects them.
                if (_isScore)
                {
                    if (!oTrckData._isSetScore)
                    {
                        oTrckData.setToHeScoreFlg();
                    }
                    MenuItem oMenuItem1;
                    MenuItem oMenuItem2;
                    MenuItem oMenuItem3;
                    MenuItem oMenuItem4;
                    if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
                    {
                        oMenuItem1 = new MenuItem("G clef indication");
                        oMenuItem2 = new MenuItem("Bass clef indication");
                        oMenuItem3 = new MenuItem("Bass and G clef indication");
                        oMenuItem4 = new MenuItem("Drum indication");
                    }
                    else
                    {
                        oMenuItem1 = new MenuItem("ト音表示");
                        oMenuItem2 = new MenuItem("へ音表示");
                        oMenuItem3 = new MenuItem("ト音、へ音表示");
                        oMenuItem4 = new MenuItem("ドラム表示");
                    }
                    oMenuItem1.Click += new EventHandler(menuScore_Click);
                    oMenuItem2.Click += new EventHandler(menuScore_Click);
                    oMenuItem3.Click += new EventHandler(menuScore_Click);
                    oMenuItem4.Click += new EventHandler(menuScore_Click);
                    oMenuItem1.RadioCheck = true;
                    oMenuItem2.RadioCheck = true;
                    oMenuItem3.RadioCheck = true;
                    oMenuItem4.RadioCheck = true;
                    // Menu names use the list index, not the track number. The letter A to D picks
                    // the display, and the rest is the index, so C4 means both clefs for the fifth
                    // track in the list.
                    oMenuItem1.Name = "A" + iLoop.ToString();
                    oMenuItem2.Name = "B" + iLoop.ToString();
                    oMenuItem3.Name = "C" + iLoop.ToString();
                    oMenuItem4.Name = "D" + iLoop.ToString();
                    // Drum takes precedence over the clef flags. Then both clefs, then G clef
                    // only, and otherwise bass clef.
                    if (oTrckData._isDrum)
                    {
                        oMenuItem4.Checked = true;
                    }
                    else if (oTrckData._isToScore && oTrckData._isHeScore)
                    {
                        oMenuItem3.Checked = true;
                    }
                    else if (oTrckData._isToScore)
                    {
                        oMenuItem1.Checked = true;
                    }
                    else
                    {
                        oMenuItem2.Checked = true;
                    }
                    // Only the track button gets the score menu; the solo and mute buttons have
                    // none.
                    System.Windows.Forms.ContextMenu oContextMenuTrck = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[]{
												oMenuItem1,
									oMenuItem2,
												oMenuItem3,
												oMenuItem4});
                    oCheckBox.ContextMenu = oContextMenuTrck;
                }

                //トラック選択リストの中に存在すれば選択状態とする
                if (getUserControl().isContainSelectTrck(oTrckData._iTrckNo))
                {
                    oCheckBox.Checked = true;
                }

                // Flat toggle style. Solo shows green when pressed and sits at x=2 in its row.
                oCheckBoxS.Appearance = Appearance.Button;
                oCheckBoxS.FlatAppearance.CheckedBackColor = System.Drawing.Color.Green;
                oCheckBoxS.FlatStyle = FlatStyle.Flat;
                oCheckBoxS.Location = new System.Drawing.Point(2, 2 + iIndex * 28);
                // The name is s plus the track number, for example s12. checkBoxSolo_Click and
                // setSoloMuteCallback get back 12 by dropping the first character.
                oCheckBoxS.Name = "s" + oTrckData._iTrckNo.ToString();
                oCheckBoxS.Size = new System.Drawing.Size(23, 27);
                oCheckBoxS.TabStop = false;
                oCheckBoxS.UseVisualStyleBackColor = false;
                oCheckBoxS.FlatAppearance.BorderColor = SystemColors.ControlDark;
                oCheckBoxS.Click += new System.EventHandler(this.checkBoxSolo_Click);

                oCheckBoxM.Appearance = Appearance.Button;
                oCheckBoxM.FlatAppearance.CheckedBackColor = System.Drawing.Color.Salmon;
                oCheckBoxM.FlatStyle = FlatStyle.Flat;
                // Mute sits at x=26, directly right of solo, and shows salmon when pressed.
                oCheckBoxM.Location = new System.Drawing.Point(26, 2 + iIndex * 28);
                oCheckBoxM.Name = "m" + oTrckData._iTrckNo.ToString();
                oCheckBoxM.Size = new System.Drawing.Size(23, 27);
                oCheckBoxM.TabStop = false;
                oCheckBoxM.UseVisualStyleBackColor = false;
                oCheckBoxM.FlatAppearance.BorderColor = SystemColors.ControlDark;
                oCheckBoxM.Click += new System.EventHandler(this.checkBoxMute_Click);

                oCheckBox.Appearance = Appearance.Button;
                // A pressed track button shows the track's own drawing color.
                oCheckBox.FlatAppearance.CheckedBackColor = Color.FromArgb(oTrckData._iDrawR, oTrckData._iDrawG, oTrckData._iDrawB);
                oCheckBox.FlatStyle = FlatStyle.Flat;
                oCheckBox.Location = new System.Drawing.Point(50, 2 + iIndex * 28);
                oCheckBox.Name = "c" + oTrckData._iTrckNo.ToString();
                // The track button starts at x=50 and is 52 pixels narrower than the panel, so it
                // ends 2 pixels before the right edge.
                oCheckBox.Size = new System.Drawing.Size(_oPanel.Width - 52, 27);
                oCheckBox.TabStop = false;
                oCheckBox.UseVisualStyleBackColor = false;
                oCheckBox.FlatAppearance.BorderColor = SystemColors.ControlDark;
                oCheckBox.Click += new System.EventHandler(this.checkBox_Click);
                //ボタンリストに登録（ボタンを登録する前に行わないと変な処理になる
                _oPanel.Controls.Add(oCheckBoxS);
                _oPanel.Controls.Add(oCheckBoxM);
                _oPanel.Controls.Add(oCheckBox);
                // Lists are added in row order, matching the track list order that
                // doMethodCallback indexes by.
                _oCheckBoxSoloList.Add(oCheckBoxS);
                _oCheckBoxMuteList.Add(oCheckBoxM);
                _oCheckBoxList.Add(oCheckBox);
                iIndex += 1;
            }
        }
        #endregion

        #region newFile
        /// <summary>
        /// 新規作成時の処理を行う
        /// </summary>
        public override void newFile()
        {
            // The base call resets the cursor to 0. The selected track set is cleared before the
            // rebuild, so no track button starts pressed.
            base.newFile();
            getUserControl().clearTrckNo();
            makeTrckButton();
        }
        #endregion

        #region doMethodCallback
        /// <summary>
        /// 後処理を行う
        /// </summary>
        public override void doMethodCallback()
        {
            // Relabels by position. This needs _oCheckBoxList built from the same track list,
            // which makeTrckButton provides after each add or remove.
            for (int iLoop = 0; iLoop < ComDatas._oDawFile._oTrckDataList.Count; iLoop++)
            {
                DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[iLoop];
                ushort usChannelNum = oTrckData._usChannelNo;
                if (usChannelNum == 127)//127はチャンネル指定なし
                {
                    _oCheckBoxList[iLoop].Text = oTrckData._sTrckName;
                }
                else
                {
                    _oCheckBoxList[iLoop].Text = "CH" + (usChannelNum + 1).ToString() + "-" + oTrckData._sTrckName;
                }
            }
        }
        #endregion

        #region addMidTrckCallback
        /// <summary>
        /// Midiトラック追加後コールバック処理
        /// </summary>
        /// <param name="iIndex">追加位置</param>
        public override void addMidTrckCallback(int iIndex)
        {
            // The new track gets a row by rebuilding every row; iIndex is not needed for that.
            makeTrckButton();
        }
        #endregion

        #region removeMidTrckCallback
        /// <summary>
        /// Midiトラック削除後コールバック処理
        /// </summary>
        /// <param name="iIndex">削除位置</param>
        /// <param name="iTrckNo">削除トラック番号</param>
        public override void removeMidTrckCallback(int iIndex, int iTrckNo)
        {
            // The rows are rebuilt first, then the deleted track number is dropped from the
            // control's set, then the control repaints.
            makeTrckButton();
            getUserControl().removeTrckNo(iTrckNo);
            getUserControl().paint();
        }
        #endregion

        #region setSoloMuteCallback
        /// <summary>
        /// ソロ、ミュートセット 
        /// </summary>
        /// <param name="iTrckNo">トラック番号</param>
        public override void setSoloMuteCallback(int iTrckNo)
        {
            // Copies the track's current solo and mute flags onto the button whose name ends in
            // iTrckNo. Each loop stops at its first match.
            DawTrckData oTrckData = ComDatas._oDawFile.getTrckData(iTrckNo);
            foreach (CheckBox oCheckBox in _oCheckBoxSoloList)
            {
                if (int.Parse(oCheckBox.Name.Remove(0, 1)) == iTrckNo)//１文字削除する
                {
                    if (oTrckData._isSolo)
                    {
                        oCheckBox.Checked = true;
                    }
                    else
                    {
                        oCheckBox.Checked = false;
                    }
                    break;
                }
            }
            foreach (CheckBox oCheckBox in _oCheckBoxMuteList)
            {
                if (int.Parse(oCheckBox.Name.Remove(0, 1)) == iTrckNo)//１文字削除する
                {
                    if (oTrckData._isMute)
                    {
                        oCheckBox.Checked = true;
                    }
                    else
                    {
                        oCheckBox.Checked = false;
                    }
                    break;
                }
            }
        }
        #endregion

        #region checkBoxSolo_Click
        /// <summary>
        /// ソロチェックボックスクリック
        /// </summary>
        /// <param name="sender">objectパラメータ</param>
        /// <param name="e">EventArgsパラメータ</param>
        private void checkBoxSolo_Click(object sender, EventArgs e)
        {
            try
            {
                // The button name holds the track number, not the list index, so the track is
                // looked up by number.
                int iTrckNo = int.Parse(((CheckBox)sender).Name.Remove(0, 1));
                DawTrckData oTrckData = ComDatas._oDawFile.getTrckData(iTrckNo);
                // The button has already flipped its own state; setSolo flips the track flag and
                // informs the parent.
                setSolo(oTrckData);
            }
            catch (Exception ex)
            {
                //エラー処理
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region checkBoxMute_Click
        /// <summary>
        /// ミュートチェックボックスクリック
        /// </summary>
        /// <param name="sender">objectパラメータ</param>
        /// <param name="e">EventArgsパラメータ</param>
        private void checkBoxMute_Click(object sender, EventArgs e)
        {
            try
            {
                int iTrckNo = int.Parse(((CheckBox)sender).Name.Remove(0, 1));
                DawTrckData oTrckData = ComDatas._oDawFile.getTrckData(iTrckNo);
                setMute(oTrckData);
            }
            catch (Exception ex)
            {
                //エラー処理
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region checkBox_Click
        /// <summary>
        /// チェックボックスクリック
        /// </summary>
        /// <param name="sender">objectパラメータ</param>
        /// <param name="e">EventArgsパラメータ</param>
        private void checkBox_Click(object sender, EventArgs e)
        {
            //トラックを登録する
            try
            {
                CheckBox oCheckBox = (CheckBox)sender;
                int iTrckNo = int.Parse(oCheckBox.Name.Remove(0, 1));
                // Checked already holds the new state when Click is raised, so checked means the
                // track is added to the displayed set.
                if (oCheckBox.Checked)
                {
                    getUserControl().addTrckNo(iTrckNo);
                    getUserControl().paint();
                }
                else
                {
                    getUserControl().removeTrckNo(iTrckNo);
                    getUserControl().paint();
                }
            }
            catch (Exception ex)
            {
                //エラー処理
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region menuScore_Click
        /// <summary>
        /// 譜面変更コンテキストメニュークリック
        /// </summary>
        /// <param name="sender">objectパラメータ</param>
        /// <param name="e">EventArgsパラメータ</param>
        private void menuScore_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem oMenuItem = (MenuItem)sender;

                // Clicking the item that is already checked does nothing. Otherwise the item is
                // checked and its siblings are unchecked, giving radio behavior.
                if (!oMenuItem.Checked)
                {
                    oMenuItem.Checked = true;
                    foreach (MenuItem oMenuItemParent in ((ContextMenu)oMenuItem.Parent).MenuItems)
                    {
                        if (oMenuItem != oMenuItemParent)
                        {
                            oMenuItemParent.Checked = false;
                        }
                    }
                    // The first character selects the display, and the rest is the list index set
                    // by makeTrckButton.
                    string sDoString = oMenuItem.Name.Substring(0, 1);
                    int iIndex = int.Parse(oMenuItem.Name.Substring(1, oMenuItem.Name.Length - 1));
                    DawTrckData oTrckData = ComDatas._oDawFile._oTrckDataList[iIndex];
                    // _isSetScore is set, so later rebuilds do not derive the flags again.
                    oTrckData._isSetScore = true;
                    // D only sets the drum flag and leaves the clef flags as they were.
                    if (sDoString == "D")
                    {
                        oTrckData._isDrum = true;
                    }
                    else if (sDoString == "A")
                    {
                        oTrckData._isToScore = true;
                        oTrckData._isHeScore = false;
                        oTrckData._isDrum = false;
                    }
                    else if (sDoString == "B")
                    {
                        oTrckData._isToScore = false;
                        oTrckData._isHeScore = true;
                        oTrckData._isDrum = false;
                    }
                    else if (sDoString == "C")
                    {
                        oTrckData._isToScore = true;
                        oTrckData._isHeScore = true;
                        oTrckData._isDrum = false;
                    }
                    //関連表示エリアを再描画する
                    getUserControl().paint();
                    //編集フラグを設定
                    setEditFlg();
                }
            }
            catch (Exception ex)
            {
                //エラー処理
                ComOperation.exception(ex);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when disposing managed resources, then lets the base
            // form clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// 画面レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MuLogicalMultiTrckChildForm));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MuLogicalMultiTrckChildForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
