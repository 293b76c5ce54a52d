/*
 * Checks the quote API client: the query and session headers it sends after a real login, that a
 * session error or an HTML answer clears the stored session ID, and the price, time and code
 * conversion helpers.
 */
using Launcher;
using Launcher.TaApis.Common;
using Launcher.TaAspApis.Constants;
using Launcher.Utils;

namespace CALVINOR.API.Launcher.Tests;

[Collection("broker")]
public class QuoteApiTests
{
    [Fact]
    public async Task GetSendsQueryAndSessionHeaders()
    {
        Assert.True(await LoginTests.LoginGoodAccount());

        var response = await TaUtils.GetAsync("Message/GetCacheTime", new Dictionary<string, string>(), new { Exchange = Exchange.NSE }, true);

        Assert.True(response.IsSuccessStatusCode);
        var sent = response.RequestMessage!;
        // Exchange.NSE is sent as its number, 3.
        Assert.Equal("?Exchange=3", sent.RequestUri!.Query);
        Assert.Equal(GlobalValue.TaAPI.XSessionID, sent.Headers.GetValues("X-SessionID").Single());
        // RequestID ends with "@" and the client ID built from login ID "1234567".
        Assert.EndsWith("@44-123-4567", sent.Headers.GetValues("RequestID").Single());
        Assert.Equal("44-123-4567", sent.Headers.GetValues("Xsntcid").Single());
    }

    [Fact]
    public async Task LostSessionOrHtmlAnswerClearsTheSession()
    {
        // The stub answers an unknown session with 401 and X-API-Error 003.
        GlobalValue.TaAPI.XSessionID = "unknown";
        await Assert.ThrowsAsync<TaApiException>(() => TaUtils.GetAsync("Message/GetCacheTime", new Dictionary<string, string>(), new object(), true));
        Assert.Equal("", GlobalValue.TaAPI.XSessionID);

        // An unknown path hits the stub's fallback HTML 404 page, which also ends in
        // TaApiException and clears the ID.
        GlobalValue.TaAPI.XSessionID = "kept until the html answer";
        await Assert.ThrowsAsync<TaApiException>(() => TaUtils.GetAsync("NoSuchApi", new Dictionary<string, string>(), new object(), false));
        Assert.Equal("", GlobalValue.TaAPI.XSessionID);
    }

    [Fact]
    public void ValueHelpers()
    {
        // int.MinValue counts as no price and gives null; a null operand makes the change and the
        // change ratio null.
        Assert.Null(TaUtils.GetPrice(int.MinValue));
        Assert.Equal(1050m, TaUtils.GetPrice(1050m));
        Assert.Equal(50m, TaUtils.CalcChangedPrice(1050m, 1000m));
        Assert.Null(TaUtils.CalcChangedPrice(null, 1000m));
        // (1050 − 1000) / 1000 × 100 = 5.
        Assert.Equal(5m, TaUtils.CalcChangedPriceRatio(1050m, 1000m));
        Assert.Null(TaUtils.CalcChangedPriceRatio(1050m, null));

        // Time 0 is 1970-01-01 00:00 UTC, so the expected 09:00 is nine hours ahead of UTC.
        Assert.Equal("19700101090000", TaUtils.ParseApiTimeFromNwdTime(0));
        Assert.Null(TaUtils.ParseApiTimeFromNwdTime(null));

        Assert.Equal("福証", TaUtils.ToExchangeName(Exchange.FSE));
        // OSE_D has no name and gives 不明; unknown status and flag codes give an empty string.
        Assert.Equal("不明", TaUtils.ToExchangeName(Exchange.OSE_D));
        Assert.Equal("中断", TaUtils.ToTaPriceStatus("C0"));
        Assert.Equal("", TaUtils.ToTaPriceStatus("Z9"));
        Assert.Equal("W", TaUtils.ToTaQuoteFlag("0120"));
        Assert.Equal("", TaUtils.ToTaQuoteFlag("9999"));
    }
}
