/*
 * Defines an exception that carries a numeric code and an optional detail string beside its
 * message, both fixed by the constructor.
 */
using System;

namespace Launcher.TaApis.Common
{
    /// <summary>
    /// TA API の呼び出しエラー（code は HTTP ステータス、通信エラーは 0）
    /// </summary>
    internal class TaApiException : Exception
    {
        internal int Code { get; }

        /// <summary>
        /// Null when the constructor is called without a detail argument.
        /// </summary>
        internal string? Detail { get; }

        internal TaApiException(int code, string message, string? detail = null) : base(message)
        {
            Code = code;
            Detail = detail;
        }
    }
}
