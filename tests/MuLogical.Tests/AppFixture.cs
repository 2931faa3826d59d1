/*
 * Gives every test class in the App collection one shared, running main window. It first points
 * settings and log files at a fresh temp folder through environment variables. It then starts the
 * window on a dedicated STA thread and blocks until the window has been shown. Tests move their
 * steps onto that thread with Ui, and reach private controls and handlers by reflection. runModal,
 * paired with the answerMessageBox or answerFileDialog predicate, closes modal windows that open
 * while a step runs. The window and the static song state in ComDatas persist between tests, so
 * tests reset the song before relying on it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MuLogical.Tests
{
    /// <summary>
    /// Starts the real main window once, on its own UI thread with a message loop, as Program.Main
    /// does; tests run their steps on that thread through Ui().
    /// </summary>
    public class AppFixture : IDisposable
    {
        /// <summary>
        /// Unique to each fixture instance through a GUID in its name, so separate runs do not
        /// share settings, saved songs or logs; tests also save their files here.
        /// </summary>
        public readonly string _sWorkDir;
        public MuLogical _oMain;
        private Thread _oUiThread;

        public AppFixture()
        {
            _sWorkDir = Path.Combine(Path.GetTempPath(), "mulogical-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_sWorkDir);
            // The settings, the song folder and the stand-ins' logs all go under the work folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_sWorkDir, "config"));
            // Each name becomes MULOGICAL_<NAME>, pointing at the lowercase <name>.txt in the work
            // folder, e.g. MULOGICAL_HOST_LOG points at host_log.txt; log() reads the same files
            // back by that lowercase name.
            foreach (string sName in new[] { "MIDI_LOG", "MIDI_IN", "HOST_LOG", "CMD_LOG", "USER32_LOG", "KERNEL32_LOG" })
            {
                Environment.SetEnvironmentVariable("MULOGICAL_" + sName, Path.Combine(_sWorkDir, sName.ToLower() + ".txt"));
            }

            // Set once the window is shown or once construction fails, so the constructor can
            // either return or rethrow.
            ManualResetEvent oShown = new ManualResetEvent(false);
            Exception oStartError = null;
            _oUiThread = new Thread(() =>
            {
                try
                {
                    _oMain = new MuLogical();
                    // BeginInvoke delays the signal until the message loop handles the posted call
                    // after Shown, so Ui calls made right after the constructor find the loop
                    // running.
                    _oMain.Shown += (o, e) => _oMain.BeginInvoke(new Action(() => oShown.Set()));
                    Application.Run(_oMain);
                }
                catch (Exception ex)
                {
                    // Captured here because an unhandled exception on this thread would end the
                    // process rather than fail the fixture; the constructor rethrows it on the
                    // test thread.
                    oStartError = ex;
                    oShown.Set();
                }
            });
            // WinForms controls and the common file dialogs need a single-threaded apartment.
            _oUiThread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive; Dispose leaves the window
            // open.
            _oUiThread.IsBackground = true;
            _oUiThread.Start();
            // Returns after at most 60 seconds, whether or not either signal arrived.
            oShown.WaitOne(TimeSpan.FromSeconds(60));
            if (oStartError != null)
            {
                throw oStartError;
            }
        }

        /// <summary>UIスレッドで実行します。</summary>
        public void Ui(Action oAction)
        {
            // Invoke blocks the test thread until the action has run on the UI thread, and
            // exceptions thrown there, failed assertions included, come back to the caller.
            _oMain.Invoke(oAction);
        }

        /// <summary>UIスレッドで実行し、結果を返します。</summary>
        public T Ui<T>(Func<T> oFunc)
        {
            // Invoke returns object, so the result is cast back; value types arrive boxed and are
            // unboxed here.
            return (T)_oMain.Invoke(oFunc);
        }

        /// <summary>画面の非公開のフィールド(コントロール)を返します。</summary>
        public static T field<T>(object oForm, string sName)
        {
            // Finds only instance fields on the object's runtime type, not private fields of its
            // base classes; a wrong name leaves GetField null and GetValue then throws
            // NullReferenceException.
            return (T)oForm.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
        }

        /// <summary>画面の非公開のイベント処理(ボタンのクリック等)を呼びます。</summary>
        public static void invoke(object oForm, string sHandlerName)
        {
            // Handlers receive a null sender and EventArgs.Empty; an exception inside a handler
            // arrives wrapped in TargetInvocationException.
            oForm.GetType().GetMethod(sHandlerName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oForm, new object[] { null, EventArgs.Empty });
        }

        /// <summary>メインウインドウのメニュー・ボタンを返します。</summary>
        public ToolStripItem item(string sItemName)
        {
            return field<ToolStripItem>(_oMain, sItemName);
        }

        /// <summary>メインウインドウのメニュー・ボタンをクリックします。(UIスレッドから)</summary>
        public void click(string sItemName)
        {
            ToolStripItem oItem = item(sItemName);
            // A split button's main-part action is raised as ButtonClick, which PerformButtonClick
            // triggers.
            if (oItem is ToolStripSplitButton)
            {
                ((ToolStripSplitButton)oItem).PerformButtonClick();
            }
            else
            {
                oItem.PerformClick();
            }
        }

        /// <summary>
        /// 処理を実行し、その間に開いたモーダル画面(メッセージボックス、ファイル選択)に答えます。(UIスレッドから)
        /// oAnswerは開いている画面ごとに呼ばれ、答えたらtrueを返します。
        /// </summary>
        public void runModal(Action oAction, Func<Form, bool> oAnswer)
        {
            // A WinForms timer ticks on this UI thread; while oAction is blocked inside a modal
            // dialog, that dialog's loop still pumps messages, so the ticks reach it.
            System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
            oTimer.Interval = 100;
            oTimer.Tick += (sender, e) =>
            {
                // Every tick scans all open forms and skips non-modal ones; the first form oAnswer
                // accepts stops the timer, so each runModal call answers one modal at most.
                foreach (Form oOpenForm in Application.OpenForms)
                {
                    if (oOpenForm.Modal && oAnswer(oOpenForm))
                    {
                        oTimer.Stop();
                        return;
                    }
                }
            };
            oTimer.Start();
            try
            {
                oAction();
            }
            finally
            {
                // Stops the timer even when no modal appeared or oAction threw, so no ticks run
                // during later steps.
                oTimer.Stop();
                oTimer.Dispose();
            }
        }

        /// <summary>メッセージボックスならその文言を渡して答えます。</summary>
        public static Func<Form, bool> answerMessageBox(DialogResult enAnswer, Action<string> oText)
        {
            return oForm =>
            {
                // Matches the message box by its class name; other modal forms return false and
                // stay open for later ticks.
                if (oForm.GetType().Name != "MessageBoxForm")
                {
                    return false;
                }
                // Passes the text on before closing, so the caller sees the wording even when the
                // answer is Cancel.
                oText(field<string>(oForm, "msgbox_text"));
                // DialogResult is set before Close so that the code under test receives enAnswer
                // from the message box call.
                oForm.DialogResult = enAnswer;
                oForm.Close();
                return true;
            };
        }

        /// <summary>ファイル選択画面ならファイル名を入れて決定します。</summary>
        public static Func<Form, bool> answerFileDialog(string sFileName)
        {
            return oForm =>
            {
                if (oForm.GetType().Name != "DialogForm")
                {
                    return false;
                }
                // The dialog form's 'owner' field holds the FileDialog; its file-name box and OK
                // button are private fields declared on FileDialog and are read by reflection.
                object oDialog = field<object>(oForm, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oDialog)).Text = sFileName;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oDialog)).PerformClick();
                // Clicking the open/save button confirms the typed name as a user would.
                return true;
            };
        }

        /// <summary>スタンドインのログ(無ければ空)を返します。</summary>
        public string log(string sName)
        {
            string sPath = Path.Combine(_sWorkDir, sName + ".txt");
            // A log file that was never written reads as an empty string.
            return File.Exists(sPath) ? File.ReadAllText(sPath) : "";
        }

        /// <summary>新しい曲にします。(UIスレッドから)</summary>
        public void newSong()
        {
            // Clearing the edited flag first stops New from asking to save, so no modal opens;
            // EditedSongAsksBeforeNew shows that the prompt appears when the flag is set.
            _oMain._isEdit = false;
            click("toolStripMenuNew");
        }

        /// <summary>条件が成り立つまで待ちます。</summary>
        public bool WaitFor(Func<bool> oCondition, int iTimeoutMsec = 10000)
        {
            // Polls every 20 ms on the calling thread and returns false once the timeout passes,
            // e.g. about 500 checks at the default 10000 ms.
            DateTime dtEnd = DateTime.Now.AddMilliseconds(iTimeoutMsec);
            while (DateTime.Now < dtEnd)
            {
                if (oCondition())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            return false;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Classes marked [Collection("App")] share one AppFixture instance, and xUnit does not run
    /// them in parallel with each other.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
