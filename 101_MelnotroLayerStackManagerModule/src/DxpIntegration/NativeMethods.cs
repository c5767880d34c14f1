/*
 * Declares a P/Invoke binding to Win32 SendMessageW for sending window messages.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.LayerStackManager.Module.DxpIntegration
{
    public static class NativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
    }
}
