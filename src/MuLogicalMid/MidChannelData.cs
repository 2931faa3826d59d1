/*
 * Holds one MIDI channel event in decoded form and converts it to and from raw bytes. unpack reads
 * the base class's _bDataBytes into the typed fields: note, velocity, controller, pressure, pitch
 * and program, and for the LGNoteOn type also channel, tone area and note level. pack rebuilds
 * _bDataBytes from those fields and puts a status byte in front. The Mlg file type differs from
 * Mid only for NoteOn, which then carries two extra gate bytes. getShortMsg and setShortMsg wrap
 * pack and unpack to exchange a whole event as one 32-bit value, with getLength deciding how many
 * data bytes to read, while getTypeStr and getContTypeStr turn an event into display text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MuLogical;
using SysaZo;

namespace MuLogicalMid
{
    //--------------------------------------------
    //
    // MidChannelData
    //
    //--------------------------------------------
    public class MidChannelData : MidEvntData
    {
        //----------------------------------------
        // メンバ変数.
        //----------------------------------------
        public MidDefs.EnChType _enChType;

        /// <summary>
        /// pack ORs _usChannelNo into the low bits of the status byte, so a value above 15 would
        /// spill into the type bits for the standard channel types; getTypeStr treats 9 as the drum
        /// channel.
        /// </summary>
        public ushort _usChannelNo = 0;
        public ushort _usNote = 0;
        public ushort _usVelocity = 0;
        public ushort _usProgramChange = 0;
        public ushort _usPressure = 0;
        /// <summary>
        /// Pitch bend is stored signed and centred on zero: unpack subtracts 0x2000 and pack adds
        /// it back before encoding.
        /// </summary>
        public short _sPitch = 0;

        /// <summary>
        /// Backing fields for the controller properties. _enSbTypeP is written only by the
        /// _enContType setter, never directly.
        /// </summary>
        private MidDefs.EnContType _enContTypeP = MidDefs.EnContType.EnContType_BankM;
        private MidDefs.EnSbType _enSbTypeP;
        private ushort _usContValueP = 0;
    
        // コード記録用
        public LGTheoryDefs.EnToneArea _enToneArea = LGTheoryDefs.EnToneArea.EnToneArea_None;
        /// <summary>
        /// _usNoteLevel and _enToneArea travel only in LGNoteOn data, while _usGate travels only in
        /// an Mlg NoteOn, in data bytes 2 and 3.
        /// </summary>
        public ushort _usNoteLevel = 0;
        public ushort _usGate = 100;

        /// <summary>
        /// Linked second channel event. copy gives the copy its own new instance instead of sharing
        /// this reference.
        /// </summary>
        public MidChannelData _oMidOffChannelData = null;

        //----------------------------------------
        // プロパティ.
        //----------------------------------------
        public MidDefs.EnContType _enContType { 
            get { 
                return _enContTypeP; 
            } 
            // Setting the controller type also classifies it. Bank select MSB and LSB are tested
            // first and get None whatever their number; after that, numbers 0-31 become MSB, 32-63
            // become LSB and anything higher becomes None. For example, a type numbered 7 gets MSB
            // and one numbered 39 gets LSB.
            set {
                _enContTypeP = value;
                if ((_enContTypeP == MidDefs.EnContType.EnContType_BankM) || 
                     (_enContTypeP == MidDefs.EnContType.EnContType_BankL))
                {
                    _enSbTypeP = MidDefs.EnSbType.EnSbType_None;
                }
                else if ((byte)_enContTypeP <= 31)
                {
                    _enSbTypeP = MidDefs.EnSbType.EnSbType_MSB;
                } 
                else if (((byte)_enContTypeP > 31) &&
                         ((byte)_enContTypeP <= 63))
                {
                    _enSbTypeP = MidDefs.EnSbType.EnSbType_LSB;
                } 
                else
                {
                    _enSbTypeP = MidDefs.EnSbType.EnSbType_None;
                }
            } 
        }

        /// <summary>
        /// Read-only; it changes only as a side effect of assigning _enContType.
        /// </summary>
        public MidDefs.EnSbType _enSbType { 
            get { 
                return _enSbTypeP; 
            } 
        }

        public ushort _usContValue { 
            get { 
                return _usContValueP; 
            } 
            set { 
                _usContValueP = value; 
            }
        }

        //----------------------------------------
        //
        // コンストラクタ(データ格納クラスを作成)
        //
        //----------------------------------------
        public MidChannelData(DawFile oDawFile) : base(MidDefs.EnEvntType.EnEvntType_Channel , oDawFile)
        {
        }

        //----------------------------------------
        //
        // コピー(Indexは除く)
        //
        //----------------------------------------
        public override void copy(MidEvntData oObject)
        {
            // The base part is copied first. The channel fields are copied only when the source
            // really is a channel event, so copying any other event type leaves them as they were.
            base.copy(oObject);

            if (oObject._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel) 
            {
                MidChannelData oMidChannelData = (MidChannelData)oObject;

                _enToneArea = oMidChannelData._enToneArea;
                _usNoteLevel = oMidChannelData._usNoteLevel;
                _usGate = oMidChannelData._usGate;

                _enChType = oMidChannelData._enChType;
                _usChannelNo = oMidChannelData._usChannelNo;
                _usNote = oMidChannelData._usNote;
                _usVelocity = oMidChannelData._usVelocity;
                _usProgramChange = oMidChannelData._usProgramChange;
                _usPressure = oMidChannelData._usPressure;
                _sPitch = oMidChannelData._sPitch;
                // Assigned through the property so that the setter also recomputes _enSbTypeP on
                // this object.
                _enContType = oMidChannelData._enContType;
                _usContValueP = oMidChannelData._usContValueP;

                if  (oMidChannelData._oMidOffChannelData == null)
                {
                    _oMidOffChannelData = null;
                }
                else
                {
                    // The linked event is deep-copied into a fresh object bound to this object's
                    // DawFile, recursing into its own link if it has one.
                    _oMidOffChannelData = new MidChannelData(_oDawFile);
                    _oMidOffChannelData.copy(oMidChannelData._oMidOffChannelData);
                }
            }
       }

        //----------------------------------------
        //
        // コントローラのタイプ文言の取得
        //
        //----------------------------------------
        static public void getContTypeStr(MidDefs.EnContType enContType, ref string sType)
        {
            // Only the listed controller types assign sType. For any other value the caller's
            // string comes back unchanged, so a value preset by the caller acts as the fallback.
            switch (enContType)
            {
                case MidDefs.EnContType.EnContType_BankM:
                    sType = "Bank Select(MSB)";
                    break;

                case MidDefs.EnContType.EnContType_ModM:
                    sType = "Modulation";
                    break;

                case MidDefs.EnContType.EnContType_BreM:
                    sType = "Breth Controller";
                    break;

                case MidDefs.EnContType.EnContType_FootM:
                    sType = "Foot Controller";
                    break;

                case MidDefs.EnContType.EnContType_PortM:
                    sType = "Potamento Time";
                    break;

                case MidDefs.EnContType.EnContType_DataM:
                    sType = "Data Entry(MSB)";
                    break;

                case MidDefs.EnContType.EnContType_VolM:
                    sType = "Volume";
                    break;

                case MidDefs.EnContType.EnContType_BalaM:
                    sType = "Balance";
                    break;

                case MidDefs.EnContType.EnContType_PanM:
                    sType = "Panpot";
                    break;

                case MidDefs.EnContType.EnContType_ExM:
                    sType = "Expression";
                    break;

                case MidDefs.EnContType.EnContType_Effect1M:
                    sType = "Effect Control 1";
                    break;

                case MidDefs.EnContType.EnContType_Effect2M:
                    sType = "Effect Control 2";
                    break;

                case MidDefs.EnContType.EnContType_Gene1M:
                    sType = "General Controller1";
                    break;

                case MidDefs.EnContType.EnContType_Gene2M:
                    sType = "General Controller2";
                    break;

                case MidDefs.EnContType.EnContType_Gene3M:
                    sType = "General Controller3";
                    break;

                case MidDefs.EnContType.EnContType_Gene4M:
                    sType = "General Controller4";
                    break;

                case MidDefs.EnContType.EnContType_BankL:
                    sType = "Bank Select(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_ModL:
                    sType = "Modulation(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_BreL:
                    sType = "Breth Controller(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_FootL:
                    sType = "Foot Controller(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_PortL:
                    sType = "Potamento Time(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_DataL:
                    sType = "Data Entry(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_VolL:
                    sType = "Volume(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_BaraL:
                    sType = "Balance Control(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_PanL:
                    sType = "Panpot(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_ExL:
                    sType = "Expression(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_Effect1L:
                    sType = "Effect Control 1(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_Effect2L:
                    sType = "Effect Control 2(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_Gene1L:
                    sType = "General Controller1(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_Gene2L:
                    sType = "General Controller2(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_Gene3L:
                    sType = "General Controller3(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_Gene4L:
                    sType = "General Controller4(LSB)";
                    break;

                case MidDefs.EnContType.EnContType_Hold:
                    sType = "Hold1";
                    break;

                case MidDefs.EnContType.EnContType_PortS:
                    sType = "Portamento";
                    break;

                case MidDefs.EnContType.EnContType_SosT:
                    sType = "Sostenuto";
                    break;

                case MidDefs.EnContType.EnContType_SoftP:
                    sType = "Soft Pedal";
                    break;


                case MidDefs.EnContType.EnContType_Legato:
                    sType = "Legato Footswitch";
                    break;

                case MidDefs.EnContType.EnContType_Hold2:
                    sType = "Hold2";
                    break;

                case MidDefs.EnContType.EnContType_Sound:
                    sType = "Sound Variation";
                    break;

                case MidDefs.EnContType.EnContType_Timbre:
                    sType = "Timbre/Harmonic Intensity";
                    break;

                case MidDefs.EnContType.EnContType_Release:
                    sType = "Release Time";
                    break;

                case MidDefs.EnContType.EnContType_Attack:
                    sType = "Attack Time";
                    break;

                case MidDefs.EnContType.EnContType_Bright:
                    sType = "Brightness";
                    break;

                case MidDefs.EnContType.EnContType_Decay:
                    sType = "Decay Time";
                    break;

                case MidDefs.EnContType.EnContType_VibRate:
                    sType = "Vibrato Rate";
                    break;

                case MidDefs.EnContType.EnContType_VibDepth:
                    sType = "Vibrato Depth";
                    break;

                case MidDefs.EnContType.EnContType_VibDelay:
                    sType = "Vibrato Delay";
                    break;

                case MidDefs.EnContType.EnContType_Gene5:
                    sType = "General Controller5";
                    break;

                case MidDefs.EnContType.EnContType_Gene6:
                    sType = "General Controller6";
                    break;

                case MidDefs.EnContType.EnContType_Gene7:
                    sType = "General Controller7";
                    break;

                case MidDefs.EnContType.EnContType_Gene8:
                    sType = "General Controller8";
                    break;

                case MidDefs.EnContType.EnContType_PortC:
                    sType = "Portamento Control";
                    break;


                case MidDefs.EnContType.EnContType_Rev:
                    sType = "Reverb";
                    break;

                case MidDefs.EnContType.EnContType_Tre:
                    sType = "Tremolo";
                    break;

                case MidDefs.EnContType.EnContType_Cho:
                    sType = "Chorus";
                    break;

                case MidDefs.EnContType.EnContType_Var:
                    sType = "Celeste";
                    break;

                case MidDefs.EnContType.EnContType_Fei:
                    sType = "Phaser";
                    break;

                case MidDefs.EnContType.EnContType_Inc:
                    sType = "Data Increment";
                    break;

                case MidDefs.EnContType.EnContType_Dec:
                    sType = "Data Decrement";
                    break;

                case MidDefs.EnContType.EnContType_NRPNL:
                    sType = "NRPN(L)";
                    break;

                case MidDefs.EnContType.EnContType_NRPNM:
                    sType = "NRPN(M)";
                    break;

                case MidDefs.EnContType.EnContType_RPNL:
                    sType = "RPN(L)";
                    break;

                case MidDefs.EnContType.EnContType_RPNM:
                    sType = "RPN(M)";
                    break;

                case MidDefs.EnContType.EnContType_Off:
                    sType = "Note Off";
                    break;

                case MidDefs.EnContType.EnContType_Reset:
                    sType = "Reset";
                    break;

                case MidDefs.EnContType.EnContType_Local:
                    sType = "Local Control";
                    break;

                case MidDefs.EnContType.EnContType_AllNOff:
                    sType = "All Note Off";
                    break;
            }
        }

        //----------------------------------------
        //
        // Type文字列、Data文字列をセット
        //
        //　＊Type文字列、Data文字列はTrans坦写時の
        //　　確認時でのみ使用しNoteOffは除く。
        //
        //----------------------------------------
        public override void getTypeStr(ref string sType, ref string sData)
        {
            // NoteOff and any unlisted type fall through without touching sType or sData.
            switch (_enChType)
            {
                case MidDefs.EnChType.EnChType_NoteOn:
                    sType = "Note";
                    sData = _getNoteStr();
                    break;

                case MidDefs.EnChType.EnChType_Poly:
                    sType = "Polyphonic";
                    sData = string.Format("{0} {1}", _usNote, _usPressure);
                    break;

                case MidDefs.EnChType.EnChType_Control:
                    _setContTypeStr(ref sType, ref sData);
                    break;

                case MidDefs.EnChType.EnChType_Change:
                    sType = "Program Change";
                    // Channel index 9 is MIDI channel 10, which General MIDI reserves for
                    // percussion, so the program number is shown as a drum set name instead of an
                    // instrument name.
                    if (_usChannelNo == 9)
                    {
                        sData = MidNoteColor.getDrumSetStr((byte)_usProgramChange);
                    }
                    else
                    {
                        sData = MidNoteColor.getNoteColorStr((byte)_usProgramChange);
                    }
                    break;

                case MidDefs.EnChType.EnChType_Pressure:
                    sType = "Pressure";
                    sData = string.Format("{0}", _usPressure);
                    break;

                case MidDefs.EnChType.EnChType_Pitch:
                    sType = "Pitch Bend";
                    sData = string.Format("{0}", _sPitch);
                    break;
           }
        }

        //----------------------------------------
        //
        // Note文言取得
        //
        //----------------------------------------
        string _getNoteStr()
        {
            MidMetaData oMidMetaData = null;

            // Without a DawFile, or when getArti finds nothing at this event's time, the note is
            // spelled with sArtiNum 0 and isMinor false.
            if (_oDawFile != null)
            {
                oMidMetaData = _oDawFile.getArti(_lTime);
            }

            short sArtiNum = 0;
            bool  isMinor = false;
            if (oMidMetaData != null)
            {
                sArtiNum = oMidMetaData._sArtiNum;
                isMinor = oMidMetaData._isMinor;
            }

            // ComUtil.getIsSharp picks sharp or flat spelling from those two values and the note;
            // getNoteValue then fills in the name and octave.
            bool isSharp = ComUtil.getIsSharp(sArtiNum, isMinor, _usNote);
            string sName = "";
            int iOctave = 0;
            bool isNatural = false;

            ComUtil.getNoteValue(_usNote, isSharp, false, ref isNatural, ref sName, ref iOctave);

            // Example: name C, octave 4 and velocity 100 give ♪C4 v100.
            return string.Format("♪{0}{1} v{2}", sName, iOctave, _usVelocity);
        }

        //----------------------------------------
        //
        // コントローラのタイプ＆データ値文言の取得
        //
        //----------------------------------------
        void _setContTypeStr(ref string sType, ref string sData)
        {
            // sType comes from the shared controller table and sData is the controller value in
            // decimal.
            getContTypeStr(_enContType, ref sType);
            sData = string.Format("{0}", _usContValue);
        }

        //----------------------------------------
        //
        // MidドデータからMLGドデータに変換
        //
        //----------------------------------------
        public override void unpack(MidDefs.EnFileType enFileType)
        {
            // Each case reads _bDataBytes, so it must already hold at least as many bytes as
            // getLength gives for the type. Types with no case leave every field untouched.
            switch (_enChType)
            {
                case MidDefs.EnChType.EnChType_NoteOff:
                case MidDefs.EnChType.EnChType_NoteOn:
                    _unpackNote(enFileType);
                    break;

                case MidDefs.EnChType.EnChType_Poly:
                    _unpackPoly();
                    break;

                case MidDefs.EnChType.EnChType_Control:
                    _unpackControl();
                    break;

                case MidDefs.EnChType.EnChType_Pressure:
                    _unpackPressure();
                    break;

                case MidDefs.EnChType.EnChType_Pitch:
                    _unpackPitch();
                    break;

                case MidDefs.EnChType.EnChType_Change:
                    _unpackChange();
                    break;

                case MidDefs.EnChType.EnChType_LGNoteOn:
                    _unpackLGNote();
                    break;

            }
        }

        //----------------------------------------
        //
        // MLGドデータからMidドデータに変換
        //
        //----------------------------------------
        public override byte[] pack(MidDefs.EnFileType enFileType)
        {
            // Each case rebuilds _bDataBytes from the current fields and replaces any previous
            // bytes.
            switch (_enChType)
            {
                case MidDefs.EnChType.EnChType_NoteOff:
                case MidDefs.EnChType.EnChType_NoteOn:
                    _packNote(enFileType);
                    break;

                case MidDefs.EnChType.EnChType_Poly:
                    _packPoly();
                    break;

                case MidDefs.EnChType.EnChType_Control:
                    _packControl();
                    break;

                case MidDefs.EnChType.EnChType_Pressure:
                    _packPressure();
                    break;

                case MidDefs.EnChType.EnChType_Pitch:
                    _packPitch();
                    break;

                case MidDefs.EnChType.EnChType_Change:
                    _packChange();
                    break;

                case MidDefs.EnChType.EnChType_LGNoteOn:
                    _packLGNote();
                    break;

            }

            // The result is the status byte followed by the data bytes. For a type no case
            // handles, the existing _bDataBytes is reused as it is, and when it is null only the
            // status byte is returned.
            byte[] tDataBytes = null;
            if  (_bDataBytes != null)
            {
                tDataBytes = new byte[_bDataBytes.Length + 1];
                if  (_enChType != MidDefs.EnChType.EnChType_LGNoteOn)
                {
                    // Channel types keep their kind in the high nibble (setShortMsg recovers it
                    // with & 0xF0) and the channel in the low nibble; a type value of 0x90 with
                    // channel 2 gives 0x92.
                    tDataBytes[0] = (byte)((byte)_enChType | (byte)_usChannelNo);
                }
                else 
                {
                    // LGNoteOn carries its channel in data byte 0 instead, so the status byte is
                    // the bare type.
                    tDataBytes[0] = (byte)_enChType;
                }
                _bDataBytes.CopyTo(tDataBytes, 1);
            }
            else 
            {
                tDataBytes = new byte[1];
                tDataBytes[0] = (byte)((byte)_enChType | (byte)_usChannelNo);
            }

            return tDataBytes;
        }

        //----------------------------------------
        //
        // midiデータをuint値に変更
        //
        //----------------------------------------
        public uint getShortMsg()
        {
            // Always packed as Mid, so a NoteOn never carries gate bytes here.
            byte[] tData = pack(MidDefs.EnFileType.EnFileType_Mid);
            byte[] tDataTemp = new byte[4];

            // Bytes are placed from low to high and BitConverter reads them in machine byte order.
            // On a little-endian machine, status 0x92, note 0x3C and velocity 0x64 become
            // 0x00643C92. Bytes not filled stay zero.
            for (int iPos = 0; iPos < tData.Length; iPos++)
            {
                tDataTemp[iPos] = tData[iPos];
            }

            return BitConverter.ToUInt32(tDataTemp, 0);
        }

        //----------------------------------------
        //
        // uint値から設定する
        //
        //----------------------------------------
        public void setShortMsg(int iMsg)
        {
            byte[] bTemp = BitConverter.GetBytes(iMsg);
            // The lowest byte is the status, and only its high nibble is kept as the type.
            _enChType = (MidDefs.EnChType)(bTemp[0] & 0xF0);

            // The data length comes from getLength for the Mid format, e.g. 2 for Control and 1
            // for Change. A type getLength does not know gives an empty array.
            _bDataBytes = new byte[getLength(_enChType, MidDefs.EnFileType.EnFileType_Mid)];
            for  (int iPos = 0; iPos < _bDataBytes.Length; iPos++)
            {
                // The guard stops reading past the four bytes of the int, so at most three data
                // bytes are taken.
                if  (iPos + 1 < bTemp.Length)
                {
                    _bDataBytes[iPos] = bTemp[iPos + 1];
                }
            }

            // Decodes the copied bytes into the typed fields.
            unpack(MidDefs.EnFileType.EnFileType_Mid);
        }

        //----------------------------------------
        //
        // Noteを展開
        //
        //----------------------------------------
        void _unpackNote(MidDefs.EnFileType enFileType)
        {
            // Masking with 0x7F keeps only the 7 data bits of each byte.
            _usNote = (ushort)(_bDataBytes[0] & 0x7F);
            _usVelocity = (ushort)(_bDataBytes[1] & 0x7F);

            // Only an Mlg NoteOn has the two gate bytes; NoteOff events and Mid notes keep their
            // current _usGate.
            if  (enFileType == MidDefs.EnFileType.EnFileType_Mlg && _enChType == MidDefs.EnChType.EnChType_NoteOn)
            {
                List<byte> tLenBytes = new List<byte>(2);

                // The gate bytes reach ComUtil.getSmfLength in reverse of their stored order, byte
                // 3 first, matching the order in which _packNote writes them.
                tLenBytes.Add(_bDataBytes[3]);
                tLenBytes.Add(_bDataBytes[2]);
                _usGate = (ushort)ComUtil.getSmfLength(tLenBytes);
            }
        }

        //----------------------------------------
        //
        // Uniq NoteOnを展開
        //
        //----------------------------------------
        void _unpackLGNote()
        {
            // LGNoteOn layout: channel, note and velocity, each masked to 7 bits, followed by tone
            // area and note level taken as whole bytes.
            _usChannelNo = (ushort)(_bDataBytes[0] & 0x7F);
            _usNote = (ushort)(_bDataBytes[1] & 0x7F);
            _usVelocity = (ushort)(_bDataBytes[2] & 0x7F);
            _enToneArea = (LGTheoryDefs.EnToneArea)_bDataBytes[3];
            _usNoteLevel = (ushort)(_bDataBytes[4]);
        }

        //----------------------------------------
        //
        // Noteをパック
        //
        //----------------------------------------
        void _packNote(MidDefs.EnFileType enFileType)
        {
            // The array size agrees with getLength: 4 for an Mlg NoteOn, 2 otherwise.
            if  (enFileType == MidDefs.EnFileType.EnFileType_Mlg && _enChType == MidDefs.EnChType.EnChType_NoteOn)
            {
                _bDataBytes = new byte[4];
            }
            else 
            {
                _bDataBytes = new byte[2];
            }
            _bDataBytes[0] = (byte)_usNote;
            _bDataBytes[1] = (byte)_usVelocity;

            if  (enFileType == MidDefs.EnFileType.EnFileType_Mlg && _enChType == MidDefs.EnChType.EnChType_NoteOn)
            {
                byte[] bLenBytes = null;

                // ComUtil.getSmfLenByte encodes the gate. A two-byte result is stored reversed,
                // with its second byte at position 2 and its first at 3. A one-byte result goes to
                // position 2 with position 3 zeroed. Every byte is masked to 7 bits.
                bLenBytes = ComUtil.getSmfLenByte(_usGate);
                if  (bLenBytes.Length > 1)
                {
                    _bDataBytes[2] = (byte)(bLenBytes[1] & 0x7F);
                    _bDataBytes[3] = (byte)(bLenBytes[0] & 0x7F);
                }
                else 
                {
                    _bDataBytes[2] = (byte)(bLenBytes[0] & 0x7F);
                    _bDataBytes[3] = 0;
                }
            }
        }

        //----------------------------------------
        //
        // Lg NoteOnをパック
        //
        //----------------------------------------
        void _packLGNote()
        {
            // The layout mirrors _unpackLGNote: channel, note, velocity, tone area and note level
            // in bytes 0 to 4.
            _bDataBytes = new byte[6];
            _bDataBytes[0] = (byte)_usChannelNo;
            _bDataBytes[1] = (byte)_usNote;
            _bDataBytes[2] = (byte)_usVelocity;
            _bDataBytes[3] = (byte)_enToneArea;
            _bDataBytes[4] = (byte)_usNoteLevel;
        }

        //----------------------------------------
        //
        // Polyを展開
        //
        //----------------------------------------
        void _unpackPoly()
        {
            _usNote = (ushort)(_bDataBytes[0] & 0x7F);
            _usPressure = (ushort)(_bDataBytes[1] & 0x7F);
        }

        //----------------------------------------
        //
        // Polyをパック
        //
        //----------------------------------------
        void _packPoly()
        {
            _bDataBytes = new byte[2];
            _bDataBytes[0] = (byte)_usNote;
            _bDataBytes[1] = (byte)_usPressure;
        }

        //----------------------------------------
        //
        // Controlを展開
        //
        //----------------------------------------
        void _unpackControl()
        {
            // The controller number goes through the property so that _enSbType is updated as
            // well.
            _enContType = (MidDefs.EnContType)(_bDataBytes[0] & 0x7F);
            _usContValue = (ushort)(_bDataBytes[1] & 0x7F);
        }

        //----------------------------------------
        //
        // Controlをパック
        //
        //----------------------------------------
        void _packControl()
        {
            _bDataBytes = new byte[2];
            _bDataBytes[0] = (byte)_enContType;
            _bDataBytes[1] = (byte)_usContValue;
        }

        //----------------------------------------
        //
        // Pressureを展開
        //
        //----------------------------------------
        void _unpackPressure()
        {
            _usPressure = (ushort)(_bDataBytes[0] & 0x7F);
        }

        //----------------------------------------
        //
        // Pressureをパック
        //
        //----------------------------------------
        void _packPressure()
        {
            _bDataBytes = new byte[1];
            _bDataBytes[0] = (byte)(_usPressure);
        }

        //----------------------------------------
        //
        // Pitchを展開
        //
        //----------------------------------------
        void _unpackPitch()
        {
            // Data byte 1 is passed to ComUtil.getSmfLength ahead of data byte 0.
            List<byte> tPitchBytes = new List<byte>(2);

            tPitchBytes.Add(_bDataBytes[1]);
            tPitchBytes.Add(_bDataBytes[0]);
            _sPitch = (short)ComUtil.getSmfLength(tPitchBytes);
            // Recentres on zero: a decoded 0x2000 (8192) becomes 0, and a decoded 0 becomes -8192.
            _sPitch -= (short)0x2000;
        }

        //----------------------------------------
        //
        // Pitchをパック
        //
        //----------------------------------------
        void _packPitch()
        {
            _bDataBytes = new byte[2];

            // Adds the centre back before encoding, so 0 becomes 0x2000. The bytes are then stored
            // reversed and masked to 7 bits, as with the gate in _packNote.
            byte[] tPitch = ComUtil.getSmfLenByte(_sPitch + 0x2000);
            if (tPitch.Length > 1)
            {
                _bDataBytes[0] = (byte)(tPitch[1] & 0x7F);
                _bDataBytes[1] = (byte)(tPitch[0] & 0x7F);
            }
            else 
            {
                _bDataBytes[0] = (byte)(tPitch[0] & 0x7F);
                _bDataBytes[1] = 0;
            }
        }

        //----------------------------------------
        //
        // Changeを展開
        //
        //----------------------------------------
        void _unpackChange()
        {
            _usProgramChange = (ushort)(_bDataBytes[0] & 0x7F);
        }

        //----------------------------------------
        //
        // Changeをパック
        //
        //----------------------------------------
        void _packChange()
        {
            _bDataBytes = new byte[1];
            _bDataBytes[0] = (byte)_usProgramChange;
        }

        //----------------------------------------
        //
        // iTypeからデータサイズを算出
        //
        //----------------------------------------
        static public int getLength(MidDefs.EnChType enChType, MidDefs.EnFileType enFileType)
        {
            // Types matched by no branch give 0.
            int iLen = 0;

            // The Mlg NoteOn test comes first because NoteOn also belongs to the two-byte group
            // below.
            if (enFileType == MidDefs.EnFileType.EnFileType_Mlg && enChType == MidDefs.EnChType.EnChType_NoteOn)
            {
                iLen = 4;
            }
            else if ((enChType == MidDefs.EnChType.EnChType_NoteOn) || 
                     (enChType == MidDefs.EnChType.EnChType_NoteOff) || 
                     (enChType == MidDefs.EnChType.EnChType_Poly) || 
                     (enChType == MidDefs.EnChType.EnChType_Control) ||
                     (enChType == MidDefs.EnChType.EnChType_Pitch))
            {
                iLen = 2;
            }
            else if ((enChType == MidDefs.EnChType.EnChType_Change) || 
                     (enChType == MidDefs.EnChType.EnChType_Pressure))
            {
                iLen = 1;

            }
            else if (enChType == MidDefs.EnChType.EnChType_LGNoteOn)
            {
                // LGNoteOn counts six data bytes, matching the array _packLGNote allocates.
                iLen = 6;
            }
            return iLen;
        }
    }
}
