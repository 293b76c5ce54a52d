/*
 * P/Invoke declaration for a function exported by Microsoft.WindowsAppRuntime.dll, bound by its
 * exact Unicode name with the Winapi calling convention and returning an int.
 */
namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS
{
    internal static class NativeMethods
    {
        [global::System.Runtime.InteropServices.DllImportAttribute(@"Microsoft.WindowsAppRuntime.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, CharSet = global::System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true)]
        internal static extern int WindowsAppRuntime_EnsureIsLoaded();
    }
}
