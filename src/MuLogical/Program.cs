/*
 * Starts the program as a single instance: if another process with the same name is running, it
 * brings that process to the front and exits. Otherwise it sets up visual styles and runs the main
 * form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace MuLogical
{
    internal static class Program
    {
        // アプリケーションのメイン エントリ ポイントです。
        [STAThread]
        static void Main()
        {
            // Matching is by process name only, so any running process with the same executable
            // name counts as another instance.
            var processies = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

            if (processies.Length > 1)
            {
                foreach (var proc in processies)
                {
                    if (proc.Id != Process.GetCurrentProcess().Id)
                    {
                        // An ArgumentException from AppActivate is ignored, and this process still
                        // exits.
                        try { Interaction.AppActivate(proc.Id); } catch (ArgumentException) { }
                        return;
                    }
                }
                return;
            }
            // ビジュアル ハンドラの設定を有効にします
            Application.EnableVisualStyles();
            // Must be called before any window is created in the application.
            Application.SetCompatibleTextRenderingDefault(false);

            // メイン フォームの作成と登録
            Application.Run(new MuLogical());
        }
    }
}
