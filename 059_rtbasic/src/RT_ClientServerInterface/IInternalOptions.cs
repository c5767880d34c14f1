using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Internal options and feature switches of the host, got through DxpImports.ClientApiGetInternalOptions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool OptionExists([In, MarshalAs(UnmanagedType.BStr)] string argOptionName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReadBoolean([In, MarshalAs(UnmanagedType.BStr)] string argOptionName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReadFeatureBoolean([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName, [In, MarshalAs(UnmanagedType.I1)] bool argDefault);
    }
}
