/*
 * Runs a single named-pipe server through which the launcher exchanges newline-delimited messages
 * with one local client at a time, and mirrors the connection and login state into MainWindow.
 * Start launches AcceptLoopAsync once, and each accepted connection is served by
 * HandleClientAsync, which runs ReadLoopAsync and WriteLoopAsync side by side until either ends.
 * SendAsync queues outgoing text in a channel that outlives any one connection; WriteLoopAsync
 * drains that channel and adds a ping line every second. Stop cancels the shared token and blocks
 * until the accept loop has finished.
 */
using CALVINOR.API_Common;
using System;
using System.IO.Pipes;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace Launcher.Utils
{
    internal sealed class PipeServer
    {
        // MainWindow
        private MainWindow MainWindow { get; set; }
        /// <summary>
        /// Lazy creates the single instance on first access to Instance, thread-safely by default,
        /// and the private constructor keeps other code from making another.
        /// </summary>
        private static readonly Lazy<PipeServer> _instance = new(() => new PipeServer());
        public static PipeServer Instance => _instance.Value;
        /// <summary>
        /// One token source serves the server's whole life. Once Stop cancels it, Start cannot run
        /// the server again, because _serverTask stays set.
        /// </summary>
        private readonly CancellationTokenSource _cts = new();
        private Task _serverTask;
        /// <summary>
        /// The channel is unbounded, so SendAsync never waits for space; messages queued while no
        /// client is connected stay here and go to the next client.
        /// </summary>
        private readonly Channel<string> _sendQueue = Channel.CreateUnbounded<string>();
        // 送信中フラグ
        internal bool IsSending { get; set; } = false;

        // KABUKA接続時の無限ループで繰り返し送信する文字列
        private static readonly string PingSession = JsonSerializer.Serialize(new LoginSessions()
        {
            HasMarginAccount = false,
            IsEnable = false
        });

        private PipeServer() { }

        public void Start(MainWindow mainWindow)
        {
            // MainWindow is replaced on every call, even when the server is already running and
            // the rest of Start is skipped.
            this.MainWindow = mainWindow;
            if (_serverTask != null) return;
            // ステータスバー更新
            this.MainWindow.SetStatusSequence();

            // パイプサーバー開始
            _serverTask = Task.Run(() => AcceptLoopAsync(_cts.Token));
        }

        public void Stop()
        {
            _cts.Cancel();
            // Wait blocks the calling thread until the accept loop has exited, which happens after
            // the current connection's read and write loops end.
            _serverTask?.Wait();
        }

        /// <summary>
        /// Only queues the message and returns; the writing happens later in WriteLoopAsync.
        /// </summary>
        public ValueTask SendAsync(string message)
        {
            // チャネルキューに追加
            return _sendQueue.Writer.WriteAsync(message);
        }

        // クライアントの接続を継続的に待機
        private async Task AcceptLoopAsync(CancellationToken ct)
        {
            while (true)
            {
                NamedPipeServerStream pipe = null;
                try
                {
                    // Access is granted only to the current user's SID.
                    string sid = WindowsIdentity.GetCurrent().User!.Value;

                    // 現在のユーザーに許可
                    var userSid = new SecurityIdentifier(sid);

                    // 許可ルールを作成
                    var rule = new PipeAccessRule(
                        userSid,
                        PipeAccessRights.ReadWrite | 
                        PipeAccessRights.CreateNewInstance |
                        PipeAccessRights.ReadExtendedAttributes |
                        PipeAccessRights.WriteExtendedAttributes |
                        PipeAccessRights.ReadAttributes |
                        PipeAccessRights.WriteAttributes |
                        PipeAccessRights.ReadPermissions,
                        System.Security.AccessControl.AccessControlType.Allow
                    );

                    // The pipe's ACL holds just this one allow rule for the current user's SID.
                    // The pipe created next allows a single instance, byte mode, asynchronous I/O
                    // and 10240-byte buffers. If another server already holds the name, creation
                    // throws, the exception is swallowed, and the loop retries after the delay.
                    var security = new PipeSecurity();
                    security.AddAccessRule(rule);

                    // パイプサーバーを作成
                    pipe = NamedPipeServerStreamAcl.Create(
                        LoginSessionsConst.PipeName,
                        PipeDirection.InOut,
                        1,
                        PipeTransmissionMode.Byte,
                        PipeOptions.Asynchronous,
                        10240,
                        10240,
                        security
                    );
                    // Cancellation here or in the delay below raises OperationCanceledException, the
                    // only exit from the outer loop; every other exception is swallowed and the loop
                    // retries.
                    await pipe.WaitForConnectionAsync(ct);
                    // The state becomes polling as soon as a client connects, before any message
                    // is read.
                    this.MainWindow.ExcelConnectStatus = MainWindow.ExcelConnect.ExcelConnectPolling;
                    // ステータスバー更新
                    this.MainWindow.SetStatusSequence();

                    // 1クライアント分を処理
                    await HandleClientAsync(pipe, ct);
                }
                catch (OperationCanceledException) { break; }
                catch (Exception) { }
                finally
                {
                    // Runs after every attempt, whether it succeeded or not, so the window returns
                    // to waiting and logged-out whenever a client leaves or setup fails; pipe can
                    // still be null if creating it threw.
                    this.MainWindow.ExcelConnectStatus = MainWindow.ExcelConnect.ExcelOpeningWaitConnection;
                    this.MainWindow.AddinLoginStatus = MainWindow.AddinLogin.AddinLogout;
                    // ステータスバー更新
                    this.MainWindow.SetStatusSequence();
                    if(pipe != null)
                    {
                        await pipe.DisposeAsync();
                    }
                }
                // 次の接続を待ち受ける前の短いディレイ
                try
                {
                    // The short pause keeps a setup that fails again and again from spinning the
                    // loop at full speed.
                    await Task.Delay(50, ct);
                }
                catch (OperationCanceledException) { break; }
            }
        }

        // 1クライアントの送受信ループ
        private async Task HandleClientAsync(NamedPipeServerStream pipe, CancellationToken ct)
        {
            // 外側の using で自動的に Dispose されるリソース
            using var reader = new StreamReader(
                pipe, Encoding.UTF8,
                detectEncodingFromByteOrderMarks: false,
                bufferSize: 1024,
                leaveOpen: true);

            // The writer is created inside the try so that the finally can dispose it; it is not
            // created with leaveOpen, so disposing it also closes the pipe.
            StreamWriter? writer = null;
            try
            {
                writer = new StreamWriter(
                    pipe,
                    new UTF8Encoding(false));
                // AutoFlush pushes each WriteLineAsync through to the pipe at once, so the client
                // sees each line as it is written.
                writer.AutoFlush = true;

                // どちらかのループが終わったら、もう一方も止めるためのトークン
                using var sessionCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
                // 送信タスク
                var writeTask = Task.Run(() => WriteLoopAsync(pipe, writer, sessionCts.Token), ct);
                // 受信タスク
                var readTask = Task.Run(() => ReadLoopAsync(pipe, reader, sessionCts.Token), ct);

                // どちらかが終了 (例外・ct キャンセル) したら、もう一方も止めて両方の終了を待つ
                await Task.WhenAny(writeTask, readTask);
                // Cancelling the linked source stops whichever loop is still running, and WhenAll
                // then waits for it. An exception that a loop did not catch itself surfaces here
                // and reaches AcceptLoopAsync.
                sessionCts.Cancel();
                await Task.WhenAll(writeTask, readTask);
            }
            finally
            {
                if (writer != null)
                    // StreamWriter を破棄する
                    await writer.DisposeAsync();
                // StreamReader は using で自動的に Dispose される
            }
        }

        // 受信ループ
        private async Task ReadLoopAsync(NamedPipeServerStream pipe, StreamReader reader, CancellationToken ct)
        {
            try
            {
                // The loop also stops when the pipe reports that it is no longer connected.
                while (!ct.IsCancellationRequested && pipe.IsConnected)
                {
                    // 読み取り
                    var received = await reader.ReadLineAsync(ct);
                    // ReadLineAsync returns null at end of stream, and the else branch turns that
                    // into an IOException, which the catch below treats as a normal end of the
                    // connection. For a line of the form connection:<status>,reason:<text>, group
                    // 1 holds the status and the reason is not used; because .+ is greedy, a line
                    // with two ",reason:" parts splits at the last one. Lines that do not match
                    // change nothing, and a status with no case below still refreshes the status
                    // bar.
                    if (received != null)
                    {
                        // 接続状態通知を正規表現
                        Match match = Regex.Match(received, "^connection:(.+),reason:(.*)$");
                        // MainWindowがない場合はスキップ
                        if (match.Success && this.MainWindow != null)
                        {
                            // ログイン状態更新
                            switch (match.Groups[1].Value)
                            {
                                // 「Excelログインエラー」
                                case LoginStatus.Fail:
                                    // A failed login also marks the API as not connected and
                                    // clears IsSending, the same as a version error below.
                                    this.MainWindow.AddinLoginStatus = MainWindow.AddinLogin.AddinLogout;
                                    this.MainWindow.ApiConnectStatus = MainWindow.ApiConnect.ApiNotConnect;
                                    this.IsSending = false;
                                    break;
                                // 「Excelログアウト」
                                case LoginStatus.Logout:
                                    // Logout changes only the add-in login state; IsSending and
                                    // the API state are left as they are.
                                    this.MainWindow.AddinLoginStatus = MainWindow.AddinLogin.AddinLogout;
                                    break;
                                // 「ログイン」
                                case LoginStatus.Ok:
                                    // A successful login clears IsSending without touching the API
                                    // connection state.
                                    this.MainWindow.AddinLoginStatus = MainWindow.AddinLogin.AddinLogin;
                                    this.IsSending = false;
                                    break;
                                case LoginStatus.VersionError:
                                    this.MainWindow.AddinLoginStatus = MainWindow.AddinLogin.AddinLogout;
                                    this.MainWindow.ApiConnectStatus = MainWindow.ApiConnect.ApiNotConnect;
                                    this.IsSending = false;
                                    this.MainWindow.ShowDialog("マーケットAPI起動EXE" +
                                                                "とマーケットAPIでバージョン不整合が起きております。" +
                                                                "再度ご利用頂くためには、" +
                                                                "[こちら](https://www.brokerage.example/tool/api/update.html)" +
                                                                "からインストーラーをダウンロードして、" +
                                                                "マーケットAPI起動EXEとマーケットAPIをインストールし直してください。"
                                                                , "バージョン不整合");
                                    break;
                            }
                            // ステータスバー更新
                            this.MainWindow.SetStatusSequence();
                        }
                    }
                    else
                    {
                        // null が返ってきたら接続終了
                        throw new IOException("Client disconnected");
                    }
                }
            }
            catch (IOException) { }        // 接続終了とみなす
            catch (OperationCanceledException) { }
        }

        // 送信ループ
        private async Task WriteLoopAsync(NamedPipeServerStream pipe, StreamWriter writer, CancellationToken ct)
        {            
            // Ping timing uses UTC, so a change of local time zone does not shift it; the first
            // ping is due one second after the loop starts.
            var pingInterval = TimeSpan.FromSeconds(1);
            DateTime nextPing = DateTime.UtcNow + pingInterval;

            try
            {            
                while (!ct.IsCancellationRequested && pipe.IsConnected)
                {
                    // Every queued message is sent before any ping. TryRead removes a message
                    // before it is written, so a message whose write fails with IOException is
                    // gone along with the loop.
                    while (_sendQueue.Reader.TryRead(out string request))
                    {
                        try
                        {
                            await writer.WriteLineAsync(request);
                            // API接続状態更新
                            this.MainWindow.ApiConnectStatus = MainWindow.ApiConnect.ApiNotConnect;
                        }
                        catch (IOException)
                        {
                            // An IOException means the client has gone; returning ends this loop,
                            // and HandleClientAsync then cancels the read loop.
                            return;
                        }
                    }

                    // キューが空のときだけ Ping
                    if (DateTime.UtcNow >= nextPing)
                    {
                        // 送信「{ "IsEnable": false, "HasMarginAccount": false }」
                        try
                        {
                            // PingSession is serialized once when the type loads, so every ping
                            // sends the same line.
                            await writer.WriteLineAsync(PingSession);
                        }
                        catch (IOException)
                        {
                            return;
                        }
                        // The next ping is timed from when this one was written, not from the
                        // previous due time.
                        nextPing = DateTime.UtcNow + pingInterval;
                    }

                    // 送信ループ制御
                    await Task.Delay(50, ct);
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception) { }
        }
    }
}
