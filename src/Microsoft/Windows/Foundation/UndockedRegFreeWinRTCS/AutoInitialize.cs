/*
 * Sets an environment variable pointing the Windows App runtime base directory at the
 * application's own folder, then calls the native method that ensures the runtime is loaded.
 */
using System.Runtime.CompilerServices;

namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS;

class AutoInitialize
{
    internal static void AccessWindowsAppSDK()
    {
        Environment.SetEnvironmentVariable("MICROSOFT_WINDOWSAPPRUNTIME_BASE_DIRECTORY", AppContext.BaseDirectory);

        NativeMethods.WindowsAppRuntime_EnsureIsLoaded();
   }
}
