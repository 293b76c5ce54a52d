// スタブ: 証券会社のゲートウェイ（/gateway/）・相場情報API（/quotes/Api/）・マーケットAPI（/market/Api/）の代わり。
// ランチャーのハッシュログインとセッション確認（GetCacheTime）だけを、accounts.json の口座で本当に照合して答える。
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// Builds a web app that checks logins against accounts read from accounts.json and keeps each
/// session as a random hex token in one of three in-memory dictionaries. A quote login needs the
/// key returned by an earlier gateway login, plus that account's ClientId. A market login matches
/// the account directly. GetCacheTime answers {} only for an X-SessionID held in the matching
/// store; otherwise it returns 401 with X-API-Error.
/// </summary>
public enum StartupDecision
{
    NoUpdate,
    AbleUpdate,
    NeedUpdate,
    Forbidden,
}

public record Account(string LoginId, string Lstr, string Hstr, bool Margin, StartupDecision StartupDecision, string StartupDecisionMessage)
{
    // ランチャーの GlobalValue.ClientID と同じ形（例: "1234567" は "44-123-4567"）
    public string ClientId => $"44-{LoginId[..3]}-{LoginId[3..]}";
}

public record GatewayLogin(string Bcd, string Accd, string Lstr, string Hstr);

public record QuoteLogin(string AccountID, string WolfSessionKey);

public record MarketLogin(string SecuritiesCompanyCode, string AccountCode, string SharedASPKey, string SharedASPKeyIV);

public static class BrokerServer
{
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        // API の項目名は PascalCase のまま
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
        var app = builder.Build();

        var accounts = JsonSerializer.Deserialize<Account[]>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "accounts.json")),
            new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } })!;
        var wolfSessions = new ConcurrentDictionary<string, Account>();
        var quoteSessions = new ConcurrentDictionary<string, Account>();
        var marketSessions = new ConcurrentDictionary<string, Account>();

        app.MapPost("/gateway/login", (GatewayLogin login, HttpResponse response) =>
        {
            var account = accounts.FirstOrDefault(a => a.LoginId == login.Bcd + login.Accd && a.Lstr == login.Lstr && a.Hstr == login.Hstr);
            if (account == null) return Results.Unauthorized();

            var key = NewToken();
            wolfSessions[key] = account;
            response.Headers["X-Wolf-Session-Key"] = key;
            response.Cookies.Append("AWSALB", NewToken(), new CookieOptions { Path = "/" });
            response.Cookies.Append("AWSALBCORS", NewToken(), new CookieOptions { Path = "/" });
            // WEB3RcAcceptInfo の JSON 名
            return Results.Json(new { accd = account.LoginId[3..], ycfg = account.Margin });
        });

        app.MapPost("/quotes/Api/Login", (QuoteLogin login) =>
        {
            if (!wolfSessions.TryGetValue(login.WolfSessionKey ?? "", out var account) || account.ClientId != login.AccountID)
                return Results.Unauthorized();

            var sessionId = NewToken();
            quoteSessions[sessionId] = account;
            return Results.Json(new { Result = 0, SessionID = sessionId });
        });

        app.MapPost("/market/Api/Login", (MarketLogin login) =>
        {
            var account = accounts.FirstOrDefault(a => a.ClientId == login.AccountCode && a.Lstr == login.SharedASPKey && a.Hstr == login.SharedASPKeyIV);
            if (login.SecuritiesCompanyCode != "CALVINOR" || account == null)
                return Results.Json(new { Result = 1 });

            var sessionId = NewToken();
            marketSessions[sessionId] = account;
            return Results.Json(new { Result = 0, SessionID = sessionId, account.StartupDecision, account.StartupDecisionMessage });
        });

        app.MapGet("/quotes/Api/Message/GetCacheTime", (HttpRequest request, HttpResponse response) => CacheTime(quoteSessions, request, response));
        app.MapGet("/market/Api/Message/GetCacheTime", (HttpRequest request, HttpResponse response) => CacheTime(marketSessions, request, response));

        // 知らないパスはフロントのエラーページ（HTML）
        app.MapFallback(() => Results.Content("<html><body><h1>404 Not Found</h1></body></html>", "text/html", statusCode: 404));
        return app;
    }

    // セッションが生きていれば {}、無ければ X-API-Error: 003（セッション切れ）
    private static IResult CacheTime(ConcurrentDictionary<string, Account> sessions, HttpRequest request, HttpResponse response)
    {
        if (sessions.ContainsKey(request.Headers["X-SessionID"].ToString())) return Results.Json(new { });

        response.Headers["X-API-Error"] = "003 session not found";
        return Results.Unauthorized();
    }

    private static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
}
