using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>A local snippet: its name, description and kind (schematic, PCB ...), its data file and preview image.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILocalSnippet
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        TReuseModelKind GetKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataFullFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPreviewFullFileName();
    }
}
