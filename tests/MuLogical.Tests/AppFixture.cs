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
        public readonly string _sWorkDir;
        public MuLogical _oMain;
        private Thread _oUiThread;

        public AppFixture()
        {
            _sWorkDir = Path.Combine(Path.GetTempPath(), "mulogical-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_sWorkDir);
            // The settings, the song folder and the stand-ins' logs all go under the work folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_sWorkDir, "config"));
            Environment.SetEnvironmentVariable("HOME", _sWorkDir);

            ManualResetEvent oShown = new ManualResetEvent(false);
            Exception oStartError = null;
            _oUiThread = new Thread(() =>
            {
                try
                {
                    _oMain = new MuLogical();
                    _oMain.Shown += (o, e) => _oMain.BeginInvoke(new Action(() => oShown.Set()));
                    Application.Run(_oMain);
                }
                catch (Exception ex)
                {
                    oStartError = ex;
                    oShown.Set();
                }
            });
            _oUiThread.SetApartmentState(ApartmentState.STA);
            _oUiThread.IsBackground = true;
            _oUiThread.Start();
            oShown.WaitOne(TimeSpan.FromSeconds(60));
            if (oStartError != null)
            {
                throw oStartError;
            }
        }

        /// <summary>UIスレッドで実行します。</summary>
        public void Ui(Action oAction)
        {
            _oMain.Invoke(oAction);
        }

        /// <summary>UIスレッドで実行し、結果を返します。</summary>
        public T Ui<T>(Func<T> oFunc)
        {
            return (T)_oMain.Invoke(oFunc);
        }

        /// <summary>メインウインドウのメニュー・ボタンをクリックします。(UIスレッドから)</summary>
        public void click(string sItemName)
        {
            object oItem = typeof(MuLogical).GetField(sItemName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_oMain);
            if (oItem is ToolStripSplitButton)
            {
                ((ToolStripSplitButton)oItem).PerformButtonClick();
            }
            else
            {
                ((ToolStripItem)oItem).PerformClick();
            }
        }

        /// <summary>条件が成り立つまで待ちます。</summary>
        public bool WaitFor(Func<bool> oCondition, int iTimeoutMsec = 10000)
        {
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

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
