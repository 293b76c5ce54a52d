/*
 * Runs once when this module is loaded, before any of its other code, and makes sure the Windows
 * App SDK runtime is loaded by calling the helper in the other AutoInitialize class.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS;

namespace Microsoft.Windows.ApplicationModel.WindowsAppRuntime.Common;

[SuppressMessage("ReSharper", "InconsistentNaming")]
internal class AutoInitialize
{
    [ModuleInitializer]
    [SuppressMessage("Style", "IDE1006:Naming Styles")]
    internal static void InitializeWindowsAppSDK()
    {
        global::Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS.AutoInitialize.AccessWindowsAppSDK();
    }
}
