/*
 * Blocks the caller until the async function finishes; GetResult rethrows its exception itself,
 * without an AggregateException wrapper.
 */
using System;
using System.Threading.Tasks;

namespace Launcher.Utils
{
    internal static class AsyncUtils
    {
        /// <summary>
        /// 非同期処理を同期で実行する（スレッドプールで動かすので UI スレッドでもデッドロックしない）
        /// </summary>
        internal static T RunSync<T>(Func<Task<T>> func)
        {
            return Task.Run(func).GetAwaiter().GetResult();
        }
    }
}
