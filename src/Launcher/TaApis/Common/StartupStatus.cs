/*
 * Four public startup states, with implicit values 0 to 3 in declaration order.
 */
using System.Runtime.CompilerServices;

namespace Launcher.TaApis.Common
{
    public enum StartupStatus
    {
        NoUpdate,
        AbleUpdate,
        NeedUpdate,
        Forbidden,
    }
}
