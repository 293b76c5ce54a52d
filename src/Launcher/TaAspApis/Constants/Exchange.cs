/*
 * Exchange codes with explicit values that skip numbers (4, 7 to 22, and more), so never treat
 * them as consecutive.
 */
using CALVINOR.API.Addin.TaAspApis.Attributes;

namespace Launcher.TaAspApis.Constants
{
    [EnumConverter]
    internal enum Exchange
    {
        TSE = 1,
        OSE = 2,
        NSE = 3,
        FSE = 5,
        SSE = 6,
        OSE_D = 23,
        OSE_E = 24,
        US_Stock = 300,
        ForeignExchange = 400,
    }
}
