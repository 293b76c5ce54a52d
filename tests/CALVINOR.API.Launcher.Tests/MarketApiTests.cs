/*
 * Checks the market API helpers against the stub broker: GetCacheTime answers only for the live
 * session, and a GET query takes the non-null public properties, with enums written as numbers.
 */
using Launcher;
using Launcher.TaApis.Common;
using Launcher.TaAspApis;
using Launcher.TaAspApis.Common;
using Launcher.TaAspApis.Constants;

namespace CALVINOR.API.Launcher.Tests;

[Collection("broker")]
public class MarketApiTests
{
    [Fact]
    public async Task GetCacheTimeAnswersOnlyForTheLiveSession()
    {
        Assert.True(await LoginTests.LoginGoodAccount());

        Assert.NotNull(await GetCacheTime.CallAsync(new GetCacheTimeRequest()));
        Assert.NotNull(GetCacheTime.CallSync(new GetCacheTimeRequest()));

        // The stub answers an unknown ID with 401 and X-API-Error 003, which must surface as
        // TaApiException code 401 and clear the stored session ID.
        GlobalValue.TaAspApi.XSessionID = "unknown";
        var e = await Assert.ThrowsAsync<TaApiException>(() => GetCacheTime.CallAsync(new GetCacheTimeRequest()));
        Assert.Equal(401, e.Code);
        Assert.Equal("", GlobalValue.TaAspApi.XSessionID);
    }

    [Fact]
    public async Task GetQueryTakesPublicValuesAndConvertsEnums()
    {
        var request = new { Exchange = Exchange.OSE_D, SecurityType = SecurityType.US_Stock, Symbol = "A&B", Name = (string?)null };
        Assert.True(await LoginTests.LoginGoodAccount());
        var response = await Utils.GetAsync("Message/GetCacheTime", new Dictionary<string, string>(), request, true);

        // Name is null and so is left out; the & in Symbol is percent-encoded.
        Assert.Equal("?Exchange=23&SecurityType=30&Symbol=A%26B", response.RequestMessage!.RequestUri!.Query);
    }
}
