/*
 * Sends HTTP requests to the quotes API and turns raw quote values into display text: prices with
 * a sentinel, price changes, millisecond timestamps, exchange names, and status and flag codes.
 * Requests take the same path as in TaAspApis.Utils: GetAsync and PostAsync build the request, and
 * SendAsync adds the session and common headers, sends it through this class's own shared
 * HttpClient, and turns transport failures and session errors into TaApiException. The session ID
 * it sends and clears belongs to GlobalValue.TaAPI, separate from the one in TaAspApis.Utils.
 */
using TaApiConstants = Launcher.TaAspApis.Constants;
using Launcher.TaApis.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Launcher.Utils
{
    /// <summary>
    /// TAの値に関するユーティリティクラス
    /// </summary>
    internal static class TaUtils
    {
        // 共通のHttpClient
        private static HttpClientHandler Handler { get; } = new HttpClientHandler { UseCookies = true };
        /// <summary>
        /// This client is separate from the one in TaAspApis.Utils, so the two APIs keep separate
        /// cookie containers.
        /// </summary>
        private static HttpClient HttpClient { get; } = new HttpClient(Handler);
        /// <summary>
        /// These options apply to POST bodies: nulls are omitted and non-ASCII text is written
        /// unescaped.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new()
        {
            // 除外設定
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,

            // URLエンコードしない
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        // 接続先（環境変数 CALVINOR_QUOTES_URL で変更可）
        private static string BaseUrl => Environment.GetEnvironmentVariable("CALVINOR_QUOTES_URL") ?? "https://quotes-api.example/Api/";

        /// <summary>
        /// Runs once before first use, so every request from this client carries the User-Agent.
        /// </summary>
        static TaUtils()
        {
            // User-Agentを設定
            HttpClient.DefaultRequestHeaders.UserAgent.TryParseAdd("ObdenexAPI");
        }

        /// <summary>
        /// 価格取得（int.MinValueはnull）
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        internal static decimal? GetPrice(decimal? price)
        {
            // int.MinValue以外を返却
            if (price == int.MinValue) return null;
            // Any value other than the int.MinValue marker, null included, comes back unchanged,
            // so callers see null both for a missing price and for a marked one.
            return price;
        }

        /// <summary>
        /// 騰落幅取得
        /// </summary>
        /// <param name="price"></param>
        /// <param name="calcLastClose"></param>
        /// <returns></returns>
        internal static decimal? CalcChangedPrice(decimal? price, decimal? calcLastClose)
        {
            // Example: a price of 980 and a calcLastClose of 1000 give -20.
            if (price == null || calcLastClose == null) return null;
            decimal? changedPrice = price - calcLastClose;
            return changedPrice;
        }

        /// <summary>
        /// 騰落率
        /// </summary>
        /// <param name="price"></param>
        /// <param name="calcLastClose"></param>
        /// <returns></returns>
        internal static decimal? CalcChangedPriceRatio(decimal? price, decimal? calcLastClose)
        {
            int factor = 100;
            decimal? changedPrice = CalcChangedPrice(price, calcLastClose);
            // A calcLastClose of 0 has no ratio either.
            if (changedPrice == null || calcLastClose == 0) return null;

            // Continuing the example, -20 / 1000 = -0.02, and multiplying by 100 gives -2
            // (percent); the zero check above keeps this from throwing DivideByZeroException.
            decimal? changedPriceRatio = changedPrice / calcLastClose;
            changedPriceRatio *= factor;
            return changedPriceRatio;
        }


        // 送信処理
        private static async Task<HttpResponseMessage> SendAsync(HttpRequestMessage message, bool requiredAuthentication)
        {
            // 認証が必要な場合はX-SessionIDを追加します
            if (requiredAuthentication)
            {
                // The session ID is read from GlobalValue.TaAPI at send time, so a new login takes
                // effect on the next request.
                message.Headers.Add("X-SessionID", GlobalValue.TaAPI.XSessionID);
            }

            // 共通ヘッダー
            message.Headers.Add("RequestID", $"{Guid.NewGuid()}@{GlobalValue.TaAPI.AccountID}");
            // RequestID pairs a fresh GUID with the account ID, so every request gets a distinct
            // ID.
            message.Headers.Add("Xsntcid", GlobalValue.ClientID);

            // 送信
            HttpResponseMessage response;
            try
            {
                // Any exception from sending, including timeouts and cancellation, becomes a
                // TaApiException with code 0.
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
                // Only the first X-API-Error value is checked; the session ID is cleared before
                // the throw so that later requests stop sending it.
                GlobalValue.TaAPI.XSessionID = "";
                throw new TaApiException((int)response.StatusCode, "相場情報セッションエラー", JsonSerializer.Serialize(header.ToArray()));
            }

            // 相場情報接続エラー
            if (response.Content.Headers.ContentType?.MediaType == "text/html")
            {
                // An HTML reply is also treated as a session error: the session is cleared and the
                // exception carries the status code. A response that passes both checks is
                // returned whatever its status code.
                GlobalValue.TaAPI.XSessionID = "";
                throw new TaApiException((int)response.StatusCode, "相場情報セッションエラー", JsonSerializer.Serialize(response.Content));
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

            // リクエストを作成
            var message = new HttpRequestMessage(HttpMethod.Get, BaseUrl + path + queryparam);

            // ヘッダー追加
            foreach (var header in headers)
            {
                // The query text is appended to BaseUrl + path as it is; this method adds no
                // separator.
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
                                                        , bool requiredAuthentication)

        {
            // リクエスト内容
            var content = JsonSerializer.Serialize(parameter, Options);

            // リクエストを作成
            var message = new HttpRequestMessage(HttpMethod.Post, BaseUrl + path)
            {
                Content = new StringContent(content, Encoding.UTF8, "application/json")
            };

            // ヘッダー追加
            foreach (var header in headers)
            {
                // Unlike GetAsync, this method has no class constraint, so a value type can be
                // serialized as the body.
                message.Headers.Add(header.Key, header.Value);
            }

            // 送信
            var response = await SendAsync(message, requiredAuthentication);

            // レスポンス
            return response;
        }

        /// <summary>
        /// 指定の変換方式に変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string ParseApiTimeFromNwdTime(long? value)
        {
            // Null input gives null rather than a time string.
            if (value == null) return null;
            // UNIX時刻（ミリ秒）から変換
            DateTimeOffset dtOffset = DateTimeOffset.FromUnixTimeMilliseconds(value.Value);

            // UTCから日本時間に変換
            dtOffset = dtOffset.ToOffset(TimeSpan.FromHours(9));
            // The offset is fixed at +9 hours. Example: 0 is midnight UTC at the Unix epoch and
            // comes out with hour 09, ending in 090000. The en-US culture keeps the Gregorian
            // calendar and Latin digits whatever the thread's culture is.
            return dtOffset.ToString("yyyyMMddHHmmss", new CultureInfo("en-US"));
        }

        /// <summary>
        /// 市場名取得
        /// </summary>
        /// <param name="exchange"></param>
        /// <returns></returns>
        internal static string ToExchangeName(TaApiConstants.Exchange exchange)
        {
            // Each known exchange maps to its short Japanese name; any other value gives 不明.
            switch (exchange)
            {
                case TaApiConstants.Exchange.TSE: return "東証";
                case TaApiConstants.Exchange.OSE: return "大証";
                case TaApiConstants.Exchange.NSE: return "名証";
                case TaApiConstants.Exchange.FSE: return "福証";
                case TaApiConstants.Exchange.SSE: return "札証";
                default: return "不明";
            }
        }

        /// <summary>
        /// TA気配ステータス変換
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal static string ToTaPriceStatus(string code)
        {
            // Only A0, B0, C0 and D0 produce a label; the other listed codes and any unknown code
            // give an empty string.
            switch (code)
            {
                case "A0": return "売停"; //成行売気配停止
                case "A1": return ""; //成行売気配注文無し
                case "B0": return "板寄";   //成行買気配停止
                case "B1": return "";   //成行買気配注文無し
                case "C0": return "中断";  //指値気配停止
                case "C1": return "";  //指値気配注文無し
                case "D0": return "売停";  //指値気配停止（値段付かず）
                default: return "";
            }
        }

        /// <summary>
        /// TA気配情報フラグ変換
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal static string ToTaQuoteFlag(string code)
        {
            // Several codes share a label (0102 and 0108, 0118 and 0119); 0000 and unknown codes
            // give an empty string.
            switch (code)
            {
                case "0000": return ""; //なし
                case "0101": return "・"; //12時台場間売買
                case "0102": return "特"; //公開途中
                case "0103": return "注"; //恒常注意銘柄
                case "0107": return "前"; //有償取引
                case "0108": return "特"; //特別気配
                case "0109": return "引"; //成行大量気配中（引け予定）
                case "0118": return "連"; //寄り待機時間前扱い
                case "0119": return "連"; //引け待機時間前扱い
                case "0120": return "W"; //寄り待機時間後扱い
                case "0179": return "臨"; //寄り待機時間前扱い（臨時株主）
                case "0180": return "後"; //引け待機時間後扱い
                default: return "";
            }
        }
    }
}
