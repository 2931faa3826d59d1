/*
 * Keeps the list of VST plug-in slots for one DAW track and hands that list to another process.
 * Each VstPluginTrckPluginData slot records a plug-in's unique id and the resolved VstPluginData,
 * which matchingPluginInfo re-resolves from the manager's list when running in the host process.
 * sendTrckInfo writes only the resolved slots into shared memory and then sends a TrckInfo
 * message, so the receiver finds the data already in place. VstPluginException carries a message
 * box icon and a kill flag, and setInfomationText fills its message templates for the chosen
 * culture.
 */
using MuLogical;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MuLogicalVst
{
    //--------------------------------------------
    //
    // VstPlugin
    //
    //--------------------------------------------
    public class VstPluginTrckInfo
    {
        //----------------------------------------
        // メンバ変数.
        //----------------------------------------
        public DawTrckData _oTrckData = null;
        /// <summary>
        /// Slot order is the order in which sendTrckInfo passes the plug-ins on.
        /// </summary>
        public List<VstPluginTrckPluginData> _oVstPluginTrckPluginDataList = new List<VstPluginTrckPluginData>();
        public VstPluginDefs.EnVstRecType _enVstRecType;

        //----------------------------------------
        //
        // コンストラクタ
        //
        //----------------------------------------
        public VstPluginTrckInfo(DawTrckData oTrckData)
        {
            _oTrckData = oTrckData;
        }

        //----------------------------------------
        //
        // Track情報を子プロセスにセットして再読込命令を送る。
        //
        //----------------------------------------
        public void sendTrckInfo()
        {
            // Three parallel lists: index i in each one refers to the same slot, so entries are
            // always added to all three together.
            List<VstPluginData> oVstPluginDataList = new List<VstPluginData>();
            List<int> iChannelInputPosList = new List<int>();
            List<int> iChannelOutputPosList = new List<int>();

            foreach (VstPluginTrckPluginData oVstPluginTrckPluginData in _oVstPluginTrckPluginDataList)
            {
                // Slots whose plug-in is not resolved are skipped entirely, so these lists can be
                // shorter than the slot list.
                if (oVstPluginTrckPluginData._oVstPluginData != null)
                {
                    oVstPluginDataList.Add(oVstPluginTrckPluginData._oVstPluginData);
                    iChannelInputPosList.Add(oVstPluginTrckPluginData._iChannelInputPos);
                    iChannelOutputPosList.Add(oVstPluginTrckPluginData._iChannelOutputPos);
                }
            }

            // Shared memory is written before the message is sent, so the process reacting to
            // TrckInfo reads the new track data.
            ComDatas._oVstPluginShMem.setTrckInfo(_oTrckData, oVstPluginDataList, iChannelInputPosList, iChannelOutputPosList);
            ComDatas._oVstPluginMgr.sendMessage(VstPluginDefs.EnVstProcType.EnVstProcType_TrckInfo, 0);
        }

        //----------------------------------------
        //
        // VSTPlugin情報を追加
        //
        //----------------------------------------
        public void addVstPlugin(VstPluginData oVstPluginData)
        {
            // The new slot copies both ids from the plug-in data and points back to this track.
            // Duplicates are not rejected here; isExistPlugin is the separate test for an id
            // already present.
            var oVstPluginTrckPluginData = new VstPluginTrckPluginData(this);
            oVstPluginTrckPluginData._oVstPluginData = oVstPluginData;
            oVstPluginTrckPluginData._iUniqId = oVstPluginData._iUniqId;
            oVstPluginTrckPluginData._sUniqId = oVstPluginData._sUniqId;
            _oVstPluginTrckPluginDataList.Add(oVstPluginTrckPluginData);
        }

        //----------------------------------------
        //
        // Uniq識別子に一致するPluginData情報を反映する。
        //
        //----------------------------------------
        public void matchingPluginInfo()
        {
            // ホストプロセスでなければ処理を行わない。
            if (!ComDatas._oVstPluginMgr._isHostProcess)
            {
                // Outside the host process the slots keep their current references.
                return;
            }

            foreach (VstPluginTrckPluginData oVstPluginTrckPluginData in _oVstPluginTrckPluginDataList)
            {
                // Cleared first, so a slot whose id no longer appears in the manager's list ends
                // up null instead of keeping its old reference.
                oVstPluginTrckPluginData._oVstPluginData = null;
                foreach (VstPluginData oVstPluginData in ComDatas._oVstPluginMgr._oVstPluginDataList)
                {
                    // Matching uses only the integer id, and the first plug-in with that id wins.
                    if (oVstPluginData._iUniqId == oVstPluginTrckPluginData._iUniqId)
                    {
                        oVstPluginTrckPluginData._oVstPluginData = oVstPluginData;
                        break;
                    }
                }
            }
        }

        //----------------------------------------
        //
        // Track情報にVSTプラグインがセットされているか
        //
        //----------------------------------------
        public bool isSetVstPlugin()
        {
            // Becomes true as soon as one slot has resolved plug-in data; an empty list gives
            // false.
            bool isSet = false;
            foreach (VstPluginTrckPluginData oVstPluginTrckPluginData in _oVstPluginTrckPluginDataList)
            {
                if (oVstPluginTrckPluginData._oVstPluginData != null)
                {
                    isSet = true;
                    break;
                }
            }

            return isSet;
        }

        //----------------------------------------
        //
        // Track情報に同一のVSTプラグインがセットされているか
        //
        //----------------------------------------
        public bool isExistPlugin(int iUniqId)
        {
            // Compares the stored ids, so a slot counts here even when its plug-in data is null.
            bool isExist = false;
            foreach (VstPluginTrckPluginData oVstPluginTrckPluginData in _oVstPluginTrckPluginDataList)
            {
                if (oVstPluginTrckPluginData._iUniqId == iUniqId)
                {
                    isExist = true;
                    break;
                }
            }

            return isExist;
        }
    }

    //--------------------------------------------
    //
    // VstPluginException
    //
    //--------------------------------------------
    public class VstPluginException : Exception
    {
        //----------------------------------------
        // 定数（説明文）.
        //----------------------------------------
        public static string DF_ERR_NO_EXSIST_PLUGIN_DIR = "";
        public static string DF_ERR_CANNOT_PLUGIN_READ = "";
        public static string DF_ERR_SAVE_CHUNK = "";
        public static string DF_ERR_LOAD_CHUNK = "";
        public static string DF_ERR_PLUGIN_DIFF_PROC_TYPE = "";
        public static string DF_ERR_NOT_OPEN_IN_DEVICE = "";
        public static string DF_ERR_NOT_OPEN_OUT_DEVICE = "";
        public static string DF_SAVE_CHUNK = "";
        public static string DF_LOAD_CHUNK = "";
        public static string DF_ERR_CREATE_SHMEM = "";
        public static string DF_ERR_CHILD_PROC_START = "";
        public static string DF_ERR_CHILD_PROC = "";

        /// <summary>
        /// The constructor sets both of these, overwriting the initial values every time.
        /// </summary>
        public MessageBoxIcon _enMessageBoxIcon = MessageBoxIcon.Exclamation; 
        public bool _isKill = false;

        //----------------------------------------
        // 
        // コンストラクタ
        //
        //----------------------------------------
        public VstPluginException(string sMsg, MessageBoxIcon enMessageBoxIcon, bool isKill) : base(sMsg)
        {
            _enMessageBoxIcon = enMessageBoxIcon;
            _isKill = isKill;
        }


        //----------------------------------------
        //
        // 文言セット
        //
        //----------------------------------------
        public static void setInfomationText(string sCultureName)
        {
            // Only the exact name en-US selects English; every other culture name, including null,
            // gets the Japanese texts. Several templates contain {0} or {1} placeholders.
            if  (sCultureName == "en-US")
            {
                DF_ERR_NO_EXSIST_PLUGIN_DIR = "The VST plug-ins directory does not exist.\n{0}";
                DF_ERR_CANNOT_PLUGIN_READ = "The following VST plug-ins Dll could not be loaded.";
                DF_ERR_SAVE_CHUNK = "Failed to save Chunk file. \n[{0}]\n{1}";
                DF_ERR_LOAD_CHUNK = "Failed to read Chunk file. \n[{0}]\n{1}";
                DF_ERR_PLUGIN_DIFF_PROC_TYPE = "ProcType is not [{0}]. [{1}]";
                DF_ERR_NOT_OPEN_IN_DEVICE = "I cannot open the WAVE-IN device.";
                DF_ERR_NOT_OPEN_OUT_DEVICE = "I cannot open the WAVE-OUT device.";
                DF_SAVE_CHUNK = "Chunk file saved. \n[{0}]";
                DF_LOAD_CHUNK = "Chunk files are read. \n[{0}]";
                DF_ERR_CREATE_SHMEM = "Unable to use VST plug-ins functions due to failure to create shared memory.\n[{0}]";
                DF_ERR_CHILD_PROC_START = "Unable to use VST plug-ins functions because child process failed to start.\n[{0}]";
                DF_ERR_CHILD_PROC = "An anomaly occurred in the child process. ErrorCode=[{0}]";
            }
            else
            {
                DF_ERR_NO_EXSIST_PLUGIN_DIR = "VST-Pluginディレクトリーが存在しません。\n{0}";
                DF_ERR_CANNOT_PLUGIN_READ = "以下のVST-Plugin Dllを読み込めませんでした";
                DF_ERR_SAVE_CHUNK = "Chunkファイルの保存に失敗しました。\n[{0}]\n{1}";
                DF_ERR_LOAD_CHUNK = "Chunkファイルの読込に失敗しました。\n[{0}]\n{1}";
                DF_ERR_PLUGIN_DIFF_PROC_TYPE = "ProcTypeが[{0}]ではありません。[{1}]";
                DF_ERR_NOT_OPEN_IN_DEVICE = "WAVE-INデバイスが開けません。";
                DF_ERR_NOT_OPEN_OUT_DEVICE = "WAVE-OUTデバイスが開けません。";
                DF_SAVE_CHUNK = "Chunkファイルを保存しました。\n[{0}]";
                DF_LOAD_CHUNK = "Chunkファイルを読込みました。\n[{0}]";
                DF_ERR_CREATE_SHMEM = "共有メモリの作成に失敗した為、VSTプラグインの機能を使用できません。\n[{0}]";
                DF_ERR_CHILD_PROC_START = "子プロセスの起動に失敗した為、VSTプラグインの機能を使用できません。\n[{0}]";
                DF_ERR_CHILD_PROC = "子プロセスで異常が発生しました。ErrorCode=[{0}]";
            }
        }
    }

    //--------------------------------------------
    //
    // VstPluginTrckPluginData
    //
    //--------------------------------------------
    public class VstPluginTrckPluginData
    {
        //----------------------------------------
        // メンバ変数.
        //----------------------------------------
        public VstPluginTrckInfo _oVstPluginTrckInfo = null;
        /// <summary>
        /// _iUniqId is the key that matchingPluginInfo and isExistPlugin compare; _sUniqId is
        /// carried alongside but is not compared by these classes.
        /// </summary>
        public int _iUniqId = 0;
        public string _sUniqId = "";
        /// <summary>
        /// Null until resolved. sendTrckInfo leaves null slots out, and isSetVstPlugin does not
        /// count them.
        /// </summary>
        public VstPluginData _oVstPluginData = null;
        /// <summary>
        /// sendTrckInfo passes these channel positions to shared memory for each resolved slot.
        /// </summary>
        public int _iChannelInputPos;
        public int _iChannelOutputPos;

        //----------------------------------------
        //
        // コンストラクタ
        //
        //----------------------------------------
        public VstPluginTrckPluginData(VstPluginTrckInfo oVstPluginTrckInfo)
        {
            // Back reference to the track info that created the slot in addVstPlugin.
            _oVstPluginTrckInfo = oVstPluginTrckInfo;
        }
    }
}
