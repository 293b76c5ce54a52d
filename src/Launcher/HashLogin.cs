/*
 * Logs in in a fixed chain: the gateway first, which stores its session key and sticky cookies in
 * GlobalValue.DirGatewayApi, then the quote API, which sends that key, then the market API, which
 * sends the link hashes. Each step reads GlobalValue values that StartLogin or an earlier step
 * set, so the order matters. A session ID is stored only after its own step succeeds. Values from
 * earlier steps stay set when a later step fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using CALVINOR.API_Common;
using Launcher.DirGatewayApiClient.Model;
using Launcher.TaAspApis.Common;
using Launcher.TaAspApis.Constants;
using Launcher.Utils;

namespace Launcher
{
    /// <summary>
    /// 起動リンクのハッシュ文字列でゲートウェイ・相場情報API・マーケットAPIにログインし、GlobalValue に格納する
    /// </summary>
    internal static class HashLogin
    {
        // 接続先（環境変数 CALVINOR_GATEWAY_URL で変更可）
        private static string GatewayUrl => Environment.GetEnvironmentVariable("CALVINOR_GATEWAY_URL") ?? "https://gateway-api.example/Api/";

        /// <summary>
        /// ログイン処理（失敗時は false）。mainWindow は起動ステータスのメッセージ表示にのみ使う
        /// </summary>
        internal static async Task<bool> StartLogin(MainWindow? mainWindow, string loginId, string lstr, string? hstr, string? hchtdv, string? sail)
        {
            // The link values are stored before any request because the login steps read them back
            // from GlobalValue rather than from the parameters; a null hstr or hchtdv becomes an
            // empty string.
            GlobalValue.LoginID = loginId;
            GlobalValue.Lstr = lstr;
            GlobalValue.Hstr = hstr ?? "";
            GlobalValue.Hchtdv = hchtdv ?? "";
            try
            {
                // && skips the later logins once one returns false, and an exception from any of
                // them also gives false.
                return await LoginGateway() && await LoginTaApi() && await LoginTaAspApi(mainWindow);
            }
            catch (Exception)
            {
                // 通信エラー・TaApiException・応答の解析エラー
                return false;
            }
        }

        // ゲートウェイ
        private static async Task<bool> LoginGateway()
        {
            var cookies = new CookieContainer();
            // The handler's container collects the cookies the login response sets; they are read
            // back below as the sticky-session cookies.
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = cookies });
            var body = JsonSerializer.Serialize(new
            {
                bcd = GlobalValue.DirGatewayApi.BranchCode,
                accd = GlobalValue.DirGatewayApi.AccountCode,
                lstr = GlobalValue.Lstr,
                hstr = GlobalValue.Hstr,
                hchtdv = GlobalValue.Hchtdv,
            });
            var uri = new Uri(GatewayUrl + "login");
            var response = await client.PostAsync(uri, new StringContent(body, Encoding.UTF8, "application/json"));
            // A non-200 status and a missing X-Wolf-Session-Key header both count as a failed
            // login; keys is used only after this check passes.
            if (response.StatusCode != HttpStatusCode.OK || !response.Headers.TryGetValues("X-Wolf-Session-Key", out var keys))
            {
                return false;
            }

            // A body that deserializes to null makes info! throw, which StartLogin turns into
            // false.
            var info = Newtonsoft.Json.JsonConvert.DeserializeObject<WEB3RcAcceptInfo>(await response.Content.ReadAsStringAsync());
            GlobalValue.DirGatewayApi.HasMarginAccount = info!.Ycfg;
            // Only the first value of the session-key header is kept.
            GlobalValue.DirGatewayApi.WolfSessionKey = keys.First();
            // Every cookie the container holds for the login URI is copied as CookieInfo.
            GlobalValue.DirGatewayApi.AwsAlbStickySession = cookies.GetCookies(uri).Select(c => new LoginSessions.CookieInfo(c)).ToArray();
            return true;
        }

        // 相場情報API（応答はマーケットAPIの LoginResponse と同じ形）
        private static async Task<bool> LoginTaApi()
        {
            // Carries the gateway's session key, so this step only works after LoginGateway has
            // succeeded.
            var request = new { GlobalValue.TaAPI.AccountID, GlobalValue.DirGatewayApi.WolfSessionKey };
            var response = await TaUtils.PostAsync("Login", new Dictionary<string, string>(), request, false);
            var result = await ReadLoginResponse(response);
            if (result == null) return false;

            GlobalValue.TaAPI.XSessionID = result.SessionID;
            return true;
        }

        // マーケットAPI
        private static async Task<bool> LoginTaAspApi(MainWindow? mainWindow)
        {
            var request = new LoginRequest
            {
                AccountCode = GlobalValue.TaAspApi.AccountID,
                SharedASPKey = GlobalValue.Lstr,
                SharedASPKeyIV = GlobalValue.Hstr,
            };
            var response = await TaAspApis.Utils.PostAsync("Login", new Dictionary<string, string>(), request, false);
            var result = await ReadLoginResponse(response);
            if (result == null) return false;

            // 起動ステータス（更新可能はお知らせのみ、更新必須・利用不可はログイン失敗）
            switch (result.StartupDecision)
            {
                case StartupStatus.AbleUpdate:
                    mainWindow?.ShowDialog(result.StartupDecisionMessage, "お知らせ");
                    break;
                case StartupStatus.NeedUpdate:
                case StartupStatus.Forbidden:
                    mainWindow?.ShowDialog(result.StartupDecisionMessage, "エラー");
                    return false;
            }

            // Reached for NoUpdate, AbleUpdate and any other value. With NeedUpdate or Forbidden
            // no market session ID is stored, while the quote session ID from the previous step
            // stays.
            GlobalValue.TaAspApi.XSessionID = result.SessionID;
            return true;
        }

        // ログイン応答（HTTP エラー・Result が 0 以外は null）
        private static async Task<LoginResponse?> ReadLoginResponse(HttpResponseMessage response)
        {
            // A non-success status gives null without reading the body.
            if (!response.IsSuccessStatusCode) return null;

            // System.Text.Json matches property names case-sensitively by default; a JSON null or
            // a nonzero Result gives null, and malformed JSON throws.
            var result = JsonSerializer.Deserialize<LoginResponse>(await response.Content.ReadAsStringAsync());
            return result?.Result == 0 ? result : null;
        }
    }
}
