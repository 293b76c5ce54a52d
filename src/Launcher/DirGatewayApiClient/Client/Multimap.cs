using System.Collections.Generic;

namespace Launcher.DirGatewayApiClient.Client
{
    /// <summary>
    /// 1つのキーに複数の値を持つマップ（ヘッダーなど）
    /// </summary>
    public class Multimap<TKey, TValue> : Dictionary<TKey, IList<TValue>> where TKey : notnull
    {
    }
}
