using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// A metafile (page drawing) the host hands to the publishers and page writers: its size in pixels and in millimetres, its handle, and loading it from a file.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMetafile
    {
        IntPtr GetHandle();
        int GetWidth();
        int GetHeight();
        int GetMMWidth();
        void SetMMWidth(int argValue);
        int GetMMHeight();
        void SetMMHeight(int argValue);
        void LoadFromFile([MarshalAs(UnmanagedType.BStr)] string argFileName);

        void Draw(IntPtr argCanvas, rt_basic.TRect argRect);
        void SaveToFile([MarshalAs(UnmanagedType.BStr)] string argFileName);
        void SendToClipboard();
    }
}
