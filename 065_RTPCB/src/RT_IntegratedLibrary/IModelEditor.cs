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
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditModel([MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Implementation argImplementation, [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argComponent, TModelEditContext argEditContext);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetDefaultModelState([MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Implementation argImplementation, [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argComponent, [MarshalAs(UnmanagedType.I1)] bool argIsLibraryModel);
        /// <summary>The form the editor paints its models in (a preview's painter).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IExternalForm GetExternalForm();
    }
}
