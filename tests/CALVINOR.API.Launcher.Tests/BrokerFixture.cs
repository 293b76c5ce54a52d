/*
 * Starts the stub broker once for all test classes in the broker collection, on a port the OS
 * picks, and points the endpoint environment variables at it. Parallel runs are off because the
 * tests share these process-wide variables and GlobalValue.
 */
using Microsoft.AspNetCore.Builder;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CALVINOR.API.Launcher.Tests;

/// <summary>
/// スタブサーバー（stubs/BrokerServer）を 127.0.0.1 の空きポートで起動し、接続先の設定をそこへ向ける
/// </summary>
public sealed class BrokerFixture : IAsyncLifetime
{
    private WebApplication? _app;

    public async Task InitializeAsync()
    {
        _app = BrokerServer.Build(["--urls", "http://127.0.0.1:0"]);
        await _app.StartAsync();
        // With port 0 the real port is known only after StartAsync, so the URL is read from Urls
        // at that point.
        var url = _app.Urls.First();
        Environment.SetEnvironmentVariable("CALVINOR_GATEWAY_URL", $"{url}/gateway/");
        Environment.SetEnvironmentVariable("CALVINOR_QUOTES_URL", $"{url}/quotes/Api/");
        Environment.SetEnvironmentVariable("CALVINOR_MARKET_URL", $"{url}/market/Api/");
    }

    public async Task DisposeAsync() => await _app!.DisposeAsync();
}

[CollectionDefinition("broker")]
public class BrokerCollection : ICollectionFixture<BrokerFixture>
{
}
