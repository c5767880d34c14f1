using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// An object that carries a bitmap file and its mask colour, stored through options readers and writers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssociatedWithBitmap
    {
        uint GetBitmapFileMaskColor();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBitmapFile();
        void SetBitmapFileMaskColor([In] uint argValue);
        void SetBitmapFile([In, MarshalAs(UnmanagedType.BStr)] string argStr);
        void Import_FromOptionsReader([In, MarshalAs(UnmanagedType.Interface)] IOptionsReader argOptionsReader);
        void Export_ToOptionsWriter([In, MarshalAs(UnmanagedType.Interface)] IOptionsWriter argOptionsWriter);
    }
}
