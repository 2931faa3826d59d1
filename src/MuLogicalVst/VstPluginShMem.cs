/*
 * Sets up three named, page-file-backed shared memory views of 4096 bytes each (play, data and
 * event) and exchanges fixed-layout messages through them with another process. Every message is a
 * sequential struct that begins with vstShMemHeader, whose proc type tells the reader how to
 * interpret the bytes after it. The set methods marshal a request over the start of a view and
 * replace whatever was there. The get methods marshal the same bytes back as the expected response
 * struct and throw VstPluginException when the header's proc type differs. MIDI events travel in
 * the play and event views as a fixed head followed by packed variable-length records; createShMem
 * must succeed before any other call, and the finalizer releases the views and handles.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MuLogical;
using MuLogicalMid;

namespace MuLogicalVst
{

    /// <summary>
    /// Each view holds one message at a time: a set call overwrites the previous message from
    /// offset 0, so the other process must consume a request and write its response before the next
    /// set call on that view.
    /// </summary>
    public class VstPluginShMem
    {

        //-----------------------------------------------------------
        // マクロ
        //-----------------------------------------------------------
        private const int VST_SH_NAME_SIZE = 256;
        /// <summary>
        /// Every mapping, every view and every bounds check in setEvntData and getEvntData uses
        /// this size, so no message or event block can exceed 4096 bytes.
        /// </summary>
        private const int VST_SH_MEM_SIZE = 4096; // 共有メモリのビューサイズ
        /// <summary>
        /// Win32 page protection passed to CreateFileMapping so the section can be both read and
        /// written; the view access requested in MapViewOfFile may not exceed it.
        /// </summary>
        private const uint PAGE_READWRITE = 0x0004;
        /// <summary>
        /// All bits set in a pointer-sized value, which is -1 in both 32-bit and 64-bit processes;
        /// passing it as the file handle makes CreateFileMapping back the section with the system
        /// paging file instead of a disk file.
        /// </summary>
        private static readonly UIntPtr INVALID_HANDLE_VALUE = IntPtr.Size == 8 ? new UIntPtr(ulong.MaxValue) : new UIntPtr(uint.MaxValue); // ファイルなし(-1)
        private const uint SECTION_MAP_WRITE = 0x0002;
        /// <summary>
        /// The two section access bits are distinct (0x2 and 0x4), so adding them in createShMem
        /// gives the same 0x6 as OR-ing them, which requests a read/write view.
        /// </summary>
        private const uint SECTION_MAP_READ = 0x0004;

        //-----------------------------------------------------------
        // DLL
        //-----------------------------------------------------------
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateFileMapping(
           UIntPtr hFile, IntPtr lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh,
            uint dwMaximumSizeLow, string lpName
          );

        /// <summary>
        /// Maps the whole 4096-byte section from offset 0 and returns IntPtr.Zero on failure;
        /// createShMem uses that result as its only success test.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess,
            uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap
        );

        /// <summary>
        /// Releases a view obtained from MapViewOfFile; only the finalizer calls it, and always
        /// before the matching handle is closed.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr UnmapViewOfFile(IntPtr lpBaseAddress);

        /// <summary>
        /// Closes a mapping handle; the named section itself stays alive while any process still
        /// holds a handle or a view on it.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CloseHandle(IntPtr hObject);

        //-----------------------------------------------------------
        // 構造体
        //-----------------------------------------------------------
        // 初期化
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemInit
        {
            /// <summary>
            /// Initialization request written by setMuLogicalInit. The header comes first in every
            /// message struct, so the proc type is always at offset 0 whichever struct currently
            /// occupies the view.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            // Vstホストから取得全データ
            public float _fSampleRate;
            public int _iBlockSize;
            public int _iInWavIDNum;
            public int _iOutWavIDNum;
            /// <summary>
            /// Flags are carried as int rather than bool so that each is a plain 4-byte integer in
            /// the shared layout; setMuLogicalInit maps true to 1 and false to 0.
            /// </summary>
            public int _isTrace;

            /// <summary>
            /// ByValTStr embeds the string inline as a fixed 256-character buffer (ANSI, the
            /// default character set for this struct), so the following field always sits at the
            /// same offset; a longer string is cut to fit, including its terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sExeDir;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sDeskDir;
        }

        //-----------------------------------------------------------
        // 初期化完了
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemRes
        {
            /// <summary>
            /// Read back by getResData, which accepts it only after the other process has replaced
            /// the header's proc type with EnVstProcType_Res.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            // Vstホストから取得全データ
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sErrMsg;
            public int _iWavWriteNum;
        }

        //-----------------------------------------------------------
        // 使用可能WAVEINドライバ数取得要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct vstShMemWavInDriverNum
        {
            /// <summary>
            /// CharSet.Unicode only changes how strings are marshaled, and this struct has no
            /// string field, so its layout is just the header followed by one int.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;
            public int _iWavInDriverCount;
        }

        //-----------------------------------------------------------
        // 使用可能WAVEINドライバ情報取得要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemWavInDriverInfo
        {
            /// <summary>
            /// Read by getWavInDriverInfo. It has the same field layout as vstShMemWavOutDriverInfo
            /// and differs only in the proc type the reader expects.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sDriverName;
            public int _iMinBlockSize;
            public int _iMaxBlockSize;
            public int _iPreferredBlockSize;
        }

        //-----------------------------------------------------------
        // 使用可能WAVEOUTドライバ数取得要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct vstShMemWavOutDriverNum
        {
            /// <summary>
            /// Read by getWavOutDriverNum; as with the WAVEIN count struct, the Unicode setting
            /// leaves the layout unchanged because there are no strings.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iWavOutDriverCount;
        }

        //-----------------------------------------------------------
        // 使用可能WAVEOUTドライバ情報取得要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemWavOutDriverInfo
        {
            public vstShMemHeader _stVstShMemHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sDriverName;
            public int _iMinBlockSize;
            public int _iMaxBlockSize;
            public int _iPreferredBlockSize;
        }

        //-----------------------------------------------------------
        // VST読み込み要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemReadReq
        {
            /// <summary>
            /// Written by setPluginReqData. The directory and the file name travel in separate
            /// fields, and each is limited to its own 256-character slot.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sPluginDir;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sPluginName;
        }

        //-----------------------------------------------------------
        // VST読み込み要求完了
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemReadRes
        {
            /// <summary>
            /// Response to the read request, read by getPluginResData. It holds four 256-character
            /// strings plus about twenty ints, which is still far below the 4096-byte view.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;
            // Vstホストから取得
            // pluginGetEffectName
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sEffectName; // プラグインの名称
            // pluginGetVendorName
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sVendorName; // 開発会社名や個人名
            // pluginGetProductName
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sProductName; // プラグインの商品名
            public int _iNumInputs; // 入力端子数
            public int _iNumOutputs; // 出力端子数
            public int _iVersion; // プラグインのバージョン
            public int _iUniqueID; // プラグイン判別用の ID
            // pluginGetCategory
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sCategoryName; // 取得するカテゴリ名称
            public int _iVstVersion; // このプラグインが適合する VST プラグインの規格
            public int _isHasEditor; // エディタが設定されているか
            public int _isCanReplacing; // ループ機構が実装されているか
            public int _isProgramChunks; // プログラムデータがチャンク形式でまとめられるか
            public int _isSysth; // シンセサイザプラグインかどうか
            public int _isNoSoundInStop; // 停止中は無音になるか
            public int _isCanDoubleReplacing; // 64bit 浮動小数点の読み書きを行うかどうか
            public int _isSendVstEvents; // VstEvents 構造体を送信するかどうか
            public int _isReceiveVstEvents; // VstEvents 構造体を受信するかどうか
            public int _isSendVstMidiEvent; // VstMidiEvent 構造体を送信するかどうか
            public int _isReceiveVstMidiEvent; // VstMidiEvent 構造体を受信するかどうか
            public int _isMidiProgramNames; // MIDI プログラム名称のデータを使うかどうか
            public int _iNumPrograms; // このプラグインのプログラム配列要素数
            public int _iCurrentProgram; // 現在選択されているプログラムの番号
            public int _iNumParams; // このプラグインのパラメータ配列要素数
        }


        //-----------------------------------------------------------
        // プログラム読み込み要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemProgramReq
        {
            /// <summary>
            /// vstShMemProgramReq, vstShMemSetProgram and vstShMemRaramReq share one layout, a
            /// header plus one index, and are told apart only by the proc type that the set method
            /// writes.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iIndex;
        }

        //-----------------------------------------------------------
        // プログラム読み込み要求完了
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemProgramRes
        {
            /// <summary>
            /// Read by getProgramResData once the other process has answered a program request in
            /// the same data view.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sProgramName;
        }

        //-----------------------------------------------------------
        // プログラム切り替え要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemSetProgram
        {
            /// <summary>
            /// Written by setSetProgram; this class reads no response struct for a program switch.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iIndex;
        }

        //-----------------------------------------------------------
        // パラメータ読み込み要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemRaramReq
        {
            /// <summary>
            /// Written by setParamReqData; the answer arrives in the same data view as
            /// vstShMemParamRes.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iIndex;
        }

        //-----------------------------------------------------------
        // パラメータ読み込み要求完了
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemParamRes
        {
            public vstShMemHeader _stVstShMemHeader;

            // pluginGetParamValue
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sParamLabel; // 引数パラメータの txt ファイルが設定
            // pluginGetParamDisplay
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sParamDisplay; // 引数パラメータの文字列
            // pluginGetParamName
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sParamName; // 条件 : 引数パラメータの文字列は 0～1 以外の値を返す場合
            public float _fValue; // 引数パラメータの値
            public int _isSetProperties; // 設定されているかどうか
            public int _isSwitch; // 条件 : プラグインに isSwitch が実装されている場合
            public int _isUsesIntegerMinMax; // iMinInteger と iMaxInteger の値を使用しているかどうか
            public int _isUsesFloatStep; // fStepFloat の値を使用しているかどうか
            public int _isUsesIntStep; // iStepInteger の値を使用しているかどうか
            public float _fStepFloat; // 条件 : 引数パラメータが VST_PARAM_STEP フラグを持つ場合
            public int _iMinInteger; // パラメータの値で最小の値
            public int _iMaxInteger; // パラメータの値で最大の値
            public int _iStepInteger; // パラメータの値で最小の目盛りの値
        }

        //-----------------------------------------------------------
        // パラメータ値設定要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemRaramValue
        {
            /// <summary>
            /// Used in both directions. setParamValueData writes it into the data view, and
            /// getParamValueData reads the same layout from the event view, so the index and the
            /// value keep identical offsets either way.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iIndex;
            public float _fValue;
        }

        //-----------------------------------------------------------
        // 停止・演奏情報
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemTimeInfo
        {
            /// <summary>
            /// Written into the play view by setTimeInfoRes from the transport values held by
            /// ComDatas._oVstPluginMgr at the moment of the call.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public double _dSamplePos;
            public double _dTimeInfoTempo;
            public int _iTimeInfoNumerator;
            public int _iTimeInfoDenominator;
            public int _iTimeInfoFlags;
        }

        //-----------------------------------------------------------
        // MIDIイベント情報
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)] // 空き領域入
        public struct vstShMemEvntData
        {
            /// <summary>
            /// Fixed head of an event block. Marshal.SizeOf of this struct is where the first event
            /// record starts in both setEvntData and getEvntData, and _iEventsCount tells the
            /// reader how many records follow it.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iEventsCount;
        }

        //-----------------------------------------------------------
        // トラック情報
        //-----------------------------------------------------------
        // VST
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemTrckInfo
        {
            /// <summary>
            /// Written by setTrckInfo. The three arrays are parallel, with entry k describing the
            /// k-th plugin of the track, and _iPluginSize says how many leading entries are in use.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iTrckNo; // このトラック番号
            public int _isAudioPlay;
            public int _isSolo;
            public int _isMute;
            public int _iRecType;
            public int _iPluginSize;
            /// <summary>
            /// ByValArray requires the managed array to have exactly SizeConst elements when it is
            /// marshaled, which is why setTrckInfo always allocates arrays of 10; this caps a track
            /// at 10 plugins.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public int[] _iHandleNumArray;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public int[] _iInChannelPosArray;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public int[] _iOutChannelPosArray;
        }

        //-----------------------------------------------------------
        // チャンク情報
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemChunkReq
        {
            /// <summary>
            /// Written by setChunkReqData; the file path has the same 256-character limit as the
            /// other string fields.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sFilePath;
            public int _iType;
        }


        //-----------------------------------------------------------
        // エディタ
        //-----------------------------------------------------------
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemEditorInfo
        {
            /// <summary>
            /// Written by setEditorInfo with the main window's position and size together with the
            /// plugin name.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _x;
            public int _y;
            public int _iWidth;
            public int _iHeight;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sPluginName;
        }

        //-----------------------------------------------------------
        // Audioデータ要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemAudioDataReq
        {
            /// <summary>
            /// Written by setAudioDataReq; the bool reset-cursor argument travels as 0 or 1.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iTrckNo;
            public int _isResetCursor;
            public int _iPartIndex;
            public int _iAudioIndex;
        }

        //-----------------------------------------------------------
        // Audioデータ受信
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemAudioDataRes
        {
            /// <summary>
            /// Read by getAudioDataRes, which rejects it unless the proc type is
            /// EnVstProcType_AudioRes.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iTrckNo;
            public int _isEnd;
            public float _fValue;
        }

        //-----------------------------------------------------------
        // Audio編集要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemAudioEditReq
        {
            /// <summary>
            /// setAudioEditReq sends the edit type enum as its int value and the L/R copy flag as 0
            /// or 1.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iTrckNo;
            public int _iAudioEditType;
            public int _isCopyLR;
        }

        //-----------------------------------------------------------
        // Audio入出力要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemAudioIOReq
        {
            /// <summary>
            /// Written by setAudioIOReq; _iIOType is passed through unchanged as an int and _isAll
            /// is 0 or 1.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VST_SH_NAME_SIZE)]
            public string _sFilePath;
            public int _iIOType;
            public int _iTrckNo;
            public int _isAll;
        }

        //-----------------------------------------------------------
        // Audio結合要求
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemAudioMargeReq
        {
            /// <summary>
            /// Written by setAudioMargeReq. _iTrckSize says how many leading entries of the 48-slot
            /// source array hold track numbers; the remaining entries stay 0.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;
            public int _iTrckSize;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public int[] _iFromTrckNoArray;
            public int _iToTrckNo;
            public int _isDeleteFromAudio;
        }

        //-----------------------------------------------------------
        // Audio値受信
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemAudioValueRes
        {
            /// <summary>
            /// Read by getAudioDataValueRes and checked against EnVstProcType_AudioValueRes.
            /// </summary>
            public vstShMemHeader _stVstShMemHeader;

            public int _iAudioValue;
        }

        //-----------------------------------------------------------
        // 構造体
        //-----------------------------------------------------------
        // プロセス間共有メモリ情報
        //-----------------------------------------------------------
        // [C#]
        [StructLayout(LayoutKind.Sequential)]
        public struct vstShMemHeader
        {
            /// <summary>
            /// Identifies the message now in a view. The writer sets a request type and the reader
            /// of a response checks for the response type, so a view that still holds the
            /// unanswered request shows up as a type mismatch.
            /// </summary>
            public VstPluginDefs.EnVstProcType _enVstProcType;	// VstPluginDefs.EnProcType
            /// <summary>
            /// Set to 1 only by setTimeInfoRes, setEvntData and setAudioDataReq; every other set
            /// method leaves it at its default of 0.
            /// </summary>
            public int _iRetCode;	// 関数戻り値
        }

        //-----------------------------------------------------------
        // メンバー変数
        //-----------------------------------------------------------
        private IntPtr _ipPlayHandle = IntPtr.Zero; // 演奏共有メモリハンドル
        /// <summary>
        /// Mapping handles are kept only so that the finalizer can close them; the methods read and
        /// write through the view pointers below.
        /// </summary>
        private IntPtr _ipDataHandle = IntPtr.Zero; // データ処理共有メモリハンドル
        private IntPtr _ipEvntHandle = IntPtr.Zero; // イベント処理共有メモリハンドル
        /// <summary>
        /// View pointers stay IntPtr.Zero until createShMem maps them, so the set and get methods
        /// may only be called after createShMem has returned true.
        /// </summary>
        private IntPtr _ipPlayShmemPtr = IntPtr.Zero; // 演奏共有メモリのポインタ
        private IntPtr _ipDataShmemPtr = IntPtr.Zero; // データ処理共有メモリのポインタ
        private IntPtr _ipEvntShmemPtr = IntPtr.Zero; // イベント処理共有メモリのポインタ


        //***********************************************************
        // コンストラクター
        //***********************************************************
        public VstPluginShMem()
        {
        }

        //***********************************************************
        // デストラクタ
        //***********************************************************
        // [C#]
        ~VstPluginShMem()
        {
            // Runs on the garbage collector's finalizer thread at an unspecified time after the
            // object becomes unreachable. Views are unmapped before their handles are closed, and
            // each release is skipped for a field that is still IntPtr.Zero, so a partly failed
            // createShMem is cleaned up as well.
            if (_ipPlayShmemPtr != IntPtr.Zero) { UnmapViewOfFile(_ipPlayShmemPtr); }
            if (_ipDataShmemPtr != IntPtr.Zero) { UnmapViewOfFile(_ipDataShmemPtr); }
            if (_ipEvntShmemPtr != IntPtr.Zero) { UnmapViewOfFile(_ipEvntShmemPtr); }
            if (_ipPlayHandle != IntPtr.Zero) { CloseHandle(_ipPlayHandle); }
            if (_ipDataHandle != IntPtr.Zero) { CloseHandle(_ipDataHandle); }
            if (_ipEvntHandle != IntPtr.Zero) { CloseHandle(_ipEvntHandle); }
        }

        //***********************************************************
        // 概要  ：プロセス間共有メモリの作成
        // 関数名：createShMem
        // 戻り値：成功 => true
        //       ：失敗 => false
        // 引き数：なし
        //***********************************************************
        // [C#]
        public bool createShMem()
        {
            // Stays false unless all three views were mapped.
            bool rc = false;

            // Each section uses a fixed name, so whichever process calls CreateFileMapping first
            // creates it, and the other process opens the existing section; both then see the same
            // memory.
            try
            {
                //-------------------------------
                // VST演奏データ
                //-------------------------------
                _ipPlayHandle = CreateFileMapping( // ファイルのハンドル(ファイル確保はしない)
                INVALID_HANDLE_VALUE,
                IntPtr.Zero, // セキュリティ NULL
                PAGE_READWRITE, // ページ保護属性
                0, // ビューシリアルサイズ上位
                VST_SH_MEM_SIZE, // ビューシリアルサイズ下位
                "MuLogicalSharedMemory_Play"); // 共有メモリのオブジェクト名称
                // A failed CreateFileMapping returns IntPtr.Zero, and mapping a zero handle fails
                // too, so checking only the three view pointers afterwards covers both steps.
                _ipPlayShmemPtr = MapViewOfFile(
                _ipPlayHandle, // ファイルの読み書き用ハンドル
                SECTION_MAP_READ + SECTION_MAP_WRITE, // アクセス権
                0, // オフセット上位
                0, // オフセット下位
                VST_SH_MEM_SIZE);

                //-------------------------------
                // VST初期化・オーディオファイル読み込みデータ
                //-------------------------------
                _ipDataHandle = CreateFileMapping( // ファイルのハンドル(ファイル確保はしない)
                INVALID_HANDLE_VALUE,
                IntPtr.Zero, // セキュリティ NULL
                PAGE_READWRITE, // ページ保護属性
                0, // ビューシリアルサイズ上位
                VST_SH_MEM_SIZE, // ビューシリアルサイズ下位
                "MuLogicalSharedMemory_Data"); // 共有メモリのオブジェクト名称

                // The data view carries every request/response pair of the set and get methods
                // except time info, MIDI events and the parameter-change notification.
                _ipDataShmemPtr = MapViewOfFile(
                _ipDataHandle, // ファイルの読み書き用ハンドル
                SECTION_MAP_READ + SECTION_MAP_WRITE, // アクセス権
                0, // オフセット上位
                0, // オフセット下位
                VST_SH_MEM_SIZE);

                //-------------------------------
                // VSTイベントデータ
                //-------------------------------
                _ipEvntHandle = CreateFileMapping( // ファイルのハンドル(ファイル確保はしない)
                INVALID_HANDLE_VALUE,
                IntPtr.Zero, // セキュリティ NULL
                PAGE_READWRITE, // ページ保護属性
                0, // ビューシリアルサイズ上位
                VST_SH_MEM_SIZE, // ビューシリアルサイズ下位
                "MuLogicalSharedMemory_Evnt"); // 共有メモリのオブジェクト名称
                // This class only reads the event view, through getParamValueData and getEvntData;
                // the other process writes into it.
                _ipEvntShmemPtr = MapViewOfFile(
                _ipEvntHandle, // ファイルの読み書き用ハンドル
                SECTION_MAP_READ + SECTION_MAP_WRITE, // アクセス権
                0, // オフセット上位
                0, // オフセット下位
                VST_SH_MEM_SIZE);

                // A failure on any one view fails the whole call, but the views and handles that
                // did succeed stay open until the finalizer runs.
                if (_ipPlayShmemPtr != IntPtr.Zero &&
                    _ipDataShmemPtr != IntPtr.Zero &&
                    _ipEvntShmemPtr != IntPtr.Zero)
                {
                    rc = true;
                }
                else
                {
                    // Both failure paths show a modal error box and return false instead of
                    // throwing, so the caller has to check the result.
                    MessageBox.Show(string.Format(VstPluginException.DF_ERR_CREATE_SHMEM,
                        "共有メモリの領域が取得できません"), "",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception oExp)
            {
                // Catches exceptions raised by the P/Invoke calls themselves, which the pointer
                // checks above cannot see.
                MessageBox.Show(string.Format(VstPluginException.DF_ERR_CREATE_SHMEM,
                    oExp.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return rc;
        }

        //***********************************************************
        // 概要  ：MuLogical初期化情報セット
        // 関数名：setMuLogicalInit
        // 戻り値：
        // 引き数：なし
        //***********************************************************
        // [C#]
        public void setMuLogicalInit()
        {
            // The header initializer sets only the proc type, so _iRetCode keeps its default of 0.
            // The other values come from the current option settings, with the bool trace option
            // turned into 1 or 0.
            vstShMemInit stVstShMemInit = new vstShMemInit
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_InitReq
                },
                _fSampleRate = ComDatas._oConfManager._oOption._fSampleRate,
                _iBlockSize = ComDatas._oConfManager._oOption._iBlockSize,
                _iInWavIDNum = ComDatas._oConfManager._oOption._iInWavIDNum,
                _iOutWavIDNum = ComDatas._oConfManager._oOption._iOutWavIDNum,
                _isTrace = ComDatas._oConfManager._oOption._isHostTrace ? 1 : 0,
                _sExeDir = ComDatas._sExeDir,
                _sDeskDir = ComDatas._sDeskDir
            };

            // fDeleteOld is false because every field is inline (fixed strings and ints), so there
            // is no earlier unmanaged allocation at the target to free. The call simply overwrites
            // the first Marshal.SizeOf bytes of the data view.
            Marshal.StructureToPtr(stVstShMemInit, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[VST初期化]
        // 関数名：getResData
        // 戻り値：VSTの初期化データ
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemRes getResData()
        {
            // Marshals the start of the data view into a new managed struct; the caller gets that
            // copy, so later writes by the other process do not change it.
            vstShMemRes stRes = (vstShMemRes)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemRes));
            // Any proc type other than EnVstProcType_Res means the view holds some other message,
            // for example the init request itself if the other process has not replaced it yet.
            // The exception text names both the expected and the found type.
            if (stRes._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_Res)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_Res.ToString(),
                stRes._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stRes;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[使用可能WAVEINドライバ数]
        // 関数名：getWavInDriverNum
        // 戻り値：使用可能WAVEINドライバ数
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemWavInDriverNum getWavInDriverNum()
        {
            // Same read-then-check pattern as getResData, expecting
            // EnVstProcType_WavInDriverNumRes.
            vstShMemWavInDriverNum stResWavInDriverNum = (vstShMemWavInDriverNum)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemWavInDriverNum));
            if (stResWavInDriverNum._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_WavInDriverNumRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_WavInDriverNumRes.ToString(),
                stResWavInDriverNum._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stResWavInDriverNum;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[使用可能WAVEINドライバ情報]
        // 関数名：getWavInDriverInfo
        // 戻り値：使用可能WAVEINドライバ情報
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemWavInDriverInfo getWavInDriverInfo()
        {
            // Expects EnVstProcType_WavInDriverRes; the returned copy holds one driver's name and
            // block sizes.
            vstShMemWavInDriverInfo stResWavInDriverInfo = (vstShMemWavInDriverInfo)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemWavInDriverInfo));
            if (stResWavInDriverInfo._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_WavInDriverRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_WavInDriverRes.ToString(),
                stResWavInDriverInfo._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stResWavInDriverInfo;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[使用可能WAVEOUTドライバ数]
        // 関数名：getWavOutDriverNum
        // 戻り値：使用可能WAVEOUTドライバ数
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemWavOutDriverNum getWavOutDriverNum()
        {
            // Expects EnVstProcType_WavOutDriverNumRes; the check rejects the WAVEIN response type
            // even though the layout is identical.
            vstShMemWavOutDriverNum stResWavOutDriverNum = (vstShMemWavOutDriverNum)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemWavOutDriverNum));
            if (stResWavOutDriverNum._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_WavOutDriverNumRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_WavOutDriverNumRes.ToString(),
                stResWavOutDriverNum._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stResWavOutDriverNum;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[使用可能WAVEOUTドライバ情報]
        // 関数名：getWavOutDriverInfo
        // 戻り値：使用可能WAVEOUTドライバ情報
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemWavOutDriverInfo getWavOutDriverInfo()
        {
            // Expects EnVstProcType_WavOutDriverRes, which is the only thing that separates it
            // from the WAVEIN driver info read.
            vstShMemWavOutDriverInfo stResWavOutDriverInfo = (vstShMemWavOutDriverInfo)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemWavOutDriverInfo));
            if (stResWavOutDriverInfo._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_WavOutDriverRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_WavOutDriverRes.ToString(),
                stResWavOutDriverInfo._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stResWavOutDriverInfo;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[VST読み込み要求]
        // 関数名：setPluginReqData
        // 戻り値：
        // 引き数：VSTのパスとファイル名
        //***********************************************************
        // [C#]
        public void setPluginReqData(
            string sPluginDir,
            string sPluginName)
        {
            // Writes a request with EnVstProcType_ReadReq. The other process answers by
            // overwriting this same view with a vstShMemReadRes, which getPluginResData then
            // reads.
            vstShMemReadReq stVstShMemReadReq = new vstShMemReadReq
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_ReadReq
                },
                _sPluginDir = sPluginDir,
                _sPluginName = sPluginName
            };

            Marshal.StructureToPtr(stVstShMemReadReq, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[VST読み込み要求]
        // 関数名：getPluginResData
        // 戻り値：VST読み込み要求完了
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemReadRes getPluginResData()
        {
            // Throws when the view still shows EnVstProcType_ReadReq or any other type that is not
            // EnVstProcType_ReadRes.
            vstShMemReadRes stResData = (vstShMemReadRes)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemReadRes));
            if (stResData._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_ReadRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_ReadRes.ToString(),
                stResData._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stResData;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[プログラム読み込み要求]
        // 関数名：setProgramReqData
        // 戻り値：
        // 引き数：プログラムのインデックス
        //***********************************************************
        // [C#]
        public void setProgramReqData(int iIndex)
        {
            // The index is sent exactly as given; the program to read is chosen only by this value
            // and the proc type.
            vstShMemProgramReq stProgramReqData = new vstShMemProgramReq
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_ProgramReq
                },
                _iIndex = iIndex
            };
            Marshal.StructureToPtr(stProgramReqData, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[プログラム読み込み要求完了]
        // 関数名：getProgramResData
        // 戻り値：プログラム読み込み要求完了
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemProgramRes getProgramResData()
        {
            // Expects EnVstProcType_ProgramRes; the returned copy holds the program name for the
            // requested index.
            vstShMemProgramRes stProgramResData = (vstShMemProgramRes)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemProgramRes));
            if (stProgramResData._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_ProgramRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_ProgramRes.ToString(),
                stProgramResData._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stProgramResData;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[パラメータ読み込み要求]
        // 関数名：setParamReqData
        // 戻り値：
        // 引き数：パラメータのインデックス
        //***********************************************************
        // [C#]
        public void setParamReqData(int iIndex)
        {
            // Sets up a parameter request that is answered in the same data view by
            // vstShMemParamRes.
            vstShMemRaramReq stParamReqData = new vstShMemRaramReq
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_ParamReq
                },
                _iIndex = iIndex
            };

            Marshal.StructureToPtr(stParamReqData, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[パラメータ読み込み要求完了]
        // 関数名：getParamResData
        // 戻り値：パラメータ読み込み要求完了
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemParamRes getParamResData()
        {
            // Expects EnVstProcType_ParamRes; the copy carries the label, display text, name,
            // value and step settings for one parameter.
            vstShMemParamRes stParamResData = (vstShMemParamRes)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemParamRes));
            if (stParamResData._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_ParamRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_ParamRes.ToString(),
                stParamResData._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stParamResData;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[パラメータ値設定要求]
        // 関数名：setParamValueData
        // 戻り値：なし
        // 引き数：引数インデックス、パラメータ値
        //***********************************************************
        // [C#]
        public void setParamValueData(int iIndex, float fValue)
        {
            // Writes a parameter change into the data view. Changes reported by the other side
            // arrive in the event view instead and are read by getParamValueData.
            vstShMemRaramValue stParamValueData = new vstShMemRaramValue
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_ParamValue
                },
                _iIndex = iIndex,
                _fValue = fValue
            };

            Marshal.StructureToPtr(stParamValueData, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[パラメータ値変更通知]
        // 関数名：getParamValueData
        // 戻り値：パラメータのインデックスと値
        // 引き数：なし
        //***********************************************************
        // [C#]
        public vstShMemRaramValue getParamValueData()
        {
            // Reads from the event view, not the data view, and expects EnVstProcType_ParamValue,
            // which is the same proc type setParamValueData uses for the opposite direction.
            vstShMemRaramValue stParamValueData = (vstShMemRaramValue)Marshal.PtrToStructure(_ipEvntShmemPtr, typeof(vstShMemRaramValue));
            if (stParamValueData._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_ParamValue)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_ParamValue.ToString(),
                stParamValueData._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stParamValueData;
        }

        //***********************************************************
        // 概要  ：停止・演奏情報
        // 関数名：setTimeInfoRes
        // 戻り値：なし
        // 引き数：
        //***********************************************************
        // [C#]
        public void setTimeInfoRes()
        {
            // Time info goes into the play view with _iRetCode set to 1. The values are copied
            // from ComDatas._oVstPluginMgr when the method is called, so each write is a snapshot
            // for one exchange.
            vstShMemTimeInfo stTimeInfo = new vstShMemTimeInfo
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_TimeInfoRes,
                    _iRetCode = 1
                },
                _dSamplePos = ComDatas._oVstPluginMgr._dSamplePos,
                _dTimeInfoTempo = ComDatas._oVstPluginMgr._dTimeInfoTempo,
                _iTimeInfoNumerator = ComDatas._oVstPluginMgr._iTimeInfoNumerator,
                _iTimeInfoDenominator = ComDatas._oVstPluginMgr._iTimeInfoDenominator,
                _iTimeInfoFlags = ComDatas._oVstPluginMgr._iTimeInfoFlags
            };
            Marshal.StructureToPtr(stTimeInfo, _ipPlayShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[イベントデータ要求]
        // 関数名：setEvntData
        // 戻り値：なし
        // 引き数：VSTイベントデータのリスト
        //***********************************************************
        // [C#]
        public void setEvntData(
            List<MidEvntData> oSendMidDataList,
            List<int> oDeltaFramlesList)
        {
            // The count is first written as the full list length and may be lowered later if not
            // every event fits in the view.
            vstShMemEvntData stEvntData = new vstShMemEvntData
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_EvntDataRes,
                    _iRetCode = 1
                },
                _iEventsCount = oSendMidDataList.Count
            };
            Marshal.StructureToPtr(stEvntData, _ipPlayShmemPtr, false); // 構造体のポインタ置き換え

            // Records start right after the head. Each record has a 32-byte fixed part: type at
            // +0, the value 32 at +4, delta frames at +8, the sysex byte length at +16 and up to
            // three MIDI bytes at +24..+26. A sysex record is followed directly by its data bytes.
            int i = Marshal.SizeOf(typeof(vstShMemEvntData));
            for (int j = 0; j < oSendMidDataList.Count; j++)
            {

                MidEvntData oMidData = (MidEvntData)oSendMidDataList[j];
                // Space the next record needs: 32 for a channel event, or 32 plus the data length
                // for a sysex event, so a 10-byte sysex takes 42 bytes.
                int iEvntSize = 32;
                if (oMidData._enEvntType == MidDefs.EnEvntType.EnEvntType_Sys)
                {
                    iEvntSize += ((MidSysData)oMidData)._bDataBytes.Length;
                }
                // Stops before a record would pass the end of the 4096-byte view and rewrites the
                // count field, located via Marshal.OffsetOf, to j, the number of records already
                // written. For example, with i at 4070 a channel record needs 4070+32=4102 > 4096,
                // so the count becomes j and the remaining events are dropped for this call.
                if (i + iEvntSize > VST_SH_MEM_SIZE)
                {
                    Marshal.WriteInt32(_ipPlayShmemPtr, (int)Marshal.OffsetOf(typeof(vstShMemEvntData), "_iEventsCount"), j); // 書き込めた件数
                    break; // ビューの範囲外
                }

                // oDeltaFramlesList is indexed in step with oSendMidDataList, so it must hold at
                // least as many entries.
                int iDeltaFrames = oDeltaFramlesList[j];
                if (oMidData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
                {
                    MidChannelData oMidChannelData = (MidChannelData)oMidData;
                    int iType = (int)MidDefs.EnEvntType.EnEvntType_Channel;
                    // pack produces the MIDI bytes of the channel message; at most the first three
                    // are copied, each only if present.
                    byte[] bDataBytes = oMidData.pack(MidDefs.EnFileType.EnFileType_Mid);
                    Marshal.WriteInt32(_ipPlayShmemPtr, i, iType);
                    // Marshal.SizeOf(int) is 4, so this fills the +4 slot with the fixed size 32.
                    Marshal.WriteInt32(_ipPlayShmemPtr, i + Marshal.SizeOf(typeof(int)), 32);
                    Marshal.WriteInt32(_ipPlayShmemPtr, i + 8, iDeltaFrames);
                    if (bDataBytes.Length > 0)
                    {
                        Marshal.WriteByte(_ipPlayShmemPtr, i + 24, bDataBytes[0]); // VST [Channel][type]
                    }
                    if (bDataBytes.Length > 1)
                    {
                        Marshal.WriteByte(_ipPlayShmemPtr, i + 25, bDataBytes[1]); // VST [Channel][type][param1]
                    }
                    if (bDataBytes.Length > 2)
                    {
                        Marshal.WriteByte(_ipPlayShmemPtr, i + 26, bDataBytes[2]); // VST [Channel][type][param1][param2]
                    }
                    if (oMidChannelData._enChType == MidDefs.EnChType.EnChType_NoteOn) // NoteOnのみ長さ情報を連絡する
                    {
                        Marshal.WriteByte(_ipPlayShmemPtr, i + 29, bDataBytes[2]);
                    }
                    // Channel records always advance exactly 32 bytes.
                    i += 32;
                }
                else if (oMidData._enEvntType == MidDefs.EnEvntType.EnEvntType_Sys)
                {
                    MidSysData oMidSysData = (MidSysData)oMidData;
                    int iType = (int)MidDefs.EnEvntType.EnEvntType_Sys;
                    Marshal.WriteInt32(_ipPlayShmemPtr, i, iType);
                    Marshal.WriteInt32(_ipPlayShmemPtr, i + Marshal.SizeOf(typeof(int)), 32);
                    Marshal.WriteInt32(_ipPlayShmemPtr, i + 8, iDeltaFrames);
                    Marshal.WriteInt32(_ipPlayShmemPtr, i + 16, oMidSysData._bDataBytes.Length); // VSTデータのデータサイズ

                    // Advances past the fixed part first, so the data bytes land directly after
                    // it, from i+32 onward.
                    i += 32;

                    for (int j2 = 0; j2 < oMidSysData._bDataBytes.Length; j2++)
                    {
                        Marshal.WriteByte(_ipPlayShmemPtr, i + j2, oMidSysData._bDataBytes[j2]); // VST [Channel][type][param1][param2]
                    }
                    // The next record starts right after the data: a 10-byte sysex at offset i
                    // moves the next record to i+42.
                    i += oMidSysData._bDataBytes.Length;
                }
            }
        }

        //***********************************************************
        // 概要  ：共有メモリデータセット
        // 関数名：getEvntData
        // 戻り値：なし
        // 引き数：なし
        //***********************************************************
        // [C#]
        public void getEvntData(List<MidEvntData> oMidDataList, List<int> oDeltaFramlesList)
        {
            // The head the other process left in the event view must say EnVstProcType_EvntValue;
            // otherwise the method throws before either list is touched.
            vstShMemEvntData stResData = (vstShMemEvntData)Marshal.PtrToStructure(_ipEvntShmemPtr, typeof(vstShMemEvntData));
            if (stResData._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_EvntValue)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_EvntValue.ToString(),
                stResData._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            // Parsing starts right after the head and mirrors the record layout that setEvntData
            // writes.
            int i = Marshal.SizeOf(typeof(vstShMemEvntData));
            for (int j = 0; j < stResData._iEventsCount; j++)
            {
                // Stops when the 32-byte fixed part would not fit: i=4064 still passes
                // (4064+32=4096), but i=4065 ends the loop, and the events parsed so far are kept.
                if (i < 0 || i > VST_SH_MEM_SIZE - 32)
                {
                    break; // ビューの範囲外
                }
                int iType = Marshal.ReadInt32(_ipEvntShmemPtr, i);
                if (iType == (int)MidDefs.EnEvntType.EnEvntType_Sys)
                {
                    int iSysDataLen = Marshal.ReadInt32(_ipEvntShmemPtr, i + 16);
                    // The stated sysex length must also fit after the fixed part. At i=4000 at
                    // most 4096-4032=64 data bytes are accepted, and a negative or larger length
                    // ends parsing.
                    if (iSysDataLen < 0 || iSysDataLen > VST_SH_MEM_SIZE - (i + 32))
                    {
                        break; // ビューの範囲外
                    }
                }
                int iDeltaFrames = Marshal.ReadInt32(_ipEvntShmemPtr, i + 8);
                // Delta frames are appended before the type is dispatched. Both output lists are
                // only appended to, never cleared, so new events follow whatever the caller
                // already put in them.
                oDeltaFramlesList.Add(iDeltaFrames);
                MidEvntData oMidData = null;
                if (iType == (int)MidDefs.EnEvntType.EnEvntType_Channel)
                {
                    // The channel message is rebuilt from the status byte at +24 and the two data
                    // bytes at +25 and +26, which go into a two-byte array for unpack.
                    oMidData = new MidChannelData(null);
                    byte getChType = 0;
                    oMidData._bDataBytes = new byte[2];
                    getChType = Marshal.ReadByte(_ipEvntShmemPtr, i + 24);
                    oMidData._bDataBytes[0] = Marshal.ReadByte(_ipEvntShmemPtr, i + 25);
                    oMidData._bDataBytes[1] = Marshal.ReadByte(_ipEvntShmemPtr, i + 26);
                    ((MidChannelData)oMidData)._enChType = (MidDefs.EnChType)(getChType & 0xF0); // 0xF0追加
                    // The kind was set from the status byte's high nibble just before this call,
                    // so 0x93 gives 0x90. unpack then reads the two data bytes, and the temporary
                    // array is dropped afterwards.
                    oMidData.unpack(MidDefs.EnFileType.EnFileType_Mid);
                    oMidData._bDataBytes = null;
                    i += 32;
                    oMidDataList.Add(oMidData);
                }
                else if (iType == (int)MidDefs.EnEvntType.EnEvntType_Sys)
                {
                    oMidData = new MidSysData(null);
                    // The length read again from +16 was range-checked above and sizes the sysex
                    // byte array.
                    int iDataLen = Marshal.ReadInt32(_ipEvntShmemPtr, i + 16);
                    oMidData._bDataBytes = new byte[iDataLen];
                    i += 32;

                    for (int j1 = 0; j1 < iDataLen; j1++)
                    {
                        oMidData._bDataBytes[j1] = Marshal.ReadByte(_ipEvntShmemPtr, i + j1);
                    }

                    oMidData.unpack(MidDefs.EnFileType.EnFileType_Mid);
                    // Advances past the data, so the next record is read at i+32+iDataLen.
                    i += iDataLen;
                    oMidDataList.Add(oMidData);
                }
            }
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[Audioデータ要求]
        // 関数名：setAudioDataReq
        // 戻り値：なし
        // 引き数：VSTホストAudio入力要求の情報
        //***********************************************************
        // [C#]
        public void setAudioDataReq(int iTrckNo, bool isResetCursor, int iPartIndex, int iAudioIndex)
        {
            // Sets _iRetCode to 1 and converts the reset-cursor flag to 1 or 0 before writing the
            // request to the data view.
            vstShMemAudioDataReq stAudioDataReq = new vstShMemAudioDataReq
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_AudioReq,
                    _iRetCode = 1
                },
                _iTrckNo = iTrckNo,
                _isResetCursor = isResetCursor ? 1 : 0,
                _iPartIndex = iPartIndex,
                _iAudioIndex = iAudioIndex
            };
            Marshal.StructureToPtr(stAudioDataReq, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[Audioデータ受信]
        // 関数名：getAudioDataRes
        // 戻り値：VSTホストAudio入力応答の情報
        // 引き数：なし
        //***********************************************************
        public vstShMemAudioDataRes getAudioDataRes()
        {
            // Expects EnVstProcType_AudioRes and reads the same data view the audio request was
            // written to.
            vstShMemAudioDataRes stResData = (vstShMemAudioDataRes)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemAudioDataRes));
            if (stResData._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_AudioRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_AudioRes.ToString(),
                stResData._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stResData;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ取得[Audioデータ値受信]
        // 関数名：getAudioDataValueRes
        // 戻り値：VSTホストAudio入力応答の情報
        // 引き数：なし
        //***********************************************************
        public vstShMemAudioValueRes getAudioDataValueRes()
        {
            // Uses the same data view but expects a different proc type
            // (EnVstProcType_AudioValueRes), so the caller must know which response the other
            // process is writing.
            vstShMemAudioValueRes stResData = (vstShMemAudioValueRes)Marshal.PtrToStructure(_ipDataShmemPtr, typeof(vstShMemAudioValueRes));
            if (stResData._stVstShMemHeader._enVstProcType != VstPluginDefs.EnVstProcType.EnVstProcType_AudioValueRes)
            {
                throw new VstPluginException(string.Format(
                VstPluginException.DF_ERR_PLUGIN_DIFF_PROC_TYPE,
                VstPluginDefs.EnVstProcType.EnVstProcType_AudioValueRes.ToString(),
                stResData._stVstShMemHeader._enVstProcType.ToString()),
                MessageBoxIcon.Error, true);
            }

            return stResData;
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[Audio入出力要求]
        // 関数名：setAudioIOReq
        // 戻り値：なし
        // 引き数：ファイルパス、入出力区分、トラック番号
        //***********************************************************
        // [C#]
        public void setAudioIOReq(string sFilePath, int iIOType, int iTrckNo, bool isAll)
        {
            // The path must fit the 256-character slot; isAll becomes 1 or 0.
            vstShMemAudioIOReq stAudioIOReq = new vstShMemAudioIOReq
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_AudioIOReq
                },
                _sFilePath = sFilePath,
                _iIOType = iIOType,
                _iTrckNo = iTrckNo,
                _isAll = isAll ? 1 : 0
            };
            Marshal.StructureToPtr(stAudioIOReq, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[Audio編集要求]
        // 関数名：setAudioEditReq
        // 戻り値：なし
        // 引き数：トラック番号、Audio編集要求、LR左右コピー
        //***********************************************************
        // [C#]
        public void setAudioEditReq(int iTrckNo, VstPluginDefs.EnAudioEditType enAudioEditType, bool isCopyLR)
        {
            // The enum value is cast to int to fill the fixed 4-byte field.
            vstShMemAudioEditReq stAudioEditReq = new vstShMemAudioEditReq
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_AudioEdit
                },
                _iTrckNo = iTrckNo,
                _iAudioEditType = (int)enAudioEditType,
                _isCopyLR = isCopyLR ? 1 : 0
            };
            Marshal.StructureToPtr(stAudioEditReq, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[Audio結合要求]
        // 関数名：setAudioMargeReq
        // 戻り値：なし
        // 引き数：結合元トラック番号リスト、結合先トラック番号、結合元削除
        //***********************************************************
        // [C#]
        public void setAudioMargeReq(
            List<int> oTrckNoList, int iToTrckNo, bool isDeleteFromAudio)
        {
            // The source array is always created with 48 entries to match the marshaled size;
            // unused entries stay 0.
            vstShMemAudioMargeReq stAudioMargeReq = new vstShMemAudioMargeReq
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_AudioMarge
                },
                _iFromTrckNoArray = new int[48]
            };
            // A null list sends a merge with _iTrckSize 0 and no source tracks; otherwise the list
            // must hold no more than 48 entries.
            if (oTrckNoList != null)
            {
                stAudioMargeReq._iTrckSize = oTrckNoList.Count;
                for (int i = 0; i < oTrckNoList.Count; i++)
                {
                    stAudioMargeReq._iFromTrckNoArray[i] = oTrckNoList[i];
                }
            }

            stAudioMargeReq._iToTrckNo = iToTrckNo;
            stAudioMargeReq._isDeleteFromAudio = isDeleteFromAudio ? 1 : 0;
            Marshal.StructureToPtr(stAudioMargeReq, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[チャンク情報要求]
        // 関数名：setChunkReqData
        // 戻り値：なし
        // 引き数：ファイルパス、タイプ
        //***********************************************************
        // [C#]
        public void setChunkReqData(string sFilePath, int iType)
        {
            // Only the proc type, the path and the type value are set; _iRetCode stays 0.
            vstShMemChunkReq stChunkReqData = new vstShMemChunkReq
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_ChunkReq
                },
                _sFilePath = sFilePath,
                _iType = iType
            };
            Marshal.StructureToPtr(stChunkReqData, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[エディタ情報要求]
        // 関数名：setEditorInfo
        // 戻り値：なし
        // 引き数：プラグイン名
        //***********************************************************
        // [C#]
        public void setEditorInfo(string sPluginName)
        {
            // Position and size are taken from ComDatas._oMuLogical at call time, in the units of
            // its Location and Size properties.
            vstShMemEditorInfo stEditorInfo = new vstShMemEditorInfo
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_Editor
                },
                _x = ComDatas._oMuLogical.Location.X,
                _y = ComDatas._oMuLogical.Location.Y,
                _iWidth = ComDatas._oMuLogical.Size.Width,
                _iHeight = ComDatas._oMuLogical.Size.Height,
                _sPluginName = sPluginName
            };
            Marshal.StructureToPtr(stEditorInfo, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[VSTプログラム切り替え情報要求]
        // 関数名：setSetProgram
        // 戻り値：なし
        // 引き数：プログラムのインデックス
        //***********************************************************
        // [C#]
        public void setSetProgram(int iIndex)
        {
            // The header proc type EnVstProcType_SetProgram is all that separates this program
            // switch from a program read request with the same index layout.
            vstShMemSetProgram stSetProgram = new vstShMemSetProgram
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_SetProgram
                },
                _iIndex = iIndex
            };
            Marshal.StructureToPtr(stSetProgram, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }

        //***********************************************************
        // 概要  ：共有メモリデータ投入[トラック情報]
        // 関数名：setTrckInfo
        // 戻り値：なし
        // 引き数：トラック情報、プラグインリスト、入出力チャンネル位置リスト
        //***********************************************************
        // [C#]
        public void setTrckInfo(
            DawTrckData oTrckData, List<VstPluginData> oVstPluginDataList,
            List<int> oInChnnelPosList, List<int> oOutChnnelPosList)
        {
            // _isAudioPlay is 1 only when the track's play type is EnNodeType_Audio; the solo and
            // mute bools become 1 or 0.
            vstShMemTrckInfo stTrckInfo = new vstShMemTrckInfo
            {
                _stVstShMemHeader = {
                    _enVstProcType = VstPluginDefs.EnVstProcType.EnVstProcType_TrckInfo
                },
                _iTrckNo = oTrckData._iTrckNo,
                _isAudioPlay = oTrckData._enPlayType == DawTrckData.EnPlayType.EnNodeType_Audio ? 1 : 0,
                _iRecType = (int)oTrckData._oVstPluginTrckInfo._enVstRecType,
                _isSolo = oTrckData._isSolo ? 1 : 0,
                _isMute = oTrckData._isMute ? 1 : 0,
                _iPluginSize = oVstPluginDataList.Count,
                _iHandleNumArray = new int[10],
                _iInChannelPosArray = new int[10],
                _iOutChannelPosArray = new int[10]
            };

            // Fills the parallel arrays entry by entry. The plugin list must hold at most 10
            // items, and both channel-position lists must hold at least as many entries as the
            // plugin list.
            for (int i = 0; i < oVstPluginDataList.Count; i++)
            {
                VstPluginData oPluginData = (VstPluginData)oVstPluginDataList[i];
                stTrckInfo._iHandleNumArray[i] = oPluginData._iHandleNum;
                stTrckInfo._iInChannelPosArray[i] = oInChnnelPosList[i];
                stTrckInfo._iOutChannelPosArray[i] = oOutChnnelPosList[i];
            }

            Marshal.StructureToPtr(stTrckInfo, _ipDataShmemPtr, false); // 構造体のポインタ置き換え
        }


    }
}
