// スタブ: H.NotifyIcon.WinUI（この環境の NuGet に無い）の代わり。MainWindow が使う TaskbarIcon の
// メンバーと Window.Hide(bool) だけを持ち、トレイの実処理は H.NotifyIcon（コア）パッケージに任せる。
using System.Runtime.InteropServices;
using System.Windows.Input;
using H.NotifyIcon.Core;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinRT.Interop;

namespace H.NotifyIcon
{
    /// <summary>
    /// 通知領域のアイコン。左クリックで LeftClickCommand、右クリックで ContextFlyout の項目をメニュー表示
    /// </summary>
    public sealed class TaskbarIcon : Control, IDisposable
    {
        private TrayIcon? _trayIcon;

        // アイコンファイルの読み込み（IMAGE_ICON = 1、LR_LOADFROMFILE | LR_DEFAULTSIZE = 0x50）
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern nint LoadImage(nint hInst, string name, uint type, int cx, int cy, uint fuLoad);

        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// アプリフォルダからのアイコンファイルのパス（例: "/Assets/app.ico"）
        /// </summary>
        public string IconSource { get; set; } = "";

        public ICommand? LeftClickCommand { get; set; }

        public TaskbarIcon()
        {
            Loaded += (_, _) => Create();
        }

        private void Create()
        {
            if (_trayIcon != null) return;
            var iconPath = Path.Combine(AppContext.BaseDirectory, IconSource.TrimStart('/', '\\'));
            var trayIcon = new TrayIcon
            {
                ToolTip = ToolTipText,
                Icon = LoadImage(0, iconPath, 1, 0, 0, 0x50),
            };
            trayIcon.Create();
            _trayIcon = trayIcon;
            // メッセージウィンドウのイベントは UI スレッドで処理する
            trayIcon.MessageWindow.MouseEventReceived += (_, e) => DispatcherQueue.TryEnqueue(() =>
            {
                if (e.MouseEvent == MouseEvent.IconLeftMouseUp)
                {
                    LeftClickCommand?.Execute(null);
                }
                else if (e.MouseEvent == MouseEvent.IconRightMouseUp && ContextFlyout is MenuFlyout flyout)
                {
                    var menu = new PopupMenu();
                    // Only plain MenuFlyoutItem entries reach the popup menu, so separators and
                    // sub-menus in the flyout are dropped, unlike H.NotifyIcon.WinUI, which
                    // carries them into its context menu.
                    foreach (var item in flyout.Items.OfType<MenuFlyoutItem>())
                    {
                        menu.Items.Add(new PopupMenuItem(item.Text, (_, _) => item.Command?.Execute(item.CommandParameter)));
                    }
                    WindowUtilities.SetForegroundWindow(trayIcon.MessageWindow.Handle);
                    menu.Show(trayIcon.MessageWindow.Handle, e.Point.X, e.Point.Y);
                }
            });
        }

        /// <summary>
        /// 通知領域からアイコンを取り除く
        /// </summary>
        public void Dispose()
        {
            _trayIcon?.Dispose();
            _trayIcon = null;
        }
    }

    public static class WindowExtensions
    {
        /// <summary>
        /// ウィンドウを隠す（このスタブは効率モードを切り替えない）
        /// </summary>
        public static void Hide(this Window window, bool enableEfficiencyMode = true)
        {
            WindowUtilities.HideWindow(WindowNative.GetWindowHandle(window));
        }
    }
}
