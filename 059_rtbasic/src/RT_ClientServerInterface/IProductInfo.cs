using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Product information of the host, got through DxpImports.ClientApiGetProductInfo.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProductInfo
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsUIFeature([In, MarshalAs(UnmanagedType.BStr)] string argFeature, [In, MarshalAs(UnmanagedType.I1)] bool argDefault = false);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] out string argValue);
        /// <summary>
        /// The document kind of the product's PCB documents ("PCB").
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPCBDocumentKind();
        /// <summary>
        /// The handle of the host's main image list (HIMAGELIST), whose images the panels show by index.
        /// </summary>
        IntPtr MainImageListHandle();
    }
}
