/*
 * Internal counterpart of the public TaApis StartupStatus: the same four members, implicitly
 * valued 0 to 3.
 */
namespace Launcher.TaAspApis.Constants
{
    internal enum StartupStatus
    {
        NoUpdate,
        AbleUpdate,
        NeedUpdate,
        Forbidden,
    }
}
