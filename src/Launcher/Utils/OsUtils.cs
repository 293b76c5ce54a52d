/*
 * Finds the EXCEL.EXE executable and either brings a running instance to the front or starts a new
 * one, using two user32 calls for the window work. ExecExcel relies on GetExcelPath and reports
 * failure as a message string, returning null once it has acted.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Launcher.Utils
{
    internal class OsUtils
    {
        // SW_RESTORE
        internal const int SW_RESTORE = 9;

        // ウィンドウをフォアグラウンドに持ってくる
        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(nint hWnd);

        // ウィンドウの表示状態を変更する（最小化や復元など）
        [DllImport("user32.dll")]
        internal static extern bool ShowWindow(nint hWnd, int nCmdShow);

        /// <summary>
        /// Excelの実行ファイルパスを取得します。
        /// </summary>
        /// <returns></returns>
        internal static string GetExcelPath()
        {
            // レジストリから確認（インストール時に登録されている場所）
            string[] possibleRegPaths = {
                @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\EXCEL.EXE",
            };
            // The default (unnamed) value of the registry entry holds the full executable path.
            // Registry.GetValue returns null when the key is missing, which the pattern match
            // treats as not found.
            foreach (string regPath in possibleRegPaths)
            {
                if (Registry.GetValue(regPath, "", null) is string found && !string.IsNullOrEmpty(found) && File.Exists(found))
                {
                    return found;
                }
            }

            // Office 365 の Click-to-Run パスをレジストリから取得
            string officeRegPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Office\ClickToRun\Configuration";
            if (Registry.GetValue(officeRegPath, "InstallRoot", null) is string installRoot && !string.IsNullOrEmpty(installRoot))
            {
                // Only the Office16 folder under the install root is tried.
                string candidate = Path.Combine(installRoot, @"Office16\EXCEL.EXE");
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }

            // いずれでも見つからない場合
            string defaultPath = @"C:\Program Files\Microsoft Office\root\Office16\EXCEL.EXE";
            // This fixed path is the fallback, used only when neither registry lookup yields an
            // existing file.
            if (File.Exists(defaultPath)) return defaultPath;

            // Null tells ExecExcel that no executable was found.
            return null;
        }

        /// <summary>
        /// Excelを実行する
        /// </summary>
        internal static async Task<string> ExecExcel(string path)
        {
            string excelPath = GetExcelPath();
            if (excelPath == null)
            {
                return "Excelがインストールされていません";
            }

            //EXCELが存在するかチェック
            if (!File.Exists(excelPath))
            {
                return "Excelがインストールされていません";
            }

            // EXCELのパスが指定されていない場合は先に開いているExcelを前面に表示して終了
            if (string.IsNullOrWhiteSpace(path))
            {
                // EXCELのプロセスを取得
                Process[] prc = Process.GetProcessesByName("EXCEL");
                // Only the first process named EXCEL is considered. WaitForInputIdle waits at most
                // 500 ms, and Refresh drops cached process data so that MainWindowHandle is read
                // anew. If there is still no window handle, control falls through and a new
                // instance is started.
                if (prc.Length != 0)
                {
                    Process proc = prc[0];
                    proc.WaitForInputIdle(500);
                    proc.Refresh();
                    IntPtr handle = proc.MainWindowHandle;
                    if (handle != IntPtr.Zero)
                    {
                        ShowWindow(handle, SW_RESTORE);
                        SetForegroundWindow(handle);
                        // Null means success; the caller receives text only in the not-installed
                        // cases.
                        return null;
                    }
                }
            }

            // EXCELを起動
            await Task.Run(() =>
            {
                // The path goes as one argument whatever it contains; a blank path starts the
                // program without opening a file.
                Process.Start(excelPath, string.IsNullOrWhiteSpace(path) ? Array.Empty<string>() : new[] { path });
            });
            return null;
        }
    }
}
