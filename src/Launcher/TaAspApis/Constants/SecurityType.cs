/*
 * Security kinds with explicit codes; Index is 0, so it is also default(SecurityType).
 */
using CALVINOR.API.Addin.TaAspApis.Attributes;

namespace Launcher.TaAspApis.Constants
{
    [EnumConverter]
    internal enum SecurityType
    {
        Index = 0,
        Stock = 1,
        US_Stock = 30,
        ForeignExchange = 12000,
    }
}
