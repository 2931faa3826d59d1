/*
 * Runs a four-step wizard that turns a time range of one MIDI track into chord-tagged pattern data
 * and writes it through ComDatas._oLGFileManager. The steps are range, chord, scale and name, and
 * _iPanelIndex (0 to 3) selects the current one. For that step, showMidPatternControl shows one of
 * the four controls in panel1 and setDispFromTrck fills it from the track and sets whether Next is
 * enabled. timeChangeEnvt rebuilds dfLogiScoreControl1._oNoteSortSet from the chosen range and
 * clears _oChordData. The chord step analyses that note set into _oChordData, the scale step
 * checks the notes against a scale of that chord, and Next on the last step calls makePattern.
 */
using MuLogicalMid;
using MuLogicalSet;
using SysaZo;
using MuLogicalWpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MuLogical
{
  // データ作成ウインドウクラス
  public class DFLogiSetMidPatternDataForm : Form
  {
    // テーマ文字列（コードを設定してください）
    private static string DF_MSG_PATTERN_LENGTH;
    // テーマ文字列（休符のみです）
    private static string DF_MSG_NOT_NOTE;
    // テーマ文字列（スケールがありません）
    private static string DF_MSG_NOT_SCALE;

    // 対象範囲設定コントロール
    private DFLogiSetMidPattern1Control dfSetMidPattern1Control;
    // コード設定コントロール
    private DFLogiSetMidPattern2Control dfSetMidPattern2Control;
    // スケール設定コントロール
    private DFLogiSetMidPattern3Control dfSetMidPattern3Control;
    // 名称設定コントロール
    private DFLogiSetMidPattern5Control dfSetMidPattern5Control;

    // 表示パネルインデックス　
    private int _iPanelIndex;
    // Midトラックデータ
    private DawTrckData _oTrckData;
    // コードデータ
    public LGChordData _oChordData;

    /// <summary>
    /// Designer component container; Dispose releases it only when it is non-null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Label label1;
    private Button buttonLast;
    private Button buttonCancel;
    private Panel panel1;
    /// <summary>
    /// These controls and _oChordData are public, so any code holding this form, such as the step
    /// controls constructed with it, can read or change them.
    /// </summary>
    public Button buttonNext;
    private Panel panel2;
    private Label labelTitle;
    public System.Windows.Forms.Integration.ElementHost elementHost1;
    public DFLogiScoreControl dfLogiScoreControl1;
    public Label labelMsg;
    #region 共通処理

    // コンストラクタ
    public DFLogiSetMidPatternDataForm(DawTrckData oTrckData)
    {
      // 言語ごとに処理分岐
      if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
      {
        // {0} receives the whole-beat count that timeChangeEnvt computes from the selected range.
        DF_MSG_PATTERN_LENGTH = "Creates pattern data for {0} beats.";
        DF_MSG_NOT_NOTE = "No list of constituent notes.";
        DF_MSG_NOT_SCALE = "Data cannot be created due to the presence of non-scale constituent note.";
      }
      else
      {
        DF_MSG_PATTERN_LENGTH = "{0}拍のパターンデータを作成します";
        // Shown when the range holds no note-on events; buttonNext is disabled at the same time.
        DF_MSG_NOT_NOTE = "※構成音がありません";
        // Shown by checkScaleNote when no scale is selected or when a note falls outside the
        // selected scale.
        DF_MSG_NOT_SCALE = "※スケール以外の構成音が存在するため、データを作成できません";
      }

      // 主要変数取得
      _oTrckData = oTrckData;

      // コンポネーター初期化
      this.InitializeComponent();

      // コントロールのインスタンス生成
      // 対象範囲
      dfSetMidPattern1Control = new DFLogiSetMidPattern1Control();
      // コード
      dfSetMidPattern2Control = new DFLogiSetMidPattern2Control(this);
      // スケール
      dfSetMidPattern3Control = new DFLogiSetMidPattern3Control(this);
      // 名称
      dfSetMidPattern5Control = new DFLogiSetMidPattern5Control(this);

      // コンポネーター名設定（ここで設定しないとデザイナが壊れますので注意）

      dfSetMidPattern1Control.Name = "dfSetMidPattern1";
      dfSetMidPattern2Control.Name = "dfSetMidPattern2";
      dfSetMidPattern3Control.Name = "dfSetMidPattern3";
      dfSetMidPattern5Control.Name = "dfSetMidPattern5";

      // コントロールをパネルに追加
      this.setMidPatternControl( dfSetMidPattern1Control );
      // Each control is placed at the same position and left hidden, so the panels overlap and
      // only showMidPatternControl decides which one is visible.
      this.setMidPatternControl( dfSetMidPattern2Control );
      this.setMidPatternControl( dfSetMidPattern3Control );
      this.setMidPatternControl( dfSetMidPattern5Control );

      // The start and end time controls are both given the shared DAW file held in ComDatas.
      dfSetMidPattern1Control.dfSetTimeControlStart.setMidFile( ComDatas._oDawFile );
      dfSetMidPattern1Control.dfSetTimeControlEnd.setMidFile( ComDatas._oDawFile );

      // イベント登録
      MuLogicalSet.delegateTimeChange doTimeChange = new MuLogicalSet.delegateTimeChange(this.timeChangeEnvt);
      // Start and end share one handler, so a change to either bound runs timeChangeEnvt; the
      // handler ignores its lTime argument and re-reads both numeric boxes.
      dfSetMidPattern1Control.dfSetTimeControlStart._doTimeChangeMethod = doTimeChange;
      dfSetMidPattern1Control.dfSetTimeControlEnd._doTimeChangeMethod = doTimeChange;

      // 楽譜コントロール描写設定
      this.dfLogiScoreControl1.setDrawType(DFLogiScoreControl.EnDrawType.EnDrawType_Note);
      dfLogiScoreControl1._dDefaultKeyMiddleHeight = 120;

      // パネル表示
      this.showMidPatternControl();

      // トラックから値をセットする
      setDispFromTrck();
    }

    // コントロールをパネルに追加
    private void setMidPatternControl(System.Windows.Forms.UserControl oControl)
    {
      //配置：余白分の座標をあける
      oControl.Location = new System.Drawing.Point(0, 70);
      // Hidden here; the constructor's call to showMidPatternControl shows the panel for index 0.
      oControl.Hide();
      oControl.TabIndex = 0;
      this.panel1.Controls.Add(oControl);
    }

    // 時間変更イベント
    private void timeChangeEnvt(Int64 lTime)
    {
      // そのポイントのアーティキュレーションを楽譜に反映
      MidMetaData oArtiData = ComDatas._oDawFile.getArti((long)dfSetMidPattern1Control.dfSetTimeControlStart.numericTime.Value);
      // The key is looked up at the range start, not at the time that changed.
      dfLogiScoreControl1._oMidArtiData = oArtiData;
      // Clearing the chord makes setDispFromTrck case 1 analyse again, because it only builds a
      // chord while _oChordData is null.
      _oChordData = null;

      // 対象楽譜描写
      dfLogiScoreControl1._oNoteSortSet = new LGNoteSortSet();
      // The range is half-open: nodes before the start are skipped, and the loop stops at the
      // first node at or after the end, so no later node is examined.
      var onNode = _oTrckData._oMidNoteOnList.First;
      while( onNode != null )
      {
        if( (decimal)onNode.Value._lTime < dfSetMidPattern1Control.dfSetTimeControlStart.numericTime.Value )
        {
          onNode = onNode.Next;
          continue;
        }
        if ((decimal)onNode.Value._lTime >= dfSetMidPattern1Control.dfSetTimeControlEnd.numericTime.Value)
        {
          break;
        }
        MidEvntData oData = onNode.Value;
        if (oData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel &&
            (((MidChannelData)oData)._enChType == MidDefs.EnChType.EnChType_NoteOn))
        {
          // Each note is folded by octaves into 61..72 so that only its pitch class reaches the
          // set; for example 40 becomes 52 and then 64, 90 becomes 78 and then 66, and 60 becomes
          // 72.
          UInt16 usNote = ((MidChannelData)oData)._usNote;
          for (; usNote < 61; usNote += 12) { }
          for (; usNote > 72; usNote -= 12) { }
          dfLogiScoreControl1._oNoteSortSet.add(usNote);
        }
        onNode = onNode.Next;
      }
      // The score is repainted only after the WPF control has loaded; before that, only the note
      // set is updated.
      if (dfLogiScoreControl1._isLoad)
      {
        dfLogiScoreControl1.paint();
      }
      // An empty range blocks the wizard at the first step.
      if (dfLogiScoreControl1._oNoteSortSet.count() == 0)
      {
        buttonNext.Enabled = false;
        labelMsg.Text = DF_MSG_NOT_NOTE;
      }
      else
      {
        buttonNext.Enabled = true;

        // The beat count uses integer division by the time base; for example, with a time base of
        // 480, a range of 0..1920 gives 4 and 0..2000 also gives 4.
        Int64 lTimeTemp = (Int64)dfSetMidPattern1Control.dfSetTimeControlEnd.numericTime.Value -
                          (Int64)dfSetMidPattern1Control.dfSetTimeControlStart.numericTime.Value;
        labelMsg.Text = string.Format(DF_MSG_PATTERN_LENGTH, lTimeTemp / ComDatas._oConfManager._oOption._usTimeBase);
      }
    }

    // 構成音にスケール適合の個数を算出する
    public void checkScaleNote()
    {
      // スケール未選択の場合は作成できない
      if (dfSetMidPattern3Control.comboBoxScaleType.SelectedIndex == -1)
      {
        // With no scale selected, the not-in-scale message is reused and Next is blocked.
        labelMsg.Text = DF_MSG_NOT_SCALE;
        buttonNext.Enabled = false;
        return;
      }
      // 選択スケール取得
      LGTheoryDefs.EnScaleType enScaleType = _oChordData._enScaleTypeList[dfSetMidPattern3Control.comboBoxScaleType.SelectedIndex];
      // スケール配列
      int[] iGoalScaleArray = null;
      LGScale.setScaleArray(ref iGoalScaleArray, enScaleType);
      bool isScale = true;
      // スケールが設定されているか
      for (int iNo = 0; iNo < dfLogiScoreControl1._oNoteSortSet.count(); iNo++)
      {
        // Each note's pitch class is compared first with the root and then with running sums of
        // the scale intervals; for example, root 0 with intervals 2, 2, 1 checks 2, 4 and 5, and %
        // 12 wraps sums above an octave.
        int iNote = dfLogiScoreControl1._oNoteSortSet.at(iNo);
        bool isExist = false;
        int iCompareNote = _oChordData._iRootNo;
        if (iCompareNote % 12 == iNote % 12)
        {
          isExist = true;
        }
        if (!isExist)
        {
          // 構成音に出てくる音か
          foreach (int iNext in iGoalScaleArray)
          {
            iCompareNote += iNext;
            if (iCompareNote % 12 == iNote % 12)
            {
              isExist = true;
              break;
            }
          }
        }
        // スケールに出てこない音だった場合
        if (!isExist)
        {
          // The first note outside the scale ends the check; the other notes are not examined.
          isScale = false;
          break;
        }
      }
      // スケール以外の音（「※スケール以外の構成音が存在するため、データを作成できません」メッセージを出す）
      if (!isScale)
      {
        labelMsg.Text = DF_MSG_NOT_SCALE;
        buttonNext.Enabled = false;
      }
      else
      {
        // Success clears any earlier message and allows the final step.
        labelMsg.Text = "";
        buttonNext.Enabled = true;
      }
    }

    // パネル表示
    private void showMidPatternControl()
    {
      // Exactly one of the four controls is shown for indices 0 to 3, with a title in the
      // configured language; any other index changes nothing.
      switch (_iPanelIndex)
      {
        case 0:
          // 対象範囲選択
          if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
          {
            labelTitle.Text = "Set the target range so that it is one chord.";
          }
          else
          {
            labelTitle.Text = "対象範囲を設定します。１コードになるように範囲を設定してください";
          }
          dfSetMidPattern1Control.Show();
          dfSetMidPattern2Control.Hide();
          dfSetMidPattern3Control.Hide();
          dfSetMidPattern5Control.Hide();
          break;
        case 1:
          // コード選択
          if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
          {
            labelTitle.Text = "Set the chord.";
          }
          else
          {
            labelTitle.Text = "コードを設定します。";
          }
          dfSetMidPattern1Control.Hide();
          dfSetMidPattern2Control.Show();
          dfSetMidPattern3Control.Hide();
          dfSetMidPattern5Control.Hide();
          break;
        case 2:
          // スケール選択
          if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
          {
            labelTitle.Text = "Set the scale used.";
          }
          else
          {
            labelTitle.Text = "使用スケールを設定します。";
          }
          dfSetMidPattern1Control.Hide();
          dfSetMidPattern2Control.Hide();
          dfSetMidPattern3Control.Show();
          dfSetMidPattern5Control.Hide();
          break;
        case 3:
          // 名称設定
          if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
          {
            labelTitle.Text = "Set the name.";
          }
          else
          {
            labelTitle.Text = "名称を設定します。";
          }
          dfSetMidPattern1Control.Hide();
          dfSetMidPattern2Control.Hide();
          dfSetMidPattern3Control.Hide();
          dfSetMidPattern5Control.Show();
          break;
        default:
          break;
      }
    }

    // トラックから値をセットする
    private void setDispFromTrck()
    {
      switch (_iPanelIndex)
      {
        case 0:
          // An empty note-on list gives null for both ends, and both range controls then keep
          // their values.
          var onNodeFirst = _oTrckData._oMidNoteOnList.First;
          var onNodeEnd = _oTrckData._oMidNoteOnList.Last;
          // 対象小節の開始・終了を算出し、設定する
          if (onNodeFirst != null)
          {
            int iMeasure = 0;
            int iBeat = 0;
            int iTick = 0;
            // スタートはそのまま入れる
            ComDatas._oDawFile.getMeasurePos(ref iMeasure, ref iBeat, ref iTick, onNodeFirst.Value._lTime);
            Int64 lTime = 0;
            ComDatas._oDawFile.getTimeFromMeasure(iMeasure, 1, 0, ref lTime);
            // 小節は切り捨てし、時間を取得し、セットする
            dfSetMidPattern1Control.dfSetTimeControlStart.setTime(lTime);
          }
          if (onNodeEnd != null)
          {
            int iMeasure = 0;
            int iBeat = 0;
            int iTick = 0;
            // エンドは切り上げする
            ComDatas._oDawFile.getMeasurePos(ref iMeasure, ref iBeat, ref iTick, onNodeEnd.Value._lTime);
            Int64 lTime = 0;
            // The end is the start of the measure after the last note's measure, so a last note
            // anywhere in measure 5 gives the start of measure 6.
            ComDatas._oDawFile.getTimeFromMeasure(iMeasure + 1, 1, 0, ref lTime);
            // 次の小節の先頭時間を取得し、セットする
            dfSetMidPattern1Control.dfSetTimeControlEnd.setTime(lTime);
          }

          // どちらもnullだったら構成音がありませんメッセージを表示する
          if (onNodeFirst == null && onNodeEnd == null)
          {
            labelMsg.Text = DF_MSG_NOT_NOTE;
            buttonNext.Enabled = false;
          }
          break;
        case 1:
          // The chord control's flag is raised while this case fills its controls from code and is
          // lowered at the end of the case.
          dfSetMidPattern2Control._isChangeEvntFlg = true;
          // コード設定
          if (_oChordData == null)
          {
            // Without key data, analysis runs with key 0, major and no key signature.
            UInt16 usKeyBase = 0;
            int iArtiNum = 0;
            Boolean isMinor = false;
            string strArtiNote = "";

            // 表示用音名を取得
            MidMetaData oArtiData = dfLogiScoreControl1._oMidArtiData;
            if (oArtiData != null)
            {
              iArtiNum = oArtiData._sArtiNum;
              isMinor = oArtiData._isMinor;
              ComUtil.getArtiStr((Int16)iArtiNum, isMinor, ref usKeyBase, ref strArtiNote);
            }

            // 解析してコードを設定
            List<LGChordData> arChordDatas = DFAnalySepaData.analyChord(
                    dfLogiScoreControl1._oNoteSortSet,
                    usKeyBase,
                    isMinor,
                    iArtiNum);

            // When analysis finds no chord, a default chord is built from the key with a four-beat
            // length, and the label is cleared, so the step stays blocked until a chord is set.
            if (arChordDatas.Count == 0)
            {
              dfSetMidPattern2Control.labelChord.Text = "";
              _oChordData = new LGChordData(usKeyBase,
                                            isMinor,
                                            iArtiNum,
                            ComDatas._oConfManager._oOption._usTimeBase,
                            (Int64)(ComDatas._oConfManager._oOption._usTimeBase * 4));
            }
            else
            {
              // The first candidate from the analysis is the one used.
              _oChordData = arChordDatas[0];
              _oChordData._iRootNo = arChordDatas[0]._iRootNo;
              LGChordMaking oChordMaking = _oChordData.getChordMaking();
              LGTheoryDefs.EnChordType oChordType = LGTheoryDefs.EnChordType.EnChordType_None;
              // The enum value is used directly as the combo index, so the combo item order has to
              // match EnChordType.
              if (oChordMaking.getChordType(ref oChordType))
              {
                // コンボに設定する
                dfSetMidPattern2Control.comboBoxChordType.SelectedIndex = (int)oChordType;

                // 無効を解除する
                dfSetMidPattern2Control.radio7thMinor.Enabled = true;
                // Both seventh options are re-enabled first, so limits set for an earlier chord do
                // not carry over.
                dfSetMidPattern2Control.radio7thMajor.Enabled = true;
                // メジャー６だった場合、マイナー７やメジャー７を設定しない
                if (oChordType == LGTheoryDefs.EnChordType.EnChordType_Major6)
                {
                  dfSetMidPattern2Control.radio7thMinor.Enabled = false;
                  dfSetMidPattern2Control.radio7thMajor.Enabled = false;
                }
                // ディミニッシュコードだった場合、マイナー７を選択しない
                else if (oChordType == LGTheoryDefs.EnChordType.EnChordType_Dim)
                {
                  dfSetMidPattern2Control.radio7thMinor.Enabled = false;
                }
                // マイナーマイナス５コードだった場合、メジャー７を選択しない
                else if (oChordType == LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5)
                {
                  dfSetMidPattern2Control.radio7thMajor.Enabled = false;
                }
              }
              // ７度を設定する
              if (oChordMaking._isToneMinor7)
              {
                // A minor seventh takes precedence if both seventh flags are set.
                dfSetMidPattern2Control.radio7thMinor.Checked = true;
              }
              else if (oChordMaking._isToneMajor7)
              {
                dfSetMidPattern2Control.radio7thMajor.Checked = true;
              }
              else
              {
                dfSetMidPattern2Control.radio7thNone.Checked = true;
              }
              // 根音のラジオボタンを設定する
              switch (_oChordData._iRootNo % 12)
              {
                // For a non-negative root, % 12 gives 0..11, one radio button each; any other
                // remainder falls to default and checks no button.
                case 0:
                  dfSetMidPattern2Control.radioRootC.Checked = true;
                  break;
                case 1:
                  dfSetMidPattern2Control.radioRootCPlus.Checked = true;
                  break;
                case 2:
                  dfSetMidPattern2Control.radioRootD.Checked = true;
                  break;
                case 3:
                  dfSetMidPattern2Control.radioRootDPlus.Checked = true;
                  break;
                case 4:
                  dfSetMidPattern2Control.radioRootE.Checked = true;
                  break;
                case 5:
                  dfSetMidPattern2Control.radioRootF.Checked = true;
                  break;
                case 6:
                  dfSetMidPattern2Control.radioRootFPlus.Checked = true;
                  break;
                case 7:
                  dfSetMidPattern2Control.radioRootG.Checked = true;
                  break;
                case 8:
                  dfSetMidPattern2Control.radioRootGPlus.Checked = true;
                  break;
                case 9:
                  dfSetMidPattern2Control.radioRootA.Checked = true;
                  break;
                case 10:
                  dfSetMidPattern2Control.radioRootAPlus.Checked = true;
                  break;
                case 11:
                  dfSetMidPattern2Control.radioRootB.Checked = true;
                  break;
                default:
                  break;
              }
              // チェック済みのコードなので、再作成する
              _oChordData.setChord(_oChordData._iRootNo, oChordType);

              // テンション
              if (oChordMaking._isToneMinor7)
              {
                // After setChord rebuilds the chord from the root and type, the seventh found by
                // analysis is added back, again with the minor seventh first.
                _oChordData.addTone(LGTheoryDefs.EnToneType.EnToneType_Minor7);
              }
              else if (oChordMaking._isToneMajor7)
              {
                _oChordData.addTone(LGTheoryDefs.EnToneType.EnToneType_Major7);
              }

              // コード文字列を設定する（テンションを含めて）
              LGChordMaking oCheckChord = _oChordData.getChordMaking();
              // The label shows root name plus chord name; if getChordName fails, the label keeps
              // its earlier text.
              string _strDispChordRootName = "";
              string _strDispChordTirdName = "";
              string _strDispChordFifthName = "";
              string _strDispChordSeventhName = "";
              string _strDispChordName = "";
              if (oCheckChord.getChordName(ref _strDispChordRootName,
                                           ref _strDispChordTirdName,
                                           ref _strDispChordFifthName,
                                           ref _strDispChordSeventhName,
                                           ref _strDispChordName))
              {
                dfSetMidPattern2Control.labelChord.Text = _strDispChordRootName + _strDispChordName;
              }
              // 対象コードを楽譜に表示する
              if (dfLogiScoreControl1._isLoad)
              {
                // The chord reaches the score only when the score has loaded.
                dfLogiScoreControl1._oChordData = _oChordData;
                dfLogiScoreControl1.paint();
              }
            }
          }
          // Next depends on the label text: the default-chord path leaves it empty, and a chord
          // kept from an earlier visit keeps its old label.
          if (dfSetMidPattern2Control.labelChord.Text.Length == 0)
          {
            buttonNext.Enabled = false;
          }
          else
          {
            buttonNext.Enabled = true;
          }
          dfSetMidPattern2Control._isChangeEvntFlg = false;
          break;
        case 2:
          dfSetMidPattern3Control._isChangeEvntFlg = true;
          // The allowed scale list and combo are built only while _iScaleTypeList index is -1;
          // both branches of case 1 have already assigned _oChordData before this step can be
          // reached.
          if (_oChordData._iScaleTypeIndex == -1)
          {
            // 使用スケールを設定する
            LGScale.setPermissionScaleTypeList(_oChordData, _oChordData.getChordMaking());

            // スケールコンボ/楽譜に関連付け
            LGScale.setScaleNameToCombo(dfSetMidPattern3Control.comboBoxScaleType, _oChordData);
            // スケールを設定する（楽譜にスケールを設定するため）
            if (dfSetMidPattern3Control.comboBoxScaleType.SelectedIndex != -1)
            {
              // The chosen scale is applied both to the main score and to the scale control's own
              // score.
              LGTheoryDefs.EnScaleType enScaleType = _oChordData._enScaleTypeList[dfSetMidPattern3Control.comboBoxScaleType.SelectedIndex];
              dfLogiScoreControl1.setScaleType(enScaleType, _oChordData._iRootNo);
              dfSetMidPattern3Control.dfLogiScoreControl1.setScaleType(enScaleType, _oChordData._iRootNo);
              dfSetMidPattern3Control.dfLogiScoreControl1._oChordData = _oChordData;
              // 編集対象スケールを描画する
              if (dfLogiScoreControl1._isLoad)
              {
                dfLogiScoreControl1.paint();
              }
              if (dfSetMidPattern3Control.dfLogiScoreControl1._isLoad)
              {
                dfSetMidPattern3Control.dfLogiScoreControl1.paint();
              }
            }
          }
          dfSetMidPattern3Control._isChangeEvntFlg = false;
          // The note check runs on every entry to this step, including entries where the scale
          // list already existed.
          checkScaleNote();
          break;
        case 3:
          // 名称データ入力

          // 名称が入っていないときはボタンを無効にしておく
          if (dfSetMidPattern5Control.textBoxName.TextLength == 0)
          {
            // An empty name blocks Create when this step opens.
            buttonNext.Enabled = false;
          }
          else
          {
            buttonNext.Enabled = true;
          }
          break;
      }
    }

    // パターンデータを作成し、保存する
    private Boolean makePattern(ref BinaryWriter oBinWriter)
    {
      // Falls back to tempo 120 and 4/4 when the file has no tempo or rhythm event at time 0.
      UInt32 lTempo = 120;
      MidMetaData oMidTempo = ComDatas._oDawFile.getTempo(0);
      if (oMidTempo != null)
      {
        lTempo = oMidTempo._uiTempo;
      }
      MidDefs.StRhythm stRhythm = new MidDefs.StRhythm();
      stRhythm._usNumerator = 4;
      stRhythm._usDenominator = 4;
      MidMetaData oMidRhythm = ComDatas._oDawFile.getRhythm(0);
      if (oMidRhythm != null)
      {
        stRhythm._usNumerator = oMidRhythm._stRhythm._usNumerator;
        stRhythm._usDenominator = oMidRhythm._stRhythm._usDenominator;
      }
      LGMidPatternData oLGData = new LGMidPatternData(lTempo, stRhythm);
      oLGData._sName = dfSetMidPattern5Control.textBoxName.Text;
      // MIDデータ取得
      Int64 startTime = (Int64)dfSetMidPattern1Control.dfSetTimeControlStart.numericTime.Value;
      Int64 length = (Int64)dfSetMidPattern1Control.dfSetTimeControlEnd.numericTime.Value -
                     (Int64)dfSetMidPattern1Control.dfSetTimeControlStart.numericTime.Value;
      List<MidEvntData> arListEvnt = new List<MidEvntData>();

      Int64 lPosi1 = 0;
      Int64 lPosi2 = 0;
      bool isEnd = false;
      // Resets the track's display-node cursor before the walk, so getMidEvntList starts from the
      // first node.
      _oTrckData.setFirstListNode(ComOperation.EnNodeType.EnNodeType_Disp);
      while (!isEnd)
      {
        // Each call returns the events at lPosi1, and the loop uses the lPosi2 it fills as the
        // next position; only groups whose position lies in [start, end) are collected.
        var onList = _oTrckData.getMidEvntList(false, ComOperation.EnNodeType.EnNodeType_Disp, lPosi1, ref lPosi2,ref isEnd,false);
        if ((decimal)lPosi1 >= dfSetMidPattern1Control.dfSetTimeControlStart.numericTime.Value &&
            (decimal)lPosi1 < dfSetMidPattern1Control.dfSetTimeControlEnd.numericTime.Value)
        {
          foreach (MidEvntData oEvntData in onList)
          {
            arListEvnt.Add(oEvntData);
          }
        }
        // The test is strictly greater, so a group at exactly the end is fetched but not
        // collected, because lPosi1 < end fails for it.
        if ((decimal)lPosi2 > dfSetMidPattern1Control.dfSetTimeControlEnd.numericTime.Value)
        {
          // 時間終了
          break;
        }
        lPosi1 = lPosi2;
      }

      // Program and banks default to 0; later entries in the list overwrite earlier ones, and
      // isBank is set if either bank controller appears.
      UInt16 usProgramChange = 0;
      Boolean isBank = false;
      UInt16 usBankMSB = 0;
      UInt16 usBankLSB = 0;
      foreach (MidChannelData oProgram in _oTrckData.getFirstProgramChangeList())
      {
        if (oProgram._enChType == MidDefs.EnChType.EnChType_Change)
        {
          usProgramChange = oProgram._usProgramChange;
        }
        else if (oProgram._enChType == MidDefs.EnChType.EnChType_Control &&
            oProgram._enContType == MidDefs.EnContType.EnContType_BankM )
        {
          usBankMSB = oProgram._usContValue;
          isBank = true;
        }
        else if (oProgram._enChType == MidDefs.EnChType.EnChType_Control &&
            oProgram._enContType == MidDefs.EnContType.EnContType_BankL)
        {
          usBankLSB = oProgram._usContValue;
          isBank = true;
        }
      }

      // The collected events, range, instrument settings and chosen chord are handed to the
      // pattern object together.
      oLGData.setMidEvntListMap(arListEvnt,
                                startTime,
                                length,
                                usProgramChange,
                                isBank,
                                usBankMSB,
                                usBankLSB,
                                _oChordData);

      if (!ComDatas._oLGFileManager.writeMidPatternData(oLGData, ref oBinWriter))
      {
        // On a failed write, false is returned and buttonNext_Click leaves the form open.
        return false;
      }
      if (oBinWriter != null)
      {
        // The writer is passed by reference to writeMidPatternData and is closed here only after a
        // successful write.
        oBinWriter.Close();
      }
      // The pattern name is placed into the confirmation message.
      string str = string.Format(LGTheoryDefs.DF_MSG_CREATE_PATTERN,
                                 oLGData._sName);
      MessageBox.Show(
              str,
              "",
              MessageBoxButtons.OK,
              MessageBoxIcon.Asterisk);

      return true;
    }

    #endregion

    #region イベント

    // 前へボタン押下
    private void buttonLast_Click(object sender, EventArgs e)
    {
      try
      {
        // 表示パネルインデックス更新
        _iPanelIndex--;

        // Back is disabled again on the first step.
        if (_iPanelIndex == 0)
        {
          this.buttonLast.Enabled = false;
        }

        // Back only shows the earlier panel and does not call setDispFromTrck, so that panel keeps
        // its values and Next is enabled whatever they hold.
        buttonNext.Enabled = true;
        if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
        {
          buttonNext.Text = "Next";
        }
        else
        {
          buttonNext.Text = "次へ";
        }
        this.labelMsg.Text = "";

        // パネル表示
        this.showMidPatternControl();
      }
      catch (Exception oExp)
      {
        // Exceptions from navigation go to the shared handler and do not escape the click.
        ComOperation.exception(oExp);
      }
    }

    // 次へボタン押下
    private void buttonNext_Click(object sender, EventArgs e)
    {
      // The writer is declared outside the try so the catch can close it if an exception occurs.
      BinaryWriter oBinWriter = null;
      try
      {
        // On the name step, Next creates and saves the data, and the form closes only when
        // makePattern returns true.
        if (_iPanelIndex == 3)
        {
          // データ作成
          if (this.makePattern(ref oBinWriter))
          {
            // 成功であれば終了
            this.Close();
          }
        }
        else
        {
          // 次以降に進む

          // 表示パネルインデックス更新
          _iPanelIndex++;

          // Back becomes available on any step after the first.
          if (_iPanelIndex != 0)
          {
            buttonLast.Enabled = true;
          }
          // The message is cleared before setDispFromTrck, so any message that call or
          // checkScaleNote sets stays visible.
          labelMsg.Text = "";

          // トラックから値を設定する
          setDispFromTrck();

          // パネル表示
          showMidPatternControl();

          // The button reads Create on the last step and Next on the others, in the configured
          // language.
          if (_iPanelIndex == 3)
          {
            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
            {
              buttonNext.Text = "Create";
            }
            else
            {
              buttonNext.Text = "作成";
            }
          }
          else
          {
            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
            {
              buttonNext.Text = "Next";
            }
            else
            {
              buttonNext.Text = "次へ";
            }
          }
        }
      }
      catch (Exception oExp)
      {
        // Closes a writer left open when the exception came during or after the write.
        if (oBinWriter != null)
        {
          oBinWriter.Close();
        }
        ComOperation.exception(oExp);
      }
      return;
    }

    // キャンセルボタン押下
    private void buttonCancel_Click(object sender, EventArgs e)
    {
      try
      {
        // Closing discards the steps without writing anything.
        this.Close();
      }
      catch (Exception oExp)
      {
        ComOperation.exception(oExp);
      }
    }

    #endregion


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only managed components are released when disposing is true; the base form handles the
      // rest.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFLogiSetMidPatternDataForm));
      this.label1 = new System.Windows.Forms.Label();
      this.buttonNext = new System.Windows.Forms.Button();
      this.buttonLast = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.labelMsg = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.labelTitle = new System.Windows.Forms.Label();
      this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
      this.dfLogiScoreControl1 = new MuLogicalWpf.DFLogiScoreControl();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackColor = System.Drawing.Color.White;
      this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.label1.Name = "label1";
      // 
      // buttonNext
      // 
      resources.ApplyResources(this.buttonNext, "buttonNext");
      this.buttonNext.Name = "buttonNext";
      this.buttonNext.UseVisualStyleBackColor = true;
      this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
      // 
      // buttonLast
      // 
      resources.ApplyResources(this.buttonLast, "buttonLast");
      this.buttonLast.Name = "buttonLast";
      this.buttonLast.UseVisualStyleBackColor = true;
      this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel1.Controls.Add(this.labelMsg);
      this.panel1.Controls.Add(this.buttonLast);
      this.panel1.Controls.Add(this.buttonCancel);
      this.panel1.Controls.Add(this.buttonNext);
      this.panel1.Name = "panel1";
      // 
      // labelMsg
      // 
      resources.ApplyResources(this.labelMsg, "labelMsg");
      this.labelMsg.ForeColor = System.Drawing.Color.DarkRed;
      this.labelMsg.Name = "labelMsg";
      // 
      // panel2
      // 
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel2.Controls.Add(this.labelTitle);
      this.panel2.Name = "panel2";
      // 
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.labelTitle.Name = "labelTitle";
      // 
      // elementHost1
      // 
      resources.ApplyResources(this.elementHost1, "elementHost1");
      this.elementHost1.Name = "elementHost1";
      this.elementHost1.Child = this.dfLogiScoreControl1;
      // 
      // DFLogiSetMidPatternDataForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.elementHost1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DFLogiSetMidPatternDataForm";
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
