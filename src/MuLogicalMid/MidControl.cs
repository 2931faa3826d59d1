using MuLogical;
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace MuLogicalMid
{

    /// <summary>
    /// This class wraps the winmm MIDI functions. Each instance holds one output handle and one
    /// input handle, each guarded by its own open flag.
    /// </summary>
    public class MidControl
    {
        /// <summary>
        /// MIDI入力通知の型
        /// </summary>
        enum EnMidInput : int
        {
            /// <summary>
            /// デバイスがオープンされた通知の型
            /// </summary>
            MIM_OPEN = 0x3C1,
            /// <summary>
            /// デバイスがクローズされた通知の型
            /// </summary>
            MIM_CLOSE = 0x3C2,
            /// <summary>
            /// 短いMIDIメッセージを受け取ったことを通知する型
            /// </summary>
            MIM_DATA = 0x3C3,
            /// <summary>
            /// 長いMIDIメッセージを受け取ったことを通知する型
            /// </summary>
            MIM_LONGDATA = 0x3C4,
            /// <summary>
            /// 無効な短いMIDIメッセージを受け取ったことを通知する型
            /// </summary>
            MIM_ERROR = 0x3C5,
            /// <summary>
            /// 無効な長いMIDIメッセージを受け取ったことを通知する型
            /// </summary>
            MIM_LONGERROR = 0x3C6,
        }

        /// <summary>
        /// MIDIメッセージのバッファ情報を格納する構造体。
        /// </summary>
        public struct MIDIHDR
        {
            /// <summary>
            /// The field order and types follow the native MIDIHDR layout. Marshal.SizeOf of this
            /// struct is passed as the header size, so reordering or retyping fields changes what
            /// the driver reads.
            /// </summary>
            public IntPtr lpData;           //midiInPrepareHeader関数でpinするByte配列の先頭アドレス
            public UInt32 dwBufferLength;   //lpDataが指し示すByte配列のバッファ長
            public UInt32 dwBytesRecorded;  //lpDataが指し示すByte配列のバッファに実際に書き込まれたデータの長さを格納する
            public System.UIntPtr dwUser;   //ユーザー定義データ
            public UInt32 dwFlags;          //longﾃﾞｰﾀの有無などを格納する
            public IntPtr lpNext;           //このストラクチャは未使用なNULLを入れておく
            public IntPtr reserved;         //リザーブ領域を確保
            public UInt32 dwOffset;         //オフセット
            public UIntPtr dwReserved;      //リザーブ領域を確保
        }

        /// <summary>
        /// MIDIHDR構造体中のdwFlagsメンバが取りうるフラグ。
        /// </summary>
        enum EnMidiHdrFlag : int
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0x00000001,
            /// <summary>
            /// 完了したバッファ
            /// </summary>
            Done = 0x00000002,
            /// <summary>
            /// 準備済み
            /// </summary>
            Prepared = 0x00000003,
            /// <summary>
            /// キューに入っている
            /// </summary>
            InQueue = 0x00000004
        }

        // 取得した機器情報を格納する構造体
        private struct MIDIINCAPS
        {
            public UInt16 wMid;
            public UInt16 wPid;
            public UInt32 vDriverVersion;

            /// <summary>
            /// The device name is marshalled as a fixed 32-character inline string, which matches
            /// the native fixed-size name field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
            public UInt32 dwSupport;
        }

        private struct MIDIOUTCAPS
        {
            public UInt16 wMid;
            public UInt16 wPid;
            public UInt32 vDriverVersion;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
            public UInt16 wTechnology;
            public UInt16 wVoices;
            public UInt16 wNotes;
            public UInt16 wChannelMask;
            public UInt32 dwSupport;
        }

        /// <summary>
        /// This flag tells midiInOpen that the callback argument is a function pointer invoked for
        /// input notifications.
        /// </summary>
        private static int CALLBACK_FUNCTION = 0x00030000;

        /// <summary>
        /// 使用可能なMIDIアウトデバイスの数を取得します。
        /// </summary>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutGetNumDevs();

        /// <summary>
        /// 使用可能なMIDIインデバイスの数を取得します。
        /// </summary>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInGetNumDevs();

        /// <summary>
        /// デバイスの情報を取得します。
        /// </summary>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInGetDevCaps(UInt32 iIDNum, out MIDIINCAPS lpMidiInCaps, int iSize);

        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutGetDevCaps(UInt32 iIDNum, out MIDIOUTCAPS lpMidiOutCaps, int iSize);

        /// <summary>
        /// 指定したデバイスを、MIDI入力用としてオープンする。
        /// </summary>
        /// <param name="uiInDevId"></param>
        /// <param name="iIDNum"></param>
        /// <param name="dwCallback"></param>
        /// <param name="dwCallbackInstance"></param>
        /// <param name="dwFlags"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInOpen(ref UInt32 uiInDevId, int iIDNum, delegateMidInProc dwCallback, int dwCallbackInstance, int dwFlags);


        /// <summary>
        /// 指定したデバイスを、MIDI出力用としてオープンする。
        /// </summary>
        /// <param name="uiOutDevId"></param>
        /// <param name="iIDNum"></param>
        /// <param name="dwCallback"></param>
        /// <param name="dwCallbackInstance"></param>
        /// <param name="dwFlags"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutOpen(ref UInt32 uiOutDevId, int iIDNum, delegateMidOutProc dwCallback, int dwCallbackInstance, int dwFlags);

        /// <summary>
        /// MIDI出力に短いメッセージを送る。
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <param name="dwMsg"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutShortMsg(UInt32 uiDevId, UInt32 dwMsg);

        /// <summary>
        /// MIDI出力デバイスにメッセージを送信するためのデータを用意する
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <param name="lpMidiOutHdr"></param>
        /// <param name="uiSize"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutPrepareHeader(UInt32 uiDevId, ref MIDIHDR lpMidiOutHdr, UInt32 uiSize);

        /// <summary>
        /// MIDI出力用のMIDIHDRを解放する
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <param name="lpMidiOutHdr"></param>
        /// <param name="uiSize"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutUnprepareHeader(UInt32 uiDevId, ref MIDIHDR lpMidiOutHdr, UInt32 uiSize);

        /// <summary>
        /// MIDI出力デバイスに長いメッセージを送信する
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <param name="lpMidiOutHdr"></param>
        /// <param name="uiSize"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutLongMsg(UInt32 uiDevId, ref MIDIHDR lpMidiOutHdr, UInt32 uiSize);

        /// <summary>
        /// MIDI入力用のMIDIHDRを準備する。
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <param name="lpMidiInHdr"></param>
        /// <param name="uiSize"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInPrepareHeader(UInt32 uiDevId, ref MIDIHDR lpMidiInHdr, UInt32 uiSize);

        /// <summary>
        /// Unprepares a buffer that was previously prepared using the midiInPrepareHeader function.
        /// This function is the complementary function to midiInPrepareHeader.
        /// It needs to be called after MIM_LONGDATA messages are received, or after
        /// midiInAddBuffer returns an error, if the application intends to free or reuse
        /// the buffer.An application should not attempt to free or reuse a buffer before
        /// this function is called.
        /// 
        /// midiInPrepareHeader関数で記録された領域を解放する。(midiInStopで停止した後に実行する。)
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <param name="lpMidiInHdr"></param>
        /// <param name="uiSize"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInUnprepareHeader(UInt32 uiDevId, ref MIDIHDR lpMidiInHdr, UInt32 uiSize);

        /// <summary>
        /// Sends a buffer to the device driver that contains empty data blocks
        /// ready to be filled.The device driver will fill the buffer with MIDI data.
        /// The function returns immediately after queuing the buffer; filling occurs
        /// asynchronously.You can send several buffers ( midiInAddBuffer) to the
        /// device driver at any one time. When input is stopped, any buffers left in
        /// the queue will be sent to the callback function.
        /// 
        /// MIDIHDRのbufferにデータを記録する領域を登録する。(この関数を実行しなければ、記録されない。)
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <param name="lpMidiInHdr"></param>
        /// <param name="uiSize"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInAddBuffer(UInt32 uiDevId, ref MIDIHDR lpMidiInHdr, UInt32 uiSize);

        /// <summary>
        /// Resets the specified MIDI input device. It resets the input device's MIDI input queue
        /// and marks all pending buffers as being done. Pending buffers are sent to the callback function.
        /// 
        /// それまでの記録を停止して、停止地点をリセットする。
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInReset(UInt32 uiDevId);

        /// <summary>
        /// Closes the specified MIDI input device.Any pending input buffers are marked as done
        /// and returned to the application; after this function is called, the device handle is
        /// no longer valid.
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInClose(UInt32 uiDevId);

        /// <summary>
        /// Starts MIDI input on the specified MIDI input device.
        /// 
        /// 記録を開始する。
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInStart(UInt32 uiDevId);

        /// <summary>
        /// Stops MIDI input on the specified MIDI input device. If any system-exclusive
        /// buffers are in the queue, the current buffer is marked as done and
        /// the MIM_LONGDATA callback is performed; the callback may be
        /// performed for other pending buffers as well. Any pending buffers
        /// remain in the queue and may be returned to the application when midiInReset is called.
        /// 
        /// 記録を停止する。
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInStop(UInt32 uiDevId);

        /// <summary>
        /// 指定したMIDI出力デバイスのクローズ
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutClose(UInt32 uiDevId);

        /// <summary>
        /// 指定したMIDIデバイスのmidiOutメッセージキューのリセット
        /// </summary>
        /// <param name="uiDevId"></param>
        /// <returns></returns>
        [DllImport("Winmm.dll")]
        private static extern UInt32 midiOutReset(UInt32 uiDevId);

        #region デリゲート宣言
        /// <summary>
        /// The second parameter receives the notification type (the MIM_ values above), not a
        /// window handle.
        /// </summary>
        private delegate void delegateMidInProc(IntPtr hmo, UInt32 hwnd, int dwInstance, int dwParam1, int dwParam2);
        private delegate void delegateMidOutProc(IntPtr hmo, UInt32 hwnd, int dwInstance, int dwParam1, int dwParam2);
        #endregion

        //-------------------------------------------------------
        #region *プロパティ
        private ComPlayControlMgr _oParent;
        /// <summary>
        /// The delegate is kept in a field so that the garbage collector cannot reclaim it while
        /// winmm still holds the function pointer made from it.
        /// </summary>
        private delegateMidInProc _mMidInProc;
        private MIDIHDR _InMh;
        private GCHandle _inDataHandle;
        private UInt32 _uiOutDevId;
        private UInt32 _uiInDevId;
        private bool _isOutDevOpen = false;
        private bool _isInDevOpen = false;

        /// <summary>
        /// 使用可能なMIDIデバイスの数を取得し、プロパティに格納しておく。
        /// </summary>
        public static int _iOutDevNum = (int)midiOutGetNumDevs();
        /// <summary>
        /// Both device counts are read once, when the type is initialised. Devices attached later
        /// are not counted until the process restarts.
        /// </summary>
        public static int _iInDevNum = (int)midiInGetNumDevs();
        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="oParent"></param>
        public MidControl(ComPlayControlMgr oParent)
        {
            _oParent = oParent;
            // The 512-byte input buffer is pinned for the object's lifetime. lpData holds its raw
            // address, so the array must not move while the driver may write to it.
            _inDataHandle = GCHandle.Alloc(new byte[512], GCHandleType.Pinned);
            _InMh = new MIDIHDR();
            _InMh.lpData = _inDataHandle.AddrOfPinnedObject();
            // This must equal the pinned array's length, or the driver could write past it.
            _InMh.dwBufferLength = 512;

            // The delegate is created once and reused on every open. inDeviceOpen passes this same
            // instance to winmm.
            _mMidInProc = new delegateMidInProc(MidInProc);

        }
        ~MidControl()
        {
            _inDataHandle.Free();
        }


        #region #####デバイス情報取得
        /// <summary>
        /// 指定したIDの、MIDI出力デバイスの名称を取得する。
        /// </summary>
        /// <param name="iIDNum"></param>
        /// <returns></returns>
        public static string getMIDIOutDeviceName(int iIDNum)
        {
            MIDIOUTCAPS _outcaps = new MIDIOUTCAPS();
            // The IDs valid here run from 0 to _iOutDevNum - 1.
            UInt32 rvMidiIn = midiOutGetDevCaps((UInt32)iIDNum, out _outcaps, Marshal.SizeOf(typeof(MIDIOUTCAPS)));
            return _outcaps.szPname; 
        }

        /// <summary>
        /// 指定したIDの、MIDI入力デバイスの名称を取得する。
        /// </summary>
        /// <param name="iIDNum"></param>
        /// <returns></returns>
        public static string getMIDIInDeviceName(int iIDNum)
        {
            MIDIINCAPS _incaps = new MIDIINCAPS();
            UInt32 rvMidiIn = midiInGetDevCaps((UInt32)iIDNum, out _incaps, Marshal.SizeOf(typeof(MIDIINCAPS)));
            return _incaps.szPname;
        }
        #endregion

        /// <summary>
        /// OutDeviceを開く：それまでに開かれていなかった場合のみ、MIDI OUTを実行する。
        /// </summary>
        /// <param name="iIDNum"></param>
        /// <returns></returns>
        public bool outDeviceOpen(int iIDNum)
        {
            // When the output is already open, this returns true without opening iIDNum. The
            // earlier device stays in use.
            if (!_isOutDevOpen)
            {
                // The output is opened with no callback and no flags, so completion is seen only
                // through the header flags polled in sendLongMessage.
                UInt32 iRet = midiOutOpen(ref _uiOutDevId, iIDNum, null, 0, 0);
                if (iRet == 0)
                {
                    _isOutDevOpen = true;
                    return true;
                }
                else { return false; }
            }
            return true;
        }

        /// <summary>
        /// InDeviceを開き、記録を開始させる。
        /// </summary>
        /// <param name="iIDNum"></param>
        /// <returns></returns>
        public bool inDeviceOpen(int iIDNum)
        {
            // As with output, an already open input is kept and reported as success, even for a
            // different ID.
            if (!_isInDevOpen)
            {
                // The callback fires on a winmm thread, not the UI thread. Recording starts only
                // after the open succeeds.
                UInt32 iRet = midiInOpen(ref _uiInDevId, iIDNum, _mMidInProc, 0, CALLBACK_FUNCTION);
                if (iRet == 0)
                {
                    _isInDevOpen = true;
                    recordStart();
                    return true;
                }
                else { return false; }
            }
            return true;
        }

        /// <summary>
        /// 記録のコールバック：dwParam1にmidiのbyteデータが入っている。
        /// </summary>
        /// <param name="hmo"></param>
        /// <param name="hwnd"></param>
        /// <param name="dwInstance"></param>
        /// <param name="dwParam1"></param>
        /// <param name="dwParam2"></param>
        private void MidInProc(IntPtr hmo, UInt32 hwnd, int dwInstance, int dwParam1, int dwParam2)
        {
            try
            {
                // Only short messages are forwarded. Open, close, long-data and error
                // notifications are ignored here.
                if (hwnd == (int)EnMidInput.MIM_DATA)
                {
                    // 0xFE (active sensing) and 0xF8 (timing clock) are single-byte messages. The
                    // packed value equals them only when nothing else is in it, so they are the
                    // only messages dropped.
                    if (dwParam1 != 0xFE && dwParam1 != 0xF8)
                    {
                        // dwParam1 carries the packed short message: status in the low byte, then
                        // up to two data bytes.
                        _oParent.recordDataCallback(dwParam1);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception must not escape into the native callback, so it is caught and
                // handed to the common handler.
                ComOperation.exception(e);
            }
        }

        /// <summary>
        /// 短いメッセージの送信
        /// </summary>
        /// <param name="uiMsg"></param>
        public void sendShortMessage(uint uiMsg)
        {
            // The message is packed status byte lowest, e.g. 0x00403C90 is status 0x90 with data
            // 0x3C and 0x40.
            midiOutShortMsg(_uiOutDevId, uiMsg);
        }

        /// <summary>
        /// 長いメッセージの送信
        /// </summary>
        /// <param name="bMsgs"></param>
        public void sendLongMessage(byte[] bMsgs)
        {
            MIDIHDR oMidiHdr = new MIDIHDR();
            // The array stays pinned until the finally block, so the address given to the driver
            // remains valid through prepare, send and unprepare.
            GCHandle hData = GCHandle.Alloc(bMsgs, GCHandleType.Pinned);    //MIDIHDRのlpDataに使用するMIDIメッセージのバイト配列をハンドルする。
            try
            {
                oMidiHdr.lpData = hData.AddrOfPinnedObject();  //MIDIHDRのlpDataに使用するMIDIメッセージのバイト配列
                oMidiHdr.dwBufferLength = (uint)bMsgs.Length;  //メッセージの長さ
                oMidiHdr.dwFlags = 0;
                if (midiOutPrepareHeader(_uiOutDevId, ref oMidiHdr, (UInt32)Marshal.SizeOf(oMidiHdr)) != 0)   //ストリーミングバッファ初期化
                {
                    return;
                }
                if (midiOutLongMsg(_uiOutDevId, ref oMidiHdr, (UInt32)Marshal.SizeOf(oMidiHdr)) != 0)         //バッファに書き込み
                {
                    midiOutUnprepareHeader(_uiOutDevId, ref oMidiHdr, (UInt32)Marshal.SizeOf(oMidiHdr));
                    return;
                }
                // The caller's thread is blocked in 1 ms sleeps until the flag test is satisfied.
                while ((oMidiHdr.dwFlags & (int)EnMidiHdrFlag.Prepared) != (int)EnMidiHdrFlag.Prepared) //送信完了確認(フラグが準備済みも含んでいない状態→未送信)
                {
                    Thread.Sleep(1);
                }
                midiOutUnprepareHeader(_uiOutDevId, ref oMidiHdr, (UInt32)Marshal.SizeOf(oMidiHdr)); //ストリーミングバッファのクリア処理
            }
            finally
            {
                // The pin is released even if a native call throws, so the array never stays
                // pinned after the method returns.
                hData.Free();
            }

        }

        /// <summary>
        /// 記録処理の開始
        /// </summary>
        private void recordStart()
        {
            // Prepare must come before AddBuffer, and AddBuffer before Start. Without a queued
            // buffer, long messages are not recorded.
            midiInPrepareHeader(_uiInDevId, ref _InMh, (UInt32)Marshal.SizeOf(_InMh));
            midiInAddBuffer(_uiInDevId, ref _InMh, (UInt32)Marshal.SizeOf(_InMh));
            midiInStart(_uiInDevId);
        }

        /// <summary>
        /// 記録処理の停止
        /// </summary>
        private void recordStop()
        {
            // Input is stopped before the header is unprepared, so the driver no longer uses the
            // buffer when it is released.
            midiInStop(_uiInDevId);
            midiInUnprepareHeader(_uiInDevId, ref _InMh, (UInt32)Marshal.SizeOf(_InMh));
        }


        /// <summary>
        /// MIDI出力デバイスのクローズ
        /// </summary>
        public void outDeviceClose()
        {
            if (_isOutDevOpen)
            {
                // Reset runs before close so that pending output is flushed and the device can
                // then be closed.
                midiOutReset(_uiOutDevId);
                midiOutClose(_uiOutDevId);
                _isOutDevOpen = false;
            }
        }

        /// <summary>
        /// MIDI入力デバイスのクローズ
        /// </summary>
        public void inDeviceClose()
        {
            if (_isInDevOpen)
            {
                // The order here is stop and unprepare, then reset, then close. After midiInClose
                // the handle is no longer valid, so the open flag is cleared last.
                recordStop();
                midiInReset(_uiInDevId);
                midiInClose(_uiInDevId);
                _isInDevOpen = false;
            }
        }
    }
}
