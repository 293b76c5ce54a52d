/*
 * Runs the launcher as a single instance that takes login links, either as a protocol activation
 * or as a quoted link at the end of the command line, and hands the parsed values to the main
 * window. On launch it registers the custom scheme and claims the "main" key. A second process
 * forwards its activation to the holder of that key and exits. The main instance creates the
 * window, handles its own activation, and then handles any forwarded activation that arrived
 * before the window existed. GlobalValue holds shared static login state, and its ids are derived
 * from LoginID.
 */
using System.Text.RegularExpressions;
using System.Web;
using CALVINOR.API_Common;
using Windows.ApplicationModel.Activation;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using Microsoft.Windows.ApplicationModel.WindowsAppRuntime.Common;

namespace Launcher
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application
    /// class.
    /// </summary>
    public partial class App : Application
    {
        private MainWindow? _window;

        /// <summary>
        /// Set when a redirected activation arrives before the window exists; OnLaunched checks and
        /// clears it, and handles the arguments kept in _pendingRedirectArgs.
        /// </summary>
        private bool _hasPendingRedirectActivation = false;
        private AppActivationArguments? _pendingRedirectArgs;

        /// <summary>
        /// Initializes the singleton application object. This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// If another process already holds the "main" key, this one forwards its activation
        /// arguments there and exits with code 0, so the rest of OnLaunched never runs in it.
        /// Otherwise, later activations arrive through the Activated event.
        /// </summary>
        private async Task EnsureSingleInstance()
        {
            var mainInstance = AppInstance.FindOrRegisterForKey("main");
            if (!mainInstance.IsCurrent)
            {
                var args = AppInstance.GetCurrent().GetActivatedEventArgs();
                await mainInstance.RedirectActivationToAsync(args);
                Environment.Exit(0);
            }
            else
            {
                mainInstance.Activated += OnMainInstanceActivated;
            }
        }

        protected override async void OnLaunched(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
        {
            // リンク（CommonConstant.CustomSchema）がこの実行ファイルに届くよう、起動のたびに登録する
            ActivationRegistrationManager.RegisterForProtocolActivation(CommonConstant.CustomSchema,
                Path.Combine(AppContext.BaseDirectory, "Assets", "app.ico"), "ネオトレAPI 起動EXE", Environment.ProcessPath);
            // Runs before the window is created, so a secondary process exits without ever showing
            // one.
            await EnsureSingleInstance();
            _window = new MainWindow();
            _window.Activate();
            var parms = ParseArgs(Microsoft.Windows.AppLifecycle.AppInstance.GetCurrent().GetActivatedEventArgs());
            HandleActivation(parms);
            // Handles a forwarded activation that came while _window was still null. From this
            // point on, OnMainInstanceActivated handles them directly.
            if (_hasPendingRedirectActivation)
            {
                HandleActivation(ParseArgs(_pendingRedirectArgs!));
                _hasPendingRedirectActivation = false;
            }
        }

        private void OnMainInstanceActivated(object? sender, AppActivationArguments args)
        {
            // The arguments of this early activation are kept until OnLaunched handles them.
            if (_window == null)
            {
                _pendingRedirectArgs = args;
                _hasPendingRedirectActivation = true;
                return;
            }

            var parms = ParseArgs(args);
            // Queues the window update on the window's DispatcherQueue so it runs on that window's
            // UI thread.
            _window.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
            {
                HandleActivation(parms);
            });
        }

        /// <summary>
        /// Passes the parsed tuple, or null when parsing failed, to the window. Does nothing if no
        /// window exists yet.
        /// </summary>
        private void HandleActivation((string loginId, string lstr, string? hstr, string? CD, string? hchtdv, string? sail)? activationArgs)
        {
            _window?.ShowActivationArgs(activationArgs);
        }

        /// <summary>
        /// Returns null unless the query yields a non-empty login id and a non-empty lstr.
        /// </summary>
        private static (string loginId, string lstr, string? hstr, string? CD, string? hchtdv, string? sail)? ParseArgs(AppActivationArguments args)
        {
            var query = "";

            // Only a protocol link, or a launch whose arguments end with the quoted link, yields a
            // query. Any other activation leaves it empty and ends in null.
            switch (args.Data)
            {
                case ProtocolActivatedEventArgs pArgs:
                    query = pArgs.Uri?.Query;
                    break;

                case ILaunchActivatedEventArgs { Arguments: { } arg } when !string.IsNullOrEmpty(arg):
                    // Only the last space-separated token is checked, so the quoted link must come
                    // last and contain no spaces.
                    var lastArg = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList().Last();
                    // The token must start with a double quote followed by the scheme and host.
                    // Group 1 holds the link without quotes, up to the next quote.
                    var lastArgRegex = Regex.Match(lastArg,
                        "^\"(launch-calvinor-api://trade.example[^\"]*)\"");

                    if (!lastArgRegex.Success)
                        break;

                    // Like the protocol branch, only the query goes on.
                    query = new Uri(lastArgRegex.Groups[1].Value).Query;
                    break;

                default:
                    break;
            }

            if (string.IsNullOrEmpty(query))
                return default;

            var queryParams = HttpUtility.ParseQueryString(query);
            // The login id is the branch code followed by the account code, so bcd=123 and
            // accd=4567 give "1234567". A missing key adds nothing to the id.
            var loginId = queryParams["bcd"] + queryParams["accd"];
            var lstr = queryParams["lstr"];
            var hstr = queryParams["hstr"];
            var CD = queryParams["CD"];
            var hchtdv = queryParams["hchtdv"];
            var sail = queryParams["sail"];

            // NOTE: lstr/hstr が追加されたことに伴い、AppActivationArgsのUri内のクエリにCD/hchtdv/sailを渡すように変更。
            return !string.IsNullOrEmpty(loginId) && !string.IsNullOrEmpty(lstr)
                ? (loginId, lstr, hstr, CD, hchtdv, sail)
                : default;
        }
    }

    /// <summary>
    /// Static values shared across the launcher. Branch code, account code and client id are
    /// recomputed from LoginID on every read rather than stored.
    /// </summary>
    static class GlobalValue
    {
        internal static string Hchtdv { get; set; } = default!;
        internal static string Acsfm { get; set; } = default!;

        internal static class DirGatewayApi
        {
            internal static string BranchCode
            {
                get
                {
                    // The first three characters form the branch code. An id shorter than that,
                    // such as "12", is returned whole.
                    return LoginID.Length < 3 ? LoginID.Substring(0, LoginID.Length) : LoginID.Substring(0, 3);
                }
            }

            internal static string AccountCode
            {
                get
                {
                    // Everything after the third character, so "1234567" gives "4567". An id of
                    // three characters or fewer gives an empty string.
                    return LoginID.Length < 3 ? String.Empty : LoginID.Substring(3);
                }
            }

            internal static bool HasMarginAccount { get; set; } = default!;

            internal static CALVINOR.API_Common.LoginSessions.CookieInfo[] AwsAlbStickySession = Array.Empty<CALVINOR.API_Common.LoginSessions.CookieInfo>();

            internal static string WolfSessionKey { get; set; } = "";
        }

        internal static class TaAPI
        {
            internal static string AccountID
            {
                get { return ClientID; }
            }
            internal static string XSessionID { get; set; } = "";
        }

        internal static class TaAspApi
        {
            internal static string AccountID
            {
                get { return ClientID; }
            }
            internal static string XSessionID { get; set; } = String.Empty;
        }

        internal static string ClientID
        {
            // For LoginID "1234567" this gives "44-123-4567". Both API account ids return this
            // same value.
            get { return $"44-{DirGatewayApi.BranchCode}-{DirGatewayApi.AccountCode}"; }
        }

        internal static string LoginID
        {
            get; set;
        } = "";

        internal static string Lstr { get; set; } = "";
        internal static string Hstr { get; set; } = "";

        /// <summary>
        /// Each entry holds an order number with its status, status time, invalid reason and error
        /// description.
        /// </summary>
        internal static List<(ulong OrderNo, string OrderStatus, DateTime? StatusDateTime, string InvalidReason, string ErrorDescription)>
            OrderManagementList = new();
    }
}
