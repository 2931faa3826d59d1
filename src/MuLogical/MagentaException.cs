using System;
using System.Windows.Forms;

namespace MuLogical
{
    //--------------------------------------------
    //
    // MagentaException
    //
    //--------------------------------------------
    public class MagentaException : Exception
    {
        //----------------------------------------
        // 定数（説明文）.
        //----------------------------------------
        public static string DF_MSG_NOT_LEARN_DATA = "";
        /// <summary>
        /// These stay empty until setInfomationText runs. Each text carries a {0} placeholder that
        /// the caller fills when formatting.
        /// </summary>
        public static string DF_MSG_NOT_EXIST_MAGENTA_FOLDER = "";
        public static string DF_MSG_NOT_EXIST_MAGENTA_DATA_FOLDER = "";
        public static string DF_MSG_NOT_EXIST_MAGENTA_FIRST_MELO_FOLDER = "";

        /// <summary>
        /// Exclamation is only the field's initial value, because the constructor always overwrites
        /// it.
        /// </summary>
        public MessageBoxIcon _enMessageBoxIcon = MessageBoxIcon.Exclamation;

        //----------------------------------------
        //
        // コンストラクタ
        //
        //----------------------------------------
        public MagentaException(string sMsg, MessageBoxIcon enMessageBoxIcon) : base(sMsg)
        {
            _enMessageBoxIcon = enMessageBoxIcon;
        }

        //----------------------------------------
        //
        // 文言セット
        //
        //----------------------------------------
        public static void setInfomationText(string sCultureName)
        {
            // Only an exact "en-US" match selects English. Every other culture name, including
            // other English ones, gets Japanese.
            if (sCultureName == "en-US")
            {
                // The texts are static, so calling this again switches every message for the whole
                // process.
                DF_MSG_NOT_LEARN_DATA = "The learned data does not exist.\n[{0}]";
                DF_MSG_NOT_EXIST_MAGENTA_FOLDER = "The Magenta folder does not exist.\n[{0}]";
                DF_MSG_NOT_EXIST_MAGENTA_DATA_FOLDER = "The learned data folder does not exist.\n[{0}]";
                DF_MSG_NOT_EXIST_MAGENTA_FIRST_MELO_FOLDER = "The first melody folder does not exist.\n[{0}]";
            }
            else
            {
                DF_MSG_NOT_LEARN_DATA = "学習データが存在しません。\n[{0}]";
                DF_MSG_NOT_EXIST_MAGENTA_FOLDER = "Magentaフォルダーが存在しません。\n[{0}]";
                DF_MSG_NOT_EXIST_MAGENTA_DATA_FOLDER = "学習データフォルダーが存在しません。\n[{0}]";
                DF_MSG_NOT_EXIST_MAGENTA_FIRST_MELO_FOLDER = "最初のメロディーフォルダーが存在しません。\n[{0}]";
            }
        }
    }
}
