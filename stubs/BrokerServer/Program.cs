// スタブ: 証券会社のサーバーの代わり。例: dotnet run --project stubs/BrokerServer -- --urls http://127.0.0.1:5180
BrokerServer.Build(args).Run();
