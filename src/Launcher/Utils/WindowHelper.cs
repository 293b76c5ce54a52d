/*
 * Works out a WinUI window's display scale by dividing its DPI by the 96 DPI baseline.
 */
using Microsoft.UI.Xaml;
using System;
using System.Runtime.InteropServices;
using WinRT.Interop;

namespace Launcher.Utils
{
    /// <summary>
    /// ウィンドウを処理する上で役立つ静的メソッドを提供します。
    /// </summary>
    internal static class WindowHelper
    {
        /// <summary>
        /// Windows 環境で使用される標準の DPI 値（96 DPI）。
        /// </summary>
        public const double DefaultPixelsPerInch = 96.0;
        [DllImport("User32.dll")]
        private static extern Int32 GetDpiForWindow(IntPtr hwnd);
        public static double GetWindowDpiScale(Microsoft.UI.Xaml.Window window)
        {
            IntPtr hWnd = WindowNative.GetWindowHandle(window);
            int dpi = GetDpiForWindow(hWnd);
            // Example: a window at 144 DPI gives 144 / 96 = 1.5; dividing by the double constant
            // makes this a floating-point division.
            return dpi / WindowHelper.DefaultPixelsPerInch;
        }
    }
}
