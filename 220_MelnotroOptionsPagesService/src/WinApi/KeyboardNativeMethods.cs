/*
 * Imports Win32 GetKeyState with virtual-key codes for the Shift keys. The high-order bit of the
 * result is set while the key is down.
 */
using System.Runtime.InteropServices;

namespace Melnotro.OptionsPages.Service.WinApi;

internal static class KeyboardNativeMethods
{
    public const byte VK_SHIFT = 0x10;
    public const byte VK_LSHIFT = 0xA0;
    public const byte VK_RSHIFT = 0xA1;

    [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    public static extern short GetKeyState(int vKey);
}
