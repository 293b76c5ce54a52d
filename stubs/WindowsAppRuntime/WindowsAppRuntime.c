/* スタブ: Windows 以外でテストするときの Windows App Runtime（Microsoft.WindowsAppRuntime.dll）の代わり。
 * アプリのモジュール初期化子が呼ぶ WindowsAppRuntime_EnsureIsLoaded だけを持ち、成功（S_OK = 0）を返す。
 * テストのビルドで cc により出力フォルダへ Microsoft.WindowsAppRuntime.dll.so として作られる。 */
int WindowsAppRuntime_EnsureIsLoaded(void)
{
    return 0;
}
