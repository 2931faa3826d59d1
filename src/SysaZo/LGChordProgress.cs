/*
 * Holds a named chord progression with tempo, memo, three index settings and an ordered list of
 * LGChordData, and reads and writes it as a binary record. read and write share one field order:
 * header bytes, then name and memo as length-prefixed code page 932 text, then tempo, the three
 * indexes and a chord count. Each chord follows as a length prefix and the bytes of
 * LGChordData.pack. The insert methods build new chords from the chord at an index, copying its
 * _iBaseNo, _isMinor, _iArtiNum, _usTimeBase and _lTimeLength (or half of it), and place them
 * before it. getChordNameListForMagenta turns the list into one line of text through
 * LGChordMaking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using MuLogical;

namespace SysaZo {
	public
	class	LGChordProgress {
		/// <summary>
		/// Normal puts the new root seven semitones above the following chord's root, and Side puts
		/// it one semitone above.
		/// </summary>
		public
		enum	EnSecDomiType {
			EnSecDomiType_Normal,
			EnSecDomiType_Side
		}

		/// <summary>
		/// Up puts the diminished root one semitone above the following root, and Down puts it one
		/// below.
		/// </summary>
		public
		enum	EnDimType {
			EnDimType_Up,
			EnDimType_Down
		}

		/// <summary>
		/// Normal puts the minor root seven semitones up, and Side puts it one semitone up.
		/// </summary>
		public
		enum	EnTwoType {
			EnTwoType_Normal,
			EnTwoType_Side
		}

		/// <summary>
		/// Offsets for the first and second inserted roots: Normal +2/+7, AllSide +8/+1, TwoSide
		/// +8/+7, FiveSide +2/+1, and Minor +2/+7 with altered chord contents.
		/// </summary>
		public
		enum	EnTwoFiveType {
			EnTwoFiveType_Normal,
			EnTwoFiveType_AllSide,
			EnTwoFiveType_TwoSide,
			EnTwoFiveType_FiveSide,
			EnTwoFiveType_Minor
		}

		//**************************************************
		public
		string		_sName	= "";

		public
		string		_sMemo	= "";

		public
		UInt32		_uiTempo	= 120;		//	BPM

		/// <summary>
		/// These three are stored and serialized as plain integers; nothing in this class
		/// interprets them.
		/// </summary>
		public
		int			_iArtiTypeIndex;
		public
		int			_iKeyIndex;
		public
		int			_iTimeLengthIndex;

		/// <summary>
		/// List position is the chord order, and the insert methods place new chords before the one
		/// at the given index.
		/// </summary>
		public
		List<LGChordData>		_oChordList = new List<LGChordData>();

		//**************************************************
		public
		LGChordProgress() {
		}

		/// <summary>
		/// Each chord goes through LGChordData's copy constructor into a new list, so adding or
		/// removing chords in the copy leaves the source list unchanged.
		/// </summary>
		public
		LGChordProgress( LGChordProgress oObject ) {
			_sName				= oObject._sName;
			_sMemo				= oObject._sMemo;
			_uiTempo			= oObject._uiTempo;

			_iArtiTypeIndex		= oObject._iArtiTypeIndex;
			_iKeyIndex			= oObject._iKeyIndex;
			_iTimeLengthIndex	= oObject._iTimeLengthIndex;

			foreach ( LGChordData oChordObj in oObject._oChordList ) {
				LGChordData		oChord = new LGChordData( oChordObj );
				_oChordList.Add( oChord );
			}
		}

		//**************************************************
		public
		bool	read( FileInfo oFileInfo, BinaryReader oBinReader ) {
			byte[]		ucByteBuffer = null;

			//--------------------------------------------------
			//	サイズチェック
			if ( oFileInfo.Length < ( LGTheoryDefs.DF_CHORD_HD.Length + 24 ) ) {
				return false;
			}

			//--------------------------------------------------
			//	ヘッダ
			ucByteBuffer = oBinReader.ReadBytes( LGTheoryDefs.DF_CHORD_HD.Length );
			if ( !ComUtil.isByteValueEquals( ucByteBuffer, LGTheoryDefs.DF_CHORD_HD ) ) {
				return false;
			}

			//--------------------------------------------------
			//	名前
			ucByteBuffer = oBinReader.ReadBytes( 4 );
			int		iSize = ComUtil.int32FromBytes( ucByteBuffer );
			if ( iSize != 0 ) {
				ucByteBuffer = oBinReader.ReadBytes( iSize );
				System.Text.Encoding	enc = System.Text.Encoding.GetEncoding( 932 );
				_sName = enc.GetString( ucByteBuffer );
			}

			//--------------------------------------------------
			//	メモ
			ucByteBuffer = oBinReader.ReadBytes( 4 );
			iSize = ComUtil.int32FromBytes( ucByteBuffer );
			if ( iSize != 0 ) {
				ucByteBuffer = oBinReader.ReadBytes( iSize );
				System.Text.Encoding	enc = System.Text.Encoding.GetEncoding( 932 );
				_sMemo = enc.GetString( ucByteBuffer );
			}

			//--------------------------------------------------
			//	テンポ
			ucByteBuffer = oBinReader.ReadBytes( 4 );
			_uiTempo = ComUtil.uint32FromBytes( ucByteBuffer );

			//--------------------------------------------------
			//	メタ情報
			ucByteBuffer = oBinReader.ReadBytes( 4 );
			_iArtiTypeIndex = ComUtil.int32FromBytes( ucByteBuffer );
			ucByteBuffer = oBinReader.ReadBytes( 4 );
			_iKeyIndex = ComUtil.int32FromBytes( ucByteBuffer );
			ucByteBuffer = oBinReader.ReadBytes( 4 );
			_iTimeLengthIndex = ComUtil.int32FromBytes( ucByteBuffer );


			//--------------------------------------------------
			//	コードデータ数
			ucByteBuffer = oBinReader.ReadBytes( 4 );
			iSize = ComUtil.int32FromBytes( ucByteBuffer );
			// Each chord is read as its own length prefix and block, so unpack sees exactly the
			// bytes write stored for that chord.
			for ( int i = 0; i < iSize; i++ ) {
				LGChordData		oChordData = new LGChordData( 0, false, 0, 0, 0 );

				ucByteBuffer = oBinReader.ReadBytes( 4 );
				int		iChordSize = ComUtil.int32FromBytes( ucByteBuffer );
				ucByteBuffer = oBinReader.ReadBytes( iChordSize );
				oChordData.unpack( ucByteBuffer );
				
				_oChordList.Add( oChordData );
			}

			return	true;
		}

		/// <summary>
		/// Writes fields in the order read expects. Every integer goes through
		/// BitConverter.GetBytes and then ComUtil.convertByte, and each write length comes from the
		/// unconverted 4-byte buffer. An empty name or memo is written as length 0 with no bytes.
		/// </summary>
		public
		void	write( BinaryWriter oBinWriter ) {
			byte[]		ucByteBuffer = null;

			//--------------------------------------------------
			//	ヘッダー
			oBinWriter.Write( LGTheoryDefs.DF_CHORD_HD, 0, LGTheoryDefs.DF_CHORD_HD.Length );

			//--------------------------------------------------
			//	名前
			System.Text.Encoding	enc = System.Text.Encoding.GetEncoding( 932 );
			ucByteBuffer = enc.GetBytes( _sName );
			byte[]		ucSizeBytes = ComUtil.convertByte( BitConverter.GetBytes( ucByteBuffer.Length ) );
			oBinWriter.Write( ucSizeBytes, 0, ucSizeBytes.Length );
			oBinWriter.Write( ucByteBuffer, 0, ucByteBuffer.Length );

			//--------------------------------------------------
			//	メモ
			ucByteBuffer = enc.GetBytes( _sMemo );
			ucSizeBytes = ComUtil.convertByte( BitConverter.GetBytes( ucByteBuffer.Length ) );
			oBinWriter.Write( ucSizeBytes, 0, ucSizeBytes.Length );
			oBinWriter.Write( ucByteBuffer, 0, ucByteBuffer.Length );

			//--------------------------------------------------
			//	テンポ
			ucByteBuffer = BitConverter.GetBytes( _uiTempo );
			oBinWriter.Write( ComUtil.convertByte( ucByteBuffer ), 0, ucByteBuffer.Length );

			//--------------------------------------------------
			//	メタ情報
			ucByteBuffer = BitConverter.GetBytes( _iArtiTypeIndex );
			oBinWriter.Write( ComUtil.convertByte( ucByteBuffer ), 0, ucByteBuffer.Length );
			ucByteBuffer = BitConverter.GetBytes( _iKeyIndex );
			oBinWriter.Write( ComUtil.convertByte( ucByteBuffer ), 0, ucByteBuffer.Length );
			ucByteBuffer = BitConverter.GetBytes( _iTimeLengthIndex );
			oBinWriter.Write( ComUtil.convertByte( ucByteBuffer ), 0, ucByteBuffer.Length );

			//--------------------------------------------------
			//	コードデータ数
			ucByteBuffer = BitConverter.GetBytes( _oChordList.Count );
			oBinWriter.Write( ComUtil.convertByte( ucByteBuffer ), 0, ucByteBuffer.Length );

			foreach ( LGChordData oChordData in _oChordList ) {
				byte[]		ucChordDataBytes = oChordData.pack();
				ucByteBuffer = BitConverter.GetBytes( ucChordDataBytes.Length );
				oBinWriter.Write( ComUtil.convertByte( ucByteBuffer ), 0, ucByteBuffer.Length );
				oBinWriter.Write( ucChordDataBytes, 0, ucChordDataBytes.Length );
			}
		}

		//--------------------------------------------------
		public
		void	insertSecDominant( int iIndex, EnSecDomiType enSecDomiType ) {
			LGChordData		oNextData = _oChordList[iIndex];
			LGChordData		oAddData = null;
			switch ( enSecDomiType ) {
				case EnSecDomiType.EnSecDomiType_Normal:
					oAddData = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength );
					oAddData.setChord( oNextData._iRootNo + 7, LGTheoryDefs.EnChordType.EnChordType_Major );
					break;

				case EnSecDomiType.EnSecDomiType_Side:
					oAddData = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength );
					oAddData.setChord( oNextData._iRootNo + 1, LGTheoryDefs.EnChordType.EnChordType_Major );
					break;
			}
			oAddData.addTone( LGTheoryDefs.EnToneType.EnToneType_Minor7 );
			_oChordList.Insert( iIndex, oAddData );
		}

		//--------------------------------------------------
		public
		void	insertTwo( int iIndex, EnTwoType enTwoType ) {
			LGChordData		oNextData = _oChordList[iIndex];
			LGChordData		oAddData = null;
			switch ( enTwoType ) {
				case EnTwoType.EnTwoType_Normal:
					oAddData = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData.setChord( oNextData._iRootNo + 7, LGTheoryDefs.EnChordType.EnChordType_Minor );
					break;

				case EnTwoType.EnTwoType_Side:
					oAddData = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData.setChord( oNextData._iRootNo + 1, LGTheoryDefs.EnChordType.EnChordType_Minor );
					break;
			}
			oAddData.addTone( LGTheoryDefs.EnToneType.EnToneType_Minor7 );
			_oChordList.Insert( iIndex, oAddData );
		}

		//--------------------------------------------------
		public
		void	insertTwoFive( int iIndex, EnTwoFiveType enTwoFiveType ) {
			LGChordData		oNextData = _oChordList[iIndex];
			LGChordData		oAddData2 = null;
			LGChordData		oAddData1 = null;
			switch ( enTwoFiveType ) {
				case EnTwoFiveType.EnTwoFiveType_Normal:
					oAddData2 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData2.setChord( oNextData._iRootNo + 2, LGTheoryDefs.EnChordType.EnChordType_Minor );
					oAddData1 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData1.setChord( oNextData._iRootNo + 7, LGTheoryDefs.EnChordType.EnChordType_Major );
					break;

				case EnTwoFiveType.EnTwoFiveType_AllSide:
					oAddData2 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData2.setChord( oNextData._iRootNo + 8, LGTheoryDefs.EnChordType.EnChordType_Minor );
					oAddData1 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData1.setChord( oNextData._iRootNo + 1, LGTheoryDefs.EnChordType.EnChordType_Major );
					break;

				case EnTwoFiveType.EnTwoFiveType_TwoSide:
					oAddData2 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData2.setChord( oNextData._iRootNo + 8, LGTheoryDefs.EnChordType.EnChordType_Minor );
					oAddData1 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData1.setChord( oNextData._iRootNo + 7, LGTheoryDefs.EnChordType.EnChordType_Major );
					break;

				case EnTwoFiveType.EnTwoFiveType_FiveSide:
					oAddData2 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData2.setChord( oNextData._iRootNo + 2, LGTheoryDefs.EnChordType.EnChordType_Minor );
					oAddData1 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData1.setChord( oNextData._iRootNo + 1, LGTheoryDefs.EnChordType.EnChordType_Major );
					break;

				// The minor form starts the first chord from Minor_Minus5 and gives the second
				// chord a ♭9 with its root omitted. Both still receive the minor seventh after the
				// switch.
				case EnTwoFiveType.EnTwoFiveType_Minor:
					oAddData2 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData2.setChord( oNextData._iRootNo + 2, LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5 );
					oAddData2.addTone( LGTheoryDefs.EnToneType.EnToneType_Minor7 );
					oAddData1 = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength / 2 );
					oAddData1.setChord( oNextData._iRootNo + 7, LGTheoryDefs.EnChordType.EnChordType_Major );
					oAddData1.addTension( LGTheoryDefs.EnTensionType.EnTensionType_Minus9 );
					oAddData1.omitTone( LGTheoryDefs.EnToneType.EnToneType_1 );
					break;
			}

			// Both new chords get the minor seventh here, whatever the type.
			oAddData2.addTone( LGTheoryDefs.EnToneType.EnToneType_Minor7 );
			oAddData1.addTone( LGTheoryDefs.EnToneType.EnToneType_Minor7 );
			_oChordList.Insert( iIndex, oAddData1 );
			_oChordList.Insert( iIndex, oAddData2 );
		}

		//--------------------------------------------------
		public
		void	insertDim( int iIndex, EnDimType enDimType ) {
			LGChordData		oNextData = _oChordList[iIndex];
			LGChordData		oAddData = null;
			switch ( enDimType ) {
				case EnDimType.EnDimType_Up:
					oAddData = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength );
					oAddData.setChord( oNextData._iRootNo + 1, LGTheoryDefs.EnChordType.EnChordType_Dim );
					break;

				case EnDimType.EnDimType_Down:
					oAddData = new LGChordData( oNextData._iBaseNo, oNextData._isMinor, oNextData._iArtiNum, oNextData._usTimeBase, oNextData._lTimeLength );
					oAddData.setChord( oNextData._iRootNo - 1, LGTheoryDefs.EnChordType.EnChordType_Dim );
					break;
			}
			_oChordList.Insert( iIndex, oAddData );
		}

		//**************************************************
		public
		string	getChordNameListForMagenta() {
			string		sRetName = "";

			foreach ( LGChordData oChordData in _oChordList ) {
				string		sRootName = "";
				string		sRootPosName = "";
				string		sFractName = "";
				string		sFractPosName = "";
				string		sType = "";
				LGChordMaking		oChordMaking = oChordData.getChordMaking();
				oChordMaking.getChordNameForMagenta( ref sRootName, ref sRootPosName, ref sFractName, ref sFractPosName, ref sType );

				string		sKeyName = "";
				if ( sFractName.Length == 0 ) {
					sKeyName = sRootName + sType;
				} else {
					sKeyName = sRootName + sType + "/" + sFractName;
				}
				sRetName += sKeyName + " ";
			}

			return sRetName;
		}
	}
}
