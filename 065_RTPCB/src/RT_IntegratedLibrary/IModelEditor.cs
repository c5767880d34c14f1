using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// The editor of a model type; draws a model of a library into an image file.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelEditor
    {
        void DrawModelToMetaFile([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.BStr)] string argModelName, [MarshalAs(UnmanagedType.BStr)] string argLibraryPath, Rt_Util.TPaintColorMode argColorMode, Rt_Util.TPaintScaleMode argScaleMode);
    }
}
