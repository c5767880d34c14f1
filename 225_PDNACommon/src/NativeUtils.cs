/*
 * Declares P/Invoke entry points: a Cdecl call into ADCore.dll taking an ANSI string, plus
 * kernel32 functions that set the DLL search directory and write values into INI files.
 */
using System.Runtime.InteropServices;

namespace PDNA.Common
{
    public static class NativeUtils
    {
        [DllImport("ADCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SignFile([MarshalAs(UnmanagedType.LPStr)] string s);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetDllDirectory(string pathName);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool WritePrivateProfileString(string appName, string keyName, string valueString, string fileName);
    }
}
