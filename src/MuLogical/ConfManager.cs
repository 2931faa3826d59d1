using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace MuLogical
{
	/// <summary>
	/// 表示情報管理クラスです
	/// </summary>
	public class ConfManager
	{

		/// <operation>
		/// ConfManager
		/// </operation>
		public ConfManager()
		{
		}

		/// <summary>
		/// 設定情報表示時のコントロールリストを表します。
		/// </summary>
		public List<ConfDispControl> _oDispControlList = new List<ConfDispControl>();

		/// <summary>
		/// 設定情報表示時の状態を表します。
		/// </summary>
		public ConfDispState _oDispState = new ConfDispState();

		/// <summary>
		/// オプション情報を表します。
		/// </summary>
		public ConfOption _oOption = new ConfOption();

		/// <summary>
		/// システム情報を表します。
		/// </summary>
		public List<ConfSysData> _oSysDataList = new List<ConfSysData>();

		#region 書き込み

		public enum EnConfType
		{
			EnConfType_DispControl = 1	// 設定情報表示時のコントロールリスト情報
			, EnConfType_DispState		// 設定情報表示時の状態情報
			, EnConfType_Option			// オプション情報
			, EnConfType_SysData		// システム情報
		}

		/// <summary>
		/// 設定情報を書き込みます。
		/// </summary>
		/// <param name="oWriter"></param>
		/// <param name="enContType"></param>
		public void write(ref XmlTextWriter oWriter, EnConfType enContType)
		{
			// フォルダ生成

			string sIniFolder = ComDatas._sAppDir + @"\ini";

			if (!Directory.Exists(sIniFolder))
			{
				Directory.CreateDirectory(sIniFolder);
			}

			string sCsvPath = "";
			string sElementName = "";

			switch (enContType)
			{
				case EnConfType.EnConfType_DispControl:
					sCsvPath = sIniFolder + @"\" + ConfDispControl.DF_CONF_NAME + ".xml";
					sElementName = ConfDispControl.DF_CONF_NAME + "DATA";
					break;

				case EnConfType.EnConfType_DispState:
					sCsvPath = sIniFolder + @"\" + ConfDispState.DF_CONF_NAME + ".xml";
					sElementName = ConfDispState.DF_CONF_NAME + "DATA";
					break;

				case EnConfType.EnConfType_Option:
					sCsvPath = sIniFolder + @"\" + ConfOption.DF_CONF_NAME + ".xml";
					sElementName = ConfOption.DF_CONF_NAME + "DATA";
					break;

				case EnConfType.EnConfType_SysData:
					sCsvPath = sIniFolder + @"\" + ConfSysData.DF_CONF_NAME + ".xml";
					sElementName = ConfSysData.DF_CONF_NAME + "DATA";
					break;
			}

			oWriter = new XmlTextWriter(sCsvPath, Encoding.UTF8);

			// 自動フォーマットをオン
			oWriter.Formatting = Formatting.Indented;

			// ドキュメント開始
			oWriter.WriteStartDocument(true);
			oWriter.WriteStartElement(sElementName);


			switch (enContType)
			{
				case EnConfType.EnConfType_DispControl:
					writeDispControl(oWriter);
					break;

				case EnConfType.EnConfType_DispState:
					writeDispState(oWriter);
					break;

				case EnConfType.EnConfType_Option:
					writeOption(oWriter);
					break;

				case EnConfType.EnConfType_SysData:
					writeSysData(oWriter);
					break;
			}

			oWriter.WriteEndElement();
			oWriter.WriteEndDocument();

			// 終了
			oWriter.Close();
		}


		/// <summary>
		/// 設定情報を書き込みます。
		/// </summary>
		/// <param name="oWriter"></param>
		private void writeDispControl(XmlTextWriter oWriter)
		{
#if DB_ASSERT
			if (oWriter == null)
			{
				throw new ArgumentNullException();
			}
#endif

			for (int ii = 0; ii < _oDispControlList.Count; ii++)
			{
				ConfDispControl oConfDispControl = _oDispControlList[ii];

				oWriter.WriteStartElement(ConfDispControl.DF_CONF_NAME);
				oWriter.WriteStartElement("Key");
				oWriter.WriteValue(ii);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("Name");
				oWriter.WriteValue(oConfDispControl._sName);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("EnContType");
				oWriter.WriteValue((int)oConfDispControl._enContType);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("EnEffectDrawType");
				oWriter.WriteValue((int)oConfDispControl._enEffectDrawType);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("DrawColorA");
				oWriter.WriteValue(oConfDispControl._iDrawA);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("DrawColorR");
				oWriter.WriteValue(oConfDispControl._iDrawR);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("DrawColorG");
				oWriter.WriteValue(oConfDispControl._iDrawG);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("DrawColorB");
				oWriter.WriteValue(oConfDispControl._iDrawB);
				oWriter.WriteEndElement();

				oWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// 設定情報を書き込みます。
		/// </summary>
		/// <param name="oWriter"></param>
		public void writeDispState(XmlTextWriter oWriter)
		{
#if DB_ASSERT
			if (oWriter == null)
			{
				throw new ArgumentNullException();
			}
#endif

			oWriter.WriteStartElement("MainHeight");
			oWriter.WriteValue(_oDispState._iMainHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MainWidth");
			oWriter.WriteValue(_oDispState._iMainWidth);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("isMainMax");
			oWriter.WriteValue(_oDispState._isMainMax ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MidEditHeight");
			oWriter.WriteValue(_oDispState._iMidEditHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MidEditWidth");
			oWriter.WriteValue(_oDispState._iMidEditWidth);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MidEditRate");
			oWriter.WriteValue(_oDispState._iMidEditRate);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MidEditRateHorizontal");
			oWriter.WriteValue(_oDispState._iMidEditRateHorizontal);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MidEditListViewWidth");
			oWriter.WriteValue(_oDispState._iMidEditListViewWidth);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MidEditNoteCanvasHeight");
			oWriter.WriteValue(_oDispState._iMidEditNoteCanvasHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MidEditTickIndex");
			oWriter.WriteValue(_oDispState._iMidEditTickIndex);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MidEffectLineType");
			oWriter.WriteValue((int)_oDispState._enMidEffectLineType);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("PitchEffectDrawType");
			oWriter.WriteValue((int)_oDispState._enPitchEffectDrawType);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("VstEditHeight");
			oWriter.WriteValue(_oDispState._iVstEditHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("VstEditWidth");
			oWriter.WriteValue(_oDispState._iVstEditWidth);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("VstEditWavHeight");
			oWriter.WriteValue(_oDispState._iVstEditWavHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("VstEditRateHorizontal");
			oWriter.WriteValue(_oDispState._iVstEditRateHorizontal);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("ScoreHeight");
			oWriter.WriteValue(_oDispState._iScoreHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("ScoreWidth");
			oWriter.WriteValue(_oDispState._iScoreWidth);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("ScoreRate");
			oWriter.WriteValue(_oDispState._iScoreRate);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("ScoreRateHorizontal");
			oWriter.WriteValue(_oDispState._iScoreRateHorizontal);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("ScoreTickIndex");
			oWriter.WriteValue(_oDispState._iScoreTickIndex);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MultiHeight");
			oWriter.WriteValue(_oDispState._iMultiHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MultiWidth");
			oWriter.WriteValue(_oDispState._iMultiWidth);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MultiRate");
			oWriter.WriteValue(_oDispState._iMultiRate);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MultiRateHorizontal");
			oWriter.WriteValue(_oDispState._iMultiRateHorizontal);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MultiNoteCanvasHeight");
			oWriter.WriteValue(_oDispState._iMultiNoteCanvasHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MultiTickIndex");
			oWriter.WriteValue(_oDispState._iMultiTickIndex);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("TrckListHeight");
			oWriter.WriteValue(_oDispState._iTrckListHeight);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("TrckListWidth");
			oWriter.WriteValue(_oDispState._iTrckListWidth);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("TrckListRateHorizontal");
			oWriter.WriteValue(_oDispState._iTrckListRateHorizontal);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("isChildMax");
			oWriter.WriteValue(_oDispState._isChildMax ? 1 : 0);
			oWriter.WriteEndElement();
			
			oWriter.WriteStartElement("NoteVel");
			oWriter.WriteValue(_oDispState._iNoteVel);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("NoteGate");
			oWriter.WriteValue(_oDispState._iNoteGate);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("NoteScorePosition");
			oWriter.WriteValue(_oDispState._iNoteScorePosition);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("NoteWaitPosition");
			oWriter.WriteValue(_oDispState._iNoteWaitPosition);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("isScoreText");
			oWriter.WriteValue(_oDispState._isScoreText ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("isScoreIns");
			oWriter.WriteValue(_oDispState._isScoreIns ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("isScoreLyrics");
			oWriter.WriteValue(_oDispState._isScoreLyrics ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("isScoreMark");
			oWriter.WriteValue(_oDispState._isScoreMark ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MagentaType");
			oWriter.WriteValue(_oDispState._iMagentaType);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MagentaOutputs");
			oWriter.WriteValue(_oDispState._iMagentaOutputs);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MagentaStep");
			oWriter.WriteValue(_oDispState._iMagentaStep);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MagentaTempo");
			oWriter.WriteValue(_oDispState._iMagentaTempo);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MagentaBeamSize");
			oWriter.WriteValue(_oDispState._iMagentaBeamSize);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MagentaBranchFactor");
			oWriter.WriteValue(_oDispState._iMagentaBranchFactor);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MagentaNotesPerSecond");
			oWriter.WriteValue(_oDispState._iMagentaNotesPerSecond);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("UseFileList");
			foreach(string sFile in _oDispState._oUseFileList)
			{
				oWriter.WriteStartElement("UseFile");
				oWriter.WriteString(sFile);
				oWriter.WriteEndElement();
			}
			oWriter.WriteEndElement();
		}

		/// <summary>
		/// オプション情報の設定情報を書き込みます。
		/// </summary>
		/// <param name="oWriter"></param>
		private void writeOption(XmlTextWriter oWriter)
		{
#if DB_ASSERT
			if (oWriter == null)
			{
				throw new ArgumentNullException();
			}
#endif

			oWriter.WriteStartElement("InMidDevice");
			oWriter.WriteValue(_oOption._iInMidIDNum);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("OutMidDevice");
			oWriter.WriteValue(_oOption._iOutMidIDNum);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("InWavDevice");
			oWriter.WriteValue(_oOption._iInWavIDNum);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("OutWavDevice");
			oWriter.WriteValue(_oOption._iOutWavIDNum);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("SampleRate");
			oWriter.WriteValue(_oOption._fSampleRate);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("BlockSize");
			oWriter.WriteValue(_oOption._iBlockSize);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsRecMetro");
			oWriter.WriteValue(_oOption._isRecMetro ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsPlayInRec");
			oWriter.WriteValue(_oOption._isPlayInRec ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("RecTiming");
			oWriter.WriteValue(_oOption._iRecTiming);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsRecVel");
			oWriter.WriteValue(_oOption._isRecVel ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("RecVel");
			oWriter.WriteValue(_oOption._usRecVel);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("ChordProgramChange");
			oWriter.WriteValue(_oOption._usChordProgramChange);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsChordBankSelect");
			oWriter.WriteValue(_oOption._isChordBankSelect ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("BankMsbSelect");
			oWriter.WriteValue(_oOption._usBankMsbSelect);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("BankLsbSelect");
			oWriter.WriteValue(_oOption._usBankLsbSelect);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("TimeBase");
			oWriter.WriteValue(_oOption._usTimeBase);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("ControlDrawPrecision");
			oWriter.WriteValue(_oOption._iControlDrawPrecision);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsPlayCursor");
			oWriter.WriteValue(_oOption._isPlayCursor ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("VstPluginDirList");
			foreach (string sFile in _oOption._oVstPluginDirList)
			{
				oWriter.WriteStartElement("VstPluginDir");
				oWriter.WriteString(sFile);
				oWriter.WriteEndElement();
			}
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsInitVstPluginRead");
			oWriter.WriteValue(_oOption._isInitVstPluginRead ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsInitVstPluginRun");
			oWriter.WriteValue(_oOption._isInitVstPluginRun ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsThreadTrace");
			oWriter.WriteValue(_oOption._isThreadTrace ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("IsHostTrace");
			oWriter.WriteValue(_oOption._isHostTrace ? 1 : 0);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("CultureName");
			oWriter.WriteString(_oOption._sCultureName);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MegentaDrive");
			oWriter.WriteString(_oOption._sMagentaDrive);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MegentaExecFolder");
			oWriter.WriteString(_oOption._sMagentaExecFolder);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MegentaDataFolder");
			oWriter.WriteString(_oOption._sMagentaDataFolder);
			oWriter.WriteEndElement();

			oWriter.WriteStartElement("MegentaFirstMeloFolder");
			oWriter.WriteString(_oOption._sMagentaFirstMeloFolder);
			oWriter.WriteEndElement();
		}

		/// <summary>
		/// システム情報の設定情報を書き込みます。
		/// </summary>
		/// <param name="oWriter"></param>
		private void writeSysData(XmlTextWriter oWriter)
		{
#if DB_ASSERT
			if (oWriter == null)
			{
				throw new ArgumentNullException();
			}
#endif

			for (int ii = 0; ii < _oSysDataList.Count; ii++)
			{
				ConfSysData oConfSysData = _oSysDataList[ii];

				oWriter.WriteStartElement(ConfSysData.DF_CONF_NAME);
				oWriter.WriteStartElement("Key");
				oWriter.WriteValue(ii);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("Name");
				oWriter.WriteValue(oConfSysData._sName);
				oWriter.WriteEndElement();

				oWriter.WriteStartElement("Data");
				oWriter.WriteValue(oConfSysData._sData);
				oWriter.WriteEndElement();
				
				oWriter.WriteEndElement();
			}
		}
		#endregion

		#region 読込
		/// <summary>
		/// 設定情報を読み込みます。
		/// </summary>
		public void read()
		{
			XmlTextReader oReader = null;

			try
			{
				// コントロールリスト情報
				read(ref oReader, EnConfType.EnConfType_DispControl);

				// 状態情報
				read(ref oReader, EnConfType.EnConfType_DispState);

				// オプション情報
				read(ref oReader, EnConfType.EnConfType_Option);

				// システム情報
				read(ref oReader, EnConfType.EnConfType_SysData);
			}
			catch (Exception oExption)
			{
				if (oReader != null)
				{
					oReader.Close();
				}

				ComOperation.exception(oExption);
			}

		}

		/// <summary>
		/// 設定情報を読み込みます。
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="enContType"></param>
		private void read(ref XmlTextReader oReader, EnConfType enContType)
		{
			string sCsvPath = "";

			switch (enContType)
			{
				case EnConfType.EnConfType_DispControl:
					sCsvPath = ComDatas._sAppDir + @"\ini\" + ConfDispControl.DF_CONF_NAME + ".xml";

					_oDispControlList = new List<ConfDispControl>();
					break;

				case EnConfType.EnConfType_DispState:
					sCsvPath = ComDatas._sAppDir + @"\ini\" + ConfDispState.DF_CONF_NAME + ".xml";

					_oDispState = new ConfDispState();
					break;

				case EnConfType.EnConfType_Option:
					sCsvPath = ComDatas._sAppDir + @"\ini\" + ConfOption.DF_CONF_NAME + ".xml";

					_oOption = new ConfOption();
					break;

				case EnConfType.EnConfType_SysData:
					sCsvPath = ComDatas._sAppDir + @"\ini\" + ConfSysData.DF_CONF_NAME + ".xml";

					_oSysDataList = new List<ConfSysData>();
					break;
			}

			if (File.Exists(sCsvPath))
			{
				oReader = new XmlTextReader(sCsvPath);
				oReader.DtdProcessing = DtdProcessing.Prohibit;
				oReader.XmlResolver = null;

				switch (enContType)
				{
					case EnConfType.EnConfType_DispControl:
						readDispControl(oReader);
						break;

					case EnConfType.EnConfType_DispState:
						readDispState(oReader);
						break;

					case EnConfType.EnConfType_Option:
						readOption(oReader);
						break;

					case EnConfType.EnConfType_SysData:
						readSysData(oReader);
						break;

				}
				oReader.Close();
			}

		}

		/// <summary>
		/// 設定情報を読み込みます。
		/// </summary>
		/// <param name="oReader"></param>
		private void readDispControl(XmlTextReader oReader)
		{
#if DB_ASSERT
			if (oReader == null)
			{
				throw new ArgumentNullException();
			}
#endif

			ConfDispControl oConfDispControl = null;

			int iKey = 0;

			while (oReader.Read())
			{
				if (oReader.NodeType == XmlNodeType.Element)
				{
					if (oReader.LocalName.Equals(ConfDispControl.DF_CONF_NAME))
					{
						if (oConfDispControl != null)
						{
							_oDispControlList.Add(oConfDispControl);
						}

						oConfDispControl = new ConfDispControl();
					}

					else if (oReader.LocalName.Equals("Key"))
					{
						iKey = int.Parse(oReader.ReadElementString());
						oConfDispControl._iKey = iKey;
					}

					else if (oReader.LocalName.Equals("Name"))
					{
						oConfDispControl._sName = oReader.ReadString();
					}

					else if (oReader.LocalName.Equals("EnContType"))
					{
						oConfDispControl._enContType = (MuLogicalMid.MidDefs.EnContType)int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("EnEffectDrawType"))
					{
						oConfDispControl._enEffectDrawType = (ConfDispControl.EnEffectDrawType)int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("DrawColorA"))
					{
						oConfDispControl._iDrawA = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("DrawColorR"))
					{
						oConfDispControl._iDrawR = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("DrawColorG"))
					{
						oConfDispControl._iDrawG = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("DrawColorB"))
					{
						oConfDispControl._iDrawB = int.Parse(oReader.ReadElementString());
					}
				}

			}

			// 登録出来なかった分を登録
			if (oConfDispControl != null)
			{
				_oDispControlList.Add(oConfDispControl);
			}
		}

		/// <summary>
		/// 設定情報の状態情報を読み込みます。
		/// </summary>
		/// <param name="oReader"></param>
		private void readDispState(XmlTextReader oReader)
		{
#if DB_ASSERT
			if (oReader == null)
			{
				throw new ArgumentNullException();
			}
#endif

			while (oReader.Read())
			{
				if (oReader.NodeType == XmlNodeType.Element)
				{
					if (oReader.LocalName.Equals("MainHeight"))
					{
						_oDispState._iMainHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MainWidth"))
					{
						_oDispState._iMainWidth = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("isMainMax"))
					{
						if (int.Parse(oReader.ReadElementString()) == 1)
						{
							_oDispState._isMainMax = true;
						}
						else
						{
							_oDispState._isMainMax = false;
						}
					}



					else if (oReader.LocalName.Equals("MidEditHeight"))
					{
						_oDispState._iMidEditHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MidEditWidth"))
					{
						_oDispState._iMidEditWidth = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MidEditRate"))
					{
						_oDispState._iMidEditRate = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MidEditRateHorizontal"))
					{
						_oDispState._iMidEditRateHorizontal = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MidEditListViewWidth"))
					{
						_oDispState._iMidEditListViewWidth = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MidEditNoteCanvasHeight"))
					{
						_oDispState._iMidEditNoteCanvasHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MidEditTickIndex"))
					{
						_oDispState._iMidEditTickIndex = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MidEffectLineType"))
					{
						_oDispState._enMidEffectLineType = (MuLogicalWpf.EnEffectLineType)int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("PitchEffectDrawType"))
					{
						_oDispState._enPitchEffectDrawType = (ConfDispControl.EnEffectDrawType)int.Parse(oReader.ReadElementString());
					}



					else if (oReader.LocalName.Equals("VstEditHeight"))
					{
						_oDispState._iVstEditHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("VstEditWidth"))
					{
						_oDispState._iVstEditWidth = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("VstEditWavHeight"))
					{
						_oDispState._iVstEditWavHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("VstEditRateHorizontal"))
					{
						_oDispState._iVstEditRateHorizontal = int.Parse(oReader.ReadElementString());
					}



					else if (oReader.LocalName.Equals("ScoreHeight"))
					{
						_oDispState._iScoreHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("ScoreWidth"))
					{
						_oDispState._iScoreWidth = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("ScoreRate"))
					{
						_oDispState._iScoreRate = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("ScoreRateHorizontal"))
					{
						_oDispState._iScoreRateHorizontal = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("ScoreTickIndex"))
					{
						_oDispState._iScoreTickIndex = int.Parse(oReader.ReadElementString());
					}



					else if (oReader.LocalName.Equals("MultiHeight"))
					{
						_oDispState._iMultiHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MultiWidth"))
					{
						_oDispState._iMultiWidth = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MultiRate"))
					{
						_oDispState._iMultiRate = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MultiRateHorizontal"))
					{
						_oDispState._iMultiRateHorizontal = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MultiNoteCanvasHeight"))
					{
						_oDispState._iMultiNoteCanvasHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MultiTickIndex"))
					{
						_oDispState._iMultiTickIndex = int.Parse(oReader.ReadElementString());
					}



					else if (oReader.LocalName.Equals("TrckListHeight"))
					{
						_oDispState._iTrckListHeight = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("TrckListWidth"))
					{
						_oDispState._iTrckListWidth = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("TrckListRateHorizontal"))
					{
						_oDispState._iTrckListRateHorizontal = int.Parse(oReader.ReadElementString());
					}



					else if (oReader.LocalName.Equals("isChildMax"))
					{
						if (int.Parse(oReader.ReadElementString()) == 1)
						{
							_oDispState._isChildMax = true;
						}
						else
						{
							_oDispState._isChildMax = false;
						}
					}


					// ■■■■■■■■■■■■■■■■■■■■■■■■
					// ■　input定義
					// ■■■■■■■■■■■■■■■■■■■■■■■■

					else if (oReader.LocalName.Equals("NoteVel"))
					{
						_oDispState._iNoteVel = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("NoteGate"))
					{
						_oDispState._iNoteGate = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("NoteScorePosition"))
					{
						_oDispState._iNoteScorePosition = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("NoteWaitPosition"))
					{
						_oDispState._iNoteWaitPosition = int.Parse(oReader.ReadElementString());
					}


					// ■■■■■■■■■■■■■■■■■■■■■■■■
					// ■　score定義
					// ■■■■■■■■■■■■■■■■■■■■■■■■

					else if (oReader.LocalName.Equals("isScoreText"))
					{
						if(Int32.Parse(oReader.ReadElementString()) == 1)
						{
							_oDispState._isScoreText = true;
						}
						else
						{
							_oDispState._isScoreText = false;
						}
					}

					else if (oReader.LocalName.Equals("isScoreIns"))
					{
						if( Int32.Parse(oReader.ReadElementString()) == 1 )
						{
							_oDispState._isScoreIns = true;
						}
						else
						{
							_oDispState._isScoreIns = false;
						}
					}

					else if (oReader.LocalName.Equals("isScoreLyrics"))
					{
						if( Int32.Parse(oReader.ReadElementString()) == 1 )
						{
							_oDispState._isScoreLyrics = true;
						}
						else
						{
							_oDispState._isScoreLyrics = false;
						}
					}

					else if (oReader.LocalName.Equals("isScoreMark"))
					{
						if (Int32.Parse(oReader.ReadElementString()) == 1)
						{
							_oDispState._isScoreMark = true;
						}
						else
						{
							_oDispState._isScoreMark = false;
						}
					}


					// ■■■■■■■■■■■■■■■■■■■■■■■■
					// ■　Magenta定義
					// ■■■■■■■■■■■■■■■■■■■■■■■■

					else if (oReader.LocalName.Equals("MagentaType"))
					{
						_oDispState._iMagentaType = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MagentaOutputs"))
					{
						_oDispState._iMagentaOutputs = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MagentaStep"))
					{
						_oDispState._iMagentaStep = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MagentaTempo"))
					{
						_oDispState._iMagentaTempo = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MagentaBeamSize"))
					{
						_oDispState._iMagentaBeamSize = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MagentaBranchFactor"))
					{
						_oDispState._iMagentaBranchFactor = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("MagentaNotesPerSecond"))
					{
						_oDispState._iMagentaNotesPerSecond = int.Parse(oReader.ReadElementString());
					}

					// ■■■■■■■■■■■■■■■■■■■■■■■■
					// ■　使用ファイル
					// ■■■■■■■■■■■■■■■■■■■■■■■■
					else if (oReader.LocalName.Equals("UseFile"))
					{
						_oDispState._oUseFileList.Add(oReader.ReadElementString());
					}

				}

			}
		}

		/// <summary>
		/// オプション情報の設定情報を読み込みます。
		/// </summary>
		/// <param name="oReader"></param>
		private void readOption(XmlTextReader oReader)
		{
#if DB_ASSERT
			if (oReader == null)
			{
				throw new ArgumentNullException();
			}
#endif

			while (oReader.Read())
			{
				if (oReader.NodeType == XmlNodeType.Element)
				{
					if (oReader.LocalName.Equals("InMidDevice"))
					{
						_oOption._iInMidIDNum = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("OutMidDevice"))
					{
						_oOption._iOutMidIDNum = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("InWavDevice"))
					{
						_oOption._iInWavIDNum = int.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("OutWavDevice"))
					{
						_oOption._iOutWavIDNum = int.Parse(oReader.ReadElementString());
					}
					else if (oReader.LocalName.Equals("SampleRate"))
					{
						_oOption._fSampleRate = float.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("BlockSize"))
					{
						_oOption._iBlockSize = Int32.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("IsRecMetro"))
					{
						if( Int32.Parse(oReader.ReadElementString()) == 1 )
						{
							_oOption._isRecMetro = true;
						}
						else
						{
							_oOption._isRecMetro = false;
						}
					}


					else if (oReader.LocalName.Equals("IsPlayInRec"))
					{
						if( Int32.Parse(oReader.ReadElementString()) == 1 )
						{
							_oOption._isPlayInRec = true;
						}
						else
						{
							_oOption._isPlayInRec = false;
						}
					}

					else if (oReader.LocalName.Equals("RecTiming"))
					{
						_oOption._iRecTiming = Int32.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("IsRecVel"))
					{
						if (Int32.Parse(oReader.ReadElementString()) == 1)
						{
							_oOption._isRecVel = true;
						}
						else
						{
							_oOption._isRecVel = false;
						}
					}

					else if (oReader.LocalName.Equals("RecVel"))
					{
						_oOption._usRecVel = ushort.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("ChordProgramChange"))
					{
						_oOption._usChordProgramChange = ushort.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("IsChordBankSelect"))
					{
						if ( Int32.Parse(oReader.ReadElementString()) == 1 )
						{
							_oOption._isChordBankSelect = true;
						}
						else
						{
							_oOption._isChordBankSelect = false;
						}
					}

					else if (oReader.LocalName.Equals("BankMsbSelect"))
					{
						_oOption._usBankMsbSelect = ushort.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("BankLsbSelect"))
					{
						_oOption._usBankLsbSelect = ushort.Parse(oReader.ReadElementString());
					}


					else if (oReader.LocalName.Equals("TimeBase"))
					{
						_oOption._usTimeBase = ushort.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("ControlDrawPrecision"))
					{
						_oOption._iControlDrawPrecision = Int32.Parse(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("IsPlayCursor"))
					{
						_oOption._isPlayCursor = Int32.Parse(oReader.ReadElementString()) == 1 ? true : false;
					}

					else if (oReader.LocalName.Equals("VstPluginDir"))
					{
						_oOption._oVstPluginDirList.Add(oReader.ReadElementString());
					}

					else if (oReader.LocalName.Equals("IsInitVstPluginRead"))
					{
						if (Int32.Parse(oReader.ReadElementString()) == 1)
						{
							_oOption._isInitVstPluginRead = true;
						}
						else
						{
							_oOption._isInitVstPluginRead = false;
						}
					}

					else if (oReader.LocalName.Equals("IsInitVstPluginRun"))
					{
						if (Int32.Parse(oReader.ReadElementString()) == 1)
						{
							_oOption._isInitVstPluginRun = true;
						}
						else
						{
							_oOption._isInitVstPluginRun = false;
						}
					}

					else if (oReader.LocalName.Equals("IsThreadTrace"))
					{
						if (Int32.Parse(oReader.ReadElementString()) == 1)
						{
							_oOption._isThreadTrace = true;
						}
						else
						{
							_oOption._isThreadTrace = false;
						}
					}

					else if (oReader.LocalName.Equals("IsHostTrace"))
					{
						if (Int32.Parse(oReader.ReadElementString()) == 1)
						{
							_oOption._isHostTrace = true;
						}
						else
						{
							_oOption._isHostTrace = false;
						}
					}

					else if (oReader.LocalName.Equals("CultureName"))
					{
						_oOption._sCultureName = oReader.ReadElementString();
					}

					else if (oReader.LocalName.Equals("MegentaDrive"))
					{
						_oOption._sMagentaDrive = oReader.ReadElementString();
					}

					else if (oReader.LocalName.Equals("MegentaExecFolder"))
					{
						_oOption._sMagentaExecFolder = oReader.ReadElementString();
					}

					else if (oReader.LocalName.Equals("MegentaDataFolder"))
					{
						_oOption._sMagentaDataFolder = oReader.ReadElementString();
					}

					else if (oReader.LocalName.Equals("MegentaFirstMeloFolder"))
					{
						_oOption._sMagentaFirstMeloFolder = oReader.ReadElementString();
					}

				}

			}

		}

		/// <summary>
		/// システム情報の設定情報を読み込みます。
		/// </summary>
		/// <param name="oReader"></param>
		private void readSysData(XmlTextReader oReader)
		{
#if DB_ASSERT
			if (oReader == null)
			{
				throw new ArgumentNullException();
			}
#endif

			ConfSysData oConfSysData = null;

			int iKey = 0;

			while (oReader.Read())
			{
				if (oReader.NodeType == XmlNodeType.Element)
				{
					if (oReader.LocalName.Equals(ConfSysData.DF_CONF_NAME))
					{
						if (oConfSysData != null)
						{
							_oSysDataList.Add(oConfSysData);
						}

						oConfSysData = new ConfSysData();
					}

					else if (oReader.LocalName.Equals("Key"))
					{
						iKey = int.Parse(oReader.ReadElementString());
						oConfSysData._iKey = iKey;
					}

					else if (oReader.LocalName.Equals("Name"))
					{
						oConfSysData._sName = oReader.ReadString();
					}

					else if (oReader.LocalName.Equals("Data"))
					{
						oConfSysData._sData = oReader.ReadString();
					}
				}

			}

			// 登録出来なかった分を登録
			if (oConfSysData != null)
			{
				_oSysDataList.Add(oConfSysData);
			}
		}


		#endregion

	}

}
