/*
 * P/Invoke declarations for resolving a mapped drive's network path, finding windows by class and
 * reading a window's title.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PELVIVEL.Tools.Win32
{
    /// <summary>
    /// Windows API functions that AfxFunc calls.
    /// </summary>
    public static class WindowsAPI
    {
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

        /// <summary>
        /// windowName is an IntPtr so that IntPtr.Zero can be passed, which matches any title.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, IntPtr windowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);
    }
}
