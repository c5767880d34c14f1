using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IProjectClassGenerationOptions: a project's class generation options
    /// (manual component classes and rooms, automatic and manual net classes).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectClassGenerationOptions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCompClassManualEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCompClassManualRoomEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNetClassAutoBusEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNetClassAutoCompEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNetClassAutoNamedHarnessEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNetClassManualEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNetClassSeparateForBusSections();
    }
}
