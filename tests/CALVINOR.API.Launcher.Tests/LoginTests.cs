/*
 * Runs HashLogin.StartLogin against the stub broker and checks what it leaves in GlobalValue and
 * in the JSON built for the add-in, for an accepted link, a wrong hash and an account whose
 * startup status refuses login.
 */
using System.Text.Json;
using CALVINOR.API_Common;
using Launcher;

namespace CALVINOR.API.Launcher.Tests;

[Collection("broker")]
public class LoginTests
{
    // stubs/BrokerServer/accounts.json の口座
    internal static Task<bool> LoginGoodAccount() => HashLogin.StartLogin(null, "1234567", "a3f09c1e", "5b7d22e0", "hchtdv", null);

    [Fact]
    public async Task GoodLinkFillsGlobalValueAndTheAddinJson()
    {
        Assert.True(await LoginGoodAccount());

        Assert.Equal("1234567", GlobalValue.LoginID);
        Assert.True(GlobalValue.DirGatewayApi.HasMarginAccount);
        Assert.Equal(["AWSALB", "AWSALBCORS"], GlobalValue.DirGatewayApi.AwsAlbStickySession.Select(c => c.Key).Order());
        // The quote and market logins are separate, so their session IDs differ.
        Assert.NotEqual(GlobalValue.TaAPI.XSessionID, GlobalValue.TaAspApi.XSessionID);

        // MainWindow.ShowActivationArgs がアドインに送る JSON
        var json = JsonSerializer.Serialize(MainWindow.CreateLoginSessions());
        var root = JsonDocument.Parse(json).RootElement;
        // "1234567" splits into branch code "123" and account code "4567", and the account ID is
        // "44-" + "123" + "-" + "4567".
        Assert.Equal("123", root.GetProperty("BranchCode").GetString());
        Assert.Equal("4567", root.GetProperty("AccountCode").GetString());
        Assert.Equal("44-123-4567", root.GetProperty("AccountID").GetString());
        Assert.True(root.GetProperty("HasMarginAccount").GetBoolean());
        // The stub's tokens are 16 random bytes written as 32 uppercase hex characters.
        Assert.Matches("^[0-9A-F]{32}$", root.GetProperty("wolfSessionKey").GetString());
        Assert.Matches("^[0-9A-F]{32}$", root.GetProperty("taXSessionID").GetString());
        Assert.Matches("^[0-9A-F]{32}$", root.GetProperty("taAspXSessionID").GetString());
        Assert.Equal("/", root.GetProperty("Cookies")[0].GetProperty("Path").GetString());
    }

    [Fact]
    public async Task WrongHashOrForbiddenStartupIsRefused()
    {
        Assert.False(await HashLogin.StartLogin(null, "1234567", "a3f09c1e", "wrong", null, null));

        // ゲートウェイと相場情報APIは通り、マーケットAPIの起動ステータスが利用不可
        GlobalValue.TaAPI.XSessionID = "";
        GlobalValue.TaAspApi.XSessionID = "";
        Assert.False(await HashLogin.StartLogin(null, "1230002", "e4da3b7f", "bbe5a37c", null, null));
        Assert.NotEqual("", GlobalValue.TaAPI.XSessionID);
        Assert.Equal("", GlobalValue.TaAspApi.XSessionID);
    }
}
