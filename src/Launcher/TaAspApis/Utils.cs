/*
 * Sends HTTP requests to the market API for the launcher and computes price change figures.
 * GetAsync and PostAsync build a request from a path and a parameter object, add the caller's
 * headers and pass it to SendAsync. SendAsync adds the session, request-ID and client headers,
 * sends the request through one shared HttpClient, and turns transport failures and session errors
 * into TaApiException. The shared client keeps cookies between calls, and the session ID is held
 * in GlobalValue.TaAspApi, which SendAsync both reads and clears.
 */
using CALVINOR.API.Addin.TaAspApis.Attributes;
using Launcher.TaApis.Common;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using System.Web;
using System.Text.Json;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Launcher.TaAspApis
{
    /// <summary>
    /// ユーティリティクラス
    /// </summary>
    internal static class Utils
    {
        // 共通のHttpClient
        private static HttpClientHandler Handler { get; } = new HttpClientHandler { UseCookies = true };
        /// <summary>
        /// There is one client for the whole process, so its handler's cookie container carries
        /// cookies set by one response into every later request to the same host.
        /// </summary>
        private static HttpClient HttpClient { get; } = new HttpClient(Handler);

        private static JsonSerializerOptions Options { get; } = new JsonSerializerOptions
        {
            // 除外設定
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,

            // URLエンコードしない
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        // 接続先（環境変数 CALVINOR_MARKET_URL で変更可）
        private static string BaseUrl => Environment.GetEnvironmentVariable("CALVINOR_MARKET_URL") ?? "https://market-api.example/Api/";

        /// <summary>
        /// Runs once before the first member is used, so every request from the shared client
        /// carries this User-Agent; TryParseAdd leaves the header unset rather than throwing if the
        /// value does not parse.
        /// </summary>
        static Utils()
        {
            // User-Agentを設定
            HttpClient.DefaultRequestHeaders.UserAgent.TryParseAdd("ObdenexAPI");
        }

        /// <summary>
        /// 騰落幅取得
        /// </summary>
        /// <param name="price"></param>
        /// <param name="lastClose"></param>
        /// <returns></returns>
        internal static decimal? CalcChangedPrice(decimal? price, decimal? lastClose)
        {
            // Example: a price of 1050 and a lastClose of 1000 give 50; a falling price gives a
            // negative result.
            if (price == null || lastClose == null) return null;
            decimal? changedPrice = price - lastClose;
            return changedPrice;
        }

        /// <summary>
        /// 騰落率
        /// </summary>
        /// <param name="price"></param>
        /// <param name="lastClose"></param>
        /// <returns></returns>
        internal static decimal? CalcChangedPriceRatio(decimal? price, decimal? lastClose)
        {
            int factor = 100;
            decimal? changedPrice = CalcChangedPrice(price, lastClose);
            // Null when either input is missing or lastClose is 0.
            if (changedPrice == null || lastClose == 0) return null;

            // Continuing the example, 50 / 1000 = 0.05, and multiplying by 100 gives 5 (percent).
            // The zero check above keeps this division from throwing DivideByZeroException.
            decimal? changedPriceRatio = changedPrice / lastClose;
            changedPriceRatio *= factor;
            return changedPriceRatio;
        }

        // 送信処理
        private static async Task<HttpResponseMessage> SendAsync(HttpRequestMessage message, bool requiredAuthentication)
        {
            // 認証が必要な場合はX-SessionIDを追加します
            if (requiredAuthentication)
            {
                // The session ID is read when each request is sent, so a login that updates
                // GlobalValue.TaAspApi takes effect on the next call.
                message.Headers.Add("X-SessionID", GlobalValue.TaAspApi.XSessionID);
            }

            // 共通ヘッダー
            message.Headers.Add("RequestID", $"{Guid.NewGuid()}@{GlobalValue.TaAspApi.AccountID}");
            // RequestID joins a new GUID for every request to the account ID with @, so each call
            // gets a distinct ID.
            message.Headers.Add("Xsntcid", GlobalValue.ClientID);

            // 送信
            HttpResponseMessage response;
            try
            {
                // Any exception from sending, including timeouts and cancellation, becomes a
                // TaApiException with code 0 and the original message.
                response = await HttpClient.SendAsync(message);
            }
            catch (Exception e)
            {
                // 通信エラー
                throw new TaApiException(0, e.Message);
            }

            // 相場情報接続エラー
            if (response.Headers.TryGetValues("X-API-Error", out var header) && header.First().StartsWith("003"))
            {
                // Only the first X-API-Error value is checked. Clearing the stored session ID
                // before throwing stops later authenticated requests from sending the old session.
                // The exception carries the HTTP status and all header values as a JSON array.
                // Other error statuses are returned to the caller unchecked.
                GlobalValue.TaAspApi.XSessionID = string.Empty;
                throw new TaApiException((int)response.StatusCode, "相場情報セッションエラー", JsonSerializer.Serialize(header.ToArray()));
            }

            // レスポンス
            return response;
        }

        // GetAsync
        internal static async Task<HttpResponseMessage> GetAsync<T>(
                                                        string path
                                                        , Dictionary<string, string> headers
                                                        , T parameter
                                                        , bool requiredAuthentication) where T : class
        {
            // クエリ文字列を作成
            string queryparam = HttpClientUtils.GenerateQueryString(parameter);

            // リクエスト作成
            UriBuilder builder = new(BaseUrl + path)
            {
                Query = queryparam
            };
            // UriBuilder parses BaseUrl + path and replaces its query with the one built from the
            // parameter object.
            var message = new HttpRequestMessage(HttpMethod.Get, builder.ToString());

            // ヘッダー追加
            foreach (var header in headers)
            {
                message.Headers.Add(header.Key, header.Value);
            }

            // 送信
            var response = await SendAsync(message, requiredAuthentication);

            // レスポンス
            return response;
        }

        // POSTAsync
        internal static async Task<HttpResponseMessage> PostAsync<T>(
                                                        string path
                                                        , Dictionary<string, string> headers
                                                        , T parameter
                                                        , bool requiredAuthentication) where T : class
        {
            // リクエスト内容
            var content = JsonSerializer.Serialize(parameter, Options);

            // リクエスト作成
            var message = new HttpRequestMessage(HttpMethod.Post, BaseUrl + path)
            {
                Content = new StringContent(content, Encoding.UTF8, "application/json")
            };

            // ヘッダー追加
            foreach (var header in headers)
            {
                message.Headers.Add(header.Key, header.Value);
            }

            // 送信
            var response = await SendAsync(message, requiredAuthentication);

            // レスポンス
            return response;
        }
    }
}
