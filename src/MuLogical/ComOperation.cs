/*
 * Holds the UI message strings, which stay null until setInfomationText fills them for a culture,
 * along with the shared enums and limits and the trace and exception helpers. initTraceLog sends
 * Trace output to a file under ComDatas._sAppDir, and writeTraceThread writes to that file.
 * exception and exceptionNoKill both go through exceptionProc. exceptionProc shows a message box
 * for the listed exception types. For any other type it logs to a desktop file and reports that
 * the application should close; only exception then calls ComDatas._oMuLogical.mulogicalKill.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System;
using MuLogicalMid;
using MuLogicalVst;

namespace MuLogical
{
    /// <summary>
    /// 共通動作クラスです。
    /// </summary>
    public static class ComOperation
    {
        #region INFO

        /// <summary>トラックの追加です。</summary>
        public static String DF_DO_TRCK_ADD;
        /// <summary>トラックの削除です。</summary>
        public static String DF_DO_TRCK_DEL;
        /// <summary>時間の挿入です。</summary>
        public static String DF_DO_TIME_INS;
        /// <summary>時間の削除です。</summary>
        public static String DF_DO_TIME_DEL;
        /// <summary>MIDIのインポートです。</summary>
        public static String DF_DO_MIDI_FILE_IMPORT;

        #endregion

        #region ERR

        /// <summary>システムエラーです。</summary>
        public static String DF_ERR_SYSTEM;
        /// <summary>これ以上、削除できません。</summary>
        public static String DF_ERR_NOT_DEL;
        /// <summary>これ以上、追加できません。</summary>
        public static String DF_ERR_NOT_ADD;
        /// <summary>これ以上、ウインドウを開けません。</summary>
        public static String DF_ERR_NOT_OPEN_WINDOW;
        /// <summary>ファイルが見つかりません。</summary>
        public static String DF_ERR_NOT_FILE;
        /// <summary>ファイルのアクセス権限がありません。</summary>
        public static String DF_ERR_CANNOT_ACCESSFILE;
        /// <summary>音源ファイルが保存できませんです。</summary>
        public static String DF_ERR_CANNOT_SAVE_AUDIO;
        /// <summary>音源ファイルが読込できませんです。</summary>
        public static String DF_ERR_CANNOT_READ_AUDIO;

        #endregion

        #region Comfirm

        /// <summary>変更を行う場合の確認です。</summary>
        public static String DF_COMFIRM_CLOSE_CHECK;
        /// <summary>変更を行わない場合の確認です。</summary>
        public static String DF_COMFIRM_DO_CHECK;
        /// <summary>削除の確認です。</summary>
        public static String DF_COMFIRM_DELITE;
        /// <summary>削除の確認です。</summary>
        public static String DF_COMFIRM_DELITE2;
        /// <summary>同名ファイルの確認です。</summary>
        public static String DF_COMFIRM_SAME_FILE_NAME;

        /// <summary>同名ファイルのメッセージです。</summary>
        public static String DF_MSG_SAME_FILE_NAME;
        /// <summary>設定値の範囲外のメッセージです。</summary>
        public static String DF_MSG_BAD_RANGE;
        /// <summary>MIDIのインポートするトラックがないメッセージです。</summary>
        public static String DF_MSG_NOT_MIDI_IMPORT_TRCK;

        #endregion

        /// <summary>
        /// 同名ファイルをどう扱うかです。
        /// </summary>
        public enum EnComfirmSameFile
        {
            EnComfirmSameFile_None = 0,
            EnComfirmSameFile_Overwrite = 1,
            EnComfirmSameFile_Exist = 2
        }

        #region const / struct / enum

        /// <summary>
        /// ノード種別です。
        /// </summary>
        public enum EnNodeType
        {
            /// <summary>再生を行うときはこれを指定する。</summary>
            EnNodeType_Play = 0,
            /// <summary>表示を行うときはこれを指定する。</summary>
            EnNodeType_Disp = 1
        }
        /// <summary>
        /// 処理状態です。
        /// </summary>
        public enum EnStartEndState
        {
            /// <summary>開始</summary>
            EnPlayState_Start = 0,
            /// <summary>終了</summary>
            EnPlayState_End = 1
        }

        /// <summary>
        /// 最大トラック開数です。
        /// </summary>
        public const int DF_MAX_TRCK_SIZE = 48;

        /// <summary>
        /// 最大チャイルドウインドウ数です。
        /// </summary>
        public const int DF_MAX_CHILD_WINDOW_SIZE = 7;

        /// <summary>リザルトファイルの保存開数です。</summary>
        public const int DF_USE_FILE = 10;
        /// <summary>リザルトファイルの表示開数です。</summary>
        public const int DF_USE_SHOW_FILE = 5;

        #endregion

        /// <summary>
        /// 言語にあわせたメッセージをセットします。
        /// </summary>
        /// <param name="sCultureName">言語</param>
        public static void setInfomationText(String sCultureName)
        {
            // Only the exact string "en-US" selects English. Any other culture name, including
            // other English cultures, gets Japanese text.
            if (sCultureName == "en-US")
            {
                #region INFO

                ComOperation.DF_DO_TRCK_ADD = "Add a Track";
                ComOperation.DF_DO_TRCK_DEL = "Delete a Track";
                ComOperation.DF_DO_TIME_INS = "Insert a Time";
                ComOperation.DF_DO_TIME_DEL = "Delete a Time";
                ComOperation.DF_DO_MIDI_FILE_IMPORT = "Import from MIDI file";

                #endregion

                #region ERR

                ComOperation.DF_ERR_SYSTEM = "Due to a problem, we are closing MuLogical. We apologize for any inconvenience caused.";
                ComOperation.DF_ERR_NOT_DEL = "No more can be deleted.";
                ComOperation.DF_ERR_NOT_ADD = "No more can be added.";
                ComOperation.DF_ERR_NOT_OPEN_WINDOW = "No more can be opened.";
                ComOperation.DF_ERR_NOT_FILE = "File not found.";
                ComOperation.DF_ERR_CANNOT_ACCESSFILE = "File does not have access rights. Please add access rights to the file.";
                // The {0} and {1} placeholders are filled by String.Format at the call sites.
                ComOperation.DF_ERR_CANNOT_SAVE_AUDIO = "Failed to save file.\n[{0}]\n[{1}]";
                ComOperation.DF_ERR_CANNOT_READ_AUDIO = "Failed to read Audio data.\n[{0}]\n[{1}]";

                #endregion

                #region Comfirm

                ComOperation.DF_COMFIRM_CLOSE_CHECK = "Do you want to save your changes to {0}?";
                ComOperation.DF_COMFIRM_DO_CHECK = "The data being edited will be lost. Are you sure?";
                ComOperation.DF_COMFIRM_DELITE = "Are you sure you want to delete it?";
                ComOperation.DF_COMFIRM_DELITE2 = "Are you sure you want to delete {0}?";
                ComOperation.DF_COMFIRM_SAME_FILE_NAME = "A file with the same name already exists. Are you sure you want to overwrite it?";

                ComOperation.DF_MSG_SAME_FILE_NAME = "A file with the same name already exists.。";
                ComOperation.DF_MSG_BAD_RANGE = "Incorrectly entered setting range.";
                ComOperation.DF_MSG_NOT_MIDI_IMPORT_TRCK = "There are no tracks to import into the MIDI file.";

                #endregion
            }
            else
            {
                #region INFO

                ComOperation.DF_DO_TRCK_ADD = "トラックの追加";
                ComOperation.DF_DO_TRCK_DEL = "トラックの削除";
                ComOperation.DF_DO_TIME_INS = "時間の挿入";
                ComOperation.DF_DO_TIME_DEL = "時間の削除";
                ComOperation.DF_DO_MIDI_FILE_IMPORT = "MIDIファイルのインポート";

                #endregion

                #region ERR

                ComOperation.DF_ERR_SYSTEM = "問題が発生したため、MuLogicalを終了します。ご不便をおかけして申し訳ありません。";
                ComOperation.DF_ERR_NOT_DEL = "これ以上、削除できません。";
                ComOperation.DF_ERR_NOT_ADD = "これ以上、追加できません。";
                ComOperation.DF_ERR_NOT_OPEN_WINDOW = "これ以上開けません。";
                ComOperation.DF_ERR_NOT_FILE = "ファイルが見つかりません。";
                ComOperation.DF_ERR_CANNOT_ACCESSFILE = "ファイルにアクセス権限がありません。アクセス権をつけてください。";
                ComOperation.DF_ERR_CANNOT_SAVE_AUDIO = "ファイルの保存に失敗しました。\n[{0}]\n[{1}]";
                ComOperation.DF_ERR_CANNOT_READ_AUDIO = "Audioデータの読込に失敗しました。\n[{0}]\n[{1}]";

                #endregion

                #region Comfirm

                ComOperation.DF_COMFIRM_CLOSE_CHECK = "{0}への変更内容を保存しますか？";
                ComOperation.DF_COMFIRM_DO_CHECK = "編集中のデータは失われます。よろしいですか？";
                ComOperation.DF_COMFIRM_DELITE = "削除してもよろしいですか？";
                ComOperation.DF_COMFIRM_DELITE2 = "{0}を削除してもよろしいですか？";
                ComOperation.DF_COMFIRM_SAME_FILE_NAME = "既に同じ名前のファイルが存在します。上書きしてもよろしいですか？";

                ComOperation.DF_MSG_SAME_FILE_NAME = "既に同じ名前のファイルが存在します。";
                ComOperation.DF_MSG_BAD_RANGE = "設定範囲の入力に誤りがあります。";
                ComOperation.DF_MSG_NOT_MIDI_IMPORT_TRCK = "MIDIファイルにインポートするトラックがありません。";

                #endregion
            }
        }

        /// <summary>
        /// トレースログを設定します。
        /// </summary>
        public static void initTraceLog()
        {
            // ログファイルにTraceを出力する準備
            Trace.Listeners.Remove("Default");

            //アプリケーションデータディレクトリにログファイルの名前を設定
            String sFilepath = ComDatas._sAppDir + "\\trace.log";

            //ログファイルのアウトプット先を指定
            TextWriterTraceListener Logfile = new TextWriterTraceListener(
            System.IO.TextWriter.Synchronized(
             new StreamWriter(sFilepath) { AutoFlush = true }), "TraceFile");
            // The listener named "Default" is removed first. The StreamWriter overwrites any
            // existing trace.log in _sAppDir, AutoFlush writes each line at once, and the
            // Synchronized wrapper lets several threads write to it. _sAppDir must be set before
            // this runs.
            Trace.Listeners.Add(Logfile);
        }

        /// <summary>
        /// トレース出力を行います。
        /// </summary>
        /// <param name="enStartEndState">処理状態です</param>
        /// <param name="sLockName">ロック名です。</param>
        /// <param name="sClassName">クラス名です。</param>
        /// <param name="sMethodName">メソッド名です。</param>
        /// <param name="sAddInfo">追加情報です。</param>
        public static void writeTraceThread(ComOperation.EnStartEndState enStartEndState, String sLockName, String sClassName, String sMethodName, String sAddInfo = "")
        {
            // Each line has a 12-hour timestamp with AM/PM, then the class and method names
            // right-aligned in 30 characters each, the lock name in 20, the state in 10, the
            // managed thread id and the extra info.
            DateTime cDateTime = DateTime.Now;

            String sType = "";
            // Any state other than Start is written as "end".
            if (enStartEndState == ComOperation.EnStartEndState.EnPlayState_Start)
            {
                sType = "start";
            }
            else
            {
                sType = "end";
            }

            //ログファイルにトレースメッセージを出力する
            Trace.WriteLine(String.Format("{0}{1,30}{2,30}{3,20}{4,10} Thread ID[{5}] {6}", cDateTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt "), sClassName, sMethodName, sLockName, sType, Thread.CurrentThread.ManagedThreadId, sAddInfo));
        }

        /// <summary>
        /// 例外を表示します。
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>例外がKILLする条件かです。True:Kill</returns>
        private static Boolean exceptionProc(Exception ex)
        {
            // Stays false for the message-box branches. Only the final catch-all branch returns
            // true.
            Boolean isKill = false;

            // Types are matched exactly with GetType(), so a subclass of any listed exception
            // falls through to the catch-all branch and is treated as fatal.
            if (ex.GetType() == typeof(MidException))
            {
                String sMessage = "";
                // A nonzero seek position is appended right after the message, as in
                // "<message>1024byte".
                if (((MidException)ex)._lSeek != 0)
                {
                    sMessage = String.Format("{0}{1}byte", ex.Message, ((MidException)ex)._lSeek);
                }
                else
                {
                    sMessage = ex.Message;
                }
                MessageBox.Show(sMessage,"", MessageBoxButtons.OK, ((MidException)ex)._enMessageBoxIcon);
            }
            else if(ex.GetType() == typeof(VstPluginException) && !((VstPluginException)ex)._isKill)
            {
                // Only reached when _isKill is false. A VstPluginException with _isKill true goes
                // to the catch-all branch.
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, ((VstPluginException)ex)._enMessageBoxIcon);
            }
            else if (ex.GetType() == typeof(MagentaException))
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, ((MagentaException)ex)._enMessageBoxIcon);
            }
            else if(ex.GetType() == typeof(System.IO.IOException))
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else if (ex.GetType() == typeof(System.UnauthorizedAccessException))
            {
                System.UnauthorizedAccessException oEx = (System.UnauthorizedAccessException)ex;

                // The localized access-rights text comes first, then the system message on the
                // next line.
                MessageBox.Show(DF_ERR_CANNOT_ACCESSFILE + "\n" + oEx.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (ex.GetType() == typeof(System.IO.DirectoryNotFoundException))
            {
                System.IO.DirectoryNotFoundException oEx = (System.IO.DirectoryNotFoundException)ex;

                MessageBox.Show(DF_ERR_NOT_FILE + "\n" + oEx.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (ex.GetType() == typeof(System.IO.FileNotFoundException))
            {
                System.IO.FileNotFoundException oEx = (System.IO.FileNotFoundException)ex;

                MessageBox.Show(DF_ERR_NOT_FILE + "\n" + oEx.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The catch-all shows the system error message, then appends a timestamp, the
                // type, the message and the stack trace to MuLogicalErr.log on the desktop.
                StreamWriter oTextData = null;
                String sPath = ComDatas._sDeskDir + @"\MuLogicalErr.log";
                try
                {
                    MessageBox.Show(DF_ERR_SYSTEM, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    DateTime cDateTime = DateTime.Now;

                    oTextData = new StreamWriter(sPath, true);
                    oTextData.WriteLine(cDateTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt "));
                    oTextData.WriteLine(ex.GetType());
                    oTextData.WriteLine(ex.Message);
                    oTextData.WriteLine(ex.StackTrace);
                }
                catch
                {
                }finally
                {
                    if (oTextData != null)
                    {
                        oTextData.Close();
                    }
                    // Write failures are swallowed by the empty catch, and the kill result is set
                    // in finally, so this branch returns true even when logging fails.
                    isKill = true;
                }
            }

            return isKill;
        }

        /// <summary>
        /// 例外を表示します。
        /// Killを行いません
        /// </summary>
        /// <param name="ex">例外</param>
        public static void exceptionNoKill(Exception ex)
        {
            // The kill result is discarded, so even a fatal exception only shows its message here.
            exceptionProc(ex);
        }

        /// <summary>
        /// 例外を表示します。
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>例外がKILLする条件かです。True:Kill</returns>
        public static Boolean exception(Exception ex)
        {
            // Closes the application through the main window only when exceptionProc reports a
            // fatal case, and then returns true.
            if (exceptionProc(ex))
            {
                //Kill
                ComDatas._oMuLogical.mulogicalKill();

                return true;
            }
            return false;
        }
    }
}
