/*
 * Calls the message service's GetCacheTime endpoint through TaAspApis.Utils and turns the JSON
 * reply into a response object, and also declares the request and response shapes used for login.
 * CallAsync sends an authenticated GET with no extra headers, reads the body as text and
 * deserializes it. CallSync runs the same call for callers that cannot await.
 */
using Launcher.TaApis.Common;
using System;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Launcher.TaAspApis.Common
{
    internal class GetCacheTimeRequest
    {
    }

    internal class GetCacheTimeResponse
    {
    }

    internal static class GetCacheTime
    {
        internal static async Task<GetCacheTimeResponse> CallAsync(GetCacheTimeRequest request)
        {
            // ヘッダー作成
            var headers = new Dictionary<string, string>();

            // 送信
            var response = await Utils.GetAsync("Message/GetCacheTime", headers, request, true);

            // レスポンス解析
            var content = await response.Content.ReadAsStringAsync();
            // Only deserialization failures are caught here; exceptions from sending or reading
            // the body pass through unchanged, and SendAsync already raises those as
            // TaApiException.
            try
            {
                return JsonSerializer.Deserialize<GetCacheTimeResponse>(content);
            }
            catch (Exception e)
            {
                // Parse failures carry code 0, the same code SendAsync uses for transport errors,
                // so a caller cannot tell the two apart by code alone.
                throw new TaApiException(0, e.Message ?? "");
            }
        }

        internal static GetCacheTimeResponse CallSync(GetCacheTimeRequest request)
        {
            return Launcher.Utils.AsyncUtils.RunSync(() => CallAsync(request));
        }
    }

    /// <summary>
    /// SecuritiesCompanyCode is get-only with a fixed value, so callers set only the account and
    /// key fields; System.Text.Json still writes read-only public properties when serializing.
    /// </summary>
    internal class LoginRequest
    {
        /// <summary>
        /// 証券会社コード
        /// </summary>
        public string SecuritiesCompanyCode { get; } = "CALVINOR";

        /// <summary>
        /// 口座コード
        /// </summary>
        public string AccountCode { get; set; }

        /// <summary>
        /// 04-共有キー
        /// </summary>
        public string SharedASPKey { get; set; }

        /// <summary>
        /// 04-共有キーIV
        /// </summary>
        public string SharedASPKeyIV { get; set; }
    }

    internal class LoginResponse
    {
        /// <summary>
        /// リザルト
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// セッションID
        /// </summary>
        public string SessionID { get; set; }

        /// <summary>
        /// 起動ステータス
        /// </summary>
        public Constants.StartupStatus StartupDecision { get; set; }

        /// <summary>
        /// 起動ステータスメッセージ
        /// </summary>
        public string StartupDecisionMessage { get; set; }
    }
}
