/*
 * Hosts the launcher's one window, which sizes itself for DPI, starts the pipe server with itself
 * as target, and hides to the tray on close unless exit was requested through the tray command.
 * Activation data from the pipe arrives in ShowActivationArgs, which restores the window and, when
 * a login id and lstr are present, runs a background login whose outcome moves ApiConnectStatus
 * and, on success, sends serialized session data back over the pipe. SetStatusSequence maps
 * ApiConnectStatus, AddinLoginStatus and ExcelConnectStatus to the title, status message and Excel
 * selector visibility, applying them through DispatcherQueue so worker threads can call it. The
 * picker and start button let the user open a chosen .xlsx file or start Excel with no file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.Windows.AppLifecycle;
using CALVINOR.API_Common;
using WinRT.Interop;
using Launcher.Utils;
using H.NotifyIcon;
using Microsoft.UI.Dispatching;
using System.Windows.Input;
using Windows.System;
using Microsoft.Win32;
using Path = System.IO.Path;

namespace Launcher;

public sealed partial class MainWindow : Window
{
    /// <summary>
    /// Set only by AppExit; the Closing handler reads it to tell a real exit from a close that
    /// should hide to the tray.
    /// </summary>
    private bool _exitRequested = false;
    public ICommand ShowFromTrayCommand { get; }
    public ICommand ExitApplicationCommand { get; }
    public Visibility IsExcelSelectorVisible { get; set; }= Visibility.Collapsed;
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MainWindow()
    {
        InitializeComponent();

        //  ウィンドウサイズ調整
        var scaleWin = WindowHelper.GetWindowDpiScale(this);
        // RootGrid's Width and Height are in DIPs while ResizeClient takes physical pixels, so a
        // 400x300 grid at scale 1.5 gives a 600x450 client area.
        AppWindow.ResizeClient(new Windows.Graphics.SizeInt32((int)(RootGrid.Width * scaleWin), (int)(RootGrid.Height * scaleWin)));

        //  アイコン設定
        AppWindow.SetIcon("Assets/app.ico");
        
        //  パイプサーバの起動
        PipeServer.Instance.Start(this);

        //  コマンドの作成
        ShowFromTrayCommand = new RelayCommand(ShowFromTray);
        ExitApplicationCommand = new RelayCommand(AppExit);
        
        // Same title SetStatusSequence gives for ApiNotConnect, the default value of
        // ApiConnectStatus, so the window starts consistent with the status logic.
        Title = "ネオトレAPI 起動EXE（未ログイン）";
        SetupCloseToTray();
    }

    /// <summary>
    /// ウィンドウの表示処理
    /// </summary>
    private void ShowFromTray()
    {
        var hWnd = WindowNative.GetWindowHandle(this);
        // SW_RESTORE brings a hidden or minimized window back before it is brought to the
        // foreground.
        OsUtils.ShowWindow(hWnd, OsUtils.SW_RESTORE);
        OsUtils.SetForegroundWindow(hWnd);
        // Activate follows the Win32 restore and foreground calls so WinUI also treats the window
        // as active.
        Activate();
    }

    /// <summary>
    /// アプリの終了処理
    /// </summary>
    private void AppExit()
    {
        // Must be set before Close so the Closing handler lets the close through instead of
        // cancelling it and hiding the window.
        _exitRequested = true;
        TrayIcon.Dispose();
        Close();
        // Ends the process with exit code 0 right after the window is closed.
        Environment.Exit(0);
    }

    /// <summary>
    /// タスクトレイ処理
    /// </summary>
    private void SetupCloseToTray()
    {
        var hWnd = WindowNative.GetWindowHandle(this);
        var windowId = Win32Interop.GetWindowIdFromWindow(hWnd);
        var appWindow = AppWindow.GetFromWindowId(windowId);

        appWindow.Closing += (_, args) =>
        {
            if (_exitRequested)
                return;

            // Cancelling keeps the window and its state alive; it is only hidden and can come back
            // through ShowFromTray.
            args.Cancel = true;
            this.Hide(true);
        };
    }

    /// <summary>
    /// パイプ経由のデータ処理
    /// </summary>
    /// <param name="parm"></param>
    public void ShowActivationArgs((string loginId, string lstr, string? hstr, string? CD, string? hchtdv, string? sail)? parm)
    {
        // Runs for every activation, including a null parm, so the window always comes forward.
        ShowFromTray();
        // Activation without a login id or lstr only brings the window forward and leaves
        // the status unchanged.
        if (parm?.loginId == null || parm?.lstr == null)
        {
            return;
        }
        // Status is set and shown before the login starts so the window reflects the in-progress
        // state while HashLogin runs.
        ApiConnectStatus = ApiConnect.ApiConnecting;
        SetStatusSequence();
        // The login runs on a worker thread and is not awaited, so this method returns at once;
        // SetLog and SetStatusSequence marshal their UI writes back through DispatcherQueue.
        Task.Run(async () =>
        {
            var resultLogin = await HashLogin.StartLogin(this, parm!.Value.loginId, parm!.Value.lstr,
                parm!.Value.hstr, parm!.Value.hchtdv, parm!.Value.sail);
            SetLog($"/Login {resultLogin}");
            if (resultLogin)
            {
                ApiConnectStatus = ApiConnect.ApiConnectBeforeSend;
                // Set before SetStatusSequence so this refresh already shows the Excel selector.
                PipeServer.Instance.IsSending = true;
                SetStatusSequence();
                // Session values are read from GlobalValue at this point, after the login has
                // returned true.
                var json = JsonSerializer.Serialize(CreateLoginSessions());
                await PipeServer.Instance.SendAsync(json);
            }
            else
            {
                ApiConnectStatus = ApiConnect.ApiConnectError;
                SetStatusSequence();
            }
        });
    }
    
    /// <summary>
    /// ポップアップ処理
    /// </summary>
    /// <param name="message"></param>
    /// <param name="caption"></param>
    internal async void ShowDialog(string message, string caption)
    {
        // Callable from any thread; the dialog is built and shown on the UI thread, and the method
        // returns once the work is queued.
        DispatcherQueue.TryEnqueue(() =>
        {
            var cd = new ContentDialog();
            var linkContentDialog = new LinkContentDialog();
            AppendHyperLinkTextToInlines(linkContentDialog.GetTextBlock(), message);
            // A WinUI 3 ContentDialog needs a XamlRoot before ShowAsync; it is taken from the
            // window's root grid.
            cd.XamlRoot = RootGrid.XamlRoot;
            cd.Style = Application.Current.Resources["DefaultContentDialogStyle"] as Style;
            cd.CloseButtonText = "OK";
            cd.Title = caption;
            cd.Content = linkContentDialog;
            cd.ShowAsync();
        });
    }
    
    /// <summary>
    /// ログイン結果（GlobalValue）からアドインに渡すセッション情報を作成
    /// </summary>
    internal static LoginSessions CreateLoginSessions()
    {
        // Builds a snapshot for the add-in from the values in GlobalValue, with IsEnable always
        // true.
        return new LoginSessions()
        {
            BranchCode = GlobalValue.DirGatewayApi.BranchCode,
            AccountCode = GlobalValue.DirGatewayApi.AccountCode,
            HasMarginAccount = GlobalValue.DirGatewayApi.HasMarginAccount,
            wolfSessionKey = GlobalValue.DirGatewayApi.WolfSessionKey,
            AccountID = GlobalValue.TaAPI.AccountID,
            taXSessionID = GlobalValue.TaAPI.XSessionID,
            taAspXSessionID = GlobalValue.TaAspApi.XSessionID,
            Cookies = GlobalValue.DirGatewayApi.AwsAlbStickySession,
            Version = CommonConstant.Version,
            IsEnable = true,
        };
    }

    /// <summary>
    /// ポップアップのURL文字列処理
    /// </summary>
    /// <param name="textBlock"></param>
    /// <param name="message"></param>
    private static void AppendHyperLinkTextToInlines(TextBlock textBlock, string message)
    {
        // 「[説明](URL)をご確認どうぞ。」
        // ==>
        // 「[説明](URL)」「をご確認どうぞ。」
        var regexReplace = new Regex(@"(\[[^\]]+?\]\([^\)]+?\))");
        // regexReplace wraps the whole link in one capture group so Split keeps each link as its
        // own element; regexLink's groups 2 and 3 capture the visible text and the target.
        var regexLink = new Regex(@"(\[([^\]]+?)\]\(([^\)]+?)\))");
        // A null message is treated as empty; "a [T](U) b" splits into "a ", "[T](U)", " b", while
        // a message with no such link yields one element and falls through to bare-URL handling.
        var strs = regexReplace.Split(message ?? "");
        if(strs.Length > 1)
        {
            foreach (var s in strs)
            {
                // Link with Description ?
                var m = regexLink.Match(s);
                if (m.Success)
                {
                    var link = new Hyperlink();
                    link.Inlines.Add(new Run() { Text = m.Groups[2].Value });
                    // m is declared inside the loop, so each handler opens the target of its own
                    // match.
                    link.Click += async (h, e) => { await Windows.System.Launcher.LaunchUriAsync(new Uri(m.Groups[3].Value)); };
                    textBlock.Inlines.Add(link);
                }
                else
                {
                    textBlock.Inlines.Add(new Run() { Text = s });
                }
            }
            // Returning here means a message with bracketed links never has its bare URLs turned
            // into links as well.
            return;
        }
        // Replace URL to Link
        var exp = new Regex(@"(https\:\/\/[-a-zA-Z0-9@:%._\\+~#?&//=]+)");
        // The capture group keeps each matched https URL as its own element between the plain text
        // pieces.
        var strs2 = exp.Split(message ?? "");
        foreach (var s in strs2)
        {
            if (s.StartsWith("https://"))
            {
                var link = new Hyperlink();
                link.Inlines.Add(new Run() { Text = s });
                link.Click += async (h, e) => { await Windows.System.Launcher.LaunchUriAsync(new Uri(s)); };
                textBlock.Inlines.Add(link);
            }
            else
            {
                textBlock.Inlines.Add(new Run() { Text = s });
            }
        }
    }
    
    /// <summary>
    /// ログ格納処理
    /// </summary>
    /// <param name="text"></param>
    public void SetLog(string text)
    {
        DispatcherQueue.TryEnqueue(() =>
        {
            // Text is appended without a separator, so any line breaks must come from the caller.
            LogText.Text += text;
        });
    }
    
    public enum ApiConnect
    {
        ApiNotConnect,
        ApiConnecting,
        ApiConnectBeforeSend,
        ApiConnectError,
        ApiAddinError
    }
    public ApiConnect ApiConnectStatus { get; set; }

    public enum ExcelConnect
    {
        ExcelOpeningWaitConnection,
        ExcelConnectPolling
    }
    public ExcelConnect ExcelConnectStatus { get; set; }

    public enum AddinLogin
    {
        AddinLogout,
        AddinLogin
    }
    public AddinLogin AddinLoginStatus { get; set; }

    /// <summary>
    /// Picks texts in two stages: base texts from ApiConnectStatus, then overrides when the add-in
    /// is logged in and Excel is polling; for example, ApiNotConnect under that condition shows the
    /// logged-in title and message.
    /// </summary>
    internal void SetStatusSequence()
    {
        var title = "ネオトレAPI 起動EXE";
        string message = "";
        switch (ApiConnectStatus)
        {
            case ApiConnect.ApiNotConnect:
                title = "ネオトレAPI 起動EXE（未ログイン）";
                message = "ネオトレAPIは未ログインです。";
                break;
            case ApiConnect.ApiConnecting:
                title = "ネオトレAPI 起動EXE（処理中）";
                message = "現在、ネオトレAPIは未ログインです。";
                break;
            case ApiConnect.ApiConnectBeforeSend:
                title = "ネオトレAPI 起動EXE（ログイン中）";
                message = "現在、ネオトレAPIにログイン中です。";
                break;
            case ApiConnect.ApiConnectError:
                title = "ネオトレAPI 起動EXE（未ログイン）";
                message = "ネオトレAPIのログインに失敗しました。\n再度、OBDENEX Wの画面からログインをお試しください。";
                break;
            case ApiConnect.ApiAddinError:
                title = "ネオトレAPI 起動EXE（未ログイン）";
                message = "ネオトレAPIのログインに失敗しました。\n再度、OBDENEX Wの画面からログインをお試しください。";
                break;
        }
        if (AddinLoginStatus == AddinLogin.AddinLogin && ExcelConnectStatus == ExcelConnect.ExcelConnectPolling)
        {
            switch (ApiConnectStatus)
            {
                case ApiConnect.ApiNotConnect:
                    title = "ネオトレAPI 起動EXE（ログイン中）";
                    message = "現在、ネオトレAPIにログイン中です。";
                    break;
                case ApiConnect.ApiConnecting:
                    title = "ネオトレAPI 起動EXE（処理中）";
                    message = "現在、ネオトレAPIのログイン処理中です。";
                    break;
                case ApiConnect.ApiConnectBeforeSend:
                    title = "ネオトレAPI 起動EXE（ログイン中）";
                    message = "現在、ネオトレAPIにログイン中です。";
                    break;
                case ApiConnect.ApiConnectError:
                    title = "ネオトレAPI 起動EXE（未ログイン）";
                    message = "ネオトレAPIのログインに失敗しました。\n再度、OBDENEX Wの画面からログインをお試しください。";
                    break;
                case ApiConnect.ApiAddinError:
                    title = "ネオトレAPI 起動EXE（未ログイン）";
                    message = "ネオトレAPIのログインに失敗しました。\n再度、OBDENEX Wの画面からログインをお試しください。";
                    break;
            }
        }
        // Texts are chosen on the calling thread and applied on the UI thread; the selector is
        // visible once IsSending is set or the add-in is logged in.
        DispatcherQueue.TryEnqueue(() =>
        {
            //  Windowタイトルの更新
            Title = title;
            
            //  メインエリアのメッセージ更新
            StatusMessage.Text = message;
            
            //  エクセル起動の表示状態の更新
            ExcelSelector.Visibility = (PipeServer.Instance.IsSending || AddinLoginStatus == AddinLogin.AddinLogin) ? Visibility.Visible : Visibility.Collapsed;
        });
    }

    private async void SelButton_OnClick(object sender, RoutedEventArgs e)
    {
        // Disabled while the picker is open so it cannot be opened twice; always re-enabled after
        // the loop.
        SelButton.IsEnabled = false;
        // Up to two attempts: an exception in the first retries once, a second one is ignored, and
        // a completed pick or a cancel ends the loop.
        for (var i = 0; i < 2; ++i)
        {
            try
            {
                // FileOpenPickerにアプリケーションのウィンドウをセットする
                var picker = new Windows.Storage.Pickers.FileOpenPicker();
                picker.FileTypeFilter.Add(".xlsx");
                InitializeWithWindow.Initialize(picker, WindowNative.GetWindowHandle(this));

                // ファイルを開くピッカーを起動する
                Windows.Storage.StorageFile file = await picker.PickSingleFileAsync();
                // Null when the user cancels, which leaves the earlier path in place.
                if (file != null)
                {
                    ExcelFilePath.Text = file.Path;
                }

                break;    // Successしたらループ終了
            }
            catch
            {
                // 例外は無視
            }
        }
        SelButton.IsEnabled = true;
    }

    private void ExcelFilePath_OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // The hint shows only while the path is blank, meaning the start button will launch Excel
        // without a file.
        Status2Message.Text = string.IsNullOrWhiteSpace(ExcelFilePath.Text) ? "※ファイル未選択の状態で『Excel起動』ボタンを押下した場合、Excel起動のみ実施します。" : "";
    }

    #region *** XAMLイベント ***

    /// <summary>
    /// Excel起動ボタンクリックイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void StartButton_OnClick(object sender, RoutedEventArgs e)
    {
        try
        {
            // An empty path passes straight to ExecExcel, while any other text, whitespace-only
            // included, must name an existing file or an error dialog is shown.
            if (!string.IsNullOrEmpty(ExcelFilePath.Text) && !File.Exists(ExcelFilePath.Text))
            {
                ShowDialog("起動するExcelファイルが見つかりません", "エラー");
                return;
            }

            //  Excel起動ボタンの無効化
            StartButton.IsEnabled = false;

            // エクセルの起動
            var errorMessage = await OsUtils.ExecExcel(ExcelFilePath.Text);
            // ExecExcel reports failure as a message string; null or empty means it started.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ShowDialog(errorMessage, "エラー");
            }
        }
        catch (Exception)
        {
            // Any exception from the check or the launch becomes one generic error dialog, and
            // finally still re-enables the button.
            ShowDialog("Excel起動エラー", "エラー");
        }
        finally
        {
            //  Excel起動ボタンの有効化
            StartButton.IsEnabled = true;
        }
    }
    #endregion
}
